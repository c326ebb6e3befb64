/*
 * Binds C# static methods to functions in the native library itrainerplugins, covering user
 * accounts, the network check, clubs and club sets, swing records, the swing sensor link, recent
 * swing figures, best swings, per-user settings, video capture and playback, language, and serial
 * and auth codes. All but one member are extern declarations with no managed body, so their
 * behaviour lives on the native side. Compound data such as user, club and club set info crosses
 * as strings, and the one managed method pairs the native address step with playing a sound.
 */
using UnityEngine;
using System.Runtime.InteropServices;

/// <summary>
/// Holds no state; every member is static, so callers use it only through the class name.
/// </summary>
public class Plugins
{
    /// <summary>
    /// The string argument is marshaled into a native string that exists only for the call, so the
    /// native side must copy it to keep it.
    /// </summary>
    [DllImport ("itrainerplugins")]
    public extern static int registerUser(string userInfo);

    [DllImport ("itrainerplugins")]
    public extern static bool updateUser(string userInfo);

    /// <summary>
    /// For a string result the marshaler builds a managed string and frees the returned native
    /// buffer, so the native side must return memory allocated for the caller, not a static or
    /// borrowed pointer.
    /// </summary>
    [DllImport ("itrainerplugins")]
    public extern static string getCurrUserInfo();

    [DllImport ("itrainerplugins")]
    public extern static bool loginToApp(int userKey);

    [DllImport ("itrainerplugins")]
    public extern static int loginToAppWithUserInfo(string userInfo);

	
	//function for network

    [DllImport ("itrainerplugins")]
    public extern static bool checkConnection();

	
	//function for clubs
    [DllImport ("itrainerplugins")]
    public extern static bool initClubs();

    /// <summary>
    /// Takes no argument, so the clubs it returns depend only on state held on the native side.
    /// </summary>
    [DllImport ("itrainerplugins")]
    public extern static string getAllClubsWithLocUser();

    [DllImport ("itrainerplugins")]
    public extern static string getAllClubsWithClubsetKey(int clubsetKey);

    [DllImport ("itrainerplugins")]
    public extern static string getAllClubsetsWithLocUser();

    [DllImport ("itrainerplugins")]
    public extern static string getClubInfoWithKey(int clubKey);

    [DllImport ("itrainerplugins")]
    public extern static bool addClubset(string clubSetInfo);

    [DllImport ("itrainerplugins")]
    public extern static bool updateClubset(string clubSetInfo);

    /// <summary>
    /// Takes only the key, while add and update take the full info string; the bool result is the
    /// only sign of success.
    /// </summary>
    [DllImport ("itrainerplugins")]
    public extern static bool deleteClubset(int clubSetKey);

    [DllImport ("itrainerplugins")]
    public extern static string getClubsetNameWithKey(int key);

    [DllImport ("itrainerplugins")]
    public extern static bool chooseClubByKey(int clubKey);

    [DllImport ("itrainerplugins")]
    public extern static bool deleteClubByKey(int clubKey);

    [DllImport ("itrainerplugins")]
    public extern static bool updateClub(string clubInfo);


	//functions for swing data
    [DllImport ("itrainerplugins")]
    public extern static string getAllDateContainSwingRecord(int mode = 0);

    /// <summary>
    /// The defaults of 0 are filled in by the C# compiler at each call site, so the native function
    /// always receives all three arguments.
    /// </summary>
    [DllImport ("itrainerplugins")]
    public extern static string getAllSwingRecordByDay(string tDate, int type = 0, int mode = 0);

    [DllImport ("itrainerplugins")]
    public extern static string getAllSwingLinesWithKey(int swingKey);

    [DllImport ("itrainerplugins")]
    public extern static string getSwingRecordWithKey(int swingKey);

    [DllImport ("itrainerplugins")]
    public extern static string getAllLocUsers();

    /// <summary>
    /// Returns nothing, so the managed caller cannot tell from this call whether it succeeded.
    /// </summary>
    [DllImport ("itrainerplugins")]
    public extern static void deleteUser(int userKey);

	
	//Bluetooth
    [DllImport ("itrainerplugins")]
    public extern static void getConn();

    /// <summary>
    /// Like the other sensor calls here, it returns nothing, so any outcome cannot come back
    /// through the return value.
    /// </summary>
    [DllImport ("itrainerplugins")]
    public extern static void getDisConn();

    [DllImport ("itrainerplugins")]
    public extern static void cancelBTAction(bool isAutoRestart);

    [DllImport ("itrainerplugins")]
    public extern static void clearBTcommands();

    [DllImport ("itrainerplugins")]
    public extern static void setClubAction();

    [DllImport ("itrainerplugins")]
    public extern static void bearingAction();

    [DllImport ("itrainerplugins")]
    public extern static void addressAction();

    [DllImport ("itrainerplugins")]
    public extern static void swingAction();

    /// <summary>
    /// Unlike addClubset, it returns no success flag.
    /// </summary>
    [DllImport ("itrainerplugins")]
    public extern static void addClub(string clubInfo);

    [DllImport ("itrainerplugins")]
    public extern static void showAlbumAndCameraButton();

	
    /// <summary>
    /// Takes no key and returns a string, so what it reports depends only on state held on the
    /// native side.
    /// </summary>
    [DllImport ("itrainerplugins")]
    public extern static string getRecentCarryDistanceData();

    [DllImport ("itrainerplugins")]
    public extern static string getRecentClubHeadSpeedData();

    [DllImport ("itrainerplugins")]
    public extern static string getRecentSwingTimingData();

    [DllImport ("itrainerplugins")]
    public extern static string getRecentImpactZoneData();

	
	//functions for best swing
    [DllImport ("itrainerplugins")]
    public extern static bool checkTargetClubAlreadyInMasters();

    [DllImport ("itrainerplugins")]
    public extern static bool checkIsAlreadyInMasters();

    [DllImport ("itrainerplugins")]
    public extern static bool setCurrentSwingToBest();

    [DllImport ("itrainerplugins")]
    public extern static bool removeCurrentSwingFromBest();

    [DllImport ("itrainerplugins")]
    public extern static string getAllMasterInfo(bool isRealMaster);

    [DllImport ("itrainerplugins")]
    public extern static void setSwingMode(bool isChallenge);

    [DllImport ("itrainerplugins")]
    public extern static void selectMasterWithKey(int masterKey);

    [DllImport ("itrainerplugins")]
    public extern static void initAppData();
	
    [DllImport ("itrainerplugins")]
    public extern static void setLocalNetState(bool isOnline);
	
	// UI Click Action
	[DllImport ("itrainerplugins")]
	public extern static void ShowBluetoothAccessoryPicker();
	
	// webview present in Unity
	[DllImport ("itrainerplugins")]
	public extern static void ShowWebView(int languageID);
	
	[DllImport ("itrainerplugins")]
	public extern static void HideWebView();
	
	// Set User Not First Login.
    [DllImport ("itrainerplugins")]
    public extern static void setUserNotFirstLogin(string completeScreenXML);
	
	/// <summary>
	/// Returns a string rather than a bool, so callers must read its content to learn the answer.
	/// </summary>
	[DllImport ("itrainerplugins")]
	public extern static string checkUserIsFirstLogin();
	
	[DllImport ("itrainerplugins")]
	public extern static bool checkUserWithEmail(string strEmail);
	
	//----------------------------------
	// 2013 - 04 - 09
	[DllImport ("itrainerplugins")]
	public extern static string getLocUserDefaultScreen();
	
	[DllImport ("itrainerplugins")]
	public extern static void setLocUserDefaultScreen(string defaultScreen);
	
	[DllImport ("itrainerplugins")]
	public extern static bool getLocUserBPlayAudio();
	
	[DllImport ("itrainerplugins")]
	public extern static void setLocUserBPlayAudio(bool bPlayAudio);
	
	[DllImport ("itrainerplugins")]
	public extern static bool getLocUserBAutoSwingAgain();
	
	[DllImport ("itrainerplugins")]
	public extern static void setLocUserBAutoSwingAgain(bool bAutoSwingAgain);
	
	//----------------------------------
	[DllImport ("itrainerplugins")]
	public extern static void getSwingStats();
	
	/// <summary>
	/// Though named as getters, this and getSwingStats return nothing, so their data cannot arrive
	/// through the return value.
	/// </summary>
	[DllImport ("itrainerplugins")]
	public extern static void getClubMatrix();
	
	[DllImport ("itrainerplugins")]
	public extern static void startGetFile();
	
	[DllImport ("itrainerplugins")]
	public extern static void getSwingFile();
	
	[DllImport ("itrainerplugins")]
	public extern static void resetSwingID();
	
	//-------------------------------
	// 2013 - 06 - 19
	[DllImport ("itrainerplugins")]
	public extern static void backupSwingID();
	
	/// <summary>
	/// Returns an int by value; unlike the string getters it leaves no native buffer to free.
	/// </summary>
	[DllImport ("itrainerplugins")]
	public extern static int getCurSwingIDInSwing();
	
	[DllImport ("itrainerplugins")]
	public extern static void getAnaState(int state);
	
	[DllImport ("itrainerplugins")]
	public extern static bool getIsUserClubLeftSingle();
	
	[DllImport ("itrainerplugins")]
	public extern static void getBatteryUsageLevel();
	
	[DllImport ("itrainerplugins")]
	public extern static void deleteSwingWithKey(int swingKey);
	
	[DllImport ("itrainerplugins")]
	public extern static void setTimeAction();
	
	[DllImport ("itrainerplugins")]
	public extern static string GetCurAppVer();
	
	[DllImport ("itrainerplugins")]
	public extern static string GetCurAppFirmware();
	
	//--------------------------------
	// 2013 - 07 - 23
	[DllImport ("itrainerplugins")]
	public extern static bool isPutterMode();
	
	//-------------------------------
	// 2013_08_08	
	[DllImport ("itrainerplugins")]
	public extern static void showVideoConfirmWindow(bool bFullScreen);
	
	[DllImport ("itrainerplugins")]
	public extern static void hideVideoConfirmWindow();
	
	[DllImport ("itrainerplugins")]
	public extern static void startVideoCapture();
	
	
	[DllImport ("itrainerplugins")]
	public extern static void finishVideoCapture();
	
	[DllImport ("itrainerplugins")]
	public extern static void showVideo();
	
	[DllImport ("itrainerplugins")]
	public extern static void hideVideo();
	
	[DllImport ("itrainerplugins")]
	public extern static void quitVideo();
	
	[DllImport ("itrainerplugins")]
	public extern static void playOrPauseVideo();
	
	[DllImport ("itrainerplugins")]
	public extern static void playVideo();
	
	[DllImport ("itrainerplugins")]
	public extern static void pauseVideo();
	
	[DllImport ("itrainerplugins")]
	public extern static void initVideo();
	
	[DllImport ("itrainerplugins")]
	public extern static void FFVideo();
	
	[DllImport ("itrainerplugins")]
	public extern static void REWVideo();
	
	[DllImport ("itrainerplugins")]
	public extern static void resetVideoPath();
	
	[DllImport ("itrainerplugins")]
	public extern static bool checkHasVideo();
	
	/// <summary>
	/// The float time is passed by value as a 32-bit number.
	/// </summary>
	[DllImport ("itrainerplugins")]
	public extern static void LOCATEVideo(float videoTime);
	
	[DllImport ("itrainerplugins")]
	public extern static void SetLanguageType(string languageAB);
	
	[DllImport ("itrainerplugins")]
	public extern static void SetVideoSwitch(bool bOpen);
	
	//-------------------------------
	// 2013_09_09
	[DllImport ("itrainerplugins")]
	public extern static string getAuthCode(string serialNum);
	
	[DllImport ("itrainerplugins")]
	public extern static string getSerialNum();

	/// <summary>
	/// Overloads the native addressAction by its AudioSource parameter: the native call runs to
	/// completion first, then the clip starts, so the sound follows the native step. A null source
	/// would make Play throw after the native call has already run.
	/// </summary>
	public static void addressAction(AudioSource addressSource)
	{
		addressAction();
		addressSource.Play();
	}
}
