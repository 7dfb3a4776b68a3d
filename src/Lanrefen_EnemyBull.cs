/*
 * Enemy projectile moved each frame along its local down axis, in a pattern chosen by Type_Move.
 * It is destroyed by distance from the player, by game state 0 or 6, or by dropping below
 * Pos_MoveDown_Distroy. Other code sets and reads its damage through SetDamage and GetDamage.
 */
using UnityEngine;

public class Lanrefen_EnemyBull : MonoBehaviour
{
	//---Тип движения пули
	public int Type_Move = 1;

	//---Скорость пули
	public float SpeedMove = 1;
	//---Скорость и направление движения электронной жабы

	private Transform OBJ_transform;
	private Vector3 SideMove;
	private int Damage;

	//-------------------------------------
	void Start ()
	{
		OBJ_transform = transform;
		SideMove = Vector3.down;
		// Mode 2 aims once at spawn. LookRotation with forward Vector3.back and up pointing away
		// from the player turns local down toward the player.
		if (Type_Move == 2)
			OBJ_transform.rotation = Quaternion.LookRotation (Vector3.back, transform.position - Lanrefen_Player.Player_Pos.position);
	}
	//-------------------------------------

	//-------------------------------------
	void Update ()
	{
		//---Движение ебнеми-пули по сценарию: 1, 2 - прямая до удаления от игрока, 3 - прямая вниз, 5 - наведение на игрока
		if (Type_Move == 1 || Type_Move == 2) {
			OBJ_transform.Translate (SideMove * Time.deltaTime * SpeedMove);
			if (Mathf.Abs (Vector3.Distance (OBJ_transform.position, Lanrefen_Player.Player_Pos.position)) > 4)
				Destroy (this.gameObject);
		} else if (Type_Move == 3) {
			// Mode 3 has no distance check, so only the y limit below removes it. Any value other
			// than 1, 2, 3 or 5 leaves the bullet still.
			OBJ_transform.Translate (SideMove * Time.deltaTime * SpeedMove);
		} else if (Type_Move == 5) {
			// Mode 5 re-aims every frame to home in. Within 0.9 units it switches to mode 1, then
			// flies straight on its last heading and is removed beyond 4 units.
			OBJ_transform.rotation = Quaternion.LookRotation (Vector3.back, transform.position - Lanrefen_Player.Player_Pos.position);
			OBJ_transform.Translate (SideMove * Time.deltaTime * SpeedMove);
			if (Mathf.Abs (Vector3.Distance (OBJ_transform.position, Lanrefen_Player.Player_Pos.position)) < 0.9f)
				Type_Move = 1;
		}

		//---Смерть игрока
		if (Lanrefen_CM.StateGame == 0 | Lanrefen_CM.StateGame == 6)
			Destroy (this.gameObject);

		if (OBJ_transform.position.y < Lanrefen_CM.Pos_MoveDown_Distroy) {
			Destroy (this.gameObject);
		}
	}
	//-------------------------------------
	//---Получение силы урона
	public void SetDamage (int D)
	{
		Damage = D;
		Debug.Log (" bull Damage" + Damage);
	}
	//-------------------------------------
	//--- Отправка силы урона пули
	public int GetDamage ()
	{
		return Damage;
	}
	//-------------------------------------
}
