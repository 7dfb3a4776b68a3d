/*
 * Shop button acting on press: Code 0 opens the shop and passes Shop_Enter on, Code 1 leaves it,
 * other codes only play the sound.
 */
using UnityEngine;
using UnityEngine.UI;

public class Menu_ButtShop : MonoBehaviour
{
    public int Code;


    private void OnMouseDown()
    {
        Manager_Sound.play_Sound(14);
        if(Code  == 0)
        {
            Menu_Manager.Go_Shop();
            MFi.Send_FireBase("Shop_Enter");
        }
        else if(Code == 1)
        {
            Menu_Manager.Back_Shop();
        }
    }
}
