using UnityEngine;
using System.Linq;

public class maintest : MonoBehaviour {

	string index = string.Empty;
	string num = "0";
	string ending = "1";
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	/// <summary>
	/// Start screen for jumping straight to a given scene, ending and clear count.
	/// </summary>
	void OnGUI () {
		index = GUILayout.TextField(index);
		num = GUILayout.TextField(num);
		ending = GUILayout.TextField(ending);

		if(GUILayout.Button("Enter")) {
			var scenario = ScenarioData.Masters.Where(m => m.index == index).FirstOrDefault();
			// An unmatched index, or non-numeric input that int.Parse throws on, changes nothing.
			if(scenario == null) { return; }
			int endingNo = int.Parse(ending);
			int count = int.Parse(num);
			UserData.instance.data.scene = scenario.id;
			UserData.instance.data.WatchingEnding = endingNo;
			// Needs the scene set first so NowScenario returns the chosen entry.
			UserData.instance.data.sceneend = TimeHelper.TickSec() + UserData.instance.NowScenario().waitsec;
			UserData.instance.data.clearcnt = count;
			
			Application.LoadLevel("main");
		}
	}
}
