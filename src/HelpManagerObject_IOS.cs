/*
 * Drives the help screen. On Start it frees unused assets, hands language-keyed atlas paths to
 * MemoryScript, swaps the five page textures per language, builds the page dots, reads label text,
 * opens the connect view and shows or hides the logo from a stored preference. Each frame, Update
 * reads the scrolling panel's x position and lights the dot whose band it falls in. Every three
 * seconds an info label is rebuilt from version, battery, user, club set and firmware, each read
 * through Plugins or MemoryScript with "N/A" fallbacks. Click handlers switch between the connect
 * and logo views, load the main scene or open a web page.
 */
using UnityEngine;
using System;
using System.Collections.Generic;


public class HelpManagerObject_IOS : MonoBehaviour {

	public GameObject englishAtlas;
	public GameObject japanAtlas;
	public UILabel label_bottomTitle;
	public UILabel label_Logo;

	public GameObject targetPanel;
	public GameObject dot_dark;
	public GameObject dot_bright;
	public GameObject hangDotObject;

	public UIFont JPTestFont;

	public Material[] ArryMaterial;
	public UITexture Sprite_SubMainObject;
	public GameObject SubGridObject;

	public Material JpLogoMaterial;
	public Material EnLogoMaterial;

	public UITexture page1Texture;
	public UITexture page2Texture;
	public UITexture page3Texture;
	public UITexture page4Texture;
	public UITexture page5Texture;

	public GameObject logoObject;

	/// <summary>
	/// Refreshed every frame by RTCheckPoint; nothing else reads it.
	/// </summary>
	private Vector3 curLocalPos = Vector3.zero;

	public Vector2 InfoPanelSize = Vector2.zero;

	public UILabel infomationLabel;

	public GameObject howToTabObj;
	public GameObject subGridObj;
	public UIPanel subPanelObj;
	public GameObject subPanelObejct;
	public GameObject mBgObj;
	public GameObject subLogoObject;

	public UIRoot cameraRoot;

	void Awake(){
	}

	// Use this for initialization
	void Start () {
		print("test: Enter help page");
		Resources.UnloadUnusedAssets();
		System.GC.Collect();
		// Keys are the language codes "en", "ja" and "de"; the same dictionary goes to both
		// MemoryScript calls below, so a language added here reaches both.
		Dictionary<string , string > _hashPath = new Dictionary<string, string> ();
		_hashPath.Add ("en", "Atlas/Help/HelpAtlas");
		_hashPath.Add ("ja", "Japan_Atlas/Help/HelpAtlas_Japan");
		_hashPath.Add("de", "German_Atlas/Help/HelpAtlas_German");
		//get international code.
		MemoryScript.GetInstance ().LoadResource4Language (_hashPath);
		//update sprite internationally.
		MemoryScript.GetInstance ().updateToInternational (targetPanel, _hashPath, "HelpAtlas");
		print("test: After load international assets");
		// DotCopy must run before any dot lookup, because SetBrightDot and SetAllDotDark find
		// "dot-0" to "dot-5" by name; Unity calls Update only after Start, so RTCheckPoint finds
		// them ready.
		DotCopy();
		InitUILabel();
		ChangePanelAndBackGround(false);
		// SetDefPlist has to run first: GetDefPlist treats an empty value as true, so on a first
		// run the logo would otherwise show instead of staying hidden.
		SetDefPlist();
		SwitchLogo (GetDefPlist ());
		setInitPicture ();
		print("test: After init screen widgets");
		// The first call comes at once, then one every 3 seconds; the method is found by its name
		// string, so renaming GetInfomation stops the refresh with no compile error.
		InvokeRepeating("GetInfomation", 0, 3f);
		print("test: After repeating get information!");
	}
	
	void Update(){
		RTCheckPoint();
	}

	/// <summary>
	/// Builds five language-keyed material paths, page numbers starting at 1: for i = 0 English
	/// gets "Atlas/Help/IOS/Page_1_Material" and Japanese "Page1_Material_Japan"; list index i
	/// feeds page(i+1)Texture.
	/// </summary>
	private void setInitPicture(){
		List<Dictionary<string , string>> _arryPath = new List<Dictionary<string, string>> ();
		for (int i = 0; i < 5 ; i++) {
			Dictionary<string , string > _hashPath = new Dictionary<string, string> ();
			
			string picPath = string.Empty;
			picPath = string.Format("Atlas/Help/IOS/Page_{0}_Material" , i + 1);
			_hashPath.Add ("en", picPath);
			picPath = string.Format("Japan_Material/Help_Material/IOS/Page{0}_Material_Japan" , i + 1);
			_hashPath.Add ("ja", picPath);
			picPath = string.Format("German_Material/Help_Material/IOS/Page{0}_Material_German" , i + 1);
			_hashPath.Add ("de", picPath);
			// Insert at index i on a list that already holds i entries just appends, so list order
			// matches page order.
			_arryPath.Insert(i,_hashPath);
		}
		InternationalTool inTool = new InternationalTool ();
		inTool.toInternationalShow_withMaterialPath (page1Texture,_arryPath[0]);
		inTool.toInternationalShow_withMaterialPath (page2Texture,_arryPath[1]);
		inTool.toInternationalShow_withMaterialPath (page3Texture,_arryPath[2]);
		inTool.toInternationalShow_withMaterialPath (page4Texture,_arryPath[3]);
		inTool.toInternationalShow_withMaterialPath (page5Texture,_arryPath[4]);
	}
	
	//国际化所有ugui所需要的资源，资源的名字相同，规定资源命名规则(为：English_ ,Japan_ ,German_ + Atlasname(或MaterialName))
	public void updateToInternational(GameObject targetRoot,Dictionary<string , string > atlasPathGameobjects,string englishAtlasName){
		InternationalTool localTool = new InternationalTool();
		
		// Atlas
		UISprite _sprite = targetRoot.transform.GetComponent<UISprite>();
		UIImageButton _imageButtonAtlas = targetRoot.transform.GetComponent<UIImageButton>();
		if (_sprite != null)
		{
			localTool.toInternationalShow(_sprite , typeof(UISprite) , atlasPathGameobjects , englishAtlasName);
		}
		else if(_imageButtonAtlas != null)
		{
			localTool.toInternationalShow(_imageButtonAtlas , typeof(UIImageButton) , atlasPathGameobjects , englishAtlasName);
		}
		
		
		for(int i=0;i<targetRoot.transform.childCount;i++){
			Transform _transform = targetRoot.transform.GetChild(i);
			updateToInternational(_transform.gameObject , atlasPathGameobjects , englishAtlasName);
		}
	}

	/// <summary>
	/// Makes six dots under hangDotObject: a large bright "dot-0" at 24x25 and five small dark
	/// "dot-1" to "dot-5" at 10x10; UIGrid.Reposition then lays out the children, replacing the
	/// positions set here.
	/// </summary>
	public void DotCopy(){
		//复制并且放置第一个bright-dot
		GameObject _newbrightdot = (GameObject)UnityEngine.Object.Instantiate(dot_bright);
		_newbrightdot.transform.parent = hangDotObject.transform;
		_newbrightdot.transform.localPosition = new Vector3(0, 0 ,-1);
		_newbrightdot.transform.localScale = new Vector3(24, 25, 0);
		_newbrightdot.name = "dot-0";
		//复制并放置剩下的五个dark-dot
		for (int i = 1; i <= 5; i ++ ) {
			GameObject _newdarkdot = (GameObject)UnityEngine.Object.Instantiate(dot_dark);
			_newdarkdot.transform.parent = hangDotObject.transform;
			_newdarkdot.transform.position = new Vector3(0, 0 ,-1);
			_newdarkdot.transform.localScale = new Vector3(10, 10, 0);
			_newdarkdot.name = "dot-" + i;
		}
			
		//重新排位置
		UIGrid _dotGrid = hangDotObject.GetComponent<UIGrid>();
		_dotGrid.Reposition();

	}
	//两个亮暗分离两个函数，加如果要减少dot个数，到时候调用
	public void SetBrightDot(string dotName){
		SetAllDotDark();
		GameObject _brightdot = hangDotObject.transform.FindChild(dotName).gameObject;
		_brightdot.GetComponent<UISprite>().spriteName = "help-dot-bright";
		_brightdot.transform.localScale = new Vector3(24, 25, 0);
	}
	
	public void SetAllDotDark(){
		// The bound of 6 must match the count built in DotCopy.
		for (int i = 0; i < 6; i++){
			GameObject _darkdot = hangDotObject.transform.FindChild("dot-" + i).gameObject;
			_darkdot.GetComponent<UISprite>().spriteName = "help-dot-dark";
			_darkdot.transform.localScale = new Vector3(10, 10, 0);
		}
	}
	public void OnBackClick()
	{
		MemoryScript.GetInstance().LoadLevel("Main" , false , false);
	}
	
	/// <summary>
	/// Maps the panel's x offset to a page: for example x = -600 lies in (-1000, -450) and lights
	/// dot-1. Values in the gaps, such as -300, change nothing, so the last lit dot stays on; dot-5
	/// is never selected by these bands.
	/// </summary>
	public void RTCheckPoint(){
		curLocalPos = subPanelObejct.transform.localPosition;
		if (curLocalPos.x <= 1 && curLocalPos.x > -200) {
			SetBrightDot("dot-0");
		}
		if (curLocalPos.x < -450 && curLocalPos.x >  -1000) {
			SetBrightDot("dot-1");
		}
		if (curLocalPos.x < -1400 && curLocalPos.x >  -1900) {
			SetBrightDot("dot-2");
		}
		if (curLocalPos.x < -2250 && curLocalPos.x >  -2800) {
			SetBrightDot("dot-3");
		}
		if (curLocalPos.x < -3200 && curLocalPos.x >  -3700) {
			SetBrightDot("dot-4");
		}
	}
	//点击购买按钮
	public void OnBuyClick(GameObject vobject)
	{
		Application.OpenURL("http://www.sportsvendor.example/");
	}
	/// <summary>
	/// Fills both tab labels by reference from the "HelpScene" XML entries.
	/// </summary>
	public void InitUILabel()
	{
		XMLTool.ReadXMLData(ref label_bottomTitle ,"HelpScene" , "HowToConnect" , "label_HowToConnect" , true);
		XMLTool.ReadXMLData(ref label_Logo ,"HelpScene" , "Logo_Tab" , "label_Logo_Tab" , true);
	}
	/// <summary>
	/// The chosen tab's label gets the tint (171, 249, 250) and the other turns white; OnLogoClick
	/// swaps them the other way.
	/// </summary>
	public void OnHTCClick(GameObject vobject)
	{
		label_bottomTitle.color = new Color32(171, 249, 250, 255);
		label_Logo.color = new Color32(255, 255, 255, 255);
		ChangePanelAndBackGround(false);
	}
	public void OnLogoClick(GameObject vobject)
	{
		label_bottomTitle.color = new Color32(255, 255, 255, 255);
		label_Logo.color = new Color32(171, 249, 250, 255);
		ChangePanelAndBackGround(true);
	}
	public void OnWebClick(GameObject vobject)
	{
		Application.OpenURL("http://www.devstudio.example/");
	}
	

	/// <summary>
	/// ArryMaterial needs at least two entries: index 1 is the logo view's background, which hides
	/// the page grid and dots, and index 0 the connect view's.
	/// </summary>
	private void ChangePanelAndBackGround(bool isChange){
		if(isChange){
			Sprite_SubMainObject.material = ArryMaterial[1];
		SubGridObject.SetActive(false);
		hangDotObject.SetActive(false);
		subLogoObject.SetActive(true);
		}else{
			Sprite_SubMainObject.material = ArryMaterial[0];
		SubGridObject.SetActive(true);
		hangDotObject.SetActive(true);
		subLogoObject.SetActive(false);
		}
	}

	public void SwitchLogo(bool isOpen){
		if (isOpen) {
			logoObject.SetActive(true);
		}else{
			logoObject.SetActive(false);
		}
	}

	/// <summary>
	/// PlayerPrefs.GetString returns an empty string for a missing key, so this writes "false" only
	/// the first time.
	/// </summary>
	public void SetDefPlist(){
		//readfromUserdefaults	
		string state = PlayerPrefs.GetString ("ShowLogo");
		if(state.Equals (string.Empty)){
			PlayerPrefs.SetString ("ShowLogo", "false");
			PlayerPrefs.Save ();
		}
	}

	/// <summary>
	/// Any stored value other than exactly "false" counts as true.
	/// </summary>
	public bool GetDefPlist(){
		string state = PlayerPrefs.GetString ("ShowLogo");
		
		if(state.Equals ("false")){
			return false;
		}else{
			return true;
		}
	}
	
	/// <summary>
	/// Empty when no language has been stored.
	/// </summary>
	public string GetCurLanguage(){
		return PlayerPrefs.GetString ("language");
	}

	/// <summary>
	/// Produces five newline-ended lines, e.g. "Version: …\nBattery: …%\nUser: …\n"; correctString
	/// turns a null from a source into an empty field so the concatenation still works.
	/// </summary>
	private string GetTheInfomation(){
		string returnData = string.Empty;
		string BatterystringVersion = string.Empty;
		string UserstringVersion = string.Empty;
		string ClubSetstringVersion = string.Empty;
		string AppStringVersion = string.Empty;
		string FirmwareData = string.Empty;
		
		AppStringVersion = "Version: " + correctString(GetCurrentAppVersion()) + "\n";
		print ("curVersion:" + AppStringVersion);
		BatterystringVersion = "Battery: " + correctString(GetCurrentBattery()) + "%\n";
		print ("curBattery:" + BatterystringVersion);
		UserstringVersion = "User: " + correctString(GetCurrentUser()) + "\n";
		print ("curUser:" + UserstringVersion);
		ClubSetstringVersion = "Club Set: " + correctString(GetCurrentSetName()) + "\n";
		print ("curSet:" + ClubSetstringVersion);
		FirmwareData = "Firmware: " + correctString(GetCurrentFrimware()) + "\n";
		print ("curFirmware:" + FirmwareData);
		returnData += AppStringVersion + BatterystringVersion + UserstringVersion + ClubSetstringVersion + FirmwareData;
		print ("returnData:" + returnData);
		return returnData;
	}
	
	/// <summary>
	/// Returns "N/A" without a connection or when the percentage text is empty; otherwise the
	/// MemoryScript value as text.
	/// </summary>
	private string GetCurrentBattery(){
		string BatteryKey = "N/A";
		string curValue = "78";
		
		bool result = Plugins.checkConnection ();
		if (result) {
			curValue = MemoryScript.GetInstance().GetBatteryPercentage().ToString();
			if(curValue.Equals(string.Empty)){
				return BatteryKey;
			}
		}else{
			return BatteryKey;
		}
		
		return curValue;
	}
	
	/// <summary>
	/// An empty user name becomes "N/A".
	/// </summary>
	private string GetCurrentUser(){
		string UserKey = "N/A";
		string curValue = "AAAA";
		curValue = MemoryScript.GetInstance ().GetGlobalUserName();
		
		if (curValue.Equals (string.Empty)) {
			return UserKey;
		}
		return curValue;
	}
	
	/// <summary>
	/// Returns the raw set key, or "N/A" when it is empty.
	/// </summary>
	private string GetCurrentSet(){
		string SetKey = "N/A";
		string curValue = "22";
		
		curValue = MemoryScript.GetInstance().M_GetUserCurSetKey();
		if (curValue.Equals (string.Empty)) {
			return SetKey;
		}
		return curValue;
	}

	/// <summary>
	/// Invoked by name from Start's InvokeRepeating.
	/// </summary>
	private void GetInfomation(){
		infomationLabel.text = GetTheInfomation ();
	}

	/// <summary>
	/// Turns the user's current set key into its display name: parses the key, fetches the club-set
	/// XML from Plugins, reads the "length" attribute and the parallel key and name lists, and
	/// returns the name at the first matching key. Example: key "3", length 2, keys ["1","3"],
	/// names ["A","B"] gives "B". Any parse failure or short list is caught and gives "N/A", as
	/// does no match.
	/// </summary>
	public string GetCurrentSetName(){
		string curSet = "22";
		
		curSet = MemoryScript.GetInstance().M_GetUserCurSetKey();
		if (	curSet == null) {
			return "N/A";
		}
		try{
			int curSetNum = int.Parse(curSet);
			string _curuserset = Plugins.getAllClubsetsWithLocUser ();
			if (_curuserset == string.Empty) {
				return "N/A";
			}
			// The loop trusts this attribute; when either node list holds fewer entries, the index
			// throws and the catch returns "N/A".
			int _setLength = int.Parse(XMLTool.ReadAttributeText(_curuserset , "/iTrainer/clubsets","length"));
			List<string> _keys = XMLTool.ReadXmlNode2(_curuserset, "/iTrainer/clubsets/clubset/key");
			List<string> _names = XMLTool.ReadXmlNode2(_curuserset, "/iTrainer/clubsets/clubset/name");
			for(int i = 0; i < _setLength ; i++){
				if(curSetNum == int.Parse(_keys[i])){
					curSet = _names[i];
					return curSet;
				}
			}
			
		}catch(Exception e){
			print("Exception: GetCurrentSetName()" + e.Message);
			return "N/A";
		}
		
		return "N/A";
	}
	
	public string GetCurrentAppVersion(){
		string appversion = "x.x.xx";		
		appversion = Plugins.GetCurAppVer ();
		
		return appversion;
	}
	/// <summary>
	/// Firmware is only queried when the connection check passes; otherwise "N/A".
	/// </summary>
	public string GetCurrentFrimware(){
		string firmware = "xxx.xx.xxxx";
		bool isConn = Plugins.checkConnection ();
		if (isConn) {
			firmware = Plugins.GetCurAppFirmware();
		} else {
			firmware = "N/A";
		}
		
		return firmware;
	}

	
	/// <summary>
	/// Null and empty both give an empty string; any other text is returned unchanged.
	/// </summary>
	public string correctString(string source){
		if (source == null || string.Empty.Equals (source)) {
			return string.Empty;
		}
		
		return source;
	}


}
