/*
 * Sets a fullscreen resolution of height scale with the width kept to aspect: 1920x1080 with scale
 * 720 gives 1280x720.
 */
using UnityEngine;
public class ApplicationInitiater : MonoBehaviour {
	public int scale; // 解像度決め打ち用

	void Start () 
	{
		ScaleScreen();
	}

	void ScaleScreen()
	{
		float rate = (float)scale / Screen.height;

		int width = Mathf.RoundToInt(Screen.width * rate);
		
		Screen.SetResolution(width, scale, true); // 画面の解像度設定
		
	}
	
	void Update () 
	{

	}

}
