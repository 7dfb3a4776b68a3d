using UnityEngine;
using Firebase;
using Firebase.Messaging;
using Firebase.Analytics;

public class notification : MonoBehaviour
{
    // Start is called before the first frame update
    protected virtual void Start()
    {
        
    }

    void InitializeFirebase()
    {
        

    }

    void InitializeFirebase_Analytics()
    {

    }

}
