using UnityEngine;

public class FoodTap : MonoBehaviour {
	
	static AudioClip tapSound;
	
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	void OnMouseUpAsButton() {
    	if(!Main.instance.CanTapObjects()) {
    		return;
    	}
		// Clip is loaded once and shared by all instances; a missing clip leaves the object
		// intact.
		if(tapSound == null) {
			tapSound = Resources.Load<AudioClip>("foodtap");
		}
		if(tapSound == null) {
			return;
		}
		AudioSource.PlayClipAtPoint(tapSound, Main.instance.MainCamera.transform.position);
		GameObject.Destroy(gameObject);
	}
}
