/*
 * On click, opens the url paired by index with the first entry in platform that matches, or
 * urlOther when none matches.
 */
using UnityEngine;

public class OpenURLOnClick : MonoBehaviour {

	public RuntimePlatform[] platform;
	/// <summary>
	/// Must hold at least as many entries as platform.
	/// </summary>
	public string[] url;
	public string urlOther;
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	void OpenURL( string url ) {
		Application.OpenURL(url);
	}
	void OnClick() {
		OpenURL(GetURL());
	}
	string GetURL() {
		for (int i=0; i<platform.Length; i++) {
			RuntimePlatform pl = platform[i];
			if( Application.platform ==  pl) {
				return url[i];
			}
		}
		return urlOther;
	}

}
