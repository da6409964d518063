/*
 * Unity component that publishes itself through the static Instance set in Awake and drives the
 * Android push plugin. It schedules a local notification when the app is paused and clears all of
 * them when it resumes.
 */
using UnityEngine;

public class NotificationHelper : MonoBehaviour {
	public static NotificationHelper Instance;
    public PushNotificationsAndroid PluginAndroid;
    public PushNotificationsIOS PluginIOs;
	void Awake(){
		Instance = this;
	}

	void Start () {
    }

	public void ScheduleLocalNotification(string text, int sec, string label) {
		PluginAndroid.setMultiNotificationMode();
        PluginAndroid.scheduleLocalNotification(text, sec, label);
    }

	public void CancelAllLocalNotifications() {
		PluginAndroid.clearLocalNotifications();
    }

	void OnApplicationPause(bool pause){
		if(pause){
			ScheduleLocalNotification("test" , 10 , "aaa");
		}else{
			CancelAllLocalNotifications();
		}
	}

	private string guistr = "no string.";

	/// <summary>
	/// The received payload replaces the default text, which OnGUI draws as a label on every GUI
	/// pass.
	/// </summary>
	private void onPushNotificationsReceived(string payload) {
		guistr = payload;
	}

	void OnGUI(){
		GUILayout.Label(guistr);
 	}
}
