using UnityEngine;

/// <summary>
/// Empty base component.
/// </summary>
public class TimingObjectBase : MonoBehaviour {
	
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
