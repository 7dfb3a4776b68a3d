/*
 * Plays the button sound on press and, on release, calls Menu_Manager.Buy_PUP when the coin
 * balance is at least 500.
 */
using UnityEngine;

public class Menu_ButtBuy_PUP : MonoBehaviour
{

    bool F_TouchMe;
    private void OnMouseDown()
    {
        F_TouchMe = true;
        Manager_Sound.play_Sound(14);
    }

    private void OnMouseUp()
    {
        if (F_TouchMe && EconomyLoop.Coin >= 500)//cost price
        {
            Menu_Manager.Buy_PUP();
        }
    }
}
