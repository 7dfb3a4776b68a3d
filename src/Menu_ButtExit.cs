/*
 * Plays the button sound on press and calls Menu_Manager.Go_MenuLVL on release.
 */
using UnityEngine;

public class Menu_ButtExit : MonoBehaviour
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
        }
    }
}
