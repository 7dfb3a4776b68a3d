/*
 * Runs the level flow: loading a level prefab, finishing it with a coin reward and the next-level
 * menu, handling a loss, and showing the next-wave banner. Other scripts request these through
 * static setters (Set_NumLVL, Set_EndLVL, Lose_LVL, Set_NextWave), which only raise flags. Update
 * acts on them on a later frame, and only while StateGame is 1. Outside play it handles pausing,
 * returning to the menu and continuing.
 */
using UnityEngine;
using TMPro;
public class Lanrefen_LVLManager : MonoBehaviour
{
    public GameObject player;
    public GameObject Back;
    public bool F_EditorPlayTest = true;
    public static bool F_Editor = true;
    public static int Num_LVL = 0;
    public static int LastLVL = 1;

    public GameObject Pref_LVL;
    public Transform Instans_Pos;
    static public GameObject LVL;

    public static bool F_End_LVL = false;
    private static bool F_SetLVL = false;
    private static bool F_Loose = false;

    public static bool F_NextWave;
    public Animation Anim_NextWave;
    public TextMeshProUGUI Text_NextWave;
    private int NextWaveStep;


    // Start is called before the first frame update
    void Start()
    {
        // Copies the inspector flag into the static one so other scripts can read it. With
        // play-test on, the scene's own prefab is spawned straight away.
        F_Editor = F_EditorPlayTest;
        F_End_LVL = false;
	F_Loose = false;
        LastLVL = 1;   
        F_NextLVL = false;
        F_SetLVL = false;
        Off_GamePlay();
        NextWaveStep = 0;
        if(F_EditorPlayTest)
        {
            LVL = Instantiate(Pref_LVL, Instans_Pos.position, Quaternion.identity);
            On_Gameplay();
        }
        // -1 means no numbered level has been chosen yet.
        Num_LVL = -1;
    }
    private bool F_NextLVL;
    private int  count; 
    // Update is called once per frame
    void Update()
    { 

        if(Lanrefen_CM.StateGame == 1){

            // The branches are checked in order, so a finishing level blocks loading, end checks
            // and loss handling until it completes.
            if(F_NextLVL){
                count++;
                // On the first frame of finishing, gameplay is hidden and coins are paid.
                // Finishing LastLVL pays 1500 with a boss or 1000 without; replaying an earlier
                // level pays 200.
                if(count == 1){
                    Off_GamePlay();
                    Back.SetActive(true);
                    if(Num_LVL == LastLVL){
                        if(Lanrefen_EnemyManager.F_HasBoss_InLVL == 1){
                            EconomyLoop.SetCoin(EconomyLoop.Coin + 1500);
                        }else{
                            EconomyLoop.SetCoin(EconomyLoop.Coin + 1000);
                        } 
                    }else{
                        EconomyLoop.SetCoin(EconomyLoop.Coin + 200);
                    }
                    }else if(count >= 100){
                    F_NextLVL = false;
                    count = 0;
                    if(Num_LVL == LastLVL){
                        LastLVL = Num_LVL + 1;
                    }
                    Off_GamePlay();
                    Menu_Manager.Go_NextLVLMenu();
                    Menu_Manager.Text_WaveDEstroy.text = Lanrefen_WaveManager.Num_WaveEnemy.ToString() + "/" + Lanrefen_WaveManager.Count_DestroyEnemy.ToString();
                    Lanrefen_WaveManager.Count_DestroyEnemy = 0;
                }
            }else if(F_SetLVL){
                // Loads the prefab from Resources by number. For example, level 3 loads
                // "LVL/LVL3".
                Instantiate_LVL(Num_LVL);
            }else if(Lanrefen_WaveManager.Num_WaveEnemy <= Lanrefen_WaveManager.Count_DestroyEnemy && F_End_LVL){
                F_NextLVL = true;
            }else if(F_Loose){
                Menu_Manager.Go_PrefContinue();
                F_Loose = false;
            }

            if(Get_NextWave()){
                Debug.Log("nextwave step:  " + NextWaveStep.ToString());
                    // Step 0 starts the banner and its text once. Step 1 waits until the clip
                    // passes 0.95 seconds, then clears the request.
                    if(NextWaveStep == 0){
                   Anim_NextWave.CrossFade("@anim_EffectNextWave");
                    Text_NextWave.text = Lanrefen_WaveManager.TotalWaveLength.ToString() + "/" +(Lanrefen_WaveManager.Counetr_Turn+1).ToString();
                    NextWaveStep = 1;
                }
                if(NextWaveStep ==1 && Anim_NextWave["@anim_EffectNextWave"].time > 0.95f){
                   Set_NextWave(false);
                   NextWaveStep = 0;
                }
                    
            }

        }else{
            // Setting TurnSetState to -1 makes the freeze and the teardown run only once per
            // request.
            if((Lanrefen_CM.StateGame == 3 || Lanrefen_CM.StateGame == 5) && Lanrefen_CM.TurnSetState == 3){
                Time.timeScale = 0;
                Lanrefen_CM.TurnSetState = -1;
            }
            else if(Lanrefen_CM.StateGame == 0 && Lanrefen_CM.TurnSetState == 3){
                Off_GamePlay();
                Lanrefen_CM.TurnSetState = -1;
            }else if(Lanrefen_CM.StateGame == 4 && Lanrefen_CM.F_Continue){
                player.SetActive(true);
                Back.SetActive(true);
                Menu_Manager.Go_Play();
            }
            
        }

       
    }

    /// <summary>
    /// Removes the current level object if there is one, hides the background and tells the
    /// power-up manager that gameplay is off.
    /// </summary>
    void Off_GamePlay(){
        Manager_Sound.play_Sound(8);
        if(LVL)
        Destroy(LVL);
        Back.SetActive(false);
        Lanrefen_PowerUPManager.Set_ISONGamePlay(false);
        

    }
    void On_Gameplay(){
        Manager_Sound.play_Sound(9);
        player.SetActive(true); 
        Back.SetActive(true);
        Lanrefen_BullManager.Reset_Bull();
        Lanrefen_PowerUPManager.Set_ISONGamePlay(true);
    }

    private void Instantiate_LVL(int numLvl){
        if(LVL)
        Destroy(LVL);
        F_End_LVL = false;
        LVL = Instantiate(Resources.Load("LVL/LVL" + numLvl.ToString(),typeof(GameObject)))as GameObject;
        LVL.transform.position = Instans_Pos.position;

        On_Gameplay();
        F_SetLVL = false;
    }

    static public void Set_NumLVL(int num){
        Num_LVL = num;
        F_SetLVL = true;
    }

    static public void Set_EndLVL(){
        F_End_LVL = true;
    }

    static public void Lose_LVL(){
        F_Loose = true;
    }

     public static void Set_NextWave(bool F)
    {
        F_NextWave = F;
    }

    public static bool Get_NextWave()
    {
        return F_NextWave;
    }
}
