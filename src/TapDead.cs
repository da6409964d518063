using UnityEngine;

public class TapDead : MonoBehaviour {
	
	public GameObject target;
	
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
		// Only activates the target; nothing here hides it again.
		target.SetActive(true);
	}
}
