/*
 * One-shot spawner. After a random number of frames it instantiates one enemy prefab from
 * Lanrefen_EnemyManager as its own child and sets the enemy's level, plus the move type for code
 * 16. Then it disables itself.
 */
using UnityEngine;

public class Lanrefen_CreateEnemy: MonoBehaviour
{
	//---Код ебнеми
	public int Enemy_code = 1;
	//---Код оболочки ебнеми
	public int Enemy_SkinCode = 1;
	//---Код уровня ебнеми
	public int Enemy_LVL = 2;
	//---Тип движения ебнеми
	public int Enemy_TypeMove;

	//---Флаг - нужно ли инициировать
	public bool F_NotInitiate;

	//---Префаб ебнеми
	private GameObject MyEnemy;
	//---Скрипт ебнеми
	private Lanrefen_EnemyProperties ScriptEnemy;

	//---Счетчики
	private int CountCreate;
	private int Count;
	//-------------
	void Start ()
	{
		Count = 0;
		// Integer Random.Range excludes its upper bound, so the delay is 2 to 19 frames, counted
		// in frames rather than seconds.
		CountCreate = Random.Range (2, 20);
	}
	//-------------
	void Update ()
	{
		Count++;
		if (CountCreate <= Count) {
			SetCreature ();
			Count = 0;
		}
	}
	//-------------
	//--- Создаем ебнеми
	void SetCreature ()
	{
		// Skinned lookups build the key as code*100 + skin*10, so code 16 with skin 3 asks for
		// 1630. Other codes pass the bare code.
		if (Enemy_code != -1 & !F_NotInitiate) {
			
			//---Для тест-драйва босса инициируем различные оболочки ебнеми
			if (Enemy_code == 1 & Enemy_SkinCode == 2)
				MyEnemy = Instantiate (Lanrefen_EnemyManager.Get_Enemy (Enemy_code * 100 + Enemy_SkinCode*10), transform.position, Quaternion.identity);
			else
			if (Enemy_code == 16)
				MyEnemy = Instantiate (Lanrefen_EnemyManager.Get_Enemy (Enemy_code * 100 + Enemy_SkinCode*10), transform.position, Quaternion.identity);
			else
				MyEnemy = Instantiate (Lanrefen_EnemyManager.Get_Enemy (Enemy_code), transform.position, Quaternion.identity);
			MyEnemy.transform.parent = transform;
			ScriptEnemy = MyEnemy.GetComponent<Lanrefen_EnemyProperties> ();
			ScriptEnemy.SetEnemyLVL (Enemy_LVL);


			if (Enemy_code == 16)
				ScriptEnemy.SetEnemy_MoveType (Enemy_TypeMove);
			
		} else
		if (Enemy_code == -1 && F_NotInitiate) {
			// Code -1 with F_NotInitiate set spawns nothing and only calls Set_FBoss_InLVL(1). Any
			// other mix of these two fields skips both branches.
			Lanrefen_EnemyManager.Set_FBoss_InLVL (1);
		}
		// Disabling the component stops Update, so each spawner acts only once.
		this.gameObject.GetComponent<Lanrefen_CreateEnemy>().enabled = false;
	}
	//-------------
	//-------------
}
