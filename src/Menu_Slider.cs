/*
 * Draws a progress bar by stretching Slider_Loading along x and moving the Slider_End marker to
 * its right tip, while counting XP in XP_Counter against XP_LVLMAx. Start caches the starting
 * geometry from the scene. Initiat_Var then sets the maximum, the mode and the direction, and
 * resets the bar. After that, Set_Slider, IncSlider_Decreaser and Set_NewMaxslider move the bar.
 * Update acts on the result: a full type 1 bar levels up and restarts empty, and an empty type 2
 * bar loses the game.
 */
using UnityEngine;
using TMPro;
public class Menu_Slider : MonoBehaviour
{
    public Transform Slider_Loading,Slider_End;
    public TextMeshProUGUI Text_Slider;

    /// <summary>
    /// Max_SliderLeng is the full extra scale of the bar, in bar units. Length_Slider is bar units
    /// per XP. Inc_Slider is the current extra scale on top of First_Scale. Start replaces the
    /// initial values given here.
    /// </summary>
    private float First_Scale=.99f,First_Pos= -.8336f,First_PosEnd=  -.8064f,Max_SliderLeng=10, Length_Slider, Inc_Slider,XP_Counter,XP_LVLMAx;
    private int SliderType;
    private bool F_InC,F_INItiate;
    public void Start()
    {
        Max_SliderLeng = 10f;
        // These three values are read from the scene and treated as the empty bar, and every later
        // position is computed from them, so the bar must start laid out empty.
        First_Scale = Slider_Loading.localScale.x;
        First_Pos = Slider_Loading.localPosition.x;
        First_PosEnd = Slider_End.localPosition.x;
        F_InC = true;
    }
    private void Update()
    {
        if (F_INItiate)
        {
            // A full bar is counted in XP, since the rounded bar length can fall just short.
            // Set_FirstPos zeroes XP_Counter, so a full bar triggers the level-up only once.
            if (SliderType == 1 && XP_Counter >= XP_LVLMAx)
            {
                Lanrefen_XPManager.Set_NextXP();
                Menu_Manager.Go_PUOffer();
                Set_FirstPos();
            }
            else if (SliderType == 2 && Inc_Slider <= 0)
            {
                // Nothing here refills the bar, so Lose is called on every frame that a type 2 bar
                // stays at or below zero, unless the state check below resets it.
                Lanrefen_Player.Lose();
                
            }
            // In game states 0 and 6 the bar is reset on every frame, which holds it empty when
            // increasing or full when decreasing.
            if ((Lanrefen_CM.StateGame == 0)||(Lanrefen_CM.StateGame==6))
            {
                Set_FirstPos();
               
            }

        }
    }
    /// <summary>
    /// amount is in XP units and Length_Slider converts it to bar units. The bar grows when F_InC
    /// is true and shrinks otherwise.
    /// </summary>
    public void Set_Slider(float amount)
    {
        if (F_InC)
        {
            XP_Counter += amount;
            // Neither branch clamps, so Inc_Slider can pass Max_SliderLeng or drop below zero, and
            // the checks in Update act on those values.
            Inc_Slider += amount * Length_Slider;

            // Every method uses the same geometry. The scale is First_Scale plus Inc_Slider. The
            // bar's x is First_Pos plus 0.09 per unit of scale, minus 0.01. Slider_End sits 0.09
            // per unit of scale plus 0.02 to the right of the bar. Example: First_Scale 1 and
            // Inc_Slider 5 give scale 6, bar x First_Pos + 0.53, and end x First_Pos + 1.09.
            Slider_Loading.localScale = new Vector3(First_Scale + Inc_Slider, Slider_Loading.localScale.y, Slider_Loading.localScale.z);
            Slider_Loading.localPosition = new Vector3(First_Pos+(First_Scale + Inc_Slider) * .09f-.01f, Slider_Loading.localPosition.y, Slider_Loading.localPosition.z);

            Slider_End.localPosition = new Vector3(Slider_Loading.localPosition.x + (First_Scale + Inc_Slider) * .09f+.02f, Slider_End.localPosition.y, Slider_End.localPosition.z);
            // The label shows the maximum first, then the current XP.
            Text_Slider.text = XP_LVLMAx.ToString()+" / "+XP_Counter.ToString();
        }
        else
        {
            XP_Counter -= amount;
            Inc_Slider -= amount * Length_Slider;

            Slider_Loading.localScale = new Vector3(First_Scale + Inc_Slider, Slider_Loading.localScale.y, Slider_Loading.localScale.z);
            Slider_Loading.localPosition = new Vector3(First_Pos + (First_Scale + Inc_Slider) * .09f-.01f, Slider_Loading.localPosition.y, Slider_Loading.localPosition.z);

            Slider_End.localPosition = new Vector3(Slider_Loading.localPosition.x + (First_Scale + Inc_Slider) * .09f+.02f, Slider_End.localPosition.y, Slider_End.localPosition.z);
            Text_Slider.text = XP_LVLMAx.ToString() + " / " + XP_Counter.ToString();

        }

    }

    public void Set_NewMaxslider(float maxXP)
    {
        // A bar that was exactly full carries over as full under the new maximum. Otherwise
        // XP_Counter keeps its value and the bar is redrawn at its new share.
        if(XP_Counter== XP_LVLMAx)
        {
            XP_Counter = maxXP;
        }
        XP_LVLMAx = maxXP;
        // Bar units per XP are rounded to three decimals. A maxXP of 30 gives 10/30 = 0.333, so 30
        // XP fills only 9.99 of the 10 units.
        Length_Slider = (Mathf.Round((Max_SliderLeng / XP_LVLMAx) * 1000f))/1000f;
        if (F_InC)
        {
            // Inc_Slider is recomputed from the XP count rather than scaled. For example, 10 XP
            // under a new maximum of 40 gives 0.25 × 10 = 2.5 units. Both branches do the same
            // work.
            Inc_Slider = (Mathf.Round(Length_Slider * XP_Counter*1000f))/1000f;

            Slider_Loading.localScale = new Vector3(First_Scale + Inc_Slider, Slider_Loading.localScale.y, Slider_Loading.localScale.z);
            Slider_Loading.localPosition = new Vector3(First_Pos + (First_Scale + Inc_Slider) * .09f-.01f, Slider_Loading.localPosition.y, Slider_Loading.localPosition.z);

            Slider_End.localPosition = new Vector3(Slider_Loading.localPosition.x + (First_Scale + Inc_Slider) * .09f+.02f, Slider_End.localPosition.y, Slider_End.localPosition.z);
            Text_Slider.text = XP_LVLMAx.ToString() + " / " + XP_Counter.ToString();
        }
        else
        {
            Inc_Slider = (Mathf.Round(Length_Slider * XP_Counter * 1000f))/1000f;

            Slider_Loading.localScale = new Vector3(First_Scale + Inc_Slider, Slider_Loading.localScale.y, Slider_Loading.localScale.z);
            Slider_Loading.localPosition = new Vector3(First_Pos + (First_Scale + Inc_Slider) * .09f-.01f, Slider_Loading.localPosition.y, Slider_Loading.localPosition.z);

            Slider_End.localPosition = new Vector3(Slider_Loading.localPosition.x + (First_Scale + Inc_Slider) * .09f+.02f, Slider_End.localPosition.y, Slider_End.localPosition.z);
            Text_Slider.text = XP_LVLMAx.ToString() + " / " + XP_Counter.ToString();
        }
        Debug.Log(Inc_Slider.ToString() + " / " + Length_Slider.ToString());


    }

    /// <summary>
    /// Call this before the bar is moved, because Length_Slider starts at zero and Update does
    /// nothing until Set_FirstPos sets F_INItiate. type selects the Update rule (1 levels up on
    /// full, 2 loses on empty), and F_increas selects the direction.
    /// </summary>
    public void Initiat_Var(float maxXP,int type, bool F_increas)
    {
        
        XP_LVLMAx = maxXP;
        SliderType = type;
        F_InC = F_increas;
        Length_Slider =(Mathf.Round((Max_SliderLeng / XP_LVLMAx)*1000))/1000f;

        Set_FirstPos();
    }

    public void Set_FirstPos()
    {
        // An increasing bar restarts empty at the cached layout with XP_Counter at 0. A decreasing
        // bar restarts full, with Inc_Slider at Max_SliderLeng and XP_Counter at XP_LVLMAx.
        if (F_InC)
        {
            Slider_Loading.localScale = new Vector3(First_Scale , Slider_Loading.localScale.y, Slider_Loading.localScale.z);
            Slider_Loading.localPosition = new Vector3(First_Pos , Slider_Loading.localPosition.y, Slider_Loading.localPosition.z);

            Slider_End.localPosition = new Vector3(First_PosEnd, Slider_End.localPosition.y, Slider_End.localPosition.z);

            XP_Counter =0f;
            Inc_Slider = 0f;
        }
        else
        {
            Slider_Loading.localScale = new Vector3(First_Scale + Max_SliderLeng, Slider_Loading.localScale.y, Slider_Loading.localScale.z);
            Slider_Loading.localPosition = new Vector3(First_Pos + (First_Scale + Max_SliderLeng) * .09f-.01f, Slider_Loading.localPosition.y, Slider_Loading.localPosition.z);

            Slider_End.localPosition = new Vector3(Slider_Loading.localPosition.x + (First_Scale + Max_SliderLeng) * .09f+.02f, Slider_End.localPosition.y, Slider_End.localPosition.z);

            XP_Counter = XP_LVLMAx;
            Inc_Slider = Max_SliderLeng;
        }

        Text_Slider.text = XP_LVLMAx.ToString() + "/" + XP_Counter.ToString();
        // Only from here does Update start checking the bar, so the full and empty rules never
        // fire before the first reset.
        F_INItiate = true;

    }

    /// <summary>
    /// Adds amount XP in either direction mode, so a negative amount shrinks the bar. There is no
    /// lower limit.
    /// </summary>
    public void IncSlider_Decreaser(int amount)
    {
        XP_Counter = XP_Counter + amount;
        Inc_Slider = Inc_Slider + (amount * Length_Slider);
        // Reaching Max_SliderLeng snaps both counters to exactly full and returns, so this method
        // never draws the bar past full.
        if(Inc_Slider>= Max_SliderLeng)
        {
            XP_Counter = XP_LVLMAx;
            Inc_Slider = Max_SliderLeng;
            Slider_Loading.localScale = new Vector3(First_Scale + Max_SliderLeng, Slider_Loading.localScale.y, Slider_Loading.localScale.z);
            Slider_Loading.localPosition = new Vector3(First_Pos + (First_Scale + Max_SliderLeng) * .09f-.01f, Slider_Loading.localPosition.y, Slider_Loading.localPosition.z);

            Slider_End.localPosition = new Vector3(Slider_Loading.localPosition.x + (First_Scale + Max_SliderLeng) * .09f+.02f, Slider_End.localPosition.y, Slider_End.localPosition.z);
            Text_Slider.text = XP_LVLMAx.ToString() + " / " + XP_Counter.ToString();
            return;
        }
        Slider_Loading.localScale = new Vector3(First_Scale + Inc_Slider, Slider_Loading.localScale.y, Slider_Loading.localScale.z);
        Slider_Loading.localPosition = new Vector3(First_Pos + (First_Scale + Inc_Slider) * .09f-.01f, Slider_Loading.localPosition.y, Slider_Loading.localPosition.z);

        Slider_End.localPosition = new Vector3(Slider_Loading.localPosition.x + (First_Scale + Inc_Slider) * .09f+.02f, Slider_End.localPosition.y, Slider_End.localPosition.z);
    Text_Slider.text = XP_LVLMAx.ToString() + " / " + XP_Counter.ToString();

    }
}
