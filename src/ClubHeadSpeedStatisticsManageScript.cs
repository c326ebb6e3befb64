/*
 * Builds the club head speed statistics screen from an XML string returned by Plugins. Start swaps
 * in the language atlas, sets the shared screen state to UNLOCK, clones one row per swing record
 * into a grid, stripes alternate rows, fills the header labels with localized text and shifts
 * value labels for the German layout. InitCreateItem also turns the four summary values into
 * percentage labels and drives the efficiency gauge through dynamicGauge. A row click reaches
 * onClickItem, which uses the MemoryScript screen state as a lock, stores the chosen swing's
 * record, vectors, club data and master name in MemoryScript, then asks LoadLevel for a scene;
 * onClickBackBtn asks for DashBoard instead.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using System.Xml;

public class ClubHeadSpeedStatisticsManageScript : MonoBehaviour {
	
	/// <summary>
	/// Panel that Start hands to MemoryScript together with the language-to-atlas map.
	/// </summary>
	public GameObject targetPanel;
	/// <summary>
	/// Parent of the cloned rows; it must carry a UIGrid, which InitCreateItem repositions, and
	/// setBanShowOrHide stripes its children.
	/// </summary>
	public GameObject StatictisTable;
	/// <summary>
	/// Row template cloned once per swing; a clone needs a StatsItem, the named child labels looked
	/// up in InitCreateItem, a BackgroundBan child, and a UIDragObject when fewer than five rows
	/// are built.
	/// </summary>
	public GameObject StatisticsItemObject;
	
	/// <summary>
	/// Must carry a UIFilledSprite, whose fillAmount dynamicGauge sets to the average efficiency
	/// divided by 100.
	/// </summary>
	public GameObject GaugeForeground;//fore ground filled sprite
	public GameObject GaugeBackground;//background sprite
	
	/// <summary>
	/// Passed to MemoryScript.SetLoadPanel before either scene request in this class.
	/// </summary>
	public GameObject loadingPageObject;


	/// <summary>
	/// Summary value labels; the first three turn red below 50 percent, while
	/// averageEfficiencyValLabel gets its color from the gauge band in dynamicGauge.
	/// </summary>
	public UILabel isConsistencyValLabel;
	public UILabel msConsistencyValLabel;
	public UILabel overallConsistencyValLabel;
	public UILabel averageEfficiencyValLabel;
	
	//labels which need load localization string
	public UILabel 	Label_Swing;
	public UILabel 	Label_ImpactMph;
	public UILabel 	Label_ImpactKmh;
	public UILabel 	Label_ImpactMs;
	public UILabel 	Label_MaxMph;
	public UILabel 	Label_MaxKmh;
	public UILabel 	Label_MaxMs;
	public UILabel  Label_Efficiency;
	public UILabel 	Label_ImpactSpeedConsistency;
	public UILabel 	Label_MaxSpeedConsistency;
	public UILabel 	Label_OverallConsistency; 
	public UILabel 	Label_AverageEfficiency;
	
	public GameObject tableHeaderObj;
	public GameObject centerTableObj;
	public GameObject tableBGObj;
	public GameObject tableBottomObj;
    
    public UIRoot cameraRoot;
	
	private void Awake()
	{
	
	}
	
	// Use this for initialization
	void Start () {
		// Maps a language code to the resource path of that language's atlas; both MemoryScript
		// calls below receive the same map.
		Dictionary<string,string> atlasName = new Dictionary<string,string>();
		atlasName.Add("en","Atlas/Statistics/ClubHeadSpeedStatsAtlas"); 
		atlasName.Add("ja","Japan_Atlas/Statistics/ClubHeadSpeedStatsAtlas_Japan"); 
		atlasName.Add("de","German_Atlas/Statistics/ClubHeadSpeedStatsAtlas_German"); 
		
		MemoryScript.GetInstance().LoadResource4Language(atlasName);
		MemoryScript.GetInstance().updateToInternational(targetPanel,atlasName,"ClubHeadSpeedStatsAtlas");
		
		// Sets the shared state to UNLOCK on entry, so onClickItem accepts clicks on this screen.
		MemoryScript.GetInstance().SetCurSceenState(MemoryScript.CurSceenState.UNLOCK);
		
		// Rows must exist before setBanShowOrHide runs, because it walks the table's children;
		// header text and the German offsets are applied after the rows are built.
		InitCreateItem();

		setBanShowOrHide();
		
		InitUILabel();
		
		i18nDynamicPositionChange();
	
	}
	
	/// <summary>
	/// I18n solve string length dynamic position change.
	/// </summary>
	private void i18nDynamicPositionChange()
	{
		// Only the stored code "de" triggers the shift; any other value, including a missing one,
		// leaves the authored layout.
		string tmpLanguage = PlayerPrefs.GetString("language");
		
		if("de".Equals(tmpLanguage))
		{
			Vector3 tmpIsConsistencyPosition = isConsistencyValLabel.transform.localPosition;
			Vector3 tmpMsConsistencyPosition = msConsistencyValLabel.transform.localPosition;
			Vector3 tmpOverallConsistencyPosition = overallConsistencyValLabel.transform.localPosition;
			Vector3 tmpAverageEfficiencyPosition = Label_AverageEfficiency.transform.localPosition;	
			
			// Moves the three consistency value labels 40 local units to the right, so a label at
			// x = 120 ends at x = 160.
			tmpIsConsistencyPosition.x = tmpIsConsistencyPosition.x + 40f;
			tmpMsConsistencyPosition.x = tmpMsConsistencyPosition.x + 40f;
			tmpOverallConsistencyPosition.x = tmpOverallConsistencyPosition.x + 40f;
			
			
			isConsistencyValLabel.transform.localPosition = tmpIsConsistencyPosition;
			msConsistencyValLabel.transform.localPosition = tmpMsConsistencyPosition;
			overallConsistencyValLabel.transform.localPosition = tmpOverallConsistencyPosition;
			Label_AverageEfficiency.transform.localPosition = tmpAverageEfficiencyPosition;
			
		}
	}
	
	public void InitCreateItem(){
		// When Plugins returns an empty string the method returns before any row, percentage or
		// gauge is set, so the summary labels keep their authored text.
		string xmlContentString = string.Empty;
        xmlContentString = Plugins.getRecentClubHeadSpeedData();
		
		if ( string.Empty.Equals( xmlContentString ) )
		{
			MonoBehaviour.print("Unity:Get recent club head speed is Empty!");
			return;
		}
			
		// Each list holds one entry per speedBlock in document order, and the loop reads every
		// list with the same index i, so each block must carry every field or rows pick up values
		// from the wrong swing.
		List<string> IDList = XMLTool.ReadXmlNode2(xmlContentString,"/iTrainer/swingRecords/speedBlock/swingID");
		List<string> swingKeyList = XMLTool.ReadXmlNode2(xmlContentString,"/iTrainer/swingRecords/speedBlock/swingKey");
		List<string> swingModelist = XMLTool.ReadXmlNode2(xmlContentString,"/iTrainer/swingRecords/speedBlock/swingMode");
		List<string> impactMphList = XMLTool.ReadXmlNode2(xmlContentString,"/iTrainer/swingRecords/speedBlock/impactMph");
		List<string> impactKmhList = XMLTool.ReadXmlNode2(xmlContentString,"/iTrainer/swingRecords/speedBlock/impactKmh");
		List<string> impactMsList = XMLTool.ReadXmlNode2(xmlContentString,"/iTrainer/swingRecords/speedBlock/impactMs");
		List<string> maxMphList = XMLTool.ReadXmlNode2(xmlContentString,"/iTrainer/swingRecords/speedBlock/maxMph");
		List<string> maxKmhList = XMLTool.ReadXmlNode2(xmlContentString,"/iTrainer/swingRecords/speedBlock/maxKmh");
		List<string> maxMsList = XMLTool.ReadXmlNode2(xmlContentString,"/iTrainer/swingRecords/speedBlock/maxMs");
		List<string> efficiencyList = XMLTool.ReadXmlNode2(xmlContentString,"/iTrainer/swingRecords/speedBlock/efficiency");
		// The four summary values are single text nodes outside the swing records; they are parsed
		// as integers after the rows are built.
		string impactSpeedStr = XMLTool.ReadXmlNodeText(xmlContentString,"/iTrainer/impactSpeedConsistency");
		string maximumSpeedStr = XMLTool.ReadXmlNodeText(xmlContentString,"/iTrainer/maximumSpeedConsistency");
		string overallStr = XMLTool.ReadXmlNodeText(xmlContentString,"/iTrainer/overallConsistency");
		string averageEfficiencyStr = XMLTool.ReadXmlNodeText(xmlContentString,"/iTrainer/averageEfficiency");
		
		// Only IDList is checked; when it is null neither rows nor summary labels nor the gauge
		// are set.
		if ( null == IDList )
		{
			MonoBehaviour.print("Unity:xml format wrong!!");
			return;
		}
		
		bool showDragItemFlag = false;
		// With fewer than five rows each clone's UIDragObject is disabled, so a short table cannot
		// be dragged; five or more rows keep dragging on.
		if(IDList.Count < 5)
			showDragItemFlag = true;
		
		
		for (int i=0;i < IDList.Count;i++)
		{

			GameObject newSpeedItem = (GameObject)Instantiate(StatisticsItemObject);

			// Setting the parent keeps the clone's world transform, so local position and scale
			// are then reset to the grid origin and unit scale before the grid lays it out.
			newSpeedItem.transform.parent = StatictisTable.transform;

			newSpeedItem.transform.localPosition = new Vector3(0.0f,0.0f,0.0f);
			newSpeedItem.transform.localScale = new Vector3(1.0f,1.0f,1.0f);
	
			// Names are padded to four digits: row 7 becomes "0007, GameObject".
			newSpeedItem.name = string.Format("{0:0000}, GameObject",i);
			
			StatsItem statsItem = newSpeedItem.GetComponent<StatsItem>();
			if( statsItem )
			{
				// Key and mode are stored on the row for onClickItem; a value that is not an
				// integer only logs, leaves the unparsed fields as they were, and the row is still
				// built.
				try
				{
					statsItem.referSwingKey = Int32.Parse(swingKeyList[i]);
					statsItem.referSwingMode = Int32.Parse( swingModelist[i]);
				}
				catch ( System.Exception e )
				{
					MonoBehaviour.print("Unity:Parse exception in swing key list item:"+e.Message);
				}
			}else
			{
				MonoBehaviour.print("Unity:Can't get speed item!");
			}
			
			// Each child label is optional: a missing child only logs, and the row still shows its
			// other values.
			Transform swingLabelTransform = newSpeedItem.transform.FindChild("SwingIDLabel");
			if ( swingLabelTransform )
			{
				UILabel swingIDLabel = swingLabelTransform.GetComponent<UILabel>();
				if ( swingIDLabel )
				{
					swingIDLabel.text = IDList[i];
				}
			}else
			{
				MonoBehaviour.print("Unity:Can't get swing ID object");
			}
			
			Transform impactMphLabelTransform = newSpeedItem.transform.FindChild("ImpactMphLabel");
			if ( impactMphLabelTransform )
			{
				UILabel impactMphLabel = impactMphLabelTransform.GetComponent<UILabel>();
				if ( impactMphLabel )
				{
					impactMphLabel.text = impactMphList[i] ;
				}
			}else
			{
				MonoBehaviour.print("Unity:Can't get Impact Mph object");
			}
			
			Transform impactKmhLabelTransform = newSpeedItem.transform.FindChild("ImpactKmhLabel");
			if ( impactKmhLabelTransform )
			{
				UILabel impactKmhLabel = impactKmhLabelTransform.GetComponent<UILabel>();
				if ( impactKmhLabel )
				{
					impactKmhLabel.text =impactKmhList[i];
				}
			}else
			{
				MonoBehaviour.print("Unity:Can't get Impact Kmh object");
			}

			Transform impactMsLabelTransform = newSpeedItem.transform.FindChild("ImpactMsLabel");
			if ( impactMsLabelTransform)
			{
				UILabel impactMsLabel = impactMsLabelTransform.GetComponent<UILabel>();
				if ( impactMsLabel )
				{
					impactMsLabel.text = impactMsList[i];
				}
			}else
			{
				MonoBehaviour.print("Unity:Can't get Impact Ms object");
			}
			
			Transform maxMphLabelTransform = newSpeedItem.transform.FindChild("MaxMphLabel");
			if ( maxMphLabelTransform )
			{
				UILabel maxMphLabel = maxMphLabelTransform.GetComponent<UILabel>();
				if ( maxMphLabel)
				{
					maxMphLabel.text = maxMphList[i];
				}
			}else
			{
				MonoBehaviour.print("Unity:Can't get Max mph object");
			}
			
			Transform maxKmhLabelTransform = newSpeedItem.transform.FindChild("MaxKmhLabel");
			if ( maxKmhLabelTransform )
			{
				UILabel maxKmhLabel = maxKmhLabelTransform.GetComponent<UILabel>();
				if ( maxKmhLabel )
				{
					maxKmhLabel.text = maxKmhList[i];
				}
			}else
			{
				MonoBehaviour.print("Unity:Can't get Max kmh object");
			}
			
			Transform maxMsLabelTransform = newSpeedItem.transform.FindChild("MaxMsLabel");
			if ( maxMsLabelTransform )
			{
				UILabel maxMsLabel = maxMsLabelTransform.GetComponent<UILabel>();
				if ( maxMsLabel )
				{
					maxMsLabel.text = maxMsList[i];
				}
			}else
			{
				MonoBehaviour.print("Unity:Can't get Max ms object");
			}
			
			Transform efficiencyLabelTransform = newSpeedItem.transform.FindChild("EfficiencyLabel");
			if ( efficiencyLabelTransform )
			{
				UILabel efficiencyLabel = efficiencyLabelTransform.GetComponent<UILabel>();
				if ( efficiencyLabel )
				{
					efficiencyLabel.text = efficiencyList[i];
				}
			}else
			{
				MonoBehaviour.print("Unity:Can't get Efficiency object");
			}

			if( showDragItemFlag)
			{
				UIDragObject obj = newSpeedItem.GetComponent<UIDragObject>();
				obj.enabled = false;
			}
			

			// Reposition runs after every clone, so the grid is laid out again once per row.
			UIGrid uigrid = StatictisTable.GetComponent<UIGrid>();
			uigrid.Reposition();
			
			
		}

		int isConsistencyValInt = 0;
		int msConsistencyValInt = 0;
		int overallConsistencyValInt = 0;
		int averageEfficiencyValInt = 0;
		// All four parses share one try: if the second string is not an integer, the first keeps
		// its parsed value and the remaining three stay 0.
		try{
			// A single swing shows 100 for all four summaries whatever the XML holds; with one row
			// and an averageEfficiency text of "37", the gauge still fills completely.
			bool isSingleStat = (IDList.Count==1)?true:false;
			isConsistencyValInt = isSingleStat?100:Int32.Parse(impactSpeedStr);
			msConsistencyValInt = isSingleStat?100:Int32.Parse(maximumSpeedStr);
			overallConsistencyValInt = isSingleStat?100:Int32.Parse(overallStr);
			averageEfficiencyValInt = isSingleStat?100:Int32.Parse(averageEfficiencyStr);
		
		}catch(Exception)
		{
			MonoBehaviour.print("Unity:Exception,");
		}
		
		// A value under 50 is shown in red, so 49 reads "49%" in red while 50 keeps the label's
		// current color.
		isConsistencyValLabel.text = isConsistencyValInt + "%" ;
		if(isConsistencyValInt < 50)
			isConsistencyValLabel.color  = Color.red;
		msConsistencyValLabel.text = msConsistencyValInt + "%" ;
		if(msConsistencyValInt < 50)
			msConsistencyValLabel.color  = Color.red;
		overallConsistencyValLabel.text = overallConsistencyValInt + "%" ;
		if(overallConsistencyValInt < 50)
			overallConsistencyValLabel.color  = Color.red;
		averageEfficiencyValLabel.text = averageEfficiencyValInt + "%" ;
		
		// The gauge also colors the average efficiency label, which is why that label has no
		// threshold check here.
		dynamicGauge(averageEfficiencyValInt);
		
	}
	
	/// <summary>
	/// Set the show or hide of each table background
	/// </summary>
	private void setBanShowOrHide()
	{
		// Children at even indexes hide their BackgroundBan child, so with five rows only rows 1
		// and 3 show the band, giving alternating stripes; every child of the table must have a
		// BackgroundBan child.
		for(int i=0;i<StatictisTable.transform.childCount;i++)
		{
			if( (i%2) == 0)
				StatictisTable.transform.GetChild(i).FindChild("BackgroundBan").gameObject.SetActive(false);
		}
	}
	
	
	/// <summary>
	/// Dynamics change the gauge.
	/// </summary>
	private void dynamicGauge(int efficiencyValue)
	{
		UISprite tmpGaugeBackground = null;
		UIFilledSprite tmpGaugeForeground = null;
		
		// A missing object or component logs and returns early, leaving sprites, label color and
		// fill as they were.
		if(GaugeBackground)
		{
			tmpGaugeBackground = GaugeBackground.transform.GetComponent<UISprite>();
		
		}else
		{
			MonoBehaviour.print("Unity:Can't find gauge background object");
			return;
		}
		
		if(GaugeForeground)
		{
			tmpGaugeForeground = GaugeForeground.transform.GetComponent<UIFilledSprite>();
		}else
		{
			MonoBehaviour.print("Unity:Can't find gauge foreground object");
			return;
		}
		
		if(null == tmpGaugeBackground || null == tmpGaugeForeground )
		{
			MonoBehaviour.print("Unity:Can't get gauge fore or back ground sprite ");
			return;
		}
		
		// Bands are tested upward and the first match wins: 30 fails the 15 and 25 tests, lands in
		// the 45 band, takes the circle_45 sprites and that band's label color, and fills to 0.3.
		// Values of 15 or less, negatives included, use the red band; values above 100 match no
		// band and keep the previous sprites and color.
		if(efficiencyValue <= 15)
		{
			tmpGaugeBackground.spriteName = "circle_15_small";
			tmpGaugeForeground.spriteName = "circle_15_big";
			averageEfficiencyValLabel.color = Color.red;

		}
		else if(efficiencyValue <= 25)
		{
			tmpGaugeBackground.spriteName = "circle_25_small";
			tmpGaugeForeground.spriteName = "circle_25_big";
			averageEfficiencyValLabel.color = new Color32(219, 110, 37, 255);
		}
		else if(efficiencyValue <= 45)
		{
			tmpGaugeBackground.spriteName = "circle_45_small";
			tmpGaugeForeground.spriteName = "circle_45_big";
			averageEfficiencyValLabel.color = new Color32(213, 202, 54, 255);
		}
		else if(efficiencyValue <= 65)
		{
			tmpGaugeBackground.spriteName = "circle_65_small";
			tmpGaugeForeground.spriteName = "circle_65_big";
			averageEfficiencyValLabel.color = new Color32(58, 204, 54, 255);
		}
		else if(efficiencyValue <= 80)
		{
			tmpGaugeBackground.spriteName = "circle_80_small";
			tmpGaugeForeground.spriteName = "circle_80_big";
			averageEfficiencyValLabel.color = new Color32(0, 207, 123, 255);
		}
		else if(efficiencyValue <= 100)
		{
			tmpGaugeBackground.spriteName = "circle_100_small";
			tmpGaugeForeground.spriteName = "circle_100_big";
			averageEfficiencyValLabel.color = new Color32(0, 208, 208, 255);
		}
		
		// Dividing by a float keeps the fraction, so 37 gives 0.37 rather than 0.
		tmpGaugeForeground.fillAmount = efficiencyValue/100.0f;
	}
	
	public  void onClickBackBtn(){
		
		// The loading panel is registered and recoverCurrentSwingFromStats is called before
		// DashBoard is requested; resetSwingID is called after the request.
		MemoryScript.GetInstance().SetLoadPanel(loadingPageObject);
		
		NGUIDebug.Log("Reset Back Up");
		MemoryScript.GetInstance().recoverCurrentSwingFromStats();
		MemoryScript.GetInstance().LoadLevel("DashBoard",true,false);

        Plugins.resetSwingID();
	}
	
	public void InitUILabel()
	{
		// Each call pairs one header label with its key in the ClubHeadSpeedStatistics section,
		// passing the label by ref.
		XMLTool.ReadXMLData(ref Label_Swing, "ClubHeadSpeedStatistics", "LabelSwing", "Label_LabelSwing", true);
		XMLTool.ReadXMLData(ref Label_ImpactMph, "ClubHeadSpeedStatistics", "LabelImpactMph", "Label_LabelImpactMph", true);
		XMLTool.ReadXMLData(ref Label_ImpactKmh, "ClubHeadSpeedStatistics", "LabelImpactKmh", "Label_LabelImpactKmh", true);
		XMLTool.ReadXMLData(ref Label_ImpactMs, "ClubHeadSpeedStatistics", "LabelImpactMs", "Label_LabelImpactMs", true);
		XMLTool.ReadXMLData(ref Label_MaxMph, "ClubHeadSpeedStatistics", "LabelMaxMph", "Label_LabelMaxMph", true);
		XMLTool.ReadXMLData(ref Label_MaxKmh, "ClubHeadSpeedStatistics", "LabelMaxKmh", "Label_LabelMaxKmh", true);
		XMLTool.ReadXMLData(ref Label_MaxMs, "ClubHeadSpeedStatistics", "LabelMaxMs", "Label_LabelMaxMs", true);
		XMLTool.ReadXMLData(ref Label_Efficiency, "ClubHeadSpeedStatistics", "LabelEfficiency", "Label_LabelEfficiency", true);
		XMLTool.ReadXMLData(ref Label_ImpactSpeedConsistency, "ClubHeadSpeedStatistics", "LabelImpactSpeedConsistency", "Label_LabelImpactSpeedConsistency", true);
		XMLTool.ReadXMLData(ref Label_MaxSpeedConsistency, "ClubHeadSpeedStatistics", "LabelMaxSpeedConsistency", "Label_LabelMaxSpeedConsistency", true);
		XMLTool.ReadXMLData(ref Label_OverallConsistency, "ClubHeadSpeedStatistics", "LabelOverallConsistency", "Label_LabelOverallConsistency", true);
		XMLTool.ReadXMLData(ref Label_AverageEfficiency, "ClubHeadSpeedStatistics", "LabelAverageEfficiency", "Label_LabelAverageEfficiency", true);
		
	}
	
	/// <summary>
	/// the click event handle of the statistics item
	/// </summary>
	/// <param name='clickSensor'>
	/// Click sensor.
	/// </param>
	public void onClickItem( GameObject clickSensor )
	{
		// The shared screen state works as a one-click lock: a click while LOCK is set is ignored.
		// Every failure path below sets UNLOCK again, while a successful path leaves LOCK set
		// through the scene request.
		if(MemoryScript.GetInstance().GetCurSceenState() == MemoryScript.CurSceenState.LOCK)
			return;
		
		MemoryScript.GetInstance().SetCurSceenState(MemoryScript.CurSceenState.LOCK);
		
		if ( clickSensor )
		{
			StatsItem statsItem = clickSensor.GetComponent<StatsItem>();
			if ( statsItem )	
			{
				MonoBehaviour.print("click speed stats item:"+statsItem.referSwingKey+statsItem.referSwingMode);
				int swingKey = statsItem.referSwingKey;
				// Both the swing record and the line data are fetched with the swing key that
				// InitCreateItem stored on the row.
				string xmlString = Plugins.getSwingRecordWithKey(swingKey);
				string allLinesXML = Plugins.getAllSwingLinesWithKey(swingKey);
				// The line data must hold three '&'-separated parts, in order vectors, club data
				// and global master name; fewer than three parts logs, unlocks and returns, and
				// any parts after the third are ignored.
				string[] xmlStrs = allLinesXML.Split(new char[] { '&' });
				if(xmlStrs.Length < 3 )
				{
					MonoBehaviour.print("Unity:Error,Don't get enough XML String");
					MemoryScript.GetInstance().SetCurSceenState(MemoryScript.CurSceenState.UNLOCK);
					return;
				}
				
				string vectorsXML = xmlStrs[0];
				string clubDataXML = xmlStrs[1];
				string globalMaster = xmlStrs[2];
				
				// All four values are handed to MemoryScript before LoadLevel is called.
				XmlNode tmpSwingRecordNode = XMLTool.ReadXmlNode3(xmlString,"/iTrainer/swingData");
				MemoryScript.GetInstance().setSwingRecordValue(tmpSwingRecordNode);
				MemoryScript.GetInstance().setVectorsData(vectorsXML);
				MemoryScript.GetInstance().setClubDataToSwing(clubDataXML);
				MemoryScript.GetInstance().SaveGlobalMasterName(globalMaster);
				
				MemoryScript.GetInstance().SetLoadPanel(loadingPageObject);
				
				// for lazy load
				Resources.UnloadUnusedAssets();
				
                MemoryScript.GetInstance().currSelectedStatistics = string.Empty;
				
				// Mode 0 counts as a non-challenge swing and is routed by the user's default
				// screen; any other mode value is treated as a challenge and always requests
				// Swing_OK_Line.
				if(statsItem.referSwingMode == 0)
				{
					MemoryScript.GetInstance().isChallenge = false;
					Plugins.setSwingMode(false);
                    string defaultLoadPanel = Plugins.getLocUserDefaultScreen();
					if(defaultLoadPanel.Equals("3DMODE")){
                       MemoryScript.GetInstance().LoadLevel("Swing_OK_Line",true,true);
                    }else if( defaultLoadPanel.Equals("DASHBOARD")){
                       MemoryScript.GetInstance().LoadLevel("DashBoard",true,true);
                    }else {//As default it should be DASHBOARD
                       // A default screen that is neither "3DMODE" nor "DASHBOARD", empty
                       // included, is written back as "DASHBOARD" before DashBoard is requested.
                       Plugins.setLocUserDefaultScreen("DASHBOARD");
                       MemoryScript.GetInstance().LoadLevel("DashBoard",true,true);
                    }
				}
				else
				{
					MemoryScript.GetInstance().isChallenge = true;
					Plugins.setSwingMode(true);
					MemoryScript.GetInstance().LoadLevel("Swing_OK_Line",true,true);
				}

			}else
			{
				MonoBehaviour.print("Unity:Can't get speed item in Click sensor");
				MemoryScript.GetInstance().SetCurSceenState(MemoryScript.CurSceenState.UNLOCK);
			}
		}else
		{
			MonoBehaviour.print("Unity:Can't get click sensor!");	
			MemoryScript.GetInstance().SetCurSceenState(MemoryScript.CurSceenState.UNLOCK);
		}
	}
}
