/*
 * Plays the button sound on press and calls Menu_Manager.Go_Lose on release.
 */
using UnityEngine;

public class Menu_ButtExitPrefContinue : MonoBehaviour
{

    public bool F_Butt = true;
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
            Menu_Manager.Go_Lose();
        }
    }
}
