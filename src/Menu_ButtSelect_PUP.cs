/*
 * Start-level toggle for one of four boosters, identified by Code_PUP 0 to 3. A tap selects it,
 * turning on the matching Lanrefen_BullManager flag and taking one from Count_PUP, or opens the
 * buy confirmation when the count is 0; a second tap turns the flag off and returns the item.
 * Menu_Manager calls Set_State each time the start menu opens or a purchase finishes.
 */
using UnityEngine;
using UnityEngine.UI;

public class Menu_ButtSelect_PUP : MonoBehaviour
{
    private bool F_TouchMe;
    /// <summary>
    /// 0 not selected, 1 selected; Set_State resets it to 0.
    /// </summary>
    private int F_Selected;
    public int Code_PUP;
    public TextMesh Text_Count;
    public int Cost;
    public Image Render_Item;
    public Sprite SP_Lock;
    public Sprite SP_Selected;
    public Sprite SP_NotSelected;

    private void OnMouseDown()
    {
        F_TouchMe = true;
        Manager_Sound.play_Sound(14);
    }

    private void OnMouseUp()
    {
        if (F_TouchMe)
        {
                if(F_Selected == 0)
                {
                    if (Lanrefen_BullManager.Count_PUP[Code_PUP] > 0)
                    {
                        F_Selected = 1;
                        // Passes the current Coin back to SetCoin, leaving the amount as it is.
                        EconomyLoop.SetCoin(EconomyLoop.Coin);
                        if (Code_PUP == 0)
                        {
                            Lanrefen_BullManager.Set_PUP_Plus(1);
                        }
                        else if (Code_PUP == 1)
                        {
                            Lanrefen_BullManager.Set_PUP_Complete(1);
                        }
                        else if (Code_PUP == 2)
                        {
                            Lanrefen_BullManager.Set_PUP_Protector(1);
                        }
                        else if (Code_PUP == 3)
                        {
                            Lanrefen_BullManager.Set_PUP_Bomb(1);
                        }
                        // Taken from the stock while selected; the deselect branch adds it back,
                        // so selecting then deselecting leaves the count unchanged.
                        Lanrefen_BullManager.Count_PUP[Code_PUP]--;
                        Render_Item.sprite = SP_Selected;
                    }
                    else
                    {
                        // Empty stock: state 10 shows the confirm panel for this Code_PUP and
                        // F_Selected stays 0.
                        Menu_Manager.Go_Sure_GetPUP(Code_PUP);
                    }
                    
                }
                else if(F_Selected == 1)
                {
                    F_Selected = 0;
                    if (Code_PUP == 0)
                    {
                        Lanrefen_BullManager.Set_PUP_Plus(0);
                    }
                    else if (Code_PUP == 1)
                    {
                        Lanrefen_BullManager.Set_PUP_Complete(0);
                    }
                    else if (Code_PUP == 2)
                    {
                        Lanrefen_BullManager.Set_PUP_Protector(0);
                    }
                    else if (Code_PUP == 3)
                    {
                        Lanrefen_BullManager.Set_PUP_Bomb(0);
                    }
                    Lanrefen_BullManager.Count_PUP[Code_PUP]++;
                    Render_Item.sprite = SP_NotSelected;
                    SaveLoad.SetFSave();
                }
            Text_Count.text = Lanrefen_BullManager.Count_PUP[Code_PUP].ToString();
        }
    }

    public void Set_State()
    {
        F_Selected = 0;
        // Unlocked only when Code_PUP is below LastLVL and below 4; with LastLVL 2, codes 0 and 1
        // are usable and the rest show SP_Lock with the count hidden.
        if (Code_PUP < Lanrefen_LVLManager.LastLVL && Code_PUP < 4)
        {
            if (Code_PUP == 3)
            {
                // A bomb flag still set is cleared, its item returned to the count and the change
                // saved; the flags for codes 0 to 2 are not touched here.
                if (Lanrefen_BullManager.F_PUP_Bomb == 1)
                {
                    Lanrefen_BullManager.Set_PUP_Bomb(0);
                    Lanrefen_BullManager.Count_PUP[Code_PUP]++;
                    SaveLoad.SetFSave();
                }
            }
            Render_Item.sprite = SP_NotSelected;
            Text_Count.gameObject.SetActive(true);
            Text_Count.text = Lanrefen_BullManager.Count_PUP[Code_PUP].ToString();
            
        }
        else
        {
            Render_Item.sprite = SP_Lock;
            Text_Count.gameObject.SetActive(false);


        }
    }
       

}
