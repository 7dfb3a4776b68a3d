/*
 * Runs the missile power-up. When the level in slot 2 changes or play resumes, Set_Shoot is
 * scheduled at that level's cooldown. Each Set_Shoot starts a burst that calls CreateMissoles
 * every 0.4 seconds, and Update ends the burst once the count passes a cap set by the level.
 * Missiles request the shared explosion effect through the static Set_FPlayeEfectBomb, and Update
 * plays it on the next frame.
 */
using UnityEngine;

public class Lanrefen_PUMissiles : MonoBehaviour {
	public float[] Time_Shoot;
	public GameObject Missiles;
	private int LVL;

	public Animation Efect_Bomb;
	public static Vector3 Pos_EfectBomb;
	public static bool F_PlayEfectBomb;
	private bool F_Puse;

	private int CountMissiles;
	private bool F_Shoot;
	// Use this for initialization
	void Start () {
		F_Puse=false;
		LVL=-1;

		F_PlayEfectBomb=false;

		CountMissiles = 0;
		F_Shoot=false;

		// This assigns the manager's array, so inspector values are replaced and cooldowns are
		// indexed by level.
		Time_Shoot= Lanrefen_PowerUPManager.S_CooldownMissiles;
	}

	void Update () {

		if(LVL != Lanrefen_PowerUPManager.LVL_PowerUP[2] ||(Lanrefen_PowerUPManager.F_ONGamePlay&&Lanrefen_CM.StateGame==1&&F_Puse)){
			LVL= Lanrefen_PowerUPManager.LVL_PowerUP[2];
			CancelInvoke("Set_Shoot");
			InvokeRepeating("Set_Shoot",1,Time_Shoot[LVL]);
			F_Puse=false;
			MFi.Send_FireBase("PU_Missiles"+LVL.ToString());
		}

		if(F_PlayEfectBomb){
			Efect_Bomb.gameObject.SetActive(true);

			Pos_EfectBomb.z-=0.5f;
			Efect_Bomb.transform.parent.position=Pos_EfectBomb;
			Efect_Bomb.Play();
			F_PlayEfectBomb=false;
		}else if(Efect_Bomb["@Anim_Power_Missiles_Explotion"].normalizedTime>0.9f){
			Efect_Bomb.gameObject.SetActive(false);
		}

		if(Lanrefen_CM.StateGame!=1 || !Lanrefen_PowerUPManager.F_ONGamePlay){
			CancelInvoke("Set_Shoot");
			CancelInvoke("CreateMissoles");
			F_Puse=true;
		}
		
		if(F_Shoot){
			// Burst caps: levels 0–1 stop after 1 missile, levels 2–3 after 2, and level 4 after
			// 3. Other levels have no branch here, so their burst runs until the next Set_Shoot
			// resets the count.
			if(LVL<2){
				if(CountMissiles>=1){
					CancelInvoke("CreateMissoles");
					F_Shoot=false;
					return;
				}
			}else if(LVL>=2 && LVL<4){
				if(CountMissiles>1){
					CancelInvoke("CreateMissoles");
					F_Shoot=false;
					return;
				}
			}else if(LVL==4){
				if(CountMissiles>2){
					CancelInvoke("CreateMissoles");
					F_Shoot=false;
					return;
				}
			}
		}
	}

	void Set_Shoot () {
		F_Shoot=true;
		CancelInvoke("CreateMissoles");
		InvokeRepeating("CreateMissoles",1,0.4f);
		CountMissiles=0;
	}

	private void CreateMissoles(){
		// A value of 0 or less means no target request is pending, so this raises one; missiles
		// treat 2 as a target being ready.
		if(Lanrefen_PowerUPManager.F_NeedTargetMissiles<=0){
			Lanrefen_PowerUPManager.Set_FNeedTagetMissiles(1);
		}
		Instantiate(Missiles,Lanrefen_Player.Player_Pos.position,Lanrefen_Player.Player_Pos.rotation);
		CountMissiles++;
	}

	public static void Set_FPlayeEfectBomb(bool F,Vector3 T){
		F_PlayEfectBomb=F;
		Pos_EfectBomb=T;
	}
}
