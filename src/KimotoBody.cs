/*
 * Sways the object about x in an endless iTween ping-pong. A tap, when Main allows taps, swings it
 * to 16 and plays a sound. It then runs a timed sequence back to the sway.
 */
using UnityEngine;
using System.Collections;

public class KimotoBody : MonoBehaviour {
	
	bool pushed = false;
	
	static AudioClip tapSound;
	
	private float maxwidth = 0.1f; //首を横に振る際の左右の最大強度
	
	/// <summary>
	/// Tween toward x = 4 over 3 s, looping back and forth.
	/// </summary>
	void Start () {
		iTween.RotateTo(gameObject, iTween.Hash(
			"x", 4,
			"time", 3,
			"looptype", iTween.LoopType.pingPong,
			"easetype", iTween.EaseType.easeInOutCubic
				));
	}
	
	void Update () {
	}
	
	void OnMouseUpAsButton() {
    	if(!Main.instance.CanTapObjects()) {
    		return;
    	}
		// pushed blocks further taps until ReturnMove finishes, 18 s later (six 3 s waits).
		if(pushed) { return; }
		pushed = true;
		
		iTween.RotateTo(gameObject, iTween.Hash(
			"x", 16,
			"time", 3,
			"easetype", iTween.EaseType.linear
				));
		
		if(tapSound == null) {
			tapSound = Resources.Load<AudioClip>("hanged");
		}
		if(tapSound == null) {
			return;
		}
		// Played at half volume at the camera's position.
		AudioSource.PlayClipAtPoint(tapSound, Main.instance.MainCamera.transform.position, 0.5f);
		
		StartCoroutine(ReturnMove());
	}
	
	/// <summary>
	/// Each step waits 3 s, the length of the previous tween, then rotates to the next x: -8, 6, 0,
	/// 4, 3, and finally restarts the 4-degree ping-pong.
	/// </summary>
	IEnumerator ReturnMove() {
		yield return new WaitForSeconds(3f);
		iTween.RotateTo(gameObject, iTween.Hash(
			"x", -8,
			"time", 3,
			"easetype", iTween.EaseType.easeInOutCubic
				));
		yield return new WaitForSeconds(3f);
		iTween.RotateTo(gameObject, iTween.Hash(
			"x", 6,
			"time", 3,
			"easetype", iTween.EaseType.easeInOutCubic
				));
		yield return new WaitForSeconds(3f);
		iTween.RotateTo(gameObject, iTween.Hash(
			"x", 0,
			"time", 3,
			"easetype", iTween.EaseType.easeInOutCubic
				));
		yield return new WaitForSeconds(3f);
		iTween.RotateTo(gameObject, iTween.Hash(
			"x", 4,
			"time", 3,
			"easetype", iTween.EaseType.easeInOutCubic
				));
		yield return new WaitForSeconds(3f);
		iTween.RotateTo(gameObject, iTween.Hash(
			"x", 3,
			"time", 3,
			"easetype", iTween.EaseType.easeInOutCubic
				));
		yield return new WaitForSeconds(3f);
		iTween.RotateTo(gameObject, iTween.Hash(
			"x", 4,
			"time", 3,
			"looptype", iTween.LoopType.pingPong,
			"easetype", iTween.EaseType.easeInOutCubic
				));
		pushed = false;
	}
}
