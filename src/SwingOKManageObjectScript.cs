/*
 * Drives the screen shown after a swing. Awake and Start read the user's recorded swing from
 * MemoryScript statics, and in challenge mode the master swing too. Start then swaps the language
 * atlases, rotates the address view and fills either the practice (expert) timing panels or the
 * challenge accuracy, score and legend panels. Update polls the Bluetooth link every tenth frame,
 * debounces it, and each frame re-applies the battery icon, swing-again button and menu colliders
 * to match. The public methods are UI callbacks: they toggle the slide-out menu, the swing-line
 * animation and the anchor labels, save settings through MemoryScript and Plugins, or lock the
 * screen state and load another level.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

public class SwingOKManageObjectScript : MonoBehaviour {
	/* This is SwingOK Manage script,need manage others object */
	public GameObject rootPanel;
	//tweener target
	public GameObject tweenerTargectObject;
	public GameObject  MemuObject;
	public GameObject addressPanel;
	
	public GameObject swingAgainBtn;
	public GameObject titleSprite;
	
	public GameObject backButton;
	public GameObject frontWholeView;
	
	public GameObject hideGuideButton; 
	public GameObject shareButtons;	
	public GameObject shareControlButton;
	public GameObject expertModeInfoPanel;
	public GameObject expertTempoAnalyse;
	// short progress bar for challenge mode.
	public GameObject evaluatePanel;		
	public GameObject backAccuracy;				
	public GameObject downAccuracy;				
	public GameObject masterSwingLine;		
	public GameObject masterHandSwingLine;		
	public GameObject userSwingLine;		
	public GameObject userVirtualClub;	
	public GameObject userHandSwingLine;	
	public GameObject menuButton;		
	public GameObject loadingPanel;
	public GameObject switchToBallPath;

	public GameObject backdownSprite;
	public GameObject bottomArrowIn3DPanel;
    public GameObject hideButtonObject;// "Hide Cues" button.
	

	public GameObject userLegendLabelObj;
	public GameObject masterLegendLabelObj;
	public GameObject clubLegendLabelObj;

    public GameObject spriteLineHObj;// "Hide Cues" small "-". 
	
	public UIImageButton setAsBestBtn;
	
	public GameObject DeleteDialogObject;	
    
    public GameObject swingFlightBtnObjs;

    /// <summary>
    /// True while the slide-out menu is tweened out. OnClickMenu flips it both ways;
    /// OnMenuOtherClick only clears it.
    /// </summary>
    private bool isMenuOpen;
    /// <summary>
    /// True while OnClickHideGuides has deactivated frontWholeView. It starts false, so the first
    /// click hides the view.
    /// </summary>
    private bool isFrontHide;
	// short progress bar for challenge mode.
	public GameObject userDownProgressPanel; 
	public GameObject masterDownProgressPanel;
	public GameObject shortProgressPanelInChallengeMode;
	public GameObject shortProgressPanelInExpertMode;
	
	public GameObject defaultScreenObject;

	public GameObject PlayController;
	public GameObject replayProcessPicture;
	public GameObject replayProcessObjs;
	public GameObject wholeObjects;
	public GameObject swingLevelObj;
    /// <summary>
    /// Maps upper score bounds, as fractions of a 100-point score, to rating words. It is filled in
    /// Start and read only by SetChallengeModeDataAndScreen.
    /// </summary>
    private Dictionary<float,string> levelDic;

	public GameObject MenuSprite;
	public GameObject HeaderObjects;
    public GameObject BatteryObject;

	public SwingAnchorMaker MasterSwingLineAnchorMaker;
	public SwingAnchorMaker UserSwingLineAnchorMaker;

	/// <summary>
	/// Start takes it from maxMph when impType is 1 and from impMph otherwise. It holds the raw
	/// recorded value; the expert setup converts it to the user's unit when displaying it.
	/// </summary>
	private float speedValue; //user's speed value of one swing.

	public UILabel expertInfoLabel;
	public UILabel backSwingLabel;
	public UILabel downSwingLabel;
	public GameObject ProcessObjs;


    public GameObject SpriteVInRight;
    public GameObject SpriteVInLeft;

	public UILabel Label_ChangeClubLabel;
	public UILabel Label_CalibrateLabel;
	public UILabel Label_DefaultScreen;
	public UILabel Label_SwingAgainLabel;
	public UILabel Label_AudioAssistLabel;

	public UILabel Label_SwingLevel;
	public UILabel Label_ExpertInfoLabel;
	public UILabel Label_TextBackSwing;
	public UILabel Label_TextDownSwing;
	
	public UILabel Label_BackLabel;
	public UILabel Label_BackAccuracyLabel;
	public UILabel Label_DownLabel;
	public UILabel Label_DownAccuracyLabel;
	public UILabel Label_UserLineAnchor_Back90;
	public UILabel Label_UserLineAnchor_TopofBack;
	public UILabel Label_UserLineAnchor_Down90;
	public UILabel Label_UserLineAnchor_Impact;
	public UILabel Label_MasterLineAnchor_Back90;
	public UILabel Label_MasterLineAnchor_TopofBack;
	public UILabel Label_MasterLineAnchor_Down90;
	public UILabel Label_MasterLineAnchor_Impact;
	
	public GameObject backValueObj;
	public GameObject downValueObj;
	
	//For Test
	public UIFont JPTestFont;
	public GameObject changeClubBoxcollide;
	public GameObject calibrateBoxcollide;

	/// <summary>
	/// Casting MUTE gives 0 and ON gives 1. These are the SelectIndex values written to and
	/// compared against on the On_Mute radio.
	/// </summary>
	private enum soundMode
	{
		MUTE,
		ON
	}
	
	/// <summary>
	/// Casting MANUAL gives 0 and AUTO gives 1. These are the indices written to and compared
	/// against on the Auto_Manual radio.
	/// </summary>
	private enum swingAgainMode
	{
		MANUAL,
		AUTO
	}
	
	public GameObject playSignObj;
	
	public GameObject LegendOperationObj;
	
	/// <summary>
	/// Debounced Bluetooth state. Start reads it from Plugins once; Update replaces it only after a
	/// run of differing readings.
	/// </summary>
	private bool isConnectBT;
	//目前最简单的判断左右手杆可能只有通过 Club 的 角度 实现.
	private double angleDeg;
    /// <summary>
    /// Counts consecutive 10-frame checks whose reading disagreed with isConnectBT. An agreeing
    /// check resets it to 0.
    /// </summary>
    private int btStateCounter = 0;
	
	/// <summary>
	/// True only when the current club name is exactly "Putter". initWithPutterMode then hides the
	/// swing-line anchors, the hide-cues button and the flight buttons.
	/// </summary>
	private bool isPutter;

    // 左上角button的位置，
    public GameObject TopLeftPos;
    // 保存菜单和左边的偏离
    public float fModifySize = 0;


    public UIAnchor btSignAnchor;
    public UISprite btSignSprite;

    public UIAnchor replayPicsAnchor;
    public GameObject bottomRightObject;

    public GameObject hintLegalsObj;
    public UIRoot cameraRoot;
	 //MENU初试坐标
	private Vector3 BackUpMenuPos;
	/// <summary>
	/// Cached once in Awake, so Start and every click handler see the same mode and handedness for
	/// the life of the scene.
	/// </summary>
	private bool bChallenge;
	private bool bLeftHanded;
	
	private GameObject _CurrentLanguageObject;
	/// <summary>
	/// Language prefab resolved by LoadResource4Language, null for English. The single-map
	/// updateToInternational passes it to InternationalTool.
	/// </summary>
	public GameObject CurrentLanguageObject
	{	get { return _CurrentLanguageObject;} 
		set { _CurrentLanguageObject = value;} 
	}
	
	//Awake for member variables initialization.
	void Awake()
	{
		// Awake runs before any Start, so these flags are set before Start picks the left-hand
		// layout and the mode setup.
		bChallenge = MemoryScript.GetInstance().isChallenge;
		bLeftHanded = MemoryScript.locSwingRecord.bLeftHand;
	}
	
	void Start()
	{
		 //Remove all assets which are not use
        Resources.UnloadUnusedAssets();
		// The battery icon starts hidden. Update re-shows it on any frame where the link is
		// considered connected.
		BatteryObject.SetActiveRecursively(false);
		
		//languages resources updating
		string sourceAtlasPath = "Atlas/Swing/SwingOK";
    	
        string sourceAtlasPath_ja = "Japan_Atlas/swingok/SwingOK_Japan";
        
        string sourceAtlasPath_de = "German_Atlas/swingok/SwingOK_German";
        
    	// Language code to atlas-prefab path for the main sprite atlas. The second map below does
    	// the same for the atlas that holds word graphics.
    	Dictionary<string,string> sourcePaths = new Dictionary<string, string>();
    	sourcePaths.Add("en",sourceAtlasPath);
    	sourcePaths.Add("ja",sourceAtlasPath_ja);
    	sourcePaths.Add("de",sourceAtlasPath_de);
    	
    	string sourceAtlasPath2 = "Atlas/Swing/SwingOK_WordContent";

    	string sourceAtlasPath2_ja = "Japan_Atlas/swingok/SwingOK_WordContent_Japan";

    	string sourceAtlasPath2_de = "German_Atlas/swingok/SwingOK_WordContent_German";
    	
    	Dictionary<string,string> sourcePaths2 = new Dictionary<string, string>();
    	sourcePaths2.Add("en",sourceAtlasPath2);
    	sourcePaths2.Add("ja",sourceAtlasPath2_ja);
    	sourcePaths2.Add("de",sourceAtlasPath2_de);
    	//需要确认不是 putter
		isPutter = "Putter".Equals(MemoryScript.GetInstance().M_GetUserCurClubName());
		// The language resources are loaded first. updateToInternational then walks rootPanel with
		// both path maps and their English atlas names.
		MemoryScript.GetInstance().LoadResource4Language(sourcePaths);
		 
		//更新着色atlas
		MemoryScript.GetInstance().updateToInternational(rootPanel,sourcePaths,"SwingOK",sourcePaths2,"SwingOK_WordContent");//更新所有资源;
		
		
		//初始化地址方向
        
        angleDeg = -61.999762972250196;
        //左手杆
		if(bLeftHanded)
		{
			// The left-handed layout turns the bottom arrow in the 3D panel to Euler (90, 87, 0)
			// and moves it to (-4, 12.5, 1).
			bottomArrowIn3DPanel.transform.localRotation = Quaternion.Euler(90f,87f,0f);
			bottomArrowIn3DPanel.transform.localPosition = new Vector3(-4f,12.5f,1f);
		}

		//从 global 获得 Swing 统计的 角度数
		if(bChallenge) //如果是 VS Pro 模式
		{
			// addrLie is stored in radians and is converted to degrees here. Challenge mode uses
			// the master's lie, so the address view matches the reference swing.
			angleDeg = MemoryScript.masterSwingRecord.addrLie*180/Math.PI;
		}
		else//如果是 练习模式
		{
			angleDeg = MemoryScript.locSwingRecord.addrLie*180/Math.PI;
		}
		// impType 1 selects the maximum club speed. Any other value selects the speed at impact.
		if(MemoryScript.locSwingRecord.impType == 1)
		{
			speedValue = (float)MemoryScript.locSwingRecord.maxMph;
		}
		else
		{
			speedValue = (float)MemoryScript.locSwingRecord.impMph;
		}
		
		//左手杆
		if(bLeftHanded)
		{
			// Left-handed becomes 90 + lie and right-handed becomes -90 - lie. Example: a lie of
			// 1.0 rad is about 57.3 degrees, giving 147.3 left-handed and -147.3 right-handed.
			angleDeg = -90 + (180 + angleDeg);
		}
		else
		{
			angleDeg = -90 - angleDeg;
		}
		
		
		// initialize the levels of the score.
		levelDic = new Dictionary<float, string>();
		
		//打分：分值与字符分级关系
		levelDic.Add(0.50f,"POOR!");//level 1
		levelDic.Add(0.75f,"FAIR!");//level 2
		levelDic.Add(0.90f,"GOOD!");//level 3
		levelDic.Add(1.00f,"EXCELLENT!");//level 4
		
		
		// Only one layout runs. Practice mode hides the master elements and shows timing.
		// Challenge mode hides the expert panels and fills accuracy, score and both progress bars.
		if(!bChallenge)
			SetExpertModeDataAndScreen();
		else
			SetChallengeModeDataAndScreen();
		
		//Enable click events when it run to swingok!
		MemoryScript.GetInstance().SetCurSceenState(MemoryScript.CurSceenState.UNLOCK);

		// The back button starts hidden. initScreenWithPreviousLevel shows it when the scene was
		// entered from anywhere but Swing_Now.
		backButton.SetActiveRecursively(false);

		//Have Voice when run into swing ok,not repeat  .
		if (MemoryScript.GetInstance().GetPreviousLevelName().Equals("Swing_Now") 
				&& !MemoryScript.GetInstance().hasPlaySwingSaved)
		{			
			// The completion sound plays only on arrival straight from Swing_Now, and only once,
			// because showSwingOKSound sets hasPlaySwingSaved.
			showSwingOKSound();
		}
		
		// The first reading is taken before initScreenWithPreviousLevel and the first Update. They
		// therefore start from the live link state rather than the field's default of false.
		isConnectBT = Plugins.checkConnection();
		initScreenWithPreviousLevel();
		InitMenuSprite();
		InitUIlabel();

        // Captured before any menu tween, so OnClickMenu can slide the menu back to where the
        // scene placed it.
        BackUpMenuPos = MemuObject.transform.localPosition;

        setLittleWidgets();
		
		// The set-as-best button starts locked when Plugins reports the swing is already stored as
		// a best swing.
		InitSetBestBtn();
		
		// The putter adjustments run near the end, so they win over any visibility set by the mode
		// setups above.
		initWithPutterMode();
		
		//Unity4.6 and NGUI 3.9.4 layout issue fixed.
		i18nDynamicPositionChange();
	}
	
	//BT 的状态检测
	void Update()
	{
		//power indicate sprite   
		
		MemoryScript.GetInstance().updatePowerInfo(BatteryObject);
		
		// Re-applied every frame, so buttons and colliders follow the debounced link state and any
		// manual/auto change made in the menu.
		SetScreenWithBTState(isConnectBT);
		if(!isConnectBT)
		{
			// While disconnected the battery icon stays off even though updatePowerInfo ran just
			// above.
			BatteryObject.SetActive(false);
			btSignSprite.spriteName = "bluetooth-disconnect";
		}
		else
		{
			BatteryObject.SetActive(true);
			btSignSprite.spriteName = "bluetooth-connect";
		}
		//每10帧检查一次 BT 状态
		if (Time.frameCount % 10 == 0)
		{
			// Plugins is polled only on frames whose count is a multiple of 10.
			bool temp = Plugins.checkConnection();
			if (temp != isConnectBT)
			{
				//状态连续多次不同才切换(暂时断开时不切换)
				if (btStateCounter >= 6)
				{
					// A new reading is adopted only once the counter has reached 6, which is the
					// seventh consecutive differing check, about 70 frames. A single agreeing
					// check sets the counter back to 0, so brief dropouts do not flip the UI.
					isConnectBT = temp;
					btStateCounter = 0;
				}
				btStateCounter++;
			}
			else
			{
				btStateCounter = 0;
			}
		}
		
		//动态切换显示Label的按钮Sprite
		DynamicSetHideButtonSprite();
	}
	
	//Extra position conntrol stratery
	private void i18nDynamicPositionChange()
	{
		//DE :
		
		string curLanguage = PlayerPrefs.GetString("language");
        // German moves the ball-path switch 1.5 left and 5 up, and shifts both accuracy value
        // labels 2 right, all in local units.
        if ("de".Equals(curLanguage))
		{
	        Vector3 switchToBallPathLpos = switchToBallPath.transform.localPosition;
			switchToBallPathLpos.x -= 1.5f;
			switchToBallPathLpos.y += 5.0f;
			switchToBallPath.transform.localPosition = switchToBallPathLpos;
			
			Vector3 backValuePos =  backValueObj.transform.localPosition;
			Vector3 downValuePos =  downValueObj.transform.localPosition;
			
			backValuePos.x += 2.0f;
			downValuePos.x += 2.0f;
			
			backValueObj.transform.localPosition = backValuePos;
			downValueObj.transform.localPosition = downValuePos;
		}
		
		//JA:
		if ("ja".Equals(curLanguage))
		{
			// Japanese only changes the swing-level anchor's relative offset to (0.03, 0.24).
			UIAnchor _anchor = swingLevelObj.GetComponent<UIAnchor>();
			
			_anchor.relativeOffset.Set(0.03f, 0.24f);
		}
	}
	
	//For topRightObject needs be removed,refactor to i18n tools after test run.
	public void LoadResource4Language(Dictionary<string,string> atlasPathGameobjects)
	{
		// Acts only when the map has an "en" key. "de" and "ja" load their prefab through
		// Resources.Load, "en" clears it to null, and any other language code leaves the previous
		// value in place.
		string currentLanguage = PlayerPrefs.GetString("language");
		if(null != atlasPathGameobjects && atlasPathGameobjects.ContainsKey("en"))
		{
			switch(currentLanguage)
			{
				case "de":
				          _CurrentLanguageObject = (GameObject)Resources.Load(atlasPathGameobjects["de"], typeof(GameObject));
				          break;
				case "ja":
				          _CurrentLanguageObject = (GameObject)Resources.Load(atlasPathGameobjects["ja"], typeof(GameObject));
				          break;
				case "en":
				          _CurrentLanguageObject = null;
				          break;
				default:
				        break;
			}
		}
	}
	
	//对所有的级联改造.
	public void updateToInternational(GameObject targetRoot,Dictionary<string,string> atlasPathGameobjects,string englishAtlasName)
	{
		// Depth-first walk over targetRoot and every descendant. A node with a UISprite is
		// relocalized as a sprite; its UIImageButton is handled only when it has no UISprite. Each
		// child is then visited in index order, and a new InternationalTool is created at every
		// node.
		InternationalTool _tool = new InternationalTool();
	    UISprite sprite = targetRoot.transform.GetComponent<UISprite>();
        UIImageButton imageButton = targetRoot.transform.GetComponent<UIImageButton>();
        
        if(null != sprite)
        {
	    	_tool.toInternationalShow_Test((UIWidget)sprite,typeof(UISprite),atlasPathGameobjects,englishAtlasName,CurrentLanguageObject);
        }
        else if(null != imageButton)
        {
	    	_tool.toInternationalShow_Test(imageButton,typeof(UIImageButton),atlasPathGameobjects,englishAtlasName,CurrentLanguageObject);
        }
    	for (int i = 0; i < targetRoot.transform.childCount; i++)
        {
            Transform child = targetRoot.transform.GetChild(i);
            updateToInternational(child.gameObject,atlasPathGameobjects,englishAtlasName);
        }
	}
	
	/// <summary>
	/// When connected, the change-club and calibrate colliders are re-enabled only if the scene was
	/// entered from Swing_Now. The swing-again button then shows in manual mode and the title shows
	/// in auto mode. When disconnected, swing-again is hidden, the title is shown and both
	/// colliders are disabled, so those menu items cannot be pressed. Connected from any other
	/// level changes nothing here.
	/// </summary>
	private void SetScreenWithBTState(bool bConnectBT)
	{
		if (bConnectBT)
		{
			if (MemoryScript.GetInstance().GetPreviousLevelName().Equals("Swing_Now"))
			{
				//use SetActive methods as a substitute for recovery event triggere.
				changeClubBoxcollide.SetActive(true);
				calibrateBoxcollide.SetActive(true);
				
				if (MemoryScript.GetInstance().isManualSwingAgain)
				{
					swingAgainBtn.SetActiveRecursively(true);
					titleSprite.SetActiveRecursively(false);
				}
				else
				{
					swingAgainBtn.SetActiveRecursively(false);
					titleSprite.SetActiveRecursively(true);
				}
			}
		}
		else
		{
			swingAgainBtn.SetActiveRecursively(false);
			titleSprite.SetActiveRecursively(true);
			//use SetActive methods as a substitute for close event triggere.
			changeClubBoxcollide.SetActive(false);
			calibrateBoxcollide.SetActive(false);
		}
	}
	
	//Atlas objects dictionary edition.
	public void updateToInternational(GameObject targetRoot, Dictionary<string,GameObject> atlasGameobjects)
	{
		// Same recursive walk as the path-map overload, but InternationalTool receives a map of
		// already loaded atlas objects instead of paths and a language prefab.
		InternationalTool _tool = new InternationalTool();
		
	    UISprite sprite = targetRoot.transform.GetComponent<UISprite>();
        UIImageButton imageButton = targetRoot.transform.GetComponent<UIImageButton>();
        
        if(null != sprite)
        {
	    	_tool.toInternationalShow(sprite,typeof(UISprite),atlasGameobjects);
        }
        else if(null != imageButton)
        {
	    	_tool.toInternationalShow(imageButton,typeof(UIImageButton),atlasGameobjects);
        }
		
    	for (int i = 0; i < targetRoot.transform.childCount; i++)
        {
            Transform child = targetRoot.transform.GetChild(i);
            updateToInternational(child.gameObject,atlasGameobjects);
        }
	}
	
	
	//Atlas path of english words as a target.
	//对所有的级联改造.
	//Two sources dictionary edition.
	public void updateToInternational(GameObject targetRoot, Dictionary<string,string> atlasGameobjects, string sourceAtlasPath, Dictionary<string,string> atlasGameobjects2,string sourceAtlasPath2)
	{
		// Takes two path maps, each with the English atlas name it replaces, so sprites from both
		// atlases are relocalized in one pass. The recursion order is the same as in the
		// single-map overloads.
		InternationalTool _tool = new InternationalTool();
		
		//Get current node objects,check them are SIZLE objects.
	    UISprite sprite = targetRoot.transform.GetComponent<UISprite>();
        UIImageButton imageButton = targetRoot.transform.GetComponent<UIImageButton>();
        
        if(null != sprite)
        {
	    	_tool.toInternationalShow((UIWidget)sprite,typeof(UISprite),atlasGameobjects,sourceAtlasPath,atlasGameobjects2,sourceAtlasPath2);
        }
        else if(null != imageButton)
        {
	    	_tool.toInternationalShow(imageButton,typeof(UIImageButton),atlasGameobjects,sourceAtlasPath,atlasGameobjects2,sourceAtlasPath2);
        }
		
		
    	for (int i = 0; i < targetRoot.transform.childCount; i++)
        {
            Transform child = targetRoot.transform.GetChild(i);
            updateToInternational(child.gameObject,atlasGameobjects,sourceAtlasPath,atlasGameobjects2,sourceAtlasPath2);
        }
	}
    
    /// <summary>
    /// Initializes the screen with previous level.
    /// 
    /// Hide or show dialogue pictures
    /// </summary>
    private void initScreenWithPreviousLevel()
    {
        // Coming from Swing_Now, the menu radios are loaded from settings and back stays hidden.
        // From any other level, the menu button, swing-again and tempo analysis are hidden and
        // back is shown. OnClickHideGuides calls this again after reactivating the front view.
        if (MemoryScript.GetInstance().GetPreviousLevelName().Equals("Swing_Now"))
        {
            initMenuContent();

            // if user is from Swing-Now Screen, hide the back Button.
            backButton.SetActiveRecursively(false);
        }
        else
        {
            // if the user is from analysis->SwingOK,not show the menu button
            menuButton.SetActiveRecursively(false);
            // other mode is forbidden to swing again.
            backButton.SetActiveRecursively(true);
            swingAgainBtn.SetActiveRecursively(false);
			titleSprite.SetActiveRecursively(true);
			expertTempoAnalyse.SetActiveRecursively(false);
        }
    }

	
	private void initMenuContent()
	{
        // Both radios are looked up by scene object name on every call. Writing SelectIndex makes
        // the menu reflect the stored settings.
        RadioControlScript autoManualSwing = GameObject.Find("Auto_Manual").GetComponent<RadioControlScript>();
        RadioControlScript onMuteSwing = GameObject.Find("On_Mute").GetComponent<RadioControlScript>();

        // Set to Manual or Auto(can't hardware control)
        if (MemoryScript.GetInstance().isManualSwingAgain)
        {
            autoManualSwing.SelectIndex = (int)swingAgainMode.MANUAL;
        }
        else
        {
            autoManualSwing.SelectIndex = (int)swingAgainMode.AUTO;
        }

        // Set to On or Mute(can't hardware control)
        if ("On".Equals(MemoryScript.GetInstance().M_GetUserIsPlayAudio()))
        {
            onMuteSwing.SelectIndex = (int)soundMode.ON;
            
        }
        else
        {
            onMuteSwing.SelectIndex = (int)soundMode.MUTE;
        }
        
        // Challenge mode hides the default-screen choice. Practice mode shows it and sets its
        // radio from the stored view mode.
        if(MemoryScript.GetInstance().isChallenge)
        {
        	defaultScreenObject.SetActiveRecursively(false);
        }else{
        	defaultScreenObject.SetActiveRecursively(true);
        	InitDashBoardMode();
        }
	}

	/// <summary>
    /// Sets the expert mode data and screen.
    /// 
    /// Expert Mode:
    /// - 150' buttom progress bar representing speed and 
    /// - back and down  swing accuracy time info with  percentage (dynamic)
    /// </summary>
    private void SetExpertModeDataAndScreen()
    {
        // Hides the master legend, master lines, accuracy panels and challenge progress, so only
        // the user's swing and timing remain.
        showLegend(false);
        hideGuideButton.SetActiveRecursively(false);
        masterDownProgressPanel.SetActiveRecursively(false);
        shortProgressPanelInChallengeMode.SetActiveRecursively(false);
        evaluatePanel.SetActiveRecursively(false);
        backAccuracy.SetActiveRecursively(false);
        downAccuracy.SetActiveRecursively(false);
        masterSwingLine.SetActive(false);
        masterHandSwingLine.SetActive(false);
		
		//Set progress bar value.
        UIFilledSprite userDownProgress = userDownProgressPanel.GetComponent<UIFilledSprite>();
		
		// Any unit setting other than "Metric" uses the imperial unit names.
		string distanceUnit = "Metric".Equals(MemoryScript.GetInstance().M_GetUserUnit())?"m":"yards";
		string speedUnit = "Metric".Equals(MemoryScript.GetInstance().M_GetUserUnit())?"kmh":"mph";
		
        // The absolute speed is converted to the user's unit. The label keeps one decimal, so
        // 95.46 shows as "95.5mph".
        float fSpeedEffect = MemoryScript.GetInstance().getValueToLocUnit(Math.Abs(speedValue),MemoryScript.UnitsType.UNIT_SPEED, false);
        float distanceParam = MemoryScript.GetInstance().getValueToLocUnit(Math.Abs((float)MemoryScript.locSwingRecord.distance), MemoryScript.UnitsType.UNIT_DISTANCE, false);

		// Milliseconds to seconds. A backMs of 850 becomes 0.85 and is displayed as ": 0.85s"
		// after the localized caption.
		float backTime = MemoryScript.locSwingRecord.backMs * 1.0f/1000;
		float downTime = MemoryScript.locSwingRecord.downMs * 1.0f/1000;
		
		expertInfoLabel.text = string.Format("{0:N1}{1}" , fSpeedEffect, speedUnit);
		
		// The caption is read from XML first and the time is appended after it, so these two steps
		// must keep this order.
		XMLTool.ReadXMLData(ref backSwingLabel , "Swing_OK_Line" , "TextBackSwing","Label_TextBackSwing",true);
		backSwingLabel.text +=  string.Format(": {0:N2}s" , backTime);
		
		XMLTool.ReadXMLData(ref downSwingLabel , "Swing_OK_Line" , "TextDownSwing","Label_TextDownSwing",true);
		downSwingLabel.text +=  string.Format(": {0:N2}s" , downTime);

        // The fill is the downswing's share of the whole swing time. Back 900 ms and down 300 ms
        // give 0.25.
        userDownProgress.fillAmount = 1.0f * MemoryScript.locSwingRecord.downMs / (MemoryScript.locSwingRecord.backMs + MemoryScript.locSwingRecord.downMs);

		//For background sprites
		Vector3 _lscale = new Vector3(0,8,1);
        // The longer phase gets the full width of 150 and the shorter one is scaled against it.
        // Back 0.9 s and down 0.3 s give back 150 and down 50; equal times give 150 for both.
        _lscale.x = backTime > downTime ? 150 : 150 * backTime / downTime;
        GameObject.Find("BackSwingProcess").transform.localScale = _lscale;
        _lscale.x = downTime < backTime ? 150 * downTime / backTime : 150;
        GameObject.Find("DownSwingProcess").transform.localScale = _lscale;

        //overview view
        print("Address angle is:" + angleDeg);
        // Rotates the address panel about the golf ball's world position around Vector3.left,
        // which is -X, by the angle transformed in Start.
        addressPanel.transform.RotateAround(GameObject.Find("Golf Ball").transform.position, Vector3.left, (float)angleDeg);
		
		
        //Unity4.6 and NGUI 3.9.4 layout issue fixed.
		
        UIAnchor _lanchor = hideButtonObject.GetComponent<UIAnchor>();
        // Each anchor offset is overridden only when that object carries a UIAnchor.
        if (_lanchor)
        {
		  _lanchor.relativeOffset.Set(0.08f,0.17f);
        }
        
        UIAnchor _llanchor = spriteLineHObj.GetComponent<UIAnchor>();
        if (_llanchor)
        {
        	_llanchor.relativeOffset.Set(-0.02f,0.23f);
        }
    }
	
	
	public void showLegend(bool isShow)
	{
		SetLegendLabel();
		// The replay process group is placed at (130, -20, 0) in both modes.
		replayProcessObjs.transform.localPosition = new Vector3(130,-20,0);
		if (isShow)
		{
			replayProcessPicture.transform.localPosition = new Vector3(0,0,0);
			// The third child of replayProcessPicture holds the hint legends. Challenge mode
			// activates it with both legends.
			replayProcessPicture.transform.GetChild(2).gameObject.SetActive(true);
		}
		else
		{
			replayProcessPicture.transform.localPosition = new Vector3(0,0,0);
			
			// Practice mode hides only the master legend and moves the user legend down to y =
			// -294.8 to take its place.
			Transform deactive_transform = replayProcessPicture.transform.GetChild(2).FindChild("MasterHintLegend");
			if(deactive_transform)
				deactive_transform.gameObject.SetActive(false);
			
			GameObject hintUser = replayProcessPicture.transform.GetChild(2).FindChild("UserHintLegend").gameObject;
			if(hintUser != null)
			{
				Vector3 _vec = hintUser.transform.localPosition;
				_vec.y = -294.8f;
				hintUser.transform.localPosition = _vec;
			}
		}	
	}

	public void SetLegendLabel()
	{
		UILabel _userTargetLabel = userLegendLabelObj.GetComponent<UILabel>();
		string userName = "7 Iron";
		userName = MemoryScript.GetInstance().GetGlobalUserName();
		// Names longer than 5 characters keep their first 4 plus "..", so "Player01" becomes
		// "Play..". A name of 5 characters or fewer is shown whole.
		_userTargetLabel.text = (userName.Length > 5 ? (userName.Substring(0,4) + "..") : userName);
		
		// The master legend is filled only in challenge mode, where showLegend keeps it visible.
		if(bChallenge)
		{
			string masterName = "Master";
			UILabel _masterTargetLabel = masterLegendLabelObj.GetComponent<UILabel>();
			masterName = MemoryScript.GetInstance().GetGlobalMasterName();
			_masterTargetLabel.text = (masterName.Length > 5 ? (masterName.Substring(0,4) + "..") : masterName);
		}
		
        UILabel _clubTargetLabel = clubLegendLabelObj.GetComponent<UILabel>();
		string clubName = "7 Iron";
		clubName = MemoryScript.GetInstance().M_GetUserCurClubName();
    	// Club names longer than 9 characters keep their first 7 plus "..", so "Pitching Wedge"
    	// becomes "Pitchin..".
    	_clubTargetLabel.text = (clubName.Length > 9 ? (clubName.Substring(0,7) + "..") : clubName);
	}
	
	// NOTE : ATTENTION , CHALLENGE MODE CONTAINS ALL OF THE MODE INFO OF EXPERT MODE.
	/// <summary>
	/// Sets the challenge mode data and screen.
	/// 
	/// Challenge Mode :
	/// -  No buttom process bar with speed
	/// -  Position changed with  back and down swing accuracy time info with  percentage (dynamic)
	/// -  Short progress bar with back/down swing diagram near the lines
	/// </summary>
    private void SetChallengeModeDataAndScreen()
    {
        // Keeps both legends and hides the expert-only speed and timing panels.
        showLegend(true);
        shortProgressPanelInExpertMode.SetActiveRecursively(false);
        expertModeInfoPanel.SetActiveRecursively(false);
        expertTempoAnalyse.SetActiveRecursively(false);
        //level标识物，将被处理值展示
        GameObject levelLabel = GameObject.Find("SwingLevel");

        double distanceUser = System.Math.Round(MemoryScript.locSwingRecord.distance,1);
        double distanceMaster = System.Math.Round(MemoryScript.masterSwingRecord.distance,1);
        
        UILabel backProgress = backValueObj.GetComponent<UILabel>();
        UILabel downProgress = downValueObj.GetComponent<UILabel>();
        
        int userBack = MemoryScript.locSwingRecord.backMs;
        int masterBack = MemoryScript.masterSwingRecord.backMs;
        
        int userDown = MemoryScript.locSwingRecord.downMs;
        int masterDown = MemoryScript.masterSwingRecord.downMs;
        
        // Accuracy is the shorter time divided by the longer, so being faster or slower loses the
        // same. User 800 ms against master 1000 ms, or user 1250 ms against 1000 ms, both show
        // "80%".
        backProgress.text = string.Format("{0:N0}%",(userBack<masterBack? 100*userBack*1.0f/masterBack : 100*masterBack*1.0f/userBack));
        downProgress.text = string.Format("{0:N0}%",(userDown<masterDown? 100*userDown*1.0f/masterDown : 100*masterDown*1.0f/userDown));
        NGUIDebug.Log("Address angle is:" + angleDeg, Color.white);
        // The address rotation here uses the master's lie, which Start chose because bChallenge is
        // set.
        addressPanel.transform.RotateAround(GameObject.Find("Golf Ball").transform.position, Vector3.left, (float)angleDeg);

        //星级标记部分代码
        GameObject stars = GameObject.Find("ScoreStars");
        UISlider starprogress = stars.GetComponent<UISlider>();

        starprogress.sliderValue = 0.2f;
        SwingDataTool swingDataTool = new SwingDataTool();
        // SwingDataTool's total score, out of 100, becomes the star fill: a score of 82 gives
        // 0.82.
        starprogress.sliderValue = (float)swingDataTool.getTotalScore()/100;

        // The flag makes sure only the first bound that matches sets the level label.
        bool flag = false;
        foreach(KeyValuePair<float,string> temp in levelDic)
        {
            NGUIDebug.Log(temp.Key + "::::aaaaaaaaa:::::" + temp.Value.Length, Color.white);
            // The first entry whose bound is at least the fill sets the rating word. With entries
            // returned in the order they were added, 0.82 stops at 0.90, "GOOD!". The word is then
            // replaced by the localized label for its range: 0.9–1 Excellent, 0.75–0.9 Good,
            // 0.5–0.75 Fair, below 0.5 Poor.
            if (starprogress.sliderValue <= (temp.Key) && !flag)
            {
                UILabel levelValue = levelLabel.GetComponent<UILabel>();
                levelValue.text = temp.Value;
                flag = true;
                float fTemp = starprogress.sliderValue;
				if(fTemp >= 0.9f && fTemp <= 1 )
				{
					XMLTool.ReadXMLData(ref levelValue , "Swing_OK_Line" , "SwingLevel","Label_SwingLevel_Excellent",true);
				}
				else if(fTemp >= 0.75f && fTemp < 0.9f)
				{
					XMLTool.ReadXMLData(ref levelValue , "Swing_OK_Line" , "SwingLevel","Label_SwingLevel_Good",true);
				}
				else if(fTemp >= 0.50f && fTemp < 0.75f)
				{
					XMLTool.ReadXMLData(ref levelValue , "Swing_OK_Line" , "SwingLevel","Label_SwingLevel_Fair",true);
				}
				else if(fTemp < 0.50f)
				{
					XMLTool.ReadXMLData(ref levelValue , "Swing_OK_Line" , "SwingLevel","Label_SwingLevel_Poor",true);
				}
            }
        }
        
        UIFilledSprite userDownProgress  = userDownProgressPanel.GetComponent<UIFilledSprite>();
        UIFilledSprite masterDownProgress= masterDownProgressPanel.GetComponent<UIFilledSprite>();
        
        // Uses the same downswing-share formula as practice mode, once for the user bar and once
        // for the master bar, so the two tempos can be compared.
        userDownProgress.fillAmount = 1.0f* MemoryScript.locSwingRecord.downMs/(MemoryScript.locSwingRecord.backMs+
		MemoryScript.locSwingRecord.downMs);
        masterDownProgress.fillAmount = 1.0f* MemoryScript.masterSwingRecord.downMs/(MemoryScript.masterSwingRecord.backMs+
		MemoryScript.masterSwingRecord.downMs);
    }


	public void OnClickMenu() {
		if (!isMenuOpen)
		{
			// Opening slides the menu over 0.2 s to x equal to TopLeftPos's local x plus
			// fModifySize, keeping the menu's current y and z.
			float menuModify = TopLeftPos.transform.localPosition.x;
			float tempModify = menuModify + fModifySize;

			UnityEngine.Vector3 menuPos = MemuObject.transform.localPosition;
			TweenPosition.Begin(MemuObject, 0.2f, new UnityEngine.Vector3(tempModify, menuPos.y, menuPos.z));

		}
		else
		{
			// Closing returns the menu to the position captured in Start.
			TweenPosition.Begin(MemuObject, 0.2f, BackUpMenuPos);
		}
		
		// After the flag flips, the MenuSprite collider follows it, so that sprite takes hits only
		// while the menu is open.
		isMenuOpen = !isMenuOpen ? true : false;
		ShowMenuSprite(isMenuOpen);
	}

    public void OnClickBack()
    {
        // Remove all assets which are not use
        Resources.UnloadUnusedAssets();

        // The loading panel is handed to MemoryScript before the previous level starts loading.
        MemoryScript.GetInstance().SetLoadPanel(loadingPanel);
		MemoryScript.GetInstance().LoadPreviousLevel(true);
    }

    public void ChangeToSwingOKScene()
    {
        // While the state is LOCK a second tap returns at once. Start sets UNLOCK when this scene
        // comes up.
        if (MemoryScript.GetInstance().GetCurSceenState() == MemoryScript.CurSceenState.LOCK)
        {
            return;
        }
        MemoryScript.GetInstance().SetCurSceenState(MemoryScript.CurSceenState.LOCK);
        // The app state is set to CONNECTED before Swing_OK_Line loads.
        MemoryScript.GetInstance().setLocalState(MemoryScript.AppState.CONNECTED);

        // Remove all assets which are not use
        Resources.UnloadUnusedAssets();
        
        MemoryScript.GetInstance().LoadLevel("Swing_OK_Line", false, false);
    }

    public void ChangeToSwingAnalysisScene()
    {
        if (MemoryScript.GetInstance().GetCurSceenState() == MemoryScript.CurSceenState.LOCK)
        {
            return;
        }
        MemoryScript.GetInstance().SetCurSceenState(MemoryScript.CurSceenState.LOCK);

        // Remove all assets which are not use
        Resources.UnloadUnusedAssets();
		
        // Loads Swing_OK_Ball under the same lock, leaving the app state unchanged.
        MemoryScript.GetInstance().LoadLevel("Swing_OK_Ball", false, false);
    }
	
	public void OnClickToAnalysis()
	{
		if (MemoryScript.GetInstance().GetCurSceenState() == MemoryScript.CurSceenState.LOCK)
        {
            return;
        }
        // Same lock as the other scene changes, then loads Swing_Analysis behind the loading
        // panel.
        MemoryScript.GetInstance().SetCurSceenState(MemoryScript.CurSceenState.LOCK);
        
        // Remove all assets which are not use
        Resources.UnloadUnusedAssets();

        MemoryScript.GetInstance().SetLoadPanel(loadingPanel);
        MemoryScript.GetInstance().LoadLevel("Swing_Analysis", true, false);
	}

    /// <summary>
    /// Called when [on click to statistics].
    /// 
    /// From ok to statistics
    /// </summary>
    public void OnClickToStatistics()
    {
        // Remove all assets which are not use
        Resources.UnloadUnusedAssets();
        MemoryScript.GetInstance().SetLoadPanel(loadingPanel);
        // Loads DashBoard behind the loading panel.
        MemoryScript.GetInstance().LoadLevel("DashBoard", true, false);
    }


    /// <summary>
    /// Called when [on click hide guide].
    /// </summary>
    /// <param name="targetObj">Target obj.</param>
    public void OnClickHideGuide(GameObject targetObj)
    {
		// Only logs the name of the object that raised the click.
		NGUIDebug.Log(targetObj.gameObject.name+":::NAME");
    }


    public void OnClickHideGuides(GameObject targetObj)
    {
        NGUIDebug.Log("You click hide gruide", Color.blue);
        // The first click hides the whole front view. The next click reactivates it recursively,
        // which turns its children back on. The mode's hide list and initScreenWithPreviousLevel
        // therefore run again to hide what this mode and entry path keep hidden.
        if (!isFrontHide)
        {
            //hide all if isFrntHide is false
            frontWholeView.SetActiveRecursively(false);
            isFrontHide = true;
            
            
        }
        else
        {
            //show content if isFrontHide is true(initially)
            frontWholeView.SetActiveRecursively(true);
            isFrontHide = false;
			
            if (MemoryScript.GetInstance().isChallenge)
            {
              ShowChallengeModeScreen();
            }
            else
            {
              ShowExpertModeScreen();
            }

            initScreenWithPreviousLevel();
        }
        // PlayController is reactivated on both paths, so the replay control stays usable while
        // the guides are hidden.
        PlayController.SetActiveRecursively(true);

    }
	
	//hide components which are not be needed,file challenge mode..
    /// <summary>
    /// Shows the challenge mode screen.
    /// 
    /// During create the challenge mode,don't change the flags on hide or show the panels those are needing to control
    /// </summary>
    private void ShowChallengeModeScreen()
    {
        // Re-hides the share controls and the expert-only panels after the front view was turned
        // back on.
        shareButtons.SetActiveRecursively(false);
        shareControlButton.SetActiveRecursively(false);
        shortProgressPanelInExpertMode.SetActiveRecursively(false);
        expertModeInfoPanel.SetActiveRecursively(false);
        expertTempoAnalyse.SetActiveRecursively(false);
    }
    
	//File expert mode.
	/// <summary>
	/// Shows the expert mode screen.
	/// 
	/// During create challenge mode,don't change the flags on hide or show the panels those are needing to control
	/// </summary>
    private void ShowExpertModeScreen()
    {
        // Re-hides the share controls and every master and challenge element, matching the
        // practice setup done in Start.
        shareButtons.SetActiveRecursively(false);
        shareControlButton.SetActiveRecursively(false);
        masterDownProgressPanel.SetActiveRecursively(false);
        shortProgressPanelInChallengeMode.SetActiveRecursively(false);
        evaluatePanel.SetActiveRecursively(false);
        backAccuracy.SetActiveRecursively(false);
        downAccuracy.SetActiveRecursively(false);
        masterSwingLine.SetActiveRecursively(false);

        hideGuideButton.SetActiveRecursively(false);
    }


	public void OnSwingAgainClick(GameObject targetObj)
	{
		// Plugins is told to enter address, the app state becomes ADDRESS, and Calibration loads.
		Plugins.addressAction();
		MemoryScript.GetInstance().setLocalState(MemoryScript.AppState.ADDRESS);
		
		MemoryScript.GetInstance().SetLoadPanel(loadingPanel);
		//Loading 小球场景
		MemoryScript.GetInstance().LoadLevel("Calibration", true, true);
	}
	
	public void showSwingOKSound()
	{
		// The clip is assigned on every call, but playback happens only when audio is "On", after
		// all other sources are stopped.
		AudioSource sourceSwingDone = GameObject.Find("SwingDone").GetComponent<AudioSource>();

		MemoryScript.GetInstance().setDynamicAudioClip(sourceSwingDone,MemoryScript.AudioSourceType.AUDIO_SWING_OK);
		
		if ("On".Equals(MemoryScript.GetInstance().M_GetUserIsPlayAudio()))
		{
			MemoryScript.GetInstance().stopAllSource();
			sourceSwingDone.Play();
		}
		// Set even when audio is muted, so returning to this screen later stays silent.
		MemoryScript.GetInstance().hasPlaySwingSaved = true;
	}
	
	//Calibration Scene addressing swicth to main
	public void Scene_ChooseToMain()
	{
		// State is cleared with false and set to IDLE before Main loads.
		MemoryScript.GetInstance().clearState(false);		
		MemoryScript.GetInstance().setLocalState(MemoryScript.AppState.IDLE);
		
		//no garbage product.
		Resources.UnloadUnusedAssets();

        MemoryScript.GetInstance().SetLoadPanel(loadingPanel);
		MemoryScript.GetInstance().LoadLevel("Main",true,true);
	} 
	
	
	#region Radio settings
	/// <summary>
    /// Radio setting auto button is pressed.
    /// </summary>
    public void OnAutoSwingClick()
    {
        RadioControlScript autoManualSwing = GameObject.Find("Auto_Manual").GetComponent<RadioControlScript>();
        // Acts only when the radio now sits on AUTO. It hides swing-again, shows the title, stores
        // auto mode in MemoryScript and Plugins, and triggers addressAction.
        if (autoManualSwing.SelectIndex == (int)swingAgainMode.AUTO)
        {
            NGUIDebug.Log("YOU CLICK AUTO CLICK !!", Color.white);
            swingAgainBtn.SetActiveRecursively(false);
            titleSprite.SetActiveRecursively(true);
            MemoryScript.GetInstance().isManualSwingAgain = false;
            Plugins.setLocUserBAutoSwingAgain(true);
			Plugins.addressAction();
        }
    }

    /// <summary>
    /// Radio setting manual button is pressed.
    /// </summary>
    public void OnManualSwingClick()
    {
        RadioControlScript autoManualSwing = GameObject.Find("Auto_Manual").GetComponent<RadioControlScript>();
        if (autoManualSwing.SelectIndex == (int)swingAgainMode.MANUAL)
        {
            NGUIDebug.Log("YOU CLICK MANUAL CLICK !!", Color.white);
            // The manual swing-again button is shown only while connected; SetScreenWithBTState
            // hides it again if the link drops.
            if (isConnectBT)
            {
                swingAgainBtn.SetActiveRecursively(true);
                titleSprite.SetActiveRecursively(false);
            }
            MemoryScript.GetInstance().isManualSwingAgain = true;
            Plugins.setLocUserBAutoSwingAgain(false);
			MemoryScript.GetInstance().clearState(false);
        }
    }
    
	/// <summary>
	/// Radio setting on button is pressed.
	/// </summary>
	public void OnOpenVoiceClick()
	{
		RadioControlScript onMuteSwing = GameObject.Find("On_Mute").GetComponent<RadioControlScript>();
		// Acts only when the radio sits on ON. The saved "On" is the value initMenuContent and
		// showSwingOKSound compare against.
		if(onMuteSwing.SelectIndex == (int)soundMode.ON)
		{
			NGUIDebug.Log("YOU CLICK OPEN VICE !!",Color.white);
			MemoryScript.GetInstance().IsPlayAudio = true;
			Plugins.setLocUserBPlayAudio(true);
			MemoryScript.GetInstance().M_SaveUserIsPlayAudio("On");
		}
	}
	
	/// <summary>
	/// Radio setting mute button is pressed.
	/// </summary>
	public void OnMuteClick()
	{
		RadioControlScript onMuteSwing = GameObject.Find("On_Mute").GetComponent<RadioControlScript>();
		// Acts only when the radio sits on MUTE. It saves "Mute", and any value other than "On"
		// counts as muted.
		if(onMuteSwing.SelectIndex == (int)soundMode.MUTE)
		{
			NGUIDebug.Log("YOU CLICK MUTE VICE !!",Color.white);
			MemoryScript.GetInstance().IsPlayAudio = false;
			Plugins.setLocUserBPlayAudio(false);
			MemoryScript.GetInstance().M_SaveUserIsPlayAudio("Mute");
		}
	}
	#endregion
	
	
	/// <summary>
    /// Raises the click sprite event
    /// </summary>
    public void OnBackToChangeClub()
    {
        NGUIDebug.Log("You click change club",Color.white);
        
        // Remove all assets which are not use
        Resources.UnloadUnusedAssets();
        
		// State is cleared with false before NewChooseClub loads.
		MemoryScript.GetInstance().clearState(false);
        MemoryScript.GetInstance().SetLoadPanel(loadingPanel);
		MemoryScript.GetInstance().LoadLevel("NewChooseClub", true, true);
    }

    /// <summary>
    /// Raises the on back to calibrate and Tweener event
    /// </summary>
    public void OnBackToCalibrate()
    {
        NGUIDebug.Log("You click calibration",Color.white);
        
        // Remove all assets which are not use
        Resources.UnloadUnusedAssets();   
        
        // Calibrate clears state with true, not false, and sets BEARING before Calibration loads.
        MemoryScript.GetInstance().clearState(true);
        
        MemoryScript.GetInstance().setLocalState(MemoryScript.AppState.BEARING);
        
        MemoryScript.GetInstance().SetLoadPanel(loadingPanel);
        MemoryScript.GetInstance().LoadLevel("Calibration",true,true);
    }
    
    public void OnRadioDashboardClick()
    {
    	RadioControlScript viewModeRadio = GameObject.Find("3DMode_Dashboard").GetComponent<RadioControlScript>();
    	// Index 0 is stored as the "DASHBOARD" view mode.
    	if(viewModeRadio.SelectIndex == 0)
    	{
    		NGUIDebug.Log("CLICK DASHBOARD!!",Color.white);
    		MemoryScript.GetInstance().SetSwingResultViewMode("DASHBOARD");
    	}
    }
    public void OnRadio3DModeClick()
    {
    	RadioControlScript viewModeRadio = GameObject.Find("3DMode_Dashboard").GetComponent<RadioControlScript>();
    	
    	// Index 1 is stored as the "3DMODE" view mode.
    	if(viewModeRadio.SelectIndex == 1)
    	{
    		NGUIDebug.Log("CLICK 3DMODE!!",Color.white);
    		MemoryScript.GetInstance().SetSwingResultViewMode("3DMODE");
    	}
    }
    
    

    // Init Radio from Getting Setting from Memory 
    public void InitDashBoardMode()
    {
    	string swingResultViewMode = "DASHBOARD";
    	
    	swingResultViewMode = MemoryScript.GetInstance().GetSwingResultViewMode();
    	RadioControlScript viewModeRadio = GameObject.Find("3DMode_Dashboard").GetComponent<RadioControlScript>();
    	
    	// An empty stored value counts as DASHBOARD. A value other than the two known strings
    	// leaves the radio's index unchanged.
    	if( swingResultViewMode == string.Empty)
    		swingResultViewMode = "DASHBOARD";
    	
    	if(swingResultViewMode == "3DMODE")
    	{
    		viewModeRadio.SelectIndex = 1;
    	}
    	
    	if(swingResultViewMode == "DASHBOARD")
    	{
    		viewModeRadio.SelectIndex = 0;
    	}
    }
	
	//Close the menu when clicking somewhere else.
	public void OnMenuOtherClick(GameObject vobject)
	{
		if (isMenuOpen)
		{
			// A click elsewhere closes the menu to the fixed local position (-300, 0, 0), not to
			// the position captured in Start.
			TweenPosition.Begin(MemuObject, 0.2f, new UnityEngine.Vector3(-300f, 0f, 0f));
			isMenuOpen = false;
			ShowMenuSprite(isMenuOpen);
		}
	}
    public void InitMenuSprite()
    {
        // The menu starts closed, so its sprite's collider starts off.
        MenuSprite.GetComponent<BoxCollider>().enabled = false;
    }
    public void ShowMenuSprite(bool bOpen)
    {
        MenuSprite.GetComponent<BoxCollider>().enabled = bOpen;
    }

    //对开始/结束动画的控制。涉及到
    //1.SwingPlayBtn的 sprite 显示状态
    //2.userSwingLine/MasterSwingLine 曲线上的 Anchor 是否完成描绘
    public void stopOrPlaySwing() {
        UISprite playSign = playSignObj.GetComponent<UISprite>();
        Curve userCurve = userSwingLine.GetComponent<Curve>();
		Curve userHandCurve = userHandSwingLine.GetComponent<Curve>();
		Curve mCurve = masterSwingLine.GetComponent<Curve>();
        Curve mHandCurve = masterHandSwingLine.GetComponent<Curve>();
		// In challenge mode the master pair toggles on the master curve's own flag, separately
		// from the user pair below.
		if(bChallenge)
		{
			if(mCurve.isAnimation)
			{
				mCurve.isAnimation = false;
				mHandCurve.isAnimation = false;
			}
			else
			{
				mCurve.isAnimation = true;
				mHandCurve.isAnimation = true;
				// When playback resumes and the curve has already reached its last 33 vertices,
				// both curves of the pair rewind to vertex 0 and clear bFinished, so the replay
				// starts over. Otherwise playback continues from where it paused.
				if(mCurve.targetStartCount>= mCurve.getVertexsTotalCount() - 33)
				{
					mCurve.targetStartCount = 0;
                    mHandCurve.targetStartCount = 0;
					mCurve.bFinished = false;
                    mHandCurve.bFinished = false;
				}
			}
		}
        
        // The user curve's flag drives the play sign: the pause sprite shows while it animates.
        if (!userCurve.isAnimation)
        {
            playSign.spriteName = "button_pause_normal";
            userCurve.isAnimation = true;
            userHandCurve.isAnimation = true;
            if(userCurve.targetStartCount>= userCurve.getVertexsTotalCount() - 33)
            {
            	userCurve.targetStartCount = 0;
                userHandCurve.targetStartCount = 0;
				userCurve.bFinished = false;
                userHandCurve.bFinished = false;
            }
        }
        else
        {
            playSign.spriteName = "button_play_normal";
            userCurve.isAnimation = false;
			userHandCurve.isAnimation = false;
        }
    }

	//stop swing animation ;called by SwingPlayBtn ;
	public void stopSwing()
	{
		//swingOK界面左下控制曲线动画开始、结束的按钮对象
		UISprite playSign = playSignObj.GetComponent<UISprite>();
		
		// The master curves exist only in challenge mode, so they are stopped only then. The user
		// pair is always stopped.
		if(bChallenge)
		{
			Curve _mCurve = masterSwingLine.GetComponent<Curve>();
			_mCurve.isAnimation = false;
			
            Curve _mHandCurve = masterHandSwingLine.GetComponent<Curve>();
			_mHandCurve.isAnimation = false;
		}
		
		Curve _userCurve = userSwingLine.GetComponent<Curve>();
		_userCurve.isAnimation = false;
		
		Curve _userHandCurve = userHandSwingLine.GetComponent<Curve>();
		_userHandCurve.isAnimation = false;
		
		// The sprite is chosen from the user curve's flag after stopping.
		playSign.spriteName = _userCurve.isAnimation ? "button_pause_normal" : "button_play_normal";
		
	}
	
	/// <summary>
	/// Sets the swing line rotation.
	/// </summary>
	private void SetSwingLineRotation()
	{
		// Lie converted to degrees plus 90 becomes the X Euler angle. An addrLie of -0.5 rad is
		// about -28.6 degrees and gives 61.4.
		double masterAngle = 90 + MemoryScript.masterSwingRecord.addrLie * 180 / Math.PI;
		double userAngle = 90  + MemoryScript.locSwingRecord.addrLie *180  / Math.PI;
		
		if(MemoryScript.GetInstance().isChallenge)
		{
			Vector3 vTemp = masterSwingLine.transform.localEulerAngles;
			vTemp.x = (float)masterAngle;
			vTemp.y = 0;
			vTemp.z = 0;
		    masterSwingLine.transform.localEulerAngles = vTemp;
		}
	
	    Vector3 vTempZ = userSwingLine.transform.localEulerAngles;
		vTempZ.x = (float)userAngle;
		vTempZ.y = 0;
		vTempZ.z = 0;
	    userSwingLine.transform.localEulerAngles = vTempZ;
		
	}
    
	/// <summary>
	/// Each call fills one label from the XML entries for the "Swing_OK_Line" level, selected by
	/// section key and label name.
	/// </summary>
	public void InitUIlabel () {
    	// read standard data from xmlTool .Note:level can be false,the default level is R.
    	XMLTool.ReadXMLData(ref Label_ChangeClubLabel , "Swing_OK_Line" , "ChangeClubLabel","Label_ChangeClubLabel",true);
    	XMLTool.ReadXMLData(ref Label_CalibrateLabel , "Swing_OK_Line" , "CalibrateLabel","Label_CalibrateLabel",true);
    	XMLTool.ReadXMLData(ref Label_DefaultScreen , "Swing_OK_Line" , "DefaultScreen","Label_DefaultScreen",true);
    	XMLTool.ReadXMLData(ref Label_SwingAgainLabel , "Swing_OK_Line" , "SwingAgainLabel","Label_SwingAgainLabel",true);
    	XMLTool.ReadXMLData(ref Label_AudioAssistLabel , "Swing_OK_Line" , "AudioAssistLabel","Label_AudioAssistLabel",true);

    	XMLTool.ReadXMLData(ref Label_BackLabel , "Swing_OK_Line" , "BackLabel","Label_BackLabel",true);
    	XMLTool.ReadXMLData(ref Label_BackAccuracyLabel , "Swing_OK_Line" , "BackAccuracyLabel","Label_BackAccuracyLabel",true);
    	XMLTool.ReadXMLData(ref Label_DownLabel , "Swing_OK_Line" , "DownLabel","Label_DownLabel",true);
    	XMLTool.ReadXMLData(ref Label_DownAccuracyLabel , "Swing_OK_Line" , "DownAccuracyLabel","Label_DownAccuracyLabel",true);
    	XMLTool.ReadXMLData(ref Label_UserLineAnchor_Back90 , "Swing_OK_Line" , "HintLabel","Label_UserBack90Label",true);
    	XMLTool.ReadXMLData(ref Label_UserLineAnchor_TopofBack , "Swing_OK_Line" , "HintLabel","Label_UserTopBackLabel",true);
    	XMLTool.ReadXMLData(ref Label_UserLineAnchor_Down90 , "Swing_OK_Line" , "HintLabel","Label_UserDown90Label",true);
    	XMLTool.ReadXMLData(ref Label_UserLineAnchor_Impact , "Swing_OK_Line" , "HintLabel","Label_UserImpactLabel",true);
    	

    	XMLTool.ReadXMLData(ref Label_MasterLineAnchor_Back90 , "Swing_OK_Line" , "HintLabel","Label_MasterBack90Label",true);
    	XMLTool.ReadXMLData(ref Label_MasterLineAnchor_TopofBack , "Swing_OK_Line" , "HintLabel","Label_MasterTopBackLabel",true);
    	XMLTool.ReadXMLData(ref Label_MasterLineAnchor_Down90 , "Swing_OK_Line" , "HintLabel","Label_MasterDown90Label",true);
    	XMLTool.ReadXMLData(ref Label_MasterLineAnchor_Impact , "Swing_OK_Line" , "HintLabel","Label_MasterImpactLabel",true);	

    }
	
	#region Test For i18n adapter
	/// <summary>
	/// Swing the ok UI label for test.
	/// 
	/// CALL CODE:
	/// XMLTool.ReadxxxxFromXMLData(refUILabel,atlaslevel,key,labelName)
	/// _lableGameObject,set value by passby reference <- _atlaslevel AND _xmlKey GET XML ASSETS IN SWING_OK_LINE LEVEL 
	/// AND _labelName GET FROM XML AND CONTINUE SET VALUE TO _lableGameObject
	/// </summary>
	public void testUILabelFunction()
	{
    	//ReadText
    	XMLTool.ReadText(ref Label_ChangeClubLabel , "Swing_OK_Line" , "ChangeClubLabel","Label_ChangeClubLabel");
    	
    	//ReadPostion
    	XMLTool.ReadPostion(ref Label_ChangeClubLabel,"Swing_OK_Line" , "ChangeClubLabel","Label_ChangeClubLabel");
    	
    	//ReadSize
    	XMLTool.ReadSize(ref Label_ChangeClubLabel,"Swing_OK_Line" , "ChangeClubLabel","Label_ChangeClubLabel");
    	
    	//ReadLineWidth
    	XMLTool.ReadLineWidth(ref Label_ChangeClubLabel,"Swing_OK_Line" , "ChangeClubLabel","Label_ChangeClubLabel");
    	
    	//ReadLineCount
    	XMLTool.ReadLineCount(ref Label_ChangeClubLabel,"Swing_OK_Line" , "ChangeClubLabel","Label_ChangeClubLabel");
    	
    	// The calibrate, default-screen, swing-again and audio-assist labels each get the same
    	// five reads as the change-club label: text, position, size, line width and line count.
    	XMLTool.ReadText(ref Label_CalibrateLabel , "Swing_OK_Line" , "CalibrateLabel","Label_CalibrateLabel");
		XMLTool.ReadPostion(ref Label_CalibrateLabel,"Swing_OK_Line" , "CalibrateLabel","Label_CalibrateLabel");
		XMLTool.ReadSize(ref Label_CalibrateLabel,"Swing_OK_Line" , "CalibrateLabel","Label_CalibrateLabel");
		XMLTool.ReadLineWidth(ref Label_CalibrateLabel,"Swing_OK_Line" , "CalibrateLabel","Label_CalibrateLabel");
		XMLTool.ReadLineCount(ref Label_CalibrateLabel,"Swing_OK_Line" , "CalibrateLabel","Label_CalibrateLabel");
		
		XMLTool.ReadText(ref Label_DefaultScreen , "Swing_OK_Line" , "DefaultScreen","Label_DefaultScreen");
		XMLTool.ReadPostion(ref Label_DefaultScreen,"Swing_OK_Line" , "DefaultScreen","Label_DefaultScreen");
		XMLTool.ReadSize(ref Label_DefaultScreen,"Swing_OK_Line" , "DefaultScreen","Label_DefaultScreen");
		XMLTool.ReadLineWidth(ref Label_DefaultScreen,"Swing_OK_Line" , "DefaultScreen","Label_DefaultScreen");
		XMLTool.ReadLineCount(ref Label_DefaultScreen,"Swing_OK_Line" , "DefaultScreen","Label_DefaultScreen");
		
		XMLTool.ReadText(ref Label_SwingAgainLabel , "Swing_OK_Line" , "SwingAgainLabel","Label_SwingAgainLabel");
		XMLTool.ReadPostion(ref Label_SwingAgainLabel,"Swing_OK_Line" , "SwingAgainLabel","Label_SwingAgainLabel");
		XMLTool.ReadSize(ref Label_SwingAgainLabel,"Swing_OK_Line" , "SwingAgainLabel","Label_SwingAgainLabel");
		XMLTool.ReadLineWidth(ref Label_SwingAgainLabel,"Swing_OK_Line" , "SwingAgainLabel","Label_SwingAgainLabel");
		XMLTool.ReadLineCount(ref Label_SwingAgainLabel,"Swing_OK_Line" , "SwingAgainLabel","Label_SwingAgainLabel");
		
		XMLTool.ReadText(ref Label_AudioAssistLabel , "Swing_OK_Line" , "AudioAssistLabel","Label_AudioAssistLabel");
		XMLTool.ReadPostion(ref Label_AudioAssistLabel,"Swing_OK_Line" , "AudioAssistLabel","Label_AudioAssistLabel");
		XMLTool.ReadSize(ref Label_AudioAssistLabel,"Swing_OK_Line" , "AudioAssistLabel","Label_AudioAssistLabel");
		XMLTool.ReadLineWidth(ref Label_AudioAssistLabel,"Swing_OK_Line" , "AudioAssistLabel","Label_AudioAssistLabel");
		XMLTool.ReadLineCount(ref Label_AudioAssistLabel,"Swing_OK_Line" , "AudioAssistLabel","Label_AudioAssistLabel");
		
		// The remaining labels go through the test reader with JPTestFont.
		XMLTool.ReadXMLData4Test(ref Label_BackLabel , "Swing_OK_Line" , "BackLabel","Label_BackLabel",true,JPTestFont,true);
		XMLTool.ReadXMLData4Test(ref Label_BackAccuracyLabel , "Swing_OK_Line" , "BackAccuracyLabel","Label_BackAccuracyLabel",true,JPTestFont,true);
		XMLTool.ReadXMLData4Test(ref Label_DownLabel , "Swing_OK_Line" , "DownLabel","Label_DownLabel",true,JPTestFont,true);
		XMLTool.ReadXMLData4Test(ref Label_DownAccuracyLabel , "Swing_OK_Line" , "DownAccuracyLabel","Label_DownAccuracyLabel",true,JPTestFont,true);
		XMLTool.ReadXMLData4Test(ref Label_UserLineAnchor_Back90 , "Swing_OK_Line" , "HintLabel","Label_UserBack90Label",true,JPTestFont,true);
		XMLTool.ReadXMLData4Test(ref Label_UserLineAnchor_TopofBack , "Swing_OK_Line" , "HintLabel","Label_UserTopBackLabel",true,JPTestFont,true);
		XMLTool.ReadXMLData4Test(ref Label_UserLineAnchor_Down90 , "Swing_OK_Line" , "HintLabel","Label_UserDown90Label",true,JPTestFont,true);		
		XMLTool.ReadXMLData4Test(ref Label_UserLineAnchor_Impact , "Swing_OK_Line" , "HintLabel","Label_UserImpactLabel",true,JPTestFont,true);

		XMLTool.ReadXMLData4Test(ref Label_MasterLineAnchor_Back90 , "Swing_OK_Line" , "HintLabel","Label_MasterBack90Label",true,JPTestFont,true);
		XMLTool.ReadXMLData4Test(ref Label_MasterLineAnchor_TopofBack , "Swing_OK_Line" , "HintLabel","Label_MasterTopBackLabel",true,JPTestFont,true);
		XMLTool.ReadXMLData4Test(ref Label_MasterLineAnchor_Down90 , "Swing_OK_Line" , "HintLabel","Label_MasterDown90Label",true,JPTestFont,true);
		XMLTool.ReadXMLData4Test(ref Label_MasterLineAnchor_Impact , "Swing_OK_Line" , "HintLabel","Label_MasterImpactLabel",true,JPTestFont,true);

	}
	#endregion
	
	/// <summary>
	/// Shows the or hide anchors label.
	/// 1. hide All of the anchors label in line ;
	/// 2. change the sprite content.
	/// </summary>
	/// <param name="targetObj">Target object.</param>
	public void ShowOrHideAnchorsLabelInLine(GameObject targetObj)
	{
		// Returns after logging when no object raised the event.
		if(targetObj == null)
		{
			print("Error:Don't get object trigger event");
			return;
		}

		if(UserSwingLineAnchorMaker == null || MasterSwingLineAnchorMaker == null)
		{
			print("Error:Can't find user or master anchor maker");
			return;
		}

		//Change sprites image
		UISprite sprite = targetObj.GetComponent<UISprite>();
		// When either maker is showing labels, both are turned off and the button shows "show".
		// Otherwise both are turned on and it shows "hide", which brings the two makers back in
		// step.
		if(UserSwingLineAnchorMaker.bShowLabelsOnPlay || MasterSwingLineAnchorMaker.bShowLabelsOnPlay)
		{
			UserSwingLineAnchorMaker.bShowLabelsOnPlay = false;
			MasterSwingLineAnchorMaker.bShowLabelsOnPlay = false;
			sprite.spriteName = "show";
		}
		else
		{
			UserSwingLineAnchorMaker.bShowLabelsOnPlay = true;
			MasterSwingLineAnchorMaker.bShowLabelsOnPlay = true;
			
			sprite.spriteName = "hide";
		}
		
	}
	
	public void DynamicSetHideButtonSprite()
	{
		if(hideButtonObject == null)
		{
			print("Error:Don't get object trigger event");
			return;
		}

		if(UserSwingLineAnchorMaker == null || MasterSwingLineAnchorMaker == null)
		{
			print("Error:Can't find user or master anchor maker");
			return;
		}

		//Change sprites image
		UISprite sprite = hideButtonObject.GetComponent<UISprite>();
		// Same rule as the click handler, but it only reads the flags, so the sprite reflects them
		// without changing them.
		if(UserSwingLineAnchorMaker.bShowLabelsOnPlay || MasterSwingLineAnchorMaker.bShowLabelsOnPlay)
		{
			sprite.spriteName = "hide";
		}
		else
		{
			sprite.spriteName = "show";
		}
	}
	
	//Equal adapter strategic.
	private void setLittleWidgets()
	{
		// Screen width in pixels picks the hide button's x: wider than 960 gives -515, wider than
		// 480 gives -467, and 480 or less keeps the x from the scene. Challenge mode only sets y
		// to 77.52; practice sets y to 119.52.
		float fScreen = UnityEngine.Screen.width;
		//移动HideButtonObj
		if(hideButtonObject == null)
		{
			print("Error:Don't get hide button object");
		}
		else
		{
			Vector3 lScale = hideButtonObject.transform.localPosition;
			if(bChallenge)
			{
				lScale.y = 77.52f;
				hideButtonObject.transform.localPosition = lScale;
			}
			else
			{
				lScale.y = 119.52f;
				if(fScreen > 960f){
					lScale.x = -515f;
				}else if(fScreen > 480f){
					lScale.x = -467f;
				}
				hideButtonObject.transform.localPosition = lScale;
			}
		}
		
		//修改按钮中间的线条宽度
		if(spriteLineHObj == null)
		{
			print("Error:Can't get sprite hide h object");
			return;
		}
		
		// The line inside the hide-cues button is 325.4579 wide in challenge mode and 300 in
		// practice.
		Vector3 lXline = spriteLineHObj.transform.localScale;
		if(bChallenge)
		{
			lXline.x = 325.4579f;
		}
		else
		{
			lXline.x = 300f;
		}
		spriteLineHObj.transform.localScale = lXline;
	}
	
	public void onClickSetToBest(GameObject targetObject)
	{
		UIImageButton imageButton = targetObject.GetComponent<UIImageButton>();
		
		if(imageButton)
		{
			// Acts only while the button still shows the save-as-best sprite. Once it is marked
			// best, a click only refreshes it.
			if("botton_saveasbest_normal".Equals(imageButton.normalSprite))
			{
				// When the club already has a stored best swing, the confirm dialog opens and the
				// return skips the refresh. The replacement is then done by OnReplaceBestSwing.
				if (Plugins.checkTargetClubAlreadyInMasters())
				{
					ShowDeleteDialog();
					return;
				} 
				else
				{
					
					// The swing is saved, then the button is locked by showing the best sprite in
					// all three states and disabling its collider.
					Plugins.setCurrentSwingToBest();
					
					imageButton.normalSprite = "bestswing";
					imageButton.hoverSprite = "bestswing";
					imageButton.pressedSprite = "bestswing";
					
					targetObject.GetComponent<BoxCollider>().enabled = false;
				}
			} 
			
			
			imageButton.refresh();
		}
	}
	
	private void InitSetBestBtn()
	{
		if(setAsBestBtn)
		{
			// A swing that is already among the masters starts with the button locked.
			if(Plugins.checkIsAlreadyInMasters())
			{
				setAsBestBtn.normalSprite = "bestswing";
				setAsBestBtn.hoverSprite = "bestswing";
				setAsBestBtn.pressedSprite = "bestswing";
				
				setAsBestBtn.GetComponent<BoxCollider>().enabled = false;
				
			} 
			
			setAsBestBtn.refresh();
		}
		else
		{
			print("Unity:Error,don't find set as best button");
		}
	}
	
	public void OnReplaceBestSwing()
	{
		// Completes the replace path: saves the swing, locks the button as onClickSetToBest does,
		// then hides the dialog.
		Plugins.setCurrentSwingToBest();
		
		setAsBestBtn.normalSprite = "bestswing";
		setAsBestBtn.hoverSprite = "bestswing";
		setAsBestBtn.pressedSprite = "bestswing";
		
		setAsBestBtn.GetComponent<BoxCollider>().enabled = false;
		
		setAsBestBtn.refresh();

		DeleteDialogObject.SetActiveRecursively(false);
	}
	
	public void ShowDeleteDialog()
	{
		DeleteDialogManagement dialog = DeleteDialogObject.GetComponent<DeleteDialogManagement>();
		// The dialog mode and its content label are set before InitDialog runs.
		dialog.curState = DeleteDialogManagement.CurDialogState.MODEL_1;
		
		XMLTool.ReadXMLData(ref dialog.label_content, "Swing_Analysis", "content" , "label_content",true);

		//Confirm to init dialog
		dialog.InitDialog();
	}
	
	
	//Adapter to PUTTER MODE.
	private void initWithPutterMode()
	{
		// Putter swings hide the hide-cues button, the anchor groups on both lines when present,
		// and the flight buttons.
		if(isPutter)
		{
			hideButtonObject.SetActive(false);
			
			Transform fromMasterLine = masterSwingLine.transform.FindChild("AnchorsInLine");
			if(fromMasterLine)
			    fromMasterLine.gameObject.SetActive(false);
			    
			Transform fromUserLine = userSwingLine.transform.FindChild("AnchorsInLine");
			if(fromUserLine)
			    fromUserLine.gameObject.SetActive(false);
			    
			swingFlightBtnObjs.SetActive(false);
		}
	}
}
