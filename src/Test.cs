using UnityEngine;

public class Test : MonoBehaviour {
	public GameObject target;
	// Use this for initialization
	void Start () {
		// Makes five copies of target at its local position under this object.
		for(int i = 0; i < 5; i++) {
		GameObject o = GameObject.Instantiate(target, target.transform.localPosition, Quaternion.identity) as GameObject;
		o.transform.parent = this.transform;
		}
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
