/*
 * Pause button: after a press and release on it, logs two debug markers and sets menu state 3 via
 * GO_Pause; unlike the other buttons it plays no sound.
 */
using UnityEngine;

public class Menu_ButtPause : MonoBehaviour
{
    private bool F_TouchMe;

    void Start()
    {
    }
    
    void Update()
    {
    }

    private void OnMouseDown()
    {
        Debug.Log("                               P1P");
        F_TouchMe = true;
    }

    private void OnMouseUp()
    {
        if (F_TouchMe)
        {
            Debug.Log("                               P2P");
            F_TouchMe = false;
            Menu_Manager.GO_Pause();
        }
    }
}
