/*
 * Runs the main menu scene. On start it localizes sprites, the guide art and the audio clips, and
 * sizes the layout for the detected Android device. It then polls the Bluetooth connection every
 * 0.7 seconds and switches the mode buttons between enabled and disabled. A shared LOCK screen
 * state in MemoryScript lets only one navigation click through; each click stops the polling,
 * plays line and slide-out tweens, and loads the next scene once the tweens finish. Meanwhile a
 * timed loop flashes the shine of one random mode label, and a video-capture switch is kept in
 * PlayerPrefs and sent to the native plugin.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class MainRootManagerScript : MonoBehaviour
{
    /// <summary>
    /// Latest result of Plugins.checkConnection; Update uses it to show or hide the battery
    /// indicator, and resetUI draws the buttons from it.
    /// </summary>
    bool isBTConnect = false;
    /// <summary>
    /// Connection state the UI was last drawn for; RTCheckState redraws only when isBTConnect
    /// differs from it.
    /// </summary>
    bool bCurState = false;

	public GameObject rootPanel;
    public GameObject buttonBTConnectObject;
    public GameObject buttonBTConnectObject_disbale;
    public GameObject challengeButtonObject;
    public GameObject expertButtonObject;
    public GameObject UserNameObject;
    public UILabel LabelUserName;
    public GameObject labelCMObject;
    public GameObject labelEMObject;
    public GameObject labelHistoryObject;
    public GameObject labelTipObject;
    public GameObject guideObject;

    public AudioSource welcomeAudio;
    public AudioSource BTfailAudio;
    public AudioSource BTConnectAudio;

    public GameObject challengeModeDisabledPic;
    public GameObject expertModeDisabledPic;

    private Vector3 pos_Challenge;
    private Vector3 pos_Expert;
    private Vector3 pos_History;
    private Vector3 pos_Tips;

    /// <summary>
    /// These hold the labels a click handler last sent off screen; OnTipsClick stores the history
    /// label in m_TipsLabelObject.
    /// </summary>
    private GameObject m_ExpertLabelObject;
    private GameObject m_HistoryLabelObject;
    private GameObject m_TipsLabelObject;
    private GameObject m_ChanllengeObject;

    public GameObject LineTL;
    public GameObject LineTR;
    public GameObject LineBL;
    public GameObject LineBR;

    public GameObject LoadPanel;
    public GameObject Bt_LoadPanel;

    public GameObject AngerFlower;

    public GameObject BatteryObject;
    private bool bAlphaFinish = false;
    /// <summary>
    /// Label whose shine RespriteEffect last turned on, so CloseAllAlphaEffect knows which one to
    /// turn off.
    /// </summary>
    private GameObject MarkGameObject;

    public GameObject guideBackgroundObject;

    // i18n test font 
    public UIFont JPTestFont;

    public GameObject DisableObjectCM;
    public GameObject DisableObjectEM;
    public GameObject userPortrait;

    /// <summary>
    /// Stays true until CleanMemberData clears it, and that method also nulls BatteryObject; Update
    /// checks this flag, so after the cleanup it stops touching the battery indicator.
    /// </summary>
    private bool vflageData = true;

    public UISprite switchSprite;

    public GameObject confirmGameobject;

    public UIStretch contentStretch;

    public UIRoot  cameraRoot;

    public GameObject wholeShelter;
    public GameObject ChallObjShine;
    public GameObject ExpertObjShine;
    public GameObject HistoryObjShine;
    public GameObject TipsObjShine;

    /// <summary>
    /// Language prefab loaded by LoadResource4Language and read by updateToInternational; null
    /// stands for English.
    /// </summary>
    private GameObject _CurrentLanguageObject;

    public GameObject CurrentLanguageObject
    {
        get { return _CurrentLanguageObject; }
        set { _CurrentLanguageObject = value; }
    }
	
	/// <summary>
	/// Chooses the y component of the content stretch from the detected Android device generation.
	/// x stays 0.001 for every listed generation, and an unlisted generation leaves the stretch as
	/// the scene set it.
	/// </summary>
	private void Awake()
	{
		AndroidGeneration device = AndroidDeviceHelper.getCurrentAndroidDevice();
		if ( device == AndroidGeneration.Android_800480 ) {
			contentStretch.relativeSize.Set(0.001f,0.001666f);
		}else if ( device == AndroidGeneration.Android_960540 ) {
			contentStretch.relativeSize.Set(0.001f,0.001777f);
		}else if ( device == AndroidGeneration.Android_960640 ) {
			contentStretch.relativeSize.Set(0.001f,0.0015f);
		}else if ( device == AndroidGeneration.Android_1280720 ) {
			contentStretch.relativeSize.Set(0.001f,0.001775f);
		}else if ( device == AndroidGeneration.Android_1280800 ) {
			contentStretch.relativeSize.Set(0.001f,0.0016f);
		}else if ( device == AndroidGeneration.Android_19201080 ) {
			contentStretch.relativeSize.Set(0.001f,0.001777f);
		}else if ( device == AndroidGeneration.Android_25601600 ) {
			contentStretch.relativeSize.Set(0.001f,0.0016f);
		}
	}
    // =========================================================================
    /**override functions */
	void Start()
	{
		// Order matters: the idle state is reset and the localized clips are assigned before
		// anything can play, and the language atlases are loaded before rootPanel's sprites are
		// swapped.
		MemoryScript.GetInstance ().clearToIdleState ();
		initAudioSourcei18n ();
		BatteryObject.SetActiveRecursively(false);
		// Atlas prefab paths keyed by the language code that PlayerPrefs holds under "language".
		Dictionary<string, string> atlasPathGameobjects = new Dictionary<string, string>();
		atlasPathGameobjects.Add("en", "Atlas/Main/MainView");
		atlasPathGameobjects.Add("ja", "Japan_Atlas/Main/MainView_Japan");
		atlasPathGameobjects.Add("de", "German_Atlas/Main/MainView_German");
		MemoryScript.GetInstance().LoadResource4Language(atlasPathGameobjects);
		MemoryScript.GetInstance().updateToInternational(rootPanel, atlasPathGameobjects, "MainView");

		// update text of guide background image for different language
		Dictionary<string, string> materialPathGameobjects = new Dictionary<string, string>();
		materialPathGameobjects.Add("en", "Atlas/Main/Android/MainGuideMaterial");
		materialPathGameobjects.Add("ja", "Japan_Material/Main_Material/Android/MainGuideMaterial_Japan");
		materialPathGameobjects.Add("de", "German_Material/Main_Material/Android/MainGuideMaterial_German");
		InternationalTool tool = new InternationalTool();
		tool.toInternationalShow_withMaterialPath(guideBackgroundObject.GetComponent<UITexture>(), materialPathGameobjects);

		// add for language detection.
		this.i18nDynamicPositionChange();

		// set flower first to false;
		AngerFlower.SetActiveRecursively(false);
		LoadPanel.SetActiveRecursively (false);
		MemoryScript.GetInstance ().CheckIsNeedShowGuide (guideObject ,"Main");
		// reset button effect
		MemoryScript.GetInstance ().SetCurSceenState (MemoryScript.CurSceenState.UNLOCK);

		// 检测连接
		MemoryScript.SceenState stateP = MemoryScript.SceenState.STATENULL;
		MemoryScript.GetInstance().SetSceenState(stateP);
		// The connection is read once here and bCurState is synced before resetUI, so the first
		// poll redraws only if the state has changed since then.
		isBTConnect = Plugins.checkConnection();
		bCurState = isBTConnect;
		resetUI();

		// 设置用户名称
		InitMainUserName();
        
        // 播放声音
		if(MemoryScript.GetInstance ().GetFirstTime() == false)
		{
			// The welcome clip plays only while MemoryScript's first-time flag is false; this
			// block then sets the flag true, and WaitToCheckPlayAudio marks isIntoMain 3 seconds
			// later.
			MainPlayAudio(0);
			MemoryScript.GetInstance ().SetFirstTime(true);
			StartCoroutine (WaitToCheckPlayAudio (3.0f));
		}
        // The portrait is loaded only for a non-null, non-empty global key.
        string key = MemoryScript.GetInstance().GetGlobalKey();
        if ((key != null) && (!key.Equals(String.Empty)))
        {
            callSetPortrait(key);
        }

		//set first frame
		InvokeRepeating("AutoCheckConnectionState", 0.0f, 0.7f);
        
        // play the alpha effect.
        StartAlphaEffect();
        // Applies the stored video switch state to the plugin and the switch sprite without
        // showing the confirm window.
        InitVideoSwitch();
    }
	void Update ()
	{
		// Every frame while the flag holds, the battery indicator is shown and refreshed only
		// while connected, and hidden otherwise.
		if (vflageData == true) {
			if (!isBTConnect)
				BatteryObject.SetActive (false);
			else {
				BatteryObject.SetActive (true);
				MemoryScript.GetInstance ().updatePowerInfo (BatteryObject);
			}
		}
	}

	/// <summary>
	/// Only for German: the expert shine moves 8.5 local units left, and the history and tips
	/// shines move 8.5 units right. Every other language keeps the scene positions.
	/// </summary>
	void i18nDynamicPositionChange(){
		string vLanguageName = PlayerPrefs.GetString ("language");
		if ("de".Equals (vLanguageName)) {
			Vector3 posChall= ChallObjShine.transform.localPosition;
			Vector3 posExper= ExpertObjShine.transform.localPosition;
			Vector3 posHistory = HistoryObjShine.transform.localPosition;
			Vector3 posTips = TipsObjShine.transform.localPosition;
			posExper.x = posExper.x-8.5f;
			posHistory.x = posHistory.x+8.5f;
			posTips.x = posTips.x+8.5f;
			ChallObjShine.transform.localPosition = posChall;
			ExpertObjShine.transform.localPosition = posExper;
			HistoryObjShine.transform.localPosition = posHistory;
			TipsObjShine.transform.localPosition = posTips;
			Vector3 posEM = labelEMObject.transform.localPosition;
			labelEMObject.transform.localPosition = posEM;
		}
	}

	/// <summary>
	/// Sets _CurrentLanguageObject for the language in PlayerPrefs. "de" and "ja" load the prefab
	/// at their path through Resources.Load, "en" clears it to null, and any other code keeps the
	/// previous value. A null dictionary, or one without "en", returns without change; the entry
	/// for a selected "de" or "ja" must exist, or the indexer throws KeyNotFoundException.
	/// </summary>
	public void LoadResource4Language(Dictionary<string, string> atlasPathGameobjects)
	{
		string name = PlayerPrefs.GetString ("language");
		if (atlasPathGameobjects == null || !atlasPathGameobjects.ContainsKey("en")) {
			return;
		}
		switch (name) {
		case "de": {
				this._CurrentLanguageObject = (GameObject)Resources.Load(atlasPathGameobjects ["de"], typeof(GameObject));
			}
			break;
		case "ja": {
				this._CurrentLanguageObject = (GameObject)Resources.Load(atlasPathGameobjects ["ja"], typeof(GameObject));
			}
			break;
		case "en": {
				this._CurrentLanguageObject = null;
			}
			break;
		default: {
			}
			break;
		}
	}//end of function LoadResource4Language

	/// <summary>
	/// Walks targetRoot and every descendant depth-first. It localizes a UISprite if one is
	/// present, otherwise a UIImageButton, using _CurrentLanguageObject, so LoadResource4Language
	/// must run first for that field to match the current language. Children are visited whether or
	/// not the node itself had either component.
	/// </summary>
	public void updateToInternational(GameObject targetRoot, Dictionary<string, string> atlasPathGameobjects, string englishAtlasName)
	{
		InternationalTool tool = new InternationalTool();
		UISprite sprite = targetRoot.transform.GetComponent<UISprite>();
		UIImageButton imageButton = targetRoot.transform.GetComponent<UIImageButton>();
		if (sprite != null) {
			tool.toInternationalShow_Test (sprite, typeof(UISprite), atlasPathGameobjects, englishAtlasName, this._CurrentLanguageObject);
		} else if (imageButton != null) {
			tool.toInternationalShow_Test (imageButton, typeof(UIImageButton), atlasPathGameobjects, englishAtlasName, this._CurrentLanguageObject);
		}
		//遍历子孩子
		for (int i = 0; i < targetRoot.transform.childCount; ++i) {
			Transform t = targetRoot.transform.GetChild(i);
			updateToInternational(t.gameObject, atlasPathGameobjects, englishAtlasName);
		}
	}

	/// <summary>
	/// Assigns the language-specific clips to the three audio sources; this must happen before
	/// MainPlayAudio can play them.
	/// </summary>
	private void initAudioSourcei18n() {
		MemoryScript.GetInstance ().setDynamicAudioClip(welcomeAudio, MemoryScript.AudioSourceType.AUDIO_WELCOME);
		MemoryScript.GetInstance ().setDynamicAudioClip(BTConnectAudio, MemoryScript.AudioSourceType.AUDIO_BTCONNECT_OK);
		MemoryScript.GetInstance ().setDynamicAudioClip(BTfailAudio, MemoryScript.AudioSourceType.AUDIO_BTCONNECT_FAILED);
	}

	// =========================================================================
    
    // 获取连接状态
    // 定时检测连接状态，调用方法resetUI
    public void RTCheckState()
    {
        // Example: the UI was last drawn as connected (bCurState true) and the link is now down.
        // resetUI hides the mode buttons and bCurState becomes false, so later ticks do nothing
        // until the link returns.
        isBTConnect = Plugins.checkConnection();

        if (isBTConnect != bCurState)
        {
            resetUI();
            bCurState = isBTConnect;
        }
    }

    public void resetUI()
    {
        // Shows exactly one of the two Bluetooth button variants and enables or disables the mode
        // buttons to match isBTConnect.
        ShowDisableButton(isBTConnect);
        if (isBTConnect)
        {
            buttonBTConnectObject.SetActiveRecursively(true);
            buttonBTConnectObject_disbale.SetActiveRecursively(false);

        }
        else
        {
            buttonBTConnectObject.SetActiveRecursively(false);
            buttonBTConnectObject_disbale.SetActiveRecursively(true);

        } 
    }

    public void ShowDisableButton(bool btconnect)
    {
        // The challenge and expert buttons show only while connected; their disabled overlays take
        // the opposite state.
        if (!btconnect)
        {
            challengeButtonObject.SetActiveRecursively(false);
            expertButtonObject.SetActiveRecursively(false);
        }
        else
        {
            challengeButtonObject.SetActiveRecursively(true);
            expertButtonObject.SetActiveRecursively(true);
        }
        SetDisableIcon(!btconnect);
    }

    // 设置用户名 
    // 在创建新用户和登陆到现有用户谁调用
    private void SetMainUserName(string vstrName)
    {
        // Names longer than 8 characters keep their first 7 characters and gain "...". A
        // 10-character name shows its first 7 letters followed by "...", while an 8-character name
        // is shown unchanged. vstrName must not be null, since its Length is read.
        string newStr = String.Empty;
        int maxLenth = 8;
        if (vstrName.Length > maxLenth)
        {
            newStr = vstrName.Substring(0, maxLenth - 1);
            newStr += "...";
            vstrName = newStr;
        }
        LabelUserName.text = vstrName;
    }

    // 登陆界面根据登录用户获取用户名
    public void InitMainUserName()
    {
        string strName = @"someone@mail.example";
        // Shows the user name held by MemoryScript, truncated by SetMainUserName.
        strName = MemoryScript.GetInstance().GetGlobalUserName();
        SetMainUserName(strName);
    }
    public void OnChallengeClick(GameObject tweenLabelObject)
    {


        // The LOCK state blocks every other click handler here until OnWaittingTween unlocks it
        // just before loading, so a double tap cannot start two scene loads.
        if (MemoryScript.GetInstance().GetCurSceenState() == MemoryScript.CurSceenState.LOCK)
            return;
        MemoryScript.GetInstance().SetCurSceenState(MemoryScript.CurSceenState.LOCK);
        // Polling stops so that a connection change cannot redraw the buttons during the
        // transition.
        CancelCheck();

		// Lines start at three corners: every corner but the top-left.
		StartLineEffect (LineTR);
		StartLineEffect (LineBL);
		StartLineEffect (LineBR);


        m_ExpertLabelObject = labelEMObject;

        // The expert label slides to x -800 and the history and tips labels slide to x 800, each
        // over 0.5 seconds, keeping y and z.
        TweenPosition.Begin(m_ExpertLabelObject, 0.5f, new Vector3(-800.0f, labelEMObject.transform.localPosition.y, labelEMObject.transform.localPosition.z));
        
        
        m_HistoryLabelObject = labelHistoryObject;
        TweenPosition.Begin(m_HistoryLabelObject, 0.5f, new Vector3(800.0f, labelHistoryObject.transform.localPosition.y, labelHistoryObject.transform.localPosition.z));
        
        m_TipsLabelObject = labelTipObject;
        TweenPosition.Begin(m_TipsLabelObject, 0.5f, new Vector3(800.0f, labelTipObject.transform.localPosition.y, labelTipObject.transform.localPosition.z));

        // Challenge mode turns the plugin's swing mode on and flags challenge in MemoryScript
        // before the next scene loads.
        Plugins.setSwingMode(true);
        MemoryScript.GetInstance().isChallenge = true;
        
        // The 0.5 second wait matches the tween length.
        StartCoroutine(OnWaittingTween("NewChooseMaster", 0.5f));
    }
    /// <summary>
    /// Same flow as OnChallengeClick, for expert mode. Lines start at every corner but the
    /// bottom-left, the other three labels slide out, swing mode and isChallenge are set false, and
    /// the club choice scene loads.
    /// </summary>
    public void OnExperClick(GameObject tweenLabelObject)
    {
        if (MemoryScript.GetInstance().GetCurSceenState() == MemoryScript.CurSceenState.LOCK)
            return;
        MemoryScript.GetInstance().SetCurSceenState(MemoryScript.CurSceenState.LOCK);
        CancelCheck();

		StartLineEffect (LineTR);
		StartLineEffect (LineTL);
		StartLineEffect (LineBR);

        m_ChanllengeObject = labelCMObject;       
        TweenPosition.Begin(m_ChanllengeObject, 0.5f, new Vector3(-800, labelCMObject.transform.localPosition.y, labelCMObject.transform.localPosition.z));

        
        m_HistoryLabelObject = labelHistoryObject;
        TweenPosition.Begin(m_HistoryLabelObject, 0.5f, new Vector3(800.0f, labelHistoryObject.transform.localPosition.y, labelHistoryObject.transform.localPosition.z));

        m_TipsLabelObject = labelTipObject;
        TweenPosition.Begin(m_TipsLabelObject, 0.5f, new Vector3(800.0f, labelTipObject.transform.localPosition.y, labelTipObject.transform.localPosition.z));
        print("Exper :Effect end");
        Plugins.setSwingMode(false);
        MemoryScript.GetInstance().isChallenge = false;
        print("Exper: Set Swing mode finish!!!");
        StartCoroutine(OnWaittingTween("NewChooseClub", 0.5f));
    }
    /// <summary>
    /// Same lock-and-slide flow. Lines start at every corner but the top-right, and the history
    /// scene loads after 0.5 seconds.
    /// </summary>
    public void OnHistoryClick(GameObject tweenLabelObject)
    {
        if (MemoryScript.GetInstance().GetCurSceenState() == MemoryScript.CurSceenState.LOCK)
            return;
        MemoryScript.GetInstance().SetCurSceenState(MemoryScript.CurSceenState.LOCK);
        CancelCheck();
		StartLineEffect (LineTL);
		StartLineEffect (LineBL);
		StartLineEffect (LineBR);
        m_ChanllengeObject = labelCMObject;
        TweenPosition.Begin(m_ChanllengeObject, 0.5f, new Vector3(-800, labelCMObject.transform.localPosition.y, labelCMObject.transform.localPosition.z));

        m_ExpertLabelObject = labelEMObject;
        TweenPosition.Begin(m_ExpertLabelObject, 0.5f, new Vector3(-800, labelEMObject.transform.localPosition.y, labelEMObject.transform.localPosition.z));

        m_TipsLabelObject = labelTipObject;
        TweenPosition.Begin(m_TipsLabelObject, 0.5f, new Vector3(800.0f, labelTipObject.transform.localPosition.y, labelTipObject.transform.localPosition.z));

        StartCoroutine(OnWaittingTween("History", 0.5f));
    }
    /// <summary>
    /// Lines start at every corner but the bottom-right. Here m_TipsLabelObject holds the history
    /// label, which slides right. The web view loads through OnWaittingTweenToWeb, which skips the
    /// asset cleanup and the load panel.
    /// </summary>
    public void OnTipsClick(GameObject tweenLabelObject)
    {
        if (MemoryScript.GetInstance().GetCurSceenState() == MemoryScript.CurSceenState.LOCK)
            return;
        MemoryScript.GetInstance().SetCurSceenState(MemoryScript.CurSceenState.LOCK);
        CancelCheck();
		StartLineEffect (LineTL);
		StartLineEffect (LineBL);
		StartLineEffect (LineTR);
        m_ChanllengeObject = labelCMObject;
        TweenPosition.Begin(m_ChanllengeObject, 0.5f, new Vector3(-800, labelCMObject.transform.localPosition.y, labelCMObject.transform.localPosition.z));

        m_ExpertLabelObject = labelEMObject;
        TweenPosition.Begin(m_ExpertLabelObject, 0.5f, new Vector3(-800, labelEMObject.transform.localPosition.y, labelEMObject.transform.localPosition.z));

        m_TipsLabelObject = labelHistoryObject;
        TweenPosition.Begin(m_TipsLabelObject, 0.5f, new Vector3(800.0f, labelHistoryObject.transform.localPosition.y, labelHistoryObject.transform.localPosition.z));

        StartCoroutine(OnWaittingTweenToWeb(0.5f));
    }
    /// <summary>
    /// Takes the lock and stops polling, then loads the user management scene at once, with no
    /// tweens.
    /// </summary>
    public void OnClickUserName()
    {
        if (MemoryScript.GetInstance().GetCurSceenState() == MemoryScript.CurSceenState.LOCK)
            return;
        MemoryScript.GetInstance().SetCurSceenState(MemoryScript.CurSceenState.LOCK);
        CancelCheck();
        MemoryScript.GetInstance().LoadLevel("UserManagement", false ,true);
    }
    
    /// <summary>
    /// Shows the loading flower and waits out the tweens. It then frees unused assets, runs garbage
    /// collection, releases the lock and hands AngerFlower to MemoryScript as the load panel before
    /// loading vScene.
    /// </summary>
    public IEnumerator OnWaittingTween(string vScene, float waitTime)
    {
        ShowFlower();
        yield return new WaitForSeconds(waitTime);

		CleanAllTheASetData ();
        MemoryScript.GetInstance().SetCurSceenState(MemoryScript.CurSceenState.UNLOCK);
        MemoryScript.GetInstance().SetLoadPanel(AngerFlower);
        MemoryScript.GetInstance().LoadLevel(vScene, true, true);
    }

    /// <summary>
    /// Works like OnWaittingTween but loads the web view without freeing assets or setting a load
    /// panel, and passes false as LoadLevel's second argument.
    /// </summary>
    public IEnumerator OnWaittingTweenToWeb(float waitTime)
    {
        ShowFlower();
        NGUIDebug.Log("waitting to load sceen");
        yield return new WaitForSeconds(waitTime);
        MemoryScript.GetInstance().SetCurSceenState(MemoryScript.CurSceenState.UNLOCK);
        MemoryScript.GetInstance().LoadLevel("WebView", false ,true);
    }

    /// <summary>
    /// Takes the lock and loads the help scene without tweens; LoadPanel, not the flower, is
    /// registered as the load panel, and LoadLevel gets true then false.
    /// </summary>
    public void OnHelpClick()
    {

        if (MemoryScript.GetInstance().GetCurSceenState() == MemoryScript.CurSceenState.LOCK)
            return;
        MemoryScript.GetInstance().SetCurSceenState(MemoryScript.CurSceenState.LOCK);
        CancelCheck();
        MemoryScript.GetInstance().SetLoadPanel(LoadPanel);
        MemoryScript.GetInstance().LoadLevel("HelpScene_Android", true, false);
    }

	/// <summary>
	/// Opens the Bluetooth accessory picker with its loading indicator and timeout; see
	/// showIndicatorAndOpenBluetooth.
	/// </summary>
	public void OnClickToBTSetting()
    {
		showIndicatorAndOpenBluetooth();
    }

    // =========================================================================
    // MusicPlayer
    //文件播放，普通声音的播放 1.微标发变化播放2.连接成功3.test
    public void MainPlayAudio(int nflage)
    {
		// Plays only when MemoryScript allows audio and AudioStyle is 0. 0 plays the welcome clip,
		// 1 the connection-failed clip and 2 the connected clip; any other value plays nothing.
		if (MemoryScript.GetInstance ().IsPlayAudio) {
			if (MemoryScript.GetInstance ().AudioStyle == 0) {
				//根据文件名播放声音
				if (nflage == 0)
					welcomeAudio.Play ();
				if (nflage == 1)
					BTfailAudio.Play ();
				if (nflage == 2)
					BTConnectAudio.Play ();
			}
		}
    }
	
	/// <summary>
	/// Sets isIntoMain after fSecond seconds; Start calls it with 3 seconds once the welcome clip
	/// begins.
	/// </summary>
	public IEnumerator WaitToCheckPlayAudio(float fSecond)
	{
		yield return new WaitForSeconds(fSecond);
		MemoryScript.GetInstance ().isIntoMain = true;
	}

    // =========================================================================
    // LineEffect

    // 关闭动态线框
    public void CloseDynamicEffect()
    {
        // Challenge
		labelCMObject.transform.FindChild("ModeShine").GetComponent<TweenAlpha>().enabled = false;
        
        // Express
		labelEMObject.transform.FindChild("ModeShine").GetComponent<TweenAlpha>().enabled = false;
    }

    //run
    public void StartLineEffect(GameObject vObject)
    {
        // vObject must carry a LineEffect component, or this throws.
        vObject.GetComponent<LineEffect>().StartEffect();
    }
    // =========================================================================
    // Anger flower;
    public void ShowFlower()
    {
        // Shown while a scene change waits out its tweens.
        AngerFlower.SetActiveRecursively(true);
    }

    // =========================================================================
    // LabelEffect
    // close LabelEffect
    public void CloseAllEffect()
    {
		// Hides the shine sprite and stops its alpha tween on all four labels. Each label needs a
		// child named ModeShine with both components; otherwise FindChild returns null and the
		// access throws.
		labelCMObject.transform.FindChild("ModeShine").GetComponent<UISprite>().enabled = false;
		labelCMObject.transform.FindChild("ModeShine").GetComponent<TweenAlpha>().enabled = false;

		labelEMObject.transform.FindChild("ModeShine").GetComponent<UISprite>().enabled = false;
		labelEMObject.transform.FindChild("ModeShine").GetComponent<TweenAlpha>().enabled = false;
		labelHistoryObject.transform.FindChild("ModeShine").GetComponent<UISprite>().enabled = false;
		labelHistoryObject.transform.FindChild("ModeShine").GetComponent<TweenAlpha>().enabled = false;
		labelTipObject.transform.FindChild("ModeShine").GetComponent<UISprite>().enabled = false;
		labelTipObject.transform.FindChild("ModeShine").GetComponent<TweenAlpha>().enabled = false;
    }

    // open
    public void OpenAllEffect()
    {
        // Restarts the alpha tween only on the challenge and expert shines and leaves the sprites'
        // enabled state as it is.
        labelCMObject.transform.FindChild("ModeShine").GetComponent<TweenAlpha>().enabled = true;
        
        labelEMObject.transform.FindChild("ModeShine").GetComponent<TweenAlpha>().enabled = true;
    }


    
    public void AutoCheckConnectionState()
    {
        // Target of the 0.7 second InvokeRepeating set up in Start.
        RTCheckState();
    }

    // 取消ckeck
    public void CancelCheck()
    {
        // Cancels only the connection poll, by method name; the label flash loop scheduled with
        // Invoke keeps running.
        this.CancelInvoke("AutoCheckConnectionState");
    }


    //=========================================================usering

    public int GetRandomValue(bool bBTConnection)
    {
       
        // NGUITools.RandomRange includes both bounds. When connected it gives 1 to 4, so any label
        // can flash; when disconnected it gives 3 or 4, so only the history or tips label flashes
        // and the disabled challenge and expert labels do not.
        int nRandomValue =0;
        if (bBTConnection)
        {
            nRandomValue = NGUITools.RandomRange(1, 4);
        }
        else
        {
            nRandomValue = NGUITools.RandomRange(3, 4);
        }
        
        NGUIDebug.Log("Random number:" + nRandomValue, Color.white);
        return nRandomValue;
    }
    public void RespriteEffect(int nNum)
    {
        // Maps 1 to challenge, 2 to expert, 3 to history and 4 to tips, and records the chosen
        // label in MarkGameObject.
        GameObject labelPlayTempObject = null;
        if (nNum == 1)
        {
            labelPlayTempObject = labelCMObject;
            MarkGameObject = labelCMObject;
        }
        else if (nNum == 2)
        {
            labelPlayTempObject = labelEMObject;
            MarkGameObject = labelEMObject;
        }
        else if (nNum == 3)
        {
            labelPlayTempObject = labelHistoryObject;
            MarkGameObject = labelHistoryObject;
        }
        else if (nNum == 4)
        {
            labelPlayTempObject = labelTipObject;
            MarkGameObject = labelTipObject;
        }

        // Any other number, or a null label after CleanMemberData, returns before the close is
        // scheduled, which ends the flash loop.
        if (labelPlayTempObject == null)
            return;
        //target first
        labelPlayTempObject.transform.FindChild("ModeShine").gameObject.GetComponent<UISprite>().enabled = true;
        labelPlayTempObject.transform.FindChild("ModeShine").gameObject.GetComponent<TweenAlpha>().enabled = true;
        // Four seconds later CloseAllAlphaEffect turns this shine off and schedules the next
        // flash.
        Invoke("CloseAllAlphaEffect", 4.0f); 
    }

    //=========================================================
    //alpha to  code
    void AlphaEffect(){
        // One step of the flash loop. StartAlphaEffect calls this after 0.5 seconds, the shine
        // stays on for 4 seconds, and 3 seconds pass before the next pick.
        RespriteEffect(GetRandomValue(isBTConnect));
    }
    public void StartAlphaEffect()
    {
        Invoke("AlphaEffect", 0.5f);
    }
    public void CloseAllAlphaEffect()
    {
        // With no marked label, because none has flashed yet or CleanMemberData cleared it, this
        // returns without rescheduling, which stops the loop.
        if (MarkGameObject == null)
            return;
        MarkGameObject.transform.FindChild("ModeShine").gameObject.GetComponent<UISprite>().enabled = false;
        MarkGameObject.transform.FindChild("ModeShine").gameObject.GetComponent<TweenAlpha>().enabled = false;
        Invoke("AlphaEffect", 3.0f);
    }
    public void GetCurBattery()
    {
    }

    //seting enable
    public void SetDisableIcon( bool disable)
    {
        // true shows the disabled overlays on both the challenge and expert modes.
        DisableObjectCM.SetActive(disable);
        DisableObjectEM.SetActive(disable);
    }

	public void CleanAllTheASetData(){
		// Frees assets that are no longer referenced, then forces a managed collection;
		// OnWaittingTween calls this just before a scene load.
		Resources.UnloadUnusedAssets ();
		System.GC.Collect ();
	}

	public void CleanMemberData(){
        // Drops the references to scene objects and clears vflageData so that Update stops using
        // BatteryObject.
        rootPanel = null;
        buttonBTConnectObject = null;
        buttonBTConnectObject_disbale = null;
        challengeButtonObject = null;
        expertButtonObject = null;
        UserNameObject = null;
        labelCMObject = null;
        labelEMObject =null;
        labelHistoryObject = null;
        labelTipObject = null;
        guideObject = null;

        welcomeAudio = null;
        BTfailAudio = null;
        BTConnectAudio = null;

        challengeModeDisabledPic = null;
        expertModeDisabledPic = null;

        m_ExpertLabelObject = null;
        m_HistoryLabelObject = null;
        m_TipsLabelObject = null;
        m_ChanllengeObject = null;

        LineTL = null;
        LineTR = null;
        LineBL = null;
        LineBR = null;

        LoadPanel = null;

        AngerFlower = null;

        BatteryObject = null;
        MarkGameObject = null;

        guideBackgroundObject = null;

        // i18n test font 
        JPTestFont = null;
        DisableObjectCM = null;
        DisableObjectEM = null;
		vflageData = false;
	}

    public void DynamicChangeTipScale(){
        // Japanese only: scales the tips shine and the TipsBTN child to fixed sizes. Other
        // languages keep the scene scales.
        string curLanguageName = PlayerPrefs.GetString ("language");
        if ((curLanguageName != String.Empty) && (curLanguageName == "ja"))
        {
            GameObject vInfoTipsBTNObjectJpn = labelTipObject.transform.FindChild ("TipsBTN").gameObject;
            GameObject vInfoShine = labelTipObject.transform.FindChild("ModeShine").gameObject;
            Vector3 scaleInfo = new Vector3 (251.2f, 175.5f, 1);
            Vector3 scaleInfoTip = new Vector3 (231f, 164f, 1);
            vInfoShine.transform.localScale = scaleInfo;
            vInfoTipsBTNObjectJpn.transform.localScale = scaleInfoTip;
        }


    }

    //set user portrait
    public void callSetPortrait(String portraitName)
    {
        //Set avatar background image
		UITexture uiTexture = userPortrait.GetComponent<UITexture>();
        //Build a texture
        Texture2D portraitTexture = new Texture2D(262,143+97, TextureFormat.ARGB32, false ,false);  
        //get user portrait image
        byte[] scoreAchievedImageByte = null;
        // Asks the current Unity Android activity for the portrait as a Base64 string through
        // getCurUserPortrait, then disposes both JNI references. A null or empty result means no
        // portrait, and the texture stays as it was.
        AndroidJavaClass unityPlayerClass = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
        AndroidJavaObject curActivityObject = unityPlayerClass.GetStatic<AndroidJavaObject>("currentActivity");
        String imageBase64Str = curActivityObject.Call<String>("getCurUserPortrait");
        curActivityObject.Dispose();
        unityPlayerClass.Dispose();

        if ((imageBase64Str == null) || imageBase64Str.Equals(String.Empty))
        {
            print("None portrait found!!");
            return;
        }

        // Decoding throws FormatException on text that is not Base64. LoadImage resizes the
        // texture to the decoded image, so the starting 262 by 240 size is replaced.
        scoreAchievedImageByte = System.Convert.FromBase64String(imageBase64Str);
        print("Found portrait , after convert!!");
        portraitTexture.LoadImage(scoreAchievedImageByte);
        uiTexture.material.mainTexture = portraitTexture;
    }

	public void showConfirmView(){
		Plugins.showVideoConfirmWindow (true);
	}
	public void showWholeShelter(){
		wholeShelter.SetActive (true);
	}

	public void hideWholeShelter(){
		wholeShelter.SetActive (false);
	}
    public void onClickVideoSwitch(GameObject sensorObj)
    {
        UISprite sensorSprite = null;
        // Returns without change if the clicked object or its UISprite is missing.
        if(sensorObj)
        {
            sensorSprite = sensorObj.GetComponent<UISprite>();
            if(sensorSprite == null)
            {
                print("Error:onClickVideoSwitch,Can't get sensor sprite");
                return;
            }
        }
        else
        {
            print("Error:onClickVideoSwitch,Can't get sensor object");
            return;
        }
        
        // A missing, empty or "off" stored state counts as off, so the first click turns video on;
        // any other stored value counts as on. The new state is saved at once, sent to the plugin
        // and mirrored in MemoryScript.bOpenVideoCapture.
        string switchState = PlayerPrefs.GetString("VideoSwitchState");
		if((switchState == null) 
           || (string.Empty.Equals(switchState))
           || ("off".Equals(switchState)))
        {
            PlayerPrefs.SetString("VideoSwitchState", "on");
			PlayerPrefs.Save();
            Plugins.SetVideoSwitch(true);
			MemoryScript.GetInstance().bOpenVideoCapture = true;
			// Only switching on shows the confirm window.
			Plugins.showVideoConfirmWindow(true);

            sensorSprite.spriteName = "video_on";
        }
        else
        {
            PlayerPrefs.SetString("VideoSwitchState", "off");
			PlayerPrefs.Save();
            Plugins.SetVideoSwitch(false);
			MemoryScript.GetInstance().bOpenVideoCapture = false;
            sensorSprite.spriteName = "video_off";
        }
        
        
    }
    
    void InitVideoSwitch()
    {
        // Uses the same off rule as onClickVideoSwitch, but only applies the stored state; it
        // neither saves nor shows the confirm window.
        string switchState = PlayerPrefs.GetString("VideoSwitchState");
        if((switchState == null) 
           || (string.Empty.Equals(switchState))
           || ("off".Equals(switchState)))
        {
            Plugins.SetVideoSwitch(false);
			MemoryScript.GetInstance().bOpenVideoCapture = false;
            switchSprite.spriteName = "video_off";
        }
        else
        {
            Plugins.SetVideoSwitch(true);
			MemoryScript.GetInstance().bOpenVideoCapture = true;
            switchSprite.spriteName = "video_on";
        }
        
        
    }

	public void ReceiveBtActiviyExit(String codes){
		NGUIDebug.Log("ReceiveBtActiviyExit");
		// Stops the picker timeout early and hides the indicator; stopping by name works because
		// LateCoutine was started by name.
		StopCoroutine("LateCoutine");
		Bt_LoadPanel.SetActiveRecursively (false);
	}

	private void showIndicatorAndOpenBluetooth(){
		// Stopping first keeps repeated taps from running two timeouts that would hide the panel
		// at different times.
		StopCoroutine("LateCoutine");
		Bt_LoadPanel.SetActiveRecursively (true);
		StartCoroutine ("LateCoutine");
	}

	IEnumerator LateCoutine(){
		// 600 fixed-update steps, about 12 seconds at Unity's default 0.02 second fixed timestep,
		// before the indicator hides on its own.
		int count = 600;
		Plugins.ShowBluetoothAccessoryPicker();

		for(;count>0;){
			count--;
			yield return new WaitForFixedUpdate();
		}
		Bt_LoadPanel.SetActiveRecursively (false);
	}
}
