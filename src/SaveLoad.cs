/*
 * Keeps the player's level, coins, power-up counts and sound setting in save.dat under
 * Application.persistentDataPath, stored as JSON of a Game object. Update compares
 * Menu_Manager.F_MenuState with the last value it saw, then saves on entering state 2 or loads on
 * entering -1. F_state starts at -2, so the first frame counts as a change. Any code can also call
 * SetFSave to have the next Update write the file once.
 */
using System.IO;
using UnityEngine;
using UnityEngine.UI;
public class SaveLoad : MonoBehaviour
{
    public static Game savedGames;
    private int VersionCode=1, F_state=-2;
    public static bool F_Save=false;
    /// <summary>
    /// Set to 1 when a load finds no usable file, and cleared once the next state-2 save reports
    /// Menu_DoneFile.
    /// </summary>
    private int F_FirstLogin=0;
    public bool F_Editor=false;
    void Start()
    {
        F_state = -2;
        F_Save = false;
    }

    // Update is called once per frame
    void Update()
    {
        if(F_state!=Menu_Manager.F_MenuState)//bayad be khatere taghier state save anjaam beshe
        {
            if (Menu_Manager.F_MenuState == 2)
            {
                Save();
                if (F_FirstLogin == 1)
                {
                    MFi.Send_FireBase("Menu_DoneFile");
                    F_FirstLogin = 0;
                }
                
            }
            if(Menu_Manager.F_MenuState == -1)//taghier state az rest be menu yani save shod dobare load beshe
            {
                Load();
                
            }
            F_state = Menu_Manager.F_MenuState;
        }

        if(F_Save)//bayad in if beshe ke dar har update check kone agar false bod in karo nakone ama agar true bod save kone va false kone
        {
            Save();
            F_Save = false;
        }

    }

    public void Save()
    {
        string path = Application.persistentDataPath + "/save.dat";
        Game save;
        // A missing file means a first save. It stores 100 coins more than the current amount and
        // stores sound as on, without changing EconomyLoop.Coin in memory; for example, Coin 0 is
        // written as 100.
        if (File.Exists(path))
        {
            save = new Game(Lanrefen_LVLManager.LastLVL, EconomyLoop.Coin, VersionCode, Lanrefen_BullManager.Count_PUP,Manager_Sound.F_ONSounds);
        }
        else
        {
            save = new Game(Lanrefen_LVLManager.LastLVL, EconomyLoop.Coin+100, VersionCode, Lanrefen_BullManager.Count_PUP,true);
        }
        
        File.WriteAllText(path, JsonUtility.ToJson(save));
    }

    public void Load()
    {
        string path = Application.persistentDataPath + "/save.dat";
        string json;
        if (File.Exists(path))
        {
            json = File.ReadAllText(path);
        }
        else
        {
            F_FirstLogin = 1;
            return;
        }

        Game save = null;
        try
        {
            // JsonUtility.FromJson throws ArgumentException on malformed JSON. The catch leaves
            // save null, so a corrupt file is handled like a missing one and no game state is
            // changed.
            save = JsonUtility.FromJson<Game>(json);
        }
        catch (System.ArgumentException)
        {
        }
        if (save == null)
        {
            F_FirstLogin = 1;
            return;
        }

        // F_Editor forces level 20 in place of the saved one.
        if (F_Editor)
        {
            Lanrefen_LVLManager.LastLVL = 20;
        }
        else
        {
            Lanrefen_LVLManager.LastLVL = save.LastLVL;
        }
        

        EconomyLoop.SetCoin(save.Coin);
        
      

        if (save.Status_PUP != null)
        {
            Lanrefen_BullManager.Count_PUP = save.Status_PUP;
        }


        Manager_Sound.F_Sound(save.F_Sounds);

        // Rewriting the file stamps the current VersionCode, so the 100-coin bonus is given once
        // per version change.
        if (VersionCode!=save.Version)
        {
            EconomyLoop.SetCoin(EconomyLoop.Coin + 100);
            Save();
        }

    }

    public static void SetFSave()
    {
        F_Save = true;
    }
}
[System.Serializable]
public class  Game
{
    public int LastLVL = 1;
    public int Coin;
    public int Version;
    public int[] Status_PUP;
    public bool F_Sounds;
    


    public Game(int Lastlvl ,int coin, int version, int[] count_Pup, bool F_sound)
    {
        LastLVL = Lastlvl;
        Coin = coin;
        Version = version;
        Status_PUP = count_Pup;
        F_Sounds = F_sound;
    }
}
