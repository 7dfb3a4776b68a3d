/*
 * Win-screen button: on release after a press, MyCode 0 opens the start menu for the level after
 * Num_LVL and passes GM_Nextlvl to MFi.Send_FireBase; any other code resumes play via Go_Play.
 */
using UnityEngine;

public class Menu_ButtNextLVL : MonoBehaviour
{
	private bool F_TouchMe;
    public int MyCode;

    private void OnMouseDown()
	{
		F_TouchMe = true;
	}

	private void OnMouseUp()
	{
		if (F_TouchMe)
		{
            if (MyCode == 0)
            {
                Lanrefen_LVLManager.Set_NumLVL(Lanrefen_LVLManager.Num_LVL + 1);
                Menu_Manager.Go_StartLVL_Menu();
                MFi.Send_FireBase("GM_Nextlvl");
            }
            else
			{
                Menu_Manager.Go_Play();
            }
		}
	}
}
