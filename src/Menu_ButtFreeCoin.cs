/*
 * Plays the button sound on press and requests a rewarded video on release, clearing the flag so
 * each request needs a new press.
 */
using UnityEngine;
public class Menu_ButtFreeCoin : MonoBehaviour
{

    public MTapsell2 Tapsell;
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
            Tapsell.Request_Video();
            F_TouchMe = false;
        }
    }
}
