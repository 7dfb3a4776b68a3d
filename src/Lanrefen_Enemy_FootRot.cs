using UnityEngine;

public class Lanrefen_Enemy_FootRot : MonoBehaviour
{
    // Start is called before the first frame update

    Transform Tras_OBJ;
    void Start()
    {
        Tras_OBJ = this.transform;
    }

    // Update is called once per frame
    void Update()
    {
        // Points the object's up axis away from the player, facing the camera side.
        Tras_OBJ.rotation=Quaternion.LookRotation(Vector3.back, (Tras_OBJ.position-Lanrefen_Player.Player_Pos.position)  );
        
    }
}
