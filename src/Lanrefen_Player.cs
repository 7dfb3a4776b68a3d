/*
 * Controls the player ship by polling Lanrefen_CM.StateGame and TurnSetState every frame. Starting
 * play begins repeated shooting, pause states stop it, and state 0 resets and hides the ship.
 * Static fields let other scripts change max HP and armor or trigger a loss, which Update applies
 * to the HP slider and animations. Enemy and enemy-fire contacts pass damage scaled by armor to
 * the slider unless a shield, bomb, continue grace period or editor mode blocks them. Trigger
 * pickups change bullets, XP, health and coins.
 */
using UnityEngine;

public class Lanrefen_Player : MonoBehaviour {
	private Vector3 Pos_Move;
	private Vector3 Temp;

	public static float S_Max_HP = 12;
	public float Max_HP;
	public static float S_FirstsxHP;
	public static float S_Armor = 1;

	public GameObject[] prefBullet;
	public float Time_Shoot = 12;
	private int Timer_Shoot;

	public static Transform Player_Pos;
	public Transform Bullet_Pos;
	public Transform Player_Pos_First;

	public Animation Anim_Shoot;
	public Animation Anim_Player_Shoot;
	public Animation Anim_Armor;
	private bool F_Play;

	public GameObject EffectAnim;

	public Animation Anim_Protected;
	public Menu_Slider HP_slider;
	public Lanrefen_XPManager XP_slider;

	private float F_Armor;

	public Animation Anim_Heal;

	private Lanrefen_EnemyBull Fire;
	private Lanrefen_EnemyProperties Enemy;
	public static bool F_Lose = false;
	private int Timer_AfterLose = -1;

	void Start ()
	{
		Timer_Shoot = 25;
		Player_Pos = transform;
		F_Play = false;
		F_Lose = false;

		// S_FirstsxHP keeps the inspector value as the base HP. The max HP power-up multiplies it,
		// and loss and level end restore it.
		S_FirstsxHP=S_Max_HP = Max_HP;
		HP_slider.Initiat_Var (S_Max_HP, 2, false);
		S_Armor = 1;
		F_Armor = 1;

		// Outside editor mode the ship's parent is hidden at start, and this Update runs only
		// after the parent is activated again.
		if(!Lanrefen_LVLManager.F_Editor){
			transform.parent.gameObject.SetActive(false);
		}
	}
	
	void Update ()
	{
		// Only the first matching branch of this chain runs each frame. F_Play makes the
		// start-of-play branch fire once until a pause, loss or level end clears it.
		if (Lanrefen_CM.StateGame == 1 & !F_Play) {
			F_Play = true;

			if(Lanrefen_BullManager.F_PUP_Protector!=0){
				Anim_Protected.gameObject.SetActive(true);
				Anim_Protected.CrossFade("@Anim_Effect_Shield_Ship_Start");
			}
			CancelInvoke ("Set_Shoot");
			InvokeRepeating ("Set_Shoot", 1, Time_Shoot);
		} else if (Lanrefen_CM.StateGame == 3 & F_Play & Lanrefen_CM.TurnSetState == 1) {
			Lanrefen_CM.TurnSetState = 2;
			OnPuse ();
		}  else if (Lanrefen_CM.StateGame == 0 & Lanrefen_CM.TurnSetState == 1) {	
			Set_Endlvl ();
			Lanrefen_CM.TurnSetState = 3;
		}else if (Lanrefen_CM.StateGame == 1 & Lanrefen_CM.F_Continue) {
			Lanrefen_CM.Off_FContinue ();
			Timer_AfterLose=3;
			InvokeRepeating("Set_Time",1,1);
			Anim_Protected.wrapMode=WrapMode.Once;
			Anim_Protected.gameObject.SetActive(true);
			Anim_Protected.CrossFade("@Anim_Effect_Shield_Ship");
		}else 	if (Lanrefen_CM.StateGame == 5 & F_Play & Lanrefen_CM.TurnSetState == 1) {
			Lanrefen_CM.TurnSetState = 2;
			OnPuse ();
		}
		// The shield moves from its start animation to idle once the start passes 80%, and it is
		// hidden once the end animation passes 80%.
		if(Lanrefen_BullManager.F_PUP_Protector!=0 && Anim_Protected["@Anim_Effect_Shield_Ship_Start"].normalizedTime>0.8f){
			Anim_Protected.CrossFade("@Anim_Effect_Shield_Ship_Idle");
		}else if(Anim_Protected["@Anim_Effect_Shield_Ship_End"].normalizedTime>0.8f){
			Anim_Protected.gameObject.SetActive(false);
		}
		if (F_Lose==true) {
			Set_Lose ();
		}
		// Picks up max HP changes made through Set_NewMaxHP and resizes the slider.
		if (S_Max_HP != Max_HP) {
			Max_HP = S_Max_HP;
			HP_slider.Set_NewMaxslider (Max_HP);

		}
		// Each change to S_Armor plays the armor animation once.
		if (F_Armor != S_Armor) {
			F_Armor = S_Armor;
			Anim_Armor.Play ();
		}
	}


	private void Set_Time(){
		if(Timer_AfterLose>=0){
			Timer_AfterLose--;
		}else{
			Anim_Protected.gameObject.SetActive(false);
			CancelInvoke("Set_Time");
		}
	}


	private void Set_Shoot ()
	{
		// Lanrefen_BullManager.Get_Bullet chooses the bullet prefab for each shot.
		Instantiate (Lanrefen_BullManager.Get_Bullet (), Bullet_Pos.position, Quaternion.identity);
	
		Anim_Shoot.CrossFade ("@Anim_Lanrefen_Shoot");
		Anim_Player_Shoot.Play ();
		Lanrefen_CM.F_Shoot = true;
	}
	
	private void Change_HP (float amount)
	{
		HP_slider.Set_Slider (amount);
	}
	public static void Lose ()
	{
		F_Lose = true;
	}


	private void Anim_OFF(){
		// Each animation is rewound to time 0 and sampled before it is stopped, so the pose resets
		// instead of freezing mid-clip.
		Anim_Heal["@Anim_Heal"].time=0;
		Anim_Heal.Sample();
		Anim_Heal.Stop();

		Anim_Player_Shoot["@Anim_Shooter"].time=0;
		Anim_Player_Shoot.Sample();
		Anim_Player_Shoot.Stop();

		Anim_Armor["@Anim_RoyinTan"].time=0;
		Anim_Armor.Sample();
		Anim_Armor.Stop();
	}
	private void Set_Lose ()
	{
		Anim_OFF();

		CancelInvoke ("Set_Shoot");
		F_Play = false;
		EffectAnim.transform.position = transform.position;
		EffectAnim.SetActive (true);
		Player_Pos.position = Player_Pos_First.position;
		S_Max_HP = S_FirstsxHP;
		HP_slider.Initiat_Var (S_Max_HP, 2, false);

		// F_Lose is cleared before the ship is hidden; otherwise the loss would run again when the
		// ship is reactivated.
		F_Lose = false;
		transform.parent.gameObject.SetActive (false);
	}
	private void OnPuse ()
	{
		F_Play = false;
	}
	
	private void Set_Endlvl ()
	{
		F_Play = false;
		Player_Pos.position = Player_Pos_First.position;
		Anim_OFF();
		S_Max_HP = S_FirstsxHP;
		HP_slider.Initiat_Var (S_Max_HP, 2, false);
		CancelInvoke ("Set_Shoot");
		transform.parent.gameObject.SetActive (false);
		
	}
	void OnControllerColliderHit(ControllerColliderHit hit){
		if (hit.transform.tag == "Fire") {

		} else if(hit.transform.tag == "bullet1") {
			Destroy(hit.gameObject);
		}
		if (hit.transform.tag == "Eneny" || hit.transform.tag == "Fire") {
			// A hit counts only outside the continue grace period, with no shield, bomb state
			// below 2, and not in editor mode. The slider receives damage times armor: damage 4
			// with armor 0.5 passes 2.
			if (!Lanrefen_CM.F_Continue && Timer_AfterLose<0 && Lanrefen_BullManager.F_PUP_Protector == 0 && Lanrefen_BullManager.F_PUP_Bomb<2&& !Lanrefen_LVLManager.F_Editor) {
				Handheld.Vibrate ();
				if (hit.transform.tag == "Fire") {
					Fire = hit.gameObject.GetComponent<Lanrefen_EnemyBull> ();
					HP_slider.Set_Slider (Fire.GetDamage () * S_Armor);
					Destroy(hit.gameObject);
				} else {
					Enemy = hit.gameObject.GetComponent<Lanrefen_EnemyProperties> ();
					HP_slider.Set_Slider (Enemy.Get_Damage () * S_Armor);
				}
			}else if(Lanrefen_BullManager.F_PUP_Protector!=0){
				Lanrefen_BullManager.Set_PUP_Protector(0);
				Anim_Protected.CrossFade("@Anim_Effect_Shield_Ship_End");
			}
		}
	}
	
	void OnTriggerEnter(Collider hit){
		if(hit.transform.tag == "PowerUP_Bullet") {
			Destroy(hit.gameObject);
			Lanrefen_BullManager.UP_Bullet();
			SaveLoad.SetFSave();
		} else if(hit.transform.tag == "PowerUP_Complete") {
			Destroy(hit.gameObject);
			Lanrefen_BullManager.UP_Complete();
			SaveLoad.SetFSave();
		} else if(hit.transform.tag == "bullet1") {
			Destroy(hit.gameObject);
			Lanrefen_BullManager.Set_LVLBullet(1);
		} else if(hit.transform.tag == "bullet2") {
			Destroy(hit.gameObject);
			Lanrefen_BullManager.Set_LVLBullet(2);
		} else if(hit.transform.tag == "bullet3") {
			Destroy(hit.gameObject);
			Lanrefen_BullManager.Set_LVLBullet(3);
		} else if(hit.transform.tag == "Callectable1") {
			XP_slider.Set_XP(Lanrefen_XPManager.S_XP_Collectable_amount[0]);
			Destroy(hit.gameObject);
		}else if(hit.transform.tag == "Callectable2") {
			XP_slider.Set_XP(Lanrefen_XPManager.S_XP_Collectable_amount[1]);
			Destroy(hit.gameObject);
		}else if(hit.transform.tag == "Callectable3") {
			XP_slider.Set_XP(Lanrefen_XPManager.S_XP_Collectable_amount[2]);
			Destroy(hit.gameObject);
		}else if(hit.transform.tag == "Health") {
			// A health pickup adds the chest heal amount from the power-up manager to the slider.
			HP_slider.IncSlider_Decreaser(Lanrefen_PowerUPManager.S_HealthINC_Chest);
			Manager_Sound.play_Sound(7);
			Anim_Heal.gameObject.SetActive(true);
			Anim_Heal.Play();
			Destroy(hit.gameObject);
		}else if(hit.transform.tag == "Bomb") {
			Lanrefen_BullManager.Set_PUP_Bomb(2);
			Destroy(hit.gameObject);
		}else if(hit.transform.tag == "BoxCoin") {
			// Chest coins are added both to the level tally and to the saved coin total.
			EconomyLoop.LVlCoin+=Lanrefen_PowerUPManager.S_CoinINC_Chest;
			EconomyLoop.SetCoin (EconomyLoop.Coin + Lanrefen_PowerUPManager.S_CoinINC_Chest);
			Destroy(hit.gameObject);
		}else if(hit.transform.tag == "Eneny" || hit.transform.tag == "Fire") {
			if (!Lanrefen_CM.F_Continue && Timer_AfterLose<0 && Lanrefen_BullManager.F_PUP_Protector == 0 && Lanrefen_BullManager.F_PUP_Bomb<2 && !Lanrefen_LVLManager.F_Editor) {
				Handheld.Vibrate ();
				if (hit.transform.tag == "Fire") {
					Fire = hit.gameObject.GetComponent<Lanrefen_EnemyBull> ();
					HP_slider.Set_Slider (Fire.GetDamage () * S_Armor);
					Destroy(hit.gameObject);
				} else {
					Enemy = hit.gameObject.GetComponent<Lanrefen_EnemyProperties> ();
					HP_slider.Set_Slider (Enemy.Get_Damage () * S_Armor);
				}
			}else if(Lanrefen_BullManager.F_PUP_Protector!=0){
				Lanrefen_BullManager.Set_PUP_Protector(0);
				Anim_Protected.CrossFade("@Anim_Effect_Shield_Ship_End");
			}
		}
	}

	/// <summary>
	/// Update detects the changed S_Max_HP on the next frame and resizes the HP slider.
	/// </summary>
	public static void Set_NewMaxHP(float hp){
		S_Max_HP=hp;
	}
}
