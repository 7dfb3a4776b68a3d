/*
 * Publishes the inspector tuning arrays and prefabs into static fields at Start, so other scripts
 * can read them without a reference. It also keeps a per-slot level array in which -1 means not
 * owned. Each time Lanrefen_CM.StateGame enters 5, PowerUP_Count rises; Update sees it differ from
 * Count_ON and calls Ref_PowerUP, which fills PU_Offer with three distinct slots whose level is
 * below 4. StateGame 0 or 6 resets every level to -1 and hides the power-up objects. PowerUP_Inc
 * raises a level and shows the object on the first pick.
 */
using UnityEngine;

public class Lanrefen_PowerUPManager : MonoBehaviour
{
    public int PowerUP_Number = 6;
    public GameObject[] PowerUP_GameObj;
    public static GameObject[] S_PowerUP_GameObj;
    /// ////////////////////////////////////////////////////////////////////////
    public static int S_PowerUP_Number;
    public static int Count_ForPickTarget = 0;
    /// <summary>
    /// Sized 6 only until Start, which reallocates it with PowerUP_Number entries all set to -1.
    /// </summary>
    public static int[] LVL_PowerUP = new int[6];
    public static int F_NeedTargetMissiles = -1;
    public static int F_NeedTargetTunder = -1;
    public static bool F_ONGamePlay = false;
    private string Check_FullPU = "";
    /// <summary>
    /// Starts equal to Count_ON, so no offer is drawn until the first entry into state 5.
    /// </summary>
    public static int PowerUP_Count = -1;
    public static Transform Pos_Target_Missiles;
    public int[] DamageMissiles;
    public float[] CooldownMissiles;
    public float[] RadiusMissiles;
    public static int[] S_DamageMissiles;
    public static float[] S_CooldownMissiles;
    public static float[] S_RadiusMissiles;
    //////////////////////////////////////////////////////////////////////////
    public static Transform Pos_Target_Tunder;
    public int[] DamageTunder;
    public float[] CooldownTunder;
    public float[] RadiusTunder;
    public static int[] S_DamageTunder;
    public static float[] S_CooldownTunder;
    public static float[] S_RadiusTunder;
    //////////////////////////////////////////////////////////////////////////
    public int[] DamageLaserTrap;
    public float[] CooldownLaserTrap;
    public float[] RadiusLaserTrap;
    public static int[] S_DamageLaserTrap;
    public static float[] S_CooldownLaserTrap;
    public static float[] S_RadiusLaserTrap;
    ////////////////////////////////////////////////////////////////////////
    public int[] DamageDestructionBlade;
    public float[] CooldownDestructionBlade;
    public float[] RadiusDestructionBlade;
    public static int[] S_DamageDestructionBlade;
    public static float[] S_CooldownDestructionBlade;
    public static float[] S_RadiusDestructionBlade;
    ///////////////////////////////////////////////////////////////////
    public float[] INC_HP_MAx;
    public static float[] S_INC_HP_Max;
    public float[] INC_Armor;
    public static float[] S_INC_Armor;
    public static int[] PU_Offer = new int[3];
    private bool F_PowerUP_Full;
    public static int S_NumOFDroped;
    ////////////////////////////////////////////////////////////////////////////////////////////////////////////////
    public int NumOFDroped = 4;
    public int percentOFChangBull;
    public int PercentOFLVLUPBull;
    public int PercentOFCChest;
    public static int SpercentOFChangBull;
    public static int SPercentOFLVLUPBull;
    public static int SPercentOFCChest;

    public GameObject Chest;//صندوق 
    public static GameObject S_Chest;
    public int Chest_PercentHealth;
    public static int S_Chest_PercentHealth;
    public int Chest_PercentBomb;
    public static int S_Chest_PercentBomb;
    public int Chest_PercentCoin;
    public static int S_Chest_PercentCoin;

    public GameObject Bomb;
    public static GameObject S_Bomb;
    public GameObject CionBox;
    public static GameObject S_CionBox;
    public GameObject Health;
    public static GameObject S_Health;

    public static int S_HealthINC_Chest;
    public static int S_CoinINC_Chest;
    public int HealthINC_Chest;
    public int CoinINC_Chest;


    //////////////START
    int Game_State = 0;
    int Count_ON = -1;
    /// <summary>
    /// Static fields outlive the scene, so every counter and flag is reset here and the S_ copies
    /// are pointed at this instance's arrays and objects; readers of those statics need this to
    /// have run.
    /// </summary>
    private void Start()
    {
        Count_ForPickTarget = 0;
        Count_ON = -1;
        PowerUP_Count = -1;
        F_ONGamePlay = false;
        F_PowerUP_Full = false;
        Check_FullPU = "0000";
        S_NumOFDroped = NumOFDroped;
        SPercentOFCChest = PercentOFCChest;
        SpercentOFChangBull = percentOFChangBull;
        SPercentOFLVLUPBull = PercentOFLVLUPBull;
        S_Chest = Chest;
        S_Health = Health;
        S_Bomb = Bomb;
        S_CionBox = CionBox;

        S_Chest_PercentBomb = Chest_PercentBomb;
        S_Chest_PercentCoin = Chest_PercentCoin;
        S_Chest_PercentHealth = Chest_PercentHealth;
        Game_State = 0;

        PU_Offer = new int[3];
        S_DamageDestructionBlade = DamageDestructionBlade;
        S_RadiusDestructionBlade = RadiusDestructionBlade;
        S_CooldownDestructionBlade = CooldownDestructionBlade;
        S_DamageLaserTrap = DamageLaserTrap;
        S_CooldownLaserTrap = CooldownLaserTrap;
        S_RadiusLaserTrap = RadiusLaserTrap;
        S_DamageMissiles = DamageMissiles;
        S_RadiusMissiles = RadiusMissiles;
        S_CooldownMissiles = CooldownMissiles;
        S_DamageTunder = DamageTunder;
        S_CooldownTunder = CooldownTunder;
        S_RadiusTunder = RadiusTunder;
        S_PowerUP_GameObj = PowerUP_GameObj;
        S_INC_Armor = INC_Armor;
        S_INC_HP_Max = INC_HP_MAx;

        S_HealthINC_Chest = HealthINC_Chest;
        S_CoinINC_Chest = CoinINC_Chest;
        S_PowerUP_Number = PowerUP_Number;
        // The slot count comes from PowerUP_Number; the fixed-slot setters write indices 0 to 2,
        // so it must be at least 3.
        LVL_PowerUP = new int[S_PowerUP_Number];
        for (int i = 0; i < LVL_PowerUP.Length; i++)
        {
            LVL_PowerUP[i] = -1;
        }
    }


    private void Update()
    {
        // Edge detection: Game_State stays 5 while the state does, so the count rises once per
        // entry into state 5, not every frame.
        if(Lanrefen_CM.StateGame == 5 && Lanrefen_CM.StateGame != Game_State)
        {
            PowerUP_Count++;
            Game_State = Lanrefen_CM.StateGame;
        }
        else if (Lanrefen_CM.StateGame != 5)
        {
            // Leaving state 5 rearms the edge so the next entry counts again.
            Game_State = 0;
        }

        // Ref_PowerUP copies PowerUP_Count into Count_ON first, so one increment yields one draw;
        // the reset branch runs only when no draw is pending, on every frame of state 0 or 6.
        if (Count_ON != PowerUP_Count)
        {
            Ref_PowerUP();
        }
        else if (Lanrefen_CM.StateGame == 0 || Lanrefen_CM.StateGame == 6)
        {
            ResetPU();
        }

    }


    private int temp=0;
    private int i;
    private int j;
    private bool F_Check;//این بریا چک کردن  عرضی است
    private void Ref_PowerUP()
    {
        Count_ON = PowerUP_Count;
        // i advances only when a draw is accepted, so a rejected draw simply repeats at the same
        // index.
        for (i = 0; i <= 2;)
        {
            // The int overload excludes the upper bound, giving a slot from 0 to S_PowerUP_Number
            // - 1.
            temp = Random.Range(0, S_PowerUP_Number);
            // Level 4 is the cap: slots at -1 to 3 may be offered, and a slot at 4 never is.
            if (LVL_PowerUP[temp] < 4)
            {
                PU_Offer[i] = temp;
                if (i > 0)
                {
                    F_Check = false;
                    // Compares the new pick with the slots already filled; for example, with
                    // PU_Offer [2, 5, _] and a draw of 2, F_Check turns true, i stays 2 and
                    // another number is drawn.
                    for (j = 0; j < i; j++)
                    {
                        if (PU_Offer[j] == PU_Offer[i])
                        {
                            F_Check = true;
                            break;
                        }
                    }
                    if (!F_Check)
                    {
                        i++;
                    }
                }
                else
                {
                    i++;
                }
            }
            else
            {
                // On a maxed draw, scan for any slot still below 4 and not yet picked; if none is
                // left, leave the offer unfilled and return to play.
                F_Check = false;
                for (j = 0; j < LVL_PowerUP.Length; j++)
                {
                    // The count argument i limits the search to the offers already accepted,
                    // indices 0 to i - 1.
                    if (LVL_PowerUP[j] < 4 && System.Array.IndexOf(PU_Offer, j, 0, i) < 0)
                    {
                        F_Check = true;
                        Debug.Log("2  j: " + j.ToString());
                        break;
                    }
                }
                if (!F_Check)
                {
                    Menu_Manager.Go_Play();
                    return;
                }
            }

        }
    }
    private void ResetPU()
    {
        // A level of -1 marks a slot as not owned, which PowerUP_Inc relies on to detect the first
        // pick.
        for (i = 0; i < LVL_PowerUP.Length; i++)
        {
            LVL_PowerUP[i] = -1;
        }
        // Uses the instance array, the same array Start published as S_PowerUP_GameObj, so the
        // objects shown by PowerUP_Inc are the ones hidden here.
        for (i = 0; i < PowerUP_GameObj.Length; i++)
        {
            PowerUP_GameObj[i].SetActive(false);
        }
        Game_State = 0;
    }
    public static void Set_ISONGamePlay(bool Flag)
    {
        F_ONGamePlay = Flag;
    }
    public static void Set_FNeedTagetMissiles(int typeneed)
    {
        F_NeedTargetMissiles = typeneed;
    }
    public static void Set_FNeedTagetTunder(int typeneed)
    {
        F_NeedTargetTunder = typeneed;
    }
    /// <summary>
    /// This and the next two setters write slots 0, 1 and 2 directly, with neither the level cap
    /// check nor the object activation that PowerUP_Inc does.
    /// </summary>
    public static void SetF_PUDestructionBlades(int DB)
    {
        LVL_PowerUP[0] = DB;
    }
    public static void SETF_PULaserTrap(int LT)
    {
        LVL_PowerUP[1] = LT;
    }
    public static void SetF_Missiles(int M)
    {
        LVL_PowerUP[2] = M;
    }
    public static void Set_TargetTunder(Transform TP)
    {
        Pos_Target_Tunder = TP;
    }
    public static void Set_TargetMissiles(Transform TP)
    {
        Pos_Target_Missiles = TP;
    }
    public static void Set_TargetMIssNull()
    {
        Pos_Target_Missiles = null;
    }
    public static void Set_TargetTNDNull()
    {
        Pos_Target_Tunder = null;
    }

    ///////////////////PUP_LOAD///////////////////////
    public static void PowerUP_Inc(int type)
    {
        // From -1 the first increment gives 0, which shows that slot's object; later increments,
        // for example 0 to 1, change only the level.
        LVL_PowerUP[type]++;
        if (LVL_PowerUP[type] == 0)//this is new power up
        {
            S_PowerUP_GameObj[type].SetActive(true);
        }
    }

}
