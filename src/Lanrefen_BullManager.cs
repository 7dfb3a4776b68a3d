using UnityEngine;
using UnityEngine.UI;

public class Lanrefen_BullManager : MonoBehaviour
{
	//---Массивы уровней пуль 
	public int[] Damege_Bull1 = { 10, 15, 20, 25, 30 };
	public int[] Damege_Bull2 = { 10, 15, 20, 25, 30 };
	public int[] Damege_Bull3 = { 10, 15, 20, 25, 30 };
	
	//---Префабы пуль для экипировки
	public GameObject[] prefBullet1;
	public GameObject[] prefBullet2;
	public GameObject[] prefBullet3;
	//---Префаб для повышения уровня выстрелов
	public static GameObject sBullet;

	public static int [] s_Damege_Bull1 = new int[5];
	public static int [] s_Damege_Bull2 = new int[5];
	public static int [] s_Damege_Bull3 = new int[5];

	//---Объекты пуль для выбора типа пули
	public static GameObject[] sTypeBull_OBJ;
	public GameObject[] TypeBull_OBJ;


	//---Эффект сверкания после завершения улучшения выстрелов
	public static GameObject sBullet_LVLUP;
	public static GameObject sB_LVLUP_Complete;
	public GameObject Bullet_LVLUP;
	public GameObject B_LVLUP_Complete;
	//---Текущий уровень пуль
	public static int Bullet_LVL;

	//---Массив использования и уровней пуль для ИГРОКА
	public static int [] LVL_Bull = {1, 1, 1}; 

	//------Уровень оружия ИГРОКА до временного улучшения
	static int Current_B_LVL = -1;

	//---Текущий тип выбранных пулек
	public static int Bullet_Type = 1;
    //---Состояние выбранного типа пуль для переключения на экране
    public static int State_Bull;

	//---Флаги получения бонусных выстрелов
	public static int F_PUP_Plus;
	public static int F_PUP_Protector = 0;
	public static int F_PUP_Complete;
	public static int F_PUP_Bomb = 0;
	public static int[] Count_PUP = new int[6];

	//---Время получения бонусного выстрела (чем больше, тем раньше закончится)
	private int F_Get_Powerup;
	//---Анимация для бомбы
	public Animation Anim_PUP_Bomb;

	//---Максимальное количество пуль
	public int MaxBull = 5;
    //------------------------------------------------------------
    void Start ()
	{
		// Arrays are assigned by reference, not copied. Get_Power reads the inspector arrays, and
		// the new int[5] defaults are dropped.
		s_Damege_Bull1 = Damege_Bull1;
		s_Damege_Bull2 = Damege_Bull2;
		s_Damege_Bull3 = Damege_Bull3;

		sTypeBull_OBJ = TypeBull_OBJ;
		
		sBullet_LVLUP = Bullet_LVLUP;
		sB_LVLUP_Complete = B_LVLUP_Complete;
		//---Обнуление количества пуль
		Bullet_LVL = 0; //--- 0 - это первый уровень

		//---Бесплатная пуля по-умолчанию
		Bullet_Type = 1;
		
		State_Bull = Bullet_Type;
		// Set directly here because State_Bull equals Bullet_Type at this point, so Update would
		// not load it.
		sBullet = prefBullet1[Bullet_LVL];
	}
	//------------------------------------------------------------
	void Update()
	{

        // Code elsewhere sets Bullet_Type to -1 to force this branch to reload the prefab for the
        // current level.
        if (State_Bull != Bullet_Type)
        {
            // Clamps to the last prefab index. UP_Complete sets 8, which becomes 4 with MaxBull 5,
            // and the stored level stays lowered.
            if (Bullet_LVL >= MaxBull)
            {
                Bullet_LVL = MaxBull - 1;
            }
            if (State_Bull == 1)
            {
                sBullet = prefBullet1[Bullet_LVL];
            }
            else
            if (State_Bull == 2)
            {
                sBullet = prefBullet2[Bullet_LVL];
            }
            else
            if (State_Bull == 3)
            {
                sBullet = prefBullet3[Bullet_LVL];
            }
            Bullet_Type = State_Bull;
            // The shown level is one-based.
            Menu_Manager.Text_NumBull.text = (Bullet_LVL + 1) + "  " + "10";
        }
        //---Счетчик интервала при прокачке при получении усилений
        if (Current_B_LVL != -1 && F_Get_Powerup == 0)
        {
            InvokeRepeating("Set_Time_LVLUP", 1, 1);
            F_Get_Powerup = 1;
        }

        //---Влючение анимации взрыва
        if (F_PUP_Bomb == 2)
        {
            // Rewinds first so a repeated bomb plays from the start, then moves to phase 3.
            Anim_PUP_Bomb["@Anim_Power_Rocket_Explotion"].normalizedTime = 0f;
            Anim_PUP_Bomb.gameObject.SetActive(true);
            Anim_PUP_Bomb.CrossFade("@Anim_Power_Rocket_Explotion");
            Set_PUP_Bomb(3);
        }
        else
        {
            //---Уничтожение всех носителей бонусов
            if (Anim_PUP_Bomb["@Anim_Power_Rocket_Explotion"].normalizedTime > 0.6f && Anim_PUP_Bomb["@Anim_Power_Rocket_Explotion"].normalizedTime < 0.65f)
            {
                // Phase 4 is set only inside the 0.6 to 0.65 window of the explosion.
                if (F_PUP_Bomb == 3)
                {
                    Set_PUP_Bomb(4);
                }
            }
            else
            //---Анимация выключена
            if (Anim_PUP_Bomb["@Anim_Power_Rocket_Explotion"].normalizedTime > 0.88f)
            {
                Anim_PUP_Bomb["@Anim_Power_Rocket_Explotion"].normalizedTime = 0f;
                Anim_PUP_Bomb.gameObject.SetActive(false);
            }
        }
    }

    /// <summary>
    /// Runs once a second. Counting up from 1, the tenth tick restores the saved level, about ten
    /// seconds after the boost began.
    /// </summary>
    void Set_Time_LVLUP()
    {
        if (F_Get_Powerup < 10)
        {
            F_Get_Powerup++;
        }
        else
        {
            CancelInvoke("Set_Time_LVLUP");
            F_Get_Powerup = 0;
            Bullet_LVL = Current_B_LVL;
            Current_B_LVL = -1;
            // Makes Update swap back to the prefab of the restored level.
            Bullet_Type = -1;
        }

    }
    //------------------------------------------------------------
    public static int  Get_Power(int bull_Type)
    {
        // LVL_Bull holds a zero-based damage index per type, so the default 1 gives 15. Any other
        // type deals 0.
        if (bull_Type == 1)
            return s_Damege_Bull1[LVL_Bull[bull_Type - 1]];
        if (bull_Type == 2)
            return s_Damege_Bull2[LVL_Bull[bull_Type - 1]];
        if (bull_Type == 3)
            return s_Damege_Bull3[LVL_Bull[bull_Type - 1]];
        return 0;
    }
	//------------------------------------------------------------
	//--- Выбор типа пули
	public static void Set_LVLBullet(int Type)
	{
        //---Если тип пули уже выбран
        if (State_Bull == Type)
        {
            // Picking the type that is already selected upgrades it instead of switching.
            UP_Bullet();
        }
        else
        {
            State_Bull = Type;
        }
	}
	//------------------------------------------------------------
	//--- Улучшение пули
	public static void UP_Bullet ()
	{
		//---Улучшаем, если улучшение еще возможно
		if (Bullet_LVL < 8) {
			Bullet_LVL++;
		}
		if (Current_B_LVL >= 0)
        {
            // An upgrade taken during a boost is also added to the saved level, so it survives the
            // restore.
            Current_B_LVL++;
        }
        Bullet_Type = -1;
    }
    //------------------------------------------------------------
    //---Улучшение уровня выстрелов в конце уровня, при получении предмета COMPLETE
    public static void UP_Complete()
    {
        // Setting Current_B_LVL starts the timed boost in Update; a boost already running keeps
        // the level it saved.
        if (Current_B_LVL == -1)
        {
            Current_B_LVL = Bullet_LVL;
        }
        Bullet_LVL = 8;
        Bullet_Type = -1;
    }
    //------------------------------------------------------------
    //---Фаза получения усилений пуль
    public static void Set_PUP_Plus(int code)
	{
		F_PUP_Plus = code;
	}
	public static void Set_PUP_Complete(int code)
	{
		F_PUP_Complete = code;
	}
	public static void Set_PUP_Protector(int code)
	{
		F_PUP_Protector = code;
	}
	public static void Set_PUP_Bomb(int code)
	{
		F_PUP_Bomb = code;
	}
	//------------------------------------------------------------
	public static int Get_BulletLVL()
	{
		return Bullet_LVL;
	}
	//------------------------------------------------------------
	//--- Возвращает тип пули
	public static GameObject Get_Bullet()
	{
		return sBullet;
	}
	//------------------------------------------------------------
	//--- Сброс пуль
	public static void Reset_Bull()
	{
		// Bullet_Type -1 differs from State_Bull 1, so the next Update loads the type 1 prefab at
		// level 0.
		Bullet_Type = -1;
		Bullet_LVL = 0;
		State_Bull = 1;
		// A boost still running then restores level 0, not the level it saved.
		if (Current_B_LVL >= 0)
		{
			Current_B_LVL = 0;
		}
	}
	//------------------------------------------------------------
}
