/*
 * Holds per-enemy health tables, damage settings, prefabs and effects set in the Unity inspector,
 * and publishes them through static fields so other scripts can read them without a reference to
 * this component. Start copies each inspector value into its static twin, so the static getters
 * return nothing useful until a manager has started. Two static counters track voluntary fire and
 * move events and, past a threshold read from Lanrefen_WaveManager, trigger that manager's
 * Full_Fire or Full_Move and start counting again.
 */
using UnityEngine;

public class Lanrefen_EnemyManager : MonoBehaviour
{
    public GameObject Enemy_Death;
    /// <summary>
    /// Static copy of Enemy_Death, assigned in Start so static code can reach the inspector object.
    /// </summary>
    public static GameObject S_Enemy_Death;

    public static int Count_FireVoluntary;
    public static int Count_MoveVoluntary;

    /// <summary>
    /// Stores whatever code Set_FBoss_InLVL last received; this class never reads it.
    /// </summary>
    public static int F_HasBoss_InLVL;
    public static void Set_FBoss_InLVL(int code)
    {
        F_HasBoss_InLVL = code;
    }
    /// <summary>
    /// Health by level, one entry per level with level N at index N-1. Arrays 1 to 3 default to 5
    /// levels and the rest to 14, though the inspector can resize them.
    /// </summary>
    public int[] Enemy1_Health = new int [5];
    public int[] Enemy2_Health = new int[5];
    public int[] Enemy3_Health = new int[5];
    public int[] Enemy4_Health = new int[14];
    public int[] Enemy5_Health = new int[14];
    public int[] Enemy6_Health = new int[14];
    public int[] Enemy7_Health = new int[14];
    public int[] Enemy8_Health = new int[14];
    public int[] Enemy9_Health = new int[14];
    public int[] Enemy10_Health = new int[14];
    public int[] Enemy11_Health = new int[14];
    public int[] Enemy12_Health = new int[14];
    public int[] Enemy16_Health = new int[14];

    private static int[] sEnemy1_Health;
    private static int[] sEnemy2_Health;
    private static int[] sEnemy3_Health;
    private static int[] sEnemy4_Health;
    private static int[] sEnemy5_Health;
    private static int[] sEnemy6_Health;
    private static int[] sEnemy7_Health;
    private static int[] sEnemy8_Health;
    private static int[] sEnemy9_Health;
    private static int[] sEnemy10_Health;
    private static int[] sEnemy11_Health;
    private static int[] sEnemy12_Health;
    private static int[] sEnemy16_Health;

    /// <summary>
    /// Each enemy number has an inspector value and a static copy for first damage and for damage
    /// increase; Start copies all sixteen pairs of each.
    /// </summary>
    public static int SFirstDamage_Enemy1;
    public int FirstDamage_Enemy1;
    public static int SIncDamage_Enemy1;
    public int IncDamage_Enemy1;
    public static int SFirstDamage_Enemy2;
    public int FirstDamage_Enemy2;
    public static int SIncDamage_Enemy2;
    public int IncDamage_Enemy2;
    public static int SFirstDamage_Enemy3;
    public int FirstDamage_Enemy3;
    public static int SIncDamage_Enemy3;
    public int IncDamage_Enemy3;
    public static int SFirstDamage_Enemy4;
    public int FirstDamage_Enemy4;
    public static int SIncDamage_Enemy4;
    public int IncDamage_Enemy4;
    public static int SFirstDamage_Enemy5;
    public int FirstDamage_Enemy5;
    public static int SIncDamage_Enemy5;
    public int IncDamage_Enemy5;
    public static int SFirstDamage_Enemy6;
    public int FirstDamage_Enemy6;
    public static int SIncDamage_Enemy6;
    public int IncDamage_Enemy6;
    public static int SFirstDamage_Enemy7;
    public int FirstDamage_Enemy7;
    public static int SIncDamage_Enemy7;
    public int IncDamage_Enemy7;
    public static int SFirstDamage_Enemy8;
    public int FirstDamage_Enemy8;
    public static int SIncDamage_Enemy8;
    public int IncDamage_Enemy8;
    public static int SFirstDamage_Enemy9;
    public int FirstDamage_Enemy9;
    public static int SIncDamage_Enemy9;
    public int IncDamage_Enemy9;
    public static int SFirstDamage_Enemy10;
    public int FirstDamage_Enemy10;
    public static int SIncDamage_Enemy10;
    public int IncDamage_Enemy10;
    public static int SFirstDamage_Enemy11;
    public int FirstDamage_Enemy11;
    public static int SIncDamage_Enemy11;
    public int IncDamage_Enemy11;
    public static int SFirstDamage_Enemy12;
    public int FirstDamage_Enemy12;
    public static int SIncDamage_Enemy12;
    public int IncDamage_Enemy12;
    public static int SFirstDamage_Enemy13;
    public int FirstDamage_Enemy13;
    public static int SIncDamage_Enemy13;
    public int IncDamage_Enemy13;
    public static int SFirstDamage_Enemy14;
    public int FirstDamage_Enemy14;
    public static int SIncDamage_Enemy14;
    public int IncDamage_Enemy14;
    public static int SFirstDamage_Enemy15;
    public int FirstDamage_Enemy15;
    public static int SIncDamage_Enemy15;
    public int IncDamage_Enemy15;
    public static int sFirstDamage_Enemy16;
    public int FirstDamage_Enemy16;
    public static int SIncDamage_Enemy16;
    public int IncDamage_Enemy16;

    void Start()
    {
        // Statics survive scene loads, so every new manager overwrites them with its own inspector
        // values; with several managers, the last to start wins.
        S_Enemy_Death = Enemy_Death;

        // Resetting here keeps counts from an earlier scene from carrying into a new one.
        Count_FireVoluntary = 0;
        Count_MoveVoluntary = 0;
        Fire_OBJ = Pref_Fire;

        // Only tables 1 to 6, 10 and 16 are published, which matches the codes Get_Health answers.
        sEnemy1_Health = Enemy1_Health;
        sEnemy2_Health = Enemy2_Health;
        sEnemy3_Health = Enemy3_Health;
        sEnemy4_Health = Enemy4_Health;
        sEnemy5_Health = Enemy5_Health;
        sEnemy6_Health = Enemy6_Health;
        sEnemy10_Health = Enemy10_Health;
        sEnemy16_Health = Enemy16_Health;

        SFirstDamage_Enemy1 = FirstDamage_Enemy1;
        SFirstDamage_Enemy10 = FirstDamage_Enemy10;
        SFirstDamage_Enemy11 = FirstDamage_Enemy11;
        SFirstDamage_Enemy12 = FirstDamage_Enemy12;
        SFirstDamage_Enemy13 = FirstDamage_Enemy13;
        SFirstDamage_Enemy14 = FirstDamage_Enemy14;
        SFirstDamage_Enemy15 = FirstDamage_Enemy15;
        sFirstDamage_Enemy16 = FirstDamage_Enemy16;
        SFirstDamage_Enemy2 = FirstDamage_Enemy2;
        SFirstDamage_Enemy3 = FirstDamage_Enemy3;
        SFirstDamage_Enemy4 = FirstDamage_Enemy4;
        SFirstDamage_Enemy5 = FirstDamage_Enemy5;
        SFirstDamage_Enemy6 = FirstDamage_Enemy6;
        SFirstDamage_Enemy7 = FirstDamage_Enemy7;
        SFirstDamage_Enemy8 = FirstDamage_Enemy8;
        SFirstDamage_Enemy9 = FirstDamage_Enemy9;

        SIncDamage_Enemy1 = IncDamage_Enemy1;
        SIncDamage_Enemy10 = IncDamage_Enemy10;
        SIncDamage_Enemy11 = IncDamage_Enemy11;
        SIncDamage_Enemy12 = IncDamage_Enemy12;
        SIncDamage_Enemy13 = IncDamage_Enemy13;
        SIncDamage_Enemy14 = IncDamage_Enemy14;
        SIncDamage_Enemy15 = IncDamage_Enemy15;
        SIncDamage_Enemy16 = IncDamage_Enemy16;
        SIncDamage_Enemy2 = IncDamage_Enemy2;
        SIncDamage_Enemy3 = IncDamage_Enemy3;
        SIncDamage_Enemy4 = IncDamage_Enemy4;
        SIncDamage_Enemy5 = IncDamage_Enemy5;
        SIncDamage_Enemy6 = IncDamage_Enemy6;
        SIncDamage_Enemy7 = IncDamage_Enemy7;
        SIncDamage_Enemy8 = IncDamage_Enemy8;
        SIncDamage_Enemy9 = IncDamage_Enemy9;

        sOBJEnemy = OBJEnemy;
        sEffect_Destroy = Effect_Destroy;
    }
    void Update()
    {
    }

    /// <summary>
    /// Counts one voluntary fire and may turn it into a full wave fire. Two conditions trigger: the
    /// wave's fire flag is set and the count has reached Num_waveFire, or the count exceeds the
    /// enemies still alive. For example, with 10 wave enemies and 8 destroyed, the third call makes
    /// the count 3, which is greater than 2, so Full_Fire runs even with the flag off.
    /// </summary>
    public static void Inc_CounterFire()
    {
        Count_FireVoluntary++;

        if ((Lanrefen_WaveManager.F_Attackfire && Count_FireVoluntary >= Lanrefen_WaveManager.Num_waveFire) || (Count_FireVoluntary > Lanrefen_WaveManager.Num_WaveEnemy - Lanrefen_WaveManager.Count_DestroyEnemy))
        {
            Lanrefen_WaveManager.Full_Fire();
            // Cleared only after Full_Fire, so counting restarts toward the next trigger.
            Count_FireVoluntary = 0;
        }
    }

    /// <summary>
    /// Same pattern as Inc_CounterFire, but the only trigger is the move flag plus reaching
    /// Num_waveMove; there is no remaining-enemies condition.
    /// </summary>
    public static void Inc_CounetMove()
    {
        Count_MoveVoluntary++;
        if (Lanrefen_WaveManager.F_Attackmove && Count_MoveVoluntary >= Lanrefen_WaveManager.Num_waveMove)
        {
            Lanrefen_WaveManager.Full_Move();
            Count_MoveVoluntary = 0;
        }
    }

    /// <summary>
    /// Takes a 1-based level, so code 4 with lvl 3 reads sEnemy4_Health[2]. A lvl below 1 or beyond
    /// the array's length throws IndexOutOfRangeException, and calling before Start throws on the
    /// null array. Codes other than 1 to 6, 10 and 16 return 0.
    /// </summary>
    public static int Get_Health(int code, int lvl)
    {
        if (code == 1)
            return sEnemy1_Health[lvl - 1];

        if (code == 2)
            return sEnemy2_Health[lvl - 1];

        if (code == 3)
            return sEnemy3_Health[lvl - 1];

        if (code == 4)
            return sEnemy4_Health[lvl - 1];

        if (code == 5)
            return sEnemy5_Health[lvl - 1];
        if (code == 6)
            return sEnemy6_Health[lvl - 1];

        if (code == 10)
            return sEnemy10_Health[lvl - 1];

        if (code == 16)
            return sEnemy16_Health[lvl - 1];

        return 0;
    }

    public GameObject Effect_Destroy;

    public static GameObject sEffect_Destroy;

    public GameObject[] Pref_Fire;
    public static GameObject[] Fire_OBJ;

    /// <summary>
    /// Indexes Pref_Fire directly, so Code must be a valid zero-based index; no range check is
    /// made.
    /// </summary>
    public static GameObject Get_Fire(int Code)
    {
        return Fire_OBJ[Code];
    }

    public static GameObject[] sOBJEnemy;
    public GameObject[] OBJEnemy;

    /// <summary>
    /// Maps an enemy code to a slot in the OBJEnemy array, which must hold at least 12 prefabs for
    /// code 1650 to resolve. The 1610 to 1650 codes take slots 7 to 11 in order, and code 120 takes
    /// slot 1.
    /// </summary>
    public static GameObject Get_Enemy(int code)
    {
        if (code == 1)
            return sOBJEnemy[0];

        if (code == 120)
            return sOBJEnemy[1];

        if (code == 2)
            return sOBJEnemy[2];

        if (code == 3)
            return sOBJEnemy[3];

        if (code == 4)
            return sOBJEnemy[4];

        if (code == 5)
            return sOBJEnemy[5];

        if (code == 6)
            return sOBJEnemy[5];

        if (code == 10)
            return sOBJEnemy[6];

        if (code == 1610)
            return sOBJEnemy[7];

        if (code == 1620)
            return sOBJEnemy[8];

        if (code == 1630)
            return sOBJEnemy[9];

        if (code == 1640)
            return sOBJEnemy[10];

        if (code == 1650)
            return sOBJEnemy[11];

        // Unrecognised codes return null, so callers must check before instantiating.
        return null;
    }
}
