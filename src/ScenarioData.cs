/*
 * Each ScenarioData is one scene row of a JSON-loaded master table. UserData reads waitsec for the
 * scene timer, last to start the ending, and branched == 2 to find the branch target.
 */
using UnityEngine;
using System.Linq;
using LitJson;

public class ScenarioData
{
	public static ScenarioData[] Masters;
	public int id;
	public string index;//分岐タグ
	public string title;//シーンの全てのテキストデータ収録辞書へのタグ
	public int scenetype;//12:ステータスだけ 0～11:全ステータスにチェック
	public int waitsec;//待機時間
	public bool branching;//分岐元かどうか（trueなら、次のシーンを飛ばして分岐元を読む。分岐元がなければ次のシーンを読む）
	public int branched;//分岐であるかどうか（分岐元シーンで読まれれば、そのシーンでは次のシーンを飛ばして分岐元を読む）（2なら、分岐元で読む分岐シーンにする）
	public bool last;//最後のシーンか（次のIDを読んで、勝手に次のシーンの参照ページを始めないように）
	public int bgm;
	public int x;
	public int y;
	public ScenarioData()
	{
	}


	public static void LoadMasters()
	{
		if(Masters != null) return;
		TextAsset textAsset = Resources.Load<TextAsset>("Data/ScenarioData");
		Masters = JsonMapper.ToObject<ScenarioData[]>(textAsset.text);
	}
	public static ScenarioData MasterByID(int id)
	{
		// Returns null when no row has this id, and ProgressScenario then leaves the current scene
		// unchanged.
		return Masters.Where(m => m.id == id).FirstOrDefault();
	}
}
