using UnityEngine;

/// <summary>
/// Empty, like the level button script.
/// </summary>
public class Lanrefen_MenuManager : MonoBehaviour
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
