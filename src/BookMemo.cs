using UnityEngine;
using System.Collections.Generic;

public class BookMemo : MonoBehaviour
{
	public string memo;
	public Texture pic;

	// Use this for initialization
	void Start ()
        {
        }
    
	// Update is called once per frame
	void Update ()
        {
		// This switch has no effect: both paths just end Update.
		switch (UserData.instance.NowScenario ().scenetype) {
		case 1:
		case 2:
		case 4:
			break;
		default:
		return;
        }
	}
    
        void OnMouseUpAsButton()
        {
		// DisplayMemo applies its own scene-type and open-window checks.
		Main.instance.DisplayMemo (memo, pic);
        }
}
