/*
 * Keeps the player's progress in one lazily created StoredData and saves it as MessagePack bytes.
 * Those bytes go through a compressed, password-protected SaveIt file under the persistent data
 * path. Each scene is time-gated: sceneend is set to now plus the scene's waitsec, and
 * ProgressGauge reports how much of that wait has passed. ProgressScenario moves to the next or
 * branch scene, or saves and loads an ending level after the last one. ScenarioData masters must
 * be loaded before the constructor runs, because it reads the first scene's waitsec.
 */
using System;
using System.IO;
using UnityEngine;
using System.Linq;
using SaveIt;
using SaveIt.TableSerializer;

// デバイスのローカルストレージにデータを保存する
public class UserData {
	private static UserData singleton;
	public static UserData instance{
		get{
			if(singleton == null)singleton = new UserData();
			return singleton;
		}
	}
	public class StoredData
	{
		//共通バイナリデータ
		public string UniqueKey = string.Empty;//ユニークキー
		public string Name = string.Empty;//ユーザー名
		public bool BGMOn = false;
		public bool SEOn = false;
		public float BGMVolume;
		public float SEVolume;
		public long CreatedAt;//作成された時間
		public long ModifiedAt;//最終更新された時間
		public int scene;//読んでるシーン
		public long sceneend;//次のシーンにいける時間

		public int clearcnt;//クリア数
		public int WatchingEnding;//見に行くフロアエンディング
	}
	public StoredData data;

	public UserData () {
		data = new StoredData();
		//各ウィンドウの初期設定登録
		data.BGMOn = data.SEOn = true;
		data.UniqueKey = Guid.NewGuid().ToString();
		data.CreatedAt = TimeHelper.TickSec();
		data.scene = 1;
		data.sceneend = TimeHelper.TickSec() + NowScenario().waitsec;
		data.WatchingEnding = 1;
	}
	private readonly string SAVE_PATH = "UserData";
	private readonly string SAVE_PASSWORD = "YOUR_SAVE_PASSWORD";
	
	// 保存する
	public void Save () {
		BeforeSave();
		// シリアライザ生成
		TableSerializer.File serializer = new TableSerializer.File (Application.persistentDataPath + "/" + SAVE_PATH);
		serializer.UseCompression = true;
		serializer.Password = SAVE_PASSWORD;
		
		// コンテキスト生成
		var context = new SaveContext (serializer );
		// StoredDataクラスこのインスタンスをシリアライズするため
		context.Save (MsgPackHelper.Pack(data) );
		Debug.Log("Saved Scene " + data.scene);
		context.Flush();
		
		Debug.Log ("Data Saved.");
		
	}
	public void BeforeSave(){
		data.ModifiedAt = TimeHelper.TickSec();
	}
	
	// 読み込む
	public void Load () {
		// シリアライザ生成
		TableSerializer.File serializer = new TableSerializer.File (Application.persistentDataPath + "/" + SAVE_PATH);
		// With no save file, the defaults set by the constructor stay in place.
		if(!serializer.Exists)return;
		serializer.UseCompression = true;
		serializer.Password = SAVE_PASSWORD;
		
		
		// コンテキスト生成
		var context = new LoadContext (serializer );
		// StoredDataクラスのこのメンバにロードする
		byte[] LoadedMsgPack = context.Load <byte[]> ();
		data = MsgPackHelper.UnPack(LoadedMsgPack, typeof(StoredData)) as StoredData;
		Debug.Log("Loaded Scene " + data.scene);
		AfterLoad();
	}
	public void AfterLoad(){
	}
	public ScenarioData NowScenario(){
		return ScenarioData.MasterByID(data.scene);
	}
	public void ProgressScenario(bool branching = false){
		ScenarioData nextdata = null;//次読むシナリオの予定
		if(branching){//分岐あり
			// Branching ignores the current scene id and takes the first row with branched == 2 in
			// master order.
			nextdata = ScenarioData.Masters.Where(m => m.branched == 2).FirstOrDefault();
		}else{
			nextdata = ScenarioData.MasterByID(data.scene+1);
		}
		// The last check comes before nextdata is applied, so the final scene never advances;
		// WatchingEnding 2 selects the alternate ending level.
		if(NowScenario().last){
			Save();
			Application.LoadLevel((data.WatchingEnding == 2)?"ending2b":"ending1");
			return;
		}
		// When there is no next row, the scene and timer stay as they are.
		if(nextdata != null){
			SetNextSceneNo(nextdata);
			data.sceneend = TimeHelper.TickSec() + NowScenario().waitsec;
		}
	}
	public void SetNextSceneNo(ScenarioData nextdata){
		data.scene = nextdata.id;
	}
	public float ProgressGauge(){
		int maxval = NowScenario().waitsec;
		// Seconds still to wait, clamped at 0. Example: waitsec 60 with 15 s left gives nowval 45
		// and a result of 0.75.
		long now = data.sceneend - TimeHelper.TickSec();
		now = now<0?0:now;
		int nowval = (int)(maxval - now);
		Debug.Log("now "+now);
		Debug.Log("nowval "+nowval);
		Debug.Log("maxval "+maxval);
		return (float)nowval/maxval;
	}
	public DiaryData NowDiary(){
		// Takes the highest-id diary entry that is either listed by the current scene or has a
		// scene_full no later than it.
		return DiaryData.Masters.Where(m => (m.scene <= data.scene || !(m.scene_full > data.scene))).OrderByDescending(m => m.id).FirstOrDefault();
	}

	public DeadsceneData NowDeadscene(){
		return DeadsceneData.Masters.Where(m => (m.scene <= data.scene)).OrderByDescending(m => m.id).FirstOrDefault();
	}
	public void ClearGame(){
		data.clearcnt++;
		data.scene=1;
		data.WatchingEnding=1;
		data.sceneend = TimeHelper.TickSec() + NowScenario().waitsec;
		Save();
	}
	public void ChangeBGMSEState(){
		// Both flags take the inverted BGM value, so they always end up equal.
		data.BGMOn = data.SEOn = !data.BGMOn;
		Save();
	}
	public void SendIntent(){
		// The share text and store link are chosen by whether the game runs on Android.
		string msg=(Application.platform == RuntimePlatform.Android)?"このゲームをプレイしていない人のために、結末は絶対に話さないでください【ぼくらのハロウィン】":"ぼくらのハロウィン【15分で終わるショートストーリー】";
		string url = (Application.platform == RuntimePlatform.Android)?"https://play.google.com/store/apps/details?id=com.Zenrotro.OurKillgame":"https://itunes.apple.com/us/app/keynote/id913472658?mt=8";
		SocialConnector.Share(msg,url);
	}
	public string[] NowViewDiaryImages(){
		return ViewDiaryImages(NowDiary());
	}
	public string[] ViewDiaryImages(DiaryData d){
		// Image keys are the diary id with suffix a, plus suffix b once the entry is fully open; a
		// full entry with id 3 gives 3a and 3b.
		if(d.IsFull())return new string[]{d.id+"a",d.id+"b"};
		return new string[]{d.id+"a"};
	}
}
