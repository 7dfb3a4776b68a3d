using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using TMPro;

/// <summary>
/// Holds no behavior, only empty Unity hooks.
/// </summary>
public class Lanrefen_MenuButtonLVL : MonoBehaviour
{
    // Start is called before the first frame update
   

    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {       
        
    }
}
