/*
 * Sets the player's max HP to the base HP times the multiplier for the level in slot 4, whenever
 * that level changes or active play resumes.
 */
using UnityEngine;

public class Lanrefen_PUMaxHP : MonoBehaviour {
	private int LVL;
	private bool F_Puse;
	// Use this for initialization
	void Start () {
		LVL=-1;
		F_Puse=false;
	}
	
	// Update is called once per frame
	void Update () {
		if(LVL!=Lanrefen_PowerUPManager.LVL_PowerUP[4] ||(Lanrefen_PowerUPManager.F_ONGamePlay&&Lanrefen_CM.StateGame==1&&F_Puse)){
			LVL=Lanrefen_PowerUPManager.LVL_PowerUP[4];
			Lanrefen_Player.Set_NewMaxHP(Lanrefen_Player.S_FirstsxHP* Lanrefen_PowerUPManager.S_INC_HP_Max[LVL]);
			F_Puse=false;
			MFi.Send_FireBase("PU_MaxHP"+LVL.ToString());
		}

		// Any frame outside active play marks a pause, so the next active frame reapplies the max
		// HP.
		if(Lanrefen_CM.StateGame!=1 ||!Lanrefen_PowerUPManager.F_ONGamePlay){
			F_Puse=true;
		}
	}
}
