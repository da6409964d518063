using UnityEngine;

public class PrefabAutoLoad : MonoBehaviour {
	public GameObject target;
	// Use this for initialization
	void Start () {
	
	}   

	/// <summary>
	/// Spawns a new child on every enable, so toggling the object repeatedly adds copies.
	/// </summary>
	void OnEnable() {
		GameObject o = GameObject.Instantiate(target) as GameObject;
		o.transform.parent = this.transform;
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
