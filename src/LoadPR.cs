/*
 * Fetches a table from DataURL and an image from ImageURL in parallel coroutines. When both have
 * arrived, it hands them to the PRTexture on target and shows target and blackback.
 */
using UnityEngine;
using System.Collections;

[ExecuteInEditMode]
public class LoadPR : MonoBehaviour {

	public GUITexture	target;
	public GUITexture	blackback;
	public string		DataURL;
	public string		ImageURL;

	//data
	private string		linkURL;
	//tex
	private Texture2D	tex;

	private	bool			DataLoaded = false;
	private bool			ImageLoaded = false;

	void Awake()
	{
		StartCoroutine(LoadData());
		StartCoroutine (LoadImage());
	}

	IEnumerator LoadData () {

		WWW w = new WWW (DataURL);
		yield return w;

		Hashtable LoadedData = HashtableHelper.ParseStrToTable(w.text, '}', '{');
		// The link is the table value keyed by the platform name, e.g. "Android"; an empty result
		// leaves DataLoaded false, so nothing is shown.
		linkURL = LoadedData.Contains(Application.platform.ToString()) ?(string)LoadedData[Application.platform.ToString()] : string.Empty;
		if(linkURL != string.Empty) {
			DataLoaded = true;
		}
		// Both coroutines call OpenLink, so whichever finishes second shows the banner.
		OpenLink();

	}

	IEnumerator LoadImage () {
		
		WWW w = new WWW (ImageURL);
		yield return w;
		tex = w.texture;
		ImageLoaded = true;
		OpenLink();
	}

	void OpenLink() {
		if(DataLoaded && ImageLoaded) {
			var prTexture = target.GetComponent<PRTexture>();
			prTexture.SetTexture(tex);
			prTexture.SetURL(linkURL);
			
			target.enabled = blackback.enabled = true;
		}
	}
	
	void Start () {

	}
	
	// Update is called once per frame
	void Update () {

	}
}
