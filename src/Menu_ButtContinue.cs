/*
 * Plays the button sound on press. On release it either requests a rewarded video, whose reward
 * handler grants the continue, or in coin mode spends 800 coins and sets the continue flag,
 * calling Menu_Manager.Go_Lose when fewer than 800 coins remain.
 */
using UnityEngine;

public class Menu_ButtContinue : MonoBehaviour
{

    bool F_TouchMe;
    public bool F_ContinueCoin;

    public MTapsell2 Tapsell;
    private void OnMouseDown()
    {
        F_TouchMe = true;
        Manager_Sound.play_Sound(14);
    }

    private void OnMouseUp()
    {
        if (F_TouchMe && !F_ContinueCoin)
        {
            Tapsell.Request_Video();
            MFi.Send_FireBase("GM_ContinuewithAD");

        }
        else if(F_TouchMe && F_ContinueCoin)
        {
            if (EconomyLoop.Coin >= 800)
            {
                EconomyLoop.SetCoin(EconomyLoop.Coin - 800);
                Lanrefen_CM.F_Continue = true;
                MFi.Send_FireBase("GM_ContinuewithCoin");
            }
            else
            {
                Menu_Manager.Go_Lose();
            }
        }
    }
}
