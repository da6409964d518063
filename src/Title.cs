/*
 * When the title starts, loads the scenario, diary and dead scene masters and the saved user data.
 * For screens taller than 1024 pixels, it logs a reduced resolution.
 */
using UnityEngine;

public class Title : MonoBehaviour
{
    #region Prefabs
    private const int TARGET_SIZE=1024;
    #endregion
    #region Setup
    // Use this for initialization
    void Awake()
    {
    }

    private void SetScreenResolution(){
        if(Screen.height>TARGET_SIZE)
        {
            // Example: a 1536x2048 screen gives 1536 × 1024 / 2048 = 768. The value is only
            // logged.
            float w=Screen.width*((float)TARGET_SIZE/Screen.height);
            Debug.Log("New Resolution ("+w+","+TARGET_SIZE+")");
        }
    }

    void Start ()
    {
        SetScreenResolution();

        ScenarioData.LoadMasters();
        DiaryData.LoadMasters();
        DeadsceneData.LoadMasters();
        UserData.instance.Load();
        Debug.Log("scene " + UserData.instance.data.scene);
        Debug.Log("" + UserData.instance.data.ModifiedAt);

    }
    #endregion
}
