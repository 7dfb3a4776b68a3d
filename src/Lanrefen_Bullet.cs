/*
 * Player projectile. It reads its damage once from Lanrefen_BullManager when it spawns, and each
 * physics step it is pushed along its own up axis. It is destroyed when it rises above
 * Lanrefen_CM.Pos_Bull_Distroy or when StateGame is 0 or 6, and it passes its damage to the first
 * enemy or chest it touches.
 */
using UnityEngine;

public class Lanrefen_Bullet : MonoBehaviour
{
	//---Код пули
	public int Bull_Code = 1;

	//---Скорость пули
	public int Speed_Bull = 11;

	//---Позиция пули
	private Transform Bull_Pos;
	public Rigidbody Bullet;

	//---Сила пули
	private int Damage = 1;

	//---Скрипт ебнеми
	private Lanrefen_EnemyProperties Enemy_Script;
	private Lanrefen_PUPChest Chest_Script;
	//---------------------------------------
	void Start ()
	{
		//---Расчет уровня пули
		Bull_Pos = Bullet.transform;
		// Damage is fixed here at spawn, so later level changes affect only new bullets. Codes
		// outside 1–3 give 0. With the array defaults, code 2 and LVL_Bull[1] = 1 pick
		// s_Damege_Bull2[1] = 15.
		Damage = Lanrefen_BullManager.Get_Power (Bull_Code);
	}
	//---------------------------------------
	void FixedUpdate ()
	{
		//---Запуск пули
		Bullet.velocity = Bullet.transform.up * Speed_Bull * Time.deltaTime * 25;

		//---Автоуничтожение
		if (Bull_Pos.position.y > Lanrefen_CM.Pos_Bull_Distroy)
			Destroy (this.gameObject);
		//---Смерть игрока
		if (Lanrefen_CM.StateGame == 0 | Lanrefen_CM.StateGame == 6)
			Destroy (this.gameObject);
	}
	//---------------------------------------
	void OnCollisionEnter (Collision col)
	{
		//---Сообщение об уроне ебнеми
		if (col.gameObject.tag == "Eneny") {
			Lanrefen_CM.F_Bang = true;
			// Enemy hits are handled both here and in OnTriggerEnter, depending on whether the
			// collider is a trigger. Both need the exact tag "Eneny".
			Enemy_Script = col.gameObject.GetComponent<Lanrefen_EnemyProperties> ();
			Enemy_Script.Dec_Health (Damage);
			Destroy (this.gameObject);
		}
	}
	//--------------------------------------------
	//---Сообщение об уроне ебнеми от игрока
	void OnTriggerEnter (Collider hit)
	{
		if (hit.gameObject.tag == "Eneny") {
			Lanrefen_CM.F_Bang = true;
			Enemy_Script = hit.GetComponent<Lanrefen_EnemyProperties> ();
			Enemy_Script.Dec_Health (Damage);
			Destroy (this.gameObject);
		} else if (hit.gameObject.tag == "Chest") {
			// A chest takes the same damage but, unlike an enemy hit, does not set
			// Lanrefen_CM.F_Bang.
			Chest_Script = hit.GetComponent<Lanrefen_PUPChest> ();
			Chest_Script.Dec_Health (Damage);
			Destroy (this.gameObject);
		}
	}
	//---------------------------------------
}
