/*
 * Holds diary master entries, loaded once from a JSON resource, and checks each entry against the
 * player's current scene in UserData. It reports whether the entry is listed, whether it is fully
 * open, which body text to show, and which entries are next to it by id.
 */
using UnityEngine;
using System.Linq;
using LitJson;

public class DiaryData
{
	public static DiaryData[] Masters;
	public int id;
	public string title;//目次に表示される名前
	public string body_before;//シーンを見る前の文面
	public string body_after;//シーンが終わった時の文面
	public int scene;//出現シーン（目次項目が見える）
	public int scene_full;//フルシーン（目次項目が開く。前のシーンが素通し、最終ならエンディング）
	public DiaryData()
	{
	}


	public static void LoadMasters()
	{
		if(Masters != null) return;
		TextAsset textAsset = Resources.Load<TextAsset>("Data/DiaryData");
		Masters = JsonMapper.ToObject<DiaryData[]>(textAsset.text);
	}
	public static DiaryData MasterByID(int id)
	{
		return Masters.Where(m => m.id == id).FirstOrDefault();
	}
	public string BodyText(int now){
		// Example: with scene_full 5, now 5 gives body_after and now 4 gives body_before.
		if(now >= scene_full)return body_after;
		return body_before;
	}
	public bool IsFull(){
		return UserData.instance.data.scene >= scene_full;
	}
	public bool IsEnable(){
		return UserData.instance.data.scene >= scene;
	}
	public DiaryData GetPrev(){
		// Neighbours are found in id order, not array order, and the result is null at either end.
		return Masters.Where(m => m.id < id).OrderBy(m => m.id).LastOrDefault();
	}
	public DiaryData GetNext(){
		return Masters.Where(m => m.id > id).OrderBy(m => m.id).FirstOrDefault();
	}
}
