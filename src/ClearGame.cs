using UnityEngine;
using System.Collections.Generic;

public class ClearGame : MonoBehaviour
{
    // Use this for initialization
    void Start ()
        {
            // Runs once, as soon as the object holding it is loaded.
            UserData.instance.ClearGame();
        }
    
    // Update is called once per frame
    void Update ()
    {

    }
}
