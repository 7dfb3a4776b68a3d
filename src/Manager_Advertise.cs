using UnityEngine;

public class Manager_Advertise : MonoBehaviour
{
    public static bool F_Ad_Countinue;//زمانی که به می می خواهد دکمه کنتینو بزند این حالت فعال می شود  و در انتهای بازی مقدار ایست می شود
    public MTapsell2 Tapsel;
    private bool F_AdCoutStart;
    // Start is called before the first frame update
    void Start()
    {
        F_Ad_Countinue = false;
        F_AdCoutStart = false;
    }

    // Update is called once per frame
    void Update()
    {
        if (F_Ad_Countinue && !F_AdCoutStart)
        { 
            Tapsel.Request_Video();
            F_AdCoutStart = true;
        }
        // The pending ad flag is cleared on leaving play or on any of the listed menu states.
        if (F_Ad_Countinue && ( Lanrefen_CM.StateGame == 0 || Menu_Manager.F_MenuState == 2 || Menu_Manager.F_MenuState == 5 || Menu_Manager.F_MenuState == 8 || Menu_Manager.F_MenuState == -1))
        {
            F_Ad_Countinue = false ;
            F_AdCoutStart = false;
        }
    }

    public static void Set_FAdCountinue()
    {
        // Only sets the flag on the game-over screen when no continue has been used yet.
        if(!F_Ad_Countinue && Lanrefen_CM.StateGame == 4 && !Lanrefen_CM.F_Continue)
        {
            F_Ad_Countinue = true;
        }
    }

    public static void Set_FAd_InShop()
    {
        F_Ad_Countinue = true;
    }
}
