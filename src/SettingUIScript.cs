/*
 * Drives the user settings screen. On Start it localizes the panel's sprites through MemoryScript
 * and uses the screen state held there to choose which save, delete and back buttons show. It then
 * loads the portrait and label texts. Saving reads the input labels and switch sprites, sends the
 * values as an XML string to Plugins.updateUser and mirrors them into MemoryScript. Deleting
 * removes the user through Plugins and moves to the login or selection scene. OnBackClick and
 * OnSaveClick share MemoryScript's LOCK/UNLOCK flag: Start sets UNLOCK, and the first handler to
 * run sets LOCK, so later clicks return at once.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using System.Xml;
public class SettingUIScript : MonoBehaviour {
	public GameObject targetPanel;
	
	public GameObject save_buttonObject;
	public GameObject TopSaveButtobObject;
	public GameObject bottomDeleteObject;
	
	public GameObject PanelObject;
	public GameObject RadioPanelObject;
	public GameObject userPortrait;
	
	public GameObject InputNameObject;
	public GameObject InputAgeObject;
	public GameObject InputHeightObject;
	public GameObject InputWeightObject;
	public GameObject InputHandicapObject;
	
	public GameObject HeightUnitGameobject;
	public GameObject WeightUnitGameobject;
	
	public GameObject RBGenderObject;
	public GameObject RBHandObject;
	public GameObject RBUnitObject;
	public GameObject RBBPlayAudioObject;
	public GameObject BackButtonObject;
	public GameObject DeleteDialogObject;
	public GameObject LoadPanel;
	
	public UILabel label_Age;
	public UILabel label_Audio;
	public UILabel label_Gender;
	public UILabel label_Hand;
	public UILabel label_Height;
	public UILabel label_Name;
	public UILabel label_Unit;
	public UILabel label_Weight;
	public UILabel label_Handicap;

	public UIFont JPTestFont;
	public GameObject centerWidgets;
	public UIRoot cameraRoot;
	
	/// <summary>
	/// Language prefab loaded by this class's LoadResource4Language; null stands for English.
	/// updateToInternational passes it to InternationalTool.
	/// </summary>
	private GameObject _CurrentLanguageObject;
	public GameObject CurrentLanguageObject {
		get { return _CurrentLanguageObject; }
		set { _CurrentLanguageObject = value; }
	}
	
	void Awake()
	{
	}
	
	void Start () {
		
		// Maps language codes to the Resources paths of per-language prefabs. Both MemoryScript
		// calls below receive this same map, and the load call runs first.
		System.Collections.Generic.Dictionary<string, string> atlasPathGameobjects = new Dictionary<string, string>();
		atlasPathGameobjects.Add ("en","Atlas/UserSetting/UserSettingView");
		atlasPathGameobjects.Add ("ja","Japan_Atlas/UserSettings/UserSettingView_Japan");
		atlasPathGameobjects.Add ("de","German_Atlas/UserSettings/UserSettingView_German");
		
		// This is MemoryScript's loader, not this class's method of the same name, so Start leaves
		// _CurrentLanguageObject unset.
		MemoryScript.GetInstance().LoadResource4Language(atlasPathGameobjects);
		
		MemoryScript.GetInstance().updateToInternational(targetPanel, atlasPathGameobjects, "UserSettingView");
		int Soft_nfalge = 3;
		MemoryScript.SceenState cur_SceenState = MemoryScript.GetInstance().GetSceenState();
		// InitUISetting switches on the integer value of this enum.
		Soft_nfalge = (int)cur_SceenState;
		NGUIDebug.Log("class[SettingUIScript] func[Start] tmpfalge:"+Soft_nfalge);
		// Unlocking here lets the first back or save click through. Both handlers return early
		// while the state is LOCK.
		MemoryScript.GetInstance().SetCurSceenState(MemoryScript.CurSceenState.UNLOCK);
		
		InitUISetting(Soft_nfalge);
		
		NGUIDebug.Log("Global user key:" + MemoryScript.GetInstance().GetGlobalKey());
		callSetPortrait(MemoryScript.GetInstance().GetGlobalKey());

		InitUILabel();

	}
	
	void Update () {
		// Forces a full collection on every frame whose count is a multiple of 30, e.g. frames 30,
		// 60 and 90.
		if ((Time.frameCount % 30) == 0) 
		{
			System.GC.Collect();
		}
	}
	
	/// <summary>
	/// Load resource of selected language from resource sets given allowed of given language
	/// </summary>
	/// <param name='atlasPathGameobjects'>
	/// Atlas path gameobjects for defined language.
	/// </param>
	public void LoadResource4Language(Dictionary<string, string>atlasPathGameobjects)
	{
		string targetLanguage = PlayerPrefs.GetString("language");
		// An unset language pref reads as an empty string, which matches no case and leaves
		// _CurrentLanguageObject as it was. The map must contain en to continue, and must also
		// contain de or ja when that code is the chosen one.
		if(atlasPathGameobjects == null || !atlasPathGameobjects.ContainsKey("en")) return;
		
		// Only de and ja load a prefab. en sets it back to null, which selects English.
		switch (targetLanguage) {
		case "de":
			_CurrentLanguageObject = Resources.Load(atlasPathGameobjects["de"],typeof(GameObject)) as GameObject;
			break;
		case "ja":
			_CurrentLanguageObject = Resources.Load(atlasPathGameobjects["ja"],typeof(GameObject)) as GameObject;
			break;
		case "en":
			_CurrentLanguageObject = null;
			break;
		}
	}
	
	/// <summary>
	/// Update each element of current UI to current internaitonal language
	/// </summary>
	/// <param name='targetRoot'>
	/// Target root.
	/// </param>
	/// <param name='atlasPathGameobjects'>
	/// Atlas path gameobjects.
	/// </param>
	/// <param name='englishAtlasName'>
	/// English atlas name.
	/// </param>
	public void updateToInternational(GameObject targetRoot,System.Collections.Generic.Dictionary<string, string> atlasPathGameobjects,string englishAtlasName){
		// A new InternationalTool is created on every recursive call.
		InternationalTool myInternationl = new InternationalTool();
		UISprite tempSprite = targetRoot.transform.GetComponent<UISprite>();
		UIImageButton tempImageButton = targetRoot.transform.GetComponent<UIImageButton>();
		
		
		
		// A node with both components is treated only as a sprite.
		if(tempSprite != null)
		{
			myInternationl.toInternationalShow_Test(tempSprite,typeof(UISprite),atlasPathGameobjects,
			                                        englishAtlasName,_CurrentLanguageObject);
		}
		else if(tempImageButton != null) {
			myInternationl.toInternationalShow_Test(tempImageButton,typeof(UIImageButton),atlasPathGameobjects,
			                                        englishAtlasName,_CurrentLanguageObject);
		}
		for(int i = 0; i < targetRoot.transform.childCount; i ++)
		{
			Transform child = targetRoot.transform.GetChild(i);
			updateToInternational(child.gameObject,atlasPathGameobjects,englishAtlasName);
		}

	}
	
	
	/// <summary>
	/// A value outside the three handled states changes no button, so the scene's own active states
	/// remain.
	/// </summary>
	public void InitUISetting(int nfalge){
		switch(nfalge)
		{
	case (int)MemoryScript.SceenState.REGIST_TO_SET:
				OneFlageInit();
			break;
		case (int)MemoryScript.SceenState.ADD_TO_SET:
			TwoFlageInit();
			break;
		case (int)MemoryScript.SceenState.EDITOR_TO_SET:
			ThreeFlageInit();
			break;
		}
	}
	
	private void OneFlageInit()
	{
		// Registration flow: only the bottom save button shows; the top save, delete and back
		// buttons are hidden.
		save_buttonObject.SetActiveRecursively(true);
		TopSaveButtobObject.SetActiveRecursively(false);
		bottomDeleteObject.SetActiveRecursively(false);
		BackButtonObject.SetActiveRecursively(false);
		// null out the string
		InputNameObject.transform.FindChild("Label").GetComponent<UILabel>().text = MemoryScript.GetInstance().SplitEmailForDefName;
		MemoryScript.GetInstance().SplitEmailForDefName = string.Empty;
	}
	private void TwoFlageInit()
	{
		// Adding a user: the top save shows, while the bottom save and delete are hidden. The back
		// button is not touched.
		save_buttonObject.SetActiveRecursively(false);
		TopSaveButtobObject.SetActiveRecursively(true);
		bottomDeleteObject.SetActiveRecursively(false);
	}
	private void ThreeFlageInit()
	{
		// Editing a user: the top save and delete show, and the fields are filled from the stored
		// profile.
		TopSaveButtobObject.SetActiveRecursively(true);
		bottomDeleteObject.SetActiveRecursively(true);
		save_buttonObject.SetActiveRecursively(false);
		SetInterFaceData();
	}
	//===============================================================================================
	// set interface data;
	public void SetInterFaceData()
	{
		// Reads the stored profile strings from MemoryScript, then writes them into the input
		// labels and switch buttons.
		string vstrName = MemoryScript.GetInstance().GetGlobalUserName();
		string vstrAge = MemoryScript.GetInstance().M_GetUserAge();
		string vstrHeight = MemoryScript.GetInstance().M_GetUserHeight();
		string vstrHand = MemoryScript.GetInstance().M_GetUserHand();
		string vstrGender = MemoryScript.GetInstance().M_GetUserGender();
		string vstrWeight = MemoryScript.GetInstance().M_GetUserWeight();
		string vstrUnit = MemoryScript.GetInstance().M_GetUserUnit();
		string vstrHandicap = MemoryScript.GetInstance().M_GetUserHandicap();
		string vstrBPlayAudio = MemoryScript.GetInstance().M_GetUserIsPlayAudio();
		//===============================================================================================
		InputNameObject.GetComponentInChildren<UILabel>().text   = vstrName;
		InputAgeObject.GetComponentInChildren<UILabel>().text    = vstrAge;

		try
		{
			// Stored values are converted by getValueToLocUnit and then formatted with N0, which
			// rounds to an integer with group separators, e.g. 170.4 shows as 170. If the height
			// parse throws, the weight line is skipped as well, and both labels keep their earlier
			// text.
			InputHeightObject.GetComponentInChildren<UILabel>().text = string.Format("{0:N0}",MemoryScript.GetInstance().getValueToLocUnit(float.Parse(vstrHeight),MemoryScript.UnitsType.UNIT_LENGTH, true));
			InputWeightObject.GetComponentInChildren<UILabel>().text = string.Format("{0:N0}",MemoryScript.GetInstance().getValueToLocUnit(float.Parse(vstrWeight),MemoryScript.UnitsType.UNIT_WEIGHT, true));
		}
		catch(Exception e)
		{
			print("Get Exception::"+e.Message);
		}
		InputHandicapObject.GetComponentInChildren<UILabel>().text = vstrHandicap;
		// MemoryScript sets the unit labels to match the selected unit system.
		MemoryScript.GetInstance().setUnitLabel(HeightUnitGameobject, MemoryScript.UnitsType.UNIT_LENGTH, 0);
		MemoryScript.GetInstance().setUnitLabel(WeightUnitGameobject, MemoryScript.UnitsType.UNIT_WEIGHT, 0);
		//===============================================================================================
		ImageSwtich tempImageSwitchGender = RBGenderObject.GetComponent(typeof(ImageSwtich)) as ImageSwtich;
		ImageSwtich tempImageSwitchHand = RBHandObject.GetComponent(typeof(ImageSwtich)) as ImageSwtich;
		ImageSwtich tempImageSwitchUnit = RBUnitObject.GetComponent(typeof(ImageSwtich)) as ImageSwtich;
		ImageSwtich tempImageSwitchAudio = RBBPlayAudioObject.GetComponent(typeof(ImageSwtich)) as ImageSwtich;
		
		
		// Each index is 0 only for the exact first word (Right, Male, Metric, On). Any other
		// string, including an empty one, selects 1.
		int nHand = vstrHand.Equals("Right")?0:1;
		int nGender = vstrGender.Equals("Male")?0:1;
		int nUnit = vstrUnit.Equals("Metric")?0:1;
		int nAudio = vstrBPlayAudio.Equals("On")?0:1;
		
		//===============================================================================
		tempImageSwitchGender.SetCurButton(nGender);
		tempImageSwitchHand.SetCurButton(nHand);
		tempImageSwitchUnit.SetCurButton(nUnit);
		tempImageSwitchAudio.SetCurButton(nAudio);
		
		
		NGUIDebug.Log("class[LoginManagerScript] func[LoginManagerScript] vstrName:" + vstrName);
		NGUIDebug.Log("class[LoginManagerScript] func[LoginManagerScript] vstrAge:" + vstrAge);
		NGUIDebug.Log("class[LoginManagerScript] func[LoginManagerScript] vstrHeight:" + vstrHeight);
		NGUIDebug.Log("class[LoginManagerScript] func[LoginManagerScript] vstrWeight:" + vstrWeight);
		NGUIDebug.Log("class[LoginManagerScript] func[LoginManagerScript] vstrHand:" + vstrHand);
		NGUIDebug.Log("class[LoginManagerScript] func[LoginManagerScript] vstrGender:" + vstrGender);
		NGUIDebug.Log("class[LoginManagerScript] func[LoginManagerScript] vstrUnit:" + vstrUnit);
		NGUIDebug.Log("class[LoginManagerScript] func[LoginManagerScript] vstrBPlayAudio:" + vstrBPlayAudio);
	}
	
	
	// back button to BACK to login;
	public void OnBackClick()
	{
		int Soft_nfalge = 0;
		MemoryScript.SceenState cur_SceenState = MemoryScript.GetInstance().GetSceenState();
		Soft_nfalge = (int)cur_SceenState;
		// A click while the state is LOCK is ignored. Otherwise the lock is taken before the level
		// load, so a second click during the transition returns here.
		if(MemoryScript.GetInstance().GetCurSceenState() == MemoryScript.CurSceenState.LOCK)
		{
			return;
		}
		else
		{
			MemoryScript.GetInstance().SetCurSceenState(MemoryScript.CurSceenState.LOCK);
		}
		// Every state makes the same LoadPreviousLevel(false) call.
		switch(Soft_nfalge)
		{
	case (int)MemoryScript.SceenState.REGIST_TO_SET:
				MemoryScript.GetInstance().LoadPreviousLevel(false);
			break;
		default:
			MemoryScript.GetInstance().LoadPreviousLevel(false);
			break;
		}
		
	}
	//===============================================================================================
	// top and bottom save button click
	public void OnSaveClick(GameObject vobject)
	{
		Debug.Log("On click savebutton in usersetting page");
		// Uses the same lock guard as OnBackClick, so only one of the two handlers gets through
		// per unlock.
		if(MemoryScript.GetInstance().GetCurSceenState() == MemoryScript.CurSceenState.LOCK)
		{
			return;
		}
		else
		{
			MemoryScript.GetInstance().SetCurSceenState(MemoryScript.CurSceenState.LOCK);
		}
		// The button name chosen here decides the next scene. The data is saved first in every
		// case.
		string vobjectname = vobject.name;
		OnBottomSaveClick(vobject);
		MemoryScript.GetInstance().SetLoadPanel(LoadPanel);
		// Save_Button continues to the help scene, and SaveButton goes back with
		// LoadPreviousLevel(true). Any other name saves without navigating, and the lock stays
		// set.
		if(vobjectname == "Save_Button")
		{
			MemoryScript.GetInstance().LoadLevel("HelpScene_Android", true, false);
		}
		if(vobjectname == "SaveButton")
		{
			MemoryScript.GetInstance().LoadPreviousLevel(true);
		}
		
		
	}
	private void OnBottomSaveClick(GameObject vobject)
	{
		//===============================================================================================
		// get the object and store data;
		
		
		String vstr_Age = GetInputObjectLabel(PanelObject, "Input_Age");
		String vstr_Gender;
		String vstr_Height = GetInputObjectLabel(PanelObject, "Input_Height");
		String vstr_Username = GetInputObjectLabel(PanelObject, "Input_Name");
		String vstr_Weight = GetInputObjectLabel(PanelObject, "Input_Weight");
		String vstr_LeftHander;
		String vstr_Unit;
		String vstr_PlayAudio;
		String vstr_Handicap = GetInputObjectLabel(PanelObject, "Input_Handicap");
		//===============================================================================
		// get switchbutton value Gender,Hand,Unit,Audio true=>1;false=>0;
		vstr_Gender      = string.Empty + BoolToInt(GetSwitchButtonValue(RadioPanelObject.transform.FindChild("Gender_Button").gameObject));
		vstr_LeftHander  = string.Empty + BoolToInt(GetSwitchButtonValue(RadioPanelObject.transform.FindChild("Hend_Button").gameObject));
		vstr_Unit        = string.Empty + BoolToInt(GetSwitchButtonValue(RadioPanelObject.transform.FindChild("Unit_Button").gameObject));
		vstr_PlayAudio   = string.Empty + BoolToInt(GetSwitchButtonValue(RadioPanelObject.transform.FindChild("Audio_Button").gameObject));
		
		//===============================================================================================
		// create User and save datainto the database;
		
		string key = string.Empty + 4;
		// The key defaults to the string 4. The global key replaces it when LocalSwitch is on, or
		// when LocalSwitch is off and bGolb_NewState is set.
		if(!MemoryScript.GetInstance().LocalSwitch)
		{
			if(MemoryScript.GetInstance().bGolb_NewState)
			{
				key = MemoryScript.GetInstance().GetGlobalKey();
			}
		}
		else
		{
			key = MemoryScript.GetInstance().GetGlobalKey();
		}

		// Defaults used when parsing fails or a value is out of range.
		int newAge = 30;
		float newHeight = 170f ;
		float newWeight = 70f;
		try
		{
			// If any parse fails, all three values reset to their defaults, even those that
			// already parsed. For example, age 25 with height abc gives 30, 170 and 70.
			newAge = int.Parse(vstr_Age);
			newHeight = float.Parse(vstr_Height);
			newWeight = float.Parse(vstr_Weight);
			// Ranges are inclusive and checked separately: age 0 to 130, height 0 to 250, weight 0
			// to 600. A height of 300 alone becomes 170, while age and weight stay as entered.
			if (newAge < 0 || newAge > 130)
				newAge = 30;
			if(newHeight < 0 || newHeight > 250)
				newHeight = 170f;
			if(newWeight < 0 || newWeight > 600)
				newWeight = 70f;
		}
		catch(Exception e)
		{
			newAge = 30;
			newHeight = 170f;
			newWeight = 70f;
			print("get exception:" + e.Message);;
		}
		
		
		
		// Builds the XML by string concatenation under an iTrainer root, e.g.
		// <iTrainer><key>4</key><userName>…</userName>…</iTrainer>.
		string strTotal = string.Format("<key>{0}</key>",key.Trim());
		strTotal += string.Format("<userName>{0}</userName>",vstr_Username.Trim());
		strTotal += string.Format("<age>{0}</age>",newAge);
		strTotal += string.Format("<gender>{0}</gender>",vstr_Gender);
		// Height and weight are converted from the display unit and rounded with N0 for the XML.
		// MemoryScript below stores the same converted values without rounding.
		strTotal += string.Format("<height>{0}</height>",(string.Format("{0:N0}",MemoryScript.GetInstance().getValueFromLocUnit(newHeight,MemoryScript.UnitsType.UNIT_LENGTH, true))));
		strTotal += string.Format("<weight>{0}</weight>",(string.Format("{0:N0}",MemoryScript.GetInstance().getValueFromLocUnit(newWeight,MemoryScript.UnitsType.UNIT_WEIGHT, true))));
		strTotal += string.Format("<bLeftHander>{0}</bLeftHander>",vstr_LeftHander.Trim());
		strTotal += string.Format("<unit>{0}</unit>",vstr_Unit.Trim());
		strTotal += string.Format("<isPlayAudio>{0}</isPlayAudio>",vstr_PlayAudio.Trim());
		strTotal += string.Format("<handicap>{0}</handicap>",vstr_Handicap.Trim());
		strTotal = "<iTrainer>" + strTotal + "</iTrainer>";
		print("strTotal:" + strTotal);
		Plugins.updateUser(strTotal);
		
		//===============================================================================================
		// convert the numbers to their string values;
		vstr_LeftHander = BoolChangeToString("Hand",vstr_LeftHander);
		vstr_Gender     = BoolChangeToString("Gender",vstr_Gender);
		vstr_Unit       = BoolChangeToString("Unit",vstr_Unit);
		vstr_PlayAudio  = BoolChangeToString("Audio",vstr_PlayAudio);
		//===============================================================================================
		MemoryScript.GetInstance().SaveGlobalUserName(vstr_Username);
		MemoryScript.GetInstance().M_SaveUserAge(newAge + (string.Empty));
		MemoryScript.GetInstance().M_SaveUserHeight((MemoryScript.GetInstance().getValueFromLocUnit(newHeight,MemoryScript.UnitsType.UNIT_LENGTH, true)) + (string.Empty));
		MemoryScript.GetInstance().M_SaveUserHand(vstr_LeftHander);
		MemoryScript.GetInstance().M_SaveUserGender(vstr_Gender);
		MemoryScript.GetInstance().M_SaveUserWeight((MemoryScript.GetInstance().getValueFromLocUnit(newWeight,MemoryScript.UnitsType.UNIT_WEIGHT, true)) + (string.Empty));
		MemoryScript.GetInstance().M_SaveUserUnit(vstr_Unit);
		MemoryScript.GetInstance().M_SaveUserHandicap(vstr_Handicap);
		MemoryScript.GetInstance().M_SaveUserIsPlayAudio(vstr_PlayAudio);
		// IsPlayAudio is true only when the audio switch's sprite read press.
		MemoryScript.GetInstance().IsPlayAudio = "On".Equals(vstr_PlayAudio)?true:false;
	}
	
	/// <summary>
	/// Expects vpan to have a child with the given name, and that child to have a Label child
	/// carrying a UILabel. Returns that label's text.
	/// </summary>
	private string GetInputObjectLabel(GameObject vpan, String vobjectname)
	{
		string LabelString = vpan.transform.FindChild(vobjectname).gameObject.transform.FindChild("Label").gameObject.GetComponent<UILabel>().text;
		return LabelString;
	}
	
	private bool GetSwitchButtonValue(GameObject vObject)
	{
		UISprite tempSprite = vObject.GetComponent<UISprite>();
		string spriteName = tempSprite.spriteName;
		// The decision uses the third underscore-separated part, so a name such as
		// btn_gender_Female yields Female and true. The name needs at least three parts, and an
		// unknown third part gives false.
		string[] nameTexts = spriteName.Split(new char[]{'_'});
		if(nameTexts[2] == "Female")
		{
			return true;
		}
		if(nameTexts[2] == "Male")
		{
			return false;
		}
		if(nameTexts[2] == "Left")
		{
			return true;
		}
		if(nameTexts[2] == "Right")
		{
			return false;
		}
		if(nameTexts[2] == "Metric")
		{
			return false;
		}
		if(nameTexts[2] == "US")
		{
			return true;
		}
		if(nameTexts[2] == "press")
		{
			return true;
		}
		if(nameTexts[2] == "normal")
		{
			return false;
		}
		return false;
	}
	private int BoolToInt(bool vbflage)
	{
		int nResult = vbflage?1:0;
		return nResult;
	}
	public string BoolChangeToString(string vflage, string bstrData)
	{
		// Returns the first word only when the data is exactly "0"; any other data returns the
		// second word. An unknown flag returns an empty string.
		string strResult = string.Empty;
		switch(vflage)
		{
		case "Hand":
			strResult = bstrData.Equals("0")?"Right":"Left";
			break;
		case "Gender":
			strResult = bstrData.Equals("0")?"Male":"Female";
			break;
		case "Unit":
			strResult = bstrData.Equals("0")?"Metric":"US";
			break;
		case "Audio":
			strResult = bstrData.Equals("0")?"Mute":"On";
			break;
		}
		return strResult;
	}
	
	
	
	
	// Image button click event;
	// Call the native function of android 
	public void OnPicClick(GameObject vobject)
	{
		print("class[] func[OnPicClick] This is PicClick");
		
		// Reaches the running Android activity through UnityPlayer.currentActivity and calls its
		// showPortraitChoosing method. This only works in the Android player.
		AndroidJavaClass objClass=new AndroidJavaClass("com.unity3d.player.UnityPlayer");
		AndroidJavaObject obj=objClass.GetStatic<AndroidJavaObject>("currentActivity");
		
		obj.Call("showPortraitChoosing");
	}
	//===============================================================================================
	// Function to JumpToEmptyScene
	public void JumpToEmptyScene()
	{
		Application.LoadLevel("EmptyScene");
	}
	//===============================================================================================
	//delete user from local db3 and remove the user's info from App_Prefs
	public void OnDeleteUser()
	{
		String Result;
		String userInfo = Plugins.getCurrUserInfo();
		try 
		{
			XmlDocument doc = new XmlDocument();
			doc.LoadXml(userInfo);
			
			XmlNodeList nodeList;
			// Plugins returns the current user as XML. The first key element holds the integer id
			// that is passed to deleteUser.
			int key = int.Parse(doc.GetElementsByTagName("key")[0].InnerText);
			Plugins.deleteUser(key);
			// after deleting the user, update the stored email preference of the online user;
			string vstremail = MemoryScript.GetInstance().GetGlobalEmail();
			//delete the emailkey
			Result = Plugins.getAllLocUsers();
			// The same XmlDocument is reloaded with the remaining users, and their count decides
			// the next scene.
			doc.LoadXml(Result);
			nodeList	= doc.GetElementsByTagName("user");
			
			// With no users left, the scene state is set to login, the login level is loaded and
			// the history is cleared after the load starts.
			if(nodeList.Count < 1)
			{			
				MemoryScript.SceenState vstate = MemoryScript.SceenState.SELECT_TO_LOGIN;
				MemoryScript.GetInstance().SetSceenState(vstate);
				MemoryScript.GetInstance().LoadLevel("UserLogin",false,false);
				MemoryScript.GetInstance().ClearAllHistories();
				
				
				
			}
			else
			{
				// Checks the PlayerPrefs keys UserEmail_1 up to UserEmail_n, where n is the
				// remaining user count. With two users left it checks UserEmail_1 and UserEmail_2
				// and deletes any that hold the global email.
				for (int i = 1; i < nodeList.Count + 1; i ++) {
					string tmpFindKey = "UserEmail_" + i;
					if(PlayerPrefs.HasKey(tmpFindKey))
					{

						string tmpFoundValue = PlayerPrefs.GetString(tmpFindKey);
						if(tmpFoundValue.Equals(vstremail))
						{
							PlayerPrefs.DeleteKey(tmpFindKey);
						}
					}
				}
				MemoryScript.SceenState vstate = MemoryScript.SceenState.DELETEUSER_TO_SELECTION;
				MemoryScript.GetInstance().SetSceenState(vstate);
				MemoryScript.GetInstance().LoadLevel("UserSelection",false,false);
				MemoryScript.GetInstance().ClearAllHistories();
			}
			
		}catch (XmlException e) {
			// Parse and plugin errors are only logged, and the method then continues.
			NGUIDebug.Log(e.Message);
		}
		catch (Exception e) {
			NGUIDebug.Log(e.Message);
		}
		// Runs after both success and failure; its lock check decides whether it loads the
		// previous level.
		OnBackClick();
		
		
	}
	//=========================================================================================
	// add a funciton to set portrait;
	public void callSetPortrait(string portraitName)
	{
		UITexture tempTexture = userPortrait.GetComponent<UITexture>();
		// The 262×240 size is only a starting point, because LoadImage resizes the texture to the
		// decoded image.
		Texture2D headImage = new Texture2D(262, 240, TextureFormat.ARGB32, false, false);
		byte[] imagebyte = null;
		AndroidJavaClass objClass=new AndroidJavaClass("com.unity3d.player.UnityPlayer");
		AndroidJavaObject obj=objClass.GetStatic<AndroidJavaObject>("currentActivity");
		// The activity returns the portrait as Base64 text. A null or empty value returns before
		// the texture is touched.
		string value=obj.Call<String>("getCurUserPortrait");
		
		if (value==null || value.Equals(string.Empty))
		{
			print("None portrait found!!");
			return;
		}
		imagebyte = Convert.FromBase64String(value);
		print("Found portrait , after convert!!");
		headImage.LoadImage(imagebyte);
		// The decoded image replaces the main texture on the portrait's material.
		tempTexture.material.mainTexture = headImage;
	}
	
	
	public void ShowDeleteDialog(GameObject vobject)
	{

		NGUIDebug.Log("DELETE USER");
		DeleteDialogManagement tempDialog = DeleteDialogObject.GetComponent<DeleteDialogManagement>();
		// The dialog mode and content text are set before InitDialog is called.
		tempDialog.curState = DeleteDialogManagement.CurDialogState.MODEL_1;
		XMLTool.ReadXMLData(ref tempDialog.label_content, "DeleteDialog", "content", "label_content", true);
		tempDialog.InitDialog();
	}
	
	
	public void ShowTipDialog(GameObject vobject)
	{
		DeleteDialogManagement tempDialog = DeleteDialogObject.GetComponent<DeleteDialogManagement>();
		tempDialog.curState = DeleteDialogManagement.CurDialogState.MODEL_3;
		// Stores the pressed object, this GameObject and the OnSaveClick name on the dialog as its
		// target and receiver.
		tempDialog.OP_TipsParObject = vobject;
		tempDialog.OP_TipsEvenReceiveObject = this.gameObject;
		tempDialog.OP_TipsEvenReceiveFuncName = "OnSaveClick";
		XMLTool.ReadXMLData(ref tempDialog.label_TipContext, "DeleteDialog", "TipContext", "label_TipContext_Savedsuccess", true);
		tempDialog.InitDialog();
	}

	public void InitUILabel()
	{
		// Each label gets its text from the UserSetting section of the XML, looked up by element
		// name and key.
		XMLTool.ReadXMLData(ref label_Name, "UserSetting", "Label_Name", "label_Label_Name", true);
		XMLTool.ReadXMLData(ref label_Age, "UserSetting", "Label_Age", "label_Label_Age", true);
		XMLTool.ReadXMLData(ref label_Height, "UserSetting", "Label_Height", "label_Label_Height", true);
		XMLTool.ReadXMLData(ref label_Weight, "UserSetting", "Label_Weight", "label_Label_Weight", true);
		XMLTool.ReadXMLData(ref label_Handicap, "UserSetting", "Label_Handicap", "label_Label_Handicap", true);
		XMLTool.ReadXMLData(ref label_Gender, "UserSetting", "Label_Gender", "label_Label_Gender", true);
		XMLTool.ReadXMLData(ref label_Hand, "UserSetting", "Label_Hand", "label_Label_Hand", true);
		XMLTool.ReadXMLData(ref label_Unit, "UserSetting", "Label_Unit", "label_Label_Unit", true);
		XMLTool.ReadXMLData(ref label_Audio, "UserSetting", "Label_Audio", "label_Label_Audio", true);

	}
	public void testFunction()
	{

		// Runs the same lookups with JPTestFont passed in; the handicap label is not included.
		XMLTool.ReadXMLData4Test(ref label_Name, "UserSetting", "Label_Name", "label_Label_Name", true, JPTestFont, true);
		XMLTool.ReadXMLData4Test(ref label_Age, "UserSetting", "Label_Age", "label_Label_Age", true, JPTestFont, true);
		XMLTool.ReadXMLData4Test(ref label_Height, "UserSetting", "Label_Height", "label_Label_Height", true, JPTestFont, true);
		XMLTool.ReadXMLData4Test(ref label_Weight, "UserSetting", "Label_Weight", "label_Label_Weight", true, JPTestFont, true);
		XMLTool.ReadXMLData4Test(ref label_Gender, "UserSetting", "Label_Gender", "label_Label_Gender", true, JPTestFont, true);
		XMLTool.ReadXMLData4Test(ref label_Hand, "UserSetting", "Label_Hand", "label_Label_Hand", true, JPTestFont, true);
		XMLTool.ReadXMLData4Test(ref label_Unit, "UserSetting", "Label_Unit", "label_Label_Unit", true, JPTestFont, true);
		XMLTool.ReadXMLData4Test(ref label_Audio, "UserSetting", "Label_Audio", "label_Label_Audio", true, JPTestFont, true);



	}

}
