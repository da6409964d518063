using UnityEngine;

public class PampkinLamp : MonoBehaviour {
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
		
		// Toggles the Light on this object; needs a Light component.
		light.enabled = !light.enabled;
		Main.instance.PlaySelectSound();
	}
}
