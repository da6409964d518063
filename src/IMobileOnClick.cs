using UnityEngine;
using System.Collections;

public class IMobileOnClick : MonoBehaviour {

	private const string PUBLISHER = "YOUR_PUBLISHER_ID"; //パブリッシャーID
    // メディアID
    private const string MEDIA_A = "YOUR_ANDROID_MEDIA_ID"; // Android
    private const string MEDIA_I = "YOUR_IOS_MEDIA_ID"; // iOS

    // 板ID
    private const string SPOT_A = "YOUR_ANDROID_SPOT_ID"; // Android
    private const string SPOT_I = "YOUR_IOS_SPOT_ID"; // iOS

    private bool showing = false;

	/// <summary>
	/// Registration uses the Android IDs regardless of platform.
	/// </summary>
	void Awake ()
	{
		IMobileSdkAdsUnityPlugin.register(PUBLISHER, MEDIA_A, SPOT_A);
		IMobileSdkAdsUnityPlugin.start (SPOT_A);
	}

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		// show is called every frame during the 2 s window after a tap.
		if(showing) {
			IMobileSdkAdsUnityPlugin.show(SPOT_A);
		}
	}
	void OnClick() {
		// Further taps are ignored until the 2 s wait resets showing.
		if(showing) { return; }
		showing = true;
		StartCoroutine(WaitForEnd());
	}
	IEnumerator WaitForEnd() {
		yield return new WaitForSeconds(2f);
		showing = false;
	}
}
