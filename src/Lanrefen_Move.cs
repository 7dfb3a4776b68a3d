/*
 * Moves the player by dragging. The touch point, raised by 0.4, is clamped to the rectangle
 * between Point_LD and Point_RU, and the CharacterController moves a share of the remaining gap
 * each frame. While the bomb power-up is in state 1, a bomb sprite shows half transparent during a
 * touch and fully opaque after release.
 */
using UnityEngine;

public class Lanrefen_Move : MonoBehaviour
{

    private Vector3 Gold_Move;
    private Vector3 Temp_Dis;
    private Vector3 Now_Pint;
    private Vector3 Last_Gold_Move;
    private float Last_X;
    public float Lanrefen_SpeedMove = 5f;
    public CharacterController character;

    private bool F_;

    public Transform Point_LD;
    public Transform Point_RU;
    public SpriteRenderer PUP_Bomb;
    public Sprite[] SP_Bomb;

    // Start is called before the first frame update
    void Start()
    {
        Temp_Dis.z = character.transform.position.z;
    }

    void OnMouseDown(){
        Lanrefen_CM.F_TouchScreen = true;
        // Records the offset from the player to the touch point.
        Gold_Move = Camera.main.ScreenToWorldPoint(Input.mousePosition);
        Temp_Dis.x = Gold_Move.x - character.transform.position.x;
        Temp_Dis.y = Gold_Move.y - character.transform.position.y;
        if(Lanrefen_BullManager.F_PUP_Bomb == 1){
        PUP_Bomb.gameObject.SetActive(true);
        PUP_Bomb.sprite = SP_Bomb[0];   
        PUP_Bomb.color = new Color(1,1,1,0.5f);
        }else{
            PUP_Bomb.gameObject.SetActive(false);
        }

    }

    void OnMouseUp(){
      Lanrefen_CM.F_TouchScreen = false;
        if(Lanrefen_BullManager.F_PUP_Bomb == 1){
        PUP_Bomb.gameObject.SetActive(true);
        PUP_Bomb.sprite = SP_Bomb[1];   
        PUP_Bomb.color = new Color(1,1,1,1);
        }
    }

    void OnMouseDrag()
    {

        
        if(Lanrefen_CM.StateGame == 1 || Lanrefen_CM.StateGame == 5)
        {

            Now_Pint = Gold_Move = Camera.main.ScreenToWorldPoint(Input.mousePosition);
            // The 0.4 lift keeps the player a little above the finger.
            Gold_Move.y+=0.4f;
          
            if(Gold_Move.x < Point_LD.position.x){
                    Gold_Move.x = Point_LD.position.x;
                    Temp_Dis.x = Now_Pint.x - Point_LD.position.x;
            }
            if(Gold_Move.y < Point_LD.position.y){
                Gold_Move.y = Point_LD.position.y;
                Temp_Dis.y = Now_Pint.y-  Point_LD.position.y;
            }
            
            if(Gold_Move.x > Point_RU.position.x){
                Gold_Move.x = Point_RU.position.x;
                Temp_Dis.x =  Now_Pint.x-  Point_RU.position.x;
            }
            if(Gold_Move.y > Point_RU.position.y){
                Gold_Move.y = Point_RU.position.y;
                Temp_Dis.y = Now_Pint.y-  Point_RU.position.y;
            }
            
                Gold_Move.x -= character.transform.position.x;
                Gold_Move.y -= character.transform.position.y;
                Gold_Move.z = 0;
            // The step is proportional to the remaining gap. With a gap of 2 units, speed 5 and
            // deltaTime 0.02, it moves 0.2 units this frame, so motion eases out near the target.
            character.Move(Gold_Move * Time.deltaTime * Lanrefen_SpeedMove);
        }

        
        
        
    }
}
