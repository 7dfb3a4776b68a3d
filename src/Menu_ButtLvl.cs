/*
 * Level-select button: while the menu state is 0 it picks its sprite and star display by comparing
 * Num_LVL with Lanrefen_LVLManager.LastLVL, and it grows while hovered. A press then release on it
 * opens the start menu for levels up to LastLVL; for higher levels it only calls
 * MFi.Send_FireBase.
 */
using UnityEngine;
using UnityEngine.UI;

public class Menu_ButtLvl : MonoBehaviour
{
	public int Num_LVL;
	public Image Butt_Texture;
	public Image Star;

	private int F_state;
	private bool F_TouchMe;
	private Transform ThisTransform;
	private Vector3 Firstscale;

	void Start()
	{
		// F_state is not changed after this, so whenever the menu state is 0 the checks below run
		// again every frame.
		F_state = -2;
		F_TouchMe = false;
		ThisTransform = this.transform;
		Firstscale = ThisTransform.localScale;
	}

	void Update()
	{
		if (F_state != Menu_Manager.F_MenuState && Menu_Manager.F_MenuState == 0)
		{
            // With LastLVL 5, levels 1 to 4 get code 2 (sButt_On) with stars shown, level 5 gets
            // code 3, which Get_Texture turns into sButt_hint, and level 6 upward get sButt_Off.
            if (Num_LVL < Lanrefen_LVLManager.LastLVL)
            {
                Butt_Texture.sprite = Menu_Manager.Get_Texture(2);
                Star.transform.parent.gameObject.SetActive(true);
            }
            else if (Num_LVL == Lanrefen_LVLManager.LastLVL)
            {
                Butt_Texture.sprite = Menu_Manager.Get_Texture(3);
                Star.transform.parent.gameObject.SetActive(false);
            }
            else if (Num_LVL > Lanrefen_LVLManager.LastLVL)
            {
                Butt_Texture.sprite = Menu_Manager.Get_Texture(1);
                Star.transform.parent.gameObject.SetActive(false);
            }
        }
    }

	private void OnMouseDown()
	{
		F_TouchMe = true;
        Manager_Sound.play_Sound(14);
	}

	void OnMouseEnter()
	{
		// Multiplies the current scale, so exit and release restore the Firstscale saved in Start
		// instead of dividing.
		ThisTransform.localScale *= 1.3f;
	}

	void OnMouseExit()
	{
		ThisTransform.localScale = Firstscale;
	}

	void OnMouseUp()
	{
		ThisTransform.localScale = Firstscale;
		if (F_TouchMe)
		{
			F_TouchMe = false;
            if (Num_LVL <= Lanrefen_LVLManager.LastLVL)
            {
                Lanrefen_LVLManager.Set_NumLVL(Num_LVL);
				Menu_Manager.Go_StartLVL_Menu();
			}
            else
            {
                // Level above LastLVL: only a name such as But_enterlvl7 is passed on and the menu
                // state is not changed.
                MFi.Send_FireBase("But_enterlvl" + Num_LVL.ToString());
            }
		}
	}
}
