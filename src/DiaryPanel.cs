/*
 * Diary viewer window: it hides the base interface, shows the current diary entry from UserData,
 * and pages between entries, greying out a button when there is nowhere to go.
 */
using UnityEngine;
using System.Collections;

public class DiaryPanel : MonoBehaviour {

	public UITexture texture1;
	public UITexture texture2;
	public UIButton buttonPrev;
	public UIButton buttonNext;
	public AudioClip acPage;
	
	DiaryData Watching;
    public static bool Fadein = false;
	// Use this for initialization
	void Start () {
		Main.instance.SetActiveBaseIF(false);
		
		Watching = UserData.instance.NowDiary();
		SetPage(Watching);
	}
	void OnEnable () {
		Watching = UserData.instance.NowDiary();
		SetPage(Watching);
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	/// <summary>
	/// Clearing OpenDiary lets SelectTarget.CloseWindow act again.
	/// </summary>
	public void CloseWindow() {
		GameObject.Destroy(this.gameObject);
		Main.instance.SetActiveBaseIF(true);
		Main.instance.PlayCloseSound();
		Main.instance.OpenDiary = false;
	}
	public void PagePrev () {
		var w = Watching.GetPrev();
		if(w != null) {
			SetPage(w);
		}
	}
	public void PageNext () {
		var w = Watching.GetNext();
		if(w != null) {
			SetPage(w);
		}
	}
	public void SetPage(DiaryData d) {
		AudioSource.PlayClipAtPoint(acPage, Main.instance.MainCamera.transform.position);
		
		Watching = d;
		// Prev needs only a previous entry; Next also requires the next entry's IsEnable to be
		// true.
		buttonPrev.isEnabled = Watching.GetPrev() != null;
		buttonNext.isEnabled = Watching.GetNext() != null && Watching.GetNext().IsEnable();
		
		buttonPrev.defaultColor = buttonPrev.isEnabled ? Color.white : Color.grey;
		buttonNext.defaultColor = buttonNext.isEnabled ? Color.white : Color.grey;
		
		SetImage();
	}
	public void SetImage() {
		// Loads Diary/<id>a and Diary/<id>b; if either is missing, the texture keeps whatever
		// image it had before.
		var targeta = Resources.Load<Texture>("Diary/"+Watching.id+"a");
		if(targeta != null) {
			texture1.mainTexture = targeta;
		}
		
		var targetb = Resources.Load<Texture>("Diary/"+Watching.id+"b");
		if(targetb != null) {
			texture2.mainTexture = targetb;			
		}
		
		// The first image shows when the entry IsEnable, the second only when it IsFull.
		texture1.enabled = Watching.IsEnable();
		texture2.enabled = Watching.IsFull();
		
		// Fadein is a static one-shot flag: FadeInAction clears it at once, so only the next
		// SetPage after it is raised fades in.
		if(Fadein) {
			StartCoroutine(FadeInAction());
		}

	}
	/// <summary>
	/// Starts fully transparent black; fi drops by 0.01 every 0.01 s or more, so about 100 steps.
	/// At fi = 0.75 the colour is (0.25, 0.25, 0.25, 0.25), ending near opaque white.
	/// </summary>
	IEnumerator FadeInAction() {
    	Fadein = false;		
		float fi = 1f;
    	texture1.color = texture2.color = new Color(0f, 0f, 0f, 0f);
		while(fi > 0f) {
			texture1.color = texture2.color = new Color(1f-fi, 1f-fi, 1f-fi, 1f-fi);
			fi -= 0.01f;
			yield return new WaitForSeconds(.01f);
		}
	}
}
