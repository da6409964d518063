/*
 * Waits StartTime seconds after Start, then sets Main.instance.endingFlg to true once.
 */
using UnityEngine;
using System.Collections;

public class MainFadeout : MonoBehaviour {

	public float StartTime;
	
	// Use this for initialization
	void Start () {
		StartCoroutine(StartFade());
	}
	
	IEnumerator StartFade () {
		yield return new WaitForSeconds(StartTime);
		Main.instance.endingFlg = true;
	}
	void Update () {
	
	}
}
