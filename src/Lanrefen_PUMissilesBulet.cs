/*
 * Flies a spawned missile along its local up axis on each physics step. It turns once toward a
 * target that the manager publishes through F_NeedTargetMissiles. On touching an "Eneny" object it
 * deals damage, requests the shared explosion effect and sound, leaves its Bomb child behind as a
 * separate blast, and destroys itself.
 */
using UnityEngine;

public class Lanrefen_PUMissilesBulet : MonoBehaviour {
	private Transform Tras_OBJ;
	private int Damage = 50;
	public float SpeedMove = 0.001f;
	private Vector3 Target_pos;
	private Lanrefen_EnemyProperties Enemy_Script;
	
	private bool FSetGOL;
	
	private Vector3 SideMove;
	private bool F_Triger= true;


	private bool F_Colide;
	public Transform Bomb;


	void Start () {
		Tras_OBJ=transform;
		FSetGOL=false;

		SideMove=Vector3.up;

	 	F_Triger=true;
		F_Colide=false;
	}
	
	void FixedUpdate () {
		// The first missile to see flag 2 claims the target, then sets the flag to -1 and clears
		// the target, so later missiles keep flying straight. If the target is already gone, it
		// sets the flag back to 1 to request another.
		if(!FSetGOL && Lanrefen_PowerUPManager.F_NeedTargetMissiles==2){
			if(Lanrefen_PowerUPManager.Pos_Target_Missiles){
				Target_pos=Lanrefen_PowerUPManager.Pos_Target_Missiles.position;
				FSetGOL=true;
				// Forward is Vector3.back and up faces the target, so the Translate along local up
				// below carries the missile toward the target.
				Tras_OBJ.rotation = Quaternion.LookRotation (Vector3.back, Target_pos - Tras_OBJ.position);
				Lanrefen_PowerUPManager.Set_FNeedTagetMissiles(-1);
				Lanrefen_PowerUPManager.Set_TargetMIssNull();
				
			}
			else {
				Lanrefen_PowerUPManager.Set_FNeedTagetMissiles(1);
			}
		}

		Tras_OBJ.Translate(SideMove*Time.deltaTime*SpeedMove);
		
		// The collider stays off until the missile is more than 0.6 units from the player, so it
		// cannot hit anything right at spawn.
		if(F_Triger && Mathf.Abs(Vector3.Distance(Tras_OBJ.position,Lanrefen_Player.Player_Pos.position))>0.6f){
			Tras_OBJ.GetComponent<BoxCollider>().enabled=true;
			F_Triger=false;
		}
		if(Tras_OBJ.position.y>Lanrefen_CM.Pos_Bull_Distroy){
			Destroy(this.gameObject);
		}

		// Missiles are also removed past the top bound, when StateGame is 0, or when gameplay is
		// off.
		if(Lanrefen_CM.StateGame==0 ||!Lanrefen_PowerUPManager.F_ONGamePlay){
			Destroy(this.gameObject);
		}
	}
	
	void OnCollisionEnter(Collision col){
		if(col.gameObject.tag=="Eneny"){
			Lanrefen_CM.F_Bang=true;
			Enemy_Script= col.gameObject.GetComponent<Lanrefen_EnemyProperties>();
			Enemy_Script.Dec_Health(Damage);

			Lanrefen_PUMissiles.Set_FPlayeEfectBomb(true,col.transform.position);
			Manager_Sound.play_Sound(2);

			F_Colide=true;
			if(Bomb){
				Bomb.gameObject.SetActive(true);
				Target_pos=col.transform.position;
				Target_pos.z-=0.5f;
				Bomb.position=Target_pos;
				// Unparenting the Bomb keeps it alive when this missile is destroyed on the next
				// line.
				Bomb.parent=null;
			}
			Destroy(this.gameObject);
		}
	}

	void OnTriggerEnter(Collider hit){
		if(hit.gameObject.tag=="Eneny"){
			Lanrefen_CM.F_Bang=true;
			Enemy_Script=hit.GetComponent<Lanrefen_EnemyProperties>();
			Enemy_Script.Dec_Health(Damage);
			Lanrefen_PUMissiles.Set_FPlayeEfectBomb(true,hit.transform.position);
			Manager_Sound.play_Sound(2);

			F_Colide=true;
			if(Bomb){
				Bomb.gameObject.SetActive(true);
				Target_pos=hit.transform.position;
				Target_pos.z-=0.5f;
				Bomb.position=Target_pos;
				Bomb.parent=null;
			}
			Destroy(this.gameObject);
		}
	}
}
