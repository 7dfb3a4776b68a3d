/*
 * Spins at speed degrees per second about z and shows only the blade set for power-up slot 0's
 * level. LVL_Blades needs at least five entries, since Start and Update index 0 to 4 and the level
 * is used directly as an index.
 */
using UnityEngine;

public class Lanrefen_PUDestuctionBlades : MonoBehaviour
{
    public GameObject[] LVL_Blades;

    // Start is called before the first frame update
    int LVL;
    public int speed = 30;
    bool F_Turn;

    int F_SetTurn;

    void Start()
    {
        F_Turn = false;
        // Starting at -1 makes the first Update switch to the current level.
        LVL = -1;
        F_SetTurn = 0;
        for(int a = 0; a < 5; a++)
        {
            LVL_Blades[a].SetActive(false);
        }
    }

    // Update is called once per frame
    void Update()
    {
        transform.Rotate(0, 0, Time.deltaTime * speed, Space.Self); 
        Debug.Log(F_SetTurn.ToString() + "   BB  :  " + F_Turn.ToString());
        if(LVL != Lanrefen_PowerUPManager.LVL_PowerUP[0]){
            LVL = Lanrefen_PowerUPManager.LVL_PowerUP[0];
            for(int a = 0; a < 5; a++)
            {
                LVL_Blades[a].SetActive(false);
            }
            LVL_Blades[LVL].SetActive(true);
            MFi.Send_FireBase("PU_DestructionBlade" + LVL.ToString());
        }
    }

    /// <summary>
    /// Each call flips the current level's blades between shown and hidden and counts the calls in
    /// F_SetTurn.
    /// </summary>
    void Set_TimeTurn(){
        F_SetTurn++;
        if(F_Turn){ 
            F_Turn = false;
            LVL_Blades[LVL].SetActive(true);
            Debug.Log("ON");
        }else{
            LVL_Blades[LVL].SetActive(false);
            F_Turn =  true; 
            Debug.Log("OFF");
            
        }
    }
}
