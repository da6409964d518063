// Stand-in for the iTween plug-in: each call adds a tween to the object that runs for real each
// frame, with linear easing, and replaces a running tween of the same kind there.
using System.Collections;
using System.Linq;
using UnityEngine;

public class iTween : MonoBehaviour
{
	public enum LoopType { none, loop, pingPong }
	public enum EaseType { linear, easeOutQuad, easeInOutCubic }

	string kind;
	Hashtable args;
	Vector3 from, to, start;
	float time, elapsed;
	LoopType loop;

	public static Hashtable Hash(params object[] args)
	{
		Hashtable h = new Hashtable();
		for (int i = 0; i + 1 < args.Length; i += 2) {
			h[args[i]] = args[i + 1];
		}
		return h;
	}

	public static void RotateTo(GameObject target, Hashtable args)
	{
		Vector3 e = target.transform.localEulerAngles;
		Launch(target, "rotate", args, new Vector3(Mathf.DeltaAngle(0, e.x), Mathf.DeltaAngle(0, e.y), Mathf.DeltaAngle(0, e.z)));
	}
	public static void MoveTo(GameObject target, Hashtable args) { Launch(target, "move", args, target.transform.localPosition); }
	public static void ScaleTo(GameObject target, Hashtable args) { Launch(target, "scale", args, target.transform.localScale); }
	/// <summary>
	/// Swells the scale by x, y, z and back.
	/// </summary>
	public static void PunchScale(GameObject target, Hashtable args) { Launch(target, "punch", args, Vector3.zero).start = target.transform.localScale; }
	/// <summary>
	/// Shakes the position by up to x, y, z, less and less, back to where it was.
	/// </summary>
	public static void ShakePosition(GameObject target, Hashtable args) { Launch(target, "shake", args, Vector3.zero).start = target.transform.localPosition; }
	/// <summary>
	/// Sends onupdate, with the value going from "from" to "to", to onupdatetarget each frame.
	/// </summary>
	public static void ValueTo(GameObject target, Hashtable args)
	{
		iTween t = Launch(target, "value", args, new Vector3(Number(args["from"]), 0, 0));
		t.to = new Vector3(Number(args["to"]), 0, 0);
	}
	public static void Stop(GameObject target) { End(target, null); }

	/// <summary>
	/// Ends the tweens of that kind on the object, or all of them for null, before their next frame.
	/// </summary>
	static void End(GameObject target, string kind)
	{
		foreach (iTween t in target.components.OfType<iTween>().Where(t => kind == null || t.kind == kind).ToArray()) {
			t.enabled = false;
			Destroy(t);
		}
	}

	static iTween Launch(GameObject target, string kind, Hashtable args, Vector3 from)
	{
		End(target, kind);
		iTween tween = target.AddComponent<iTween>();
		tween.kind = kind;
		tween.args = args;
		tween.from = from;
		tween.to = new Vector3(Part(args, "x", from.x), Part(args, "y", from.y), Part(args, "z", from.z));
		tween.time = Part(args, "time", 1);
		tween.loop = args.ContainsKey("looptype") ? (LoopType)args["looptype"] : LoopType.none;
		return tween;
	}
	static float Part(Hashtable args, string key, float otherwise) { return args.ContainsKey(key) ? Number(args[key]) : otherwise; }
	static float Number(object value) { return System.Convert.ToSingle(value); }

	void Update()
	{
		elapsed += Time.deltaTime;
		float p = elapsed / time;
		if (loop == LoopType.loop) {
			p %= 1;
		} else if (loop == LoopType.pingPong) {
			p %= 2;
			p = p > 1 ? 2 - p : p;
		} else {
			p = Mathf.Clamp01(p);
		}
		Vector3 v = Vector3.Lerp(from, to, p);
		switch (kind) {
		case "rotate":
			transform.localRotation = Quaternion.Euler(v);
			break;
		case "move":
			transform.localPosition = v;
			break;
		case "scale":
			transform.localScale = v;
			break;
		case "punch":
			transform.localScale = start + to * Mathf.Sin(p * Mathf.PI);
			break;
		case "shake":
			transform.localPosition = start + new Vector3(to.x * Random.Range(-1f, 1f), to.y * Random.Range(-1f, 1f), to.z * Random.Range(-1f, 1f)) * (1 - p);
			break;
		case "value":
			((GameObject)(args["onupdatetarget"] ?? gameObject)).SendMessage((string)args["onupdate"], v.x);
			break;
		}
		if (loop == LoopType.none && elapsed >= time) {
			enabled = false;
			Destroy(this);
		}
	}
}
