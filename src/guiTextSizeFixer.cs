/*
 * Every frame, sets the GUIText font size in proportion to the screen height or width.
 */
using UnityEngine;

public class guiTextSizeFixer : MonoBehaviour
{
	public enum SIZEFIX{ 
		HEIGHT,
		WIDTH,
	}
	public SIZEFIX fixTo;
	public float sizePer160;
	
	void Start(){
		Resize();
	}

	void Update(){
		Resize();
	}
	
	void Resize(){
		if(guiText == null) {
			Debug.LogError("guiTextSizeFixer Error : No guiText exists.");
			return;
		}
		
		float size = fixTo == SIZEFIX.HEIGHT ? Screen.height : Screen.width;
		// E.g. height 800 with sizePer160 20 gives 800*20/160 = 100.
		size = size * sizePer160 / 160f;
		guiText.fontSize = Mathf.FloorToInt(size);
	}
}
