/*
 * Waits until the manager marks a thunder target as ready (flag 2), then claims it by setting the
 * flag to -1. It jumps to the target 0.5 lower on z and requests the thunder effect at the
 * unshifted position. It damages the first "Eneny" object it touches, then deactivates with
 * FSetGOL cleared so that the next activation can take a new target.
 */
using UnityEngine;

public class Lanrefen_PUTunder_Bulet : MonoBehaviour {
	private Transform Tras_OBJ;
	private int Damage =100;
	private Vector3 Target_pos;
	private Lanrefen_EnemyProperties Enemy_Script;
	
	private bool FSetGOL;

	public Transform Bomb;

	void Start () {
		Tras_OBJ=transform;
		FSetGOL=false;
	}
	
	void FixedUpdate () {
		if(!FSetGOL && Lanrefen_PowerUPManager.F_NeedTargetTunder==2){
			// The flag is claimed before the null check, so a missing target drops this request
			// until Set_Shoot asks again.
			Lanrefen_PowerUPManager.Set_FNeedTagetTunder(-1);
			if(Lanrefen_PowerUPManager.Pos_Target_Tunder){
				Target_pos=Lanrefen_PowerUPManager.Pos_Target_Tunder.position;
				Lanrefen_PowerUPManager.Set_TargetTNDNull();
				FSetGOL=true;
				Target_pos.z-=0.5f;
				Tras_OBJ.position=Target_pos;
				Target_pos.z+=0.5f;
				Lanrefen_PUThunder.Set_FPlayeEfectTunder(true,Target_pos);
			}
		}
	}
	
	void OnCollisionEnter(Collision col){
		if(col.gameObject.tag=="Eneny"){
			Lanrefen_CM.F_Bang=true;
			Enemy_Script= col.gameObject.GetComponent<Lanrefen_EnemyProperties>();
			Enemy_Script.Dec_Health(Damage);
			FSetGOL=false;
			gameObject.SetActive(false);
		}
	}
	
	void OnTriggerEnter(Collider hit){
		if(hit.gameObject.tag=="Eneny"){
			Lanrefen_CM.F_Bang=true;
			Enemy_Script=hit.GetComponent<Lanrefen_EnemyProperties>();
			Enemy_Script.Dec_Health(Damage);
			FSetGOL=false;
			gameObject.SetActive(false);
		}
	}
}
