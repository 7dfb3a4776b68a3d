/*
 * Shows one power-up offer slot, chosen by MyNumber from Lanrefen_PowerUPManager.PU_Offer, and
 * takes it on tap. Update rebuilds the sprite, name, description and lit stars only when the
 * manager's PowerUP_Count differs from the copy held here, then blinks the next unlit star on a
 * one-second cycle. Releasing after a press resumes play and passes the offered id to PowerUP_Inc.
 */
using UnityEngine;
using TMPro;

public class Menu_ButtPUOffer : MonoBehaviour
{
    private bool F_TouchMe;
    public int MyNumber;
    public SpriteRenderer MySprite;
    public Sprite[] ButtenPU;
    public SpriteRenderer[] Stars;
    private GameObject Temp_Star;

    private float timer_NOOFF;
    private bool F_SetON;

    public TextMeshProUGUI UIPU_Text;
    public TextMeshProUGUI UIPU_Name;
    /// <summary>
    /// Description rows are indexed by the power-up's current level plus one, five rows per
    /// power-up, so the levels read here must lie between -1 and 3.
    /// </summary>
    private string[] PUText0 = new string[] {"ایجاد دو گرز چرخنده اطراف سفینه", "افزایش صدمه، 3 گرز چرخنده", "افزایش صدمه", "افزلیش صدمه، 4 گرز چرخنده", "افزلیش صدمه، 5 گرز چرخنده" };
    private string[] PUText1 = new string[] { "ایجاد منطقه صدمه زننده اطراف سفینه", "بزرگ شدن منطقه ، افزایش صدمه", "بزرگ شدن منطقه ، افزایش صدمه", "بزرگ شدن منطقه ، افزایش صدمه" , "بزرگ شدن منطقه ، افزایش صدمه"};
    private string[] PUText2 = new string[] { "پرتاب 1 چکش انفجاری", "افزایش صدمه، شعاع برخورد", ": شلیک 2 چکش", "افزایش صدمه، شعاع برخورد", "شلیک 3 چکش" };
    private string[] PUText3 = new string[] { "برخورد رعد و برق به دشمنان", "اضافه شدن صدمه، برخورد 2 رعد و برق", "اضافه شدن صدمه، شعاع برخورد", "اضافه شدن صدمه، شعاع برخورد" , "اضافه شدن صدمه، شعاع برخورد"};
    private string[] PUText4 = new string[] { "افزایش 50% حداکثر سلامتی", "افزایش 50% حداکثر سلامتی", "افزایش 50% حداکثر سلامتی", "افزایش 50% حداکثر سلامتی" , "افزایش 50% حداکثر سلامتی"};
    private string[] PUText5 = new string[] { "میزان صدمات 5% کاهش میابد", "میزان صدمات 5% کاهش میابد", "میزان صدمات 5% کاهش میابد", "میزان صدمات 5% کاهش میابد" , "میزان صدمات 5% کاهش میابد"};

    /// <summary>
    /// Last PowerUP_Count seen; a mismatch with the manager's value triggers a rebuild of the
    /// display.
    /// </summary>
    private int PowerUP_Count;

    private int i;

    void Start()
    {
        // -1 makes the first Update rebuild the slot unless the manager's count is also -1.
        PowerUP_Count = -1;
        Temp_Star = Stars[0].gameObject;
    }
   
    void Update()
    {
        //set powerup offer state
        if (PowerUP_Count != Lanrefen_PowerUPManager.PowerUP_Count)
        {
            // Reset first so that for a power-up at level -1, where the lighting loop does not
            // run, Stars[0] is the one that blinks.
            Temp_Star = Stars[0].gameObject;
            timer_NOOFF = 0;
            F_SetON = false;
            PowerUP_Count = Lanrefen_PowerUPManager.PowerUP_Count;
            // The offer id indexes ButtenPU and picks the branch below; an id outside 0 to 5
            // matches no branch, leaving name, text and stars as they were.
            MySprite.sprite = ButtenPU[Lanrefen_PowerUPManager.PU_Offer[MyNumber]];
            if (Lanrefen_PowerUPManager.PU_Offer[MyNumber] == 0)
            {
                UIPU_Name.text = "گرز گران";
                UIPU_Text.text = PUText0[Lanrefen_PowerUPManager.LVL_PowerUP[0] + 1];
                for (i = 0; i < Stars.Length; i++) { Stars[i].gameObject.SetActive(false); }
                // Hides every star, then lights Stars[0] through Stars[level]; Temp_Star ends as
                // the first unlit star. Example: LVL_PowerUP[0] = 1 gives text PUText0[2], stars 0
                // and 1 lit and Stars[2] blinking, so Stars needs at least level + 2 entries.
                for (i = 0; i < Lanrefen_PowerUPManager.LVL_PowerUP[0] + 1; i++) { Stars[i].gameObject.SetActive(true); Temp_Star = Stars[i + 1].gameObject; }
            }
            else if(Lanrefen_PowerUPManager.PU_Offer[MyNumber] == 1)
            {
                UIPU_Name.text = "طبل جنگی";
                UIPU_Text.text = PUText1[Lanrefen_PowerUPManager.LVL_PowerUP[1] + 1];
                for (i = 0; i < Stars.Length; i++) { Stars[i].gameObject.SetActive(false); }
                for (i = 0; i < Lanrefen_PowerUPManager.LVL_PowerUP[1] + 1; i++) { Stars[i].gameObject.SetActive(true); Temp_Star = Stars[i + 1].gameObject; }
            }
            else if (Lanrefen_PowerUPManager.PU_Offer[MyNumber] == 2)
            {
                UIPU_Name.text = "چکش کاوه";
                UIPU_Text.text = PUText2[Lanrefen_PowerUPManager.LVL_PowerUP[2] + 1];
                for (i = 0; i < Stars.Length; i++) { Stars[i].gameObject.SetActive(false); }
                for (i = 0; i < Lanrefen_PowerUPManager.LVL_PowerUP[2] + 1; i++) { Stars[i].gameObject.SetActive(true); Temp_Star = Stars[i + 1].gameObject; }
            }
            else if (Lanrefen_PowerUPManager.PU_Offer[MyNumber] == 3)
            {
                UIPU_Name.text = "پر سیمرغ";
                UIPU_Text.text = PUText3[Lanrefen_PowerUPManager.LVL_PowerUP[3] + 1];
                for (i = 0; i < Stars.Length; i++) { Stars[i].gameObject.SetActive(false); }
                for (i = 0; i < Lanrefen_PowerUPManager.LVL_PowerUP[3] + 1; i++) { Stars[i].gameObject.SetActive(true); Temp_Star = Stars[i + 1].gameObject; }
            }
            else if (Lanrefen_PowerUPManager.PU_Offer[MyNumber] == 4)
            {
                UIPU_Name.text = "نوش دارو";
                UIPU_Text.text = PUText4[Lanrefen_PowerUPManager.LVL_PowerUP[4] + 1];
                for (i = 0; i < Stars.Length; i++) { Stars[i].gameObject.SetActive(false); }
                for (i = 0; i < Lanrefen_PowerUPManager.LVL_PowerUP[4] + 1; i++) { Stars[i].gameObject.SetActive(true); Temp_Star = Stars[i + 1].gameObject; }
            }
            else if (Lanrefen_PowerUPManager.PU_Offer[MyNumber] == 5)
            {
                UIPU_Name.text = "رویین تن";
                UIPU_Text.text = PUText5[Lanrefen_PowerUPManager.LVL_PowerUP[5] + 1];
                for (i = 0; i < Stars.Length; i++) { Stars[i].gameObject.SetActive(false); }
                for (i = 0; i < Lanrefen_PowerUPManager.LVL_PowerUP[5] + 1; i++) { Stars[i].gameObject.SetActive(true); Temp_Star = Stars[i + 1].gameObject; }
            }
        }

        // Unscaled time keeps the blink running even when Time.timeScale is 0. The star turns on
        // at 0.5 s and off at 1 s, when the timer restarts, giving a one-second blink.
        timer_NOOFF += Time.unscaledDeltaTime;
        if(!F_SetON & timer_NOOFF >= 0.5f)
        {
            F_SetON = true;
            Temp_Star.SetActive(true);
        }
        else if(F_SetON & timer_NOOFF >= 1)
        {
            F_SetON = false;
            Temp_Star.SetActive(false);
            timer_NOOFF = 0;
        }
    }

    private void OnMouseDown()
    {
        F_TouchMe = true;
        Manager_Sound.play_Sound(14);
    }

    private void OnMouseUp()
    {
        if (F_TouchMe)
        {
            F_TouchMe = false;
            // Go_Play sets timeScale back to 1 if it was 0 and sets state 1; Menu_Manager applies
            // the panel change on its next Update.
            Menu_Manager.Go_Play();
            Lanrefen_PowerUPManager.PowerUP_Inc(Lanrefen_PowerUPManager.PU_Offer[MyNumber]);
        }
    }
}
