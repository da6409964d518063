/*
 * Drives the scenario player by reading the current ScenarioData from UserData and, by its
 * scenetype, controlling the progress gauge, progress button, timed advances, retry targets, dead
 * scene and diary overlays, music and base interface. A coroutine calls OnTenthSecTicked every
 * tenth of a second. Every advance goes through ProgressScenario, which saves, swaps the scene
 * prefab under ActorsField and reconfigures the interface. Overlay windows are added under
 * CoverPanel and tracked by OpenDiary, OpenMemo and ViewingDead, which also gate taps on scene
 * objects. Other scripts reach it through the static instance set in Awake.
 */
using System;
using System.Linq;
using UnityEngine;
using System.Collections;

public class Main : MonoBehaviour
{
    #region Prefabs
    /// <summary>
    /// Assigned in Awake, so components in the scene can use it from their Start onwards.
    /// </summary>
    public static Main instance;
        
    /// <summary>
    /// Music cache indexed by a scenario's bgm number, filled on first use in SetBGM, so valid
    /// numbers are 0 to 10.
    /// </summary>
    private AudioClip[] bgms=new AudioClip[11];
    
    public UISlider ProgressBar;
    public UIButton ProgressButton;
    public GameObject ProgressButtonSprite;
    public GameObject CoverPanel;
    public GameObject ActorsField;
    public GameObject BaseIF;
    public GameObject MainCamera;
    public GameObject EndCamera;
    public GameObject GoEndLight;
    public GameObject GoEndLight2;
    public UILabel GaugeLabel;
    public TweenRotation[] clocks;
    
    public AudioClip acClose;
    public AudioClip acSelect;
    public AudioClip acPage;
    
    /// <summary>
    /// Window prefabs are loaded from Resources the first time each one is needed.
    /// </summary>
    private GameObject prefabDiary;
    private GameObject prefabDeadscene;
    private GameObject prefabMemo;
    private GameObject prefabSelectTarget;
    private GameObject prefabAESelectTarget;
    
    public bool ViewingDead=false;
    #endregion
    //進行度（％）
    private int prgPer;
    /// <summary>
    /// Starts at 0, so SetBGM treats bgm 0 as already set and does not start it.
    /// </summary>
    private int NowBGM;
    /// <summary>
    /// Makes a type 4 scene display its select target only once. The click handlers clear it again.
    /// </summary>
    private bool Progressed;
    public bool endingFlg=false;
    float cameraPan;
    
    /// <summary>
    /// Main camera viewport captured in Start. The ending zoom scales it around the screen centre.
    /// </summary>
    Rect DefaultMainCameraAspect;
    
    //シーンが始まって何秒たったか
    float ScenePast=0.0f;
    
    //表示状態
    public bool OpenDiary=false;
    public bool OpenMemo=false;

    #region Setup
    void Awake()
    {
        // サウンド停止
        AudioListener.pause = true;
        // Audio is muted before anything loads. RefreshAudioListener in Start restores it when the
        // saved setting has sound on.
        AudioListener.volume = 0;
        
        instance = this;
        //マスタデータ読込
        ScenarioData.LoadMasters();
        DiaryData.LoadMasters();
        DeadsceneData.LoadMasters();
    }
    
    // Use this for initialization
    void Start ()
    {
        //シーン読込
        LoadRecentEventScene();

        RefreshAudioListener();
        SetBGM();
        
        // Captured before any ending zoom changes the rect, because SetCameraPan and
        // SetCameraPress scale from it.
        DefaultMainCameraAspect=MainCamera.camera.rect;
        
        StartCoroutine(UpdateTenthSec());
    }

        /// <summary>
        /// Ticks every 0.1 s, and ScenePast adds 0.1 per tick to match.
        /// </summary>
        IEnumerator UpdateTenthSec(){
        #region 重要
            while(true){
                // The first tick runs before the first wait, so the scene is checked right at
                // Start.
                OnTenthSecTicked();
                yield return new WaitForSeconds(0.1f);
            }
        #endregion
        }
    // Update is called once per frame
    void Update ()
    {
		#region 重要
        
		// endingFlg is set from outside. Clearing it here starts the ending sequence once each
		// time it is set.
		if(endingFlg)
		{
			EndCamera.SetActive(true);
			endingFlg=false;
			StartCoroutine(OnEndCamera());
		}
		#endregion
    }

    #endregion

    #region Endroll

    IEnumerator OnEndCamera()
    {
	// Shrinks the main camera viewport from full to 20% of its default size over ten seconds, with
	// iTween calling SetCameraPan by name on this object.
	iTween.ValueTo(this.gameObject,iTween.Hash("from",1,"to",0.2f,"time",10,"easetype", iTween.EaseType.easeOutQuad,
				"onupdate","SetCameraPan",
				"onupdatetarget",this.gameObject));
	     yield return new WaitForSeconds(1.0f); 

	// One second in, the end camera travels to z 22 over nine seconds while the shrink continues.
	iTween.MoveTo(EndCamera,iTween.Hash(
		"z",22.0f,
		"time",9,
		"easetype", iTween.EaseType.linear));
	     yield return new WaitForSeconds(15.0f);  
	// Fifteen seconds later, the height narrows from 0.2 to 0.1 at a fixed 60% width. Then the
	// viewport collapses to zero and the end lights are switched off.
	iTween.ValueTo(this.gameObject,iTween.Hash("from",0.2f,"to",0.1f,"time",0.1f,"easetype", iTween.EaseType.linear,
				"onupdate","SetCameraPress",
				"onupdatetarget",this.gameObject));
	     yield return new WaitForSeconds(0.1f);  
	iTween.ValueTo(this.gameObject,iTween.Hash("from",0.1f,"to",0,"time",0.1f,"easetype", iTween.EaseType.linear,
				"onupdate","SetCameraPan",
				"onupdatetarget",this.gameObject));

	GoEndLight.SetActive(false);
	GoEndLight2.SetActive(false);
	     yield return new WaitForSeconds(0.1f); 
    }
    void SetCameraPan(float val){
        // Centres a viewport scaled by val on both axes. With a full default rect, val 0.2 gives x
        // 0.4, y 0.4, and width and height 0.2.
        float cx = ( 1.0f - val * DefaultMainCameraAspect.width) / 2.0f;
        float cy = ( 1.0f - val * DefaultMainCameraAspect.height ) / 2.0f;
        
        

        MainCamera.camera.rect = new Rect( cx , cy , val  * DefaultMainCameraAspect.width , val  * DefaultMainCameraAspect.height );
    }
    
    void SetCameraPress(float val){
        // The width stays at 60% of the default while only the height follows val, with both
        // centred.
        float cx = ( 1.0f - 0.6f * DefaultMainCameraAspect.width) / 2.0f;
        float cy = ( 1.0f - val * DefaultMainCameraAspect.height ) / 2.0f;
        
        

        MainCamera.camera.rect = new Rect( cx , cy , 0.6f  * DefaultMainCameraAspect.width , val  * DefaultMainCameraAspect.height );

    }

    #endregion

    #region Forward
    
    public void OnProgressClick()
    {
        if(OpenDiary){
            return;
        }
        if(OpenMemo){
            return;
        }
        // Clicks count only in button (2) and retry (4) scenes, and only when no diary or memo is
        // open.
        if( UserData.instance.NowScenario().scenetype == 2 || UserData.instance.NowScenario().scenetype == 4){
            PlaySelectSound();
            if(UserData.instance.NowScenario().branching){
                // In a branching scene every overlay under CoverPanel is removed before moving on.
                CloseAllCovers();
            }
            ProgressScenario();
            ProgressButton.isEnabled=false;
            // Cleared before the immediate tick, so a following type 4 scene shows its select
            // target once.
            Progressed=false;
            // Runs one tick immediately so the new scene's button, gauge and targets are set up
            // without waiting for the coroutine.
            OnTenthSecTicked();

            // Undoes the pulsing that ProgressScenario starts for type 2 scenes: resets the scale
            // and stops the looping punch.
            ProgressButtonSprite.transform.localScale=Vector3.one;
		    iTween.Stop(ProgressButtonSprite);
        }
    }
    
    public void OnBranchingClick()
    {
        if(OpenDiary){
            return;
        }
        if(OpenMemo){
            return;
        }
        PlaySelectSound();
        CloseAllCovers();
        // Taking the branch marks WatchingEnding as 2 and advances along the branch after clearing
        // every overlay.
        UserData.instance.data.WatchingEnding=2;
        ProgressScenario(true);

        ProgressButton.isEnabled=false;
        OnTenthSecTicked();
        Progressed=false;

        ProgressButtonSprite.transform.localScale=Vector3.one;
	    iTween.Stop(ProgressButtonSprite);
    }
    
    #endregion
        #region Notice
    public void SetBGM(){
        int bgm = UserData.instance.NowScenario().bgm;
        
        // Music changes only when the bgm number differs, so scenes sharing a track keep it
        // playing without a restart.
        if(NowBGM !=bgm){
            //停止してから再生する
            if(this.audio.isPlaying){
                this.audio.Stop();
            }
            NowBGM=bgm;
            //まだ配列にないとき読み込む
            if(bgms[NowBGM]==null){
                // Example: bgm 3 loads the Resources clip bgm3 once, then reuses the cached slot.
                bgms[NowBGM]=Resources.Load<AudioClip>("bgm"+NowBGM);
            }
            this.audio.clip = bgms[NowBGM];
            this.audio.Play();
        }
    }
    
    private void OnTenthSecTicked()
    {
            Debug.Log ("Scene playing ... " + UserData.instance.NowScenario ().scenetype);
            
        // Each tick handles one step of the scene-type state machine. Types without a case only
        // let ScenePast grow.
        switch (UserData.instance.NowScenario ().scenetype) {
            case 1:
                
            //進行度ゲージ
            this.ProgressButton.isEnabled=false;
            this.ProgressBar.value = UserData.instance.ProgressGauge ();
            // Example: a gauge of 0.456 becomes prgPer 46 and shows 46%.
            prgPer = Mathf.RoundToInt (ProgressBar.value * 100.0f);
            this.GaugeLabel.text = prgPer + "%";
            
            //時計を回す
            clocks.ToList().ForEach(row=>row.enabled=true);
            
            //円グラフが満タンになったら進行
            if (this.ProgressBar.value == 1.0f) {
                // Advances only when the gauge reads exactly 1.0.
                ProgressScenario ();
            }
            
            break;
            case 2:
            //押せるボタン
            this.ProgressButton.isEnabled=true;
            
            
                break;
                
            case 5:
            //時間で終了
            this.ProgressButton.isEnabled=false;
            
            // ScenePast was reset to 0 when the scene loaded, so this waits waitsec seconds
            // counted in tenth-second steps.
            if(this.ScenePast>=UserData.instance.NowScenario().waitsec){
                ProgressScenario ();
            }
            break;
                
            case 4:
             //リトライフェーズ　ターゲット表示
            this.ProgressButton.isEnabled=false;
            if(!this.Progressed){
                DisplaySelectTarget();
                this.Progressed=true;
            }
            break;
        }

        ScenePast+=0.1f;

    }
    
    private void ProgressScenario(bool branching=false)
    {
        // Advances the saved scenario, along the branch when branching is true, and saves before
        // the new scene is built.
        UserData.instance.ProgressScenario(branching);
        UserData.instance.Save();
        
        LoadEventScene();
        // The base interface is hidden here and shown again by SetIFBySceneType for types 1, 2 and
        // 4.
        SetActiveBaseIF(false);

        
        switch (UserData.instance.NowScenario ().scenetype){
        case 2:
            //ゲージが満たされるまで、ボタンが脈動する
            iTween.PunchScale(ProgressButtonSprite,iTween.Hash(
                "x",0.5f,
                "y",0.5f,
                "time",1,
                "looptype", iTween.LoopType.loop));
            break;
        case 3:
            ProgressButton.isEnabled=false;
            // Type 3 adds the dead scene window and at once advances again, so the window stays
            // over the following scene. ViewingDead is set only after that inner call returns.
            DisplayDead();
            ProgressScenario();
            
            ViewingDead=true;
            break;
        case 6:
            ProgressButton.isEnabled=false;
            // Type 6 does the same with the diary window, telling DiaryPanel to fade in.
            DiaryPanel.Fadein=true;
            DisplayDiary();
            ProgressScenario();
            break;
        }
        SetBGM();
        SetIFBySceneType();
            //時計を止める
            clocks.ToList().ForEach(row=>row.enabled=false);
            if(UserData.instance.NowScenario ().scenetype==5){
                // Entering a timed type 5 scene removes every overlay.
                CloseAllCovers();
            }
            
        //ゲージは0％に戻す
        if(UserData.instance.NowScenario ().scenetype==2){
            // A button scene starts with an empty gauge.
            this.ProgressBar.value = 0.0f;
            this.GaugeLabel.text = "0%";
        }
    }
    
    public void CloseAllCovers()
    {
            //カバーをすべて除去
            if (CoverPanel.transform.childCount > 0) {
                // Each child is hidden at once. Unity defers Destroy to the end of the frame, so
                // childCount stays fixed and the loop reaches every child.
                for (int i=0; i < CoverPanel.transform.childCount; i++) {
                    CoverPanel.transform.GetChild (i).gameObject.SetActive(false);
                    Destroy (CoverPanel.transform.GetChild (i).gameObject);
                }
            }
            // All three overlay flags are cleared, which reopens taps and memos.
            OpenDiary=OpenMemo=ViewingDead=false;
        
    }


    private void SetIFBySceneType()
    {
        // The base interface shows only in gauge, button and retry scenes (types 1, 2, 4).
        switch (UserData.instance.NowScenario ().scenetype) {
        case 1:
        case 2:
        case 4:
            SetActiveBaseIF(true);
        break;
        default:
            SetActiveBaseIF(false);
        break;
        }
    }
    #endregion
        #region Dialog

    //手記を開く
    public void DisplayDiary()
    {
        if(prefabDiary==null){
            prefabDiary = Resources.Load<GameObject>("DiaryWindow");
        }
        if(prefabDiary==null)
        {
            return;
        }


        //すでに開いているときは開けない
        if(OpenDiary){
            return;
        }
        OpenDiary=true;

        NGUITools.AddChild(CoverPanel, prefabDiary);
    }
    
    private void DisplayDead()
    {
        if(prefabDeadscene==null){
            prefabDeadscene = Resources.Load<GameObject>("DeadsceneWindow");
        }
        if(prefabDeadscene==null)
        {
            return;
        }
        
        // This window has no open-flag check, so each call adds another window.
        NGUITools.AddChild(CoverPanel, prefabDeadscene);
    }

    private void DisplaySelectTarget()
    {
        if(prefabSelectTarget==null){
            prefabSelectTarget = Resources.Load<GameObject>("SelectTarget");
        }
        if(prefabSelectTarget==null)
        {
            return;
        }
        
        GameObject parentObj = NGUITools.AddChild(CoverPanel, prefabSelectTarget);
        ScenarioData sds=UserData.instance.NowScenario ();
        // Placed at the scenario's x and y inside CoverPanel.
        parentObj.transform.localPosition = new Vector3(sds.x, sds.y, 0);
        
        // A second target for the other ending appears only in branching scenes after at least one
        // clear, at a fixed position.
        if(UserData.instance.NowScenario().branching && UserData.instance.data.clearcnt>0){
            if(prefabAESelectTarget==null){
                prefabAESelectTarget = Resources.Load<GameObject>("AnotherEndSelectTarget");
            }
            if(prefabAESelectTarget==null)
            {
                return;
            }

            GameObject AEparentObj = NGUITools.AddChild(CoverPanel, prefabAESelectTarget);
            AEparentObj.transform.localPosition = new Vector3(-120, 50,0);
        }
    }
    #endregion
    
    #region Body
    
    //シーンを変えて、GUIを変えて、シーンを展開
    void SetEventScene(string s){
        
            GameObject scene = Resources.Load<GameObject>("Scenes/" + s );
            
            Debug.Log(scene);
            //プレハブロード

                //捌けるべき場面だったら前の魚を捌かせる
                if(scene!=null){
                // Runs only when the scene prefab for s exists. Otherwise the current actors stay.
                if (ActorsField.transform.childCount > 0) {
                    for (int i=0; i < ActorsField.transform.childCount; i++) {
                        GameObject d = ActorsField.transform.GetChild (i).gameObject;
                        // Hidden at once because the destroy only takes effect after the frame.
                        d.SetActive(false);
                        Destroy (d);
                    }
                }
                
                //ドロドロして生成4
                GameObject obj = Instantiate (scene, Vector3.zero, Quaternion.identity)	as GameObject;
                obj.transform.parent = ActorsField.transform;
                
                //ドロープレハブをロード
                scene = Resources.Load<GameObject>("Scenes/d/" + s + "d" );
            
                //プレハブロード
                if(scene!=null){
                obj = Instantiate (scene, Vector3.zero, Quaternion.identity)	as GameObject;
            // In a last scene the companion stays at the scene root, so later swaps, which clear
            // only ActorsField, leave it in place.
            if(!UserData.instance.NowScenario().last){
                    obj.transform.parent = ActorsField.transform;
					}
                }
                }
                
                // Runs even when no prefab was found, so timed scenes count from here.
                ScenePast=0.0f;
                if(UserData.instance.NowScenario ().scenetype==4){
                // A retry scene shows a full gauge.
                this.ProgressBar.value=1.0f;
                this.GaugeLabel.text = "100%";
                }
            
    }
    
    void LoadEventScene()
    {
            SetEventScene(UserData.instance.NowScenario ().index);
    }
    
    //最も最近読んだidのシーンを読み込む
    private void LoadRecentEventScene()
    {
        // Picks the scenario with the highest id not above the saved scene among entries that have
        // a prefab index. For example, saved scene 7 with indexed ids 2, 5 and 9 gives 5.
        ScenarioData s =ScenarioData.Masters.Where(m=>m.index!=string.Empty && m.id<=UserData.instance.data.scene).OrderByDescending(m=>m.id).FirstOrDefault();
        string path = s.index;
        Debug.Log("s = " + path);
        //プレハブロード
        SetEventScene(path);
        SetIFBySceneType();

    }
    
    #endregion
    #region Sound
    
    public void SetBGMSEOnOff()
    {
        // Flips the saved sound setting, then applies it.
        UserData.instance.ChangeBGMSEState();
    
        RefreshAudioListener();
    }
    
    //音を変える
    public void RefreshAudioListener()
    {
        // Sound off both pauses the listener and zeroes its volume. NGUI's interface sounds follow
        // the same setting.
        if ( UserData.instance.data.BGMOn ) {
            AudioListener.pause = false;
            AudioListener.volume = 1;
        }
        else {
            AudioListener.pause = true;
            AudioListener.volume = 0;
        }
        NGUITools.soundVolume = UserData.instance.data.BGMOn ? 1 : 0;
    }
    #endregion
        #region Server
    public void SendIntent()
    {
        UserData.instance.SendIntent();
    }
    #endregion
    #region UI


    public void SetActiveBaseIF( bool val=true)
    {
        BaseIF.SetActive(val);
    }


    #endregion
    #region Sound Effect
    public void PlayCloseSound()
    {
        AudioSource.PlayClipAtPoint(acClose, instance.MainCamera.transform.position);
    }
    public void PlaySelectSound()
    {
        AudioSource.PlayClipAtPoint(acSelect, instance.MainCamera.transform.position);
    }
    public void PlayPageSound()
    {
        AudioSource.PlayClipAtPoint(acPage, instance.MainCamera.transform.position);
    }
    #endregion
    #region Scene Object Effect
		//メモを開く
		public void DisplayMemo(string memo, Texture pic)
		{
		// Memos open only in types 1, 2 and 4.
		switch (UserData.instance.NowScenario ().scenetype) {
		case 1:
		case 2:
		case 4:
			break;
		default:
			return;
		}
		if(prefabMemo==null){
			prefabMemo = Resources.Load<GameObject>("MemoWindow");
		}
		if(prefabMemo==null)
		{
			return;
		}
		// An empty CoverPanel means the memo window is gone, so a leftover OpenMemo is cleared.
		if(CoverPanel.transform.childCount==0){
			OpenMemo=false;
		}
		//すでに開いているときは開けない
		if(OpenMemo || OpenDiary || ViewingDead){
			return;
		}
		
                // The text and picture go through MemoWindow's static fields and are set before
                // the window is added.
                MemoWindow.LastMemo=memo;
                MemoWindow.pic=pic;

		NGUITools.AddChild(CoverPanel, prefabMemo);
		OpenMemo=true;
		}
        #endregion
        #region AD
    void OnApplicationPause(bool pause)
    {
        // Only resuming from pause calls the ad helper.
        if (pause) {
        } else {
            GoodAdHelper.LoadShowGoodAd();
        }
    }

        public bool CanTapObjects(){
            // Lets tappable scene objects, such as balloons, check that no diary, memo or dead
            // scene is showing.
            return !OpenDiary && !OpenMemo && !ViewingDead;
        }
        #endregion
}
