/*
 * Lazily works out, once, whether the app runs on an Android device whose Build.MANUFACTURER is
 * "Amazon", and caches that and the platform in static fields.
 */
using UnityEngine;

public class DeviceHelper : ScriptableObject {
	public static RuntimePlatform _platform ;
	public static bool _isKindle;
	public static bool _init = false;

	public static void init() {
		if(_init) { return; }
		_init = true;
		_platform = UnityEngine.Application.platform;

		if(_platform == RuntimePlatform.Android) {
			string manufacturer = new AndroidJavaClass("android.os.Build").GetStatic<string>("MANUFACTURER");
			_isKindle = (manufacturer == "Amazon");
		}
	}
	public static bool IsKindle {
		get {
			init();
			return _isKindle;
		}
	}

	/// <summary>
	/// Returns "Kindle" for those devices, otherwise the platform enum name, such as "Android".
	/// </summary>
	public static string PlatformString {
		get {
			if(IsKindle) { return "Kindle"; }
			return UnityEngine.Application.platform.ToString();
		}
	}
}
