/*
 * Plays the button sound on press; on release it calls Menu_Manager.Go_MenuLVL and logs a leave
 * event tagged with the last level number.
 */
using UnityEngine;

public class Menu_ButtGoLVLMenu : MonoBehaviour
{
    bool F_TouchMe;
    private void OnMouseDown()
    {
        F_TouchMe = true;
        Manager_Sound.play_Sound(14);
    }

    private void OnMouseUp()
    {
        if (F_TouchMe)
        {
            Menu_Manager.Go_MenuLVL();
            MFi.Send_FireBase("But_Leave"+Lanrefen_LVLManager.LastLVL.ToString());
        }
    }
}
