/*
 * Plays sounds for requests that other scripts leave in static fields: play_Sound stores one code,
 * and Lanrefen_CM.F_Shoot and F_Bang flag a shot or a bang. Update consumes each request once and
 * clears it, so only the last code set before a frame plays. While F_ONSounds is false nothing is
 * consumed, so a pending code or flag plays once sound is back on. Codes 8 and 9 swap between menu
 * and gameplay music.
 */
using UnityEngine;

public class Manager_Sound : MonoBehaviour
{
        
    public static int Code = -1;
    public static bool F_ONSounds=true;
    
    
    public AudioSource S_Bomb;
    public AudioSource S_ExplosionMissiles;
    public AudioSource S_Missiles;
    public AudioSource S_BrustChest;//هنگام پارهدشن لیف سطوح
    public AudioSource S_DistructionBlade;
    public AudioSource S_Tunder;
    public AudioSource S_GivenHeal;
    public AudioSource S_Menu;
    public AudioSource S_Gameplay;
    public AudioSource S_Shoot1; 
    public AudioSource S_Shoot2; 
    public AudioSource S_Shoot3;
    public AudioSource S_Bang;
    public AudioSource S_Button;

    
    
    private bool F_State;
    void Start()
    {
        Code = -1;
        F_ONSounds = true;
        // Matches the F_ONSounds default, so the first frame sees no change and starts no music.
        F_State = true;
    }

    void Update()
    {
        if (F_State != F_ONSounds)
        {
            // Turning sound on restarts only the menu track; turning it off stops both music
            // sources.
            if (F_ONSounds)
            {
                 S_Menu.Play();

            }
            else
            {
                S_Menu.Stop();
                S_Gameplay.Stop(); 
            }
            F_State = F_ONSounds;
        }
        if (F_ONSounds)
        {
            if (Lanrefen_CM.F_Shoot)
            {
                // State_Bull values 1 to 3 pick a shot sound; any other value plays nothing, yet
                // the flag is still cleared.
                if (Lanrefen_BullManager.State_Bull == 1)
                {
                    S_Shoot1.Play();
                }
                else if (Lanrefen_BullManager.State_Bull == 2)
                {
                    S_Shoot2.Play();
                }
                else if (Lanrefen_BullManager.State_Bull == 3)
                {
                    S_Shoot3.Play();
                }
                Lanrefen_CM.F_Shoot = false;
            }
            if(Lanrefen_CM.F_Bang)
            {
                S_Bang.Play();
                Lanrefen_CM.F_Bang = false;
            }

            if (Code != -1)
            {
                if (Code == 1)//Bomb
                {
                    S_Bomb.Play();

                }
                else if (Code == 2)
                {
                    S_ExplosionMissiles.Play();
                }
                else if (Code == 3)
                {
                    S_Missiles.Play();
                }
                else if (Code == 4)
                {
                    S_BrustChest.Play();
                }
                else if (Code == 5)
                {
                    S_DistructionBlade.Play();
                }
                else if (Code == 6)
                {
                    S_Tunder.Play();
                }
                else if (Code == 7)
                {
                    S_GivenHeal.Play();
                }
                else if(Code == 8)
                {
                    S_Gameplay.Stop();
                    S_Menu.Play();
                }
                else if (Code == 9)
                {
                    S_Menu.Stop();
                    S_Gameplay.Play();
                }
                else if(Code == 13)
                {
                    S_Bang.Play();
                }
                else if (Code == 14)//when push button
                {
                    S_Button.Play();
                }
                // Codes with no branch, such as 10 to 12, are cleared here without any sound.
                Code = -1;
            }
        }
    }


    public static void F_Sound(bool F)
    {
        F_ONSounds = F;
    }




    /// <summary>
    /// Overwrites any code not yet played this frame.
    /// </summary>
    public static void play_Sound(int code)
    {
        Debug.Log("sound:   " + code.ToString());
        Code = code;
    }
}
