using UnityEngine;

/// <summary>
/// Shows the FPS each second, plus the average, max and min, and a score once a minute has passed.
/// </summary>
public class DebugWindow : MonoBehaviour {

	private int fps;
	
	//　前回チェック時からのフレーム数
	private int lastFps;
	
	//　前回チェック時からの秒数
	private int checksec;
	
	//　平均fps値
	private int avg;
	
	//　計測開始時から積算されたfps値の合計
	private int sum;
	
	//　計測中の最大
	private int max;
	
	//　計測中の最小
	private int min;
	
	//　経過秒数が60秒の段階でのスコア
	private int score;
		
	//　最後にチェックした時点でのTime.time
	private float lastCheck;
	
	//　初期化
	void Start ()
	{
		lastCheck = 0;
	}
		
	//　更新
	void Update ()
	{
				//　フレーム数をカウント
		fps += 1;
		
		//　前回更新時から1秒が経過したか
		lastCheck += Time.deltaTime;
		// Subtracting 1 instead of zeroing keeps any leftover time, so the one-second windows do
		// not drift.
		if( lastCheck >= 1 ) {
			lastCheck -= 1;
			
			//　前回チェック時から今までのフレーム数を格納
			lastFps	= fps;
			
			//　次回のチェック用にカウンター初期化
			fps = 0;
			
			
			if( checksec > 0 ) {
				// 平均: sum holds the seconds after the first
				sum += lastFps;
				checksec += 1;
				avg = Mathf.RoundToInt((float)sum / (checksec - 1));
			
				// 最大
				max = Mathf.Max( lastFps, max );
				
				// 最小
				min = Mathf.Min( lastFps, min );
				
				//　60秒たったらスコア記録
				if( checksec > 60 && score == 0 ) {
					score = sum;
				}
			} else {
				// avoid division by zero
				checksec += 1;
				avg = lastFps;
				max = lastFps;
				min = lastFps;
			}
		}
	}
	
	//　GUIの描画部
	void OnGUI()
	{
				//　GUIの描画領域を準備
		GUI.Box (new Rect (0, Screen.height * 0.9f, Screen.width, Screen.height * 0.1f), "");
		GUILayout.BeginArea(new Rect(0, Screen.height * 0.9f, Screen.width, Screen.height * 0.1f));
		
		//　FPSを描画
		GUILayout.Label("FPS: " + lastFps + ", Avg: " + avg + ", Max: " + max + ", Min: " + min);
		
		//　スコア描画
		if( score > 0 ) {
			GUILayout.Label("Score: " + score );
		} else {
			GUILayout.Label("No Score. Wait a minute.");
		}
		
		//　GUI終了
		GUILayout.EndArea();
		
	}	
}
