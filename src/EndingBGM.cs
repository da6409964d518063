using UnityEngine;

public class EndingBGM : MonoBehaviour {
	// Use this for initialization
	void Start () {
		AudioClip ac = null;
		// Ending 2 gets its own track; any other value falls back to ed1.
		switch(UserData.instance.data.WatchingEnding) {
		case 2:
			ac = Resources.Load<AudioClip>("ed2");
			break;
		case 1: default:
			ac = Resources.Load<AudioClip>("ed1");
			break;
		}
		audio.clip = ac;
		audio.Play();
		
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
