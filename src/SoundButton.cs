using UnityEngine;

public class SoundButton : MonoBehaviour {
	public BGMOnOffLabel label;
	
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	/// <summary>
	/// Main's state changes first so the label reads the new value.
	/// </summary>
	void OnClick() {
		Main.instance.SetBGMSEOnOff();
		label.SetOnOff();
	}
}
