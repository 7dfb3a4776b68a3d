/*
 * Retry button: on release after a press it sets the level to the current Num_LVL again and opens
 * the start menu; only Code_Retry 1 also passes But_Retry on.
 */
using UnityEngine;

public class Menu_Butt_Retry : MonoBehaviour
{
    private bool F_TouchMe;
    public int Code_Retry;

    private void OnMouseDown()
    {
        F_TouchMe = true;
        Manager_Sound.play_Sound(14);
    }
    
    private void OnMouseUp()
    {
        if (F_TouchMe)
        {
            Lanrefen_LVLManager.Set_NumLVL(Lanrefen_LVLManager.Num_LVL);
            Menu_Manager.Go_StartLVL_Menu();
            if(Code_Retry == 1)
            MFi.Send_FireBase("But_Retry");
        }
    }
}
