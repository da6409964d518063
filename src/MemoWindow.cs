/*
 * Memo popup filled from the static LastMemo and pic set before it opens; it hides the base
 * interface while open and restores it on close.
 */
using UnityEngine;

public class MemoWindow : MonoBehaviour {
	
	public static string LastMemo = string.Empty;
	public static Texture pic;
	public UILabel target;
	public UITexture tex;
	
	// Use this for initialization
	void Start () {
		Main.instance.SetActiveBaseIF(false);
		Main.instance.PlayPageSound();
		
		// Each ':' in the memo becomes a line break.
		target.text = LastMemo.Replace(":", "\n");
		// With pic null, the texture keeps its prefab image.
		if(pic != null) {
			tex.mainTexture = pic;
		}
		
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	public void CloseWindow() {
		GameObject.Destroy(this.gameObject);
		Main.instance.SetActiveBaseIF(true);
		Main.instance.PlayPageSound();
		Main.instance.OpenMemo = false;
	}
}
