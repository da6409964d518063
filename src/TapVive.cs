/*
 * On a permitted tap, shakes target vertically by 0.05 for half a second, vibrates the device and
 * plays a sound at 0.3 volume.
 */
using UnityEngine;

public class TapVive : MonoBehaviour {
	
	public GameObject target;
	
	static AudioClip tapSound;
	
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
		iTween.ShakePosition(target, iTween.Hash(
			"y", .05f,
			"time", .5f
				));
		Handheld.Vibrate();
		
		// Loaded once into a static; if missing, the shake and vibration have still happened.
		if(tapSound == null) {
			tapSound = Resources.Load<AudioClip>("blooded");
		}
		if(tapSound == null) {
			return;
		}
		AudioSource.PlayClipAtPoint(tapSound, Main.instance.MainCamera.transform.position, .3f);
	}
}
