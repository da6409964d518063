/*
 * Hides target at Start, shows it StartTime seconds later and hides it at EndTime, both measured
 * from Start.
 */
using UnityEngine;
using System.Collections;

public class ViewBySec : MonoBehaviour {
	public GameObject target;
	public float StartTime;
	public float EndTime;
	
	// Use this for initialization
	void Start () {
		SetState(false);
		StartCoroutine(ShowView());
	}
	
	IEnumerator ShowView () {
		yield return new WaitForSeconds(StartTime);
		
		SetState(true);
		
		// Waits the difference: StartTime 2 and EndTime 5 give 3 s visible.
		yield return new WaitForSeconds(EndTime - StartTime);
		
		SetState(false);
		
	}
	void SetState(bool val) {
		target.SetActive(val);
	}
	void Update () {
	
	}
}
