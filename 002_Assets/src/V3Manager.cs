/*
 * Acts as the single persistent manager that starts the game. It loads saved progress into the
 * static Define fields, or writes defaults on first run, and sets up screen, language and GUI
 * defaults. It then runs the HSP startup sequence: instance creation, cheating and cracked-device
 * checks, login, and profile loading. Each frame Update tracks unscaled delta time and, in clover
 * mode, regenerates clovers against a server-based clock, saving counts and deadlines through
 * SaveManager. Show and Hide open and close five views, keep one flag per view, and stop
 * Time.timeScale while any view is open.
 */
using UnityEngine;
using System.Collections;
using System;
using System.Collections.Generic;
using JsonFx.Json;
using HSPLineWrapper;

public class V3Manager : MonoBehaviour , HSPCore.HSPRequestMappingToAccountCB, HSPCore.HSPLoginCB, HSPMyProfile.HSPLoadMyProfileCB, HSPCore.HSPAfterLoginListener, HSPUtil.HSPCheckCheatingCB, HSPUtil.HSPCheckCrackedDeviceCB
{

    /// <summary>
    /// Player-facing messages. Awake replaces each message string with Japanese text when the
    /// device language is Japanese, so read these fields only after Awake has run.
    /// </summary>
    public static string _EmptyCoin = "Not enough cherry!";
    public static string _EmptyClover = "Not enough clover!\n\n<How to get clovers>\n1.one clover generates every 10 minutes.\n2.Purchase using cherries.\n3.Receive clover reward after sending invitation to a friend.";
    public static string _FullUp = "Upgrade completed.";
    public static string _FirstGetMedal = "You've got a medal! \n Check out collection menu.";
    public static string _ChapterLock = "Press <Open> button to unlock next chapter.";
    public static string _ChallengeLock = "Clear 2 chapters to learn basic control.";
    public static string _GameReset = "Would you like to reset your game data?";
    public static string _Quit = "Would you like to end your game play?";
    /// <summary>
    /// Awake replaces both link targets with other pages when the language is not Japanese.
    /// </summary>
    public static string _urlHelp   = "http://hsp.touch.hangame.co.jp/help/notice/index.nhn?m=read&bbsid=1758&docid=3283918&fdate=0&fcate=0&ftitle=1";
    public static string _urlInfo   = "http://hsp.touch.hangame.co.jp/help/notice/index.nhn?m=read&bbsid=1744&docid=3265907&fdate=0&fcate=0&ftitle=1"; 
    
    /// <summary>
    /// Singleton assigned in Awake. A second instance destroys itself before it can overwrite this.
    /// </summary>
    public static V3Manager instanse;

    /// <summary>
    /// Multiplier in GetNextLevelExp. Changing it rescales every level threshold and the level
    /// gauge.
    /// </summary>
    public int challengeLevelRatio = 101;
    public float challengeBounsStart = 10f;
    [System.NonSerialized]
    public float challengeBounsRatio = 0.3f;

    private UIButton clipButton;
    private Collider col;

    public UIButton stopClipBox;
    public ThrowObject[] throwObjs;

    public Camera guiCamera;
    public PackedSprite spriteGuide0;
    public PackedSprite spriteGuide1;
    public GetCoin objGetCoin;

    public ShowDamage objShowDamage;
    public GameObject buttonAudio;

    public UIListItemContainer objSlotListItem;

    [System.NonSerialized]
    public bool showUpgrade = false;
    [System.NonSerialized]
    public bool showStore = false;
    [System.NonSerialized]
    public bool showOption = false;
    [System.NonSerialized]
    public bool showRecommend = false;
    [System.NonSerialized]
    public bool showRanking = false;

    public Material emotionMat;
    public UIProgressBar enemyGauge;

    public UIListItemContainer objListItem_ResultChallenge;
    public UIListItemContainer objListItem_ResultSuccess;
    public UIListItemContainer objListItem_ResultFail;
    public UIListItemContainer objListItem_Category;
    public UIListItemContainer objListItem_Skill;
    public UIListItemContainer objListItem_Item;
    public UIListItemContainer objListItem_Throw;
    public Mesh[] throw_Mesh;
    public static float GuiScaleX;
    public static float GuiScaleY;
    public Texture2D[] textureCandy;

    [System.NonSerialized]
    public long cloverReloadTime = 0;

    [System.NonSerialized]
    public long cloverServerTimer;

    public UIProgressBar levelGauge;
    public SpriteText levelCountText;
    public SpriteText levelPersText;
    public PackedSprite cherryWindow;
    public SpriteText cherryCount;
    public UIButton cherryButton;

    public PackedSprite cloverWindow;
    public SpriteText cloverCount;
    public SpriteText cloverTimer;
    public PackedSprite cloverEffect;
    public PackedSprite[] clover_Icon;
    public UIButton cloverButton;

    public AudioClip audioGood;
    public GameObject stageloadingObj;
    public UIButton loadingPopup;
    public PackedSprite loadingPopupRing;
    public AudioClip audioClover;

    [System.NonSerialized]
    public long cloverReloadDelta = 600; // clover reload time in seconds
    /// <summary>
    /// Stop signal for the ShowLoadingPopup coroutine. ShowLoadPoppup clears it and HideLoadPoppup
    /// sets it.
    /// </summary>
    private bool endLoadingPopup;

    /// <summary>
    /// Profile of the logged-in player, replaced on each successful profile load. It stays null
    /// until the first successful load.
    /// </summary>
    public static EvvetiaProfile sMyProfile;

    /// <summary>
    /// Fills the static Define game state from SaveManager. On first run it instead writes
    /// defaults, which set both Define and storage, and reads control settings in either case.
    /// </summary>
    public void LoadSaveData()
    {
        // Reset first because the first-run branch never reads BookIndex, so it starts at book 0.
        Define.bookIndex = 0;

        // The FirstExeV3 key shows that defaults were written once. Without it, every value below
        // is seeded and persisted.
        if (SaveManager.HasKey("FirstExeV3"))
        {
            Define.audioEnable			= (SaveManager.GetInt("AudioEnable") > 0);
			UIManager.instance.audioEnable = Define.audioEnable;
			Define.coinAllCount			= SaveManager.GetInt("Coin");

			Define.thunderboltCount	    = SaveManager.GetInt("Thunderbolt");

			Define.level				= SaveManager.GetInt("Level");
			Define.levelEx				= SaveManager.GetInt("LevelExp");
			Define.medalCount			= SaveManager.GetInt("MedalCount");

            // Read with a default of 0, so saves without this key still load.
            Define.challengeBestDistace = SaveManager.GetFloat("ChallengeBestDistace", 0f); 

			for( int c = 0 ; c < Define.levelSkill.Length; c++)
			{
				Define.levelSkill[c] = SaveManager.GetInt("Skill" + c);
			}

			for( int t = 0 ; t < Define.levelThrow.Length; t++)
			{
				Define.levelThrow[t] = SaveManager.GetInt("LevelT" + t);
			}

			for (int b = 0; b < Define.bookNum; b++)
			{
				Define.saveBookState[b] = SaveManager.GetInt("BookState" + b);
			}

            Define.bookIndex = SaveManager.GetInt("BookIndex");

            for (int b = 0; b < Define.bookNum; b++)
            {
                for (int stage = 0; stage < Define.MaxStageCount; stage++)
                {
                    // Stage keys combine book and stage: book 1, stage 3 becomes StageState1_3 and
                    // StageScore1_3.
                    Define.saveStageState[b, stage] = SaveManager.GetInt("StageState" + b + "_" + stage);
                    Define.saveStageScore[b, stage] = SaveManager.GetInt("StageScore" + b + "_" + stage);
                }
            }
        }
        else
        {
            SaveManager.SetInt("FirstExeV3", 1);
            
            Define.audioEnable = true;
            UIManager.instance.audioEnable = Define.audioEnable;
            SaveManager.SetInt("AudioEnable", 1);

            Define.coinAllCount = 10;
            SaveManager.SetInt("Coin", Define.coinAllCount);

            Define.thunderboltCount = 1;
            SaveManager.SetInt("Thunderbolt", Define.thunderboltCount);

            Define.level = 1;
            Define.levelEx = 0;
            SaveManager.SetInt("Level", Define.level);
            SaveManager.SetInt("LevelExp", Define.levelEx);

            for (int o = 0; o < Define.levelSkill.Length; o++)
            {
                Define.levelSkill[o] = 0;
            }
            // Skills 0 to 3 start at level 1, which needs levelSkill to hold at least four
            // entries.
            Define.levelSkill[0] = 1;
            Define.levelSkill[1] = 1;
            Define.levelSkill[2] = 1;
            Define.levelSkill[3] = 1;

            Define.medalCount = 0;
            SaveManager.SetInt("MedalCount", Define.medalCount);
            
            for( int c = 0 ; c < Define.levelSkill.Length; c++)
			{
				SaveManager.SetInt("Skill" + c,Define.levelSkill[c]);
			}
            
            for( int t = 0 ; t < Define.levelThrow.Length; t++)
			{
				Define.levelThrow[t] = 0;
			}
			// Only the first throw type starts at level 1.
			Define.levelThrow[0] = 1;
            
            for( int t = 0 ; t < Define.levelThrow.Length; t++)
			{
				SaveManager.SetInt("LevelT" + t,Define.levelThrow[t]);
			}
			
			SaveManager.SetInt("BookIndex", 0);
			for (int b = 0; b < Define.bookNum; b++)
			{
                // Book 0 starts at state 0 and every other book at -1. Each of their stages starts
                // at state -1 with score 0.
                Define.saveBookState[b] = -1;
                if (b == 0)
                    Define.saveBookState[b] = 0;

				SaveManager.SetInt("BookState" + b,Define.saveBookState[b]);

                for (int stage = 0; stage < Define.MaxStageCount; stage++)
                {
                    Define.saveStageState[b, stage] = -1;
                    Define.saveStageScore[b, stage] = 0;
                    SaveManager.SetInt("StageState" + b + "_" + stage, Define.saveStageState[b, stage]);
                    SaveManager.SetInt("StageScore" + b + "_" + stage, Define.saveStageScore[b, stage]);
                }
			}
        }

        // Control settings are handled outside the first-run branch, so existing saves that lack
        // them still get defaults.
        Define.controlSensitivity = 1f;
        Define.control_Invert_X = false;
        Define.control_Invert_Y = false;
        // Sensitivity is read when stored. Otherwise the default of 1 is written, so the key
        // exists next time.
        if (SaveManager.HasKey("ControlSensitivity") == true)
        {
            Define.controlSensitivity = SaveManager.GetFloat("ControlSensitivity");
        }
        else
        {
            SaveManager.SetFloat("ControlSensitivity", Define.controlSensitivity);
        }

        // An invert flag becomes true only for a stored value above zero. A missing key leaves it
        // false.
        if (SaveManager.GetInt("ControlInvert_X") > 0)
        {
            Define.control_Invert_X = true;
        }
        else
        {
            SaveManager.GetInt("ControlInvert_X", Define.control_Invert_X == true ? 1 : 0);
        }

        if (SaveManager.GetInt("ControlInvert_Y") > 0)
        {
            Define.control_Invert_Y = true;
        }
        else
        {
            SaveManager.GetInt("ControlInvert_Y", Define.control_Invert_Y == true ? 1 : 0);
        }
    }

    /// <summary>
    /// Uses a triangular-number threshold: level*(level+1)/2*challengeLevelRatio, truncated to int.
    /// With a ratio of 101, level 1 needs 101 and level 3 needs 6*101 = 606.
    /// </summary>
    public int GetNextLevelExp()
    {
        return (int)( (float)(Define.level+1)  * (float)Define.level / 2f * challengeLevelRatio);
    }

    /// <summary>
    /// Last seconds-left value shown on the clover timer. The starting -1 forces the first redraw.
    /// </summary>
    private long sLeftTime = -1;
    /// <summary>
    /// Both flags start true and are cleared only by a successful check callback that reports
    /// false. Start waits on both before logging in.
    /// </summary>
    private bool bCheated = true;
    private bool bCracked = true;
    private bool firstLogin = true;

    /// <summary>
    /// Keeps one manager across scene loads. It records screen metrics and language, loads saves,
    /// fixes orientation and frame rate, localizes messages, and hides the popups.
    /// </summary>
    void Awake()
    {
        // A duplicate, such as one from a reloaded scene, is destroyed immediately and skips all
        // setup.
        if (instanse != null)
        {
            DestroyImmediate(gameObject);
            return;
        }
        Define.screenWidth = Screen.width;
        Define.screenHeight = Screen.height;

        // Scale factors from the actual screen size to the reference GUI size held in Define.
        Define.GUIScaleX = Screen.width / Define.GUIReX;
        Define.GUIScaleY = Screen.height / Define.GUIReY;

        Define.serverPass = false;
        Define.systemLanguage = SystemLanguage.English;
        emotionMat.renderQueue = 2002;
        // Local clock used as the starting value of Define.server_date. cloverServerTimer counts
        // forward from 0 against it.
        Define.server_date = DateTime.Now;
        cloverServerTimer = 0;

        if (Application.systemLanguage == SystemLanguage.Japanese)
        {
            Define.systemLanguage = SystemLanguage.Japanese;
        }

        // Assigned before LoadSaveData and the rest of setup, so code reached from here can use
        // the singleton.
        instanse = this;
        DontDestroyOnLoad(gameObject);
        LoadSaveData();

        // Autorotation is turned off on both the keyboard and the screen, which fixes the
        // orientation.
        iPhoneKeyboard.autorotateToLandscapeLeft = false;
        iPhoneKeyboard.autorotateToLandscapeRight = false;
        iPhoneKeyboard.autorotateToPortrait = false;
        iPhoneKeyboard.autorotateToPortraitUpsideDown = false;
        Screen.autorotateToLandscapeLeft = false;
        Screen.autorotateToLandscapeRight = false;
        Screen.autorotateToPortrait = false;
        Screen.autorotateToPortraitUpsideDown = false;
        Application.targetFrameRate = 60;
        Input.multiTouchEnabled = false;
        Screen.sleepTimeout = SleepTimeout.SystemSetting;

        if (Define.systemLanguage == SystemLanguage.Japanese)
        {
            _EmptyCoin   = "チェリーが足りません。";
            _EmptyClover = "クローバーが足りません！\n\n<クローバーの入手方法>\n1. 10分ごとに一個回復\n2. チェリーを使って購入する\n3. 友達を招待して1個入手する";
            _FullUp	     = "これ以上アップグレードできません。";
            _FirstGetMedal="メダルを獲得しました！\n コレクションメニューを確認してください。";
            _ChapterLock   = "オープンボタンを押してチャプターを購入してください。";
            _ChallengeLock = "基本操作を習うために、\n まずはチャプター2をクリアしてください。";
            _GameReset = "すべてのデータを削除しますか?";
			_Quit	= "ゲームを終了しますか？";
        }
        else
        {
            _urlHelp   = "http://hsp.touch.hangame.co.jp/help/notice/index.nhn?m=read&bbsid=1763&docid=3313757";
            _urlInfo   = "http://hsp.touch.hangame.co.jp/help/notice/index.nhn?m=read&bbsid=1766&docid=3313789&fdate=0&fcate=0&ftitle=1";        
        }

        // Unity draws higher render queues later, so the loading popup appears over the GUI. Both
        // popup parts start hidden.
        loadingPopup.renderer.sharedMaterial.renderQueue = 4000;
        loadingPopup.gameObject.SetActiveRecursively(false);
        loadingPopupRing.gameObject.SetActiveRecursively(false);
        
        cloverEffect.gameObject.SetActiveRecursively(false);
    }

    /// <summary>
    /// On resume it logs in again when the SDK is initialized. On pause it suspends the SDK if
    /// login has been received.
    /// </summary>
    void OnApplicationPause(bool pause)
    {
        if( pause == false ) 
        {
            // Editor runs skip all SDK handling, on both pause and resume.
            if( Application.platform == RuntimePlatform.WindowsEditor ||
                Application.platform == RuntimePlatform.OSXEditor )
            {
                return;
            }
            
            if( HSPCore.GetInstance () != null )
            {
                // On iPhone, any open SDK views are closed before logging in again.
                if( Application.platform == RuntimePlatform.IPhonePlayer && HSPUiLauncher.GetInstance().IsShow())
                {
                    HSPUiLauncher.GetInstance().CloseAllView();                    
                }

                HSPCore.HSPState state = HSPCore.GetInstance().GetState();
                // bHspLoginSuccess must be cleared first, because HSP_login only calls Login while
                // that flag is false.
                if( state != HSPCore.HSPState.UNINITIALIZED )
                {
                     Define.bHspLoginSuccess = false;
                    instanse.HSP_login();
                }
            }
        }
        else
        {            
            if( Application.platform == RuntimePlatform.WindowsEditor ||
                Application.platform == RuntimePlatform.OSXEditor )
            {
                return;
            }         

            // Suspend is requested only when the SDK is in the LOGIN_RECEIVE state.
            if( HSPCore.GetInstance () != null && HSPCore.GetInstance().GetState () == HSPCore.HSPState.LOGIN_RECEIVE )
            {
                HSPCore.GetInstance ().Suspend ( null );                
            }                   
        }
    }

    /// <summary>
    /// Animates the loading ring until endLoadingPopup is set. It uses Define.deltaTimeNoScale, so
    /// it keeps running while Show has set timeScale to 0. The ring turns -45 degrees every 0.2 s,
    /// one full turn per 1.6 s. After 10 s a connection error popup is shown once while the ring
    /// keeps spinning.
    /// </summary>
    private IEnumerator ShowLoadingPopup()
    {
        loadingPopup.gameObject.SetActiveRecursively(true);
        loadingPopupRing.gameObject.SetActiveRecursively(true);
        loadingPopupRing.transform.rotation = Quaternion.identity;
        var timer = 0f;
        var timerError = 0f;
        var showError = false;
        while (true)
        {
            // Checked at the start of each frame. HideLoadPoppup has already hidden the objects,
            // so only the loop ends here.
            if (endLoadingPopup) break;
            timerError += Define.deltaTimeNoScale;
            timer += Define.deltaTimeNoScale;
            if (timer > 0.2f)
            {
                timer = 0;
                loadingPopupRing.transform.Rotate(0, 0, -45f, Space.Self);
            }
            if (timerError > 10f && showError == false)
            {
                showError = true;
                if (Define.systemLanguage == SystemLanguage.Japanese)
                {
                    ViewPopup.instanse.ShowOk("サーバー接続に失敗しました。接続状態をご確認の上、やり直してください。", null);
                }
                else
                {
                    ViewPopup.instanse.ShowOk("Failed to connect to the server. Please check the connection and try again.", null);
                }
            }
            yield return null;
        }
        yield return null;
    }

    /// <summary>
    /// Clears the stop flag before starting the coroutine. Calling this twice runs two coroutines,
    /// and both end at the next HideLoadPoppup.
    /// </summary>
    public void ShowLoadPoppup()
    {
        endLoadingPopup = false;
        StartCoroutine(ShowLoadingPopup());
    }

    public void HideLoadPoppup()
    {
        endLoadingPopup = true;
        loadingPopup.gameObject.SetActiveRecursively(false);
        loadingPopupRing.gameObject.SetActiveRecursively(false);
    }

    /// <summary>
    /// Runs as a coroutine. It lays out and styles the HUD and wires the cherry and clover buttons.
    /// A frame later it creates the HSP instance, and a second after that it starts both device
    /// checks. It waits until both checks report false, then logs in.
    /// </summary>
    IEnumerator Start()
    {
        // Both scales depend on the screen aspect: a width/height quotient of 1.5 gives 480 and
        // 320.
        GuiScaleX = (480f * (Define.screenWidth / Define.screenHeight)) / 1.5f;
        GuiScaleY = (320f * (Define.screenWidth / Define.screenHeight)) / 1.5f;

        clipButton = GetComponent<UIButton>();
        col = GetComponent<Collider>();
        
        spriteGuide0.gameObject.SetActiveRecursively(false);
        spriteGuide1.gameObject.SetActiveRecursively(false);
        cloverEffect.gameObject.SetActiveRecursively(false);

        // Text renderers use one more than the button manager's queue, so labels draw after their
        // windows.
        int renderQuere = cherryButton.manager.renderQueue_evvetia; 
        levelGauge.transform.position = new Vector3(Define.GuiStartX - 95f, 280, -33);
        cherryWindow.transform.position = new Vector3(Define.GuiStartX - 100f, 234, -53);
        cloverWindow.transform.position = new Vector3(Define.GuiStartX - 105f, 17, -33);
        cloverButton.transform.FindChild("text").renderer.material.renderQueue = renderQuere + 1;
        cherryButton.transform.FindChild("text").renderer.material.renderQueue = renderQuere + 1;
        levelCountText.renderer.material.renderQueue = renderQuere + 1;
        levelPersText.renderer.material.renderQueue = renderQuere + 1;
        cloverCount.renderer.material.renderQueue = 3101;
        cloverTimer.renderer.material.renderQueue = renderQuere + 1;
        cherryCount.renderer.material.renderQueue = 3101;

        // The action is given as a method-name string matching CherryButton and CloverButton, so
        // renaming either method must be mirrored here.
        Define.SetButtonAction(ref cherryButton, this, "CherryButton");
        Define.SetButtonAction(ref cloverButton, this, "CloverButton");

        if (Define.systemLanguage == SystemLanguage.Japanese)
        {
            cherryButton.transform.FindChild("text").GetComponent<SpriteText>().Text = "チャージ";
            if (Define.cloverMode)
            {
                cloverButton.transform.FindChild("text").GetComponent<SpriteText>().Text = "チャージ";
            }
        }
        
        // Refreshes the HUD from the loaded values, then hides every view and widget so play
        // starts from a known state.
        StateUpdata();
        HideAll_Order();

        yield return null;

        // Define.bHspInit becomes true only when creation succeeds. HSP_login does nothing without
        // it.
        if( HSPCore.CreateInstance(0, "YOUR_HSP_GAME_ID", "1.0.3") == true )
        {
            Define.bHspInit = true;
            HSPCore.GetInstance ().AddAfterLoginListener ( this );
        }

		// The checks start one second after SDK creation.
		yield return new WaitForSeconds(1);
		HSPUtil.CheckCheating ( this );
		HSPUtil.CheckCrackedDevice ( this );

        // The loop exits only after both callbacks succeed with a false result. A failed or
        // positive check leaves its flag true, so the coroutine stays here and login is not
        // started.
        while (true)
        {
            if ((bCheated == false) && (bCracked == false))
                break;
            yield return null;
        }

        
        if( Define.bHspInit == true )
        {
            HSP_login();
        }
    }

    /// <summary>
    /// Close handler for the popup shown after a positive device check. It quits only on Android.
    /// </summary>
    private void PopupDelegate_GameEnd( PopupButtonType ptr)
    {
        if (Application.platform == RuntimePlatform.Android)
        {
            Application.Quit();
        }
    }

    /// <summary>
    /// Stores the result only when the call succeeds. A positive result shows a closing message
    /// whose OK handler quits on Android. A server error leaves bCheated true and shows a
    /// connection error.
    /// </summary>
    public void OnCheatingCheck ( bool isCheated, HSPResult result )
    {
        if ( result.IsSuccess () == true )
        {
            bCheated = isCheated;
            if ( isCheated == true )
            {
                if (Define.systemLanguage == SystemLanguage.Japanese)
                {
                    ViewPopup.instanse.ShowOk("不適切なアプリと判断されたため、ゲームを終了します。詳細は運営会社にお問い合わせください。", PopupDelegate_GameEnd);
                }
                else
                {
                    ViewPopup.instanse.ShowOk("Game will be closed due to an unauthorized application.  Please refer to our support team for details.", PopupDelegate_GameEnd);
                }
            }
        }
        else
        {
            if (Define.systemLanguage == SystemLanguage.Japanese)
            {
                ViewPopup.instanse.ShowOk("サーバー接続に失敗しました。接続状態をご確認の上、やり直してください。", null);
            }
            else
            {
                ViewPopup.instanse.ShowOk("Failed to connect to the server. Please check the connection and try again.", null);
            }
        }
    }

    /// <summary>
    /// Same flow as OnCheatingCheck, applied to bCracked.
    /// </summary>
    public void OnCrackedDeviceCheck ( bool isCracked, HSPResult result )
    {
        if ( result.IsSuccess () == true )
        {
            bCracked = isCracked;
            if ( isCracked == true )
            {
                if (Define.systemLanguage == SystemLanguage.Japanese)
                {
                    ViewPopup.instanse.ShowOk("不適切なアプリと判断されたため、ゲームを終了します。詳細は運営会社にお問い合わせください。", PopupDelegate_GameEnd);
                }
                else
                {
                    ViewPopup.instanse.ShowOk("Game will be closed due to an unauthorized application.  Please refer to our support team for details.", PopupDelegate_GameEnd);
                }
            }
        }
        else
        {
            if (Define.systemLanguage == SystemLanguage.Japanese)
            {
                ViewPopup.instanse.ShowOk("サーバー接続に失敗しました。接続状態をご確認の上、やり直してください。", null);
            }
            else
            {
                ViewPopup.instanse.ShowOk("Failed to connect to the server. Please check the connection and try again.", null);
            }
        }
    }

	/// <summary>
	/// Calls Login only when the SDK was created and no login has succeeded yet, so repeated calls
	/// after success are ignored.
	/// </summary>
	public void HSP_login()
	{
		if( Define.bHspInit == false)
		{
			return;
		}
		if(Define.bHspLoginSuccess == false)
        {
            HSPCore.GetInstance().Login(true, this);
        }
    }

    /// <summary>
    /// Handles every login result. On a playable success it sets the login flag, resumes a pending
    /// account-mapping request and starts a purchase requested before login. If login failed or was
    /// not playable, that purchase is reported through PurchaseFail after the flags are reset.
    /// </summary>
    public void OnLogin( HSPResult result, bool isPlayable )
    {
        Debug.Log("__ OnLogin " + result.IsSuccess() );

        bool bPurchasePending = false;

        if( Define.bCallPurchase == true )
        {
            bPurchasePending = true;
        }

		if( isPlayable == true && result.IsSuccess() == true )
		{
			// In clover mode serverPass is left unchanged here. The clover countdown in Update
			// stays idle until serverPass is true.
			if(Define.cloverMode == false)
				Define.serverPass = true;

			Define.bHspLoginSuccess = true;

            if ( Define.bRequestLineLogin == true )
            {
                HSPCore.GetInstance().RequestMappingToAccount(this);
            }

            if( Define.bCallPurchase == true )
            {
                bPurchasePending = false;
                ViewStore.instanse.Purchase();
            }
		}

        // Failures with code 0x3001 get no popup.
        if( result.IsSuccess() == false && result.GetCode() != 0x3001 )
        {
            ViewPopupDelegate callBack = null;

            if (Define.systemLanguage == SystemLanguage.Japanese)
            {
                ViewPopup.instanse.ShowOk("サーバー接続に失敗しました。接続状態をご確認の上、やり直してください。", callBack);
            }
            else
            {
                ViewPopup.instanse.ShowOk("Failed to connect to the server. Please check the connection and try again.", callBack);
            }
        }

        // Request flags are cleared on every result, so a failed login drops both the pending
        // mapping and the pending purchase.
        firstLogin = false;
        Define.bCallPurchase = false;
        Define.bRequestLineLogin = false;

        if( bPurchasePending == true )
        {
            ViewStore.instanse.PurchaseFail();
        }
    }
    

    /// <summary>
    /// Called by the SDK after login. It requests item delivery, then starts the profile load that
    /// ends in OnMyProfileLoad.
    /// </summary>
    public void OnAfterLogin()
    {
        ViewStore.instanse.RequestItemDelivery();
        HSPMyProfile.LoadMyProfile(this);
    }
    
    
    /// <summary>
    /// On success it replaces sMyProfile with the member number, nickname and profile image URL,
    /// then asks the ranking view to load server time. On failure the previous profile is kept.
    /// </summary>
    public void OnMyProfileLoad(HSPMyProfile myProfile, HSPResult result )
    {
        if( result.IsSuccess() == true )
        {
            sMyProfile = new EvvetiaProfile();           
            sMyProfile.memberNo     = myProfile.GetMemberNo();
            sMyProfile.name 	    = myProfile.GetNickname();
            sMyProfile.photoPath    = myProfile.GetProfileImageURL(true);
            ViewRanking.instanse.LoadServeTime();
        }
    }
    
    /// <summary>
    /// Real time of the previous Update, used to compute the unscaled delta.
    /// </summary>
    private float startTime;
    
    void Update()
    {
        float timeNow = Time.realtimeSinceStartup;
        // The unscaled delta is capped at 0.3 s. After a long pause, timers and animations advance
        // by at most 0.3 s in one frame.
        Define .deltaTimeNoScale = Mathf.Min( timeNow - startTime, 0.3f );
        startTime  = timeNow;

        Define.deltaTime = Time.deltaTime;

        if(Define.cloverMode == true)
		{
			if( Define.serverPass == true )
			{
                // Ticks accumulate only while serverPass is true. Time without it does not count
                // toward clovers.
                cloverServerTimer += (long)(Define.deltaTimeNoScale * TimeSpan.TicksPerSecond);

				// Regeneration runs only below 5 clovers. The same cap of 5 is used below and in
				// CloverStateUpdata.
				if( Define.cloverCount < 5)
				{
					// Starts a countdown at the current clock in seconds plus cloverReloadDelta
					// and saves it as CloverTimer.
					if(cloverReloadTime == 0)
					{
                        cloverReloadTime = ((Define.server_date.Ticks + cloverServerTimer) / TimeSpan.TicksPerSecond) + cloverReloadDelta;
						SaveManager.SetLong("CloverTimer", cloverReloadTime);
					}

                    // Seconds until the next clover. The value is negative once one or more
                    // intervals have passed.
                    long tempLeft = cloverReloadTime - (Define.server_date.Ticks + cloverServerTimer) / TimeSpan.TicksPerSecond;
                    if( tempLeft <= 0 )
					{
                        // Awards every elapsed interval at once. With a delta of 600 and tempLeft
                        // of -700, 1 + 700/600 = 2 clovers. From 1 clover this gives 3, and the
                        // deadline moves on by 1200 s. From 4 clovers the count caps at 5 and the
                        // deadline resets to 0.
                        int tempCount = 1 + (int)(-tempLeft / cloverReloadDelta);
                        
                        Define.cloverCount += tempCount;
                        Define.cloverCount = Mathf.Min(Define.cloverCount, 5);

                        if( Define.cloverCount < 5 )
                        {
                            cloverReloadTime += tempCount * cloverReloadDelta;
                        }
                        else
                        {
                            cloverReloadTime = 0;
                        }
                        
						// The count and the deadline are written together after each award.
						SaveManager.SetInt("Clover", Define.cloverCount);
						SaveManager.SetLong("CloverTimer", cloverReloadTime);
					}
					
					// Redraws only when the whole-second value changes: 125 shows as "2m 5s" and
					// 45 as "45s".
					if(sLeftTime != tempLeft)
					{
						if(Define.cloverCount >= 5)
						{
						    cloverTimer.Text = "-";
						}
						else
						{
						    string strMinute = string.Empty;
						    if (tempLeft/60 > 0)
						    {
						        strMinute = tempLeft/60 + "m ";
						    }
						    strMinute = strMinute + (tempLeft%60) + "s";
						    cloverTimer.Text = strMinute;
						}
					    CloverStateUpdata();
					}

					sLeftTime = tempLeft;
				}
			}
		}

        // The collider on this object is enabled only in the eStop and eALayerClear stage states.
        // The checks avoid toggling it every frame.
        if (Define.stageStage == StageState.eStop || Define.stageStage == StageState.eALayerClear)
        {
			if (col.enabled == false) col.enabled = true;
        }
        else
        {
			if (col.enabled == true) col.enabled = false;
        }
    }
    
    /// <summary>
    /// Closes one view if its flag is set. Closing upgrade or ranking hides the level gauge and
    /// cherry window only if neither of the other two views showing them is open. Closing recommend
    /// hides the clover window only if ranking and upgrade are closed. Time resumes only once all
    /// five flags are false.
    /// </summary>
    public void Hide( V3ViewState in_type )
    {
        if(in_type == V3ViewState.eStore)
        {
            if(showStore == true)
            {
                ViewStore.instanse.Hide();
                showStore = false;
            }
        }
        else if(in_type == V3ViewState.eUpgrade)
        {
            if(showUpgrade == true)
            {
                ViewUpgrade.instanse.Hide();
                showUpgrade = false;

                if(showStore == false && showRanking == false)
                {
                    levelGauge.gameObject.SetActiveRecursively(false);
                    cherryWindow.gameObject.SetActiveRecursively(false);
                }
            }
        }
        else if(in_type == V3ViewState.eOption)
        {
            if(showOption == true)
            {
                ViewOption.instanse.Hide();
                showOption = false;
            }
        }
        else if(in_type == V3ViewState.eRecommend)
        {
            if(showRecommend == true)
            {
                ViewRecommend.instanse.Hide();
                showRecommend = false;
                if(showRanking == false && showUpgrade == false)
                {
                    cloverWindow.gameObject.SetActiveRecursively(false);
                }
            }
        }
        else if(in_type == V3ViewState.eRanking)
        {
            if(showRanking == true)
            {
                ViewRanking.instanse.Hide();
                showRanking = false;

                if(showStore == false && showUpgrade == false)
                {
                    levelGauge.gameObject.SetActiveRecursively(false);
                    cherryWindow.gameObject.SetActiveRecursively(false);
                }
            }
        }

        if(showStore == false && showUpgrade == false && showOption == false && showRecommend == false && showRanking == false)
        {
            Time.timeScale = 1f;
        }
    }

    /// <summary>
    /// Prepares for a scene change: it fades to black, hides everything and disables the three
    /// scroll lists.
    /// </summary>
    public void BeforeLoadScene()
    {
        Define.screenEffect.SetFade( 100 , Color.black );
        HideAll_Order();
        ViewStore.instanse.scrollList.enabled = false;
        ViewUpgrade.instanse.scrollList.enabled = false;
        ViewSlot.instanse.scrollList.enabled = false;
    }

    /// <summary>
    /// Calls Hide on every view whatever its flag, and clears all flags. Unlike HideAll, it leaves
    /// Time.timeScale unchanged.
    /// </summary>
    public void HideAll_Order()
    {
        ViewStore.instanse.Hide();
        showStore = false;
        ViewUpgrade.instanse.Hide();
        showUpgrade = false;
        ViewOption.instanse.Hide();
        showOption = false;
        ViewRecommend.instanse.Hide();
        showRecommend = false;

        ViewRanking.instanse.Hide();
        showRanking = false;

        levelGauge.gameObject.SetActiveRecursively(false);
        cherryWindow.gameObject.SetActiveRecursively(false);
        cloverWindow.gameObject.SetActiveRecursively(false);
        stopClipBox.gameObject.SetActiveRecursively(false);

        spriteGuide0.gameObject.SetActiveRecursively(false);
        spriteGuide1.gameObject.SetActiveRecursively(false);
    }

    /// <summary>
    /// Restores normal time first, then hides only the views whose flags are set. It also hides all
    /// HUD widgets, the in-game UI and the clover effect.
    /// </summary>
    public void HideAll()
    {
    	Time.timeScale = 1f;

        ViewStore.instanse.scrollList.enabled = false;
        ViewUpgrade.instanse.scrollList.enabled = false;

        if( showStore ==true )
        {
            ViewStore.instanse.Hide();
            showStore = false;
        }
        if( showUpgrade ==true )
        {
            ViewUpgrade.instanse.Hide();
            showUpgrade = false;
        }
        if( showOption ==true )
        {
            ViewOption.instanse.Hide();
            showOption = false;
        }
        if( showRecommend ==true )
        {
            ViewRecommend.instanse.Hide();
            showRecommend = false;
        }
        if( showRanking ==true )
        {
            ViewRanking.instanse.Hide();
            showRanking = false;
        }

        levelGauge.gameObject.SetActiveRecursively(false);
        cherryWindow.gameObject.SetActiveRecursively(false);
        cloverWindow.gameObject.SetActiveRecursively(false);
        stopClipBox.gameObject.SetActiveRecursively(false);
        ViewGameUI.instanse.HideAll();
        spriteGuide0.gameObject.SetActiveRecursively(false);
        cloverEffect.gameObject.SetActiveRecursively(false);
        spriteGuide1.gameObject.SetActiveRecursively(false);
    }

    /// <summary>
    /// Animation-end handler that shows the store view again.
    /// </summary>
    private void EndStore(EZAnimation anim)
    {
        ViewStore.instanse.ReShow();
    }

    /// <summary>
    /// Animation-end handler that shows the upgrade view again.
    /// </summary>
    private void EndUpgrade( EZAnimation anim)
    {
        ViewUpgrade.instanse.ReShow();
    }

    /// <summary>
    /// Every call stops game time, including eUI. Each view is placed at its own position and shown
    /// only if its flag is false, so a view that is already shown is not moved or shown again.
    /// </summary>
    public void Show( V3ViewState in_type )
    {
        Time.timeScale = 0f;
        if(in_type == V3ViewState.eStore)
        {
            if(showStore == false)
            {
                ViewStore.instanse.transform.position = new Vector3(0,-30,-50);
                ViewStore.instanse.Show();
                showStore = true;
            }
        }
        else if(in_type == V3ViewState.eUpgrade)
        {
            if(showUpgrade == false)
            {
                ViewUpgrade.instanse.transform.position = new Vector3(0,-30,-10);
                ViewUpgrade.instanse.Show();
                showUpgrade = true;
                // In Challenge mode the cherry window is shown. Outside the Menu scene the level
                // gauge is also shown, plus the clover window in clover mode. Other game types
                // show only the cherry window.
                if (Define.gameType == GameType.Challenge)
                {
                    cherryWindow.gameObject.SetActiveRecursively(true);
                    if (Application.loadedLevelName != "Menu")
                    {
                        levelGauge.gameObject.SetActiveRecursively(true);
                        if(Define.cloverMode == true)
                        {
                            cloverWindow.gameObject.SetActiveRecursively(true);
                        }
                    }
                }
                else
                {
                    cherryWindow.gameObject.SetActiveRecursively(true);                    
                }
            }
        }
        else if(in_type == V3ViewState.eOption)
        {
            if(showOption == false)
            {
                // The option view slides by an offset over 0.3 s with expOut easing instead of
                // being placed directly.
                AnimatePosition.Do(ViewOption.instanse.gameObject,
						EZAnimation.ANIM_MODE.By,
						new Vector3(0,-60,-50),
						new Vector3(0,-30,-50),
						EZAnimation.expOut,0.3f,0f,null,null);
						
                ViewOption.instanse.Show();
                showOption = true;
            }
        }
        else if(in_type == V3ViewState.eRecommend)
        {
            if(showRecommend == false)
            {
                ViewRecommend.instanse.transform.position = new Vector3(0,-30,-50);
                ViewRecommend.instanse.Show();
                showRecommend = true;

                if(Define.cloverMode == true)
                {
                    cloverWindow.gameObject.SetActiveRecursively(true);
                }
            }
        }
        else if(in_type == V3ViewState.eRanking)
        {
            if(showRanking == false)
            {
                ViewRanking.instanse.transform.position = new Vector3(0,-30,-30);
                ViewRanking.instanse.Show();
                showRanking = true;

                levelGauge.gameObject.SetActiveRecursively(true);
                cherryWindow.gameObject.SetActiveRecursively(true);
                if(Define.cloverMode == true)
                {
                    cloverWindow.gameObject.SetActiveRecursively(true);
                }
            }
        }
        else if(in_type == V3ViewState.eUI)
        {
            stopClipBox.gameObject.SetActiveRecursively(true);
        }
    }

    /// <summary>
    /// Sets the five clover icons: frame 0 for a held clover, frame 1 for an empty slot. Clovers
    /// above 5 show as a plus count. For example, 7 fills all five and shows "+2", while 3 fills
    /// three and shows "+0".
    /// </summary>
    public void CloverStateUpdata()
    {
        for (int cloverIndex = 0; cloverIndex < 5; cloverIndex++)
        {
            if (Define.cloverCount > cloverIndex)
            {
                clover_Icon[cloverIndex].SetFrame(0, 0);
            }
            else
            {
                clover_Icon[cloverIndex].SetFrame(0, 1);
            }
        }

        if(Define.cloverCount >= 5)
    	{
		    cloverTimer.Text = "-";
		}
		cloverCount.Text = "+" + Mathf.Max(Define.cloverCount - 5, 0).ToString();
    }

    /// <summary>
    /// The gauge fraction is levelEx divided by GetNextLevelExp, clamped to 0..1. Level 1 with 50
    /// exp gives 50/101, shown as "49.5%".
    /// </summary>
    public void StateUpdata()
    {
        float gaugeValue = Mathf.Clamp01((float)Define.levelEx / (float)GetNextLevelExp());
        levelGauge.Value = gaugeValue;
		levelPersText.Text = string.Format("{0:N1}", Mathf.Clamp(gaugeValue*100,0,100)) + "%";
        levelCountText.Text = Define.level.ToString();
        
        if(Define.cloverMode)
        {
			CloverStateUpdata();
        }
        cherryCount.Text = ViewStore.toString_CoinCount( Define.coinAllCount );
    }

    /// <summary>
    /// Adds to Define.coinCount, not coinAllCount, and spawns a coin effect at the given position.
    /// Nothing happens during the challenge tutorial.
    /// </summary>
    public void AddGetCoin(int in_Num,Vector3 in_pos)
    {
		if( Define.stageManager.challengeTotorialGame )
			return;
		
        Define.coinCount += in_Num;
        GetCoin temp = Instantiate(objGetCoin) as GetCoin;
        temp.start = true;
        temp.coinNum = in_Num;
        temp.makePosition = in_pos;
    }
    
    /// <summary>
    /// Sets the store's static cloverMode before opening the store. CherryButton clears it the same
    /// way.
    /// </summary>
    void CloverButton()
    {
        ViewStore.cloverMode = true;
        Show(V3ViewState.eStore);
    }

    void CherryButton()
    {
        ViewStore.cloverMode = false;
        Show(V3ViewState.eStore);
    }

    /// <summary>
    /// Opens the recommend view when the account is authorized. Otherwise it starts login and
    /// account mapping through RequestLineLogin.
    /// </summary>
    void InviteButton()
    {
		if( V3Manager.instanse.IsAccountAuthorized() )
		{
			V3Manager.instanse.Show(V3ViewState.eRecommend);
		}
		else
		{
			V3Manager.instanse.RequestLineLogin();
		}
    }

    /// <summary>
    /// Mapping callback. On success it reloads the profile, which refreshes sMyProfile through
    /// OnMyProfileLoad.
    /// </summary>
    public void OnIdpIDMap( HSPResult result )
    {
        if( result.IsSuccess() == true )
        {
            HSPMyProfile.LoadMyProfile(this);
        }

        Debug.Log ( "----------------- OnIdpIDMap  " + result.IsSuccess() );
    }

    public bool IsAccountAuthorized()
    {
        return HSPLine.IsAccountAuthorized();
    }

    /// <summary>
    /// In the LOGIN_PHASE2 or UNINITIALIZED state, mapping is deferred: the flag is set and login
    /// restarts, and OnLogin requests the mapping after a playable success. In any other state,
    /// mapping is requested at once.
    /// </summary>
    public void RequestLineLogin()
    {
        if( HSPCore.GetInstance().GetState() == HSPCore.HSPState.LOGIN_PHASE2 
         || HSPCore.GetInstance().GetState() == HSPCore.HSPState.UNINITIALIZED )
        {
            Define.bRequestLineLogin    = true;
            Define.bHspLoginSuccess     = false;

            V3Manager.instanse.HSP_login();
        }
        else
        {
            HSPCore.GetInstance().RequestMappingToAccount(this);
        }
    }
}
