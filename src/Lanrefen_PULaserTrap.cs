/*
 * Scales a laser trap and sets its damage from the power-up manager's level tables, then damages
 * objects tagged "Eneny" that collide with it or enter its trigger. Level settings are applied
 * only on physics steps where the manager's level in slot 1 differs from the cached one.
 */
using UnityEngine;

public class Lanrefen_PULaserTrap : MonoBehaviour {
	private int Damage = 6;

	private Lanrefen_EnemyProperties Enemy_Script;

	private int   Lvl;
	public Transform LasetTrap;
	private Vector3 Temp_Scale;

	void Start () {
		Lvl=-1;
		// The base scale is captured once, so each level multiplies the original size rather than
		// compounding: with base 1, radius 1.5 and then 2 gives 2, not 3.
		Temp_Scale=LasetTrap.localScale;
	}

	void FixedUpdate () {
		if(Lvl!= Lanrefen_PowerUPManager.LVL_PowerUP[1]){
			Lvl= Lanrefen_PowerUPManager.LVL_PowerUP[1];
			Damage= Lanrefen_PowerUPManager.S_DamageLaserTrap[Lvl];
			LasetTrap.localScale=Temp_Scale*Lanrefen_PowerUPManager.S_RadiusLaserTrap[Lvl];

			MFi.Send_FireBase("PU_LazerTrap"+Lvl.ToString());
		}
	}

	void OnCollisionEnter(Collision col){
		if(col.gameObject.tag=="Eneny"){
			Lanrefen_CM.F_Bang=true;
			Enemy_Script= col.gameObject.GetComponent<Lanrefen_EnemyProperties>();
			Enemy_Script.Dec_Health(Damage);
		}
	}

	void OnTriggerEnter(Collider hit){
		if(hit.gameObject.tag=="Eneny"){
			Lanrefen_CM.F_Bang=true;
			Enemy_Script=hit.GetComponent<Lanrefen_EnemyProperties>();
			Enemy_Script.Dec_Health(Damage);
			Debug.Log("goood 2   "+ hit.gameObject.name);
		}
	}
}
