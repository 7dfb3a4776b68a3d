using UnityEngine;

/// <summary>
/// Scrolls objects downward when Type_Move is 1. Objects other than backgrounds are removed on
/// leaving the game or passing below the despawn line.
/// </summary>
public class Lanrefen_OBJMove : MonoBehaviour
{
    // Start is called before the first frame update
    public int Type_Move = 1;
    public float SpeedMove = 1;
    Transform OBJ_transform;
    public bool F_BackGround;
    void Start()
    {
        OBJ_transform = this.transform;
    }

    // Update is called once per frame
    void Update()
    {
        if(Type_Move == 1){
            OBJ_transform.Translate(Vector3.down * Time.deltaTime * SpeedMove);
        }

        if(Lanrefen_CM.StateGame == 0 && !F_BackGround){
            Destroy(this.gameObject);
        }

         if(!F_BackGround && OBJ_transform.position.y < Lanrefen_CM.Pos_MoveDown_Distroy){
            Destroy(this.gameObject);
        }
    }
}
