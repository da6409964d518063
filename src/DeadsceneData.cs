/*
 * Loads the deadscene master table once from a bundled JSON resource and finds entries by id;
 * UserData picks the current entry by scene.
 */
using UnityEngine;
using System.Linq;
using LitJson;

public class DeadsceneData
{
	public static DeadsceneData[] Masters;
	public int id;
	public string title;//タイトル
	public string body;//本文
	public int scene;//出現シーン（強制的に最終シーン）
	public DeadsceneData()
	{
	}


	public static void LoadMasters()
	{
		if(Masters != null) return;
		TextAsset textAsset = Resources.Load<TextAsset>("Data/DeadsceneData");
		Masters = JsonMapper.ToObject<DeadsceneData[]>(textAsset.text);
	}
	public static DeadsceneData MasterByID(int id)
	{
		// Returns null when no entry has this id, and the first match if ids repeat.
		return Masters.Where(m => m.id == id).FirstOrDefault();
	}
}
