/*
 * Runs a Unity login screen. On start it copies bundled XML files out of the Android package into
 * persistent storage and loads the config. It then shows one of four things: a language chooser on
 * first run, the register tab, the login tab, or an automatic login from remembered credentials.
 * Login and registration read NGUI labels, validate the input, pass escaped XML to the native
 * Plugins layer and branch on its integer result codes; on success they save user data into
 * MemoryScript and PlayerPrefs and load the next scene. MemoryScript's CurSceenState works as a
 * LOCK/UNLOCK guard, so a second login or register tap is ignored until the first returns, and
 * each return path sets it back to UNLOCK. The PlayerPrefs keys "IsOnceTime" and "language" keep
 * the first-run state and the chosen language across launches.
 */
using UnityEngine;
using System.Collections;
using System;
using System.Xml;
using System.Collections.Generic;
using System.IO;
public class LoginManagerScript : MonoBehaviour {
	
	/// <summary>
	/// Root of the UI tree whose sprites and image buttons get swapped to the atlas of the current
	/// language, both in Start and after a language is chosen.
	/// </summary>
	public GameObject targetPanel;
	
	/// <summary>
	/// Holds the email between OnLoginUser/OnRegistUser and the result handlers; each handler
	/// empties it again before returning, whether the result is success or failure.
	/// </summary>
	private string m_strEmail;

	private string m_strPassword;

	private GameObject tmpGameObject;

    /// <summary>
    /// Set to the register form while a registration is pending; each result path sets it back to
    /// null.
    /// </summary>
    private GameObject tmpRegistObject;

	/// <summary>
	/// Read by RegistResult to choose between registering and only clearing state; every exit of
	/// RegistResult and RegistResultLocal sets it back to true.
	/// </summary>
	private bool bNet = true;
	
	/// <summary>
	/// LoginResult sets this to false on failure codes and always restores it to true at the end,
	/// so each login attempt starts by assuming success.
	/// </summary>
	private bool bNetLogin = true;
	
	private bool ctrlButton;
	
	private bool bNetConnectFlage;
	
	private bool bIsNetFlageChange;
	
	private bool bNetCurState;
	
	public GameObject LabelNetStateObject;
	
	public Material GreenColorMaterial;
	
	/// <summary>
	/// Not assigned in the inspector: Start takes it from the renderer of LabelNetStateObject.
	/// </summary>
	private Material RedColorMaterial;
	
	public GameObject vloginObject;
	
	public GameObject vregisterObject;
	
	public GameObject BackButtonObject;
	
	public UILabel RegistErrorLabel;
	
	public UILabel LoginErrorLabel;
	
	public GameObject LoginSprite;
	
	public GameObject RegistSprite;
	
	public GameObject LineSprite;
	
	public GameObject titleObject;
	
	// DEMO
	public GameObject LabelUserName;
	
	public GameObject LabelUserPassword;
	
	public GameObject LoadPanel;
	
	private bool bCanAutoLogin = true;
	
	/// <summary>
	/// True while the password label shows asterisks filled in by auto-login; OnLoginUser then
	/// sends strTruePassword instead of the masked label text.
	/// </summary>
	private bool isChangePassword = false;
	
	/// <summary>
	/// Real remembered password behind the asterisks that ChangePassword puts in the label.
	/// </summary>
	private string strTruePassword = string.Empty;
	
	public GameObject AutoLoginButtonObject;
	
	
	//设置
	private string LabelBackup_password ;

	/// <summary>
	/// Together with LabelBackup_password, holds the register password labels' texts as captured by
	/// BackUpPassWord in initScreen, so ReSetPassWord can restore them after a mismatch.
	/// </summary>
	private string LabelBackup_passwordAgain ;
	
	/// <summary>
	/// Validator created in Start; OnRegistUser calls checkFormField with mode 0 for the email and
	/// mode 1 for the password.
	/// </summary>
	CheckFormTool checkRegexTool;
	
	// 国际化label
	public List<UILabel> International_Label;
	
	/// <summary>
	/// Container of the language list; its UILabel and LanguageItemChoose children are paired by
	/// index in CancelAllLanguageClick and SetInitLanguageItem.
	/// </summary>
	public GameObject LanguageObject;
	
	public UIRoot cameraRoot;
	
	/// <summary>
	/// Prefab of the current language's atlas; LoadResource4Language sets it, and
	/// updateToInternational passes it on to InternationalTool.
	/// </summary>
	public GameObject CurrentLanguageObject {
		get {
			return _CurrentLanguageObject;
		}
		set {
			_CurrentLanguageObject = value;
		}
	}
	
	private GameObject _CurrentLanguageObject;
		
	/// <summary>
	/// Shown by ChooseLanguage when the picked language is not authorized in Language.xml.
	/// </summary>
	public GameObject authLanguageView;
	
	void Awake() {
	}

	// Use this for initialization
	void Start () {
#region  international TO OTHER SCENE
		// Maps language codes to atlas resource paths; "en" must be present, because
		// LoadResource4Language returns early without it. ChooseLanguage rebuilds the same map
		// when the language changes.
		Dictionary<string, string> language = new Dictionary<string, string>();
		language.Add("en", "Atlas/Login/LoginView_WordPic");
		language.Add("ja", "Japan_Atlas/UserLogin/LoginView_Japan");
		language.Add("de", "German_Atlas/UserLogin/LoginView_German");
		
		MemoryScript.GetInstance().LoadResource4Language(language);				
	    MemoryScript.GetInstance().updateToInternational(targetPanel, language, "LoginView_WordPic");
#endregion
		checkRegexTool = new CheckFormTool();
		// set load panel inactive
		LoadPanel.SetActiveRecursively(false);
		
		// The material found at startup is kept as the red one, so it can be swapped back after
		// GreenColorMaterial is used.
		RedColorMaterial = LabelNetStateObject.GetComponent<MeshRenderer>().material;
 
		// inactive back button
		BackButtonObject.SetActiveRecursively(false);
		
		// Marks first run before the coroutine starts, so initScreen can read "IsOnceTime" and
		// send a first launch to the language chooser.
		SetOnceLoginFlage();
        StartCoroutine("initAllFileToUnity");
    }

	/// <summary>
	/// Copies each bundled file from the APK's assets folder (the jar:file URL) into
	/// persistentDataPath, waiting on WWW for each file in turn. The config load and initScreen run
	/// only after all seven copies finish, so nothing reads these files early.
	/// </summary>
	IEnumerator initAllFileToUnity()
    {
        //iTrainer_Config
        string appDBPath = Application.persistentDataPath + "/iTrainer_Config.xml";
        string filePath = "jar:file://" + Application.dataPath + "!/assets/" + "iTrainer_Config.xml";
        WWW fileW = new WWW(filePath);
        yield return fileW;
        // Any old copy is deleted and replaced, so each launch overwrites persistent storage with
        // the packaged version.
        if (File.Exists(appDBPath))
        {
        	File.Delete(appDBPath);
        }
        File.WriteAllBytes(appDBPath, fileW.bytes);
        ////DE
        appDBPath = Application.persistentDataPath + "/de.xml";
        filePath = "jar:file://" + Application.dataPath + "!/assets/" + "de.xml";
        if (File.Exists(appDBPath))
        {
        File.Delete(appDBPath);
        }
        fileW = new WWW(filePath);
        yield return fileW;
        File.WriteAllBytes(appDBPath, fileW.bytes);
        
        appDBPath = Application.persistentDataPath + "/en.xml";
        filePath = "jar:file://" + Application.dataPath + "!/assets/" + "en.xml";
        if (File.Exists(appDBPath))
        {
        File.Delete(appDBPath);
        }
        fileW = new WWW(filePath);
        yield return fileW;
        File.WriteAllBytes(appDBPath, fileW.bytes);
        
        appDBPath = Application.persistentDataPath + "/DeDemo.xml";
        filePath = "jar:file://" + Application.dataPath + "!/assets/" + "DeDemo.xml";
        if (File.Exists(appDBPath))
        {
        File.Delete(appDBPath);
        }
        fileW = new WWW(filePath);
        yield return fileW;
        File.WriteAllBytes(appDBPath, fileW.bytes);
        ////END
        
        appDBPath = Application.persistentDataPath + "/ja.xml";
        filePath = "jar:file://" + Application.dataPath + "!/assets/" + "ja.xml";
        if (File.Exists(appDBPath))
        {
        File.Delete(appDBPath);
        }
        fileW = new WWW(filePath);
        yield return fileW;
        File.WriteAllBytes(appDBPath, fileW.bytes);
        
        
        appDBPath = Application.persistentDataPath + "/JaDemo.xml";
        filePath = "jar:file://" + Application.dataPath + "!/assets/" + "JaDemo.xml";
        if (File.Exists(appDBPath))
        {
        File.Delete(appDBPath);
        }
        fileW = new WWW(filePath);
        yield return fileW;
        File.WriteAllBytes(appDBPath, fileW.bytes);

        appDBPath = Application.persistentDataPath + "/Language.xml";
        filePath = "jar:file://" + Application.dataPath + "!/assets/" + "Language.xml";
        if (File.Exists(appDBPath))
        {
        File.Delete(appDBPath);
        }
        fileW = new WWW(filePath);
        yield return fileW;
        File.WriteAllBytes(appDBPath, fileW.bytes);
        print("After download all file from assets!");
        
        // Runs only after iTrainer_Config.xml has been written above.
        MemoryScript.GetInstance().LoadConfig("iTrainer_Config.xml");
        
        initScreen();
    }
    
    /// <summary>
    /// Decides the first visible state once the files exist: "IsOnceTime" equal to "1" means first
    /// run and opens the language tab (2); otherwise the scene state picks the tab or triggers
    /// auto-login.
    /// </summary>
    void initScreen()
    {
    	if (GetOnceLoginFlage().Equals("1"))
		{
			InitLoginOrRegisterTab(2);
		} else {
			OnInitLoginRegisterInterFace();
		}
		
		// Clears any LOCK left from the previous scene so login and register taps are accepted.
		MemoryScript.GetInstance().SetCurSceenState(MemoryScript.CurSceenState.UNLOCK);
		
		// 备份注册界面
		BackUpPassWord();
		i18nDynamicPositionChange();

        print("GOING TO START FINISHED!!");
    }
    
    /// <summary>
    /// Resolves the atlas prefab for the saved PlayerPrefs "language". For "de" and "ja" it loads
    /// the mapped resource; for "en" it sets null. Any other value, including an empty one, leaves
    /// _CurrentLanguageObject unchanged, and a null map or one without "en" returns without change.
    /// </summary>
    public void LoadResource4Language(Dictionary<string, string> atlasPathGameobjects)
    {
    	string  language = PlayerPrefs.GetString("language");
    	if (atlasPathGameobjects == null || !atlasPathGameobjects.ContainsKey("en"))
    	{
    		return;
    	}
    	switch (language) {
    		case "de":
    			_CurrentLanguageObject = (GameObject) Resources.Load(atlasPathGameobjects["de"], typeof(GameObject));
    			break;
    		case "ja":
    			_CurrentLanguageObject = (GameObject) Resources.Load(atlasPathGameobjects["ja"], typeof(GameObject));
    			break;
    		case "en":
    			_CurrentLanguageObject = null;
    			break;
    	}
    }
    
	
	/// <summary>
	/// Walks the transform tree depth first, starting at targetRoot, and passes each UISprite (or,
	/// if an object has no sprite, its UIImageButton) to InternationalTool together with the
	/// current language prefab. An object with both components is handled only as a sprite.
	/// </summary>
	public void updateToInternational(GameObject targetRoot, Dictionary<string, string> atlasPathGameobjects, string englishAtlasName) {
    	
    	InternationalTool tool = new InternationalTool();
    	
    	var uiSprite = targetRoot.transform.GetComponent<UISprite>();
    	
    	var uiButton = targetRoot.transform.GetComponent<UIImageButton>();
    	
    	if (uiSprite != null)
    	{
    		tool.toInternationalShow_Test(uiSprite, typeof(UISprite), atlasPathGameobjects, englishAtlasName, _CurrentLanguageObject);
    	} else if (uiButton != null)
    	{	
    		tool.toInternationalShow_Test(uiButton, typeof(UIImageButton), atlasPathGameobjects, englishAtlasName, _CurrentLanguageObject);
    	}
    	
    	for(int i=0; i<targetRoot.transform.childCount; i++)
    	{
    		
    		Transform t = targetRoot.transform.GetChild(i);

    		updateToInternational(t.gameObject, atlasPathGameobjects, englishAtlasName);
    	}
    }
	
	// Update is called once per frame
	void Update () {

	}
	
	/// <summary>
	/// country international dynamic change position
	/// </summary>
	void i18nDynamicPositionChange()
	{
		// For German only, moves the tab sprites and the divider right by 50, 93.4 and 75 units.
		// The shift adds to the current position, so each further call with "de" adds it again;
		// two calls move LoginSprite by 100.
		string language = PlayerPrefs.GetString("language");
    	
    	if("de".Equals(language))
    	{
    		Vector3 vLogin = LoginSprite.transform.localPosition;
    		vLogin.x += 50;
    		LoginSprite.transform.localPosition = vLogin;
    	
    		Vector3 vRegistSprite = RegistSprite.transform.localPosition;
    		vRegistSprite.x += 93.4f;
    		RegistSprite.transform.localPosition = vRegistSprite;
    		
    		Vector3 vLineSprite = LineSprite.transform.localPosition;
    		vLineSprite.x += 75;
    		LineSprite.transform.localPosition = vLineSprite;
    	}
	}
	
	/// <summary>
	/// Raises the init login register inter face event.
	/// </summary>
	public void OnInitLoginRegisterInterFace()
	{	
		// Picks the tab from the scene state. MANAGER_TO_LOGIN shows the back button and falls
		// through to the login tab. SELECT_TO_LOGIN opens the language tab unless "IsOnceTime" is
		// "0". SELECT_TO_REGISTER and DELETEUSER_TO_SELECTION open the register tab.
		// MANAGER_TO_LOGIN_LANGUAGE opens the language tab. Any other state tries auto-login
		// first.
		if (MemoryScript.GetInstance().GetSceenState() == MemoryScript.SceenState.MANAGER_TO_LOGIN)
		{
			BackButtonObject.SetActiveRecursively(true);
		}
		else
		{
			if (MemoryScript.GetInstance().GetSceenState() == MemoryScript.SceenState.SELECT_TO_LOGIN)
			{
				BackButtonObject.SetActiveRecursively(false);
				if (!GetOnceLoginFlage().Equals("0"))
				{
					InitLoginOrRegisterTab(2);
					return ;
				}
			}
			if (MemoryScript.GetInstance().GetSceenState() == MemoryScript.SceenState.SELECT_TO_REGISTER
			    || MemoryScript.GetInstance().GetSceenState() == MemoryScript.SceenState.DELETEUSER_TO_SELECTION)
			{
				BackButtonObject.SetActiveRecursively(true);
				InitLoginOrRegisterTab(1);
				SwitchSprite(1);
				return ;
			}
			if (MemoryScript.GetInstance().GetSceenState() == MemoryScript.SceenState.MANAGER_TO_LOGIN_LANGUAGE)
			{
				BackButtonObject.SetActiveRecursively(true);
				InitLoginOrRegisterTab(2);
				return ;
			}
			// 判断可不可以自动登录
			bCanAutoLogin = CanAutoLogin();
			if (bCanAutoLogin)
			{
				AutoInitData();
				// Auto-login uses the same path as a button tap, passing the login form object so
				// that OnLoginUser finds its input labels under it.
				OnLoginUser(AutoLoginButtonObject);
			}
			else
			{
				if (MemoryScript.GetInstance().KXmlDocument == null)
				{
					XMLTool.CreateDoc(MemoryScript.GetInstance().CurLanguageXML);
				}
			}
		}
		// Still runs after an auto-login attempt and for MANAGER_TO_LOGIN, so the login tab is
		// shown whenever none of the early returns above was taken.
		InitLoginOrRegisterTab(0);
	}
	
	/// <summary>
	/// 点击Login或者register
	/// </summary>
	/// <param name='vClickObject'>
	/// Clicked object.
	/// </param>
	public void OnClick(GameObject vClickObject)
	{
		// Only the object named "titleLoginSprite" selects the login tab (0); any other clicked
		// object selects register (1).
		string vName = vClickObject.name;
		int nTabNum = 0;
		nTabNum = vName == "titleLoginSprite" ? 0 : 1;
		// Tab切换
		InitLoginOrRegisterTab(nTabNum);
		// SpriteOnClick
		SwitchSprite(nTabNum);
		
		// Switching tabs releases the lock, so a tap stuck in LOCK can be retried from the other
		// tab.
		MemoryScript.GetInstance().SetCurSceenState(MemoryScript.CurSceenState.UNLOCK);
		
		RegistErrorLabel.text = string.Empty;
		LoginErrorLabel.text = string.Empty;
	}

	/// <summary>
	/// 用户点击了登录
	/// </summary>
	/// <param name='vobject'>
	/// V object.
	/// </param>
	public void OnLoginUser(GameObject vobject)
	{
		// A LOCK left by an attempt still in progress makes this tap do nothing; otherwise the
		// lock is taken here and released by each exit below or in LoginResult.
		if (MemoryScript.GetInstance().GetCurSceenState() == MemoryScript.CurSceenState.LOCK)
		{
			return ;
		}
		else
		{
			MemoryScript.GetInstance().SetCurSceenState(MemoryScript.CurSceenState.LOCK);
		}
		
		tmpGameObject = vobject;
		
		// The labels are found by fixed child names under the clicked object, so the login form
		// hierarchy must keep the names "Login_Input_UserName/Label SN" and "Login_Input_PW/Label
		// PW".
		UILabel userEmailLabel = vobject.transform.FindChild("Login_Input_UserName").transform.FindChild("Label SN").GetComponent<UILabel>();
		m_strEmail = userEmailLabel.text;
		UILabel userPasswordLable = vobject.transform.FindChild("Login_Input_PW").transform.FindChild("Label PW").GetComponent<UILabel>();
		// When auto-login has masked the label with asterisks, the real password comes from
		// strTruePassword instead of the label.
		if (!isChangePassword)
		{
			m_strPassword = userPasswordLable.text;
		}
		else
		{
			m_strPassword = strTruePassword;
		}
		
		NGUIDebug.Log("logining.............");
		if (m_strEmail == string.Empty || m_strPassword == string.Empty)
		{
			XMLTool.ReadXMLData(ref LoginErrorLabel, "UserLogin", "Label_Login_Error", "wrong_email", true);
			MemoryScript.GetInstance().SetCurSceenState(MemoryScript.CurSceenState.UNLOCK);
			m_strEmail = string.Empty;
			m_strPassword = string.Empty;
			tmpRegistObject = null;
			return ;
		}
		
		string vstr = GetLoginXml(m_strEmail, m_strPassword);
		int result = 1;

		// Login is synchronous through the native plugin. A return of -1 is reported here as a bad
		// email; every other code, including 1, goes on to LoginResult.
		result = Plugins.loginToAppWithUserInfo(vstr);
		
		NGUIDebug.Log(result > 0 ? result + ":Login Success" : result + "Login Failed", Color.white);
		
		if (result == -1)
		{
			XMLTool.ReadXMLData(ref LoginErrorLabel, "UserLogin", "Label_Login_Error", "wrong_email", true);
			m_strEmail = string.Empty;
			m_strPassword = string.Empty;
			tmpRegistObject = null;
			MemoryScript.GetInstance().SetCurSceenState(MemoryScript.CurSceenState.UNLOCK);
			return;
		}
		
		LoadPanel.SetActiveRecursively(true);
		
		LoginResult(result.ToString());
	}
	
	/// <summary>
	/// 用户开始登录,同时是以回调形式获取登录结果
	/// </summary>
	/// <param name='vfalge'>
	/// Vfalge.
	/// </param>
	public void LoginResult(string vfalge)
	{
		// Copies the credentials to locals and clears the fields first, so they are empty no
		// matter which branch follows.
		string userEmail = string.Empty;
		string userPassword = string.Empty;
		userEmail = m_strEmail;
		userPassword = m_strPassword;
		m_strEmail = string.Empty;
		m_strPassword = string.Empty;
		tmpGameObject = null;
		
		// Only "1" and "-1" count as failure. Any other string, e.g. "0" or "7", leaves bNetLogin
		// true and is saved as the global key on the success path.
		if (vfalge == "1")
		{
			XMLTool.ReadXMLData(ref LoginErrorLabel, "UserLogin", "Label_Login_Error", "login failed", true);
			bNetLogin = false;
		}
		if (vfalge == "-1")
		{
			XMLTool.ReadXMLData(ref LoginErrorLabel, "UserLogin", "Label_Login_Error", "server error", true);
			bNetLogin = false;
		}
		MemoryScript.GetInstance().SetCurSceenState(MemoryScript.CurSceenState.UNLOCK);
		if (bNetLogin)
		{
			MemoryScript.GetInstance().SaveGlobalKey(vfalge);
			MemoryScript.GetInstance().SaveGlobalEmail(userEmail);
			MemoryScript.GetInstance().SaveGlobalUserPW(userPassword);
			MemoryScript.GetInstance().M_SaveUserCurSetKey(string.Empty);
			// Remembers the credentials in PlayerPrefs for the next auto-login, under an index
			// taken from the native user count.
			SaveAutoData(userEmail, userPassword);
			string str = Plugins.getCurrUserInfo();
			// Each profile field is read by XPath from the XML returned by
			// Plugins.getCurrUserInfo; a missing node would make InnerText throw, so this depends
			// on every listed element being present.
			string vstrName = XMLTool.ReadXmlNode3(str, "/iTrainer/userName").InnerText;
			string vstrAge = XMLTool.ReadXmlNode3(str, "/iTrainer/age").InnerText;
			string vstrHeight = XMLTool.ReadXmlNode3(str, "/iTrainer/height").InnerText;
			string vstrHand = XMLTool.ReadXmlNode3(str, "/iTrainer/bLeftHander").InnerText;
			string vstrGender = XMLTool.ReadXmlNode3(str, "/iTrainer/gender").InnerText;
			string vstrWeight = XMLTool.ReadXmlNode3(str, "/iTrainer/weight").InnerText;
			string vstrUnit = XMLTool.ReadXmlNode3(str, "/iTrainer/unit").InnerText;
			string vstrAudio = XMLTool.ReadXmlNode3(str, "/iTrainer/isPlayAudio").InnerText;
			string vstrHandicap = XMLTool.ReadXmlNode3(str, "/iTrainer/handicap").InnerText;
			vstrHand = BoolChangeToString("Hand", vstrHand);
			vstrGender = BoolChangeToString("Gender", vstrGender);
			vstrUnit = BoolChangeToString("Unit", vstrUnit);
			vstrAudio = BoolChangeToString("Audio", vstrAudio);
			
			// Keeps only the integer part: "175.5" becomes "175", and "175" stays "175" because
			// Split then returns a single element.
			string[] tmpStr = vstrHeight.Split('.');
			vstrHeight = tmpStr[0];
			
			tmpStr = null;
			
			tmpStr = vstrWeight.Split('.');
			
			vstrWeight = tmpStr[0];
			
			NGUIDebug.Log("class[LoginManagerScript] func[LoginManagerScript] vstrName:" + vstrName);
			NGUIDebug.Log("class[LoginManagerScript] func[LoginManagerScript] vstrAge:" + vstrAge);
			NGUIDebug.Log("class[LoginManagerScript] func[LoginManagerScript] vstrHeight:" + vstrHeight);
			NGUIDebug.Log("class[LoginManagerScript] func[LoginManagerScript] vstrWeight:" + vstrWeight);
			NGUIDebug.Log("class[LoginManagerScript] func[LoginManagerScript] vstrHand:" + vstrHand);
			NGUIDebug.Log("class[LoginManagerScript] func[LoginManagerScript] vstrGender:" + vstrGender);
			NGUIDebug.Log("class[LoginManagerScript] func[LoginManagerScript] vstrUnit:" + vstrUnit);
			
			MemoryScript.GetInstance().SaveGlobalUserName(vstrName);
			MemoryScript.GetInstance().M_SaveUserAge(vstrAge);
			MemoryScript.GetInstance().M_SaveUserHeight(vstrHeight);
			MemoryScript.GetInstance().M_SaveUserHand(vstrHand);
			MemoryScript.GetInstance().M_SaveUserGender(vstrGender);
			MemoryScript.GetInstance().M_SaveUserWeight(vstrWeight);
			MemoryScript.GetInstance().M_SaveUserUnit(vstrUnit);
			MemoryScript.GetInstance().M_SaveUserHandicap(vstrHandicap);
			MemoryScript.GetInstance().M_SaveUserIsPlayAudio(vstrAudio);
			
			// The audio setting arrives as "0"/"1", is mapped to "Mute"/"On" above, and only "On"
			// turns playback on.
			MemoryScript.GetInstance().IsPlayAudio = vstrAudio.Equals("On") ? true : false;
			// The manual swing flag is the inverse of the plugin's auto-swing setting.
			MemoryScript.GetInstance().isManualSwingAgain = !Plugins.getLocUserBAutoSwingAgain();
			
			Plugins.getConn();
			MemoryScript.GetInstance().SetLoadPanel(LoadPanel);
			// 加载新场景
			MemoryScript.GetInstance().LoadLevel("Main", true, true);
		} else {
			LoadPanel.SetActiveRecursively(false);
		}
		bNetLogin = true;
	}

	/// <summary>
	/// 用户开始执行注册
	/// </summary>
	/// <param name='vobject'>
	/// V object.
	/// </param>
	public void OnRegistUser(GameObject vobject)
	{
		// Same LOCK guard as OnLoginUser; each validation failure below unlocks before returning.
		if (MemoryScript.GetInstance().GetCurSceenState() == MemoryScript.CurSceenState.LOCK)
		{
			return ;
		}
		else
		{
			MemoryScript.GetInstance().SetCurSceenState(MemoryScript.CurSceenState.LOCK);
		}
		
		m_strEmail = string.Empty;
		m_strPassword = string.Empty;
		
		tmpRegistObject = vobject;
		// Fixed child names again: "Register_Input_Email/UserEmail",
		// "Regist_Input_PW/UserPassword" and "Regist_Input_PWA/UserPasswordAgain" must exist under
		// the register form.
		UILabel userEmailLabel = vobject.transform.FindChild("Register_Input_Email").transform.FindChild("UserEmail").GetComponent<UILabel>();
		UILabel userPasswordLabel = vobject.transform.FindChild("Regist_Input_PW").transform.FindChild("UserPassword").GetComponent<UILabel>();
		UILabel userPasswordAgainLabel = vobject.transform.FindChild("Regist_Input_PWA").transform.FindChild("UserPasswordAgain").GetComponent<UILabel>();
		
		// 获取用户 昵称/E-mail 密码 确认密码
		string username = userEmailLabel.text;
		string password = userPasswordLabel.text;
		string passwordAgain = userPasswordAgainLabel.text;
		
		// Both password labels still showing their literal default texts means nothing was typed.
		// If only one still shows its default, the check passes and the later checks handle it.
		if (password.Equals("Password") && passwordAgain.Equals("Password Again"))
		{
			XMLTool.ReadXMLData(ref RegistErrorLabel, "UserLogin", "Label_Register_Error", "enter password", true);
			MemoryScript.GetInstance().SetCurSceenState(MemoryScript.CurSceenState.UNLOCK);
			return ;
		}
		
		bool isEmail = checkRegexTool.checkFormField(username, 0);
		
		if (!isEmail)
		{
			XMLTool.ReadXMLData(ref RegistErrorLabel, "UserLogin", "Label_Register_Error", "invalid email", true);
			MemoryScript.GetInstance().SetCurSceenState(MemoryScript.CurSceenState.UNLOCK);
			return ;
		}
		
		// The regex result is computed first but checked after the length test, so a short
		// password like "ab1" gets the "characters long" message rather than the letters message.
		bool isPassword = checkRegexTool.checkFormField(password, 1);
		if (password.Length < 6)
		{
			XMLTool.ReadXMLData(ref RegistErrorLabel, "UserLogin", "Label_Register_Error", "characters long", true);
			MemoryScript.GetInstance().SetCurSceenState(MemoryScript.CurSceenState.UNLOCK);
			return ;
		}
		
		if (!isPassword)
		{
			XMLTool.ReadXMLData(ref RegistErrorLabel, "UserLogin", "Label_Register_Error", "numbers and letters", true);
			MemoryScript.GetInstance().SetCurSceenState(MemoryScript.CurSceenState.UNLOCK);
			return ;
		}
		
		if (password != passwordAgain)
		{
			XMLTool.ReadXMLData(ref RegistErrorLabel, "UserLogin", "Label_Register_Error", "not match", true);
			m_strEmail = string.Empty;
			m_strPassword = string.Empty;
			// On a mismatch the password labels are put back to the texts captured by
			// BackUpPassWord.
			ReSetPassWord();
			MemoryScript.GetInstance().SetCurSceenState(MemoryScript.CurSceenState.UNLOCK);
			return ;
		}
		
		m_strEmail = username;
		m_strPassword = password;
		// The load panel is handed to MemoryScript before RegistResultLocal, which may call
		// LoadLevel right away.
		MemoryScript.GetInstance().SetLoadPanel(LoadPanel);

		RegistResultLocal();
	}

	/// <summary>
	/// 服务端返回注册结果到此处
	/// </summary>
	/// <param name='vfalge'>
	/// Vfalge.分别对应1,2,3
	/// </param>
	public void RegistResult(string vfalge)
	{
		// Result handler for a register code: "2" is a failed registration, "-1" a server error
		// and "3" an existing email; each clears the pending state and stops the progress
		// indicator. Any other code counts as success, is followed by a plugin registerUser call
		// with that code as the key, and loads UserSetting.
		if (vfalge == "2")
		{
			XMLTool.ReadXMLData(ref RegistErrorLabel, "UserLogin", "Label_Register_Error", "failed to register", true);
			MemoryScript.GetInstance().DisableFlower();
			MemoryScript.GetInstance().SetCurSceenState(MemoryScript.CurSceenState.UNLOCK);
			
			m_strEmail = string.Empty;
			m_strPassword = string.Empty;
			tmpRegistObject = null;
			bNet = true;
			return ;
		}
		if (vfalge == "-1")
		{
			XMLTool.ReadXMLData(ref RegistErrorLabel, "UserLogin", "Label_Register_Error", "server error", true);
			MemoryScript.GetInstance().DisableFlower();
			MemoryScript.GetInstance().SetCurSceenState(MemoryScript.CurSceenState.UNLOCK);
			
			m_strEmail = string.Empty;
			m_strPassword = string.Empty;
			tmpRegistObject = null;
			bNet = true;
			return ;
		}
		if (vfalge == "3")
		{
			XMLTool.ReadXMLData(ref RegistErrorLabel, "UserLogin", "Label_Register_Error", "exists e-mail", true);
			MemoryScript.GetInstance().DisableFlower();
			MemoryScript.GetInstance().SetCurSceenState(MemoryScript.CurSceenState.UNLOCK);
			
			m_strEmail = string.Empty;
			m_strPassword = string.Empty;
			tmpRegistObject = null;
			bNet = true;
			return ;
		}
		MemoryScript.GetInstance().SetCurSceenState(MemoryScript.CurSceenState.UNLOCK);
		// 保存转态
		MemoryScript.GetInstance().SaveGlobalKey("4");
		MemoryScript.GetInstance().SaveGlobalEmail(m_strEmail);
		MemoryScript.GetInstance().SaveGlobalUserPW(m_strPassword);
		if (bNet)
		{
			MemoryScript.GetInstance().SplitEmailForDefName = m_strEmail.Split('@')[0];
			string strTemplate = string.Empty;
			
			strTemplate += "<iTrainer><key>" + vfalge + "</key><email>";
			strTemplate += System.Security.SecurityElement.Escape(m_strEmail) + "</email><password>";
			strTemplate += System.Security.SecurityElement.Escape(m_strPassword) + "</password></iTrainer>";
			
			// Runs before the fields are cleared on the next lines; moving it after them would hit
			// the empty-input guard in SaveAutoData and save nothing.
			SaveAutoData(m_strEmail, m_strPassword);
			
			m_strEmail = string.Empty;
			m_strPassword = string.Empty;
			tmpRegistObject = null;
			
			NGUIDebug.Log(vfalge, Color.white);
			Plugins.registerUser(strTemplate);
			
			//设置界面
			MemoryScript.SceenState scene = MemoryScript.SceenState.REGIST_TO_SET;
			MemoryScript.GetInstance().SetSceenState(scene);
			MemoryScript.GetInstance().LoadLevel("UserSetting", true, true);
		}
		else 
		{
			MemoryScript.GetInstance().DisableFlower();
			m_strEmail = string.Empty;
			m_strPassword = string.Empty;
			tmpRegistObject = null;
		} 
		bNet = true;
	}
	
	/// <summary>
	/// Registers synchronously with key 4. Email and password are escaped with
	/// SecurityElement.Escape, so characters like '&amp;' or '&lt;' cannot break the XML. The
	/// integer result is compared as text against the same failure codes as RegistResult; on
	/// success the returned code is saved as the global key, units default to "Metric", and
	/// UserSetting is loaded in REGIST_TO_SET state.
	/// </summary>
	public void RegistResultLocal()
	{
		string strTemplate = string.Empty;
		
		strTemplate += "<iTrainer><key>4</key><email>";
		strTemplate += System.Security.SecurityElement.Escape(m_strEmail) + "</email><password>";
		strTemplate += System.Security.SecurityElement.Escape(m_strPassword) + "</password></iTrainer>";
		int vfalge = 0;
		vfalge = Plugins.registerUser(strTemplate);
		if (vfalge.ToString() == "2")
		{
			XMLTool.ReadXMLData(ref RegistErrorLabel, "UserLogin", "Label_Register_Error", "failed to register", true);
			MemoryScript.GetInstance().DisableFlower();
			MemoryScript.GetInstance().SetCurSceenState(MemoryScript.CurSceenState.UNLOCK);
			
			m_strEmail = string.Empty;
			m_strPassword = string.Empty;
			tmpRegistObject = null;
			bNet = true;
			return ;
		}
		if (vfalge.ToString() == "-1")
		{
			XMLTool.ReadXMLData(ref RegistErrorLabel, "UserLogin", "Label_Register_Error", "server error", true);
			MemoryScript.GetInstance().DisableFlower();
			MemoryScript.GetInstance().SetCurSceenState(MemoryScript.CurSceenState.UNLOCK);
			
			m_strEmail = string.Empty;
			m_strPassword = string.Empty;
			tmpRegistObject = null;
			bNet = true;
			return ;
		}
		if (vfalge.ToString() == "3")
		{
			XMLTool.ReadXMLData(ref RegistErrorLabel, "UserLogin", "Label_Register_Error", "exists e-mail", true);
			MemoryScript.GetInstance().DisableFlower();
			MemoryScript.GetInstance().SetCurSceenState(MemoryScript.CurSceenState.UNLOCK);
			
			m_strEmail = string.Empty;
			m_strPassword = string.Empty;
			tmpRegistObject = null;
			bNet = true;
			return ;
		}
		
		MemoryScript.GetInstance().SetCurSceenState(MemoryScript.CurSceenState.UNLOCK);
		// 保存转态
		MemoryScript.GetInstance().SaveGlobalKey(vfalge.ToString());
		MemoryScript.GetInstance().SaveGlobalEmail(m_strEmail);
		MemoryScript.GetInstance().SaveGlobalUserPW(m_strPassword);
		
		MemoryScript.GetInstance().M_SaveUserUnit("Metric");
		MemoryScript.GetInstance().M_SaveUserCurSetKey(string.Empty);
		
		MemoryScript.GetInstance().SplitEmailForDefName = m_strEmail.Split('@')[0];
		
		SaveAutoData(m_strEmail, m_strPassword);
		
		m_strEmail = string.Empty;
		m_strPassword = string.Empty;
		tmpRegistObject = null;
		
		MemoryScript.SceenState scene = MemoryScript.SceenState.REGIST_TO_SET;
		MemoryScript.GetInstance().SetSceenState(scene);
		MemoryScript.GetInstance().LoadLevel("UserSetting", true, true);
	}
	
	public void OnFaceBoockClick(GameObject vobject)
	{
		NGUIDebug.Log("Jump to FBAndTW");
		// Sets the scene state before loading, so the FBAndTW scene can tell whether Facebook or
		// Twitter was chosen.
		MemoryScript.SceenState scene = MemoryScript.SceenState.LOGIN_TO_FACEBOOK;
		MemoryScript.GetInstance().SetSceenState(scene);
		MemoryScript.GetInstance().LoadLevel("FBAndTW", false, true);
	}
	
	public void OnTwitterClick(GameObject vobject)
	{
		NGUIDebug.Log("Jump to FBAndTW");
		MemoryScript.SceenState scene = MemoryScript.SceenState.LOGIN_TO_TWITTER;
		MemoryScript.GetInstance().SetSceenState(scene);
		MemoryScript.GetInstance().LoadLevel("FBAndTW", false, true);
	}

	/// <summary>
	/// Maps the plugin's "0"/other codes to display words: "0" gives the first word (Right, Male,
	/// Metric, Mute), and any other value, including "", gives the second, so gender "1" becomes
	/// "Female". An unknown vflage returns an empty string.
	/// </summary>
	public string BoolChangeToString(string vflage, string bstrData)
	{
		string temp = string.Empty;
		switch(vflage)
		{
		case "Hand":
			if (bstrData.Equals("0"))
			{
				temp = "Right";
			}
			else
			{
				temp = "Left";
			}
			break;
		case "Gender":
			if (bstrData.Equals("0"))
			{
				temp = "Male";
			}
			else
			{
				temp = "Female";
			}
			break;
		case "Unit":
			if (bstrData.Equals("0"))
			{
				temp = "Metric";
			}
			else
			{
				temp = "US";
			}
			break;
		case "Audio":
			if (bstrData.Equals("0"))
			{
				temp = "Mute";
			}
			else
			{
				temp = "On";
			}
			break;
		}
		return temp;
	}

	/// <summary>
	/// 返回按钮处理
	/// </summary>
	public void OnBackClick()
	{
		
		// The false argument is passed as is; ChooseLanguage calls the same method with true.
		MemoryScript.GetInstance().LoadPreviousLevel(false);
	}
	
	public void OnReSetRegisterError()
	{
		RegistErrorLabel.text = string.Empty;
	}
	
	public void OnReSetLoginError()
	{
		LoginErrorLabel.text = string.Empty;
	}
	
	/// <summary>
	/// 0 shows the login form and 1 the register form, both with the title and without the language
	/// list. 2 hides both forms, the login tab sprite and the title, shows the language list and
	/// fills it. Any other value changes nothing.
	/// </summary>
	public void InitLoginOrRegisterTab(int nTabNum)
	{
		switch (nTabNum) { 
		case 0:
			vregisterObject.SetActiveRecursively(false);
			vloginObject.SetActiveRecursively(true);
			LanguageObject.SetActive(false);
			titleObject.SetActiveRecursively(true);
			break;
		case 1:
			vregisterObject.SetActiveRecursively(true);
			vloginObject.SetActiveRecursively(false);
			LanguageObject.SetActive(false);
			titleObject.SetActiveRecursively(true);
			break;
		case 2:
			vregisterObject.SetActiveRecursively(false);
			vloginObject.SetActiveRecursively(false);
			LoginSprite.SetActiveRecursively(false);
			LanguageObject.SetActiveRecursively(true);
			titleObject.SetActiveRecursively(false);
			// 选择语言
			LoginReadLanguageList();
			break;
		}
		
	}
	
	/// <summary>
	/// Marks the active tab with its "press" sprite and the other with its "normal" sprite; values
	/// other than 0 and 1 leave both sprites as they are.
	/// </summary>
	public void SwitchSprite(int nTabNum)
	{
		switch(nTabNum) { 
		case 0:
			LoginSprite.GetComponent<UISprite>().spriteName = "title_login_press";
			RegistSprite.GetComponent<UISprite>().spriteName = "title_register_normal";
			break;
		case 1:
			LoginSprite.GetComponent<UISprite>().spriteName = "title_login_normal";
			RegistSprite.GetComponent<UISprite>().spriteName = "title_register_press";
			break;
		}
	}
	
	/// <summary>
	/// Hides the register tab sprite and its divider.
	/// </summary>
	public void InitDisconnectUI()
	{
		RegistSprite.SetActiveRecursively(false);
		LineSprite.SetActiveRecursively(false);
	}
	
	/// <summary>
	/// Stores the credentials under an index equal to the number of &lt;user&gt; elements in the
	/// plugin's user list; with two local users the keys are "UserEmail_2" and "UserPassword_2".
	/// Empty input saves nothing. Only XmlException is caught, and the XmlResolver is set to null
	/// so LoadXml does not fetch external entities.
	/// </summary>
	public void SaveAutoData(string strEmail, string strPassword)
	{
		NGUIDebug.Log("func[SaveAutoData] strEmail:" + strEmail, Color.white);
		if (strEmail == string.Empty || strPassword == string.Empty)
		{
			return ;
		}
		try {
			string strAllUsers = Plugins.getAllLocUsers();
			
			XmlDocument xmlAllUser = new XmlDocument();
			xmlAllUser.XmlResolver = null;
			xmlAllUser.LoadXml(strAllUsers);
			XmlNodeList nodeLstAllUser = xmlAllUser.GetElementsByTagName("user");
			int UserCount = nodeLstAllUser.Count;
			PlayerPrefs.SetString("UserEmail_" + UserCount, strEmail);
			PlayerPrefs.SetString("UserPassword_" + UserCount, strPassword);
			PlayerPrefs.Save();
			NGUIDebug.Log("save success!!!");
		}
		catch (XmlException exp) {
			NGUIDebug.Log(exp.Message);
		}
	}
	
	/// <summary>
	/// Reads the email at the index equal to the current &lt;user&gt; count, which matches what
	/// SaveAutoData wrote only if the count is unchanged; a save at count 1 writes "_1", and a
	/// later count of 2 reads "_2". An empty user list string returns "" without parsing.
	/// </summary>
	public string GetAutoEmail()
	{
		string email = string.Empty;
		
		string strAllUsers = Plugins.getAllLocUsers();
		
		if (string.Empty.Equals(strAllUsers))
		{
			return string.Empty;
		}
		
		try {
			
			XmlDocument xmlAllUser = new XmlDocument();
			xmlAllUser.XmlResolver = null;
			xmlAllUser.LoadXml(strAllUsers);
			XmlNodeList nodeLstAllUser = xmlAllUser.GetElementsByTagName("user");
			int userCount = nodeLstAllUser.Count;
			email = PlayerPrefs.GetString("UserEmail_" + userCount);
			if (email == null)
			{
				email = string.Empty;
			}
			return email;
		}
		catch (XmlException exp) {
			NGUIDebug.Log(exp.Message);
			return email;
		}
	}
	
	/// <summary>
	/// Same lookup as GetAutoEmail but for "UserPassword_" + count; a parse error returns "".
	/// </summary>
	public string GetAutoPassword()
	{
		string password = string.Empty;
		
		string strAllUsers = Plugins.getAllLocUsers();
		
		if (string.Empty.Equals(strAllUsers))
		{
			return string.Empty;
		}
		
		try {
			XmlDocument xmlAllUser = new XmlDocument();
			xmlAllUser.XmlResolver = null;
			xmlAllUser.LoadXml(strAllUsers);
			XmlNodeList nodeLstAllUser = xmlAllUser.GetElementsByTagName("user");
			int userCount = nodeLstAllUser.Count;
			password = PlayerPrefs.GetString("UserPassword_" + userCount);
			if (password == null)
			{
				password = string.Empty;
			}
			return password;
		}
		catch (XmlException exp) {
			NGUIDebug.Log(exp.Message);
			return password;
		}
	}
	
	/// <summary>
	/// Both values must be non-empty; each call parses the plugin's user list twice, once per
	/// getter.
	/// </summary>
	public bool CanAutoLogin()
	{
		string autoEmail = string.Empty;
		string autoPassword = string.Empty;
		autoEmail = GetAutoEmail();
		autoPassword = GetAutoPassword();
		
		// 有一个为空则不能登录
		if (autoEmail == string.Empty || autoPassword == string.Empty)
		{
			return false;
		}
		return true;
	}
	
	/// <summary>
	/// Fills the login labels with the remembered email and a masked password; ChangePassword also
	/// sets the flag that makes OnLoginUser send the real password.
	/// </summary>
	public void AutoInitData()
	{
		string email = GetAutoEmail();
		string password = GetAutoPassword();
		
		NGUIDebug.Log("last remember user email:" + email, Color.white);
		
		LabelUserName.GetComponent<UILabel>().text = email;
		
		LabelUserPassword.GetComponent<UILabel>().text = ChangePassword(password);
		
		XMLTool.CreateDoc(MemoryScript.GetInstance().CurLanguageXML);
	}
	
	/// <summary>
	/// Returns one '*' for each character, so "abc123" gives "******", and keeps the real password
	/// plus isChangePassword for OnLoginUser.
	/// </summary>
	public string ChangePassword(string strpassword)
	{
		string strNew = string.Empty;
		strTruePassword = strpassword;
		for(int i=0;i<strpassword.Length; i++)
		{
			strNew+= "*";
		}
		isChangePassword = true;
		return strNew;
	}
	
	public void OnCheckEmailAndReset()
	{
		if (RegistErrorLabel.text != string.Empty)
		{
			RegistErrorLabel.text = string.Empty;
		}
		try {
			GameObject vobject = vregisterObject.transform.FindChild("Register_Input_Email").gameObject.transform.FindChild("UserEmail").gameObject;
			string strEmail = vobject.GetComponent<UILabel>().text;
			strEmail = strEmail.Remove(strEmail.LastIndexOf('|'));
			bool isCanUse = Plugins.checkUserWithEmail(strEmail);
			
			if (!isCanUse)
			{
				XMLTool.ReadXMLData(ref RegistErrorLabel, "UserLogin", "Label_Register_Error", "exists e-mail", true);
				// An email already in use makes the field pulse to scale (90,90,1) and back.
				Vector3 newScale = new Vector3(90,90,1);
				StartCoroutine(animationEffect(vobject, newScale));
			}
		}catch (Exception e) {
			print("Exception: OnCheckEmailAndReset() " + e.Message);
		}
		
	}
	
	/// <summary>
	/// Waits 0.2 s, reads the scale at that moment as the one to return to, tweens to newScale over
	/// 0.2 s, then after 0.3 s more tweens back over 0.2 s.
	/// </summary>
	public IEnumerator animationEffect(GameObject vobject, Vector3 newScale)
	{
		yield return new WaitForSeconds(0.2f);
		Vector3 vtor = vobject.transform.localScale;
		Vector3 vtorNew = newScale;
		TweenScale.Begin(vobject, 0.2f, vtorNew);
		yield return new WaitForSeconds(0.3f);
		TweenScale.Begin(vobject, 0.2f, vtor);
	}
	
	public void AutoLoginChangePassword()
	{
		// Once the password label text differs from the remembered password, the flag is dropped
		// and OnLoginUser reads the label instead.
		if (isChangePassword)
		{
			string password = LabelUserPassword.GetComponent<UILabel>().text;
			if (password != strTruePassword)
			{
				isChangePassword = false;
			}
		}
		OnReSetLoginError();
	}

	public void ReSetPassWord()
	{
		// Restores the texts saved by BackUpPassWord, which initScreen calls once after the screen
		// is set up.
		vregisterObject.transform.FindChild("Regist_Input_PW").transform.FindChild("UserPassword").GetComponent<UILabel>().text = LabelBackup_password;
		vregisterObject.transform.FindChild("Regist_Input_PWA").transform.FindChild("UserPasswordAgain").GetComponent<UILabel>().text = LabelBackup_passwordAgain;
	}
	
	public void BackUpPassWord()
	{
		LabelBackup_password = vregisterObject.transform.FindChild("Regist_Input_PW").transform.FindChild("UserPassword").GetComponent<UILabel>().text;
		LabelBackup_passwordAgain = vregisterObject.transform.FindChild("Regist_Input_PWA").transform.FindChild("UserPasswordAgain").GetComponent<UILabel>().text;
	}
	
	//----country choose----
	
	public void ChooseLanguage(GameObject vobject)
	{
		// Acts on the items marked isChoose. A language not authorized in Language.xml stores its
		// item in MemoryScript, opens authLanguageView and stops. Otherwise the language XML is
		// loaded; the code before the first '.' of its file name, e.g. "de" from "de.xml", is
		// saved only when no language was set yet or when the scene came from
		// MANAGER_TO_LOGIN_LANGUAGE.
		LanguageItemChoose[] LanguagetArray = LanguageObject.transform.GetComponentsInChildren<LanguageItemChoose>();
		for (int i=0; i<LanguagetArray.Length; i++) {
			if (LanguagetArray[i].isChoose) {
				string languageText = LanguagetArray[i].gameObject.GetComponent<UILabel>().text;
				string xmlString = MemoryScript.GetInstance().ReadXML("Language.xml");
				bool isAuthorize = MemoryScript.GetInstance().International_GetAuthWithXMLContent(xmlString, languageText);
				print("Getting...Current select language is authorize?" + isAuthorize);
				if (!isAuthorize)
				{
					MemoryScript.GetInstance().authCheckingLanguageObj = LanguagetArray[i].gameObject;
					authLanguageView.SetActive(true);
					return ;
				}
				MemoryScript.GetInstance().CurLanguageXML = LanguagetArray[i].xmlFileName;
				XMLTool.CreateDoc(MemoryScript.GetInstance().CurLanguageXML);
				string spceenState = string.Empty;
				
				spceenState = PlayerPrefs.GetString("language");
				
				string[] fileName = LanguagetArray[i].xmlFileName.Split('.');
				
				if (spceenState.Equals(string.Empty))
				{
					PlayerPrefs.SetString("language",fileName[0]);
					PlayerPrefs.Save();
					Plugins.SetLanguageType(fileName[0]);
					
					MemoryScript.GetInstance().resetLocalAudioSource();
				}
				else if (MemoryScript.GetInstance().GetSceenState() == MemoryScript.SceenState.MANAGER_TO_LOGIN_LANGUAGE)
				{
					NGUIDebug.Log("Change language success!");
					PlayerPrefs.SetString("language",fileName[0]);
					PlayerPrefs.Save();
					Plugins.SetLanguageType(fileName[0]);
					NGUIDebug.Log("Current language xml is :" + fileName[0]);
					MemoryScript.GetInstance().SetLoadPanel(LoadPanel);
					// In the manager flow the previous level is loaded after the new language is
					// saved and set in the plugin.
					MemoryScript.GetInstance().LoadPreviousLevel(true);
					MemoryScript.GetInstance().resetLocalAudioSource();
				}
				
				// On first run, picking a language clears the first-run flag to "0" and moves on
				// to the register tab.
				if (GetOnceLoginFlage().Equals("1"))
				{
					PlayerPrefs.SetString("IsOnceTime","0");
					PlayerPrefs.Save();
					InitLoginOrRegisterTab(1);
					SwitchSprite(1);
				}
				
				Dictionary<string, string> language = new Dictionary<string, string>();
				language.Add("en", "Atlas/Login/LoginView_WordPic");
				language.Add("ja", "Japan_Atlas/UserLogin/LoginView_Japan");
				language.Add("de", "German_Atlas/UserLogin/LoginView_German");
				
				// Reapplies the language atlases and the German offsets; i18nDynamicPositionChange
				// adds its offsets to the current positions again.
				MemoryScript.GetInstance().LoadResource4Language(language);				
			   MemoryScript.GetInstance().updateToInternational(targetPanel, language, "LoginView_WordPic");
				i18nDynamicPositionChange();
			}
		}
	}
	
	/// <summary>
	/// Fills International_Label by index from the /languages/language nodes; the list needs at
	/// least as many labels as nodes, or the loop throws. The items are then marked from the saved
	/// language.
	/// </summary>
	public void LoginReadLanguageList()
	{
		//入口
		MemoryScript.GetInstance().International_ReadInitXML("Language.xml");
		XmlNodeList nodeList = null;
		string vcontent = MemoryScript.GetInstance().ReadXML("Language.xml");
		XMLTool.ReadSceneObject(vcontent, "/languages/language", ref nodeList);
		for (int i=0; i<nodeList.Count; i++) {
			International_Label[i].text = nodeList[i].InnerText;
		}
		SetInitLanguageItem();
	}
	
	public void TestReadXML()
	{
		string fileName = "/Language.xml";
		string filePath = string.Empty;
		string vcontent = string.Empty;
		XmlNodeList nodeList = null;
		if (Application.platform == RuntimePlatform.IPhonePlayer)
		{
			// On iOS, drops the last five characters of dataPath and then its last path segment,
			// and appends Documents: ".../App.app/Data" becomes ".../Documents/". Android uses
			// persistentDataPath; other platforms use dataPath.
			filePath = Application.dataPath.Substring(0, Application.dataPath.Length - 5);
			filePath = filePath.Substring(0,filePath.LastIndexOf('/'))+ "/Documents/";
		}
		else if (Application.platform == RuntimePlatform.Android)
		{
			filePath = Application.persistentDataPath + "/";
		}
		else
		{
			filePath = Application.dataPath;
		}
		NGUIDebug.Log("filePath" + filePath, Color.white);
		filePath = filePath + fileName;
		
		// Any exception while reading or filling the labels is caught and only logged.
		try
		{
			XMLTool.ReadSceneObject(filePath, "/languages/language", ref nodeList);
			
			for (int i=0; i<nodeList.Count; i++) {
				International_Label[i].text = nodeList[i].InnerText;
			}
		}
		catch
		{
			NGUIDebug.Log("ReadXML is failed:");
		}
	}
	
	public void LanguageItemClick(GameObject vobject)
	{
		// Single selection: tapping an unselected item clears every other item before this one is
		// colored teal and marked chosen.
		LanguageItemChoose script = vobject.GetComponent(typeof(LanguageItemChoose)) as LanguageItemChoose;
		if (!script.isChoose)
		{
			CancelAllLanguageClick();
		}
		vobject.GetComponent<UILabel>().color = new Color32(7,110,110,255);
		script.isChoose = true;
	}
	
	public void CancelAllLanguageClick()
	{
		// Labels and LanguageItemChoose components are paired by index, so each UILabel under
		// LanguageObject needs a LanguageItemChoose at the same position.
		UILabel[] label = LanguageObject.transform.GetComponentsInChildren<UILabel>();
		int nLabel = label.Length;
		LanguageItemChoose[] tmpScript = LanguageObject.transform.GetComponentsInChildren<LanguageItemChoose>();
		for (int i=0; i<nLabel; i++) {
			label[i].color = new Color(0,0,0);
			tmpScript[i].isChoose = false;
		}
	}
	
	public void SetInitLanguageItem()
	{
		// With no saved language, item 0 is preselected; otherwise the item whose strLanName
		// equals the saved code is selected. Each item's xmlFileName is set to MemoryScript's node
		// name at the same index plus ".xml".
		LanguageItemChoose[] LanguagetArray = LanguageObject.GetComponentsInChildren<LanguageItemChoose>();
		UILabel[] label = LanguageObject.transform.GetComponentsInChildren<UILabel>();
		int nLabel = label.Length;
		string language = PlayerPrefs.GetString("language");
		for (int i=0; i<nLabel; i++) {
			if (language.Equals(string.Empty) && i == 0)
			{
				LanguagetArray[i].isChoose = true;
				label[i].color = new Color32(7,110,110,255);
			} else if (LanguagetArray[i].strLanName.Equals(language)) {
				LanguagetArray[i].isChoose = true;
				label[i].color = new Color32(7,110,110,255);
			} else {
				label[i].color = new Color(0,0,0);
				LanguagetArray[i].isChoose = false;
			}
			LanguagetArray[i].xmlFileName = MemoryScript.GetInstance().GetInternationalNode(i) + ".xml";
			string s = LanguagetArray[i].xmlFileName;
			print("file name is:" + s);
		}
	}
	
	/// <summary>
	/// Writes "1" only when the key has never been set, so it marks the first launch;
	/// ChooseLanguage later sets it to "0".
	/// </summary>
	public void SetOnceLoginFlage()
	{
		string temp = string.Empty;
		temp = PlayerPrefs.GetString("IsOnceTime");
		if (temp.Equals(string.Empty))
		{
			PlayerPrefs.SetString("IsOnceTime", "1");
			PlayerPrefs.Save();
		}
	}
	
	public string GetOnceLoginFlage()
	{
		return PlayerPrefs.GetString("IsOnceTime");
	}

	public void InitUILabel()
	{
		UILabel nameLabel = LabelUserName.GetComponent<UILabel>();
		UILabel pwLabel = LabelUserPassword.GetComponent<UILabel>();
		// Reloads the localized default texts for both login labels.
		XMLTool.ReadXMLData(ref nameLabel, "UserLogin", "Label_SN", "UserName", false);
		XMLTool.ReadXMLData(ref pwLabel, "UserLogin", "Label_PW", "UserPassword", false);
	}
	
	public string GetLoginXml(string vemail, string vpassword)
	{
		string vstrTemplate = "<iTrainer><email>" + System.Security.SecurityElement.Escape(vemail) + "</email><password>" + System.Security.SecurityElement.Escape(vpassword) + "</password></iTrainer>";
		return vstrTemplate;
	}
}
