using UnityEngine;

public class HeadForce : MonoBehaviour {
	
	public Vector3 force;
	
	// Use this for initialization
	void Start () {
		// Single impulse at spawn; needs a Rigidbody on the same object.
		rigidbody.AddForce(force, ForceMode.Impulse);
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
