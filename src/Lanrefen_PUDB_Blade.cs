/*
 * Damages objects tagged "Eneny" by a fixed 6 on collision or trigger. Its sound stops in states
 * 3, 5 and 12 and starts again in state 1.
 */
using UnityEngine;

public class Lanrefen_PUDB_Blade : MonoBehaviour
{
    // Start is called before the first frame update
    Lanrefen_EnemyProperties Enemy_Script;
    int Damage = 6;

    public AudioSource Sound_Destruction;
    bool F_sound;

    void Start()
    {
        Sound_Destruction.Play();
        // Tracks whether the sound is playing, so Stop and Play run once per change of state and
        // not every frame.
        F_sound = true;
    }

    // Update is called once per frame
    void Update()
    {
        if(F_sound && (Lanrefen_CM.StateGame == 3 || Lanrefen_CM.StateGame == 5 || Lanrefen_CM.StateGame == 12)){
            Sound_Destruction.Stop();
            F_sound = false;
        }else if(!F_sound && Lanrefen_CM.StateGame == 1){
            F_sound = true;
            Sound_Destruction.Play();
        }
    }

    void OnCollisionEnter(Collision col)
    {

        if(col.gameObject.tag == "Eneny"){
        Lanrefen_CM.F_Bang = true;
        Enemy_Script = col.gameObject.GetComponent<Lanrefen_EnemyProperties>();
        Enemy_Script.Dec_Health(Damage);
        }
    }

     void OnTriggerEnter(Collider hit)
 {
    if(hit.gameObject.tag == "Eneny"){
        Lanrefen_CM.F_Bang = true;
        Enemy_Script = hit.GetComponent<Lanrefen_EnemyProperties>();
        Enemy_Script.Dec_Health(Damage);
        }
 }
}
