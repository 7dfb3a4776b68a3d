/*
 * Publishes the inspector XP values to static fields and drives the XP slider's maximum from
 * XPLVL. Set_NextXP raises the maximum by S_IncreaseXPPerLVL and bumps XPLVL. Update notices the
 * level change through the cached xplvl and rescales the slider. With First_MaxXPLvl 5 and
 * IncreaseXPPerLVL 10, levels 0, 1 and 2 have maxima of 5, 15 and 25.
 */
using UnityEngine;

public class Lanrefen_XPManager : MonoBehaviour
{

    public Menu_Slider XP_Slider;
    public int[] XP_Collectable_amount;//میزان اکسپی که آن شئ ارائه می دهد
    public float[] XP_MoveSpeed;
    public int First_MaxXPLvl = 5;
    public int IncreaseXPPerLVL = 10;
    public static int[] S_XP_Collectable_amount;
    public static float[] S_XP_MoveSpeed;
    public static int S_IncreaseXPPerLVL;
    public static int XPLVL;
    int xplvl;
    public static int XPLVL_Max_amount;
    
    public GameObject[] XP_OBJ;
    public static GameObject[] S_XP_OBJ;
 


    private void Start()
    {
        S_XP_Collectable_amount = XP_Collectable_amount;
        S_XP_MoveSpeed = XP_MoveSpeed;
        S_IncreaseXPPerLVL = IncreaseXPPerLVL;
        XPLVL_Max_amount = First_MaxXPLvl;
        S_XP_OBJ = XP_OBJ;
        // -1 differs from XPLVL 0, so the first Update sizes the slider.
        xplvl = -1;
        XPLVL = 0;
    }
    private void Update()
    {
        // After this reset xplvl is -1 again, so the next block also rescales the slider in the
        // same frame.
        if ((Lanrefen_CM.StateGame == 0 || Lanrefen_CM.StateGame == 6) && xplvl != XPLVL)
        {
            XPLVL_Max_amount = First_MaxXPLvl;
            xplvl = -1;
            XPLVL = 0;
            Set_SliderFirst();
        }
        if (xplvl != XPLVL)
        {
            Change_MaxSlider();
            xplvl = XPLVL;
            Debug.Log("2  JUSTCheck xp");
        }

    }

    public static void Set_NextXP()
    {
        XPLVL_Max_amount += S_IncreaseXPPerLVL;
        XPLVL++;
    }
    public void Set_XP(int XP)
    {
        // XP is the amount the picked-up item gives.
        XP_Slider.Set_Slider(XP);
    }
    private void Change_MaxSlider()
    {
        XP_Slider.Initiat_Var(XPLVL_Max_amount, 1,true);
        

    }
    public void Set_SliderFirst()
    {
        XPLVL_Max_amount = First_MaxXPLvl;
        XP_Slider.Initiat_Var(XPLVL_Max_amount, 1 , true);
    }



}
