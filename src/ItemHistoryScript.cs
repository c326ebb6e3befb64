/*
 * Builds and runs a scrollable history of recorded swings for two modes: challenge (mode 0) and
 * expert (mode 1). Start fetches each mode's date list as XML from Plugins, and
 * InitCreateFatherItem fills the table HangDateObject with one date button and one empty grid per
 * date. Clicking a date runs ShowRecordsOnDate, which either fills that grid with swing rows or
 * collapses it; rows come six at a time, and Update adds later pages as the panel scrolls down.
 * Clicking a row loads that swing into MemoryScript and changes scene, and edit mode shows a
 * delete button on each row. Most handlers use MemoryScript's LOCK/UNLOCK screen state to block
 * overlapping actions, and Update re-stripes and repositions the table whenever IsChange is set.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using System.Xml;

public class ItemHistoryScript : MonoBehaviour {
	public GameObject targetPanel;
	public int nCountForDateItem = 10;
	public int nCountForChildItem = 10;
	public GameObject ChildItemObject;
	public GameObject DateItemObject;
	public GameObject HangDateObject;
	public GameObject TableGridObject;
	public GameObject PanelObject;
	public GameObject loadPanel;
	public GameObject LengthHeaderUnit;
	public GameObject SpeedHeaderUnit;
	
	private int CountLimit = 5;
	
	/// <summary>
	/// Grid of the date most recently opened by ShowRecordsOnDate; OnGridTweenFinished,
	/// dynamicMoveTable and the paging code all act on this grid.
	/// </summary>
	private GameObject objGrid;
	private GameObject curGrid;
	
	private bool isItemOpen = false;
	
	/// <summary>
	/// Set whenever rows are added or removed; Update consumes it once per change, re-striping the
	/// rows and resetting the table position, then clears it.
	/// </summary>
	private bool IsChange = false;
	/// <summary>
	/// Running count of open swing rows, raised by a date's full swing count (not only the rows
	/// generated so far) and lowered as rows are destroyed.
	/// </summary>
	private int ChildCount = 0;
	private int TotalCount = 0;
	private int DateCount = 0;
	
	/// <summary>
	/// Blocks a second row click while ChildItemClick is still loading a record.
	/// </summary>
	private bool IsItemClick = false;
	
	private Vector3 BackUpHangObject = Vector3.zero;
	
	private bool isChallengeMode = true;
	
	public  UILabel label_Time;
	public  UILabel label_Score;
	public  UILabel label_Speed;
	public  UILabel label_ClubAndLength;
	public  UILabel label_ExpertMode;
	public  UILabel label_ChallengeMode;
	
	public UIFont JPTestFont; //DEBUG
	
	public GameObject EditorButton;
	public GameObject DoneButton;
 	
	public GameObject DeleteDialogObject;
	
	private DeleteDialogManagement cDel;
	
	//History data cache
	private int nChallengeCount = 0;
	private int nExperCount = 0;
	/// <summary>
	/// Cached date-list XML per mode; InitCreateFatherItem builds from these, and ReFlashUI fetches
	/// them again after a delete.
	/// </summary>
	private string strChallengeMode = string.Empty;
	private string strExpertMode  = string.Empty;

	private GameObject mvData = null;
	
	/// <summary>
	/// True in edit mode: row clicks are ignored and each row's delete sprite is shown.
	/// </summary>
	private bool IsEditorFlage = false;
	
	/// <summary>
	/// Table position captured in Start; ReSetTablePos returns it, so every rebuild snaps
	/// HangDateObject back to where it began.
	/// </summary>
	private Vector3 mVectorPos = Vector3.zero;
	
	private bool nOpenCount = false;

	/// <summary>
	/// True only while Start runs; during that time OnCreateChildItem and the mode switches skip
	/// the screen-lock handling.
	/// </summary>
	private bool isInit = true;
	
	public GameObject tableBackground;
	public GameObject tableHeader;
	public GameObject tableBottom;
	
	public GameObject f_ChallengeMode;
	public GameObject f_ExpertMode;
	
	private Vector3 ClipPanelPos = Vector3.zero;
	private Vector2 ClippingPos = Vector2.zero;
	public Vector4 reSetPanelPos;
	public Vector3 BackUpClipPanel;
	
	public Transform currentModeArrowTrans;
	

	public GameObject CurrentLanguageObject{
		get{ return _CurrentLanguageObject; }
		set{ _CurrentLanguageObject = value; }
	}
	private GameObject _CurrentLanguageObject;

	public GameObject screenLocker;

	public GameObject ATargetObject;
	public GameObject BottomDetector;

	public GameObject centerTableObj;
	
	
	public UIRoot cameraRoot;

	/// <summary>
	/// True when the open date has more than six swings, so further pages must be generated while
	/// scrolling.
	/// </summary>
	private bool bNeedToCache = false;
	/// <summary>
	/// Every record of the open date, in order; rows are created from it one page of six at a time.
	/// </summary>
	private List<SwingHistoryRecordData> currentHistoryRecords;
	/// <summary>
	/// Number of six-row pages already generated for the open date; the next page starts at
	/// currentPageNum * 6.
	/// </summary>
	private int currentPageNum = 0;

	private UIPanel centerPanel;

	private List<HistoryItem> HistoryItems = new List<HistoryItem>();

	void Awake () {
	}

	// Use this for initialization
	void Start () {
		currentHistoryRecords = new List<SwingHistoryRecordData>();

		centerPanel = PanelObject.GetComponent<UIPanel>();

        print("PART 1");
		// Atlas resource paths keyed by language code, used to swap this screen's sprites to the
		// player's language.
		Dictionary<string, string> atlasPathGameObjects = new Dictionary<string, string>();
		atlasPathGameObjects.Add("en", "Atlas/History/HistoryAtlas");
		atlasPathGameObjects.Add("ja", "Japan_Atlas/History/HistoryAtlas_Japan");
		atlasPathGameObjects.Add("de", "German_Atlas/History/HistoryAtlas_German");
		
		MemoryScript.GetInstance().LoadResource4Language(atlasPathGameObjects);
		MemoryScript.GetInstance().updateToInternational(targetPanel, atlasPathGameObjects, "HistoryAtlas");
		
		MemoryScript.GetInstance().setUnitLabel(LengthHeaderUnit,MemoryScript.UnitsType.UNIT_LENGTH,0);
		UILabel lenDesLabel =  LengthHeaderUnit.GetComponent<UILabel>();
		// Wraps the unit text set by setUnitLabel in parentheses, e.g. mph becomes (mph).
		lenDesLabel.text = "("+lenDesLabel.text + ")";
		
		MemoryScript.GetInstance().setUnitLabel(SpeedHeaderUnit,MemoryScript.UnitsType.UNIT_SPEED,0);
		UILabel speedDesLabel =  SpeedHeaderUnit.GetComponent<UILabel>();
		speedDesLabel.text = "("+speedDesLabel.text + ")";
		
		Resources.UnloadUnusedAssets();
		
		// Both modes are fetched up front so their date counts are known before choosing which
		// date to open.
		strChallengeMode =Plugins.getAllDateContainSwingRecord(0);
		strExpertMode = Plugins.getAllDateContainSwingRecord(1);
		
		List<string> ChallengeMode = XMLTool.ReadXmlNode2(strChallengeMode,"/iTrainer/datetimes/datetime");
		// A null result from XMLTool counts as zero dates.
		if( ChallengeMode == null )
		{
			nChallengeCount = 0;
		}else{
			nChallengeCount = ChallengeMode.Count;
		}
		
		List<string> ExpertMode = XMLTool.ReadXmlNode2(strExpertMode,"/iTrainer/datetimes/datetime");
		if( ExpertMode == null )
		{
			nExperCount = 0;
		}else{
			nExperCount = ExpertMode.Count;
		}
		
		loadPanel.SetActiveRecursively(false);
		
		// Starts unlocked so the first click after loading is accepted.
		MemoryScript.GetInstance().SetCurSceenState(MemoryScript.CurSceenState.UNLOCK);
		print("Cur Sceen is :" + MemoryScript.GetInstance().GetCurSceenState().ToString());
		
		// Must run before any rebuild, because CleanItem and InitCreateFatherItem put the table
		// back at this stored position.
		LoadTablePos(HangDateObject.transform.localPosition);
		
		BackupClipPanelPos();
		
		// The mode stored in MemoryScript decides which date list is built first, and Plugins is
		// set to the same mode.
		isChallengeMode = MemoryScript.GetInstance().isChallenge;
		Plugins.setSwingMode(isChallengeMode);
		NGUIDebug.Log("isChallengeMode is " + isChallengeMode.ToString());
		CleanItem();
		if( isChallengeMode == true )
		{
			InitCreateFatherItem(HangDateObject,0);
			setArrowPositionWithMode(0);
		}else{
			InitCreateFatherItem(HangDateObject,1);
			setArrowPositionWithMode(1);
		}
		print("PART 2.3");
		// Opens the first date of the current mode while isInit is still true, so the screen-lock
		// check in OnCreateChildItem is skipped.
		CrateItemForInit();
		
		InitColor();
		
		// From here on, OnCreateChildItem and the mode switches obey the screen lock.
		isInit = false;
		
		InitUILabel();
		InitButton();
		
		i18nDynamicPositionChange();
	}	
	
	// Update is called once per frame
	void Update () {
		if( IsChange == true )
		{
			SetItemBackGround();
			HangDateObject.transform.localPosition = ReSetTablePos();
			HangDateObject.GetComponent<UITable>().repositionNow = true;
			IsChange = false;
		}
		
		// Forces a garbage collection every 30 frames, e.g. on frames 30, 60 and 90.
		if( Time.frameCount % 30 == 0 )
			System.GC.Collect();

		SpringPanel centerDraggablePanel = PanelObject.GetComponent<SpringPanel>();	

		// The SpringPanel is enabled while the panel springs back into place; the locker blocks
		// input until it stops.
		bool bGoing = centerDraggablePanel && centerDraggablePanel.enabled;
		if( bGoing ){
			screenLocker.SetActive(true);
		}
		else{
			screenLocker.SetActive(false);
		}

		float clipRangeY = centerPanel.clipRange.y;
		// A smaller clip-range y than in the last frame means the list was dragged downward.
		if(clipRangeY < historyPanelY){
			// go down...
			Vector3 castDirection = ATargetObject.transform.position ;
			RaycastHit aHit;
			// The ray starts at BottomDetector and uses ATargetObject's world position as its
			// direction. A hit on a row whose parent is named ModeTable, or on an object named
			// TableBC, means the bottom of the loaded rows is in view, so the next page is
			// generated.
			if(bNeedToCache && Physics.Raycast(BottomDetector.transform.position, castDirection, out aHit)){
				string hitTabName = aHit.transform.parent.name;
				string hittedName = aHit.transform.gameObject.name;
				if("ModeTable".Equals(hitTabName) || "TableBC".Equals(hittedName)){
					dynamicGenAndShowHistoryItems();
				}
				else{
					// do nothing;
				}
			}
			else{
				// do nothing;
			}
		}
		else{
		}

		historyPanelY = clipRangeY;
	}
	private float historyPanelY;

	/// <summary>
	/// Shifts the mode tabs, the club/length header and the editor button by fixed pixel amounts
	/// for German text; other languages keep the scene layout. Each shift is added to the current
	/// position, so running this twice would shift twice.
	/// </summary>
	void i18nDynamicPositionChange()
	{
		string language = PlayerPrefs.GetString("language");
		
		if("de".Equals(language)){
			Vector3 vPos_ChallengeMode = f_ChallengeMode.transform.localPosition;
			vPos_ChallengeMode.x += 5f;
			f_ChallengeMode.transform.localPosition = vPos_ChallengeMode;
			
			Vector3 vPos_ExpertMode = f_ExpertMode.transform.localPosition;
			vPos_ExpertMode.x += 10f;
			f_ExpertMode.transform.localPosition = vPos_ExpertMode;
			
			Vector3 vPos_LabelClubAndLength = label_ClubAndLength.transform.localPosition;
			Vector3 vPos_LengthHeaderUnit = LengthHeaderUnit.transform.localPosition;
			vPos_LabelClubAndLength.x += 40f;
			vPos_LengthHeaderUnit.x += 40f;
			label_ClubAndLength.transform.localPosition = vPos_LabelClubAndLength;
			LengthHeaderUnit.transform.localPosition = vPos_LengthHeaderUnit;
			
			Vector3 vPos_EditorButton = EditorButton.transform.localPosition;
			vPos_EditorButton.x -= 36f;
			EditorButton.transform.localPosition = vPos_EditorButton;
		}
	}
	
	/// <summary>
	/// Sets _CurrentLanguageObject to the loaded atlas prefab for de or ja, and to null for en. Any
	/// other language leaves it unchanged, and a null map or a map without an en entry does
	/// nothing.
	/// </summary>
	public void LoadResource4Language(Dictionary<string, string> atlasPathGameobjects){
		string language = PlayerPrefs.GetString("language");
		if(atlasPathGameobjects==null || !atlasPathGameobjects.ContainsKey("en")){
			return;
		}
		
		switch(language){
		case "de":
			_CurrentLanguageObject = (GameObject)Resources.Load( atlasPathGameobjects["de"], typeof(GameObject));
			break;
		case "ja":
			_CurrentLanguageObject = (GameObject)Resources.Load( atlasPathGameobjects["ja"], typeof(GameObject));
			break;
		case "en":
			_CurrentLanguageObject = null;
			break;
		}
		
	}
	
	/// <summary>
	/// Walks targetRoot and all its descendants depth first. Each object's UISprite is passed to
	/// InternationalTool with _CurrentLanguageObject; its UIImageButton is passed only when it has
	/// no UISprite.
	/// </summary>
	public void updateToInternational(GameObject targetRoot, Dictionary<string, string> atlasPathGameobjects, string englishAtlasName){ // Atlas/Common/CommonAtlas

		InternationalTool internationalTool = new InternationalTool();	
		
		UISprite spr = targetRoot.transform.GetComponent<UISprite>();
		UIImageButton tImageBtn = targetRoot.transform.GetComponent<UIImageButton>();
		if ( spr != null)
		{
			internationalTool.toInternationalShow_Test(spr, typeof(UISprite), atlasPathGameobjects, englishAtlasName, _CurrentLanguageObject);
		}	
		else if(tImageBtn != null)
		{
			internationalTool.toInternationalShow_Test( tImageBtn, typeof(UIImageButton), atlasPathGameobjects, englishAtlasName, _CurrentLanguageObject);
		}
		
		for(int i=0; i<targetRoot.transform.childCount; i++)
		{
			Transform childrenTarget = targetRoot.transform.GetChild(i);
			updateToInternational(childrenTarget.gameObject, atlasPathGameobjects, englishAtlasName);
		}
	}
	
	/// <summary>
	/// Entry point for date-button clicks. Outside Start it returns if the screen is locked and
	/// otherwise locks it; ShowRecordsOnDate releases the lock on each path that ends it. The
	/// coroutine waits for the end of the frame, so it reads isInit after Start has already cleared
	/// it.
	/// </summary>
	public void OnCreateChildItem(GameObject vSendMsgObj)
	{
		if( isInit == false )
		{
			if(MemoryScript.GetInstance().GetCurSceenState() == MemoryScript.CurSceenState.LOCK){
				return;
			}
			else{
				MemoryScript.GetInstance().SetCurSceenState(MemoryScript.CurSceenState.LOCK);
			}
		}
		StartCoroutine(ShowRecordsOnDate(vSendMsgObj));
	}
	
	/// <summary>
	/// Moves each date row whose number is greater than the open grid's number down by (records -
	/// 6) * 66 pixels, the height of the rows beyond the first page; with 10 records they move 264.
	/// While the table is still waiting to reposition, it retries itself every 0.4 seconds through
	/// Invoke.
	/// </summary>
	private void dynamicMoveTable()
	{
		if( objGrid.transform.childCount == 0 )
		{
			print("No need to dynamic move!");
			return;
		}
		else{}
		
		UITable dataTable = HangDateObject.GetComponent<UITable>();
		if (dataTable.repositionNow) {
			Invoke("dynamicMoveTable", 0.4f);
			return;
		}
		
		if( bNeedToCache == false ){
			// do nothing
		}
		else{
			// Grid names begin with a four-digit date number, e.g. 0003_TableGridCM gives 3.
			int curIndex = int.Parse(objGrid.name.Substring(0, 4));
			for(int i = 0; i< HangDateObject.transform.childCount; i++){
				GameObject tableChild = HangDateObject.transform.GetChild(i).gameObject;
				string dateTableName = tableChild.name;
				// Characters from index 5 on are the kind part of names such as 0007_ButtonCM.
				if( "ButtonCM".Equals(dateTableName.Substring(5, dateTableName.Length-5)) ||  "ButtonEM".Equals(dateTableName.Substring(5, dateTableName.Length-5)) )
				{
					int dynamicTableSortKey = int.Parse(dateTableName.Substring( 0, 4));
					if( dynamicTableSortKey > curIndex )
					{
						Vector3 updateTableChild = tableChild.transform.localPosition;
						updateTableChild.y -= (currentHistoryRecords.Count -6) * 66;
						tableChild.transform.localPosition = updateTableChild;
					}
				}
			}
		}
		
		MemoryScript.GetInstance().DisableFlower();
	}
	
	
	
	/// <summary>
	/// Snaps the table home and marks both the open grid and the table for repositioning after rows
	/// were added or a collapse began.
	/// </summary>
	private void refreshTableContent()
	{
		nOpenCount = true;
		HangDateObject.transform.localPosition =ReSetTablePos();
		UITable vTable = HangDateObject.GetComponent<UITable>();
		
		objGrid.GetComponent<UIGrid>().repositionNow = true;
		vTable.repositionNow = true;
	}
	
	/// <summary>
	/// Loads the tapped swing row into MemoryScript and leaves for a detail scene. It is ignored in
	/// edit mode and while an earlier click is still being handled.
	/// </summary>
	public void ChildItemClick(GameObject vSendMsgObj)
	{
		if( IsEditorFlage == true )
		{
			Debug.Log("Curren is Editor state!");
			return;
		}
		
		if( IsItemClick == false )
		{
			IsItemClick = true;
		}else{
			return;
		}
		
		loadPanel.SetActiveRecursively(true);
		NGUIDebug.Log(vSendMsgObj.name, Color.white);
		
		int getSwingID = vSendMsgObj.GetComponent<HistoryItem>().ItemKey;
		
		string strXmlData = string.Empty;
		
		string strVector =string.Empty;
		string strClub = string.Empty;
		string strMaster = string.Empty;
		
		// Stores the list's mode so that Plugins and the next scene read the record in the same
		// mode.
		MemoryScript.GetInstance().isChallenge = isChallengeMode;
		Plugins.setSwingMode(isChallengeMode);
		
		strXmlData = Plugins.getSwingRecordWithKey(getSwingID);
		
		string lineDataStr = Plugins.getAllSwingLinesWithKey( getSwingID);
		
		// The line data is split on '&' into vectors, club and master name, in that order. Fewer
		// than three parts aborts: the load panel is hidden and the click guard is cleared.
		string[] segaments = lineDataStr.Split( new char[]{'&'});
		
		if(segaments.Length < 3) {
			print("Unity:Error,Don't get enough XML String");
			loadPanel.SetActiveRecursively(false);
			IsItemClick = false;
			return;
		}

		strVector = segaments[0];
		strClub = segaments[1];
		strMaster = segaments[2];
		
		NGUIDebug.Log("SetLoadPanel!", Color.white);
		MemoryScript.GetInstance().SetLoadPanel(loadPanel);
		XmlNode swingrecordNode = XMLTool.ReadXmlNode3( strXmlData, "/iTrainer/swingData");
		MemoryScript.GetInstance().setSwingRecordValue(swingrecordNode);
		MemoryScript.GetInstance().setVectorsData(strVector);
		MemoryScript.GetInstance().setClubDataToSwing(strClub);
		
		MemoryScript.GetInstance().SaveGlobalMasterName(strMaster);
		IsItemClick = false;
		
		string strMode = Plugins.getLocUserDefaultScreen();
		NGUIDebug.Log("Str Mode::::"+strMode, Color.white);
		
		
		// Challenge records always open Swing_OK_Line. Expert records follow the saved default
		// screen; any value other than 3DMODE or DASHBOARD is replaced by DASHBOARD before the
		// dashboard loads.
		if( isChallengeMode == true )
		{
			MemoryScript.GetInstance().LoadLevel("Swing_OK_Line",true,true);
		}else{
			if( strMode == "3DMODE" )
			{
				MemoryScript.GetInstance().LoadLevel("Swing_OK_Line",true,true);
			}else if( strMode == "DASHBOARD" )
			{
				MemoryScript.GetInstance().LoadLevel("DashBoard",true,true);
			}else{
				Plugins.setLocUserDefaultScreen("DASHBOARD");
				MemoryScript.GetInstance().LoadLevel("DashBoard",true,true);
			}
		}
	}
	
	/// <summary>
	/// For each date in the mode's list, adds a date button named like 0001_ButtonCM and, right
	/// after it, an empty grid named like 0001_TableGridCM (EM for expert). They are numbered from
	/// 1 in list order. The button's tween targets its grid, the grid's TweenScale reports to
	/// OnGridTweenFinished, and the button sends itself to OnCreateChildItem. With no dates it only
	/// resets the counters.
	/// </summary>
	public void InitCreateFatherItem( GameObject targetTable, int mode)
	{
		ReSetCount();
		
		string tStr = (mode == 0)?strChallengeMode:strExpertMode;
		
		if( tStr == null ) return;
		
		List<string> dateList = XMLTool.ReadXmlNode2(tStr, "/iTrainer/datetimes/datetime");
		
		if( dateList.Count <= 0 )
		{
			NGUIDebug.Log("NO RECORD!");
			return;
		}
		DateCount = dateList.Count;
		NGUIDebug.Log("func[InitCreateFatherItem] DateCount:" + DateCount, Color.white);
		IsChange = true;
		// The template is switched on so its clones start active, and switched off again after the
		// loop.
		DateItemObject.SetActive(true);
		
		currentDataTimeCount = dateList.Count;
		for (int i = 1; i <= dateList.Count; i++)
		{
			GameObject mIObject = (GameObject)Instantiate(DateItemObject);
			
			mIObject.transform.parent = targetTable.transform;
			mIObject.transform.localPosition = Vector3.zero;	
			mIObject.transform.localScale = Vector3.one;
			if( mode == 0 )
			{
				mIObject.name = string.Format("{0:0000}_ButtonCM",i);
			}else{
				mIObject.name = string.Format("{0:0000}_ButtonEM",i);
			}
			// The first UILabel in the clone, inactive ones included, shows the date text;
			// ShowRecordsOnDate later sends this text back to Plugins to fetch that day's swings.
			UILabel mLabel = mIObject.GetComponentsInChildren<UILabel>(true)[0];
			mLabel.text = dateList[i-1];
			
			GameObject tableBC = (GameObject)Instantiate(TableGridObject);
			tableBC.transform.parent = targetTable.transform;
			tableBC.transform.localPosition = Vector3.zero;
			
			tableBC.transform.localScale = new Vector3(1f,2f,1f);
			if( mode == 0 )
			{
				tableBC.name = string.Format("{0:0000}_TableGridCM",i);
			}else{
				tableBC.name = string.Format("{0:0000}_TableGridEM",i);
			}
			
			UIButtonTween buttonTween = mIObject.GetComponent<UIButtonTween>();
			if(buttonTween != null)
				buttonTween.tweenTarget = tableBC;
			
			TweenScale ts = tableBC.GetComponent<TweenScale>();
			if(ts != null)
			{
				ts.eventReceiver = gameObject;
				ts.callWhenFinished = "OnGridTweenFinished";
			}
			
			KenUIButtonMessage uiButtonMsg = mIObject.GetComponent<KenUIButtonMessage>();
			if( uiButtonMsg != null)
			{
				uiButtonMsg.target = this.gameObject;
				uiButtonMsg.ParameterObject = mIObject.gameObject;
				uiButtonMsg.functionName = "OnCreateChildItem";
			}			
			
		}
		
		DateItemObject.SetActive(false);
		targetTable.transform.localPosition = ReSetTablePos(   );
		UITable vTableA= targetTable.GetComponent<UITable>();
		vTableA.repositionNow = true;
	}
	
	/// <summary>
	/// Runs when a grid's scale tween ends, as wired in InitCreateFatherItem and ShowRecordsOnDate.
	/// It destroys every row in the open grid and subtracts them from ChildCount. Destroy takes
	/// effect at the end of the frame, so the child count stays fixed during the loop and each row
	/// is visited once.
	/// </summary>
	public void OnGridTweenFinished()
	{
		//hide and destroy the grid
		if( objGrid == null ) return;
		int rangeA = 0;
		for(; rangeA < objGrid.transform.GetChildCount(); rangeA++)
		{
			GameObject RangeObject = objGrid.transform.GetChild(rangeA).gameObject;
			Destroy(RangeObject);
		}
		UIGrid vUI = objGrid.GetComponent<UIGrid>();
		vUI.repositionNow = true;
		NGUIDebug.Log("func[OnGridTweenFinished] [pre] ChildCount:" + ChildCount, Color.white);
		ChildCount -= rangeA;
		NGUIDebug.Log("func[OnGridTweenFinished] [after] ChildCount:" + ChildCount, Color.white);
		
		IsChange = true;
	}
	
	/// <summary>
	/// Sets the rotation of the date button's Icon child; ShowRecordsOnDate passes true when the
	/// grid opens and false when it closes.
	/// </summary>
	public void IconChuange(GameObject sendMsgButton, bool bfalge)
	{
		GameObject icon = sendMsgButton.transform.FindChild("Icon").gameObject;
		
		if( bfalge == true )
		{
			Quaternion toAngle = new Quaternion(180,0,0,0);
			icon.transform.localRotation = toAngle;
		}else
		{
			Quaternion toAngle = new Quaternion(0,0,0,0);
			icon.transform.localRotation = toAngle;
		}
	}
	
	/// <summary>
	/// Ignored while the screen is locked. Otherwise it locks the screen, resets the club name and
	/// backup state in MemoryScript, returns to the previous scene and resets the swing ID in
	/// Plugins.
	/// </summary>
	public void OnClickBack(GameObject vObejct)
	{
		if(MemoryScript.GetInstance().GetCurSceenState() == MemoryScript.CurSceenState.LOCK){
			return;
		}
		MemoryScript.GetInstance().resetClubName();
		
		MemoryScript.GetInstance().SetCurSceenState(MemoryScript.CurSceenState.LOCK);
		MemoryScript.GetInstance().SetLoadPanel(loadPanel);
		NGUIDebug.Log("back click!", Color.white);
		
		NGUIDebug.Log("CurSceenState:" + MemoryScript.GetInstance().GetCurSceenState(), Color.white);
      	NGUIDebug.Log("Reset Back Up");
       	MemoryScript.GetInstance().ReSetBackUp();
		MemoryScript.GetInstance().LoadPreviousLevel(true);
		Plugins.resetSwingID();
		
	}
	
	/// <summary>
	/// Does nothing if challenge is already active; otherwise it moves the arrow at once and
	/// rebuilds the table at the end of the frame.
	/// </summary>
	public void OnClickChallengeMode()
	{
		if( isChallengeMode == true ) return;

		MemoryScript.GetInstance().SetLoadPanel(loadPanel);
		setArrowPositionWithMode(0);
		StartCoroutine("ShowChallengeModeScreen");

	}
	
	/// <summary>
	/// Does nothing if expert is already active; otherwise it moves the arrow at once and rebuilds
	/// the table at the end of the frame.
	/// </summary>
	public void OnClickExpertMode()
	{
		if( isChallengeMode == false ) return;

		MemoryScript.GetInstance().SetLoadPanel(loadPanel);
		setArrowPositionWithMode(1);
		StartCoroutine("ShowExpertModeScreen");
	}
	
	//if no date exists, then invoke the item to show one
	private void showFirstDateRecord(){
		GameObject firstItemTable = HangDateObject.transform.FindChild("0001_TableGrid").gameObject;
		GameObject firstItem = HangDateObject.transform.FindChild("0001_Button").gameObject;
		
		if(firstItemTable == null || firstItem == null){
			NGUIDebug.Log("not exist object", Color.white);
			return;
		}
		
		int childCount = firstItemTable.transform.GetChildCount();
		
		if(childCount == 0){
			OnCreateChildItem(firstItem);
		}
		
	}
	
	public void LoadTablePos( Vector3 vData)
	{
		mVectorPos = vData;
	}
	
	public Vector3 ReSetTablePos()
	{
		return mVectorPos;
	}
	
	/// <summary>
	/// Fetches and builds a mode's date rows only when that mode's cached XML string is still
	/// empty, so later calls for a loaded mode only log.
	/// </summary>
	public void InitModeData(int nFlageMode)
	{
		NGUIDebug.Log("into plugins!", Color.white);
		switch( nFlageMode )
		{
		case 0:
			if( strChallengeMode == string.Empty )
			{
				NGUIDebug.Log("into plugins ChallengeMode", Color.white);
				strChallengeMode = Plugins.getAllDateContainSwingRecord(0);
				NGUIDebug.Log("ChallengeMode finish!", Color.white);
				nChallengeCount = XMLTool.ReadXmlNode2(strChallengeMode,"/iTrainer/datetimes/datetime").Count;
				NGUIDebug.Log("into [InitCreateFatherItem] mode 0", Color.white);
				InitCreateFatherItem(HangDateObject,0);
				NGUIDebug.Log("InitCreateFatherItem finish by ChallengeMode", Color.white);
			}
			break;
		case 1:
			if( strExpertMode == string.Empty )
			{
				NGUIDebug.Log("into plugins ExpertMode", Color.white);
				strExpertMode = Plugins.getAllDateContainSwingRecord(1);
				NGUIDebug.Log("ExpertMode finish!", Color.white);
				nExperCount = XMLTool.ReadXmlNode2(strExpertMode,"/iTrainer/datetimes/datetime").Count;
				NGUIDebug.Log("into [InitCreateFatherItem] mode 1", Color.white);
				InitCreateFatherItem(HangDateObject ,1);
				NGUIDebug.Log("InitCreateFatherItem finish by ExpertMode", Color.white);
			}
			break;
		}
		NGUIDebug.Log("plugins running finish!!!", Color.white);
	}

	/// <summary>
	/// Destroys every date row and grid under the table; because Destroy is deferred to the end of
	/// the frame, the loop index and child count stay valid. The table is then snapped home and
	/// marked for repositioning.
	/// </summary>
	public void CleanItem()
	{
		if( HangDateObject.transform.GetChildCount() > 0 )
		{
			for(int i = 0; i< HangDateObject.transform.GetChildCount(); i++)
			{
				GameObject lDel = HangDateObject.transform.GetChild(i).gameObject;
				Destroy(lDel);
			}
		}
		
		HangDateObject.transform.localPosition = ReSetTablePos();
		UITable vTable = HangDateObject.GetComponent<UITable>();
		vTable.repositionNow = true;
	}

	/// <summary>
	/// Opens the first date of the current mode by passing its button, 0001_ButtonCM or
	/// 0001_ButtonEM, to OnCreateChildItem. When the mode has no dates it only calls DisableFlower
	/// and returns.
	/// </summary>
	public void CrateItemForInit()
	{
		if( isChallengeMode == true )
		{
			if( nChallengeCount > 0 )
			{
				mvData = HangDateObject.transform.FindChild("0001_ButtonCM").gameObject;
			}else{
				MemoryScript.GetInstance().DisableFlower();
				return;
			}
			
		}else{
			if( nExperCount > 0 )
			{
				mvData = HangDateObject.transform.FindChild("0001_ButtonEM").gameObject;
			}else{
				MemoryScript.GetInstance().DisableFlower();
				return;
			}
		}
		
		if( mvData == null )
		{
			MemoryScript.GetInstance().DisableFlower();
			return;
		}
		
		OnCreateChildItem(mvData);
		
		HangDateObject.transform.localPosition =  ReSetTablePos();
		UITable vTable = HangDateObject.GetComponent<UITable>();
		if( vTable == null )
		{
			print("vtable is null");
			return;
		}
		
		vTable.repositionNow = true;
		
		print("whole table reposition!");
	}
	
	/// <summary>
	/// Highlights the active mode's tab label and greys the other; both labels are found by name in
	/// the scene.
	/// </summary>
	public void InitColor()
	{
		if( isChallengeMode == true )
		{
			UILabel vfModeChild = (GameObject.Find("ExpertMode")).GetComponent<UILabel>();
			vfModeChild.color = new Color(156.0f,156.0f,156.0f);
			
			UILabel vsModeChild = (GameObject.Find("ChallengeMode")).GetComponent<UILabel>();
			vsModeChild.color = new Color(0.0f,254.0f,254.0f);
			
		}else{
			UILabel vfModeChild = (GameObject.Find("ExpertMode")).GetComponent<UILabel>();
			vfModeChild.color = new Color(0.0f,254.0f,254.0f);
			
			UILabel vsModeChild = (GameObject.Find("ChallengeMode")).GetComponent<UILabel>();
			vsModeChild.color = new Color(156.0f,156.0f,156.0f);
		}
	}
	
	/// <summary>
	/// Clears the row and date counters and drops any pending IsChange before a rebuild.
	/// </summary>
	public void ReSetCount()
	{
		ChildCount = 0;
		DateCount = 0;
		IsChange = false;
	}
	
	/// <summary>
	/// Collects every date button and every row inside the grids, in table child order, then
	/// alternates their look through UpItem by position. For a date button followed by three rows,
	/// positions 0 to 3 give false, true, false, true. Each name is split on '_' and its second
	/// part picks the kind.
	/// </summary>
	public void SetItemBackGround()
	{
		int nClildCount = HangDateObject.transform.GetChildCount();
		NGUIDebug.Log("ChildCount:" + HangDateObject.transform.GetChildCount(), Color.white);
		for( int i = 0; i < nClildCount; i++)
		{
			GameObject Child = HangDateObject.transform.GetChild(i).gameObject;
			string cName = Child.name;
			string[] Name;
			Name =  cName.Split('_');
			cName = Name[1];
			switch( cName )
			{
			case "ButtonCM":
			case "ButtonEM":
				HistoryItems.Add(Child.GetComponent<HistoryItem>());
				break;
			case "TableGridCM":
			case "TableGridEM":
				int nChildNumber = Child.transform.GetChildCount();
				if( nChildNumber > 0 )
				{
					for(int j = 0; j < nChildNumber; j++)
					{
						HistoryItems.Add(Child.transform.GetChild(j).gameObject.GetComponent<HistoryItem>());
					}
				}
				break;
			default:
				break;
			}
		}
		int nCount = HistoryItems.Count;
		if( nCount == 0)
		{
			NGUIDebug.Log("count is zero!return it");
			return;
		}
		NGUIDebug.Log("HistoryItems.count:" + nCount, Color.white);
		for( int i = 0;i < nCount; i++)
		{
			UpItem(HistoryItems[i],i);
		}
		HistoryItems.Clear();
	}
	
	/// <summary>
	/// Odd positions (curNum 1, 3, 5 ...) get SetItemShow(true), even positions false; a null item
	/// is skipped.
	/// </summary>
	public void UpItem( HistoryItem citem, int curNum)
	{
		if( citem == null ) return;
		if( (curNum+1) % 2 == 0)
		{
			citem.SetItemShow(true);
		}else{
			citem.SetItemShow(false);
		}
	}
	
	/// <summary>
	/// Rounds half away from zero to ndi decimals, e.g. 70.4921 with 2 gives 70.49, and returns the
	/// number's default string form.
	/// </summary>
	public string DataRoundToString(double vdata, int ndi = 2)
	{
		return System.Math.Round(vdata,ndi,System.MidpointRounding.AwayFromZero).ToString();
	}
	
	/// <summary>
	/// Records the panel position with x forced to 9, plus a fixed clip size of 935.72 by 385.65;
	/// ReSetClipPanelPos applies both later.
	/// </summary>
	public void BackupClipPanelPos()
	{
		ClipPanelPos = PanelObject.transform.localPosition;
		ClipPanelPos.x=9;
		
		Vector4 vClippingRange = PanelObject.GetComponent<UIPanel>().clipRange;
		ClippingPos.x = 935.72f;
		ClippingPos.y = 385.65f;
	}
	
	/// <summary>
	/// Restores the panel to the backed-up position and clip area, then scrolls vertically to
	/// itemIndex divided by the visible count. E.g. index 2 of 10 counted entries sets a drag
	/// amount of 0.2; an empty table scrolls to 0.
	/// </summary>
	public void ReSetClipPanelPos(int itemIndex)
	{
		PanelObject.transform.localPosition = ClipPanelPos;
	
		Vector4 clippingRange = new Vector4(-11.2f, 0, ClippingPos.x, ClippingPos.y);	
		PanelObject.GetComponent<UIPanel>().clipRange = clippingRange;
		
		UIDraggablePanel vPanel = PanelObject.GetComponent<UIDraggablePanel>();
		if(getTableShowingCount() != 0){
			vPanel.SetDragAmount(0,(float)itemIndex/getTableShowingCount(),false);
		}
		else{
			vPanel.SetDragAmount(0,0,false);
		}
		print("padding Y:"+getTableShowingCount());
	}
	
	/// <summary>
	/// Counts one per date button plus every row inside the grids; three dates with one grid
	/// holding six rows gives 9.
	/// </summary>
	private int getTableShowingCount()
	{
		int totalCount = 0;
		UITable dataTable = HangDateObject.GetComponent<UITable>();
		foreach(Transform childTabel in dataTable.children){
			string itemName = childTabel.name;
			if(bDateItem(itemName) == false){
				if(childTabel.childCount > 0){
					totalCount += childTabel.childCount;
				}else{}
			}else{
				totalCount += 1;
			}
		}
		
		return totalCount;
	}
	
	/// <summary>
	/// True only for ButtonCM and ButtonEM names; grids and any other name give false. Every name
	/// must contain an underscore, or indexing part 1 throws.
	/// </summary>
	private bool bDateItem(string itemName)
	{
		string[] namesegs = itemName.Split('_');
		switch(namesegs[1])
		{
		case "ButtonCM":
		case "ButtonEM":
			return true;
		case "TableGridCM":
		case "TableGridEM":
			return false;
		default:
			return false;
		}
	}
	
	/// <summary>
	/// Builds an XML string of nCreatCount identical swing entries whose impMph runs 0, 1, 2 ...,
	/// with the swings length attribute set to the count.
	/// </summary>
	public string TestCreatItem( int nCreatCount )
	{
		string strCreat = string.Empty;
		
		strCreat = "<iTrainer><swings length='" + nCreatCount +"'>";
		
		for( int i = 0; i < nCreatCount; i++)
		{
			string strItem = "<swing><key>1</key><datetime>2012-03-02 02:20pm</datetime><impMph>" + i + "</impMph><maxMph>70.492112</maxMph><clubName>10 Wood</clubName><clubLength>17.95</clubLength><score>95</score></swing>";
			strCreat = strCreat + strItem;
		}
		
		strCreat = strCreat + "</swings></iTrainer>";
		
		return strCreat;
	}
	
	/// <summary>
	/// Fills each header label and tab label with localized text from the History section through
	/// XMLTool.
	/// </summary>
	public void InitUILabel()
	{
		XMLTool.ReadXMLData(ref label_Time,"History","Label_TopTime","label_Label_TopTime");
		XMLTool.ReadXMLData(ref label_Score,"History","Label_TopScore","label_Label_TopScore");
		XMLTool.ReadXMLData(ref label_Speed,"History","Label_TopSpeed","label_Label_TopSpeed");
		XMLTool.ReadXMLData(ref label_ClubAndLength,"History","Label_TopClubAndLength","label_Label_TopClubAndLength");
		XMLTool.ReadXMLData(ref label_ChallengeMode,"History","ChallengeMode","label_ChallengeMode");
		XMLTool.ReadXMLData(ref label_ExpertMode,"History","ExpertMode","label_ExpertMode");
	}
	
	/// <summary>
	/// Runs the same lookups as InitUILabel through the ReadXMLData4Test variant, passing true and
	/// JPTestFont.
	/// </summary>
	public void testFunction()
	{
		XMLTool.ReadXMLData4Test(ref label_Time,"History","Label_TopTime","label_Label_TopTime",true,JPTestFont);
		XMLTool.ReadXMLData4Test(ref label_Score,"History","Label_TopScore","label_Label_TopScore",true,JPTestFont);
		XMLTool.ReadXMLData4Test(ref label_Speed,"History","Label_TopSpeed","label_Label_TopSpeed",true,JPTestFont);
		XMLTool.ReadXMLData4Test(ref label_ClubAndLength,"History","Label_TopClubAndLength","label_Label_TopClubAndLength",true,JPTestFont);
		XMLTool.ReadXMLData4Test(ref label_ChallengeMode,"History","ChallengeMode","label_ChallengeMode",true,JPTestFont);
		XMLTool.ReadXMLData4Test(ref label_ExpertMode,"History","ExpertMode","label_ExpertMode",true,JPTestFont);
	}
	
	/// <summary>
	/// Enters edit mode: hides the sender, shows DoneButton and reveals every row's delete sprite.
	/// The lock is taken and released within the call, so a click on a locked screen is simply
	/// ignored.
	/// </summary>
	public void OnEditorClick(GameObject vobject)
	{
		if(MemoryScript.GetInstance().GetCurSceenState() == MemoryScript.CurSceenState.LOCK){
			return;
		}else{
			MemoryScript.GetInstance().SetCurSceenState(MemoryScript.CurSceenState.LOCK);
		}
	
		vobject.SetActive(false);
		DoneButton.SetActive(true);
		IsEditorFlage = true;
		
		SetShowItemDelete();
		MemoryScript.GetInstance().SetCurSceenState(MemoryScript.CurSceenState.UNLOCK);
	}
	
	/// <summary>
	/// Leaves edit mode: hides the sender, shows EditorButton again and hides every row's delete
	/// sprite, under the same short lock as OnEditorClick.
	/// </summary>
	public void OnDoneClick(GameObject vobject)
	{
		if(MemoryScript.GetInstance().GetCurSceenState() == MemoryScript.CurSceenState.LOCK){
			return;
		}
		else{
			MemoryScript.GetInstance().SetCurSceenState(MemoryScript.CurSceenState.LOCK);
		}
		
		
		vobject.SetActive(false);
		EditorButton.SetActive(true);
		IsEditorFlage = false;
		SetShowItemDelete();
		
		MemoryScript.GetInstance().SetCurSceenState(MemoryScript.CurSceenState.UNLOCK);
	}
	
	/// <summary>
	/// Shows or hides the first child of every row in every grid, following IsEditorFlage; each row
	/// must hold its delete sprite at child index 0.
	/// </summary>
	public void SetShowItemDelete()
	{
		int nTotalCount = HangDateObject.transform.GetChildCount();
		
		for( int i = 0; i < nTotalCount; i++)
		{
			GameObject Child = HangDateObject.transform.GetChild(i).gameObject;
			string cName = Child.name;
			string[] Name;
			Name =  cName.Split('_');
			cName = Name[1];
			switch( cName )
			{
			case "TableGridCM":
			case "TableGridEM":
				int nChildNumber = Child.transform.GetChildCount();
				if( nChildNumber > 0 )
				{
					for(int j = 0; j < nChildNumber; j++)
					{
						GameObject vDelObject = Child.transform.GetChild(j).GetChild(0).gameObject;
						if( IsEditorFlage == true )
						{
							vDelObject.SetActive(true);
						}else{
							vDelObject.SetActive(false);
						}
					}
				}
				break;
			default:
				break;
			}
		}
	}
	
	public void InitButton()
	{
		DoneButton.SetActive(false);
	}
	
	/// <summary>
	/// Called from a row's delete sprite, whose parent is the row. It deletes the swing by key
	/// through Plugins, destroys the row, drops its record from the cache, closes the delete dialog
	/// if one was opened, and refreshes the layout after the frame ends.
	/// </summary>
	public void OnItemDelClick(GameObject vobejct)
	{
		GameObject vTarParaentObject = vobejct.transform.parent.gameObject;
		int vKey=vTarParaentObject.GetComponent<HistoryItem>().ItemKey;
		print("Object need to be delete! key is:"+ vKey);
		Plugins.deleteSwingWithKey(vKey);
		
		Destroy(vTarParaentObject);
		
		// The loop stops right after Remove, because changing a List during foreach would make the
		// next iteration throw.
		foreach(SwingHistoryRecordData record in currentHistoryRecords){
			if(int.Parse( record.ItemKey ) == vKey){
				currentHistoryRecords.Remove(record);
				break;
			}
		}
		
		ChildCount--;
		
		if( cDel != null )
		{
			DeleteDialogObject.SetActive(false);
			cDel = null;
		}
		
		// The coroutine waits for the end of the frame, so the destroyed row is gone before the
		// grids reposition.
		StartCoroutine("ReFlashUI", vTarParaentObject);
	}
	
	/// <summary>
	/// Repositions the grids and the table and fetches both modes' date lists again. If the current
	/// mode has no dates left it empties the table. It then marks the table changed and re-stripes
	/// the rows.
	/// </summary>
	IEnumerator ReFlashUI(GameObject vobject)
	{
        yield return new WaitForEndOfFrame();
		UIGridReFlash();
		UITable vtable = HangDateObject.GetComponent<UITable>();
		vtable.Reposition();
		
		strChallengeMode = Plugins.getAllDateContainSwingRecord(0);
		strExpertMode = Plugins.getAllDateContainSwingRecord(1);
		nChallengeCount = XMLTool.ReadXmlNode2(strChallengeMode,"/iTrainer/datetimes/datetime").Count;
		nExperCount = XMLTool.ReadXmlNode2(strExpertMode,"/iTrainer/datetimes/datetime").Count;
		
		if( isChallengeMode == true )
		{
			
			if( nChallengeCount == 0 )
			{
				CleanItem();
			}
		}else{
			if( nExperCount == 0 )
			{
				CleanItem();
			}
		}
		
		
		
		IsChange = true;
		SetItemBackGround();
	}	
	
	/// <summary>
	/// Repositions every grid at once; date buttons are skipped.
	/// </summary>
	private void UIGridReFlash()
	{
		int nTotalCount = HangDateObject.transform.GetChildCount();
		
		for( int i = 0; i < nTotalCount; i++)
		{
			GameObject Child = HangDateObject.transform.GetChild(i).gameObject;
			string cName = Child.name;
			string[] Name;
			Name =  cName.Split('_');
			cName = Name[1];
			switch( cName )
			{
			case "TableGridCM":
			case "TableGridEM":
				Child.GetComponent<UIGrid>().Reposition();
				break;
			default:
				break;
			}
		}
	}
	
	/// <summary>
	/// Destroys the rows inside every grid, lowers ChildCount to match, and clears the paging state
	/// (record cache and page number), so the next opened date starts from page 0. It runs before a
	/// date expands, so only one date shows rows at a time.
	/// </summary>
	private void CloseAllItem()
	{	
		int childCount = HangDateObject.transform.GetChildCount();
		for( int i = 0; i < childCount; i++)
		{
			string[] Name;
			GameObject Child = HangDateObject.transform.GetChild(i).gameObject;
			
			string cName = Child.gameObject.name;
			
			Name = null;
			
			Name =  cName.Split('_');
			
			if( Name[1].Equals("TableGridCM") || Name[1].Equals("TableGridEM"))
			{				
				int rangeA = 0;
				for(; rangeA < Child.transform.GetChildCount(); rangeA++)
				{
					GameObject RangeObject = Child.transform.GetChild(rangeA).gameObject;
					Destroy(RangeObject);
				}
				
				UIGrid vUI = objGrid.GetComponent<UIGrid>();
				vUI.repositionNow = true;
				NGUIDebug.Log("func[OnGridTweenFinished] [pre] ChildCount:" + ChildCount, Color.white);
				ChildCount -= rangeA;
				NGUIDebug.Log("func[OnGridTweenFinished] [after] ChildCount:" + ChildCount, Color.white);
				IsChange = true;
			}
		}
		
		HistoryItems.Clear();
		currentHistoryRecords.Clear();
		currentPageNum = 0;
	}
	
	/// <summary>
	/// Sets up the shared delete dialog in MODEL_1 with vobject as the object to act on, localizes
	/// its text and opens it. OnItemDelClick hides the dialog only when cDel is set.
	/// </summary>
	public void ShowDeleteDialog(GameObject vobject)
	{
		NGUIDebug.Log("Delete History");
		
		cDel = DeleteDialogObject.GetComponent<DeleteDialogManagement>();
		cDel.curState = DeleteDialogManagement.CurDialogState.MODEL_1;
		cDel.OP_ParObject = vobject;
		
		//INTERNATIONALIZATION
		XMLTool.ReadXMLData(ref cDel.label_content,"History","content","label_content");
		
		cDel.InitDialog();
		
	}
	
	/// <summary>
	/// Applies the clip range and panel position set in the inspector, replacing the values from
	/// ReSetClipPanelPos.
	/// </summary>
	public void ReSetPosPanel()
	{
		PanelObject.GetComponent<UIPanel>().clipRange = reSetPanelPos;
		PanelObject.transform.localPosition = BackUpClipPanel;
	}
	
	/// <summary>
	/// Reapplies the mode stored in MemoryScript. Each click handler returns when its mode is
	/// already active, so this only switches when the stored mode differs from the shown one.
	/// </summary>
	public void ChooseModeTab()
	{
		bool vIsC = true;
		
		vIsC = MemoryScript.GetInstance().isChallenge;
		
		if( vIsC == true )
		{
			OnClickChallengeMode();
		}else{
			OnClickExpertMode();
		}
	}
	
	private int enableIndex = 0;
	
	/// <summary>
	/// Places the tab arrow at x -340 for challenge (0) or -66 for expert (1), adding 10 or 6 for
	/// German; y and z keep their values.
	/// </summary>
	private void setArrowPositionWithMode(int arrowIndex)
	{
		string language = PlayerPrefs.GetString("language");
		
		Vector3 modeArrowPos = currentModeArrowTrans.localPosition;
		AndroidGeneration currentAndroidDevice = AndroidDeviceHelper.getCurrentAndroidDevice();
		if(arrowIndex == 0){
			modeArrowPos.x = -340f;
			
			if(language == "de"){
				modeArrowPos.x += 10f;
			}
		}
		else{
			modeArrowPos.x = -66f; 
			
			if(language == "de"){
				modeArrowPos.x += 6f;
			}
		}
		currentModeArrowTrans.localPosition = modeArrowPos;
	}
	
	/// <summary>
	/// Clones the row template into the grid and fills the club/length, speed, time and score
	/// labels from the record. The row's HistoryItem gets the numeric key used for loading and
	/// deleting, and a click on the row goes to ChildItemClick. The row's delete sprite reports to
	/// this object and starts hidden unless edit mode is on.
	/// </summary>
	private GameObject generateRecordItem(GameObject objGrid, SwingHistoryRecordData swingRecordData){
		GameObject mIObject = (GameObject)Instantiate(ChildItemObject);
		mIObject.transform.parent = objGrid.transform;
		mIObject.transform.localPosition = Vector3.one;
		mIObject.transform.localScale = new Vector3(1.0f,1.0f,1.0f);
		mIObject.name = swingRecordData.ItemName;

		// parse range of club length: m/feet
		string clubLengthStr =  swingRecordData.clubLength;
		// Length is converted to the player's unit and shown with one decimal and group separators
		// ({0:N1}); if parsing or conversion fails, the raw text stays.
		try {
			clubLengthStr = string.Format("{0:N1}",MemoryScript.GetInstance().getValueToLocUnit(float.Parse(clubLengthStr), MemoryScript.UnitsType.UNIT_LENGTH, true));
		}catch(Exception e){
			print("catch exception:" + e.Message);
			// ignore the convert exception
		}
			
		// prase value range of club speed: m/h (mph) /km/h (kmph)
		string clubSpeedStr = swingRecordData.speedStr;
		// Speed is rounded to two decimals first, then converted and formatted the same way as
		// length.
		clubSpeedStr = DataRoundToString(Double.Parse(clubSpeedStr),2);
		try{
			clubSpeedStr = string.Format("{0:N1}",MemoryScript.GetInstance().getValueToLocUnit(float.Parse(clubSpeedStr), MemoryScript.UnitsType.UNIT_SPEED, false));
		}catch(Exception e){
			print("catch exception:" + e.Message);
			// ignore the convert exception
		}
			
		mIObject.transform.FindChild("label_Club").gameObject.GetComponent<UILabel>().text = swingRecordData.clubName + "/" + clubLengthStr;
		mIObject.transform.FindChild("lebel_Speed").gameObject.GetComponent<UILabel>().text = clubSpeedStr;
		mIObject.transform.FindChild("label_Time").gameObject.GetComponent<UILabel>().text = swingRecordData.timeStr;
		
		
		if( isChallengeMode == true )
		{
			mIObject.transform.FindChild("label_Score").gameObject.GetComponent<UILabel>().text = swingRecordData.scoreStr;
		}else
		{
			// Expert records show a dash instead of a score.
			mIObject.transform.FindChild("label_Score").gameObject.GetComponent<UILabel>().text = "-";
		}
		mIObject.GetComponent<HistoryItem>().ItemKey = int.Parse(swingRecordData.ItemKey);
		
		KenUIButtonMessage uiButtonMsg = mIObject.GetComponent<KenUIButtonMessage>();
		if( uiButtonMsg != null)
		{
			uiButtonMsg.target = this.gameObject;
			uiButtonMsg.ParameterObject = mIObject.gameObject;
			uiButtonMsg.functionName = "ChildItemClick";
		}
		
		mIObject.transform.FindChild("DeleteSprite").GetComponent<UIButtonMessage>().target = this.gameObject;
		mIObject.transform.FindChild("DeleteSprite").gameObject.SetActive(false);
	
		if(IsEditorFlage == true)
		{
			SetShowItemDelete();
		}
		return mIObject;
	}
	
	/// <summary>
	/// Generates the next page of up to six rows for the open date and places them under the last
	/// row already shown. With 14 records and currentPageNum 1 it builds records 6 to 11, anchored
	/// to record 5. The next call builds 12 and 13, and later calls return because the start index
	/// reaches the count.
	/// </summary>
	private void dynamicGenAndShowHistoryItems(){
		int preStartIndex = currentPageNum * 6;
		if(preStartIndex >= currentHistoryRecords.Count){
			return;
		}
		int preEndIndex = preStartIndex + 6;
		// out of border check
		if(currentHistoryRecords.Count < preEndIndex){
			preEndIndex = currentHistoryRecords.Count;
		}
		else{
			// do nothing
		}
			
		// found the grid item that finding on current namefilter
		int curButtonNameNum = preStartIndex -1;

		if(objGrid == null){
			return;
		}
		// The anchor is the last row of the previous page, found by its ItemName in the open grid;
		// this needs currentPageNum of at least 1, which ShowRecordsOnDate sets when it turns
		// caching on.
		Transform currentReference = objGrid.transform.FindChild(
			currentHistoryRecords[curButtonNameNum].ItemName);
		if(!currentReference){
			return;
		}

		for(int i = preStartIndex; i < preEndIndex ; i ++){

			GameObject newTabItem = generateRecordItem(objGrid, currentHistoryRecords[i]);

			Vector3 itemPos = newTabItem.transform.localPosition;
			itemPos = currentReference.localPosition;
			// Each new row sits 66 pixels below the one before: record 6 at anchor y - 66, record
			// 11 at anchor y - 396.
			itemPos.y = currentReference.localPosition.y - (i-curButtonNameNum) * 66;
			newTabItem.transform.localPosition = itemPos;
			
			HistoryItem cItem = newTabItem.GetComponent<HistoryItem>();
			// Passes i + 1 as the stripe position, so record 6 gets position 7 and the
			// odd-position look.
			UpItem(cItem,i+1);
			
			newTabItem.SetActive(true);
		}

		// After the rows are placed, the table is snapped home and marked for repositioning.
		HangDateObject.transform.localPosition = ReSetTablePos();
		UITable dataTable = HangDateObject.GetComponent<UITable>();
		dataTable.repositionNow = true;

		currentPageNum ++;
	}
	private int currentDataTimeCount = 0;
	
	/// <summary>
	/// Runs at the end of the frame after an expert-tab click. When switching away from challenge,
	/// it rebuilds the table with expert dates, recolors the tabs, sets isChallengeMode false
	/// (unless Start is still running), opens the first date and restores the panel. When expert is
	/// already active it only recolors.
	/// </summary>
	IEnumerator ShowExpertModeScreen(){
		// new scene arrangement
		yield return new WaitForEndOfFrame(); 
		
		GameObject tObject = GameObject.Find("ExpertMode");
		NGUIDebug.Log("into OnClickExpertMode",Color.white);
		
		HangDateObject.transform.localPosition = ReSetTablePos();
		
		ReSetClipPanelPos(0);
		
		if( isChallengeMode == true )
		{
			HistoryItems.Clear();
			
			NGUIDebug.Log("isChallengeMode==true:");
			CleanItem();
			InitCreateFatherItem(HangDateObject,1);
			
			UILabel vLabel = tObject.GetComponent<UILabel>();
			vLabel.color = new Color(0.0f,254.0f,254.0f);
			UILabel cModeRenderer = (GameObject.Find("ChallengeMode")).GetComponent<UILabel>();
			cModeRenderer.color = new Color(156.0f,156.0f,156.0f);
			
			// The flag must change before CrateItemForInit, which picks the first date's button
			// name from it.
			if( !isInit ){
				isChallengeMode = false;
			}
			HangDateObject.transform.localPosition = ReSetTablePos();
			UITable vTable = HangDateObject.GetComponent<UITable>();
			
			vTable.repositionNow = true;	
			
			CrateItemForInit();
			ReSetPosPanel();
		}else{
			InitColor();
		}
		
		MemoryScript.GetInstance().DisableFlower();
	}
	
	/// <summary>
	/// Mirror of ShowExpertModeScreen for challenge: builds the mode-0 dates, highlights the
	/// challenge tab, sets isChallengeMode true outside Start, then opens the first date.
	/// </summary>
	IEnumerator ShowChallengeModeScreen(){
		yield return new WaitForEndOfFrame();
		
		GameObject tObject = GameObject.Find("ChallengeMode");
		NGUIDebug.Log("into OnClickChallengeMode!",Color.white);
		
		ReSetClipPanelPos(0);
		
		if( isChallengeMode == false )
		{
			HistoryItems.Clear();
			NGUIDebug.Log("isChallengeMode==false:");
			
			CleanItem();
			
			InitCreateFatherItem(HangDateObject,0);
			UILabel cModeRenderer = tObject.GetComponent<UILabel>();
			cModeRenderer.color = new Color(0.0f,254.0f,254.0f);
			UILabel eModeRenderer = (GameObject.Find("ExpertMode")).GetComponent<UILabel>();
			eModeRenderer.color = new Color(156.0f,156.0f,156.0f);
			
			if(!isInit ){
				isChallengeMode = true;
			}
			HangDateObject.transform.localPosition = ReSetTablePos();
			UITable vTable = HangDateObject.GetComponent<UITable>();
			
			vTable.repositionNow = true;	
			
			CrateItemForInit();
			ReSetPosPanel();
		}else{
			InitColor();
		}
		
		
		MemoryScript.GetInstance().DisableFlower();
	}

	/// <summary>
	/// Opens or closes the date whose button sent the click. The leading number of the button name
	/// picks the grid and the scroll target: 0003_ButtonCM scrolls to entry 2 and uses
	/// 0003_TableGridCM. An empty grid is filled and grows in; otherwise the grid shrinks and
	/// OnGridTweenFinished removes its rows.
	/// </summary>
	IEnumerator ShowRecordsOnDate(GameObject vSendMsgObj)
	{
		yield return new WaitForEndOfFrame(); 

        string[] vstrObjectName = vSendMsgObj.name.Split('_');
		string vStrNameNum = vstrObjectName[0];
		try {
			ReSetClipPanelPos(int.Parse(vStrNameNum)-1);
		}catch(Exception ex){
			print("Exception: ShowRecordsOnDate() " + ex.Message);
		}
		
		UILabel sendMsgLabel = vSendMsgObj.GetComponentsInChildren<UILabel>(true)[0];

		// Swings are requested by the date text shown on the button, for the current mode.
		string swingRecords = Plugins.getAllSwingRecordByDay(
			sendMsgLabel.text,
			0,
			(isChallengeMode)?0:1);

		int swingCount = XMLTool.ReadXmlNode2(swingRecords,"/iTrainer/swings/swing").Count;

		// The field lists are read separately and indexed together, so each swing must carry all
		// six fields.
		List<string> keyList = XMLTool.ReadXmlNode2(swingRecords,"/iTrainer/swings/swing/key");
		List<string> speedList = XMLTool.ReadXmlNode2(swingRecords,"/iTrainer/swings/swing/impMph");
		List<string> timeList = XMLTool.ReadXmlNode2(swingRecords,"/iTrainer/swings/swing/datetime");
		List<string> clubNameList = XMLTool.ReadXmlNode2(swingRecords,"/iTrainer/swings/swing/clubName");
		List<string> clubLengthList = XMLTool.ReadXmlNode2(swingRecords,"/iTrainer/swings/swing/clubLength");
		List<string> scoreList = XMLTool.ReadXmlNode2(swingRecords,"/iTrainer/swings/swing/score");
		
		// No swings: the lock is released (outside Start), DisableFlower is called and the
		// coroutine ends.
		if(swingCount == 0){
			if( isInit == false )
			{
				MemoryScript.GetInstance().SetCurSceenState(MemoryScript.CurSceenState.UNLOCK);
			}
			
			MemoryScript.GetInstance().DisableFlower();
			yield return false;
			yield break;
		}

		string vFindHangObject = string.Empty;
		if( isChallengeMode == true )
		{
			vFindHangObject = vStrNameNum + "_TableGridCM";
		}else{
			vFindHangObject = vStrNameNum + "_TableGridEM";
		}
		

		objGrid = (HangDateObject.transform.FindChild(vFindHangObject)).gameObject;
		
		if(objGrid==null){
			// if the grid that belongs to date button is not exist, then show nothing
			if( isInit == false )
			{
				MemoryScript.GetInstance().SetCurSceenState(MemoryScript.CurSceenState.UNLOCK);
			}
			MemoryScript.GetInstance().DisableFlower();
			yield return false;
			yield break;
		}

		TweenScale vTween =  objGrid.GetComponent(typeof(TweenScale)) as TweenScale;
		if(objGrid.transform.childCount <= 0 )
		{
			// Closing every other grid first keeps a single date open and resets the paging cache.
			CloseAllItem();
			IconChuange(vSendMsgObj,true);
			// The grid starts flattened to zero height so that the tween below can scale it up.
			objGrid.transform.localScale = new Vector3(1.0f,0.0f,1.0f);
			
			ChildItemObject.SetActive(true);
			
			for(int i = 1; i <= swingCount; i ++)
			{
				SwingHistoryRecordData swingRecordData = new SwingHistoryRecordData();
				swingRecordData.clubName = clubNameList[i-1];
				swingRecordData.clubLength = clubLengthList[i-1];
				// Row names combine the date number and swing number, e.g. date 3 and swing 12
				// give 0003-0012_Item; dynamicGenAndShowHistoryItems finds its anchor row by this
				// name.
				swingRecordData.ItemName = String.Format("{0:0000}-{1:0000}_Item",int.Parse(vStrNameNum),i);
				swingRecordData.ItemKey = keyList[i-1];
				swingRecordData.speedStr = speedList[i-1];
				// Keeps seven characters from index 11 of the datetime, e.g. 2012-03-02 02:20pm
				// gives 02:20pm.
				swingRecordData.timeStr = timeList[i-1].Substring(11,7);
				swingRecordData.scoreStr = scoreList[i-1];

				currentHistoryRecords.Add(swingRecordData);
			}

			// Up to six swings are built at once. For more than six, only the first page is built
			// and currentPageNum becomes 1, so scrolling adds the rest.
			bNeedToCache = (swingCount <= 6) ? false : true;	
			int firstInitCount = 6;
			if(!bNeedToCache){
				firstInitCount = swingCount;
			}
			else{
				currentPageNum++;
			}
			for(int i = 0; i < firstInitCount; i++){
				generateRecordItem(objGrid, currentHistoryRecords[i]);
			}

			ChildItemObject.SetActive(false);
			
			UIGrid vGrid = objGrid.GetComponent<UIGrid>();
			TweenScale.Begin( objGrid , 0.2f , Vector3.one);
			vGrid.repositionNow = true;
			// Counts every swing of the date, including rows not yet generated.
			ChildCount += swingCount;
			IsChange = true;
			print("OnCreateChildItem");
		}else
		{
			IconChuange(vSendMsgObj,false);
			// Collapsing: the grid shrinks to zero height over 0.2 seconds, and
			// OnGridTweenFinished destroys its rows afterwards.
			TweenScale.Begin( objGrid , 0.2f , new Vector3(1.0f,0.0f,1.0f));
			vTween.eventReceiver = gameObject;
			vTween.callWhenFinished = "OnGridTweenFinished";
		}

		refreshTableContent();
		
		if( isInit == false )
		{
			MemoryScript.GetInstance().SetCurSceenState(MemoryScript.CurSceenState.UNLOCK);
		}
	}
		
}
