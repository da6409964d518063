using UnityEngine;

public class EndingDiary : MonoBehaviour {
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	public void OnClickReturn() {
		
		// Ending 2 continues to another scene; everything else clears progress and returns to the
		// main scene.
		switch(UserData.instance.data.WatchingEnding) {
		case 2:
			Application.LoadLevel("ending1b");
			break;
		case 1: default:
			UserData.instance.ClearGame();
			Application.LoadLevel("main");
			break;
		}
	}
}
