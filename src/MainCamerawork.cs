using UnityEngine;
using System.Collections;

public class MainCamerawork : MonoBehaviour {

	float targetZ = 0f;

	// Use this for initialization
	void Start () {
		StartCoroutine(UpdateTenthSec());
	}

	
	// Update is called once per frame
	void Update () {
	}
	/// <summary>
	/// Rotates slowly toward minus the scene number, 0.01 degrees every 0.1 s.
	/// </summary>
	IEnumerator UpdateTenthSec() {
		while(true) {
			targetZ = -UserData.instance.data.scene;

			Debug.Log("targetZ" + targetZ);
			Debug.Log("transform.localRotation.z" + transform.localRotation.z);

			// Compares the signed z angle in degrees with the target.
			if(Mathf.DeltaAngle(0f, transform.localEulerAngles.z) >targetZ) {
				transform.Rotate(0, 0, -.01f);
			}
			
			yield return new WaitForSeconds(0.1f);
		}
	}


}
