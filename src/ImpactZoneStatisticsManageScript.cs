/*
 * Builds a table of recent impact-zone swings from an XML string fetched through Plugins,
 * localizes its texts, and lets a tapped row reopen that swing in another scene. Start runs a
 * fixed sequence: it loads the language atlas, shifts German-specific positions on the row
 * template, clones one row per swingID, hides BackgroundBan on even rows, and localizes the column
 * headers. Each row stores its swing key and mode in a StatsItem component. onClickItem reads
 * those back, fetches the swing data by key, stores it in MemoryScript and loads a scene chosen by
 * mode. A LOCK/UNLOCK screen state in MemoryScript blocks repeated taps: Start unlocks it, and
 * onClickItem locks it and unlocks it again only on its failure paths.
 */
using UnityEngine;
using System.Collections.Generic;
using System;
using System.Xml;

public class ImpactZoneStatisticsManageScript : MonoBehaviour
{
	public GameObject targetPanel;
	/// <summary>
	/// Parent of the cloned rows. It must carry a UIGrid, and its own parent carries the
	/// BoxCollider that is disabled for short lists.
	/// </summary>
	public GameObject StatictisTable;
	/// <summary>
	/// Row template that is cloned once per swing. Changes made to it before cloning, as in
	/// i18nDynamicPositionChange, carry into every row.
	/// </summary>
	public GameObject StatisticsItemObject;
	
	public GameObject loadingPageObject;
	/// <summary>
	/// These three value labels are moved 223 units right when the language is German.
	/// </summary>
	public UILabel faceToTargetConsistencyValLabel;
	public UILabel faceToPathConsistencyValLabel;
	public UILabel pathConsistencyValLabel;
	
	public UILabel Label_Swing;
	public UILabel Label_FaceToTarget;
	public UILabel Label_FaceToPath;
	public UILabel Label_Path;
	public UILabel Label_Speed;
	public UILabel Label_FaceToTargetConsistency;
	public UILabel Label_FaceToPathConsistency;
	public UILabel Label_PathConsistency;
	
	/// <summary>
	/// Assigned to the speed label for both German and English, in two different places.
	/// </summary>
	public UIFont englishFont;
	
	public GameObject tableHeaderObj;
	public GameObject centerTableObj;
	public GameObject tableBGObj;
	public GameObject tableBottomObj;
	public UIRoot cameraRoot;
	
	private void Awake ()
	{
		
	}
	
	// Use this for initialization
	
	void Start ()
	{
		
		
		// Atlas resource paths keyed by language code. MemoryScript uses them to swap the
		// ImpactZoneStatsAtlas sprites on targetPanel.
		Dictionary<string,string> atlasName = new Dictionary<string, string> (); 
		atlasName.Add( "en" , "Atlas/Statistics/ImpactZoneStatsAtlas" ); 
		atlasName.Add( "ja" , "Japan_Atlas/Statistics/ImpactZoneStatsAtlas_Japan" ); 
		atlasName.Add( "de" , "German_Atlas/Statistics/ImpactZoneStatsAtlas_German" ); 
		
		MemoryScript.GetInstance().LoadResource4Language( atlasName );
		MemoryScript.GetInstance().updateToInternational( targetPanel , atlasName  , "ImpactZoneStatsAtlas" );
		MemoryScript.GetInstance().SetCurSceenState( MemoryScript.CurSceenState.UNLOCK );
		// Order matters here. The position change edits the template before InitCreateItem clones
		// it, and setBanShowOrHide can only walk rows that already exist.
		i18nDynamicPositionChange();
		InitCreateItem();
		setBanShowOrHide();
		InitUILabel();
	}
	
	void i18nDynamicPositionChange()
	{
		string strLang = PlayerPrefs.GetString("language");
		if("de".Equals(strLang))
		{
			// This edits the template's SpeedLabel, not a clone, so every row created afterwards
			// starts 50 right and 23 up in the English font.
			UILabel speedLabel = StatisticsItemObject.transform.FindChild("SpeedLabel").GetComponent<UILabel>();
			speedLabel.font = englishFont;
			
			Vector3 speedPos = speedLabel.gameObject.transform.localPosition;
			speedPos.x += 50;
			speedPos.y += 23;
			speedLabel.gameObject.transform.localPosition = speedPos;
			
			Vector3 vector3Pos = faceToTargetConsistencyValLabel.transform.localPosition;
			Vector3 vector3Pos2 = faceToPathConsistencyValLabel.transform.localPosition;
			Vector3 vector3Pos3 = pathConsistencyValLabel.transform.localPosition;
			vector3Pos.x += 223;
			vector3Pos2.x += 223;
			vector3Pos3.x += 223;
			faceToTargetConsistencyValLabel.transform.localPosition = vector3Pos;
			faceToPathConsistencyValLabel.transform.localPosition = vector3Pos2;
			pathConsistencyValLabel.transform.localPosition = vector3Pos3;
		}
	}
	
	public void InitCreateItem ()
	{
		// An empty result means there is nothing to show. Returning here leaves the consistency
		// labels with whatever text they already had.
		string recentImpactZoneData = string.Empty;
		
		recentImpactZoneData = Plugins.getRecentImpactZoneData();
		if (string.Empty.Equals (recentImpactZoneData)) {
			print ("Unity:recent impact zone is Empty!");
			return;
		}
		
		// The lists are parallel: index i in each one describes the same swing. The loop indexes
		// every list by swingIDList's position, so each list needs at least as many entries as
		// swingIDList.
		List<string> swingIDList = XMLTool.ReadXmlNode2 (recentImpactZoneData, "/iTrainer/swingRecords/impactZoneBlock/swingID");
		
		List<string> referSwingKeyList = XMLTool.ReadXmlNode2 (recentImpactZoneData, "/iTrainer/swingRecords/impactZoneBlock/swingKey");
		
		List<string> referSwingModeList = XMLTool.ReadXmlNode2 (recentImpactZoneData, "/iTrainer/swingRecords/impactZoneBlock/swingMode");
		
		List<string> faceToTargetList = XMLTool.ReadXmlNode2 (recentImpactZoneData, "/iTrainer/swingRecords/impactZoneBlock/faceToTarget");
		
		List<string> faceToPathList = XMLTool.ReadXmlNode2 (recentImpactZoneData, "/iTrainer/swingRecords/impactZoneBlock/faceToPath");
		
		List<string> pathList = XMLTool.ReadXmlNode2 (recentImpactZoneData, "/iTrainer/swingRecords/impactZoneBlock/path");
		
		List<string> speedList = XMLTool.ReadXmlNode2 (recentImpactZoneData, "/iTrainer/swingRecords/impactZoneBlock/speed");
		
		string faceToTargetConsistencyVal = XMLTool.ReadXmlNodeText (recentImpactZoneData ,
				                                                             "/iTrainer/faceToTargetConsistency");
		string faceToPathConsistencyVal = XMLTool.ReadXmlNodeText (recentImpactZoneData ,
				                                                           "/iTrainer/faceToPathConsistency");
		string pathConsistencyVal = XMLTool.ReadXmlNodeText (recentImpactZoneData ,
				                                                     "/iTrainer/pathConsistency");
		// Only swingIDList is checked for null, and it alone decides the row count.
		if (null == swingIDList) {
			print ("Unity:xml format wrong!!");
			return;
		}
		
		// With fewer than 5 swings, each row's UIDragObject is disabled and the scroll box
		// collider is turned off further down.
		bool isHideMainBG = false;
		if (swingIDList.Count < 5) {
			isHideMainBG = true;
		}
		
		for (int stepIndex = 0; stepIndex < swingIDList.Count; stepIndex++) {
			GameObject obj = (GameObject)GameObject.Instantiate (StatisticsItemObject);
			obj.transform.parent = StatictisTable.transform;
			obj.transform.localPosition = Vector3.zero;
			obj.transform.localScale = Vector3.one;
			// The index is zero-padded, so index 12 yields the name "0012, GameObject".
			obj.name = string.Format("{0:0000}, GameObject" ,stepIndex );
			
			//set swing key and mode;
			StatsItem respectiveObject = obj.GetComponent<StatsItem> ();
			if (respectiveObject) {
				try {
					// A parse or index failure is caught and logged. The row then keeps the
					// StatsItem defaults, and if the key fails, the mode parse is skipped as well.
					respectiveObject.referSwingKey = int.Parse (referSwingKeyList [stepIndex]);
					respectiveObject.referSwingMode = int.Parse (referSwingModeList [stepIndex]);
				} catch (Exception unliedExc) {
					print("Unity:Parse exception in swing key list item:" + unliedExc.Message);
				}
			} else {
				print ("Unity:Can't get impact zone item!");
			}
			
			Transform swingIDLabel = obj.transform.FindChild ("SwingIDLabel");
			if (swingIDLabel) {
				UILabel swingIDLabelText = swingIDLabel.GetComponent<UILabel> ();
				if (swingIDLabelText) {
					swingIDLabelText.text = swingIDList [stepIndex];
				}
			} else {
				print ("Unity:Can't get swing ID object");
			}
			
			Transform faceToTargetLabel = obj.transform.FindChild ("FaceToTargetLabel");
			if (faceToTargetLabel) {
				UILabel faceToTargetLabelText = faceToTargetLabel.GetComponent<UILabel>();
				if (faceToTargetLabelText) {
					faceToTargetLabelText.text = faceToTargetList [stepIndex];
				}
				// The value has the form "number|unit". For example, "3.2| Closed" splits into
				// "3.2" and " Closed", and the leading space must be present for the Closed branch
				// to match. Any other second part selects the Open text, and a value without '|'
				// is shown unchanged.
				string[] strArrayFace = faceToTargetLabelText.text.Split ('|');
				
				if (strArrayFace.Length >= 2) {
					string strLabelFaceToTargetUnit = strArrayFace [1];
					if (" Closed".Equals (strLabelFaceToTargetUnit)) {
						print ("GET!!");
						XMLTool.ReadXMLData(ref faceToTargetLabelText , "ImpactZoneStatistics", 
						                    "LabelFaceToTargetUnit" , "Label_LabelFaceToTargetUnit_Closed", true);
					} else {
						XMLTool.ReadXMLData(ref faceToTargetLabelText , "ImpactZoneStatistics", 
						                    "LabelFaceToTargetUnit" , "Label_LabelFaceToTargetUnit_Open", true);
					}
					// ReadXMLData has just set the label to the localized unit, so prepending the
					// first part produces the number followed by the localized unit.
					faceToTargetLabelText.text = strArrayFace [0] + faceToTargetLabelText.text;
				}

			} else {
				print ("Unity:Can't get face to target object");
			}
			
			Transform faceToPathLabel = obj.transform.FindChild ("FaceToPathLabel");
			if (faceToPathLabel) {
				UILabel faceToPathLabelText = faceToPathLabel.GetComponent<UILabel> ();
				if (faceToPathLabelText) {
					faceToPathLabelText.text = faceToPathList [stepIndex];
				}
				// Same "number|unit" handling as face-to-target, keyed to LabelFaceToPathUnit.
				string[] strArrayFace = faceToPathLabelText.text.Split ('|');
				
				if (strArrayFace.Length >= 2) {
					string strLabelFaceToPathUnit = strArrayFace [1];
					if (" Closed".Equals (strLabelFaceToPathUnit)) {
						print ("GET!!");
						XMLTool.ReadXMLData(ref faceToPathLabelText , "ImpactZoneStatistics", 
						                    "LabelFaceToPathUnit" , "Label_LabelFaceToPathUnit_Closed", true);
					} else {
						XMLTool.ReadXMLData(ref faceToPathLabelText , "ImpactZoneStatistics", 
						                    "LabelFaceToPathUnit" , "Label_LabelFaceToPathUnit_Open", true);
					}
					faceToPathLabelText.text = strArrayFace [0] + faceToPathLabelText.text;
				}

			} else {
				print ("Unity:Can't get face to path object");
			}
			
			Transform pathLabel = obj.transform.FindChild ("PathLabel");
			if (pathLabel) {
				UILabel pathLabelText = pathLabel.GetComponent<UILabel> ();
				if (pathLabelText) {
					pathLabelText.text = pathList [stepIndex];
				}
				string[] strArrayFace = pathLabelText.text.Split ('|');
				
				if (strArrayFace.Length >= 2) {
					string strLabelPathUnit = strArrayFace [1];
					// Only the exact text " In to Out" selects InToOut; every other unit selects
					// the OutToIn text.
					if (" In to Out".Equals (strLabelPathUnit)) {
						print ("GET!!");
						XMLTool.ReadXMLData(ref pathLabelText , "ImpactZoneStatistics", 
						                    "LabelPathUnit" , "Label_LabelPathUnit_InToOut", true);
					} else {
						XMLTool.ReadXMLData(ref pathLabelText , "ImpactZoneStatistics", 
						                    "LabelPathUnit" , "Label_LabelPathUnit_OutToIn", true);
					}
					pathLabelText.text = strArrayFace [0] + pathLabelText.text;
				}
			} else {
				print ("Unity:Can't get path object");
			}
			
			Transform speedLabel = obj.transform.FindChild ("SpeedLabel");
			if (speedLabel) {
				UILabel speedLabelText = speedLabel.GetComponent<UILabel> ();
				
				// English rows get the English font and a further 20-unit upward shift per clone.
				// This is separate from the German shift applied to the template.
				if("en".Equals(PlayerPrefs.GetString("language")))
				{
					speedLabelText.font = englishFont;
					Vector3 speedPos = speedLabelText.gameObject.transform.localPosition;
					speedPos.y += 20;
					speedLabelText.gameObject.transform.localPosition = speedPos;
				}
				
				
				
				string purSpeedVal = speedList[stepIndex];
				// The speed is parsed without a guard. Math.Abs below drops any sign, so a speed
				// of -95 is converted as 95.
				float purSpeedValFloat = float.Parse(purSpeedVal);
				float speedVal = 0f; 
				string speedUnitValString = " mph";
				
				// The suffix follows the user's unit setting: "Metric" gives " kmh" and anything
				// else gives " mph". getValueToLocUnit does the numeric conversion.
				if("Metric".Equals(MemoryScript.GetInstance().M_GetUserUnit()))
				{
					speedUnitValString = " kmh";
				}
				else
				{
					speedUnitValString = " mph";
				}
				speedVal = MemoryScript.GetInstance().getValueToLocUnit(Math.Abs (purSpeedValFloat) , MemoryScript.UnitsType.UNIT_SPEED , false );
				
				if (speedLabelText) {
					// "N0" rounds to whole units with group separators, so 98.6 is shown as "99
					// mph".
					speedLabelText.text = String.Format("{0:N0}", speedVal) + speedUnitValString ;

				}
			} else {
				print ("Unity:Can't get speed object");
			}
			
			if (isHideMainBG) {
				(obj.GetComponent<UIDragObject>() as Behaviour).enabled = false;
			}
			
			// The grid is re-laid out after each added row, not once after the loop.
			UIGrid grid = StatictisTable.GetComponent<UIGrid>() ;
			grid.Reposition();
		}

		int faceToTargetConsistencyValInt = 0;
		int faceToPathConsistencyValInt = 0;
		int pathConsistencyValInt = 0;
		try {
			// A single swing shows 100% for all three values, whatever the XML says. Otherwise the
			// parses run in order, and one that fails leaves itself and every later value at 0.
			// Such a value displays as "0%" in red.
			bool isJustHaveOneSwing = (swingIDList.Count == 1) ? true : false ;

			faceToTargetConsistencyValInt = isJustHaveOneSwing ? 100 : int.Parse(faceToTargetConsistencyVal);
			faceToPathConsistencyValInt = isJustHaveOneSwing ? 100 : int.Parse(faceToPathConsistencyVal);
			pathConsistencyValInt = isJustHaveOneSwing ? 100 : int.Parse(pathConsistencyVal);
			
		} catch (Exception) {
			print("Unity:Exception,");
		}
		faceToTargetConsistencyValLabel.text = faceToTargetConsistencyValInt + "%" ;
		// The threshold is strict: 49 turns red, while 50 keeps the label's existing color.
		if(faceToTargetConsistencyValInt<50)
		{
			faceToTargetConsistencyValLabel.color = Color.red;
		}
		faceToPathConsistencyValLabel.text = faceToPathConsistencyValInt + "%" ;
		if(faceToPathConsistencyValInt<50)
		{
			faceToPathConsistencyValLabel.color = Color.red;
		}
		pathConsistencyValLabel.text = pathConsistencyValInt + "%" ;
		if(pathConsistencyValInt<50)
		{
			pathConsistencyValLabel.color = Color.red;
		}
		 
		if (swingIDList.Count < 5) {
			// The table's parent holds the BoxCollider that drives scrolling. It is turned off for
			// the same fewer-than-5 case as the per-row drag.
			GameObject scrollViewBoxObj = StatictisTable.transform.parent.gameObject;
			scrollViewBoxObj.GetComponent<BoxCollider>().enabled = false;
		}
		
	}
	/// <summary>
	/// Walks every child of the table in order and hides BackgroundBan on indices 0, 2, 4 and so
	/// on. Odd rows keep it, so the rows alternate. A child without that node would make FindChild
	/// return null.
	/// </summary>
	void setBanShowOrHide()
	{
		for (int stepIndex = 0; stepIndex < this.StatictisTable.transform.childCount; stepIndex++) {
			
			if ((stepIndex%2) == 0) {
				this.StatictisTable.transform.GetChild(stepIndex).FindChild ("BackgroundBan").gameObject.SetActive (false);
			}
		}
	}
	/// <summary>
	/// Shows the loading panel, restores the current swing in MemoryScript and loads DashBoard. The
	/// recent swing ID is reset through Plugins only after the load call has been issued.
	/// </summary>
	public void onClickBackBtn ()
	{
		
		MemoryScript.GetInstance().SetLoadPanel( this.loadingPageObject );
		
		NGUIDebug.Log ("Reset Back Up");
		MemoryScript.GetInstance().recoverCurrentSwingFromStats();
		MemoryScript.GetInstance().LoadLevel ("DashBoard", true , false );
		
		//reset recent Swing ID;
		Plugins.resetSwingID ();
	}
	
	/// <summary>
	/// Localizes the fixed header labels from the "ImpactZoneStatistics" section, one key pair per
	/// label, replacing each label's text through the ref parameter.
	/// </summary>
	public void InitUILabel()
	{
		
		XMLTool.ReadXMLData( ref this.Label_Swing , "ImpactZoneStatistics" , 
		                    "LabelSwing" , "Label_LabelSwing" , true );
		
		XMLTool.ReadXMLData( ref this.Label_FaceToTarget , "ImpactZoneStatistics" , 
		                    "LabelFaceToTarget" , "Label_LabelFaceToTarget" , true );
		XMLTool.ReadXMLData( ref this.Label_FaceToPath , "ImpactZoneStatistics" , 
		                    "LabelFaceToPath" , "Label_LabelFaceToPath" , true );
		XMLTool.ReadXMLData( ref this.Label_Path , "ImpactZoneStatistics" , 
		                    "LabelPath" , "Label_LabelPath" , true );
		XMLTool.ReadXMLData( ref this.Label_Speed , "ImpactZoneStatistics" , 
		                    "LabelSpeed" , "Label_LabelSpeed" , true );
		XMLTool.ReadXMLData( ref this.Label_FaceToTargetConsistency , "ImpactZoneStatistics" , 
		                    "LabelFaceToTargetConsistency" , "Label_LabelFaceToTargetConsistency" , true );
		XMLTool.ReadXMLData( ref this.Label_FaceToPathConsistency , "ImpactZoneStatistics" , 
		                    "LabelFaceToPathConsistency" , "Label_LabelFaceToPathConsistency" , true );
		XMLTool.ReadXMLData( ref this.Label_PathConsistency , "ImpactZoneStatistics" , 
		                    "LabelPathConsistency" , "Label_LabelPathConsistency" , true );

	}
	


	

	public void onClickItem (GameObject clickSensor)
	{
		// A second tap while a load is in progress returns here. Success paths leave the state
		// locked and rely on the next scene to unlock it, as Start does for this one.
		if( MemoryScript.GetInstance().GetCurSceenState() == MemoryScript.CurSceenState.LOCK )
		{
			return;
		}
		MemoryScript.GetInstance().SetCurSceenState( MemoryScript.CurSceenState.LOCK );
		
		if (clickSensor) {
			StatsItem curItemState = clickSensor.GetComponent<StatsItem> ();
			if (curItemState) {
				print ("click impact zone stats item:" + curItemState.referSwingKey + curItemState.referSwingMode);
				
				//get data;
				int referSwingKey = curItemState.referSwingKey;
				string singleSwingRawData = Plugins.getSwingRecordWithKey (referSwingKey);
				
				string singleSwingRawDataString = Plugins.getAllSwingLinesWithKey (referSwingKey);
				
				// The reply must hold at least three '&'-separated parts: vectors, swing line data
				// and master name, in that order. Any parts beyond the third are ignored.
				string[] allXMLString = singleSwingRawDataString.Split ('&');
				
				// On too few parts, the state is unlocked before returning so the list stays
				// tappable.
				if (allXMLString.Length < 3) {
					print ("Unity:Error,Don't get enough XML String");
					MemoryScript.GetInstance().SetCurSceenState( MemoryScript.CurSceenState.UNLOCK );
					return;
				}
				
				string vectorsDataString = allXMLString [0];
				string swingLineDataString = allXMLString [1];
				string globalMasterNameString = allXMLString [2];
				
				// The swing record comes from a separate call than the line data above, but both
				// use the same key.
				XmlNode swingXmlNode = XMLTool.ReadXmlNode3 (singleSwingRawData ,
				                                             "/iTrainer/swingData");
				
				//save to globel;
				MemoryScript.GetInstance ().setSwingRecordValue (swingXmlNode);
				MemoryScript.GetInstance ().setVectorsData (vectorsDataString);
				MemoryScript.GetInstance ().setClubDataToSwing (swingLineDataString);
				MemoryScript.GetInstance ().SaveGlobalMasterName (globalMasterNameString);
				MemoryScript.GetInstance().SetLoadPanel( this.loadingPageObject );
				
				// Unused assets are released before the scene load, and the selected-statistics
				// marker is cleared.
				Resources.UnloadUnusedAssets ();
				MemoryScript.GetInstance ().currSelectedStatistics = string.Empty;
				// 0 is practice, otherwise challenge
				if (curItemState.referSwingMode == 0) {
					MemoryScript.GetInstance ().isChallenge = false;
					Plugins.setSwingMode (false);
					
					// The stored default screen picks the scene: "3DMODE" opens Swing_OK_Line and
					// "DASHBOARD" opens DashBoard. Any other value is first saved as "DASHBOARD"
					// and then DashBoard is loaded.
					string getStr = Plugins.getLocUserDefaultScreen ();
					if (getStr.Equals ("3DMODE")) {
						MemoryScript.GetInstance().LoadLevel ("Swing_OK_Line",true ,true );
						
					} else if (getStr.Equals ("DASHBOARD")) {
						MemoryScript.GetInstance().LoadLevel ("DashBoard",true ,true );
					}
					else {
						Plugins.setLocUserDefaultScreen ("DASHBOARD");
						MemoryScript.GetInstance ().LoadLevel ("DashBoard", true, true);
					}
					
				} else {
					// Any nonzero mode is treated as a challenge and always opens Swing_OK_Line.
					MemoryScript.GetInstance ().isChallenge = true;
					Plugins.setSwingMode (true);
					
					MemoryScript.GetInstance ().LoadLevel ("Swing_OK_Line", true, true);
				}
				
			} else {
				print ("Unity:Can't get impact zone item in Click sensor");
				MemoryScript.GetInstance().SetCurSceenState( MemoryScript.CurSceenState.UNLOCK );
			}
		} else {
			print ("Unity:Can't get click sensor!");
			MemoryScript.GetInstance().SetCurSceenState( MemoryScript.CurSceenState.UNLOCK );
		}
		
	}
	
	
}
