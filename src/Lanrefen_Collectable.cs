/*
 * Pickup that drifts straight down at the speed Lanrefen_XPManager lists for its Type_XP. It
 * removes itself once it is more than 4 units from the player, or when the game state is 0 or 6.
 */
using UnityEngine;

public class Lanrefen_Collectable: MonoBehaviour
{
	//---Код
	public int Type_XP = 1;
	
	private Transform OBJ_transform;
	
	//---Скорость и направление движения электронной жабы
	private float SpeedMove = 1;
	private Vector3 SideMove;
	//------------------------
	void Start ()
	{
		OBJ_transform = transform;
		SideMove = Vector3.down;
		// Type_XP is 1-based, so type 1 reads index 0.
		SpeedMove = Lanrefen_XPManager.S_XP_MoveSpeed[Type_XP-1];
	}
	//------------------------
	void Update ()
	{
		//---Движение вниз до удаления от игрока
		OBJ_transform.Translate(SideMove*Time.deltaTime * SpeedMove);
		if (Mathf.Abs(Vector3.Distance(OBJ_transform.position, Lanrefen_Player.Player_Pos.position))>4)
			Destroy (this.gameObject);

		//---Смерть игрока
		if (Lanrefen_CM.StateGame == 0 | Lanrefen_CM.StateGame == 6) Destroy (this.gameObject);
	}
	//------------------------
}
