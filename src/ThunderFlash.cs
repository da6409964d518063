/*
 * Loops a lightning effect: the light stays off for 1 to 10 s, flashes for 0.2 s, then acLight
 * plays 1 to 2 s later, followed by another 1 to 2 s pause.
 */
using UnityEngine;
using System.Collections;

public class ThunderFlash : MonoBehaviour {
	public AudioClip acLight;
	// Use this for initialization
	void Start () {
	
	}
	/// <summary>
	/// Each enable starts a new Lightning loop.
	/// </summary>
	void OnEnable () {
	StartCoroutine(Lightning());
	}
	
	IEnumerator Lightning () {
		while(true) {
			light.enabled = false;
			yield return new WaitForSeconds(Random.Range(1f, 10f));
			light.enabled = true;
			yield return new WaitForSeconds(0.2f);
			light.enabled = false;
			yield return new WaitForSeconds(Random.Range(1f, 2f));
			AudioSource.PlayClipAtPoint(acLight, Main.instance.MainCamera.transform.position);
			yield return new WaitForSeconds(Random.Range(1f, 2f));
			
		}
	}

	void Update () {
	}
}
