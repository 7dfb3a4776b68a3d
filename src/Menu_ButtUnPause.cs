/*
 * Resume button: a press then release on it calls Go_Play, which sets timeScale back to 1 if it
 * was 0 and enters state 1.
 */
using UnityEngine;

public class Menu_ButtUnPause : MonoBehaviour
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
        F_TouchMe = true;
        Manager_Sound.play_Sound(14);
    }

    private void OnMouseUp()
    {
        if (F_TouchMe)
        {
            F_TouchMe = false;
            Menu_Manager.Go_Play();
        }
    }
}
