/*
 * An area blast that damages every "Eneny" object entering its trigger, with collider size and
 * damage taken from per-level tables. The missile variant reads slot 2 once at Start and is
 * destroyed after five Update frames. The other variant follows slot 3 every frame and is
 * deactivated after five frames, with its counters reset so it can be reused.
 */
using UnityEngine;

public class Lanrefen_PUMissilesBuletBOmB : MonoBehaviour {
	private Lanrefen_EnemyProperties Enemy_Script;
	private int Damage = 50;
	public bool F_Missiles=true;
	private bool F_Colide;

	private int CountForDestroy;
	private int countColid;

	public BoxCollider MyColider;
	private Vector3 size;

	private int lvl=-1;

	void Start () {
		size= new Vector3(1,1,0);
		lvl=-1;
		F_Colide=false;
		CountForDestroy=0;
		countColid=0;
		if(F_Missiles){
			lvl= Lanrefen_PowerUPManager.LVL_PowerUP[2];
			// The range check keeps the table index between 0 and 4; a level of -1 leaves the
			// default damage and collider size.
			if(lvl!=-1 && lvl<5){
				MyColider.size= size* Lanrefen_PowerUPManager.S_RadiusMissiles[lvl];
				Damage= Lanrefen_PowerUPManager.S_DamageMissiles[lvl];
			}
		}

	}

	void Update () {
		
		if((lvl != Lanrefen_PowerUPManager.LVL_PowerUP[3]) && !F_Missiles){
			lvl= Lanrefen_PowerUPManager.LVL_PowerUP[3];

			MyColider.size= size*Lanrefen_PowerUPManager.S_RadiusTunder[lvl];
			Damage= Lanrefen_PowerUPManager.S_DamageTunder[lvl];

		}

		CountForDestroy++;
		// The counter reaches 5 on the fifth Update, so a blast can deal damage only within about
		// five frames.
		if(CountForDestroy>4){

			if(F_Missiles){
				Destroy(this.gameObject);
			}else{
				F_Colide=false;
				CountForDestroy=0;
				countColid=0;
				gameObject.SetActive(false);
			}
		}
	}
	
	void OnTriggerEnter(Collider hit){
		if(hit.gameObject.tag=="Eneny"){
			Lanrefen_CM.F_Bang=true;
			Enemy_Script=hit.GetComponent<Lanrefen_EnemyProperties>();
			Enemy_Script.Dec_Health(Damage);
			F_Colide=true;
			countColid++;
		}
	}
}
