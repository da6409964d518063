using UnityEngine;

public class LastNumVal : MonoBehaviour {
	// Use this for initialization
	void Start () {
		// Shows 6 minus the current scene id, e.g. id 2 shows 4.
		GetComponent<UILabel>().text = ((6-UserData.instance.NowDeadscene().id).ToString());
		
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
