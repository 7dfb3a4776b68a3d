using UnityEngine;
using TMPro;

/// <summary>
/// Steps through the wave prefabs of one level; each per-wave array is indexed by Counetr_Turn, so
/// it needs at least Pref_Wave.Length entries.
/// </summary>
public class Lanrefen_WaveManager : MonoBehaviour
{
    public int Num_LVL = 1;
    public int[] num_Enemy = new int[] { 9, 9, 9, 9, 9, 9, 9, 9, 9, 9 };    //جقدر دشمن تولید میشه
    public int[] num_Fire = new int[] { 0, 1, 1, 1, 1, 1, 1, 1, 1, 1 };       //جند عدد دشمن شلیک کنه
    public int[] num_Move = new int[] { 0, 1, 1, 1, 1, 1, 1, 1, 1, 1 };       //جند عدد دشمن متحرک باشد
    /// <summary>
    /// -1 means that wave never starts the repeating fire timer; other values are the seconds
    /// between calls.
    /// </summary>
    public int[] Time_delay = new int[] { -1, -1, -1, -1, 1, 1, 1 ,1 ,1,1 }; //چه زمان بین شلیک دشمنان
    public int[] Precent_LVLUP = new int[] { 1, 1, 2, 2, 3, 3 ,3 ,3 ,3 ,3 }; //چه مقدار پاور آب کنه

    public static int Num_waveFire = 0;     //این یعنی جند تا دشمن، در این موج میخوانند شلیک کنند
    public static int Num_waveMove = 0;     //این یعنی جند تا دشمن، در این موج متحرک باشند
    public static int Num_WaveEnemy = 0;//این یعنی جقدر دشمن در این موج ایجاد شود
    //////////////////////////////////////////////////////////////////////////
    public static int Counetr_Turn;//هرجقدر یک دشمن کشته بشه 1+
    public static int TotalWaveLength; // طول کل موجها را نشان میدهد
    public static int Precent_WaveLVLUP;//چه موجی پاورآپ به ما جایزه می دهد 2 وایسه یعنی هر جهار عدد پاور آپ
    public static bool F_Attackfire = false;//تمام شد شلیک کردن برای تولید دشمن جدید
    public static bool F_Attackmove = false;//تمام شد متحرک شدت دشمنان برای تولید دشمن جدید
    public static int Count_DestroyEnemy;//هرجقدر از دشمنان یک موج نابود کردیم 
    public static int Count_LVLUP;//هرجند وقت یکبار پاور آپ ما ارتفا پیدا می کند

    public static bool F_EndAnimtWave = false;//در این جنگ برا ی ایجاد دشمن جدید منتظر می ماند تا این 
    private GameObject Wave_OBJ;
    public GameObject[] Pref_Wave;
    public Transform Instans_Pos;
    private int Temp_CountWave=-1;
    public static TextMesh text;
    public static bool F_PowerUp = false;//برای اینکه بعد از بردن پاور آپ جند ثانیه پاور آپ جدید نده
    private void Start()
    {
        F_PowerUp = false;
        Temp_CountWave = -1;
        Counetr_Turn = 0;
        TotalWaveLength = Pref_Wave.Length;
        Count_DestroyEnemy = 0;
        F_Attackmove = false;
        F_Attackfire = false;
        Count_LVLUP = 0;
        F_EndAnimtWave = false;
        F_NextWave = false;
        count = 0;
        
        Menu_Manager.Text_LVL.text = Num_LVL.ToString();
        Precent_WaveLVLUP = 1;
        Set_Wave();
        MFi.Send_FireBase("LVL"+Num_LVL.ToString());
    }
    private bool F_NextWave;
    private int count = 0;
    int Time_fireattack;
    int Count_time = 0;
    int CountF_PowerUP = 0;
    private void Update()
    {
        if (Lanrefen_CM.StateGame == 1 )
        {
            // Counetr_Turn differs from Temp_CountWave only after a wave is cleared, or before the
            // first one spawns at -1.
            if (Counetr_Turn != Temp_CountWave)
            {
                if (Counetr_Turn < Pref_Wave.Length)//سابقا چنین شرطی را نداشتیم درماورد  کنترل کنیم 
                {
                    // Runs once per wave change: stops firing, removes the old wave object and
                    // asks the level manager for a transition.
                    if (!F_NextWave)
                    {
                        CancelInvoke("Set_Fire");
                        if (Wave_OBJ)
                        {
                            Destroy(Wave_OBJ);
                        }
                        F_NextWave = true;
                        Lanrefen_LVLManager.Set_NextWave(true);
                    }
                    if (!Lanrefen_LVLManager.Get_NextWave())
                    {
                        Debug.Log("next wave count:  " + count.ToString());
                        count++;
                        //این نشرط را زمانی فعال می کنیم که موج قبل موشکی یا چیز حخاصی دارد که می خواهیم زود برگردد
                        if (count == 150 )
                        {
                            Wave_OBJ = Instantiate(Pref_Wave[Counetr_Turn], Instans_Pos.position, Quaternion.identity);
                            Wave_OBJ.transform.parent = this.transform;
                            // Syncing Temp_CountWave stops the branch above until the next kill
                            // count pushes Counetr_Turn forward again.
                            Temp_CountWave = Counetr_Turn;
                            Set_Wave();
                            F_EndAnimtWave = false;
                            count = 0;
                            F_NextWave = false;
                        }

                    }

                }
                else//به این منظور است که این اسکریپت در حالت ایندلس به تعداد موجهای بازی متصل گردد و
                    //با کشتن آخرین ایندکس موجی پایان بیایم
                {
                    // Counetr_Turn has passed the last prefab, so the level ends; this repeats
                    // each frame while the state stays 1.
                    Lanrefen_LVLManager.Set_EndLVL();
                    Lanrefen_BullManager.Set_PUP_Bomb(0);
                }
            }
            else if (Count_time == 0 && Counetr_Turn < Pref_Wave.Length
                && Time_fireattack != -1 &&F_EndAnimtWave)
            {
                Count_time++;
                InvokeRepeating("Set_Fire", 0.5f, Time_fireattack);
            }
        }
        else if(Lanrefen_CM.StateGame == 3 && Lanrefen_CM.TurnSetState == 2)
        {
            Count_time = 0;
            CancelInvoke("Set_Fire");
            Lanrefen_CM.TurnSetState = 3;
        }
        else if (Lanrefen_CM.StateGame == 5 && Lanrefen_CM.TurnSetState == 2)
        {
            Count_time = 0;
            CancelInvoke("Set_Fire");
            Lanrefen_CM.TurnSetState = 3;
        }
        else if (Lanrefen_CM.StateGame == 0)
        {
            CancelInvoke("Set_Fire");
            Destroy(this.gameObject);
        }

        if (F_PowerUp)
        {
            CountF_PowerUP++;
            // F_PowerUp stays set for about 50 frames after an upgrade, blocking a new one that
            // soon.
            if (CountF_PowerUP > 50)
            {
                F_PowerUp = false;
                CountF_PowerUP = 0;
            }
        }
}
    private void Set_Fire()
    {
        // Ignores a call that fires after Counetr_Turn has moved to a wave not yet spawned.
        if (Counetr_Turn == Temp_CountWave)
        {
            if (num_Fire[Counetr_Turn] > 0)
            {
                F_Attackfire = true;
            }
            if (num_Move[Counetr_Turn] > 0)
            {
                F_Attackmove = true;
            }

        }
    }
    /// <summary>
    /// Loads the current wave's settings and clears the per-wave counters and flags; Counetr_Turn
    /// must be a valid index here.
    /// </summary>
    public void Set_Wave()
    {
        F_PowerUp = false;
        CancelInvoke("Set_Fire");
        Num_waveFire = num_Fire[Counetr_Turn];
        Num_waveMove = num_Move[Counetr_Turn];
        Num_WaveEnemy = num_Enemy[Counetr_Turn];
        Time_fireattack = Time_delay[Counetr_Turn];
        Precent_WaveLVLUP = Precent_LVLUP[Counetr_Turn];
        Count_time = 0;
        Count_LVLUP = 0;
        F_Attackmove = false;
        F_Attackfire = false;
        F_EndAnimtWave = false;
        Count_DestroyEnemy = 0;
        if (!Lanrefen_LVLManager.F_Editor)
        {
            Menu_Manager.Text_Wave.text = Pref_Wave.Length.ToString() + " / " + (Counetr_Turn + 1).ToString();
        }
    }

    public static void Inc_DestroyEnemy()
    {
        Count_DestroyEnemy++;
        Menu_Manager.Text_WaveDEstroy.text = Count_DestroyEnemy.ToString() + "/" + Num_WaveEnemy.ToString();
        // Uses >= so an extra kill past the target still moves to the next wave, but each further
        // kill keeps raising Counetr_Turn.
        if (Count_DestroyEnemy >= Num_WaveEnemy)
        {
            // A bomb level of 2 or more is cleared when a wave ends.
            if(Lanrefen_BullManager.F_PUP_Bomb >= 2)
            {
                Lanrefen_BullManager.Set_PUP_Bomb(0);
            }
            Next_Wave();
        }
    }

    public static void Next_Wave()
    {
        Counetr_Turn++;
    }

    public static void Full_Fire()
    {
        F_Attackfire = false;
    }
    public static void Full_Move()
    {
        F_Attackmove = false;
    }
}
