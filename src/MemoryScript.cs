/*
 * Holds one persistent controller that keeps the player's profile, club choice and the shared
 * player and reference swing records across scene loads, and turns XML strings from the native
 * plugin into workflow steps. Handlers such as setInfoData, notifyLocalState, showErrorInfo and
 * ShowBTStatus parse an iTrainer root element and update localState. They then call the next
 * Plugins step directly or schedule it with Invoke, so clean, settime, setclub, bearing,
 * calibrate, address and swing run as a chain of plugin round trips. Screen changes go through
 * LoadLevel, which renames some scenes, records history and needs a loading panel for async loads.
 * Other scripts reach the instance through GetInstance and the static ThisObject set in Awake.
 */
using System;
using System.IO;
using System.Collections;
using System.Collections.Generic;
using System.Xml;
using UnityEngine;
using System.Text;

public class MemoryScript : MonoBehaviour {
	public const string KEY_CONF_SWING_RESULT_VIEW = "DashBoardMode";
	//为了保存一些可能用到的全局变量
	private string GlobUserName;
	/// <summary>
	/// Player profile values are kept as text; each M_SaveUser* setter ignores an empty string, so
	/// a value once stored survives later empty updates.
	/// </summary>
	private string GlobUserAge;
	private string GlobUserHeight;
	private string GlobUserHand;
	private string GlobUserWeight;
	private string GlobUserGender;
	private string GlobUserUnit;
	private string GlobUserHandicap;
	private string GlobUserBPlayAudio;

	/// <summary>
	/// Written through SaveGlobalMasterName, which skips empty input.
	/// </summary>
	private string GlobMasterName;
	private bool bRTState;

	private string GlobEmail;
	private string GlobUserPW;

	private string GlobalKey;
	/// <summary>
	/// This key is passed through Int32.Parse whenever the plugin is told to choose a club (clean
	/// with special 1, and the STATE_SET_CLUB retry), so it has to hold integer text by then.
	/// </summary>
	private string Glob_UserCurClubKey;
	private string Glob_UserCurClubLoft;
	private string Glob_UserCurClubName;
	/// <summary>
	/// backupClubName and resetClubName copy between this and Glob_UserCurClubName, so a club
	/// choice can be put aside and restored.
	/// </summary>
	private string Glob_UserSelectedClubName;
	private string Glob_UserCurSetKey;
	private bool isLogin;
	private bool ClickAddOrEdit;

	/// <summary>
	/// Shared swing records: locSwingRecord is the player's latest swing and masterSwingRecord the
	/// reference swing. Both stay null until Start creates them, and the plugin handlers write
	/// their fields in place rather than replacing the objects.
	/// </summary>
	public static SwingRecord locSwingRecord = null;
	public static SwingRecord masterSwingRecord = null;
	
	/// <summary>
	/// Clones taken the first time a swing success and master vectors arrive after the backup flags
	/// are re-armed; ReSetBackUp copies them back into the static records.
	/// </summary>
	public SwingRecord BackUplocSwingRecord = null;
	public SwingRecord BackUpmasterSwingRecord = null;
	/// <summary>
	/// Filled by backUpCurrentSwingBeforeStats and read by recoverCurrentSwingFromStats; while it
	/// is null recovery does nothing.
	/// </summary>
	public SwingRecord BackUplocSwingRecordBeforeStas = null;
	
	private int m_nChooseClubCount;
	
	/// <summary>
	/// The first MemoryScript's GameObject, registered in Awake and read by GetInstance; any later
	/// instance leaves it as it is.
	/// </summary>
	public static GameObject ThisObject = null;
	
	/// <summary>
	/// Wraps _BTCurState, not isBTConnect; getCurBTState, setCurBTState and stateReported work on
	/// isBTConnect instead.
	/// </summary>
	public bool BTConnectFlage
	{
		get{return _BTCurState;}
		set {_BTCurState = value;}
	}
	
	/// <summary>
	/// Current step of the swing workflow; ShowBTStatus and DataCalcError compare against it to
	/// decide which screen's dialog to drive.
	/// </summary>
	private AppState localState;
	/// <summary>
	/// Starts as UNLOCK, the enum's zero value, until SetCurSceenState changes it.
	/// </summary>
	private CurSceenState CurSState;
	
	private bool isFirstTimePlay;
	public bool bGolb_NewState;
	/// <summary>
	/// Loading panel last passed to SetLoadPanel. AsyncLoad starts a scene load only while this is
	/// non-null, and DisableFlower and CheckLoadFlage hide it.
	/// </summary>
	private GameObject LoadPanelObejct;
	public bool isIntoMain;
	/// <summary>
	/// Both backup flags start true and are cleared when their backup is taken, making each backup
	/// one-shot until ReSetBackUpFlage sets them again.
	/// </summary>
	private bool bNeedToBackUp = true;
	private bool bMasterNeedToBackUp = true;
	
	/// <summary>
	/// Connection state as last reported by stateReported through setCurBTState.
	/// </summary>
	private bool isBTConnect = true;
	private bool BTCurState = true;
	private bool _BTCurState = true;
	/// <summary>
	/// Written as-is by firmwareReport.
	/// </summary>
	public string firmwareRevStr = string.Empty;
	
	/// <summary>
	/// Assigned in the scene. resetLocalAudioSource swaps the clips of the connect-failed,
	/// connect-success and swing-error sources to the stored language before each plugin report is
	/// handled.
	/// </summary>
	public AudioSource BTConnectFailed = null;
	public AudioSource BTConnectSuccess = null;
	public AudioSource AddressOK = null;
	public AudioSource swingErrorSouce = null;

	private bool LoadFlage = false;
	
	
	private CUserInfoData m_UserInfoData = new CUserInfoData();
	/// <summary>
	/// Starts as REGIST_TO_SET until SetSceenState changes it.
	/// </summary>
	private SceenState SState = SceenState.REGIST_TO_SET;

	public string SplitEmailForDefName = string.Empty;
	
	public bool LocalSwitch = true;
	
	/// <summary>
	/// Last numeric UIState the plugin reported. invokeGetAnaState sends it back to
	/// Plugins.getAnaState, and clearState and clearToIdleState reset it to 0.
	/// </summary>
	private int locPluginState = 0;
	
	public bool hasPlaySwingSaved = false;
	
	/// <summary>
	/// Accepts only 0 or 1; any other value is logged and the previous style stays.
	/// </summary>
	public int AudioStyle
	{
		get{ return audioStyle;}
		set {
			if(value == 0 || value == 1)
			{
				audioStyle = value;
			}
			else
			{
				NGUIDebug.Log("class[MemoryScript] func[AudioStyle] audioStyle:is wrong" );
			}
				
		}
	}//0 表示横屏，1 表示竖屏
	//==============================================
	// Variables
	//==============================================

	
	private List<string> StrList_InitXML = new List<string>();
	/// <summary>
	/// Filled in step by International_ReadInitXML: index i of ListNodeName holds the first
	/// attribute of the i-th language element and index i of StrList_InitXML its inner text. Each
	/// call appends, so reading twice duplicates the entries.
	/// </summary>
	private List<string> ListNodeName = new List<string>();
	public List<UIFont> International_Font;
	/// <summary>
	/// Whole text of the language XML read by International_ReadXML; it stays empty if the read
	/// fails.
	/// </summary>
	private string Str_Language = string.Empty;
	
	public XmlDocument KXmlDocument;
	public GameObject authCheckingLanguageObj;

	private AsyncOperation async = null; // When assigned, load is in progress.

	private GameObject _CurrentLanguageObject;
	public float powerLevel = 0.0f;
	private string _currSelectedStatistics = string.Empty;
	private bool _bOpenVideoCapture = false;
	/// <summary>
	/// Loaded from PlayerPrefs in Awake, where a stored 0 is replaced by 2.
	/// </summary>
	private float InvokeTime;
	private bool _isManualSwingAgain = true;
	private bool _isChallenge = true;
	private bool isPlayAudio = true;
	private int audioStyle = 0;
	/// <summary>
	/// Sensor voltage updated by SetBatteryLevel. With the starting 3.6, GetBatteryPercentage gives
	/// 20 and GetBatteryLevel gives 1.
	/// </summary>
	public float voltageValue = 3.6f;
	
	public string ScreenDataFrom;
	public string ScreenDataTo;
	
	/// <summary>
	/// Filled from the config XML by SetConfigFromXML.
	/// </summary>
	public string LoginURL;
	public string RegistURL;
	
	
	
	/// <summary>
	/// Created on first use by CreateInternationalTool and then reused for every
	/// updateToInternational call.
	/// </summary>
	private InternationalTool _iTool;
	
	/// <summary>
	/// Reads and writes the CurLanguage PlayerPrefs key and saves on every set; SetCurLanguage
	/// writes the same key.
	/// </summary>
	public string CurLanguageXML
	{
		get{return PlayerPrefs.GetString("CurLanguage");}
		set{PlayerPrefs.SetString("CurLanguage", value);PlayerPrefs.Save();}	
	}
	
	public GameObject CurrentLanguageObject
	{
		get{return _CurrentLanguageObject;}
		set{_CurrentLanguageObject = value;}
	}
	

	public string currSelectedStatistics
	{
		get{return _currSelectedStatistics;}
		set{_currSelectedStatistics = value;}
	}
	
	public  bool bOpenVideoCapture
    {
    	get{return _bOpenVideoCapture;}
    	set{_bOpenVideoCapture = value;}
    }
	
	public bool isManualSwingAgain
	{
		get{return _isManualSwingAgain;}
		set{_isManualSwingAgain = value;}
	}//自揮桿切換由用戶決定
	
	public bool isChallenge
	{
		get{return _isChallenge;}
		set{_isChallenge = value;}
	}//自揮桿切換由用戶決定
	
	public bool IsPlayAudio
	{
		get{return isPlayAudio;}
		set{isPlayAudio = value;}	
	}//用于全局控制所有语音的开关，避免关闭语音后还是可以听到
	
	

	#region 场景切换记录
	/// <summary>
	/// LoadLevel keeps at most this many history entries: with 10, the 11th recorded load drops the
	/// oldest one.
	/// </summary>
	private int maxHistoryNumber = 10;
	/// <summary>
	/// Scene names with the most recent at the front; created lazily in LoadLevel, so every reader
	/// treats null as an empty history.
	/// </summary>
	private LinkedList<string> histories;
	#endregion
	/// <summary>
	/// Set from Plugins.getCurSwingIDInSwing right after committed swing data is written into
	/// locSwingRecord.
	/// </summary>
	private int _curSwingIDInSwing;
	
	public int curSwingIDInSwing{
		get{return _curSwingIDInSwing;}
		set{_curSwingIDInSwing = value;}
	}
	
	/// <summary>
	/// Runs before Start: calls setGlobalDatabase on the current Android activity, scales the
	/// object to zero so it isn't seen, keeps it across scene loads and registers it as ThisObject
	/// when none is registered yet.
	/// </summary>
	private void Awake()
	{
		// The plugin's numbers use a dot, whatever the phone's language.
		System.Globalization.CultureInfo.DefaultThreadCurrentCulture = System.Globalization.CultureInfo.InvariantCulture;
		AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");   
		AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity");
		jo.Call("setGlobalDatabase");
		this.transform.localScale = Vector3.zero;
		DontDestroyOnLoad(this.gameObject);
		
		if(ThisObject == null)
		{
			ThisObject = this.gameObject;
			
		}
		else
		{
		}
		
		Plugins.initAppData();
		
		#region 状态初始化
		setLocalState(AppState.IDLE);//state should be initialized as "STATE_IDLE"
		LocalSwitch = true;
		#endregion
		// A stored 0 counts as unset, so on first run 2 is written and read back; a saved 0 is
		// replaced the same way.
		InvokeTime = PlayerPrefs.GetFloat("InvokeTime");
		if (InvokeTime.Equals(0f))
		{
			PlayerPrefs.SetFloat("InvokeTime",2);
			PlayerPrefs.Save();
			InvokeTime = PlayerPrefs.GetFloat("InvokeTime");
		}
	}
	
	/// <summary>
	/// Picks the platform documents folder, appends the file name and reads the config from there.
	/// Any exception, such as a missing file or node, is printed and the URLs keep their earlier
	/// values.
	/// </summary>
	public void LoadConfig(string str_filename)
	{
		NGUIDebug.Log("LoadConfig");
		string filePath =string.Empty;
		
		if(Application.platform==RuntimePlatform.IPhonePlayer)
		{   
			// On iOS dataPath ends in a five-character folder segment that is cut off, then the
			// last remaining segment is dropped too. For .../App/My.app/Data this gives
			// .../App/My.app and then .../App/Documents/.
			filePath= Application.dataPath.Substring(0,Application.dataPath.Length-5);
			filePath=filePath.Substring(0,filePath.LastIndexOf('/'))+"/Documents/";   
		}
		else if(Application.platform==RuntimePlatform.Android)
		{
			filePath=Application.persistentDataPath+"/";
		}
		else
		{
			// Editor and desktop builds read from a Resource/Documents folder under the data path.
			filePath=Application.dataPath+"/Resource/Documents/";
		}
		
		print("filePath"+filePath);
		filePath += str_filename;
		try
		{
			LoadConfigFromXML(filePath);
		}
		catch(Exception e)
		{
			print("The Process is failed:" + e.ToString());
		}
	}
	
	/// <summary>
	/// Builds a Config element holding DebugLog 1 and the register and login URLs, using the node
	/// names LoadConfigFromXML reads back.
	/// </summary>
	private void WriteDefaultConfigToXML(string str_vfilename)
	{
		NGUIDebug.Log("write xml");
		XmlDocument KXmlDoc = new XmlDocument();
		XmlElement RootNode = KXmlDoc.CreateElement("Config");
		XmlElement LogNode = KXmlDoc.CreateElement("DebugLog");
		XmlElement LabServerNode = KXmlDoc.CreateElement("URL_Regist");
		XmlElement CustomerServerNode = KXmlDoc.CreateElement("URL_Login");
		
		LogNode.InnerText = "1";
		LabServerNode.InnerText = "http://203.0.113.10/Register.php";
		CustomerServerNode.InnerText = "http://203.0.113.10/Login.php";
		
		RootNode.AppendChild(LogNode);
		RootNode.AppendChild(LabServerNode);
		RootNode.AppendChild(CustomerServerNode);
		
		KXmlDoc.Save(Application.dataPath + "/Config/iTrainer_Config.xml");
	}
	
	/// <summary>
	/// Each node is read with XMLTool.ReadXmlNode2, and only its first match is used. An empty
	/// result makes the [0] index throw, which LoadConfig catches; settings applied before the
	/// failing node stay, since DebugLog is set first and URL_Login last.
	/// </summary>
	private void LoadConfigFromXML(string str_vfilename)
	{
		NGUIDebug.Log("load xml");
		string strXMLData = System.IO.File.ReadAllText(str_vfilename);
		print("config xml:" + strXMLData);
		List<string> stringList1 = XMLTool.ReadXmlNode2(strXMLData, "/Config/DebugLog");
		List<string> stringList2 = XMLTool.ReadXmlNode2(strXMLData, "/Config/URL_Regist");
		List<string> stringList3 = XMLTool.ReadXmlNode2(strXMLData, "/Config/URL_Login");
		
		
		SetConfigFromXML("DebugLog", stringList1[0]);
		SetConfigFromXML("URL_Regist", stringList2[0]);
		SetConfigFromXML("URL_Login", stringList3[0]);
	}
	
	/// <summary>
	/// Only the exact text 1 turns debug output on; any other DebugLog value, true included, turns
	/// it off. Unknown node names change nothing but the URLs are still logged.
	/// </summary>
	private void SetConfigFromXML(string str_nodename ,string srt_value)
	{
		switch(str_nodename)
		{
		case "DebugLog" :
			bool isTrue = (srt_value == "1")? true:false;
			
			NGUIDebug.isShowDebug = isTrue;
			break;
		case "URL_Regist" :
			RegistURL = srt_value;
			break;
		case "URL_Login" :
			LoginURL = srt_value;
			break;
		default :
			break;
		}
		NGUIDebug.Log("class[MemoryScript] func[SetConfigFromXML] RegistURL:" + RegistURL, Color.white);
		NGUIDebug.Log("class[MemoryScript] func[SetConfigFromXML] LoginURL:" + LoginURL, Color.white);
		
	}
	
	// Use this for initialization
	void Start () {
		// The records are created here and not in Awake, so a plugin handler that writes
		// locSwingRecord or masterSwingRecord before Start would find null.
		locSwingRecord = new SwingRecord();
		masterSwingRecord = new SwingRecord();
		BackUplocSwingRecord = new SwingRecord();
		BackUpmasterSwingRecord = new SwingRecord();
		
		bOpenVideoCapture = false;
		
		setLocalState(AppState.IDLE);
		StopAudio();
		
		AlwaysLight();
		
		setPluginsLanguage();
		// Polls the battery once per second after a one-second delay. CancelInvoke in clearState
		// stops this too, and callToSendBattery starts it again.
		InvokeRepeating("invokeStartGetBatteryLevel",1f,1f);//不要这么频繁地读取，较消耗CPU处理时间
	}
	
	/// <summary>
	/// Escape is how the Android back key arrives; GetKey is true on every frame while it is held,
	/// so onClickPhCancel is called once per frame for as long as it stays down.
	/// </summary>
	void Update()
	{
		if(Input.GetKey(KeyCode.Escape))
		{
			AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");   
			AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity");
			jo.Call("onClickPhCancel");
		}
	}

	
	/// <summary>
	/// All Save* setters here skip only the empty string; null is not equal to it, so passing null
	/// does overwrite the stored value.
	/// </summary>
	public void SaveGlobalMasterName(string vmastername)
	{
		if(vmastername != string.Empty)
		{
			GlobMasterName = vmastername;
		}
	}
	
	public string GetGlobalMasterName()
	{
		return GlobMasterName;
	}
	
	public void SaveGlobalUserName(string vusername)
	{
		if(vusername != string.Empty)GlobUserName = vusername;
	}
	
	public string GetGlobalUserName()
	{
		return GlobUserName;
	}

	public void SaveGlobalEmail(string vEmail)
	{
		if(vEmail != string.Empty)
		{
			GlobEmail = vEmail;
		}
	}
	
	public string GetGlobalEmail()
	{
		return GlobEmail;
	}
	
	public void SaveGlobalUserPW(string vUsePW)
	{
		if(vUsePW != string.Empty)
		{
			GlobUserPW = vUsePW;
		}
	}
	
	public string GetGlobalUserPW()
	{
		return GlobUserPW;
	}
	

	public void SaveGlobalKey(string vkey)
	{
		if(vkey != string.Empty)GlobalKey = vkey;
	}
	
	public string GetGlobalKey()
	{
		return GlobalKey;
	}

	#region Manager_ClubManagement
	/// <summary>
	/// Unlike the other setters this one stores empty text as well.
	/// </summary>
	public void M_SaveUserCurSetKey(string vSetkey)
	{
		Glob_UserCurSetKey = vSetkey;
	}
	
	public string M_GetUserCurSetKey()
	{
		return Glob_UserCurSetKey;
	}
	
	/// <summary>
	/// See Glob_UserCurClubKey: the stored text is parsed as an integer when a club is sent to the
	/// plugin.
	/// </summary>
	public void M_SaveUserCurClubKey(string vClubKey)
	{
		if(vClubKey != string.Empty)Glob_UserCurClubKey = vClubKey;
	}

	public string M_GetUserCurClubKey()
	{
		return Glob_UserCurClubKey;
	}
	
	public void M_SaveUserCurClubLoft(string vClubLoft)
	{
		if(vClubLoft != string.Empty)Glob_UserCurClubLoft = vClubLoft;
	}
	
	public string M_GetUserCurClubLoft()
	{
		return Glob_UserCurClubLoft;
	}
	
	public void M_SaveUserCurClubName(string vClubName)
	{
		if(vClubName != string.Empty)Glob_UserCurClubName = vClubName;
	}

	public string M_GetUserCurClubName()
	{
		return Glob_UserCurClubName;
	}
	
	public void M_SaveUserSelectedClubName(string vClubName)
	{
		if(vClubName != string.Empty)Glob_UserSelectedClubName = vClubName;
	}

	public string M_GetUserSelectedClubName()
	{
		return Glob_UserSelectedClubName;
	}
	
	/// <summary>
	/// Copies the current club name into the selected slot; resetClubName copies it back, so a
	/// caller can back up before a temporary change and restore after.
	/// </summary>
	public void backupClubName()
	{
		Glob_UserSelectedClubName = Glob_UserCurClubName;
	}
	
	public void resetClubName()
	{
		Glob_UserCurClubName = Glob_UserSelectedClubName;
	}
	#endregion

	
	/// <summary>
	/// Returns the component on ThisObject. When none is registered it makes a plane primitive and
	/// adds a MemoryScript; that component's Awake sees ThisObject already set, but still keeps the
	/// object across scenes and scales it to zero.
	/// </summary>
	public static MemoryScript GetInstance() {  
        if (ThisObject == null) {
  			ThisObject = GameObject.CreatePrimitive(PrimitiveType.Plane);
  			ThisObject.AddComponent<MemoryScript> ();
		}
        return ThisObject.GetComponent<MemoryScript> ();  
    }
    
   public void SetLoginFlage(bool vfalge)
   {
   		this.isLogin = vfalge;
   }
   
   public bool GetLoginFalge()
   {
   		return this.isLogin;
   }
    
   public void SetChooseClubCount(int ncount)
   {
   		m_nChooseClubCount = ncount;
   }
   
   public int GetChooseClubCount()
   {
   		return m_nChooseClubCount;
   }
   
   public void SetClickAddOrEdit(bool bflage)
   {
   		this.ClickAddOrEdit = bflage;
   }
   
   public bool GetClickAddOrEdit()
   {
   		return this.ClickAddOrEdit;
   }
   
   /// <summary>
   /// Returns the same CUserInfoData every time, so all callers share and change one object.
   /// </summary>
   public CUserInfoData ReturnUserInfoDataClass()
   {
   		return m_UserInfoData;
   }
   
   public void M_SaveUserAge(string vage)
	{
		if(vage != string.Empty)this.GlobUserAge = vage;
	}

	public string M_GetUserAge()
	{
		return this.GlobUserAge;
	}
	
	public void M_SaveUserHeight(string vh)
	{
		if(vh != string.Empty)this.GlobUserHeight = vh;
	}
	
	public string M_GetUserHeight()
	{
		return	this.GlobUserHeight;
	}
	
	public void M_SaveUserHand(string vhand)
	{
		if(vhand != string.Empty)this.GlobUserHand = vhand;
	}
	
	public string M_GetUserHand()
	{
		return this.GlobUserHand;
	}
	
	public void M_SaveUserWeight(string vw)
	{
		if(vw != string.Empty)this.GlobUserWeight = vw;
	}
	
	public string M_GetUserWeight()
	{
		return this.GlobUserWeight;
	}
	
	public void M_SaveUserGender(string vGender)
	{
		if(vGender != string.Empty)this.GlobUserGender = vGender;
	}
	
	public string M_GetUserGender()
	{
		return this.GlobUserGender;
	}
	
	public void M_SaveUserUnit(string vUnit)
	{
		if(vUnit != string.Empty)this.GlobUserUnit = vUnit;
	}
	
	public string M_GetUserUnit()
	{
		return this.GlobUserUnit;
	}
	
	public void M_SaveUserHandicap(string vHandicap)
	{
		if(!string.Empty.Equals(vHandicap))this.GlobUserHandicap = vHandicap;
	}
	
	public string M_GetUserHandicap()
	{
		return this.GlobUserHandicap;
	}
	
	/// <summary>
	/// Stores the setting and passes it on to the plugin, where only the exact text Mute means
	/// false and any other non-empty text true. Empty input changes neither side.
	/// </summary>
	public void M_SaveUserIsPlayAudio(string vIsPlayAudio)
	{
		if(!string.Empty.Equals(vIsPlayAudio))this.GlobUserBPlayAudio = vIsPlayAudio;
		
		M_SaveUserIsPlayAudioToPlugins(vIsPlayAudio);
	}
	
	public void M_SaveUserIsPlayAudioToPlugins(string vIsPlayAudio)
	{
		if(!string.Empty.Equals(vIsPlayAudio))
		{
			if("Mute".Equals(vIsPlayAudio)){
				Plugins.setLocUserBPlayAudio(false);
			}
			else{
				Plugins.setLocUserBPlayAudio(true);
			}
		}
	}
	
	public string M_GetUserIsPlayAudio()
	{
		return this.GlobUserBPlayAudio;
	}
	
	
	#region State control
	/// <summary>
	/// setInfoData moves this forward as plugin actions succeed: clean to IDLE, setclub to BEARING,
	/// calibrate to ADDRESS, address and readdresssuccess to SWING. clearState and clearToIdleState
	/// return it to IDLE.
	/// </summary>
	public enum AppState {
	    DISCONNECTED = -1,
	    IDLE = 0,
	    CONNECTED = 1,
	    CHOOSECLUB = 2,
	    BEARING = 3,
	    ADDRESS = 4,
	    SWING = 5
	}
	public enum SwingType {
		IMPACT_NO_BALL = 1,
		IMPACT_BALL = 2
	}
	
	/// <summary>
	/// Chooses which clip setDynamicAudioClip loads into an AudioSource.
	/// </summary>
	public enum AudioSourceType{
		AUDIO_WELCOME = 0,
		AUDIO_ADDRESS_FAILED = 1,
		AUDIO_ADDRESS_OK = 2,
		AUDIO_BTCONNECT_FAILED = 3,
		AUDIO_BTCONNECT_OK = 4,
		AUDIO_ADDRESSING_START = 5,
		AUDIO_CALIBRATE_START = 6,
		AUDIO_SWING_FAILED = 7, 
		AUDIO_SWING_ERROR = 8,
		AUDIO_UPLOADING = 9,
		AUDIO_SWING_OK = 10
	}
	
	/// <summary>
	/// Chooses the unit pair in setUnitLabel and the factor in USToMetric and MetricToUS.
	/// </summary>
	public enum UnitsType{
		UNIT_LENGTH = 0,
		UNIT_DISTANCE = 1,
		UNIT_WEIGHT = 2,
		UNIT_SPEED = 3
	}
	// setUnitLabel's labelType: 0 is an NGUI UILabel.
	public static class Align { public const int LEFT = 0; }
	
	/// <summary>
	/// Stored through SetSceenState and read through GetSceenState.
	/// </summary>
	public enum SceenState{
	REGIST_TO_SET = 1,
	ADD_TO_SET = 2,
	EDITOR_TO_SET = 3,
	MANAGER_TO_EDITOR = 4,
	MANAGER_TO_ADD = 5,
	LOGIN_TO_FACEBOOK = 6,
	LOGIN_TO_TWITTER = 7,
	MANAGER_TO_LOGIN = 8,
	DASHBOARD_TO_HISTORY = 9,
	SELECT_TO_LOGIN = 10,
	SELECT_TO_REGISTER = 11,
	DELETEUSER_TO_SELECTION = 12,
	STATENULL = 13,
	MANAGER_TO_LOGIN_LANGUAGE = 14,
	CLUBMANAGEMENT_SET = 15,
	CLUBMANAGEMENT_CLUB = 16
	}
	/// <summary>
	/// Stored through SetCurSceenState and read through GetCurSceenState.
	/// </summary>
	public enum CurSceenState{
	  UNLOCK = 0,
	  LOCK = 1
	}
	#endregion
	
	#region WebBrowser

	public CurSceenState GetCurSceenState()
	{
		return this.CurSState;
	}

	public SceenState GetSceenState()
	{
		return this.SState;
	}
	#endregion
	
	//**************check state of progress ***************//
	public enum UIState
    {
        /// <summary>
        /// These numbers match the state numbers the plugin sends; notifyLocalState and
        /// showErrorInfo cast the parsed integer straight to this enum, so an unknown number falls
        /// to their default case and does nothing.
        /// </summary>
        STATE_IDLE = 0,
        STATE_CONNECTED = 1,
        STATE_DISCONNECTED = 2,
        STATE_SET_CLUB =3,
        STATE_BEARING =4,
        STATE_ADDRESS =5,
        STATE_SWING =6,
        STATE_CHECK_ANA_STATE_0 =7,
        STATE_CHECK_ANA_STATE_1 =8,
        STATE_CHECK_SWING = 9,
        STATE_GET_SWING_STATS =10,
        STATE_GET_CLUB_MATRIX = 11,
        STATE_GET_FILE = 12,
        STATE_RSP_FILE = 13,
    };
	
	#region receive data from plugins
	
	public void setLocalState(AppState stateID){
		this.localState = stateID;
	}
	public AppState getLocalState() {
		return this.localState;
	}
	
	public void SetSceenState(SceenState vstate)
	{
		SState = vstate;
	}
	
	public void SetCurSceenState(CurSceenState vCurState)
	{
		CurSState = vCurState;
	}
	
	public void SetFirstTime(bool vflage)
	{
		isFirstTimePlay = vflage;
	}
	
	public bool GetFirstTime()
	{
		return isFirstTimePlay;
	}
	
	/// <summary>
	/// Reloads the three prompt clips for the stored language; setDynamicAudioClip leaves a clip as
	/// it is when no language is stored.
	/// </summary>
	public void resetLocalAudioSource()
	{	
		setDynamicAudioClip(BTConnectFailed,AudioSourceType.AUDIO_BTCONNECT_FAILED);
		setDynamicAudioClip(BTConnectSuccess,AudioSourceType.AUDIO_BTCONNECT_OK);
		setDynamicAudioClip(swingErrorSouce,AudioSourceType.AUDIO_SWING_ERROR);
	}
	
	/// <summary>
	/// Handles the plugin's action and state report. Success moves the chain on: clean goes to IDLE
	/// and, with special 1, resends the club and calls setTimeAction; settime triggers
	/// setClubAction; setclub loads Calibration and starts bearing; calibrate starts address;
	/// address loads Swing_Now; swing shows the result screen. Other states report a failed or
	/// errored swing, a re-address or committed swing data.
	/// </summary>
	public void setInfoData(string infoXML) {
		string action = string.Empty;
		string state = string.Empty;
		string extraInfo = string.Empty;
		SwingRecord swing = new SwingRecord ();
		
		XmlDocument doc = new XmlDocument ();
		
		// (1)加载 XML 文件成功。
		doc.LoadXml(infoXML);
		// (3)获取 ProductInfo 节点对象（相当于 JavaScript 中的 document.ProductInfo，JQuery 中的 $（文档）类似的操作）。
		XmlNode ProductInfo = doc.SelectSingleNode("iTrainer");
		// The root element must be iTrainer with action and state children.
		action = ProductInfo.SelectSingleNode("action").InnerText;
		state = ProductInfo.SelectSingleNode("state").InnerText;

		// Clips are reset before any branch can play swingErrorSouce, so the prompt comes in the
		// current language.
		resetLocalAudioSource();
		
		if(action == null || state == null)
		{
			NGUIDebug.Log("xml format wrong!", Color.white);
			
			return;
		}
		
		// A finished swing closes the loading view of the Swing_Now screen when that screen is
		// loaded; FindObjectOfType returns null otherwise and the step is skipped.
		if(state.Equals("finished") && action.Equals("swing"))
		{
			SwingNowManageObjectScript script = (SwingNowManageObjectScript)GameObject.FindObjectOfType(typeof(SwingNowManageObjectScript));
			if(script != null)
			{
				script.callEndLoading();
			}
		}
		
		if(state.Equals("success"))
		{
			NGUIDebug.Log(action + " success!");
			if(action.Equals("clean"))
			{
				setLocalState(AppState.IDLE);
				// special is read only for clean. The value 1 restarts the chain by choosing the
				// saved club and setting the time, which later comes back as settime and then
				// setclub.
				extraInfo = ProductInfo.SelectSingleNode("special").InnerText;
				if("1".Equals(extraInfo))
				{
					NGUIDebug.Log("into clean and set time action", Color.white);
					Plugins.chooseClubByKey(Int32.Parse(M_GetUserCurClubKey()));
					Plugins.setTimeAction();
				}
			}
			if(action.Equals("settime"))
			{
				Plugins.setClubAction();
			}
			if(action.Equals("setclub"))
			{
				setLocalState(AppState.BEARING);
				// The scene load is recorded in history and runs asynchronously, while bearing
				// starts 0.5 s later through Invoke, after this method has returned.
				GetInstance().LoadLevel("Calibration",true,true);
				// Invoke finds the method by its name string, so renaming invokeStartBearing or
				// the other invoke wrappers breaks these calls without a compile error.
				Invoke("invokeStartBearing",0.5f);
			}
			if(action.Equals("calibrate"))
			{
				setLocalState(AppState.ADDRESS);
				CalibrateManageScript calibrateScript = (CalibrateManageScript)GameObject.FindObjectOfType(typeof(CalibrateManageScript));
				if(calibrateScript != null)
				{
					calibrateScript.SwitchUIByNum(1);
				}
				Invoke("invokeStartAddress",0.2f);
			}
			if(action.Equals("address"))
			{
				// This report can arrive while any of several screens is loaded, so each is looked
				// up. Every one found hands its loading panel to SetLoadPanel; the last one
				// assigned is the panel AsyncLoad uses to load Swing_Now, and with none set
				// AsyncLoad does not load.
				setLocalState(AppState.SWING);
				
				CalibrateManageScript calibrateScript = (CalibrateManageScript)GameObject.FindObjectOfType(typeof(CalibrateManageScript));
				SwingOKManageObjectScript swingOKScript = (SwingOKManageObjectScript)GameObject.FindObjectOfType(typeof(SwingOKManageObjectScript));
				SwingOKVideoCaptureManageObjectScript swingOKVideoCaptureScript = (SwingOKVideoCaptureManageObjectScript)GameObject.FindObjectOfType(typeof(SwingOKVideoCaptureManageObjectScript));
				SwingAnalysisManageObject swingAnslysisScript = (SwingAnalysisManageObject)GameObject.FindObjectOfType(typeof(SwingAnalysisManageObject));
				SwingAnalyseManageObjectScript swingAnalyseScript = (SwingAnalyseManageObjectScript)GameObject.FindObjectOfType(typeof(SwingAnalyseManageObjectScript));
				DashboardManageScript dashboardScript =	(DashboardManageScript)GameObject.FindObjectOfType(typeof(DashboardManageScript));
				DashboardPuttingManageScript dashboardPuttingScript = (DashboardPuttingManageScript)GameObject.FindObjectOfType(typeof(DashboardPuttingManageScript));
				if(calibrateScript)
					calibrateScript.callSetLoadPanel();
				
				if(swingOKScript)
					SetLoadPanel(swingOKScript.loadingPanel);
					
				if(swingOKVideoCaptureScript)
				{
					// When the video capture screen is open, the plugin's video is closed before
					// leaving it.
					Plugins.quitVideo();
					SetLoadPanel(swingOKVideoCaptureScript.loadingPanel);
				}
					
				
				if(swingAnslysisScript)
					SetLoadPanel(swingAnslysisScript.loadingPanel);
					
				if(swingAnalyseScript)
					SetLoadPanel(swingAnalyseScript.loadingPanel);
					
				if(dashboardScript)
					SetLoadPanel(dashboardScript.loadingPageObject);
				
				if(dashboardPuttingScript)
					SetLoadPanel(dashboardPuttingScript.loadingPageObject);
					
				Resources.UnloadUnusedAssets();
				
				// Swing_Now is not recorded, so LoadPreviousLevel from the result screen returns
				// to the screen before it.
				GetInstance().LoadLevel("Swing_Now",true,false);
				
				NGUIDebug.Log("localState::"+localState);
			}
			if(action.Equals("swing"))//this action occurs after user starts swinging
			{
				SwingNowManageObjectScript script = (SwingNowManageObjectScript)GameObject.FindObjectOfType(typeof(SwingNowManageObjectScript));
				if(script != null)
				{
					script.callEndLoading();
					// The player's record is backed up only on the first swing success after
					// ReSetBackUpFlage, and only when the Swing_Now screen is present.
					if(bNeedToBackUp){
						BackUplocSwingRecord = (SwingRecord)locSwingRecord.clone();
						bNeedToBackUp = false;
					}
				}
				GetInstance().startBluetoothHeart();
				
				// In challenge mode the line view is always loaded. Otherwise the stored default
				// screen chooses: 3DMODE loads the line view, DASHBOARD the dashboard, and any
				// other value loads nothing. LoadLevel may still turn these into the video capture
				// or putting versions.
				string str_Mode = Plugins.getLocUserDefaultScreen();
				
				NGUIDebug.Log("Str Mode::::"+str_Mode,Color.white);
				
				if(isChallenge)
				{
					GetInstance().LoadLevel("Swing_OK_Line",true,true);
				}else
				{
					if(str_Mode.Equals("3DMODE"))
					{
						GetInstance().LoadLevel("Swing_OK_Line",true,true);
					}
					if(str_Mode.Equals("DASHBOARD"))
					{
						GetInstance().LoadLevel("DashBoard",true,true);
					}
				}
			}
		}else
		{
			// Both failedswing and errorswingmovement play the error prompt when audio is on; only
			// failedswing also tells the Swing_Now screen.
			if(state.Equals("failedswing"))
			{
				if(GetInstance().IsPlayAudio)
				{
					swingErrorSouce.Play();
				}
				SwingNowManageObjectScript script = (SwingNowManageObjectScript)GameObject.FindObjectOfType(typeof(SwingNowManageObjectScript));
				if(script != null)
				{
					script.callFailedSwing();
				}
			}else{
				
				if(state.Equals("errorswingmovement"))
				{
					if(GetInstance().IsPlayAudio)
					{
						swingErrorSouce.Play();
					}
				}else{
		
					// The address prompt goes through Invoke with zero delay rather than a direct
					// call; playAddressOK does not check IsPlayAudio.
					if(state.Equals("readdresssuccess"))
					{
						setLocalState(AppState.SWING);
						Invoke("playAddressOK",0.0f);
					}
					else if(state.Equals("committedswing"))
					{
						// A committed swing report carries swingData with the result values,
						// uploadProgress with the current and total counts as first and second
						// child, or neither, which only logs. For example, uploadProgress children
						// 3 and 10 call callLoadingContent(3, 10).
						XmlNode swingDataNode = ProductInfo.SelectSingleNode("swingData");
						XmlNode uploadProgressNode = ProductInfo.SelectSingleNode("uploadProgress");
						if(swingDataNode == null && uploadProgressNode == null)
						{
							NGUIDebug.Log("Swing OK");
							return;
						}
						if(swingDataNode == null)
						{
							int uploadTotal = int.Parse(uploadProgressNode.ChildNodes[1].InnerText);
							int uploadCurrent = int.Parse(uploadProgressNode.ChildNodes[0].InnerText);
							SwingNowManageObjectScript swingNowScript = GameObject.FindObjectOfType(typeof(SwingNowManageObjectScript)) as SwingNowManageObjectScript;
							if(swingNowScript != null)
							{
								swingNowScript.callLoadingContent(uploadCurrent, uploadTotal);
							}
						}else
						{
							// The results are written into locSwingRecord first, then the plugin
							// is asked for the swing id.
							setSwingRecordValue(swingDataNode);
							_curSwingIDInSwing = Plugins.getCurSwingIDInSwing();
						}
					}
				}
			}
		}
	}
	
	
	
	/// <summary>
	/// Called by name through Invoke from setInfoData.
	/// </summary>
	public void playAddressOK()
	{
		AddressOK.Play();
	}
	
	/// <summary>
	/// Poll driver for analysis and file transfer: the plugin reports a numeric state and an info
	/// text. An uncompleted analysis or swing state asks for the state again after 0.3 s; a
	/// completed swing check (9) requests the stats; completed stats (10) request the swing file;
	/// an uncompleted file step (12) starts reading the file. Each call stores the state in
	/// locPluginState for the next poll.
	/// </summary>
	public void notifyLocalState(string infoXML)
	{
		XmlNode stateNode = XMLTool.ReadXmlNode3(infoXML,"//iTrainer/state");
		XmlNode infoNode = XMLTool.ReadXmlNode3(infoXML,"//iTrainer/info");
		if(stateNode != null && infoNode != null)
		{
			string stateStr = stateNode.InnerText;
			string infoStr = infoNode.InnerText;
			print("stateStr is:" + stateStr + " ++ infoStr is:" + infoStr);
			if(!String.IsNullOrEmpty(stateStr) && !String.IsNullOrEmpty(infoStr))
			{
				// A non-numeric state throws here; the checks above rule out only empty text.
				int flagState = int.Parse(stateStr);
				locPluginState = flagState;
				
				
				UIState cmdState = (UIState)flagState;
				switch(cmdState)
				{
				case UIState.STATE_CHECK_ANA_STATE_0 :
							if("uncompleted".Equals(infoStr))
							{
								Invoke("invokeGetAnaState",0.3f);
							}
							break;
				case UIState.STATE_CHECK_ANA_STATE_1 :
							if("uncompleted".Equals(infoStr))
							{
								Invoke("invokeGetAnaState",0.3f);
							}
							break;
				case UIState.STATE_SWING :
							if("uncompleted".Equals(infoStr))
							{
								Invoke("invokeGetAnaState",0.3f);
							}
							break;
				case UIState.STATE_CHECK_SWING :
							if("uncompleted".Equals(infoStr))
							{
								Invoke("invokeGetAnaState",0.3f);
							}else if("completed".Equals(infoStr))
							{
								Plugins.getSwingStats();
							}
							break;
				case UIState.STATE_GET_SWING_STATS :
							if("completed".Equals(infoStr))
							{
								Plugins.getSwingFile();
							}
							break;
				case UIState.STATE_GET_FILE :
							if("uncompleted".Equals(infoStr))
							{
								Plugins.startGetFile();
							}
							break;
				default :
							break;
				}
			}
		}
	}
	
	/// <summary>
	/// Same dispatch as notifyLocalState, except that uncompleted states ask for the analysis state
	/// at once instead of after 0.3 s.
	/// </summary>
	public void notifyLocalStateWithoutInvoke(string infoXML)
	{
		XmlNode stateNode = XMLTool.ReadXmlNode3(infoXML,"//iTrainer/state");
		XmlNode infoNode = XMLTool.ReadXmlNode3(infoXML,"//iTrainer/info");
		if(stateNode != null && infoNode != null)
		{
			string stateStr = stateNode.InnerText;
			string infoStr = infoNode.InnerText;
			print("stateStr is:" + stateStr + " ++ infoStr is:" + infoStr);
			if(!String.IsNullOrEmpty(stateStr) && !String.IsNullOrEmpty(infoStr))
			{
				int flagState = int.Parse(stateStr);
				locPluginState = flagState;
				
				
				UIState cmdState = (UIState)flagState;
				switch(cmdState)
				{
				case UIState.STATE_CHECK_ANA_STATE_0 :
							if("uncompleted".Equals(infoStr))
							{
								invokeGetAnaState();
							}
							break;
				case UIState.STATE_CHECK_ANA_STATE_1 :
							if("uncompleted".Equals(infoStr))
							{
								invokeGetAnaState();
							}
							break;
				case UIState.STATE_SWING :
							if("uncompleted".Equals(infoStr))
							{
								invokeGetAnaState();
							}
							break;
				case UIState.STATE_CHECK_SWING :
							if("uncompleted".Equals(infoStr))
							{
								invokeGetAnaState();
							}else if("completed".Equals(infoStr))
							{
								Plugins.getSwingStats();
							}
							break;
				case UIState.STATE_GET_SWING_STATS :
							if("completed".Equals(infoStr))
							{
								Plugins.getSwingFile();
							}
							break;
				case UIState.STATE_GET_FILE :
							if("uncompleted".Equals(infoStr))
							{
								Plugins.startGetFile();
							}
							break;
				default :
							break;
				}
			}
		}
	}
	
	/// <summary>
	/// Retry handler: the plugin reports the failed state and how many retries it has made. Below 3
	/// the step for that state is sent again: club choice, bearing, address, an analysis poll after
	/// 0.3 s, stats or file. Example: state 4 with retryTime 2 calls bearingAction again, while
	/// retryTime 3 stops. Only the file step does something at 3 or more: it clears the state with
	/// restart.
	/// </summary>
	public void showErrorInfo(string infoXML)
	{
		NGUIDebug.Log("Get error information is:" + infoXML, Color.white);
		XmlNode stateNode = XMLTool.ReadXmlNode3(infoXML,"//iTrainer/state");
		XmlNode retryTimeNode = XMLTool.ReadXmlNode3(infoXML,"//iTrainer/retryTime");
		if(stateNode != null && retryTimeNode != null)
		{
			string stateStr = stateNode.InnerText;
			string retryStr = retryTimeNode.InnerText;
			print("stateStr is:" + stateStr + " ++ retryStr is:" + retryStr);
			if(!String.IsNullOrEmpty(stateStr) && !String.IsNullOrEmpty(retryStr))
			{
				int flagState = int.Parse(stateStr);
				int retime = int.Parse(retryStr);
				locPluginState = flagState;
				
				
				UIState cmdState = (UIState)flagState;
				switch(cmdState)
				{
				case UIState.STATE_SET_CLUB :
					if(retime < 3)
					{
						// The saved club key is parsed again here, so it must still hold integer
						// text.
						Plugins.chooseClubByKey(Int32.Parse(M_GetUserCurClubKey()));
					}
					break;
				case UIState.STATE_BEARING :
					if(retime < 3)
					{
						Plugins.bearingAction();
					}
					break;
				case UIState.STATE_ADDRESS :
					if(retime < 3)
					{
						Plugins.addressAction();
					}
					break;
				case UIState.STATE_CHECK_ANA_STATE_0 :
							if(retime < 3)
							{
								Invoke("invokeGetAnaState",0.3f);
							}
							break;
				case UIState.STATE_CHECK_ANA_STATE_1 :
							if(retime < 3)
							{
								Invoke("invokeGetAnaState",0.3f);
							}
							break;
				case UIState.STATE_SWING :
							if(retime < 3)
							{
								Invoke("invokeGetAnaState",0.3f);
								
							}
							break;
				case UIState.STATE_CHECK_SWING :
							if(retime < 3)
							{
								Invoke("invokeGetAnaState",0.3f);
							}
							break;
				case UIState.STATE_GET_SWING_STATS :
							if(retime < 3)
							{
								Plugins.getSwingStats();
							}
							break;
				case UIState.STATE_GET_FILE :
							if(retime < 3)
							{
								Plugins.getSwingFile();
							}else
							{
								//clean the data in the plugins
								MemoryScript.GetInstance().clearState(true);
							}
							break;
				default :
							break;
				}
			}
		}
	}
	
	/// <summary>
	/// Writes the swing path strings into locSwingRecord. The first two swingVectors children are
	/// back and down and are read outside the try, so a failure there reaches the caller. For
	/// fileType other than 7 it also reads hand paths and anchor indexes, each made relative to the
	/// sosRec stored by setSwingRecordValue; for example UMImpactIndex 250 with sosRec 40 stores
	/// 210.
	/// </summary>
	public void setVectorsData(string infoXML)
	{
		NGUIDebug.Log(infoXML);
		XmlDocument doc = new XmlDocument ();
		
		// (1)加载 XML 文件成功。
		doc.LoadXml(infoXML);
		// (3)获取 ProductInfo 节点对象（相当于 JavaScript 中的 document.ProductInfo，JQuery 中的 $（文档）类似的操作）。
		XmlNode ProductInfo = doc.SelectSingleNode("iTrainer");
		 
		// currentSr is the same object as locSwingRecord, so the writes land in the shared record;
		// clones taken earlier don't see them.
		SwingRecord currentSr = locSwingRecord;
		 
		currentSr.backPointsStr = ProductInfo.SelectSingleNode("swingVectors").ChildNodes[0].InnerText;
		currentSr.downPointsStr = ProductInfo.SelectSingleNode("swingVectors").ChildNodes[1].InnerText;
		
		// A parse failure inside this block is caught and printed, so fields assigned before it
		// keep their new values and the rest keep their old ones.
		try
		{
			currentSr.fileType = Int32.Parse(ProductInfo.SelectSingleNode("fileType").InnerText == null ? "7" : ProductInfo.SelectSingleNode("fileType").InnerText);
			if(currentSr.fileType != 7)
			{
				currentSr.backHandPointsStr = ProductInfo.SelectSingleNode("swingVectors").ChildNodes[2].InnerText;
				currentSr.downHandPointsStr = ProductInfo.SelectSingleNode("swingVectors").ChildNodes[3].InnerText;
				currentSr.back90AnchorIndex = Int32.Parse( XMLTool.ReadXmlNode3(infoXML,"iTrainer/UMBack90Index").InnerText) - currentSr.sosRec;
				currentSr.topBackAnchorIndex = Int32.Parse( XMLTool.ReadXmlNode3(infoXML,"iTrainer/UMEndBackIndex").InnerText) - currentSr.sosRec;
				currentSr.down90AnchorIndex = Int32.Parse( XMLTool.ReadXmlNode3(infoXML,"iTrainer/UMDown90Index").InnerText) - currentSr.sosRec;
				currentSr.impactAnchorIndex = Int32.Parse( XMLTool.ReadXmlNode3(infoXML,"iTrainer/UMImpactIndex").InnerText) - currentSr.sosRec;
				currentSr.lieAddr = double.Parse( XMLTool.ReadXmlNode3(infoXML,"iTrainer/lieaddr").InnerText);
				currentSr.lieImpact = double.Parse( XMLTool.ReadXmlNode3(infoXML,"iTrainer/lieimp").InnerText);
				currentSr.leanAddr = double.Parse( XMLTool.ReadXmlNode3(infoXML,"iTrainer/leanaddr").InnerText);
				currentSr.leanImp = double.Parse( XMLTool.ReadXmlNode3(infoXML,"iTrainer/leanimp").InnerText);
			}
		}
		catch(Exception e)
		{
			print("Unity:Error,Catch exception:" + e.Message);
		}
		NGUIDebug.Log("Set vectors success", Color.white);
	}
	
	/// <summary>
	/// Fills masterSwingRecord the way setVectorsData fills the player's record, reading the same
	/// nodes by path. Anchor indexes are made relative to masterSwingRecord.sosRec as stored by
	/// setMasterInfoData, and parse failures in the try are printed while earlier fields stay set.
	/// </summary>
	public void setMasterVectorsData(string infoXML)
	{
		NGUIDebug.Log("Have Got Here!");
		NGUIDebug.Log("Receive master vectors:" + infoXML, Color.white);
		
		
		
 		masterSwingRecord.backPointsStr = XMLTool.ReadXmlNode3(infoXML,"iTrainer/swingVectors/swingBack").InnerText;
		masterSwingRecord.downPointsStr = XMLTool.ReadXmlNode3(infoXML,"iTrainer/swingVectors/swingDown").InnerText;
		
		try
		{
			masterSwingRecord.fileType = Int32.Parse(XMLTool.ReadXmlNode3(infoXML,"iTrainer/fileType").InnerText == null ? "7" : XMLTool.ReadXmlNode3(infoXML,"iTrainer/fileType").InnerText);
			if(masterSwingRecord.fileType != 7)
			{
				masterSwingRecord.backHandPointsStr = XMLTool.ReadXmlNode3(infoXML,"iTrainer/swingVectors/swingBackHand").InnerText;
				masterSwingRecord.downHandPointsStr = XMLTool.ReadXmlNode3(infoXML,"iTrainer/swingVectors/swingDownHand").InnerText;
				masterSwingRecord.back90AnchorIndex = Int32.Parse(XMLTool.ReadXmlNode3(infoXML,"iTrainer/UMBack90Index").InnerText) - masterSwingRecord.sosRec ;
				masterSwingRecord.topBackAnchorIndex = Int32.Parse(XMLTool.ReadXmlNode3(infoXML,"iTrainer/UMEndBackIndex").InnerText) - masterSwingRecord.sosRec ;
				masterSwingRecord.down90AnchorIndex = Int32.Parse(XMLTool.ReadXmlNode3(infoXML,"iTrainer/UMDown90Index").InnerText) - masterSwingRecord.sosRec;
				masterSwingRecord.impactAnchorIndex = Int32.Parse(XMLTool.ReadXmlNode3(infoXML,"iTrainer/UMImpactIndex").InnerText) - masterSwingRecord.sosRec;
				masterSwingRecord.lieAddr = double.Parse(XMLTool.ReadXmlNode3(infoXML,"iTrainer/lieaddr").InnerText);
				masterSwingRecord.lieImpact = double.Parse(XMLTool.ReadXmlNode3(infoXML,"iTrainer/lieimp").InnerText);
				masterSwingRecord.leanAddr = double.Parse(XMLTool.ReadXmlNode3(infoXML,"iTrainer/leanaddr").InnerText);
				masterSwingRecord.leanImp = double.Parse(XMLTool.ReadXmlNode3(infoXML,"iTrainer/leanimp").InnerText);
			}
		}
		catch(Exception e)
		{
			print("Unity:Error,Catch exception:" + e.Message);
		}
		
		// The master backup is taken on the first master vectors after ReSetBackUpFlage; later
		// calls in the same cycle leave it as it is.
		if(bMasterNeedToBackUp)
		{
			BackUpmasterSwingRecord = (SwingRecord)masterSwingRecord.clone();
			bMasterNeedToBackUp = false;
		}
		NGUIDebug.Log("Set vectors success", Color.white);
	}
	
	/// <summary>
	/// Returns 0 rather than throwing for a null node, no children, an index out of range, empty
	/// text or text that doesn't parse. Example: with children 1.5 and x, index 0 gives 1.5 and
	/// indexes 1 and 2 give 0.
	/// </summary>
	private double getChildNodeInnerTextAsDouble( XmlNode node , int childIndex )
	{
		double returnValue = 0; 
		
		if (node == null)
		{ return returnValue ; }
		
		//检索对应index中的值
		XmlNodeList childNodes = node.ChildNodes ;
		
		if ( childNodes.Count <= 0 ) { return returnValue; }
		
		if ( childIndex < 0 || childIndex > childNodes.Count -1 )
		{ return returnValue ; }
		
		string innerText = childNodes [ childIndex ] .InnerText ;
		
		if ( string.IsNullOrEmpty ( innerText  ))
		{ return returnValue ;}
		
		return double.TryParse ( innerText , out  returnValue ) ? returnValue : 0 ;
	}
	
	/// <summary>
	/// Integer form of the helper above, with the same fallbacks to 0.
	/// </summary>
	private int getChildNodeInnerTextAsInt(XmlNode node , int childIndex) 
	{
		int innerText = 0; 
		
		if (node == null)
		{ return innerText ; }
		
		//检索对应index中的值
		XmlNodeList childNodes = node.ChildNodes ;
		
		if ( childNodes.Count <= 0 ) { return innerText; }
		
		if ( childIndex < 0 || childIndex > childNodes.Count -1 )
		{ return innerText ; }
		
		string innerTextAsString = childNodes [ childIndex ] .InnerText ;
		
		if ( string.IsNullOrEmpty ( innerTextAsString ))
		{ return innerText ;}
		
		return int.TryParse ( innerTextAsString , out innerText ) ? innerText : 0;
	}
	
	
	/// <summary>
	/// Copies swingData children by position into locSwingRecord: 0 addrLie to 11 swingArc as
	/// doubles, 12 backMs to 17 impType as integers, 19 distance to 29 leanImp as doubles, and 30
	/// bLeftHand; index 18 is skipped. Fewer than 31 children is only logged, and the first missing
	/// index throws into the catch, leaving the fields set before it.
	/// </summary>
	public void setSwingRecordValue(XmlNode swingDataNode)
	{
		try{
			
			if(swingDataNode.ChildNodes.Count < 31 )
			{
				print("Unity:Error,Swing data child note is less than expected.");
			}
			
			// double.Parse follows the device's number format, so the decimal separator in the
			// plugin's text has to match it.
			locSwingRecord.addrLie = double.Parse(swingDataNode.ChildNodes[0].InnerText); 
			locSwingRecord.addrPress = double.Parse(swingDataNode.ChildNodes[1].InnerText); 
			locSwingRecord.attackAngle = double.Parse(swingDataNode.ChildNodes[2].InnerText); 
			locSwingRecord.bearing = double.Parse(swingDataNode.ChildNodes[3].InnerText); 
			locSwingRecord.corrTwist = double.Parse(swingDataNode.ChildNodes[4].InnerText); 
			locSwingRecord.impFaceAngle = double.Parse(swingDataNode.ChildNodes[5].InnerText); 
			locSwingRecord.impLieAngle = double.Parse(swingDataNode.ChildNodes[6].InnerText); 
			locSwingRecord.impPathAngle = double.Parse(swingDataNode.ChildNodes[7].InnerText); 
			locSwingRecord.impShaftAngle = double.Parse(swingDataNode.ChildNodes[8].InnerText); 
			locSwingRecord.impMph = double.Parse(swingDataNode.ChildNodes[9].InnerText); 
			locSwingRecord.maxMph = double.Parse(swingDataNode.ChildNodes[10].InnerText); 
			locSwingRecord.swingArc = double.Parse(swingDataNode.ChildNodes[11].InnerText); 
			locSwingRecord.backMs = Int32.Parse(swingDataNode.ChildNodes[12].InnerText); 
			locSwingRecord.downMs = Int32.Parse(swingDataNode.ChildNodes[13].InnerText); 
			locSwingRecord.impRec = Int32.Parse(swingDataNode.ChildNodes[14].InnerText); 
			locSwingRecord.sosRec = Int32.Parse(swingDataNode.ChildNodes[15].InnerText); 
			locSwingRecord.tosRec = Int32.Parse(swingDataNode.ChildNodes[16].InnerText); 
			locSwingRecord.impType = Int32.Parse(swingDataNode.ChildNodes[17].InnerText); 
			locSwingRecord.distance = double.Parse(swingDataNode.ChildNodes[19].InnerText); 
			locSwingRecord.deviation = double.Parse(swingDataNode.ChildNodes[20].InnerText); 
			
			locSwingRecord.launchH = double.Parse(swingDataNode.ChildNodes[21].InnerText); 
			locSwingRecord.launchV = double.Parse(swingDataNode.ChildNodes[22].InnerText); 
			locSwingRecord.spinH = double.Parse(swingDataNode.ChildNodes[23].InnerText); 
			locSwingRecord.spinV = double.Parse(swingDataNode.ChildNodes[24].InnerText); 
			locSwingRecord.ballSpeed = double.Parse(swingDataNode.ChildNodes[25].InnerText);
			locSwingRecord.lieAddr = double.Parse(swingDataNode.ChildNodes[26].InnerText);
			locSwingRecord.lieImpact = double.Parse(swingDataNode.ChildNodes[27].InnerText);
			locSwingRecord.leanAddr = double.Parse(swingDataNode.ChildNodes[28].InnerText);
			locSwingRecord.leanImp = double.Parse(swingDataNode.ChildNodes[29].InnerText);
			// bool.Parse accepts only True or False in any letter case; any other text throws here
			// after every numeric field is already set.
			locSwingRecord.bLeftHand = bool.Parse(swingDataNode.ChildNodes[30].InnerText);
			
			print("Set locSwingRecord bLeftHand?"+locSwingRecord.bLeftHand);
		}catch(Exception e){
			print("setSwingRecordValue error:"+e.Message);
		}
	}
	
	/// <summary>
	/// Same positional layout as setSwingRecordValue but written into masterSwingRecord, without
	/// the child count check; a missing iTrainer or swingData element throws before the try.
	/// </summary>
	public void setMasterInfoData(string infoXML)
	{
	NGUIDebug.Log(infoXML, Color.white);
			XmlDocument doc = new XmlDocument();
			
			doc.LoadXml(infoXML);
			XmlNode iTrainer = doc.SelectSingleNode("iTrainer");
			XmlNode swingData = iTrainer.SelectSingleNode("swingData");
			
			try{
				masterSwingRecord.addrLie = double.Parse(swingData.ChildNodes[0].InnerText); 
				masterSwingRecord.addrPress = double.Parse(swingData.ChildNodes[1].InnerText); 
				masterSwingRecord.attackAngle = double.Parse(swingData.ChildNodes[2].InnerText); 
				masterSwingRecord.bearing = double.Parse(swingData.ChildNodes[3].InnerText); 
				masterSwingRecord.corrTwist = double.Parse(swingData.ChildNodes[4].InnerText); 
				masterSwingRecord.impFaceAngle = double.Parse(swingData.ChildNodes[5].InnerText); 
				masterSwingRecord.impLieAngle = double.Parse(swingData.ChildNodes[6].InnerText); 
				masterSwingRecord.impPathAngle = double.Parse(swingData.ChildNodes[7].InnerText); 
				masterSwingRecord.impShaftAngle = double.Parse(swingData.ChildNodes[8].InnerText); 
				masterSwingRecord.impMph = double.Parse(swingData.ChildNodes[9].InnerText); 
				masterSwingRecord.maxMph = double.Parse(swingData.ChildNodes[10].InnerText); 
				masterSwingRecord.swingArc = double.Parse(swingData.ChildNodes[11].InnerText); 
				masterSwingRecord.backMs = Int32.Parse(swingData.ChildNodes[12].InnerText); 
				masterSwingRecord.downMs = Int32.Parse(swingData.ChildNodes[13].InnerText); 
				masterSwingRecord.impRec = Int32.Parse(swingData.ChildNodes[14].InnerText); 
				masterSwingRecord.sosRec = Int32.Parse(swingData.ChildNodes[15].InnerText); 
				masterSwingRecord.tosRec = Int32.Parse(swingData.ChildNodes[16].InnerText); 
				masterSwingRecord.impType = Int32.Parse(swingData.ChildNodes[17].InnerText); 
				masterSwingRecord.distance = double.Parse(swingData.ChildNodes[19].InnerText); 
				masterSwingRecord.deviation = double.Parse(swingData.ChildNodes[20].InnerText); 
				masterSwingRecord.launchH = double.Parse(swingData.ChildNodes[21].InnerText); 
				masterSwingRecord.launchV = double.Parse(swingData.ChildNodes[22].InnerText); 
				masterSwingRecord.spinH = double.Parse(swingData.ChildNodes[23].InnerText); 
				masterSwingRecord.spinV = double.Parse(swingData.ChildNodes[24].InnerText); 
				masterSwingRecord.ballSpeed = double.Parse(swingData.ChildNodes[25].InnerText);
				masterSwingRecord.lieAddr = double.Parse(swingData.ChildNodes[26].InnerText);
				masterSwingRecord.lieImpact = double.Parse(swingData.ChildNodes[27].InnerText);
				masterSwingRecord.leanAddr = double.Parse(swingData.ChildNodes[28].InnerText);
				masterSwingRecord.leanImp = double.Parse(swingData.ChildNodes[29].InnerText);
				masterSwingRecord.bLeftHand = bool.Parse(swingData.ChildNodes[30].InnerText);
			}catch(Exception e){
				print("setMasterInfoData error:"+e.Message);
			}
		NGUIDebug.Log(masterSwingRecord.maxMph+"::::::master data", Color.white);
		}
	
		/// <summary>
		/// Stores the ballPoints text as-is in locSwingRecord; a missing iTrainer or ballPoints
		/// element throws to the caller.
		/// </summary>
		public void setUserBallPointData(string infoXML)
	{
			NGUIDebug.Log(infoXML, Color.white);
			XmlDocument doc = new XmlDocument();
			
			doc.LoadXml(infoXML);
			XmlNode iTrainer = doc.SelectSingleNode("iTrainer");
			XmlNode ballPoints = iTrainer.SelectSingleNode("ballPoints");
			locSwingRecord.ballPointsStr = ballPoints.InnerText;
	}
	
	/// <summary>
	/// Same as setUserBallPointData, but for masterSwingRecord.
	/// </summary>
	public void setMasterBallPointData(string infoXML)
	{
			NGUIDebug.Log(infoXML, Color.white);
			XmlDocument doc = new XmlDocument();
			
			doc.LoadXml(infoXML);
			XmlNode iTrainer = doc.SelectSingleNode("iTrainer");
			XmlNode ballPoints = iTrainer.SelectSingleNode("ballPoints");
			masterSwingRecord.ballPointsStr = ballPoints.InnerText;
	}
	
	/// <summary>
	/// Routes a Bluetooth status key to the dialogs of whichever screen matches localState. Key 0
	/// and key 3 open error dialogs, 1 a timeout, 2 a failed swing in SWING, 4 reconnects by hiding
	/// calibration dialogs and restarting bearing or address after 0.2 s, and 5 an error dialog in
	/// SWING. When the screen for the current state isn't loaded the method returns without doing
	/// anything.
	/// </summary>
	public void ShowBTStatus(string strXML)
	{
		XmlDocument doc = new XmlDocument ();
		
		// (1)加载 XML 文件成功。
		doc.LoadXml(strXML);
		// (3)获取 ProductInfo 节点对象（相当于 JavaScript 中的 document.ProductInfo，JQuery 中的 $（文档）类似的操作）。
		XmlNode ProductInfo = doc.SelectSingleNode("iTrainer");
		string flagKey = ProductInfo.SelectSingleNode("key").InnerText;
		int nflageKey = int.Parse(flagKey);
		
		NGUIDebug.Log("flagKey is :" + flagKey);
		NGUIDebug.Log("HERE");
		resetLocalAudioSource();
		NewChooseClubManageObjectScript choosedownScript = (NewChooseClubManageObjectScript)GameObject.FindObjectOfType(typeof(NewChooseClubManageObjectScript));
		CalibrateManageScript calibrateScript = (CalibrateManageScript)GameObject.FindObjectOfType(typeof(CalibrateManageScript));
		SwingNowManageObjectScript swingnowScript = (SwingNowManageObjectScript)GameObject.FindObjectOfType(typeof(SwingNowManageObjectScript));
		
		print("[ShowBTStatus] nflageKey: " + nflageKey);
		switch(nflageKey)
		{
			case 0://conn fail
			case 3://setdelay err
					StopAudio();
					// Only key 0 plays the failure prompt; key 3 takes the same dialog path
					// silently.
					if(isPlayAudio && nflageKey == 0)
					{
						BTConnectFailed.Play();
					}
					
					if(getLocalState() == AppState.CHOOSECLUB)
					{
						if(choosedownScript == null)
						{
							return;
						}
						DialogManager dialogManager = (DialogManager)choosedownScript.dialogManager.GetComponent(typeof(DialogManager));
						choosedownScript.DialogRootObject.SetActiveRecursively(true);
						// The status key itself is passed on as the dialog number.
						dialogManager.SwitchDialog(nflageKey);
						dialogManager.ShowBackToMainButton();
					}
					else if(getLocalState() == AppState.BEARING || getLocalState() == AppState.ADDRESS)
					{
						
						if(calibrateScript == null)
						{
							return;
						}
						DialogManager dialogManager = (DialogManager)calibrateScript.DialogManagerObject.GetComponent(typeof(DialogManager));
						calibrateScript.DialogRootObject.SetActiveRecursively(true);
						dialogManager.SwitchDialog(nflageKey);
						dialogManager.ShowBackToMainButton();
					}else if(getLocalState() == AppState.SWING)
					{
						if(swingnowScript == null)
						{
							return;
						}
						swingnowScript.callErrorDialog(nflageKey);
						NGUIDebug.Log("SWING HERE DIALOG");
					}
					break;
			case 1://time out
					StopAudio();
					if(getLocalState() == AppState.CHOOSECLUB)
					{
						if(choosedownScript == null)
						{
							return;
						}
						DialogManager dialogManager = (DialogManager)choosedownScript.dialogManager.GetComponent(typeof(DialogManager));
						choosedownScript.DialogRootObject.SetActiveRecursively(true);
						dialogManager.SwitchDialog(nflageKey);
					}
					else if(getLocalState() == AppState.BEARING || getLocalState() == AppState.ADDRESS)
					{
						if(calibrateScript == null)
						{
							return;
						}
						DialogManager dialogManager = (DialogManager)calibrateScript.DialogManagerObject.GetComponent(typeof(DialogManager));
						calibrateScript.DialogRootObject.SetActiveRecursively(true);
						dialogManager.SwitchDialog(nflageKey);
					}else if(getLocalState() == AppState.SWING)
					{
						if(swingnowScript == null)
						{
							return;
						}
						swingnowScript.callSwingTimeout();
						
					}else
					{
						if(swingnowScript != null)
							swingnowScript.callSwingTimeout();
					}
					break;
			case 2://Swing error
					if(getLocalState() == AppState.SWING)
					{
						NGUIDebug.Log("Error:Swing error");
						if(swingnowScript == null)
						{
							return;
						}
						swingnowScript.callFailedSwing();//param not used
					}
					break;
			case 4://Connect success
					StopAudio();
					if(isPlayAudio)
					{
						BTConnectSuccess.Play();
					}
					if(getLocalState() == AppState.BEARING ||getLocalState() == AppState.ADDRESS)
					{
						if(calibrateScript == null)
						{
							return;
						}
						DialogManager dialogManager = (DialogManager)calibrateScript.DialogManagerObject.GetComponent(typeof(DialogManager));
						calibrateScript.DialogRootObject.SetActiveRecursively(false);
						dialogManager.hideAllShow();
						if(getLocalState() == AppState.BEARING)
						{
							Invoke("invokeStartBearing",0.2f);
						}else
						{
							Invoke("invokeStartAddress",0.2f);
						}
					}
					else if(getLocalState() == AppState.SWING)
					{
						if(swingnowScript == null)
						{
							return;
						}
						// In SWING a reconnect is shown through error dialog 1 on the Swing_Now
						// screen.
						swingnowScript.callErrorDialog(1);
					}
					break;
			case 5:
					if(getLocalState() == AppState.SWING)
					{
						if(swingnowScript == null)
						{
							return;
						}
						swingnowScript.callErrorDialog(nflageKey);
					}
					break;	
		}
	}
	
	/// <summary>
	/// Shows error dialog 5, the same one as status key 5, on the Swing_Now screen, and only while
	/// the state is SWING.
	/// </summary>
	public void DataCalcError()
	{
		SwingNowManageObjectScript script = (SwingNowManageObjectScript)GameObject.FindObjectOfType(typeof(SwingNowManageObjectScript));
		if(getLocalState() == AppState.SWING)
		{
			if(script == null)
			{
				return;
			}
			script.callErrorDialog(5);
		}
	}
	
	/// <summary>
	/// Loads EmptyScene right away, without history or the cleanup LoadLevel does.
	/// </summary>
	public void CallUserSettingJump()
	{
		Application.LoadLevel("EmptyScene");
	}
	
	/// <summary>
	/// Passes the image name to the settings screen when the plugin reports success and that screen
	/// is loaded; otherwise it only prints.
	/// </summary>
	public void SetPortrait(string strXML)
	{
		XmlDocument doc = new XmlDocument ();
		doc.LoadXml(strXML);
		XmlNode ProductInfo = doc.SelectSingleNode("iTrainer");
		string flagInfo = ProductInfo.SelectSingleNode("info").InnerText;
		string imgName = ProductInfo.SelectSingleNode("imageName").InnerText;

		
		if(flagInfo.Equals("success"))
		{
			print("Set portrait success!");
			SettingUIScript script = (SettingUIScript)GameObject.FindObjectOfType(typeof(SettingUIScript));
			if(script == null)
			{
				return;
			}
			script.callSetPortrait(imgName);
		}else
		{
			print("Failed to set portrait");
		}
	}
	
	/// <summary>
	/// 为IOS7以上设置图片
	/// <para><remarks>由于播放界面时候会跳过iOS7以上平台出现的UserSetting界面
	/// 故不能在salt函数处被调用（时机上有问题）故在当前脚本上指定</remarks></para>
	/// </summary>
	/// <param name="strXML">String XM.</param>
	public void SetPortraitInIOS7(string strXML)
	{
		//If don't charge another level, it will not receive the screenshot info which is initiated telling settingUIScript
		
		SettingUIScript script = (SettingUIScript)GameObject.FindObjectOfType(typeof(SettingUIScript));
		// When the settings screen isn't loaded, UserSetting is requested. Application.LoadLevel
		// finishes at the end of the frame, so the 0.1 s wait in SetPortraitAction lets the new
		// scene appear before SettingUIScript is looked up again.
		if(!script)
		{
			Application.LoadLevel("UserSetting");
			print("Don't find settingUI script. Has already load the scene");
		}
		
		StartCoroutine(SetPortraitAction(strXML));
	}

	/// <summary>
	/// After the wait, parses the same iTrainer info and imageName as SetPortrait and hands the
	/// image to the settings screen, printing instead if it is still not found.
	/// </summary>
	public IEnumerator SetPortraitAction(string strXML)
	{
		yield return new WaitForSeconds(0.1f);
		XmlDocument xmldoc = new XmlDocument();
		xmldoc.LoadXml(strXML);

		XmlNode xmlRoot = xmldoc.SelectSingleNode("iTrainer");
		string flagInfo = xmlRoot.SelectSingleNode("info").InnerText;
		string imgName = xmlRoot.SelectSingleNode("imageName").InnerText;

		if(flagInfo.Equals("success"))
		{
			print("Set portrait success!");
			SettingUIScript settingUIScript = (SettingUIScript)GameObject.FindObjectOfType(typeof(SettingUIScript));
			if(settingUIScript == null)
			{
				print("Info:Still can't find SettingUIScript in METHOD -> SetPortraitAction");
			}
			else
			{
				settingUIScript.callSetPortrait(imgName);
			}
		}else
		{
			print("Failed to set portrait");
		}
	}
	
	/// <summary>
	/// float.Parse throws on a missing or non-numeric voltage, leaving voltageValue as it was;
	/// GetBatteryPercentage and updatePowerInfo read the new value.
	/// </summary>
	public void SetBatteryLevel(string strXML)
	{
		string revalue = XMLTool.ReadXmlNodeText(strXML,"/iTrainer/battery/voltage");
		
		voltageValue = float.Parse(revalue);
	}
 
	/// <summary>
	/// Plays the error prompt when audio is on and, 3 s later, sends the club choice screen back to
	/// the main screen; the data text is only printed.
	/// </summary>
	public void checkSetTimeErrorAction(string strXML)
	{
		string errorDataFromPlugins = XMLTool.ReadXmlNodeText(strXML,"/iTrainer/data");
		print("unity get error data :"+errorDataFromPlugins);
		
		if(GetInstance().IsPlayAudio)
		{
			swingErrorSouce.Play();
		}
		
		Invoke("invokeChooseClubBackToHome",3.0f);
	}
	
	private void OnApplicationPause(bool pause)
	{
	}
	
	#endregion
	
	#region Scene Loading Process
	
	/// <summary>
	/// Loads the level.
	/// </summary>
	/// <param name="levelName">Level name.</param>
	/// <param name="isAsync">If set to <c>true</c> is async.</param>
	/// <param name="record">If set to <c>true</c> record.</param>
	public void LoadLevel(string levelName, bool isAsync, bool record)
	{
		// Callers pass the generic name and it is rewritten here: DashBoard becomes
		// DashBoard_Putting when the current club is named Putter, and Swing_OK_Line becomes
		// Swing_OK_Line_VideoCapture when the plugin reports a video.
		if("DashBoard".Equals(levelName) && "Putter".Equals(Glob_UserCurClubName))
		{
			levelName = "DashBoard_Putting";
		}else
		{
			
		}
		if("Swing_OK_Line".Equals(levelName) && Plugins.checkHasVideo())
		{
			levelName = "Swing_OK_Line_VideoCapture";
		}else
		{
			
		}
		
		// The scene being left, not the target, goes to the front of the history, which
		// LoadPreviousLevel later pops.
		if (record)
		{
			if (histories == null)
				lock (this)
					if (histories == null)
						histories = new LinkedList<string>();
			lock (this)
			{
				histories.AddFirst(Application.loadedLevelName);
				if (histories.Count > maxHistoryNumber)
					histories.RemoveLast();
			}
		}
		CleanTheData();
		// The async path depends on a panel set through SetLoadPanel; without one AsyncLoad
		// returns without loading anything.
		if (isAsync)
		{
			NGUIDebug.Log("class[MemoryScript] func[LoadLevel] load success! [levelName]:" + levelName, Color.white);
			print("Load scene:" + levelName);
			AsyncLoad(levelName);
		}
		else
		{
			print("levelName :::::"+levelName);
			Application.LoadLevel(levelName);
		}
	}
	
	/// <summary>
	/// Loads the previous level.
	/// </summary>
	/// <param name="isAsync">If set to <c>true</c> is async.</param>
	public void LoadPreviousLevel(bool isAsync)
	{
		// Pops the most recent entry without pushing the current scene, so repeated calls walk
		// back through up to ten scenes. Unlike LoadLevel it skips the cleanup and the scene
		// renaming.
		if (histories == null || histories.Count == 0)
			return;
		string level = histories.First.Value;
		histories.RemoveFirst();
		if (isAsync)
			AsyncLoad(level);
		else
			Application.LoadLevel(level);
	}
	
	/// <summary>
	/// Peeks at the most recent entry without removing it; null when there is no history.
	/// </summary>
	public string GetPreviousLevelName()
	{
		if (histories == null || histories.Count == 0)
			return null;
		return histories.First.Value;
	}
	
	public void ClearAllHistories()
	{
		if (histories != null)
			lock (this)
				histories.Clear();
	}
	
	/// <summary>
	/// Stores the panel and activates it if it is inactive; a null argument keeps the panel stored
	/// before.
	/// </summary>
	public void SetLoadPanel(GameObject vObject)
	{
		if(vObject != null)
		{
			LoadPanelObejct = vObject;
			if(!LoadPanelObejct.active)
			{
				NGUIDebug.Log("LoadPanelObejct name:" + LoadPanelObejct.name, Color.white);
				LoadPanelObejct.SetActiveRecursively(true);
			}
		}
	}
	
	public void DisableFlower()
	{
		if(LoadPanelObejct != null)
		{
			LoadPanelObejct.SetActiveRecursively(false);
		}
	}
	
	/// <summary>
	/// A panel other than CenterFlower is expected to have a LoadingManagerObject child whose
	/// LoadingManager also receives the scene name. In every case with a panel, the coroutine
	/// starts the async load.
	/// </summary>
	public void AsyncLoad(string SceneName)
	{
		if(LoadPanelObejct != null)
		{
			NGUIDebug.Log("LoadPanelObject is:" + LoadPanelObejct,Color.white);
			if (!LoadPanelObejct.name.Equals("CenterFlower")) {
				GameObject vObject = LoadPanelObejct.transform.FindChild("LoadingManagerObject").gameObject;
				NGUIDebug.Log("vObject:" + vObject,Color.white);
				if(vObject != null)
				{
					LoadPanelObejct.transform.FindChild("LoadingManagerObject").GetComponent<LoadingManager>().Load(SceneName);
				}
			}
			StartCoroutine(LoadScene(SceneName));
			NGUIDebug.Log("start to call invoke!",Color.white);
		}
	}
	#endregion
	
	#region OtherFunction
	
	/// <summary>
	/// Turns off the connect-success and connect-failed AudioSource components, so Play on them
	/// stays silent until they are enabled again.
	/// </summary>
	public void EnabledAudio()
	{
		if(this.BTConnectSuccess)
		{
			BTConnectSuccess.enabled = false;
		}
			
			
		if(this.BTConnectFailed)
		{
			BTConnectFailed.enabled = false;
		}
		
	}
	
	/// <summary>
	/// To stop all audio source
	/// </summary>
	public void StopAudio()
	{
			// Stops only the two connection prompts, skipping any that are unassigned;
			// stopAllSource also stops the error and address prompts.
			if(this.BTConnectSuccess)
			{
				BTConnectSuccess.Stop();
			}
			
			
			if(this.BTConnectFailed)
			{
				BTConnectFailed.Stop();
			}
	}
	
	/// <summary>
	/// The stored mode is what setInfoData compares against 3DMODE and DASHBOARD after a swing.
	/// </summary>
	public void SetSwingResultViewMode(string strMode)
	{
		Plugins.setLocUserDefaultScreen(strMode);
	}
	
	public string GetSwingResultViewMode()
	{
		return Plugins.getLocUserDefaultScreen();
	}

	/// <summary>
	/// Keeps the screen from dimming or sleeping while the app runs.
	/// </summary>
	public void AlwaysLight()
	{
		Screen.sleepTimeout = SleepTimeout.NeverSleep;
	}

	/// <summary>
	/// Hides the stored loading panel once SetLoadFlage(true) has been called; SetLoadFlage is the
	/// only place that writes the flag.
	/// </summary>
	public void CheckLoadFlage()
	{
		NGUIDebug.Log("0.5s letter,start CheckLoadFlage", Color.white);
		bool bflage = GetLoadFlage();
		
		NGUIDebug.Log("bflage is:" + bflage, Color.white);
		
		if(bflage)
		{
			NGUIDebug.Log("set active!", Color.white);
			LoadPanelObejct.SetActiveRecursively(false);
			bflage = false;
		}
	}
	
	/// <summary>
	/// Asks the plugin for the user's screens XML, with an empty screens list when it returns
	/// nothing. A result of 0 from getScreenDirectInXML shows the guide and then calls
	/// cancelScreenDirectInXML for that screen; any other result hides the guide.
	/// </summary>
	public void CheckIsNeedShowGuide(GameObject guideObject, string screenName)
	{
		string vXMLdata = " <iTrainer><screens></screens></iTrainer>";
		vXMLdata = Plugins.checkUserIsFirstLogin();
		if(vXMLdata == null || string.Empty.Equals(vXMLdata))
		{
			vXMLdata = " <iTrainer><screens></screens></iTrainer>";
		}
		print("Check is need show guide:" + vXMLdata);
		int vResult = XMLTool.getScreenDirectInXML(ref vXMLdata, screenName, true, true);
		if(vResult == 0)
		{
			guideObject.SetActiveRecursively(true);
			XMLTool.cancelScreenDirectInXML(ref vXMLdata, screenName, true);
		}else
		{
			guideObject.SetActiveRecursively(false);
		}
	}
	#endregion
	
	#region Getter&Setter
	//==============================================
	// Getters & Setters
	//==============================================
	
	public bool GetLoadFlage()
	{
		return LoadFlage;
	}
	
	public void SetLoadFlage(bool bflage)
	{
		LoadFlage = bflage;
	}

	#endregion
	#region InvokeActivity
	
	#region AnalysisProcess
	
	private IEnumerator RecheckBTConnection()
	{
		yield return new WaitForSeconds (0.05f); 
		bool checkPoint = false ; 
		checkPoint = Plugins.checkConnection ();
		if (checkPoint == isBTConnect)
		{
			_BTCurState = checkPoint ;
			isBTConnect = checkPoint;
		}
	}
	
	/// <summary>
	/// Scheduled by name from checkSetTimeErrorAction.
	/// </summary>
	private void invokeChooseClubBackToHome()
	{
			NewChooseClubManageObjectScript script = (NewChooseClubManageObjectScript)GameObject.FindObjectOfType(typeof(NewChooseClubManageObjectScript));
			if(script != null)
			{
				script.Scene_ChooseToMain();
			}else{
				print("Unity:Warning,can't find any choose club script in invoke");
			}
	}
	
	/// <summary>
	/// These wrappers let Invoke and InvokeRepeating run plugin steps by name after a delay; the
	/// strings in those calls must match these method names.
	/// </summary>
	private void invokeStartBearing()
	{
		Plugins.bearingAction();
	}
	
	private void invokeStartAddress()
	{
		Plugins.addressAction();
	}
	
	/// <summary>
	/// Sends the last state reported by the plugin, so the poll continues from that step.
	/// </summary>
	private void invokeGetAnaState()
	{
		Plugins.getAnaState(locPluginState);
	}
	
	private void invokeGetSwingStats()
	{
		Plugins.getSwingStats();
	}
	
	private void invokeGetSwingFile()
	{
		Plugins.getSwingFile();
	}
	
	private void invokeStartGetFile()
	{
		Plugins.startGetFile();
	}
	
	private void invokeStartGetBatteryLevel()
	{
		Plugins.getBatteryUsageLevel();
		
	}
	#endregion
	
	/// <summary>
	/// CancelInvoke stops every pending Invoke on this component, the battery poll started in Start
	/// included; then the state returns to IDLE and the plugin's Bluetooth action is cancelled,
	/// with restart as given.
	/// </summary>
	public void clearState(bool bRestart)
	{
		CancelInvoke();
		locPluginState = 0;
		setLocalState(AppState.IDLE);
		Plugins.cancelBTAction(bRestart);
		
	}
	
	/// <summary>
	/// Same as clearState(false): clears pending invokes, the plugin state and the app state
	/// without the restart.
	/// </summary>
	public void clearToIdleState()
	{
		CancelInvoke();
		locPluginState = 0;
		setLocalState(AppState.IDLE);
		Plugins.cancelBTAction(false);//true will return main menu
	}
	
	/// <summary>
	/// Keeps the running operation in async while the load is in progress.
	/// </summary>
	IEnumerator LoadScene(string strLoadName)
	{
		NGUIDebug.Log("Async load scene", Color.white);
		async = Application.LoadLevelAsync(strLoadName);
		yield return async;
	}
	#endregion
	
	#region AppCloseOrPause
	/// <summary>
	/// Asks the plugin to disconnect the sensor when the app quits.
	/// </summary>
	void OnApplicationQuit()
	{
		NGUIDebug.Log("app quit", Color.white);
		Plugins.getDisConn();
	}
	#endregion
	
	
	#region Hide or Show Screen Shelter For ALL scene
	
	/// <summary>
	/// Shows the cover on the main screen and the shadow on the video capture screen, for whichever
	/// of them is loaded.
	/// </summary>
	public void showMainScreenShelter()
	{
		MainRootManagerScript mainRootManagerScript = (MainRootManagerScript)GameObject.FindObjectOfType(typeof(MainRootManagerScript));
		if(mainRootManagerScript)
		{
			mainRootManagerScript.showWholeShelter();
		}
		
		SwingOKVideoCaptureManageObjectScript swingOKVideoCaptureManagerScript = (SwingOKVideoCaptureManageObjectScript)GameObject.FindObjectOfType(typeof(SwingOKVideoCaptureManageObjectScript));
		if(swingOKVideoCaptureManagerScript)
		{
			swingOKVideoCaptureManagerScript.showWholeShadow();
		}
	}
	
	public void hideMainScreenShelter()
	{
		MainRootManagerScript mainRootManagerScript = (MainRootManagerScript)GameObject.FindObjectOfType(typeof(MainRootManagerScript));
		if(mainRootManagerScript)
		{
			mainRootManagerScript.hideWholeShelter();
		}
		
		SwingOKVideoCaptureManageObjectScript swingOKVideoCaptureManagerScript = (SwingOKVideoCaptureManageObjectScript)GameObject.FindObjectOfType(typeof(SwingOKVideoCaptureManageObjectScript));
		if(swingOKVideoCaptureManagerScript)
		{
			swingOKVideoCaptureManagerScript.hideWholeShadow();
		}
	}
	
	#endregion
	#region LocalizeUnits
	
	/// <summary>
	/// Metric labels are used only when GlobUserUnit is exactly Metric, so null, empty or other
	/// text gives US labels; for example UNIT_SPEED gives kmh for Metric and mph otherwise.
	/// labelType 0 sets a UILabel, 1 a TextMesh, and any other value only prints.
	/// </summary>
	public void setUnitLabel(GameObject targetUnitObject,UnitsType type,int labelType = 0)
	{
		string unit = string.Empty;
		bool isMetric = "Metric".Equals(GlobUserUnit);
		switch(type)
		{
			case UnitsType.UNIT_LENGTH :
				unit = isMetric?"cm":"in";
				break;
			case UnitsType.UNIT_DISTANCE :
				unit = isMetric?"m":"yds";
				break;
			case UnitsType.UNIT_WEIGHT :
				unit = isMetric?"kg":"lbs";
				break;
			case UnitsType.UNIT_SPEED :
				unit = isMetric?"kmh":"mph";
				break;
			default :
				break;
		}

		if(labelType == 0) //ngui unit label
		{
			UILabel label = targetUnitObject.GetComponent<UILabel>();
			if(label != null)
			{	
				label.text = unit;
			}
		}else if(labelType == 1)
		{
			TextMesh textLabel = targetUnitObject.GetComponent<TextMesh>();
			if(textLabel != null)
			{	
				textLabel.text = unit;
			}
		}else
		{
			print("Unity:Error,don't get the label type!!");
		}
	}
	
	/// <summary>
	/// Converts a value given in metric (isMetricValue true) or US units into the user's system.
	/// Example: 100 as UNIT_DISTANCE with isMetricValue false, for a Metric user, gives 100 ×
	/// 0.9144 = 91.44. With no unit stored, or when the systems match, the value is returned
	/// unchanged.
	/// </summary>
	public float getValueToLocUnit(float targetValue,UnitsType type,bool isMetricValue)
	{
		if(GlobUserUnit == null || string.Empty.Equals(GlobUserUnit))
		{
			return targetValue;
		}
		bool isMetric = "Metric".Equals(GlobUserUnit);
		if(isMetric == isMetricValue)
		{
			return targetValue;
		}
		if(isMetric)
		{
			return USToMetric(targetValue,type);
		}else
		{
			return MetricToUS(targetValue,type);
		}
	}
	
	/// <summary>
	/// The opposite direction: takes a value in the user's system and returns it in the system
	/// isMetricValue names. Example: a non-Metric user's 10 as UNIT_LENGTH with isMetricValue true
	/// gives 10 × 2.54 = 25.4.
	/// </summary>
	public float getValueFromLocUnit(float targetValue,UnitsType type,bool isMetricValue)
	{
		if(GlobUserUnit == null || string.Empty.Equals(GlobUserUnit))
		{
			return targetValue;
		}
		bool isMetric = "Metric".Equals(GlobUserUnit);
		if(isMetric == isMetricValue)
		{
			return targetValue;
		}
		if(isMetricValue)
		{
			return USToMetric(targetValue,type);
		}else
		{
			return MetricToUS(targetValue,type);
		}
	}
	
	/// <summary>
	/// Inches to centimetres, yards to metres and pounds to kilograms by fixed factors, with speed
	/// left to SwingDataTool. A round trip through MetricToUS is close but not exact: 100 gives 254
	/// and then 99.9998.
	/// </summary>
	public float USToMetric(float vUS,UnitsType type)
	{
		switch(type)
		{
			case UnitsType.UNIT_LENGTH :
				return vUS * 2.54f;
			case UnitsType.UNIT_DISTANCE :
				return vUS * 0.9144f;
			case UnitsType.UNIT_WEIGHT :
				return vUS * 0.4536f;
			case UnitsType.UNIT_SPEED :
				return SwingDataTool.mphToKmh(vUS);
			default :
				return vUS;
		}
	}
	
	/// <summary>
	/// The inverse factors of USToMetric, rounded to four decimals; unknown types return the input.
	/// </summary>
	public float MetricToUS(float vMetric,UnitsType type)
	{
		switch(type)
		{
			case UnitsType.UNIT_LENGTH :
				return vMetric * 0.3937f;
			case UnitsType.UNIT_DISTANCE :
				return vMetric * 1.0936f;
			case UnitsType.UNIT_WEIGHT :
				return vMetric * 2.2046f;
			case UnitsType.UNIT_SPEED :
				return SwingDataTool.kmhToMph(vMetric);
			default :
				return vMetric;
		}
	}
	#endregion
	#region FilePath&storage

	/// <summary>
	/// OSs storage supported.
	/// </summary>
	/// <returns>The OSs this machine supported.</returns>
	public string getDocumentsPath()
	{
		// Same platform folders as LoadConfig; ReadXML differs on desktop by using the bare data
		// path.
		string filePath =string.Empty;
		
		if(Application.platform==RuntimePlatform.IPhonePlayer)
		{   
			filePath= Application.dataPath.Substring(0,Application.dataPath.Length-5);
			filePath=filePath.Substring(0,filePath.LastIndexOf('/'))+"/Documents/";   
		}
		else if(Application.platform==RuntimePlatform.Android)
		{
			filePath=Application.persistentDataPath+"/";
		}
		else
		{
			filePath=Application.dataPath+"/Resource/Documents/";
		}
		
		return filePath;
	}

	#endregion
	#region dynamic change the audio clip

	/// <summary>
	/// Loads the clip for the stored language code from the folder for en, ja or de; other codes or
	/// no stored language leave the clip unchanged. Clip names differ per language, for example
	/// calibration start is Calibrate in English and CapCalibrate_0 in the other two.
	/// AUDIO_ADDRESS_OK has no case here and only prints.
	/// </summary>
	public void setDynamicAudioClip(AudioSource targetSource,AudioSourceType type)
	{
		// PlayerPrefs.GetString gives an empty string when the key is missing, which returns early
		// here.
		string localLan = PlayerPrefs.GetString("language");
		if(localLan == null || string.Empty.Equals(localLan))
		{
			return;
		}
		
		if("en".Equals(localLan))
		{
			switch(type)
			{
			case AudioSourceType.AUDIO_WELCOME:
				targetSource.clip = (AudioClip)Resources.Load( "Sound/welcome" , typeof(AudioClip));
				break;
			case AudioSourceType.AUDIO_SWING_FAILED:
				targetSource.clip = (AudioClip)Resources.Load( "Sound/error", typeof(AudioClip));
				break;
			case AudioSourceType.AUDIO_SWING_ERROR:
				targetSource.clip = (AudioClip)Resources.Load("Sound/error", typeof(AudioClip));
				break;
			case AudioSourceType.AUDIO_CALIBRATE_START:
				targetSource.clip = (AudioClip)Resources.Load("Sound/Calibrate", typeof(AudioClip));
				break;
			
			case AudioSourceType.AUDIO_ADDRESSING_START:
				targetSource.clip = (AudioClip)Resources.Load("Sound/CapAddress_0", typeof(AudioClip));
				break;
			case AudioSourceType.AUDIO_BTCONNECT_OK:
				targetSource.clip = (AudioClip)Resources.Load("Sound/BTConnectOK", typeof(AudioClip));
				break;
			case AudioSourceType.AUDIO_BTCONNECT_FAILED:
				targetSource.clip = (AudioClip)Resources.Load("Sound/BTFail", typeof(AudioClip));
				break;
			case AudioSourceType.AUDIO_ADDRESS_FAILED:
				targetSource.clip = (AudioClip)Resources.Load("Sound/AddressFail", typeof(AudioClip));
				break;
			case AudioSourceType.AUDIO_UPLOADING:
				targetSource.clip = (AudioClip)Resources.Load("Sound/Uploading", typeof(AudioClip));
				break;
			case AudioSourceType.AUDIO_SWING_OK:
				targetSource.clip = (AudioClip)Resources.Load("Sound/SwingsDone", typeof(AudioClip));
				break;
			default :
				print("can't not recognized the audio source type!");
				break;
			}
		}else if("ja".Equals(localLan))
		{
			switch(type)
			{
			case AudioSourceType.AUDIO_WELCOME:
				targetSource.clip = (AudioClip)Resources.Load( "Sound_Japan/welcome" , typeof(AudioClip));
				break;
			case AudioSourceType.AUDIO_SWING_FAILED:
				targetSource.clip = (AudioClip)Resources.Load( "Sound_Japan/error", typeof(AudioClip));
				break;
			case AudioSourceType.AUDIO_SWING_ERROR:
				targetSource.clip = (AudioClip)Resources.Load("Sound_Japan/error", typeof(AudioClip));
				break;
			case AudioSourceType.AUDIO_CALIBRATE_START:
				targetSource.clip = (AudioClip)Resources.Load("Sound_Japan/CapCalibrate_0", typeof(AudioClip));
				break;
			
			case AudioSourceType.AUDIO_ADDRESSING_START:
				targetSource.clip = (AudioClip)Resources.Load("Sound_Japan/CapAddress_0", typeof(AudioClip));
				break;
			case AudioSourceType.AUDIO_BTCONNECT_OK:
				targetSource.clip = (AudioClip)Resources.Load("Sound_Japan/BTConnectOK", typeof(AudioClip));
				break;
			case AudioSourceType.AUDIO_BTCONNECT_FAILED:
				targetSource.clip = (AudioClip)Resources.Load("Sound_Japan/BTFail", typeof(AudioClip));
				break;
			case AudioSourceType.AUDIO_ADDRESS_FAILED:
				targetSource.clip = (AudioClip)Resources.Load("Sound_Japan/AddressFail", typeof(AudioClip));
				break;
			case AudioSourceType.AUDIO_UPLOADING:
				targetSource.clip = (AudioClip)Resources.Load("Sound_Japan/Uploading", typeof(AudioClip));
				break;
			case AudioSourceType.AUDIO_SWING_OK:
				targetSource.clip = (AudioClip)Resources.Load("Sound_Japan/SwingsDone", typeof(AudioClip));
				break;
			default :
				print("can't not recognized the audio source type!");
				break;
			}
		}else if("de".Equals(localLan))
		{
		  switch(type)
			{
			case AudioSourceType.AUDIO_WELCOME:
				targetSource.clip = (AudioClip)Resources.Load( "Sound_German/welcome" , typeof(AudioClip));
				break;
			case AudioSourceType.AUDIO_SWING_FAILED:
				targetSource.clip = (AudioClip)Resources.Load( "Sound_German/error", typeof(AudioClip));
				break;
			case AudioSourceType.AUDIO_SWING_ERROR:
				targetSource.clip = (AudioClip)Resources.Load("Sound_German/error", typeof(AudioClip));
				break;
			case AudioSourceType.AUDIO_CALIBRATE_START:
				targetSource.clip = (AudioClip)Resources.Load("Sound_German/CapCalibrate_0", typeof(AudioClip));
				break;
			
			case AudioSourceType.AUDIO_ADDRESSING_START:
				targetSource.clip = (AudioClip)Resources.Load("Sound_German/CapAddress_0", typeof(AudioClip));
				break;
			case AudioSourceType.AUDIO_BTCONNECT_OK:
				targetSource.clip = (AudioClip)Resources.Load("Sound_German/BTConnectOK", typeof(AudioClip));
				break;
			case AudioSourceType.AUDIO_BTCONNECT_FAILED:
				targetSource.clip = (AudioClip)Resources.Load("Sound_German/BTFail", typeof(AudioClip));
				break;
			case AudioSourceType.AUDIO_ADDRESS_FAILED:
				targetSource.clip = (AudioClip)Resources.Load("Sound_German/AddressFail", typeof(AudioClip));
				break;
			case AudioSourceType.AUDIO_UPLOADING:
				targetSource.clip = (AudioClip)Resources.Load("Sound_German/Uploading", typeof(AudioClip));
				break;
			case AudioSourceType.AUDIO_SWING_OK:
				targetSource.clip = (AudioClip)Resources.Load("Sound_German/SwingsDone", typeof(AudioClip));
				break;
			default :
				print("can't not recognized the audio source type!");
				break;
			}
		}
	}
	
	/// <summary>
	/// Unlike StopAudio this stops all four sources without null checks, so all four must be
	/// assigned.
	/// </summary>
	public void stopAllSource()
	{
		swingErrorSouce.Stop();
		AddressOK.Stop();
		BTConnectFailed.Stop();
		BTConnectSuccess.Stop();
	}
	
	#endregion
	#region BackUp
	
	/// <summary>
	/// Restores both records from their backups when either backup has been taken in this cycle. If
	/// only one was taken, the other record is restored from whatever its backup holds, which at
	/// first is the empty record made in Start.
	/// </summary>
	public void ReSetBackUp()
	{
		NGUIDebug.Log("bNeedToBackUp:" + bNeedToBackUp, Color.white);
		NGUIDebug.Log("bMasterNeedToBackUp:" + bMasterNeedToBackUp, Color.white);
		if(!bNeedToBackUp || !bMasterNeedToBackUp)
		{
			NGUIDebug.Log("into ReSetBackUp func;", Color.white);
			locSwingRecord = (SwingRecord)BackUplocSwingRecord.clone();
			masterSwingRecord = (SwingRecord)BackUpmasterSwingRecord.clone();
		}
	}
	
	/// <summary>
	/// Clones the player's record, so later changes to locSwingRecord don't reach the backup.
	/// </summary>
	public void backUpCurrentSwingBeforeStats()
	{
		BackUplocSwingRecordBeforeStas = (SwingRecord)locSwingRecord.clone();
	}
	
	/// <summary>
	/// Replaces locSwingRecord with a fresh clone, so the same backup can be restored again later.
	/// </summary>
	public void recoverCurrentSwingFromStats()
	{
		//backup logic principle:为避免在用户数据上传差错 备份恢复默认数据 这样便不会用到之前的数据 保留原来当前击球数据
		
		if(BackUplocSwingRecordBeforeStas != null)
		{
			locSwingRecord = (SwingRecord)BackUplocSwingRecordBeforeStas.clone();
		}
	}
	
	/// <summary>
	/// Re-arms both one-shot backups, so the next swing success and master vectors are backed up
	/// again.
	/// </summary>
	public void ReSetBackUpFlage()
	{
		if(!bMasterNeedToBackUp)
		{
			bMasterNeedToBackUp = true;
		}
		if(!bNeedToBackUp)
		{
			bNeedToBackUp = true;
		}
	}
	#endregion
	#region Read Config File

	/// <summary>
	/// To Read default xml value when first start this app
	/// </summary>
	/// <param name="StrInit">String init.</param>
	
	public void International_ReadInitXML(string StrInit)
	{
		// Expects /languages/language elements, taking the first attribute as the node name and
		// the inner text as the list entry. An error partway through is logged and leaves the
		// entries already added.
		string xmlPathInit = ReadXML(StrInit);
		
		XmlNodeList list = null;
		try
		{
		   XMLTool.ReadSceneObject(xmlPathInit,"/languages/language",ref list);
		    
		    
		    // With the ref method ,variable has been saved while return from the called func
		    for(int i = 0; i < list.Count; i ++)
		    {
		    	ListNodeName.Add(list[i].Attributes.Item(0).InnerText);
		    	print ("ListNodeName is :" + list[i].Attributes.Item(0).InnerText);
		    	StrList_InitXML.Add(list[i].InnerText);
		    }
		    
		}
		catch(Exception e)
		{
			NGUIDebug.Log("ReadInitXML is failed:" + e.ToString());
		}
	}
	
	/// <summary>
	/// Returns false only when a language element whose text equals nodeContent has 0 as its second
	/// attribute. With several matches any 0 gives false; no match, a missing file or any error
	/// gives true.
	/// </summary>
	public bool International_GetAuthWithXMLContent( string xmlPath , string nodeContent )
	{
	
		bool bResult = true;
		
		print ("Get node content is" + nodeContent);
		
		XmlNodeList list = null;
		
		try
		{
			XMLTool.GetNodeListFromXMLPath(xmlPath,"/languages/language",ref list);
		    
		    
		    print ("list_debug count" + list.Count);
		    
		    for(int i = 0; i < list.Count; i ++)
		    {
		    	print ("list_debug node content" + list[i].InnerText);
		    	if(nodeContent.Equals(list[i].InnerText))
		    	{
		    		string result = list[i].Attributes.Item(1).InnerText;
		    		print("GET  !!!list_debug node content" + result);
		    		if(result.Equals("0"))
		    		{
		    			bResult = false;
		    		}
		    	}
		    }
		}catch(Exception e)
		{
			NGUIDebug.Log("ReadInitXML is failed:" + e.ToString());
		}
		
		return bResult;
	}
	
	/// <summary>
	/// Sets bAuth to 1 on every language element whose text equals nodeContent and saves the file
	/// to the same path; on error it logs and doesn't save. The getter reads the second attribute
	/// by position while this writes bAuth by name, so bAuth has to be the second attribute for the
	/// two to agree.
	/// </summary>
	public void International_SetAuthWithXMLContent( string xmlPath , string nodeContent )
	{
		bool bResult = true;
		
		XmlNodeList list = null;
		
		try
		{
		    //Unity不支持在runtime的时候改变XML的节点 权宜之计只能读取doc对象
		    
		    XmlDocument xDoc = new XmlDocument();
			xDoc.Load(xmlPath);
			XmlNodeList xnList = xDoc.SelectNodes("/languages/language");
		    
		    foreach(XmlNode xNode in xnList)
		    {
		    	if(nodeContent.Equals(xNode.InnerText))
		    	{
		    		string result = xNode.Attributes.Item(1).InnerText;
		    		Debug.Log("Setting auth, before setting the language str is:" + result);
		    		
		    		((XmlElement)xNode).SetAttribute("bAuth","1");
		    	}
		    }
		    xDoc.Save(xmlPath);
		    
		}catch(Exception e)
		{
			NGUIDebug.Log("ReadInitXML is failed:" + e.ToString());
		}
		
	}
	/// <summary>
	/// Read the XML ,need to be changed 
	/// </summary>
	/// <param name="strLanguage">Select Language by User</param>
	public void International_ReadXML(string strLanguage)
	{
		// Keeps the file's whole text in Str_Language for GetInternationalString; a failed read
		// logs and leaves the previous text.
		string xmlPath = ReadXML(strLanguage);
		
		try
		{
		    Str_Language = System.IO.File.ReadAllText(xmlPath);
		    
		}catch(Exception e)
		{
			NGUIDebug.Log("ReadXML is failed:" + e.ToString());
		}
	}
	/// <summary>
	/// Gets the file path of XML
	/// </summary>
	/// <returns>
	/// The XM.
	/// </returns>
	/// <param name='xmldata'>
	/// flage must be a XML fileName  ,e.x:Language_ZH_CN.xml
	/// </param>
	public string ReadXML(string xmldata)
	{
		// Only builds a path, the platform folder plus the given name, and never opens the file.
		string xmlPath = xmldata;
		string filePath = string.Empty;
		
		if(Application.platform==RuntimePlatform.IPhonePlayer)
		{   
			filePath= Application.dataPath.Substring(0,Application.dataPath.Length-5);
			filePath=filePath.Substring(0,filePath.LastIndexOf('/'))+"/Documents/";   
		}
		else if(Application.platform==RuntimePlatform.Android)
		{
			filePath=Application.persistentDataPath+"/";
		}
		else
		{
			// dataPath has no trailing slash, so on desktop the file name must begin with one to
			// land inside the data folder.
			filePath=Application.dataPath;
		}
		
		print("ReadXML filePath" + filePath);
		filePath += xmlPath;
		return filePath;
	}
	/// <summary>
	/// Gets the init string list, list is init when scene start
	/// </summary>
	/// <returns>string list</returns>
	public List<string> GetLanguageListString()
	{
		return StrList_InitXML;
	}
	/// <summary>
	/// Gets the internationalstring. got string that xml read
	/// </summary>
	/// <returns>string </returns>
	public string GetInternationalString()
	{
		return Str_Language;
	}
	/// <summary>
	/// Gets the name of the internationa lnode, got current language name with this function
	/// </summary>
	/// <returns>string</returns>
	/// <param name='nNum'>parameter must be [0 , Count)</param>
	public string GetInternationalNode(int nNum)
	{
		// An index at or past Count returns an empty string instead of throwing.
		string strResult = string.Empty;
		if(nNum >= ListNodeName.Count)
		{
			return strResult;
		}
		return ListNodeName[nNum];
	}
	/// <summary>
	/// Gets the count of the list
	/// </summary>
	/// <returns>nInt</returns>
	public int GetInternationalNodeCount()
	{
		return ListNodeName.Count;
	}
	
	/// <summary>
	/// Walks targetRoot and all its descendants depth-first, handing each UISprite, or else
	/// UIImageButton, to the shared InternationalTool; an object with both is treated as a sprite
	/// only.
	/// </summary>
	public void updateToInternational(GameObject targetRoot,Dictionary<string,string> atlasPathGameobjects,string englishAtlasName)
	{
		UISprite targetSprite = (UISprite)targetRoot.transform.GetComponent(typeof(UISprite));
		UIImageButton targetButton = (UIImageButton)targetRoot.transform.GetComponent(typeof(UIImageButton));
		
		if(targetSprite != null)
		{
			CreateInternationalTool().toInternationalShow(targetSprite,typeof(UISprite),atlasPathGameobjects,englishAtlasName);
		}else if(targetButton != null)
		{
			CreateInternationalTool().toInternationalShow(targetButton,typeof(UIImageButton),atlasPathGameobjects,englishAtlasName);
		}
		for(int i = 0; i < targetRoot.transform.childCount; i++)
		{
			Transform childTarget = targetRoot.transform.GetChild(i);
			updateToInternational(childTarget.gameObject,atlasPathGameobjects,englishAtlasName);
		}
	}
    
	/// <summary>
	/// Same walk as above, differing only in the atlas arguments passed on to the tool.
	/// </summary>
	public void updateToInternational(GameObject targetRoot,Dictionary<string,GameObject> atlasGameobjects)
	{
		UISprite targetSprite = (UISprite)targetRoot.transform.GetComponent(typeof(UISprite));
		UIImageButton targetButton = (UIImageButton)targetRoot.transform.GetComponent(typeof(UIImageButton));
		
		if(targetSprite != null)
		{
			CreateInternationalTool().toInternationalShow(targetSprite,typeof(UISprite),atlasGameobjects);
		}else if(targetButton != null)
		{
			CreateInternationalTool().toInternationalShow(targetButton,typeof(UIImageButton),atlasGameobjects);
		}
		for(int i = 0; i < targetRoot.transform.childCount; i++)
		{
			Transform childTarget = targetRoot.transform.GetChild(i);
			updateToInternational(childTarget.gameObject,atlasGameobjects);
		}
	}
	
	/// <summary>
	/// Same walk, passing two atlas dictionaries through unchanged.
	/// </summary>
	public void updateToInternational(GameObject targetRoot,Dictionary<string,GameObject> atlasGameobjects,Dictionary<string,GameObject> atlasGameobjects2)
	{
		UISprite targetSprite = (UISprite)targetRoot.transform.GetComponent(typeof(UISprite));
		UIImageButton targetButton = (UIImageButton)targetRoot.transform.GetComponent(typeof(UIImageButton));
		
		if(targetSprite != null)
		{
			CreateInternationalTool().toInternationalShow(targetSprite,typeof(UISprite),atlasGameobjects,atlasGameobjects2);
		}else if(targetButton != null)
		{
			CreateInternationalTool().toInternationalShow(targetButton,typeof(UIImageButton),atlasGameobjects,atlasGameobjects2);
		}
		for(int i = 0; i < targetRoot.transform.childCount; i++)
		{
			Transform childTarget = targetRoot.transform.GetChild(i);
			updateToInternational(childTarget.gameObject,atlasGameobjects,atlasGameobjects2);
		}
	}
	
	
	/// <summary>
	/// Same walk, passing two dictionaries with their source atlas paths.
	/// </summary>
	public void updateToInternational(GameObject targetRoot, Dictionary<string,string> atlasGameobjects, string sourceAtlasPath,
		Dictionary<string,string> atlasGameobjects2,string sourceAtlasPath2)
	{
		UISprite targetSprite = (UISprite)targetRoot.transform.GetComponent(typeof(UISprite));
		UIImageButton targetButton = (UIImageButton)targetRoot.transform.GetComponent(typeof(UIImageButton));
		
		if(targetSprite != null)
		{
			CreateInternationalTool().toInternationalShow(targetSprite,typeof(UISprite),atlasGameobjects,sourceAtlasPath,atlasGameobjects2,sourceAtlasPath2);
		}else if(targetButton != null)
		{
			CreateInternationalTool().toInternationalShow(targetButton,typeof(UIImageButton),atlasGameobjects,sourceAtlasPath,atlasGameobjects2,sourceAtlasPath2);
		}
		for(int i = 0; i < targetRoot.transform.childCount; i++)
		{
			Transform childTarget = targetRoot.transform.GetChild(i);
			updateToInternational(childTarget.gameObject,atlasGameobjects,sourceAtlasPath,atlasGameobjects2,sourceAtlasPath2);
		}
	}
	
	/// <summary>
	/// Maps GetBatteryLevel 0 to 5 onto sprites battery_6 down to battery_1, so a higher sprite
	/// number means less charge. Example: voltage 3.8 gives 60 percent, level 3 and battery_3.
	/// </summary>
	public void updatePowerInfo(GameObject batteryObject)
	{
		batteryObject.SetActive(true);
		int bLevel = 2;
		bLevel = (int)GetInstance().GetBatteryLevel();
		if(bLevel == 0)
		{
			batteryObject.GetComponent<UISprite>().spriteName = "battery_6";
		}else if(bLevel == 1){
			batteryObject.GetComponent<UISprite>().spriteName = "battery_5";
		}else if(bLevel == 2){
			batteryObject.GetComponent<UISprite>().spriteName = "battery_4";
		}else if(bLevel == 3){
			batteryObject.GetComponent<UISprite>().spriteName = "battery_3";
		}else if(bLevel == 4){
			batteryObject.GetComponent<UISprite>().spriteName = "battery_2";
		}else
		{
			batteryObject.GetComponent<UISprite>().spriteName = "battery_1";
		}
	}
	
	/// <summary>
	/// Writes the same key as the CurLanguageXML setter.
	/// </summary>
	public void SetCurLanguage(string vcurlanguage)
	{
		PlayerPrefs.SetString("CurLanguage", vcurlanguage);
		PlayerPrefs.Save();
	}
	
	/// <summary>
	/// Turning the sprite off and on runs its OnDisable and OnEnable, which is how the refresh
	/// happens; objects without a UISprite are skipped.
	/// </summary>
	public void RefreshUISprite(GameObject targetObj)
	{
		UISprite sprite = targetObj.GetComponent<UISprite>();
		if(sprite != null)
		{
			sprite.enabled = false;
			sprite.enabled = true;
		}
	}
	
	#region
	/// <summary>
	/// Visits only grandchildren of the radio object, two levels down, and refreshes the sprite on
	/// each.
	/// </summary>
	public void RefreshUIRadioButton(GameObject targetRadio)
	{
		if(null == targetRadio)return;
		for(int i=0; i<targetRadio.transform.childCount;i++)
		for(int j=0; j<targetRadio.transform.GetChild(i).childCount;j++)
		
			RefreshUISprite(targetRadio.transform.GetChild(i).GetChild(j).gameObject);
	}
	#endregion
	
	/// <summary>
	/// Lazily creates one InternationalTool and returns it on every later call.
	/// </summary>
	public InternationalTool CreateInternationalTool()
	{
		if(_iTool == null)
		{
			_iTool = new InternationalTool();
		}
		return _iTool;
	}
	#endregion
	
	#region Battery status

	/// <summary>
	/// Bands of 20 percent: below 20 gives 0, below 40 gives 1, and so on up to 4 below 100;
	/// exactly 100 gives 5.
	/// </summary>
	public float GetBatteryLevel()
	{
		float percent = GetBatteryPercentage();
		if(percent < 20)
		{
			
			return 0;
		}else if(percent < 40){
			
			return 1;
		}else if(percent < 60){
			
			return 2;
		}else if(percent < 80){
			
			return 3;
		}else if(percent < 100){
			
			return 4;
		}else
		{
			return 5;
		}
	}
	
	/// <summary>
	/// Linear between 3.5, which counts as 0, and 4.0, which counts as 100, rounded to a whole
	/// percent. Example: 3.75 gives 100 × 0.25 / 0.5 = 50.
	/// </summary>
	public float GetBatteryPercentage()
	{
		
		float voltage_min = 3.5f;
		float voltage_full = 4.0f;
		
		if(voltageValue <= voltage_min)
		{
			return 0f;
		}else if(voltageValue >= voltage_full)
		{
			return 100f;
		}else
		{
			return Mathf.RoundToInt(100 * (voltageValue - voltage_min) / (voltage_full - voltage_min));
		}
	}
	#endregion
	
	#region memory clean
	
	/// <summary>
	/// LoadLevel runs this before every scene load to free unused assets and force a garbage
	/// collection.
	/// </summary>
	public void CleanTheData()
	{
		Resources.UnloadUnusedAssets();
		System.GC.Collect();
	}
	#endregion
	#region language resources
	/// <summary>
	/// Does nothing unless the dictionary has an en key. de and ja load their own entry, which must
	/// also be in the dictionary; en clears the current language object, and other codes keep the
	/// previous one.
	/// </summary>
	public void LoadResource4Language(Dictionary<string,string> atlasPathGameobjects)
	{
		string tempLanguageStr = PlayerPrefs.GetString("language");
		
		if(atlasPathGameobjects == null || !atlasPathGameobjects.ContainsKey("en"))return;
		
		
		switch(tempLanguageStr)
		{
			case "de":
					_CurrentLanguageObject = (GameObject)Resources.Load( atlasPathGameobjects["de"] , typeof(GameObject));
					break;
			case "ja":
					_CurrentLanguageObject = (GameObject)Resources.Load( atlasPathGameobjects["ja"] , typeof(GameObject));
					break;
			case "en":
					_CurrentLanguageObject = null;
					//Cannot deal with the English version , only change the UIAtlas
					break;
			default :
					break;
		}
		
	}
	#endregion
	
	#region plugins language
	
	/// <summary>
	/// Sends the stored language code to the plugin, or an empty string when none is stored.
	/// </summary>
	public void setPluginsLanguage()
	{
		string tempLanguageStr = PlayerPrefs.GetString("language");
		
		Plugins.SetLanguageType(tempLanguageStr);
	}
	#endregion
	#region video capture
	/// <summary>
	/// When the video capture screen is loaded, calls its hideColliderShadow;
	/// disableAllSwingVCCollide calls showCollideShadow instead.
	/// </summary>
	public void enableAllSwingVCCollide()
	{
		SwingOKVideoCaptureManageObjectScript swingOKVideoCaptureManageObjectScript = (SwingOKVideoCaptureManageObjectScript)GameObject.FindObjectOfType(typeof(SwingOKVideoCaptureManageObjectScript));
		if(swingOKVideoCaptureManageObjectScript)
		{
			swingOKVideoCaptureManageObjectScript.hideColliderShadow();
			print ("Finish enableAllSwingVCCollide");
		}
	}
	
	public void disableAllSwingVCCollide()
	{
		SwingOKVideoCaptureManageObjectScript swingOKVideoCaptureManageObjectScript = (SwingOKVideoCaptureManageObjectScript)GameObject.FindObjectOfType(typeof(SwingOKVideoCaptureManageObjectScript));
		if(swingOKVideoCaptureManageObjectScript)
		{
			swingOKVideoCaptureManageObjectScript.showCollideShadow();
			print ("Finish disableAllSwingVCCollide");
		}
	}
	
	/// <summary>
	/// Text that doesn't parse logs and returns, and a rate of zero or below is rejected. A
	/// positive rate, for example 0.5, updates the curve on the video capture screen when it is
	/// loaded.
	/// </summary>
	public void callToUpdateSwingLine(string currentRateStr)
	{
		float currentRate = 0;
		try{
			
			currentRate = float.Parse(currentRateStr);
		}catch(Exception)
		{
			print("Error:callToUpdateSwingLine");
			return;
		}
		
			if(currentRate > 0)
			{
				SwingOKVideoCaptureManageObjectScript swingOKVideoCaptureManageObjectScript = (SwingOKVideoCaptureManageObjectScript)GameObject.FindObjectOfType(typeof(SwingOKVideoCaptureManageObjectScript));
				if(swingOKVideoCaptureManageObjectScript)
				{
					swingOKVideoCaptureManageObjectScript.updateCurveWithVideo(currentRate);
					print ("Finish callToUpdateSwingLine");
				}
			}else
			{
				print ("Error:callToUpdateSwingLine, negative value!");
			}
		
		
	}
	#endregion
	#region Battery Device Management
	/// <summary>
	/// Restarts the one-second battery poll after a CancelInvoke such as the one in clearState;
	/// IsInvoking keeps a second repeating poll from starting.
	/// </summary>
	public void callToSendBattery()
	{
		if(!IsInvoking("invokeStartGetBatteryLevel"))
		{
			InvokeRepeating("invokeStartGetBatteryLevel",1f,1f);
		}else
		{
			print("Already invoked don't need to invoke!");
		}
	}
	
	/// <summary>
	/// Reads isBTConnect as set by stateReported, not the _BTCurState behind BTConnectFlage.
	/// </summary>
	public bool getCurBTState()
	{
		return isBTConnect;
	}
	
	public void setCurBTState(bool bConnected)
	{
		isBTConnect = bConnected;
	}
	
	/// <summary>
	/// Reads the State element, capital S, and treats only the text true in any letter case as
	/// connected; anything else means disconnected.
	/// </summary>
	public void stateReported(string stateXML)
	{
		NGUIDebug.Log(stateXML, Color.white);
		XmlDocument doc = new XmlDocument();
		doc.LoadXml(stateXML);
		XmlNode iTrainer = doc.SelectSingleNode("iTrainer");
		XmlNode stateNode = iTrainer.SelectSingleNode("State");
		string stateStr = stateNode.InnerText;
		setCurBTState(stateStr.Equals("true", StringComparison.OrdinalIgnoreCase) ? true : false);
	}
	
	/// <summary>
	/// Keeps the reported revision text as-is.
	/// </summary>
	public void firmwareReport(string firmwareStr)
	{
		firmwareRevStr = firmwareStr;
	}
	
	/// <summary>
	/// Calls into the current Android activity; startBluetoothHeart below is the matching start,
	/// called from setInfoData after a swing succeeds.
	/// </summary>
	public void stopBluetoothHeart()
	{
		AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
		AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity");
		jo.Call("stopBluetoothHeart");
		print("After Stop bluetooth heart");
	}
	
	public void startBluetoothHeart()
	{
		AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
		AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity");
		jo.Call("startBluetoothHeart");
		print("After Start bluetooth heart");
	}
	#endregion
	
	#region communication error
	/// <summary>
	/// Loads the Main scene asynchronously without adding it to history.
	/// </summary>
	public void OnCommunicationError(string xml)
	{
		XmlDocument ErrorDoc = new XmlDocument();
		XmlNode ErrorNameNode = ErrorDoc.SelectSingleNode("ErrorName");
		XmlNode ErrorReasonNode = ErrorDoc.SelectSingleNode("ErrorReason");
		
		LoadLevel("Main",true,false);
	}
	#endregion
	#region clubinfo to swingInfo
	
	/// <summary>
	/// Copies club name and loft from clubInfo into the current club fields; only null is filtered
	/// here, so empty text is stored too, unlike M_SaveUserCurClubName.
	/// </summary>
	public void setClubDataToSwing(string clubXmlStr)
	{
		string clubName = XMLTool.ReadXmlNode3(clubXmlStr,"iTrainer/clubInfo/clubName").InnerText;
		string clubLoft = XMLTool.ReadXmlNode3(clubXmlStr,"iTrainer/clubInfo/clubLoft").InnerText;
		if(clubName != null)
		{
			Glob_UserCurClubName = clubName;
		}
		if(clubLoft != null)
		{
			Glob_UserCurClubLoft = clubLoft;
		}
	}
	
	#endregion
}
