// Stand-in for the NGUI plug-in: the widgets, tweens, helpers and button messages that the game's
// scripts and views use.
using UnityEngine;

public class UIWidget : MonoBehaviour
{
	public Color color = Color.white;
	protected string Alpha() { return color.a < 1 ? string.Format(" alpha {0:0.##}", color.a) : ""; }
}

public class UILabel : UIWidget
{
	public string text = string.Empty;
	internal override string State() { return "label \"" + text.Replace("\n", "\\n") + "\"" + Alpha(); }
}

public class UITexture : UIWidget
{
	public Texture mainTexture;
	internal override string State() { return "texture " + (mainTexture == null ? "none" : mainTexture.name) + (enabled ? "" : " hidden") + Alpha(); }
}

public class UIButton : MonoBehaviour
{
	public bool isEnabled = true;
	public Color defaultColor = Color.white;
	internal override string State() { return isEnabled ? "button on" : "button off"; }
}

public class UISlider : MonoBehaviour
{
	public float value;
	internal override string State() { return string.Format("slider {0:0.##}", value); }
}

/// <summary>
/// While enabled, fades the widget on its object from one alpha to another over duration.
/// </summary>
public class TweenAlpha : MonoBehaviour
{
	public float from = 1, to = 0, duration = 1;
	float elapsed;
	void Update()
	{
		elapsed += Time.deltaTime;
		UIWidget w = GetComponent<UIWidget>();
		if (w != null) {
			w.color = new Color(w.color.r, w.color.g, w.color.b, Mathf.Lerp(from, to, elapsed / duration));
		}
	}
}

/// <summary>
/// While enabled, turns its object from one rotation to another over duration, again and again.
/// </summary>
public class TweenRotation : MonoBehaviour
{
	public Vector3 from, to = new Vector3(0, 0, -360);
	public float duration = 1;
	float elapsed;
	void Update()
	{
		elapsed += Time.deltaTime;
		transform.localRotation = Quaternion.Euler(Vector3.Lerp(from, to, elapsed % duration / duration));
	}
}

public static class NGUITools
{
	public static float soundVolume = 1;

	/// <summary>
	/// A copy of prefab under parent, at local zero.
	/// </summary>
	public static GameObject AddChild(GameObject parent, GameObject prefab)
	{
		GameObject go = (GameObject)Object.Instantiate(prefab);
		go.transform.parent = parent.transform;
		go.transform.localPosition = Vector3.zero;
		go.transform.localRotation = Quaternion.identity;
		go.transform.localScale = Vector3.one;
		return go;
	}
}

/// <summary>
/// On a click, sends functionName to target (this object when empty), unless this object's UIButton
/// is disabled.
/// </summary>
public class UIButtonMessage : MonoBehaviour
{
	public GameObject target;
	public string functionName;
	void OnClick()
	{
		UIButton button = GetComponent<UIButton>();
		if (button != null && !button.isEnabled) {
			return;
		}
		(target ?? gameObject).SendMessage(functionName);
	}
}
