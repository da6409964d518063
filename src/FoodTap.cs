using UnityEngine;

public class FoodTap : MonoBehaviour {
	
	static AudioClip s;
	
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
		if(s == null) {
			s = Resources.Load<AudioClip>("foodtap");
		}
		if(s == null) {
			return;
		}
		AudioSource.PlayClipAtPoint(s, Main.instance.MainCamera.transform.position);
		GameObject.Destroy(gameObject);
	}
}
