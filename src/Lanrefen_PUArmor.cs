/*
 * Whenever the armor power-up level (slot 5) changes, or gameplay resumes after a pause, this
 * writes that level's armor value to the player and reports the level.
 */
using UnityEngine;

public class Lanrefen_PUArmor : MonoBehaviour
{
    // Start is called before the first frame update
    int LVL;
    bool F_Puse;
    void Start()
    {
        // Starting at -1 makes the first Update apply the current level.
        LVL = -1;
        F_Puse = false;
    }

    // Update is called once per frame
    void Update()
    {
        if(LVL != Lanrefen_PowerUPManager.LVL_PowerUP[5] || (Lanrefen_PowerUPManager.F_ONGamePlay && Lanrefen_CM.StateGame == 1 && F_Puse)){
            LVL = Lanrefen_PowerUPManager.LVL_PowerUP[5];
            Lanrefen_Player.S_Armor = Lanrefen_PowerUPManager.S_INC_Armor[LVL];
            F_Puse = false;
            MFi.Send_FireBase("PU_Armor" + LVL.ToString());
        }

        if(Lanrefen_CM.StateGame != 1 || !Lanrefen_PowerUPManager.F_ONGamePlay)
                    {
                        F_Puse = true;
                    }

    }
}
