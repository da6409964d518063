/*
 * Loads scene Target on a button click, any screen click, or LoadTime seconds after Start. Every
 * trigger is ignored until AllowTime seconds have passed since Start.
 */
using UnityEngine;
using System.Collections;

public class LoadScene : MonoBehaviour {
	
	public string Target = "gamescene";
	public bool OnClickLoad = false;
	public bool OnScreenClickLoad = false;
	public bool OnTimeLoad = false;
	public float LoadTime = 0f;
	public float AllowTime = 2f;
	
	private float timer = 0;
	
	private bool allowed = false;
	
    void Start () {
    	if(AllowTime <= 0f) {
    		allowed = true;
    	}else {
			StartCoroutine(AllowWait());
    	}
    	
    	if(OnTimeLoad) {
    		StartCoroutine(OnTimer());
    	}
    }
    
	IEnumerator OnTimer () {
		yield return new WaitForSeconds(LoadTime);
		_LoadScene();
	}
	
	IEnumerator AllowWait () {
		yield return new WaitForSeconds(AllowTime);
		allowed = true;
	}
	void Update() {
		
		// Reacts to the raw left mouse button or touch anywhere, not just on this object.
		if( Input.GetMouseButtonDown(0) && OnScreenClickLoad ) {
				_LoadScene();
		}
    }
    
    void OnClick () {
    	if(OnClickLoad) {
				_LoadScene();
    	}
    }
    void OnMouseUpAsButton () {
    	if(OnClickLoad) {
				_LoadScene();
    	}
    }
	/// <summary>
	/// OnTimer fires only once, so with LoadTime 1 and AllowTime 2 the timed load is ignored.
	/// </summary>
	void _LoadScene() {
		if(allowed) {
			Application.LoadLevel(Target);
		}
	}
}
