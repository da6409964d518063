// Stand-ins for the outside services (not rebuilt): sharing, the ad SDK and the push notification
// plug-ins. Each prints what it is asked; a scheduled notice that comes due is delivered.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public static class SocialConnector
{
	public static void Share(string text, string url) { Console.WriteLine("share " + text + " " + url); }
}

public static class IMobileSdkAdsUnityPlugin
{
	public static void register(string publisherId, string mediaId, string spotId) { Console.WriteLine("ad register " + publisherId + " " + mediaId + " " + spotId); }
	public static void start(string spotId) { Console.WriteLine("ad start " + spotId); }
	public static void show(string spotId) { Console.WriteLine("ad show " + spotId); }
}

public class PushNotificationsAndroid : MonoBehaviour
{
	readonly List<KeyValuePair<float, string>> scheduled = new List<KeyValuePair<float, string>>();

	public void setMultiNotificationMode() { Console.WriteLine("notification mode multi"); }
	public void scheduleLocalNotification(string text, int seconds, string label)
	{
		scheduled.Add(new KeyValuePair<float, string>(Time.time + seconds, text));
		Console.WriteLine("notification scheduled " + label + " in " + seconds + " s: " + text);
	}
	public void clearLocalNotifications()
	{
		scheduled.Clear();
		Console.WriteLine("notification cleared");
	}
	/// <summary>
	/// A notice that comes due is shown and its text sent to this object.
	/// </summary>
	void Update()
	{
		foreach (KeyValuePair<float, string> due in scheduled.Where(n => n.Key <= Time.time).ToArray()) {
			scheduled.Remove(due);
			Console.WriteLine("notification " + due.Value);
			SendMessage("onPushNotificationsReceived", due.Value);
		}
	}
}

public class PushNotificationsIOS : MonoBehaviour { }
