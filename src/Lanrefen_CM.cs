using UnityEngine;

/// <summary>
/// Game-wide state lives in static fields read by other scripts. StateGame 0 and 6 make bullets and
/// pickups destroy themselves.
/// </summary>
public class Lanrefen_CM : MonoBehaviour
{
	//---Флаг нажатия по экрану
	public static bool F_TouchScreen = false;
    //---Флаг, что игрок стреляет
    public static bool F_Shoot = false;
    //---Флаг попадания пули
    public static bool F_Bang = false;
    //---Позиция уничтожения пули
    public static float Pos_Bull_Distroy = 5;
	//---Позиция уничтожения ебнеми
	public static float Pos_MoveDown_Distroy = -5;

	//---Уровень силы пулек
	public static int Bull1_Power = 1;
	public static int Bull2_Power = 1;
	public static int Bull3_Power = 1;

	//---Состояние игры
	public static int StateGame = 1;

	//---Управление окончанием состояния состояния
	//---Когда -1 - ожидание, 1 - таймер
	public static int TurnSetState = 0;

	//---Для меню - выбор диалоговой ветки
	public static bool F_Continue = false;

	//-------------------------
	void Start()
	{
		// Static fields keep their values across scene loads, so they are reset here for each
		// level. -1 means waiting for a state change.
		TurnSetState = -1;
		F_Bang = false;

		F_Shoot = false;
		F_TouchScreen = false;

		//---Инициируем игровой уровень
		if (Lanrefen_LVLManager.F_Editor) 
			Change_GameState (1);
		
		F_Continue = false;
	}
	//-------------------------
	void Update() 
	{

	}
    //-------------------------
    //---Изменение статуса состояния
    public static void Change_GameState(int state)
	{
		StateGame = state;
		// 1 marks a state timer as running until End_stateTurn sets it back to -1.
		TurnSetState	= 1;

	}
	//-------------------------
	//---Окончание таймера состояния
	public static void End_stateTurn()
	{
		TurnSetState = -1;
	}
	//-------------------------
	//---Для меню - выбор диалоговой ветки - продолжить диалог
	public static void Set_FContinue()
	{
		F_Continue = true;
	}
	public static void Off_FContinue()
	{
		F_Continue = false;
	}
}
