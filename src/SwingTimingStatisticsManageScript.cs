/*
 * Builds the swing timing statistics screen: one row per recent swing showing its rear time,
 * target time and ratio, a cursor on a ratio bar, four consistency percentages, and a gauge for
 * the overall one. Start loads the locale atlas and detects the putter. It then fills the rows
 * from the XML returned by Plugins.getRecentSwingTimingData, stripes the rows, and fills the
 * caption labels. Clicking a row loads that swing's record and lines into MemoryScript and opens
 * the swing or dashboard scene; the back button returns to the dashboard.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using System.Xml;

public class SwingTimingStatisticsManageScript : MonoBehaviour
{
	public GameObject targetPanel;
	public GameObject StatictisTable;
	public GameObject StatisticsItemObject;
	
	public GameObject GaugeForeground;
	public GameObject GaugeBackground;
	public GameObject loadingPageObject;
	public UILabel rearConsistencyValLabel;
	public UILabel targetConsistencyValLabel;
	public UILabel ratioConsistencyValLabel;
	public UILabel overallConsistencyValLabel;

	public UILabel Label_Swing;
	public UILabel Label_Rear;
	public UILabel Label_Target;
	public UILabel Label_Ratio;

	public UILabel Label_RearSwingConsistency;
	public UILabel Label_TargetSwingConsistency;
	public UILabel Label_OverallRatioConsistency;
	public UILabel Label_OverallConsistency;

    public UILabel ratioLevel1;
    public UILabel ratioLevel2;
    public UILabel ratioLevel3;
    public UILabel ratioLevel4;

    /// <summary>
    /// True only when the current club name is exactly "Putter". It switches the ratio scale
    /// labels, the bar sprite and the cursor range.
    /// </summary>
    private bool isPutter = false;
	public GameObject tableHeaderObj;
	public GameObject centerTableObj;
	public GameObject tableBGObj;
	public GameObject tableBottomObj;

    public UIRoot cameraRoot;
	
	private void Awake() {
        
	}

	// Use this for initialization
	void Start ()
	{
        // Maps language codes to atlas paths; the same map is passed to both LoadResource4Language
        // and updateToInternational.
        Dictionary<string, string> localeCondition = new Dictionary<string, string>();
        localeCondition.Add("en", "Atlas/Statistics/SwingTimingStatsAtlas");
        localeCondition.Add("ja", "Japan_Atlas/Statistics/SwingTimingStatsAtlas_Japan");
        localeCondition.Add("de", "German_Atlas/Statistics/SwingTimingStatsAtlas_German");
		MemoryScript.GetInstance().LoadResource4Language(localeCondition);
        MemoryScript.GetInstance().updateToInternational(targetPanel, localeCondition, "SwingTimingStatsAtlas");
		// Unlocks the screen state that onClickItem uses to ignore repeated clicks.
		MemoryScript.GetInstance().SetCurSceenState(MemoryScript.CurSceenState.UNLOCK);
        this.isPutter = "Putter".Equals(MemoryScript.GetInstance().M_GetUserCurClubName());
        // The putter labels 1.5 to 2.5 match the cursor range InitCreateItem uses for a putter
        // (start 1.5, width 1).
        if (this.isPutter) {
            this.initItemWithPutter();
        }
		InitCreateItem();
		// Must run after InitCreateItem because it walks the rows created there, hiding
		// BackgroundBan on rows 0, 2, 4 and so on.
		setBanShowOrHide();
		InitUILabel();
        i18nDynamicPositionChange();
	}

    /// <summary>
    /// Only German moves the overall consistency label, 37 units left; other languages keep the
    /// prefab position.
    /// </summary>
    void i18nDynamicPositionChange() { 
        string currLocale = PlayerPrefs.GetString("language");
        if ("de".Equals(currLocale)) {
            Vector3 newPos = this.Label_OverallConsistency.transform.localPosition;
            newPos.x -= 37;
            this.Label_OverallConsistency.transform.localPosition = newPos;
        }
    }

    private void initItemWithPutter() {
        this.ratioLevel1.text = 1.5 + string.Empty;
        this.ratioLevel2.text = 1.8 + string.Empty;
        this.ratioLevel3.text = 2.2 + string.Empty;
        this.ratioLevel4.text = 2.5 + string.Empty;
    }
		
	/// <summary>
	/// Returns early when the plugin gives an empty string or the XML has no swingID list, leaving
	/// the table empty and the consistency labels and gauge untouched. Each per-row list is read at
	/// iDList's index, so every list must be at least as long as iDList.
	/// </summary>
	public void InitCreateItem() {
        string SwingTimingListWraper = string.Empty;
        SwingTimingListWraper = Plugins.getRecentSwingTimingData ();
        if (string.Empty.Equals (SwingTimingListWraper)) {
			UnityEngine.MonoBehaviour.print("Unity:Get recent club head speed is Empty!");
			return;
		}
		
		List<string> iDList = XMLTool.ReadXmlNode2 (SwingTimingListWraper,
		                                                            "/iTrainer/swingRecords/swingTimingBlock/swingID");
		List<string> swingKeyList = XMLTool.ReadXmlNode2 (SwingTimingListWraper,
		                                                              "/iTrainer/swingRecords/swingTimingBlock/swingKey");
		List<string> swingModeList = XMLTool.ReadXmlNode2 (SwingTimingListWraper,
		                                                               "/iTrainer/swingRecords/swingTimingBlock/swingMode");
		List<string> rearTimeList = XMLTool.ReadXmlNode2 (SwingTimingListWraper,
		                                                              "/iTrainer/swingRecords/swingTimingBlock/rearTime");
		List<string> targetTimeList = XMLTool.ReadXmlNode2 (SwingTimingListWraper,
			                                                                "/iTrainer/swingRecords/swingTimingBlock/targetTime");
		List<string> ratioList = XMLTool.ReadXmlNode2 (SwingTimingListWraper,
		                                                            "/iTrainer/swingRecords/swingTimingBlock/ratio");
		string rearConsistency = XMLTool.ReadXmlNodeText (SwingTimingListWraper, "/iTrainer/rearTimeConsistency");
		string targetConsistency = XMLTool.ReadXmlNodeText (SwingTimingListWraper, "/iTrainer/targetTimeConsistency");
		string ratioConsistency = XMLTool.ReadXmlNodeText (SwingTimingListWraper, "/iTrainer/ratioConsistency");
		string overallConsistency = XMLTool.ReadXmlNodeText (SwingTimingListWraper, "/iTrainer/overallConsistency");
		
		if (iDList == null) {
			UnityEngine.MonoBehaviour.print ("Unity:xml format wrong!!");
			return;
		}

		// With fewer than five rows, each row's UIDragObject is turned off below, and so is the
		// BoxCollider on the table's parent.
		bool IsShortShape = false;
		if (iDList.Count<5) {
			IsShortShape = true;
		}

		for (int i=0; i<iDList.Count; i++) {
			// After reparenting, local position and scale are reset so each row starts at the grid
			// origin before Reposition lays it out. The zero-padded name keeps string order equal
			// to creation order, e.g. '0009' before '0010'.
			GameObject tmpStatsObject = (GameObject)Instantiate(StatisticsItemObject);
            tmpStatsObject.transform.parent = StatictisTable.transform;
            tmpStatsObject.transform.localPosition = Vector3.zero;
            tmpStatsObject.transform.localScale = Vector3.one;
            tmpStatsObject.name = string.Format ("{0:0000}, GameObject", i);
			
			StatsItem statsProperty = tmpStatsObject.GetComponent<StatsItem>();
			if(statsProperty){
				// A bad key or mode is only logged; the row keeps StatsItem's existing values and
				// still gets its labels.
				try {
					statsProperty.referSwingKey = int.Parse(swingKeyList[i]);
					statsProperty.referSwingMode = int.Parse(swingModeList[i]);
				} catch(Exception e) {
					UnityEngine.MonoBehaviour.print("Unity:Parse exception in swing key list item:" + e.Message);
				}
			} else {
				UnityEngine.MonoBehaviour.print("Unity:Can't get swing timing item!");
			}
			
			Transform swingIDObjectTrans = tmpStatsObject.transform.FindChild("SwingIDLabel");
			if(swingIDObjectTrans){
				UILabel swingIDLabel = swingIDObjectTrans.GetComponent<UILabel>();
				if(swingIDLabel){
					swingIDLabel.text = iDList[i];
				}
			}else {
				UnityEngine.MonoBehaviour.print("Unity:Can't get swing ID object");
			}
			
			Transform rearTimeLabelTrans = tmpStatsObject.transform.FindChild("RearTimeLabel");
			if(rearTimeLabelTrans){
				UILabel rearTimeLabel = rearTimeLabelTrans.GetComponent<UILabel>();
				if(rearTimeLabel){
					rearTimeLabel.text = rearTimeList[i];
				}
			}else {
				UnityEngine.MonoBehaviour.print("Unity:Can't get Rear Time object");
			}
			
			Transform targetTimeLabelTrans = tmpStatsObject.transform.FindChild ("TargetTimeLabel");
			if(targetTimeLabelTrans){
				UILabel targetTimeLabel = targetTimeLabelTrans.GetComponent<UILabel>();
				if(targetTimeLabel){
					targetTimeLabel.text = targetTimeList[i];
				}
			}else {
				UnityEngine.MonoBehaviour.print("Unity:Can't get Target Time object");
			}
			
			Transform ratioLabelTrans = tmpStatsObject.transform.FindChild ("RatioLabel");
			if(ratioLabelTrans){
				UILabel ratioLabel = ratioLabelTrans.GetComponent<UILabel>();
				if(ratioLabel){
					ratioLabel.text = ratioList[i];
				}
			}else {
				UnityEngine.MonoBehaviour.print("Unity:Can't get Ratio object");
			}

			Transform ratioBarCursorTrans = tmpStatsObject.transform.FindChild("RatioBarCursor");
			// The ratio is clamped to a range starting at sliderLaunchPoint and sliderWidth long
			// (2 to 4, or 1.5 to 2.5 for a putter), then mapped onto 495 units moving left from x
			// 435. Example: ratio 3.0 without a putter gives 1.0/2 × 495 = 247.5, so x = 187.5; a
			// ratio of 4 or more gives x = -60.
			double sliderValue = 0;
			double sliderWidth = 2;
            double sliderLaunchPoint = 2;
            if (this.isPutter) { 
                sliderWidth = 1;
                sliderLaunchPoint = 1.5;
				
				tmpStatsObject.transform.FindChild("RatioBar").GetComponent<UISprite>().spriteName =
					"statistics-bar-putter";
            }
			try {
				sliderValue = double.Parse(ratioList[i]);
				double tmpRealLen = sliderValue - sliderLaunchPoint;
				if (tmpRealLen<0) {
					tmpRealLen = 0;
				} else if (tmpRealLen >= sliderWidth) {
					tmpRealLen = sliderWidth;
				}
				double ret = 495 * (tmpRealLen/sliderWidth);
				ratioBarCursorTrans.localPosition = new Vector3 (435-((float)ret), 0, 0);
			} catch(Exception e) {
				UnityEngine.MonoBehaviour.print("Unity:Exception," + e.Message);
			}
			if(IsShortShape){
				tmpStatsObject.GetComponent<UIDragObject>().enabled = false;
			}
			UIGrid tmpGridComponent = StatictisTable.GetComponent<UIGrid>();
			tmpGridComponent.Reposition();
		}

		int rearConcistencyVal = 0;
		int targetConsistencyVal = 0;
		int ratioConsistencyVal = 0;
		int overallConsistencyVal = 0;
		
		try {
			// A single swing shows 100% for all four values without parsing. Otherwise the values
			// are parsed in order, so a failure keeps the ones parsed before it and leaves the
			// rest at 0. For example, a bad target value still shows the rear value but 0% for
			// target, ratio and overall.
			bool isOnlyOneItem = (iDList.Count==1)?true:false;
			rearConcistencyVal = isOnlyOneItem ? 100 : int.Parse(rearConsistency);
            targetConsistencyVal = isOnlyOneItem ? 100 : int.Parse(targetConsistency);
            ratioConsistencyVal = isOnlyOneItem ? 100 : int.Parse(ratioConsistency);
            overallConsistencyVal = isOnlyOneItem ? 100 : int.Parse(overallConsistency);
		} catch (Exception) {
			UnityEngine.MonoBehaviour.print("Unity:Exception,");
		}

		rearConsistencyValLabel.text = rearConcistencyVal + "%";
		// Below 50, the first three labels turn red; the overall label's color is set by
		// dynamicGauge.
		if(rearConcistencyVal<50){
			rearConsistencyValLabel.color = Color.red;
		}
		targetConsistencyValLabel.text = targetConsistencyVal + "%";
		if(targetConsistencyVal<50){
			targetConsistencyValLabel.color = Color.red;
		}
		ratioConsistencyValLabel.text = ratioConsistencyVal + "%";
		if(ratioConsistencyVal<50){
			ratioConsistencyValLabel.color = Color.red;
		}
		overallConsistencyValLabel.text = overallConsistencyVal + "%";
		dynamicGauge (overallConsistencyVal);
		if(iDList.Count < 5){
			GameObject tmpBackgroundObject = StatictisTable.transform.parent.gameObject;
			tmpBackgroundObject.GetComponent<BoxCollider>().enabled = false;
		}
	}
	private void setBanShowOrHide(){
		for (int i=0; i<StatictisTable.transform.childCount; i++) {
			if (i % 2 == 0) {
                StatictisTable.transform.GetChild(i).FindChild("BackgroundBan").gameObject.SetActive(false);
			}
		}
	}

	/**
	 * It's Gauge Callback function
	 */
	private void dynamicGauge (int efficiencyValue)
	{
		UISprite gaugeBackSprite = null;	//gauge background sprite
		UIFilledSprite gaugeForeSprite = null; // gauge foreground sprite (real change sprite)
		
		// A missing gauge object or sprite is logged, and the gauge is left as it is, fill
		// included.
		if (GaugeBackground) {
			gaugeBackSprite = GaugeBackground.transform.GetComponent<UISprite> ();
		} else {
			UnityEngine.MonoBehaviour.print ("Unity:Can't find gauge background object");
			return;
		}
		
		if (GaugeForeground) {
			gaugeForeSprite = GaugeForeground.transform.GetComponent<UIFilledSprite> ();
		} else {
			UnityEngine.MonoBehaviour.print ("Unity:Can't find gauge foreground object");
			return;
		}
		
		if (gaugeBackSprite == null || gaugeForeSprite == null) {
			UnityEngine.MonoBehaviour.print ("Unity:Can't get gauge fore or back ground sprite ");
			return;
		}

        // Picks the sprite pair and label color from the first band the value fits (15, 25, 45,
        // 65, 80, 100 or less). For example, 70 uses the circle_80 pair with a fill of 0.7. Values
        // above 100 keep the current sprites and color while the fill is still set; negative
        // values take the first band.
        if (efficiencyValue <= 15)
        {
            gaugeBackSprite.spriteName = "circle_15_small";
            gaugeForeSprite.spriteName = "circle_15_big";
            overallConsistencyValLabel.color = Color.red;
        }
        else if (efficiencyValue <= 25)
        {
            gaugeBackSprite.spriteName = "circle_25_small";
            gaugeForeSprite.spriteName = "circle_25_big";
            overallConsistencyValLabel.color = new Color(219 / 255f, 110 / 255f, 37 / 255f);
        }
        else if (efficiencyValue <= 45)
        {
            gaugeBackSprite.spriteName = "circle_45_small";
            gaugeForeSprite.spriteName = "circle_45_big";
            overallConsistencyValLabel.color = new Color(213 / 255f, 202 / 255f, 54 / 255f);
        }
        else if (efficiencyValue <= 65)
        {
            gaugeBackSprite.spriteName = "circle_65_small";
            gaugeForeSprite.spriteName = "circle_65_big";
            overallConsistencyValLabel.color = new Color(58 / 255f, 204 / 255f, 54 / 255f);
        }
        else if (efficiencyValue <= 80)
        {
            gaugeBackSprite.spriteName = "circle_80_small";
            gaugeForeSprite.spriteName = "circle_80_big";
            overallConsistencyValLabel.color = new Color(0, 207 / 255f, 123 / 255f);
        }
        else if (efficiencyValue <= 100)
        {
            gaugeBackSprite.spriteName = "circle_100_small";
            gaugeForeSprite.spriteName = "circle_100_big";
            overallConsistencyValLabel.color = new Color(0, 208 / 255f, 208 / 255f);
        }
		gaugeForeSprite.fillAmount = efficiencyValue / 100.0f;
	}
	
	/**
	 * back to Dash board, called by UI
	 */
	public void onClickBackBtn(){
		// Shows the loading panel and restores the current swing before the dashboard loads, then
		// resets the plugin's swing ID.
		MemoryScript.GetInstance ().SetLoadPanel (loadingPageObject);
		NGUIDebug.Log ("Reset Back Up");
        MemoryScript.GetInstance().recoverCurrentSwingFromStats();
        MemoryScript.GetInstance().LoadLevel("DashBoard", true, false);
        Plugins.resetSwingID();
	}
	
	public void InitUILabel()
	{
        // Called from Start after the rows are built; each caption is filled through
        // XMLTool.ReadXMLData under the SwingTimingStatistics section.
        XMLTool.ReadXMLData(ref Label_Swing, "SwingTimingStatistics",
			                                        "LabelSwing",
			                                        "Label_LabelSwing", true);
        XMLTool.ReadXMLData(ref Label_Rear, "SwingTimingStatistics",
			                                        "LabelRear",
			                                        "Label_LabelRear", true);
        XMLTool.ReadXMLData(ref Label_Target, "SwingTimingStatistics",
			                                        "LabelTarget",
			                                        "Label_LabelTarget", true);
        XMLTool.ReadXMLData(ref Label_Ratio, "SwingTimingStatistics",
			                                        "LabelRatio",
			                                        "Label_LabelRatio", true);
        XMLTool.ReadXMLData(ref Label_RearSwingConsistency, "SwingTimingStatistics",
			                                        "LabelRearSwingConsistency",
			                                        "Label_LabelRearSwingConsistency", true);
        XMLTool.ReadXMLData(ref Label_TargetSwingConsistency, "SwingTimingStatistics",
			                                        "LabelTargetSwingConsistency",
			                                        "Label_LabelTargetSwingConsistency", true);
        XMLTool.ReadXMLData(ref Label_OverallRatioConsistency, "SwingTimingStatistics",
			                                        "LabelOverallRatioConsistency",
			                                        "Label_LabelOverallRatioConsistency", true);
        XMLTool.ReadXMLData(ref Label_OverallConsistency, "SwingTimingStatistics",
			                                        "LabelOverallConsistency",
			                                        "Label_LabelOverallConsistency", true);
    }
	
	public void onClickItem(GameObject clickSensor){
		// LOCK turns further clicks into no-ops while one is being handled. Each failure path
		// below sets UNLOCK again, while the success path leaves the state locked as the next
		// scene loads.
		if(MemoryScript.GetInstance().GetCurSceenState() == MemoryScript.CurSceenState.LOCK){
			return;
		}
		MemoryScript.GetInstance().SetCurSceenState(MemoryScript.CurSceenState.LOCK);
		if(clickSensor){
			StatsItem tmpStatsItem = clickSensor.GetComponent<StatsItem>();
			if(tmpStatsItem){
				UnityEngine.MonoBehaviour.print("click impact zone stats item:"
				                                +tmpStatsItem.referSwingKey + tmpStatsItem.referSwingMode);
				int swingKey = tmpStatsItem.referSwingKey;
				String swingRecordXmlStr = Plugins.getSwingRecordWithKey(swingKey);
				String pointsXmlStr = Plugins.getAllSwingLinesWithKey(swingKey);
				
				// The lines string is split on '&' into back points, down points and a master
				// name; fewer than three parts aborts, and any extra parts are ignored.
				string[] splitPointsXmlString = pointsXmlStr.Split('&');
				
				if(splitPointsXmlString.Length<3){
					UnityEngine.MonoBehaviour.print("Unity:Error,Don't get enough XML String");
					MemoryScript.GetInstance().SetCurSceenState(MemoryScript.CurSceenState.UNLOCK);
					return;
				}
				
				string pointsBackStr = splitPointsXmlString[0];
				string pointsDownStr = splitPointsXmlString[1];
				string globalMname = splitPointsXmlString[2];
				
				XmlNode swingDataNode = XMLTool.ReadXmlNode3(
					swingRecordXmlStr, "/iTrainer/swingData");
				
				// All four MemoryScript setters run before LoadLevel, so the data is in place when
				// the next scene starts.
				MemoryScript.GetInstance().setSwingRecordValue(swingDataNode);
				MemoryScript.GetInstance().setVectorsData(pointsBackStr);
				MemoryScript.GetInstance().setClubDataToSwing(pointsDownStr);
				MemoryScript.GetInstance().SaveGlobalMasterName(globalMname);
				
				MemoryScript.GetInstance().SetLoadPanel(loadingPageObject);
				Resources.UnloadUnusedAssets ();
				
				MemoryScript.GetInstance().currSelectedStatistics = string.Empty;
				
				// Mode 0 is practice: isChallenge is cleared, which makes Curve drop master
				// drawing, and the user's default screen picks the scene. Any value other than
				// '3DMODE' or 'DASHBOARD' is replaced by 'DASHBOARD' and the dashboard opens. Any
				// other mode sets challenge and opens Swing_OK_Line.
				if(tmpStatsItem.referSwingMode == 0){
					MemoryScript.GetInstance().isChallenge = false;
					Plugins.setSwingMode(false);
					string defaultScreen = Plugins.getLocUserDefaultScreen();
					if(defaultScreen.Equals("3DMODE")){
						MemoryScript.GetInstance().LoadLevel("Swing_OK_Line", true, true);
					} else if(defaultScreen.Equals("DASHBOARD")) {
						MemoryScript.GetInstance().LoadLevel("DashBoard", true, true);
					} else {
						Plugins.setLocUserDefaultScreen("DASHBOARD");
						MemoryScript.GetInstance().LoadLevel("DashBoard", true, true);
					}
				} else {
					MemoryScript.GetInstance().isChallenge = true;
					Plugins.setSwingMode(true);
					MemoryScript.GetInstance().LoadLevel("Swing_OK_Line", true, true);
				}
			} else {
				UnityEngine.MonoBehaviour.print("Unity:Can't get impact zone item in Click sensor");
				MemoryScript.GetInstance().SetCurSceenState(MemoryScript.CurSceenState.UNLOCK);
			}
		} else {
			UnityEngine.MonoBehaviour.print("Unity:Can't get click sensor!");
			MemoryScript.GetInstance().SetCurSceenState(MemoryScript.CurSceenState.UNLOCK);
		}
	}
}
