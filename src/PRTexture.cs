using UnityEngine;

public class PRTexture : MonoBehaviour {

	private string	TargetURL;

	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
	}
	public void SetTexture (Texture2D tex) {
		guiTexture.texture = tex;
		// Y is scaled by screen width over image width; X stays 1.
		float scale = (float)Screen.width / tex.width;
		transform.localScale = new Vector3(1,scale,1);
	}
	public void SetURL (string url) {
		TargetURL = url;
	}
	
	void OnMouseUpAsButton () {
		// Only an empty URL is skipped.
		if(TargetURL == string.Empty) { return; }
		Application.OpenURL(TargetURL);
	}
}
