/*
 * Runs the thunder power-up. When the level in slot 3 changes or play returns to state 1 after a
 * pause, Set_Shoot is scheduled at that level's interval. Each Set_Shoot requests a target and
 * activates the Tunder projectile. The projectile requests the effect through the static setter,
 * and Update shows it and then hides it near the end of the animation.
 */
using UnityEngine;

public class Lanrefen_PUThunder : MonoBehaviour {

	public int[] Time_Shoot;
	public GameObject Tunder;
	private int LVL;

	public Animation Efect_Tunder;
	public static Vector3 Pos_EfectTunder;
	public static bool F_PlayEfectTunder;
	private bool F_Puse;
	// Use this for initialization
	void Start () {
		LVL=-1;
		F_PlayEfectTunder=false;
		F_Puse=false;
	}
	
	// Update is called once per frame
	void Update () {
		// Unlike the missile power-up, resuming here depends only on StateGame being 1.
		if(LVL != Lanrefen_PowerUPManager.LVL_PowerUP[3] ||(Lanrefen_CM.StateGame==1&&F_Puse)){
			LVL= Lanrefen_PowerUPManager.LVL_PowerUP[3];
			CancelInvoke("Set_Shoot");
			// Time_Shoot comes from the inspector and holds whole seconds, so it needs an entry
			// for every level used.
			InvokeRepeating("Set_Shoot",1,Time_Shoot[LVL]);
			F_Puse=false;
			MFi.Send_FireBase("PU_Tunder"+LVL.ToString());
		}

		if(F_PlayEfectTunder){
			Efect_Tunder.gameObject.SetActive(true);
			Manager_Sound.play_Sound(6);

			Efect_Tunder.transform.parent.position=Pos_EfectTunder;
			Efect_Tunder.Play();
			F_PlayEfectTunder=false;
		}else if(Efect_Tunder["@Anim_Act_Parsimorgh"].normalizedTime>0.9f){
			Efect_Tunder.gameObject.SetActive(false);
		}

		if(Lanrefen_CM.StateGame!=1){
			CancelInvoke("Set_Shoot");
			F_Puse=true;
		}
	}
	
	void Set_Shoot () {
		if(Lanrefen_PowerUPManager.F_NeedTargetTunder<=0){
			Lanrefen_PowerUPManager.Set_FNeedTagetTunder(1);
		}
		Tunder.SetActive(true);
	}

	public static void Set_FPlayeEfectTunder(bool F,Vector3 T){
		F_PlayEfectTunder=F;
		Pos_EfectTunder=T;
	}
}
