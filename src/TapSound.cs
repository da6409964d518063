using UnityEngine;

public class TapSound : MonoBehaviour {
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	void OnMouseUpAsButton () {
    	if(!Main.instance.CanTapObjects()) {
    		return;
    	}
		audio.Play();
	}
}
