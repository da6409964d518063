/*
 * On a permitted tap, plays a sound and scales targetp to 2 on x and z over 3 s, then back to 1.
 * pushed blocks taps for the whole 7 s run.
 */
using UnityEngine;
using System.Collections;

public class TapEnlarge : MonoBehaviour {
	
	public GameObject targetp;
	public GameObject targetc;
	
	static AudioClip tapSound;
	
	private bool pushed = false;
	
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
		if(pushed) { return; }
		pushed = true;
		
		// Static clip, loaded once and shared by every instance.
		if(tapSound == null) {
			tapSound = Resources.Load<AudioClip>("limp");
		}
		if(tapSound == null) {
			return;
		}
		AudioSource.PlayClipAtPoint(tapSound, Main.instance.MainCamera.transform.position);
		
		StartCoroutine(EnlargeAnime());
	}
	
	IEnumerator EnlargeAnime() {
		
		iTween.ScaleTo(targetp, iTween.Hash(
			"x", 2,
			"z", 2,
			"time", 3,
			"easetype", iTween.EaseType.linear
				));
			
		// 4 s covers the 3 s grow plus a 1 s hold at full size.
		yield return new WaitForSeconds(4f);
		
		iTween.ScaleTo(targetp, iTween.Hash(
			"x", 1,
			"z", 1,
			"time", 3,
			"easetype", iTween.EaseType.linear
				));
		
		
		yield return new WaitForSeconds(3f);
		
		pushed = false;
	}
}
