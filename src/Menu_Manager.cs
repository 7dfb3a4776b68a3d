/*
 * Central menu state machine. Any script sets the static F_MenuState through the static Go_
 * methods; Update compares it with the private F_menustate and applies each change once, switching
 * panels, calling Lanrefen_CM.Change_GameState, paying level rewards and starting or stopping the
 * countdown and play-time timers. Start copies inspector text and sprite references into statics
 * so static callers can reach them. States are -1 for the main menu and 0 to 12, named by the
 * comments inside Update.
 */
using UnityEngine;
using TMPro;
using UnityEngine.UI;


public class Menu_Manager : MonoBehaviour
{
    /// <summary>
    /// Last state applied by Update; a difference from F_MenuState means a change is waiting to be
    /// applied.
    /// </summary>
    private int F_menustate;
    /// <summary>
    /// Written by the static Go_ methods from any script; a change takes effect on the next
    /// Menu_Manager Update.
    /// </summary>
    public static int F_MenuState = -1;


    #region Menu_LVL
    public GameObject Menu_LVL;
    public ScrollRect Scroll_LVL;
    #endregion

    #region Menu_NextLVL
    public GameObject Menu_NextLVL;
    public TextMeshProUGUI TextWin_LVL;
    public TextMeshProUGUI TextWin_PlusCoin;
    public TextMeshProUGUI TextWin_Coin;
    #endregion

    #region Menu_Main
    public GameObject Menu_Main;
    public GameObject Menu_PUReffer;
    #endregion

    #region Menu_Pause
    public GameObject Menu_Pause;
    #endregion

    #region Menu_Lose
    public GameObject Menu_Lose;
    public TextMeshProUGUI TextLose_LVL;
    public TextMeshProUGUI TextLose_Time;
    public TextMeshProUGUI TextLose_Coin;
    #endregion

    #region Menu_PreffContinue
    public GameObject Menu_PContuie;
    #endregion

    #region Menu_Shop
    public GameObject Menu_Shop;
    #endregion

    #region Menu_StartLVL
    public GameObject Menu_StartLVL;
    public Menu_ButtSelect_PUP[] B_StarLVL;
    public TextMeshProUGUI Text_NumLvl;
    #endregion

    #region Menu_SurePUP
    public GameObject Menu_SurePUP;
    public SpriteRenderer Render_PUP;
    public Sprite[] SP_PUP;
    /// <summary>
    /// Booster code chosen for purchase, set by Go_Sure_GetPUP and read by states 10 and 11.
    /// </summary>
    public static int Selected_BuyPUP;
    #endregion

    #region GamePlay_TextUI
    /// <summary>
    /// Static copies of the inspector texts below, filled in Start, so static code can reach them
    /// without an instance.
    /// </summary>
    public static TextMeshProUGUI Text_LVL;
    public static TextMeshProUGUI Text_Wave;
    public static TextMesh Text_WaveDEstroy;
    public static TextMesh Text_NumBull;

    public TextMeshProUGUI text_LVL;
    public TextMeshProUGUI text_Wave;
    public TextMesh text_WaveDEstroy;
    public TextMesh text_NumBull;
    #endregion


    #region Menu_PreffPanel
    public TextMeshProUGUI Timer_Menu_Preff;
    #endregion

    public Lanrefen_XPManager menu_Slider;


    #region Sprite
    public Sprite Butt_On;
    public Sprite Butt_Off;
    public Sprite Butt_hint;
    /// <summary>
    /// Static so the static Get_Texture can return them to level buttons.
    /// </summary>
    public static Sprite sButt_On;
    public static Sprite sButt_Off;
    public static Sprite sButt_hint;
    #endregion

    /// <summary>
    /// Seconds left on the continue countdown, set to 5 by state 4 and counted down by Set_Time.
    /// </summary>
    private int Timer;
    /// <summary>
    /// Gameplay seconds shown on the lose screen; zeroed by state 9 and raised once a second by
    /// Set_TimeGamePlay.
    /// </summary>
    private int Time_GamePlay;


    void Start()
    {
        Text_LVL = text_LVL;
        Text_Wave = text_Wave;
        Text_WaveDEstroy = text_WaveDEstroy;
        Text_NumBull = text_NumBull;

        // -1 opens the main menu; with F_menustate at -2 the two differ, so the first Update
        // applies it.
        F_MenuState = -1;
        F_menustate = -2;

        sButt_On = Butt_On;
        sButt_Off = Butt_Off;

        sButt_hint = Butt_hint;

        MFi.Send_FireBase("LoginGame");
        AppMetricaActivator.SendAppmetrica("hello");
    }

    void Off_GamePlay()
    {
        Text_LVL.gameObject.SetActive(false);
        Text_Wave.gameObject.SetActive(false);
        Text_WaveDEstroy.gameObject.SetActive(false);
    }

    void On_Gameplay()
    {
        Text_LVL.gameObject.SetActive(true);
        Text_Wave.gameObject.SetActive(true);
        Text_WaveDEstroy.gameObject.SetActive(true);

        if (!Lanrefen_LVLManager.F_Editor)
        {
            // Counts elapsed gameplay seconds for the lose screen; the start menu sets it to 0, so a
            // resume goes on counting. Not repeated in editor mode.
            CancelInvoke("Set_TimeGamePlay");
            InvokeRepeating("Set_TimeGamePlay", 1, 1);
        }
    }

    void Update()
    {
        // In editor mode the menus are skipped entirely and the gameplay texts are switched on
        // every frame.
        if(!Lanrefen_LVLManager.F_Editor)
        {
            // Escape while waiting for the ad moves to lose; the check below then applies state 5
            // in this same frame.
            if (F_MenuState == 6 && Input.GetKeyDown(KeyCode.Escape))
            {
                F_MenuState = 5;
            }
            
            // -1 fails the >= 0 test here and is handled by the last branch.
            if (F_MenuState != F_menustate && F_MenuState >= 0)
            {
                //Open  Levels
                if (F_MenuState == 0)
                {
                    Menu_LVL.SetActive(true);
                    float scroll = 0;
                    if (Lanrefen_LVLManager.LastLVL > 4)
                    {
                        // Integer division moves the scroll in steps of 0.25 per four levels:
                        // LastLVL 10 gives 10 / 4 = 2, so 0.5; LastLVL 16 gives 1.0 and anything
                        // from 20 up is clamped to 1. LastLVL up to 4 stays at 0, the bottom of a
                        // ScrollRect.
                        scroll = (Lanrefen_LVLManager.LastLVL / 4) * 0.25f;
                        if (scroll > 1)
                        {
                            scroll = 1;
                        }
                    }
                    else
                    {
                        scroll = 0;
                    }
                    Scroll_LVL.verticalNormalizedPosition = scroll;

                    Menu_NextLVL.SetActive(false);
                    Menu_Main.SetActive(false);
                    Menu_Pause.SetActive(false);
                    Menu_PUReffer.SetActive(false);
                    Menu_Lose.SetActive(false);
                    Menu_PContuie.SetActive(false);
                    Menu_Shop.SetActive(false);
                    Menu_StartLVL.SetActive(false);

                    F_menustate = F_MenuState;
                    Off_GamePlay();
                    Lanrefen_CM.Change_GameState(0);
                }
                //Gameplay
                else if (F_MenuState == 1)
                {
                    // The level coin tally starts at 0 on each entry into play, and stopping
                    // Set_Time ends a running continue countdown when play resumes from state 4.
                    EconomyLoop.LVlCoin = 0;
                    CancelInvoke("Set_Time");
                    Menu_LVL.SetActive(false);
                    Menu_NextLVL.SetActive(false);
                    Menu_Main.SetActive(false);
                    Menu_Pause.SetActive(false);
                    Menu_PUReffer.SetActive(false);
                    Menu_Lose.SetActive(false);
                    Menu_PContuie.SetActive(false);
                    Menu_StartLVL.SetActive(false);
                    On_Gameplay();
                    Lanrefen_CM.Change_GameState(1);
                    F_menustate = F_MenuState;

                    MFi.Send_FireBase("GM_Startlvl");
                }
                //Level_Win
                else if (F_MenuState == 2)
                {
                    // Stops the play-time counter before the reward is paid.
                    CancelInvoke("Set_TimeGamePlay");
                    Menu_LVL.SetActive(false);
                    Menu_NextLVL.SetActive(true);
                    Menu_Main.SetActive(false);
                    Menu_Pause.SetActive(false);
                    Menu_PUReffer.SetActive(false);
                    Menu_Lose.SetActive(false);
                    Menu_PContuie.SetActive(false);
                    F_menustate = F_MenuState;
                    Off_GamePlay();
                    TextWin_LVL.text = Lanrefen_LVLManager.Num_LVL.ToString();
                    MFi.Send_FireBase("GM_Donelvl" + Lanrefen_LVLManager.Num_LVL.ToString());
                    // When Num_LVL + 1 equals LastLVL the bonus is 1000, otherwise 200: with
                    // LastLVL 4, Num_LVL 3 earns 1000 and Num_LVL 1 earns 200. TextWin_PlusCoin
                    // shows LVlCoin including the bonus, while Coin gains only the bonus here.
                    if (Lanrefen_LVLManager.Num_LVL + 1 == Lanrefen_LVLManager.LastLVL)
                    {
                        EconomyLoop.LVlCoin += 1000;
                        TextWin_PlusCoin.text = EconomyLoop.LVlCoin.ToString();
                        EconomyLoop.SetCoin(EconomyLoop.Coin + 1000);
                    }
                    else
                    {
                        EconomyLoop.LVlCoin += 200;
                        TextWin_PlusCoin.text = EconomyLoop.LVlCoin.ToString();
                        EconomyLoop.SetCoin(EconomyLoop.Coin + 200);
                    }
                    TextWin_Coin.text = EconomyLoop.Coin.ToString();
                    Lanrefen_CM.Change_GameState(0);
                    Lanrefen_EnemyManager.Set_FBoss_InLVL(0);
                }
                //Game Pause
                else if (F_MenuState == 3)
                {
                    // Only panels and game state change here; Set_TimeGamePlay is not cancelled.
                    Menu_LVL.SetActive(false);
                    Menu_NextLVL.SetActive(false);
                    Menu_Main.SetActive(false);
                    Menu_Pause.SetActive(true);
                    Menu_PUReffer.SetActive(false);
                    Menu_Lose.SetActive(false);
                    Menu_PContuie.SetActive(false);
                    F_menustate = F_MenuState;
                    Lanrefen_CM.Change_GameState(3);
                }
                //Prev Continue
                else if (F_MenuState == 4)
                {
                    Menu_LVL.SetActive(false);
                    Menu_NextLVL.SetActive(false);
                    Menu_Main.SetActive(false);
                    Menu_Pause.SetActive(false);
                    Menu_PUReffer.SetActive(false);
                    Menu_Lose.SetActive(false);
                    Menu_PContuie.SetActive(true);
                    F_menustate = F_MenuState;
                    Lanrefen_CM.Change_GameState(4);
                    // Set_Time first fires after 0.1 s and then every second, showing 5, 4, 3, 2,
                    // 1, 0; the seventh call, about 6.1 s in, finds Timer at -1 and calls Go_Lose.
                    Timer = 5;
                    InvokeRepeating("Set_Time", 0.1f, 1);
                    CancelInvoke("Set_TimeGamePlay");
                }
                //Level Lose
                else if (F_MenuState == 5)
                {
                    // Both timers stop, so the lose screen shows a fixed Time_GamePlay and a
                    // pending Set_Time cannot set the lose state again.
                    CancelInvoke("Set_Time");
                    CancelInvoke("Set_TimeGamePlay");
                    Menu_LVL.SetActive(false);
                    Menu_NextLVL.SetActive(false);
                    Menu_Main.SetActive(false);
                    Menu_Pause.SetActive(false);
                    Menu_PUReffer.SetActive(false);
                    Menu_Lose.SetActive(true);
                    Menu_PContuie.SetActive(false);
                    F_menustate = F_MenuState;
                    TextLose_LVL.text = Lanrefen_LVLManager.Num_LVL.ToString();
                    TextLose_Time.text = Time_GamePlay.ToString();
                    TextLose_Coin.text = EconomyLoop.Coin.ToString();
                    Lanrefen_EnemyManager.Set_FBoss_InLVL(0);
                    Lanrefen_CM.Change_GameState(6);
                }
                //WaitFor Prefer
                else if (F_MenuState == 6)
                {
                    // Stops the countdown and hides the continue panel without showing another;
                    // Escape or a later Go_ call leaves this state.
                    CancelInvoke("Set_Time");
                    Menu_PContuie.SetActive(false);
                    F_menustate = F_MenuState;
                }
                //Go_Shop
                else if (F_MenuState == 7)
                {
                    // Only the main panel and the shop are switched; other panels keep their
                    // current state.
                    CancelInvoke("Set_Time");
                    Menu_Main.SetActive(false);
                    Menu_Shop.SetActive(true);
                    F_menustate = F_MenuState;
                }
                //Back_Shop
                else if (F_MenuState == 8)
                {
                    Menu_LVL.SetActive(false);
                    Menu_Main.SetActive(true);
                    Menu_Shop.SetActive(false);
                    F_menustate = F_MenuState;
                }
                //Open StartLVL
                else if (F_MenuState == 9)
                {
                    // Each booster button resets its selection and lock display before the panel
                    // is shown.
                    Menu_LVL.SetActive(false);
                    Menu_Main.SetActive(false);
                    Menu_Shop.SetActive(false);
                    Menu_SurePUP.SetActive(false);
                    for(int i = 0; i < B_StarLVL.Length; i++)
                    {
                        B_StarLVL[i].Set_State();
                    }
                    Menu_StartLVL.SetActive(true);
                    Text_NumLvl.text = " بزن بریم مرحله " + Lanrefen_LVLManager.Num_LVL.ToString();
                    Menu_Lose.SetActive(false);
                    Menu_NextLVL.SetActive(false);
                    menu_Slider.Set_SliderFirst();
                    // Resets the play-time count for the level about to start.
                    Time_GamePlay = 0;
                    F_menustate = F_MenuState;
                    Debug.Log("JUST Check");
                }
                //Sure BuyPUP
                else if (F_MenuState == 10)
                {
                    Menu_SurePUP.SetActive(true);
                    Menu_StartLVL.SetActive(false);
                    // Selected_BuyPUP indexes SP_PUP, so it must lie within that array.
                    Render_PUP.sprite = SP_PUP[Selected_BuyPUP];
                    F_menustate = F_MenuState;
                }
                //BuyPUP
                else if (F_MenuState == 11)
                {
                    Menu_SurePUP.SetActive(false);
                    Menu_StartLVL.SetActive(true);
                    // Charges 500 coins, adds one item of the chosen booster, refreshes every
                    // booster button and saves.
                    EconomyLoop.SetCoin(EconomyLoop.Coin - 500);
                    Lanrefen_BullManager.Count_PUP[Selected_BuyPUP]++;                    

                    for (int i = 0; i < B_StarLVL.Length; i++)
                    {
                        B_StarLVL[i].Set_State();
                    }
                    SaveLoad.SetFSave();

                    F_menustate = F_MenuState;
                }
                //Go Offer PU
                else if (F_MenuState == 12)
                {
                    Menu_LVL.SetActive(false);
                    Menu_NextLVL.SetActive(false);
                    Menu_Main.SetActive(false);
                    Menu_Pause.SetActive(false);
                    Menu_Lose.SetActive(false);
                    Menu_PContuie.SetActive(false);
                    Menu_PUReffer.SetActive(true);
                    Lanrefen_CM.Change_GameState(5);
                    F_menustate = F_MenuState;
                }
            }
            //Open Menu
            else if (F_MenuState == -1 & (F_MenuState != F_menustate))
            {
                Menu_Main.SetActive(true);
                Menu_LVL.SetActive(false);
                Menu_NextLVL.SetActive(false);
                Menu_Pause.SetActive(false);
                Menu_PUReffer.SetActive(false);
                Menu_Lose.SetActive(false);
                Menu_PContuie.SetActive(false);
                F_menustate = F_MenuState;
            }
        }
        else
        {
            On_Gameplay();
        }
    }

    /// <summary>
    /// Shows Timer and counts it down while it is 0 or more; once it is below 0 the repeat is
    /// cancelled and the lose state is set.
    /// </summary>
    void Set_Time()//For Pref
    {
        if (Timer >= 0)
        {
            Timer_Menu_Preff.text = Timer.ToString();
            Timer -= 1;
        }
        else
        {
            CancelInvoke("Set_Time");
            Go_Lose();
        }
    }

    /// <summary>
    /// Adds one second per call while the count is not negative.
    /// </summary>
    void Set_TimeGamePlay()
    {
        if (Time_GamePlay >= 0)
        {
            Time_GamePlay += 1;
        }
    }

    /// <summary>
    /// Sets timeScale back to 1 only when it is exactly 0; other speeds are left unchanged.
    /// </summary>
    public static void Go_MenuLVL()
    {
        if (Time.timeScale == 0)
        {
            Time.timeScale = 1;
        }
        F_MenuState = 0;
    }

    /// <summary>
    /// Same timeScale rule as Go_MenuLVL; the remaining Go_ methods change only the state value.
    /// </summary>
    public static void Go_Play()
    {
        if (Time.timeScale == 0)
        {
            Time.timeScale = 1;
        }
        F_MenuState = 1;
    }

    public static void Go_NextLVLMenu()
    {
        F_MenuState = 2;
    }

    public static void GO_Pause()
    {
        F_MenuState = 3;
    }

    public static void Go_PrefContinue()
    {
        F_MenuState = 4;
    }

    public static void Go_Lose()
    {
        F_MenuState = 5;
    }

    public static void Set_WaitFor_Ad()
    {
        F_MenuState = 6;
    }

    public static void Go_Shop()
    {
        F_MenuState = 7;
    }

    public static void Back_Shop()
    {
        F_MenuState = 8;
    }

    public static void Go_StartLVL_Menu()
    {
        F_MenuState = 9;
    }

    /// <summary>
    /// Both statics are set before Update next reads them, so the order of the two assignments does
    /// not matter.
    /// </summary>
    public static void Go_Sure_GetPUP(int selected_PUP)
    {
        F_MenuState = 10;
        Selected_BuyPUP = selected_PUP;
    }

    public static void Buy_PUP()
    {
        F_MenuState = 11;
    }

    public static void Go_PUOffer()
    {
        F_MenuState = 12;
    }

    /// <summary>
    /// Code 1, used for levels above LastLVL, gives sButt_Off, 2 gives sButt_On, and any other
    /// value, such as the 3 used for the level equal to LastLVL, gives sButt_hint.
    /// </summary>
    public static Sprite Get_Texture(int code)
    {
        if (code == 1)
        {
            return sButt_Off;
        }
        else if (code == 2)
        {
            return sButt_On;
        }
        else
        {
            return sButt_hint;
        }
    }
}
