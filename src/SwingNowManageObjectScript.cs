/*
 * Runs the swing-now screen. Start stops the Bluetooth heartbeat, picks the background for the
 * current mode, binds four audio sources found by child name, localizes atlases and labels, and
 * hides the loading, disconnect and swing-error panels. Public methods then switch among those
 * panels: callLoadingContent reports upload progress, callEndLoading fills the bar and hands the
 * loading page to MemoryScript, the failure and timeout methods show the error panel and may start
 * a new swing, and showDisconnectDialog shows the disconnect panel and sets the flag that spins
 * the icon in Update. Scene-changing methods restart the heartbeat.
 */
using UnityEngine;
using System.Collections.Generic;

public class SwingNowManageObjectScript : MonoBehaviour {

	//20140410 上传中
	public GameObject englishAtlas;
	public GameObject japanAtlas;
	public GameObject englishMenuAtlas;
	public GameObject japanMenuAtlas;
	public GameObject targetPanel;
	public GameObject titleObj;
	//20140620 添加旋转图标
	public GameObject BTSpriteObj;
	
	//20140506
	public GameObject menuButton;

	public GameObject loadingContent;
	public GameObject disconnectContent;
	public GameObject swingErrorContent;

	//20140416
	public GameObject backMainMenuButtonInDisconnect;

	//--------Audio Start-------------
	public GameObject swingSounds;
	private AudioSource uploadingSouce;
	private AudioSource swingErrorSouce;
	private AudioSource swingNowSouce;
	private AudioSource btConnectFailed;
	//--------Audio Stop--------------

	public bool isBTDisconnected;

	private bool isSendSwingAction = false;
	private bool isMenuOpen = false;

	//--------Content Lable Start-------------
	public UILabel label_changeClub;
	public UILabel label_calibrationLabel;
	public UILabel label_audioAssistLabel;
	public UILabel label_hintLabel;
	public UILabel label_BTHintLabel1;
	public UILabel label_BTHintLabel2;
	public UILabel label_swingErrorHintLabel;
	//--------Content Lable Stop-------------

	//test
	public GameObject bodyContentObj;
	public UIFont JPTestFont;


	
	public GameObject TopLeftPos;
	public UIRoot cameraRoot;
	/// <summary>
	/// Set true by callLoadingContent and set false only in Start, it stops OnClickMenu from
	/// reopening the video confirm window once uploading has begun.
	/// </summary>
	private bool bInUploadingState;
	//菜单栏打开，底层的场景向右偏移的值，
	private float fModifySize;

	//修改status的背景，使其无视透明度设置，涂满全屏
	public GameObject loadingPageContent;

	public GameObject tweenerTargectObject;
	private Vector3 BackUpMenuPos;

	public GameObject MenuSprite;
	public GameObject MenuObject;


	//------sprite atlas----------
	public Material bgInExpertMode;//in drive-chip and expert mode of train skill
	public Material bgInChallengeMode;//in challenge mode of train skill 
	public Material bgInContent;//in content
	public GameObject wholeBg;//in content
	public GameObject wholeHintLabel;

	void Awake(){
		// Added to TopLeftPos's x in OnClickMenu to get the open-menu target.
		fModifySize = 35;
	}
	
	// Use this for initialization
	void Start () {
		bInUploadingState = false;
		//2014年4月19日 stop the BT heart while swing error or swing complete
		MemoryScript.GetInstance().stopBluetoothHeart();

		//--------select menu content Start--------
		initMenuContent();

		//2014年7月16日 国际化--改变进度条背景
		checkAndSetBg();
		//--------select menu content Stop--------

		//--------Audio Start--------
		uploadingSouce = swingSounds.transform.FindChild("Uploading").GetComponent<AudioSource>();
		// Each child must exist under swingSounds with exactly its listed name; if one is missing
		// FindChild returns null and Start throws at GetComponent.
		swingErrorSouce = swingSounds.transform.FindChild("SwingError").GetComponent<AudioSource>();
		swingNowSouce = swingSounds.transform.FindChild("SwingNow").GetComponent<AudioSource>();
		btConnectFailed = swingSounds.transform.FindChild("BTfailed").GetComponent<AudioSource>();
		//2014年4月12日 为了动态加器声音
		initAudioSourcei18n ();


		// Runs after initAudioSourcei18n has given the sources their clips, and leaves all four
		// disabled; a sound plays only after a method enables it and calls Play.
		InitAudio();
		//--------Audio Stop--------

		loadingContent.SetActiveRecursively(false);
		disconnectContent.SetActiveRecursively(false);
		swingErrorContent.SetActiveRecursively(false);

		backMainMenuButtonInDisconnect.SetActiveRecursively (false);

		isBTDisconnected = false;
		//2014年4月17日 修改如果页面的平片按钮过分向左，导致菜单栏不见的情况。
		float posX = TopLeftPos.transform.localPosition.x;
		if (posX > -550) {
			MenuObject.transform.localPosition = new Vector3 (85.47607f, 0f, -82.0f);
		}
		// initMenuContent already stored this position, but it is stored again after the optional
		// menu move, and this later value is what closing the menu tweens back to.
		BackUpMenuPos = tweenerTargectObject.transform.localPosition; 

		MemoryScript.GetInstance().ReSetBackUpFlage();
		//--------2014年4月17日 Internationalized --------
		Dictionary<string,string> atlasGameobjects = new Dictionary<string, string>();
		// Both maps are keyed by language code ("en", "ja", "de"); the first holds content atlas
		// paths and the second menu atlas paths, each passed to updateToInternational with its
		// atlas name.
		atlasGameobjects.Add("en","Atlas/Swing/SwingNow_Contents");
		atlasGameobjects.Add("ja", "Japan_Atlas/swingnow/SwingNow_Japan");
		atlasGameobjects.Add("de", "German_Atlas/swingnow/SwingNow_German");
		
		
		Dictionary<string,string> atlasGameobjects2 = new Dictionary<string, string>();
		atlasGameobjects2.Add("en","Atlas/Swing/SwingNowAtlas");
		atlasGameobjects2.Add("ja", "Japan_Atlas/swingnow/SwingNow_menu_Japan");
		atlasGameobjects2.Add("de", "German_Atlas/swingnow/SwingNow_menu_German");

		MemoryScript.GetInstance().LoadResource4Language(atlasGameobjects);


		MemoryScript.GetInstance().updateToInternational (targetPanel , atlasGameobjects, "SwingNow_Contents" , atlasGameobjects2 , "SwingNowAtlas" );


		InitUILabel ();

		InitMenuSprite ();

		ResetTitleScale ();
	}
	
	// Update is called once per frame
	void Update () {
		// Rotates 0.5 degrees each frame, so speed follows frame rate: at 60 frames per second the
		// icon turns 30 degrees a second.
		if(isBTDisconnected)
			BTSpriteObj.transform.Rotate(Vector3.down,0.5f);
	}

	private void ResetTitleScale()
	{
	}



	//--------2014年4月12日 为了动态加器声音  --------
	void initAudioSourcei18n(){
		//UI与protable 当前语言让对象获得对应语种的声音       
		MemoryScript.GetInstance().setDynamicAudioClip(uploadingSouce, MemoryScript.AudioSourceType.AUDIO_UPLOADING);       
		MemoryScript.GetInstance().setDynamicAudioClip(swingErrorSouce, MemoryScript.AudioSourceType.AUDIO_SWING_ERROR);       
		MemoryScript.GetInstance().setDynamicAudioClip(swingNowSouce, MemoryScript.AudioSourceType.AUDIO_BTCONNECT_OK);       
		MemoryScript.GetInstance().setDynamicAudioClip(btConnectFailed, MemoryScript.AudioSourceType.AUDIO_BTCONNECT_FAILED);       
	}
	/// <summary>
	/// The source is enabled before Play because InitAudio left it disabled, and a disabled
	/// AudioSource does not play.
	/// </summary>
	private void playAddressOKSound(){
		swingNowSouce.enabled = true;
		swingNowSouce.Play ();
	}

	//循环找到需要替换图片的游戏对象
	public void updateToInternational(GameObject targetRoot , Dictionary<string, string> atlasGameobjects,string sourceAtlasPath,Dictionary<string, string> atlasGameobjects2 , string sourceAtlasPath2){
		
		//替换图片
		InternationalTool myInternational = new InternationalTool();
		// Walks the hierarchy depth first: each object is localized as a UISprite if it has one,
		// else as a UIImageButton, then its children follow. An object with both components only
		// gets the sprite treatment.
		UISprite sp = targetRoot.transform.GetComponent<UISprite>();
		UIImageButton ibtn = targetRoot.transform.GetComponent<UIImageButton>();
		
		if(sp != null){
			myInternational.toInternationalShow(sp, typeof(UISprite) , atlasGameobjects , sourceAtlasPath,atlasGameobjects2,sourceAtlasPath2);
		}
		else if(ibtn != null){
			myInternational.toInternationalShow(ibtn ,typeof(UIImageButton), atlasGameobjects, sourceAtlasPath,atlasGameobjects2,sourceAtlasPath2 );
		}
		
		
		for(int i=0;i<targetRoot.transform.childCount;i++){

			Transform trans = targetRoot.transform.GetChild(i);

			updateToInternational(trans.gameObject, atlasGameobjects , sourceAtlasPath , atlasGameobjects2,sourceAtlasPath2);

		}
		
	}
	
	/// <summary>
	/// Handles English and Japanese only: the menu maps go to menu buttons, menu sprites, the menu
	/// button and the title, the content maps to buttons inside the disconnect and error panels.
	/// </summary>
	private void initInternationalContent()
	{             
		InternationalTool myInternational = new InternationalTool();
		Dictionary<string, GameObject> mutiLanguageDictionay = new Dictionary<string, GameObject>();
		mutiLanguageDictionay.Add("en", englishAtlas);
		mutiLanguageDictionay.Add("ja", japanAtlas);
		Dictionary<string, GameObject> mutiLanguageDictionay1 = new Dictionary<string, GameObject>();
		mutiLanguageDictionay1.Add("en", englishMenuAtlas);
		mutiLanguageDictionay1.Add("ja", japanMenuAtlas);
		
		UIImageButton[] uibuttons = (UIImageButton[])MenuObject.GetComponentsInChildren<UIImageButton>();
		myInternational.toInternationalShow(uibuttons, typeof(UIImageButton), mutiLanguageDictionay1);
		
		UISprite[] uisprites = (UISprite[])MenuObject.GetComponentsInChildren<UISprite>();
		myInternational.toInternationalShow(uisprites, typeof(UISprite),mutiLanguageDictionay1);
		
		myInternational.toInternationalShow(menuButton.GetComponent<UIImageButton>(), typeof(UIImageButton), mutiLanguageDictionay1);
		myInternational.toInternationalShow(titleObj.GetComponent<UISprite>(), typeof(UISprite) , mutiLanguageDictionay1);

		
		myInternational.toInternationalShow((UIImageButton[])disconnectContent.GetComponentsInChildren<UIImageButton>(), typeof(UIImageButton), mutiLanguageDictionay);
		myInternational.toInternationalShow((UIImageButton[])swingErrorContent.GetComponentsInChildren<UIImageButton>(), typeof(UIImageButton), mutiLanguageDictionay);
	}

	//--------2014年4月15日 Menu 内容  Start--------
	private void initMenuContent(){
		BackUpMenuPos = tweenerTargectObject.transform.localPosition; 

		//”声音开关“ 按钮
		GameObject temp = GameObject.Find ("On_Mute");
		RadioControlScript rcs = temp.GetComponent<RadioControlScript>();
		// Index 1 means sound on; any stored value other than exactly "On", null included, selects
		// 0. GameObject.Find returns only active objects, so "On_Mute" must be active here.
		if("On".Equals(MemoryScript.GetInstance().M_GetUserIsPlayAudio())){
			rcs.SelectIndex = 1;
		}else{
			rcs.SelectIndex = 0;
		}
	}
	//--------2014年4月15日 Menu 内容  Stop--------

	/// <summary>
	/// 2014年7月4日 国际化--改变进度条背景
	/// 在不同的状态下，设置不同的界面背景
	/// </summary>
	private void checkAndSetBg(){
		// Also called from hideAllContentDialog to undo the bgInContent material and hidden hint
		// label that the panel methods set. hasDynamicMaterial is set before the material is
		// swapped.
		UITexture uiTexture = wholeBg.GetComponent<UITexture>();
		uiTexture.hasDynamicMaterial = true;
		if(MemoryScript.GetInstance().isChallenge) {
			uiTexture.material = bgInChallengeMode;
		} else {
			uiTexture.material = bgInExpertMode;
		}
		wholeHintLabel.SetActiveRecursively (true);
	}

	/// <summary>
	/// Progress is currentI out of maxCount - 1: with currentI 3 and maxCount 11, maximum is 10,
	/// the slider gets 0.3 and the label "3/10". The uploading sound starts only on the call where
	/// currentI is exactly 2, and only if audio is on.
	/// </summary>
	public void callLoadingContent( int currentI, int maxCount){

		//20014年6月20日   处理上传中进度条异常问题
		if(!bInUploadingState)
		{
			bInUploadingState = true;
		}
		UITexture uiTexture = wholeBg.GetComponent<UITexture>();
		uiTexture.material = bgInContent;
		wholeHintLabel.SetActiveRecursively (false);

		if(currentI == 2 && MemoryScript.GetInstance().IsPlayAudio){
			uploadingSouce.enabled = true;
			uploadingSouce.Play();
		}

		int maximum = maxCount-1;


		// The loading panel is activated before the GameObject.Find calls below, since Find skips
		// inactive objects and would miss the slider and label.
		disconnectContent.SetActiveRecursively(false);
		swingErrorContent.SetActiveRecursively(false);
		loadingContent.SetActiveRecursively(true);
		
		GameObject obj_slider = GameObject.Find("BlockLoadingProcess");
		if(obj_slider != null){
			UISlider slider = obj_slider.GetComponent<UISlider>();
			slider.sliderValue = (float)currentI/maximum;
		}
		
		GameObject obj_label = GameObject.Find ("ProcessHintLabel");
		if (obj_label != null)	{
			UILabel label_processHint = obj_label.GetComponent<UILabel>();

			string strTemp = currentI + "/" + maximum;
			label_processHint.text = strTemp;
		}
		
		//2014(5.24)修改标题
		Vector3 currentScale = titleObj.transform.localScale;
		// Title width and the "swingnow" sprite are set only when the x scale differs, so repeated
		// progress calls leave the title alone.
		if(currentScale.x != 305)
		{
			currentScale.x = 305;
			titleObj.transform.localScale = currentScale;


			UISprite sprite = titleObj.GetComponent<UISprite> ();
			sprite.sprite = sprite.atlas.GetSprite("swingnow");
		}
	}

	public void callEndLoading()
	{
		// The loading panel is not activated here, so the slider is found and filled only if it is
		// already active.
		GameObject obj_slider = GameObject.Find("BlockLoadingProcess");
		if(obj_slider != null){
			UISlider slider = obj_slider.GetComponent<UISlider>();
			slider.sliderValue = 1;
		}
		MemoryScript.GetInstance().hasPlaySwingSaved = false;





		MemoryScript.GetInstance().SetLoadPanel(loadingPageContent);
	}
	/// <summary>
	/// Shows the error panel with the timeout text; it differs from callFailedSwing only in the
	/// label key. InitAudio and Stop leave all four sources silent.
	/// </summary>
	public void callSwingTimeout()
	{

		XMLTool.ReadXMLData(ref label_swingErrorHintLabel, "Swing_Now", "SwingTimeoutHintLabel", "label_SwingTimeoutHintLabel", true);


		UITexture uiTexture = wholeBg.GetComponent<UITexture>();
		uiTexture.material = bgInContent;
		wholeHintLabel.SetActiveRecursively (false);


		InitAudio();
		swingErrorSouce.Stop();

		loadingContent.SetActiveRecursively(false);
		disconnectContent.SetActiveRecursively(false);
		swingErrorContent.SetActiveRecursively(true);
		
		// The title is looked up by the name "TitleSprite" rather than through titleObj.
		GameObject temparyTitleObj = GameObject.Find("TitleSprite");
		Vector3 titleSpriteScale = temparyTitleObj.transform.localScale;
		titleSpriteScale.x = 587;
		temparyTitleObj.transform.localScale = titleSpriteScale;
		UISprite sprite = temparyTitleObj.GetComponent<UISprite> ();
		sprite.sprite = sprite.atlas.GetSprite("swingfailed");
       
		ResetTitleScale();

	    // Unless a manual retry is set, swingAgainAction runs at once and the screen leaves for
	    // Calibration.
	    if (!MemoryScript.GetInstance().isManualSwingAgain)
		{
		    isSendSwingAction = true;
            swingAgainAction();
		}
	}
	public void callFailedSwing()
	{
		XMLTool.ReadXMLData(ref label_swingErrorHintLabel, "Swing_Now", "SwingErrorHintLabel", "label_SwingErrorHintLabel", true);


		UITexture uiTexture = wholeBg.GetComponent<UITexture>();
		uiTexture.material = bgInContent;
		wholeHintLabel.SetActiveRecursively (false);


		InitAudio();
		swingErrorSouce.Stop();

		loadingContent.SetActiveRecursively(false);
		disconnectContent.SetActiveRecursively(false);
		swingErrorContent.SetActiveRecursively(true);
		
		GameObject temparyTitleObj = GameObject.Find("TitleSprite");
		Vector3 titleSpriteScale = temparyTitleObj.transform.localScale;
		titleSpriteScale.x = 587;
		temparyTitleObj.transform.localScale = titleSpriteScale;
		UISprite sprite = temparyTitleObj.GetComponent<UISprite> ();
		sprite.sprite = sprite.atlas.GetSprite("swingfailed");
       
		ResetTitleScale();

	    if (!MemoryScript.GetInstance().isManualSwingAgain)
		{
		    isSendSwingAction = true;
            swingAgainAction();
		}
	}

	/// <summary>
	/// Restarts the heartbeat that Start stopped, after the plugin's address action and the
	/// Calibration load.
	/// </summary>
	public void swingAgainAction()
	{
		Plugins.addressAction();
		MemoryScript.GetInstance().LoadLevel("Calibration",false,true);
		MemoryScript.GetInstance ().startBluetoothHeart ();
	}
	
	/// <summary>
	/// The video preview is closed with true, meaning recording is finished, and state is cleared
	/// with false before NewChooseClub loads.
	/// </summary>
	public void backToChooseClub()
	{
		//2014年4月16日 videoCapture-------!
		if(MemoryScript.GetInstance().bOpenVideoCapture){
			hideVideoPreview(true);
		}


		MemoryScript.GetInstance().clearState(false);
		MemoryScript.GetInstance().LoadLevel("NewChooseClub",false,true);
		MemoryScript.GetInstance ().startBluetoothHeart ();
	}

	//back to main list
	public void Scene_ChooseToMain()
	{
		//2014年4月16日 videoCapture-------!
		if(MemoryScript.GetInstance().bOpenVideoCapture){
			hideVideoPreview(true);
		}
		
		MemoryScript.GetInstance().clearState(false);
		MemoryScript.GetInstance().LoadLevel("Main",false,true);
		MemoryScript.GetInstance ().startBluetoothHeart ();
	}

	/// <summary>
	/// Flag 0 shows the disconnect panel, 1 the failed-swing panel; any other value does nothing.
	/// </summary>
	public void callErrorDialog(int flage){
		
		switch (flage) {
			case 0:
				showDisconnectDialog();
				break;
			case 1:
		        callFailedSwing();
				break;
			default :
				break;
		}
	}
	
	public void showDisconnectDialog(){
		UITexture uiTexture = wholeBg.GetComponent<UITexture>();
		uiTexture.material = bgInContent;
		wholeHintLabel.SetActiveRecursively (false);

		disconnectContent.SetActiveRecursively(true);
		swingErrorContent.SetActiveRecursively(false);
		loadingContent.SetActiveRecursively(false);

		// Starts the icon rotation in Update; only Start sets this back to false.
		isBTDisconnected = true;
		XMLTool.ReadXMLData(ref label_BTHintLabel2, "Swing_Now", "BTHintLabel2", "label_BTHintLabel2_0", true);


		//2014年4月16日 videoCapture-------!
		if(MemoryScript.GetInstance().bOpenVideoCapture){
			hideVideoPreview(true);
		}

	}

	/// <summary>
	/// Replaces the second Bluetooth hint with its "_1" text without changing which panel is
	/// visible.
	/// </summary>
	public void showDisconnectInfo(){
		XMLTool.ReadXMLData(ref label_BTHintLabel2, "Swing_Now", "BTHintLabel2", "label_BTHintLabel2_1", true);
	}



	/// <summary>
	/// Hides all content dialog.
	/// </summary>
	public void hideAllContentDialog(){
		disconnectContent.SetActiveRecursively(false);
		swingErrorContent.SetActiveRecursively(false);
		loadingContent.SetActiveRecursively(false);

		// Restores the mode background and shows the hint label again after the panels are hidden.
		checkAndSetBg();
	}

	//--------2014年4月15日 Menu 内容  Start--------
	public void OnClickMenu(){
		// Opening tweens over 0.2 seconds to TopLeftPos's x plus fModifySize, keeping MenuObject's
		// y and z: with x at -600 the target x is -565. Closing tweens back to BackUpMenuPos and
		// reshows the video confirm window only before any upload. The menu collider is enabled
		// only while open.
		if(!isMenuOpen){
			//------ videoCapture -------!
			if(MemoryScript.GetInstance().bOpenVideoCapture){
				hideVideoPreview(false);
			}

			float posX = TopLeftPos.transform.localPosition.x;
			float TargetPosX = posX + fModifySize; //HD修改时值改大，平板改小
			Vector3 v = MenuObject.transform.localPosition; 
			TweenPosition.Begin (tweenerTargectObject, 0.2f, new Vector3(TargetPosX,v.y,v.z)); 
		}else{
			TweenPosition.Begin (tweenerTargectObject, 0.2f, BackUpMenuPos); 
			if(MemoryScript.GetInstance().bOpenVideoCapture && !bInUploadingState){
				Plugins.showVideoConfirmWindow(false);
			}
		}
		isMenuOpen = isMenuOpen?false:true;
		ShowMenuSprite (isMenuOpen);
	}


	/// <summary>
	/// Closes the menu like OnClickMenu but leaves the video windows untouched, and does nothing
	/// when already closed.
	/// </summary>
	public void OnMenuOtherClick()
	{
		if (isMenuOpen) {
			TweenPosition.Begin (tweenerTargectObject, 0.2f, BackUpMenuPos); 
			
			isMenuOpen = isMenuOpen?false:true;
			ShowMenuSprite (isMenuOpen);
		}
	}

	public void InitMenuSprite()
	{
		MenuSprite.GetComponent<BoxCollider> ().enabled = false;
	}

	public void ShowMenuSprite(bool bOpen)
	{
		MenuSprite.GetComponent<BoxCollider> ().enabled = bOpen;
	}
	
	/// <summary>
	/// Acts only when the radio reads 1 after the click; it saves "On", the value initMenuContent
	/// checks on the next Start.
	/// </summary>
	public void OnOpenVoiceClick(){
		GameObject temp = GameObject.Find ("On_Mute");
		RadioControlScript rcs = temp.GetComponent<RadioControlScript>();
		if(rcs.SelectIndex == 1){
			//播放音频
			MemoryScript.GetInstance().IsPlayAudio = true;
			Plugins.setLocUserBPlayAudio(true);
			MemoryScript.GetInstance().M_SaveUserIsPlayAudio("On");
		}
	}
	/// <summary>
	/// Saves "Mute"; initMenuContent maps anything but "On" to index 0.
	/// </summary>
	public void OnMuteClick(){
		GameObject temp = GameObject.Find ("On_Mute");
		RadioControlScript rcs = temp.GetComponent<RadioControlScript>();
		if(rcs.SelectIndex == 0){
			//不播放音频
			MemoryScript.GetInstance().IsPlayAudio = false;
			Plugins.setLocUserBPlayAudio(false);
			MemoryScript.GetInstance().M_SaveUserIsPlayAudio("Mute");
		}
	}
	/// <summary>
	/// Called when [back to calibrate].
	/// </summary>
	public void OnBackToCalibrate()
	{
		//2014年4月16日 videoCapture-------!
		if(MemoryScript.GetInstance().bOpenVideoCapture){
			hideVideoPreview(true);
		}

		//2014年5月9日 修复 修改的内存问题
		Resources.UnloadUnusedAssets ();
		// Unlike the other scene changes it unloads unused assets first, clears state with true
		// and sets the BEARING state before Calibration loads.
		MemoryScript.GetInstance().clearState(true);
		MemoryScript.GetInstance().setLocalState(MemoryScript.AppState.BEARING);
		MemoryScript.GetInstance().LoadLevel("Calibration",false,true);	
		MemoryScript.GetInstance ().startBluetoothHeart ();
	}
	//--------2014年4月15日 Menu 内容  Stop--------
	
	private void OnBackToChooseMaster(){
		//2014年4月16日 videoCapture-------!
		if(MemoryScript.GetInstance().bOpenVideoCapture){
			hideVideoPreview(true);
		}
		
		// State is left uncleared and LoadLevel's last argument is false, where the other scene
		// changes pass true.
		MemoryScript.GetInstance().LoadLevel("NewChooseMaster",false,false);
		MemoryScript.GetInstance ().startBluetoothHeart ();
	}

	//--------2014年4月14日 修改  Start--------
	public void InitAudio(){
		uploadingSouce.enabled = false;
		swingErrorSouce.enabled = false;
		swingNowSouce.enabled = false;
		btConnectFailed.enabled = false;
	}
	//--------2014年4月14日 修改  Stop--------
//--------2014年4月16日 语言显示 Start --------
	public void InitUILabel(){
		XMLTool.ReadXMLData(ref label_changeClub, "Swing_Now", "ChooseClubLabel", "label_ChooseClubLabel", true);
		XMLTool.ReadXMLData(ref label_calibrationLabel, "Swing_Now", "CalibrationLabel", "label_CalibrationLabel", true);
		XMLTool.ReadXMLData(ref label_audioAssistLabel, "Swing_Now", "AudioAssistLabel", "label_AudioAssistLabel", true);
		XMLTool.ReadXMLData(ref label_hintLabel, "Swing_Now", "HintLabel", "label_HintLabel", true);
		XMLTool.ReadXMLData(ref label_BTHintLabel1, "Swing_Now", "BTHintLabel1", "label_BTHintLabel1", true);
		// The error label gets the generic error text here; callSwingTimeout later overwrites it
		// with the timeout text.
		XMLTool.ReadXMLData(ref label_swingErrorHintLabel, "Swing_Now", "SwingErrorHintLabel", "label_SwingErrorHintLabel", true);
	}
	/// <summary>
	/// Same sections and keys as InitUILabel, read through the test variant with JPTestFont.
	/// </summary>
	public void testFunction(){
		XMLTool.ReadXMLData4Test(ref label_changeClub, "Swing_Now", "ChooseClubLabel", "label_ChooseClubLabel", true, JPTestFont, true);
		XMLTool.ReadXMLData4Test(ref label_calibrationLabel, "Swing_Now", "CalibrationLabel", "label_CalibrationLabel", true, JPTestFont, true);
		XMLTool.ReadXMLData4Test(ref label_audioAssistLabel, "Swing_Now", "AudioAssistLabel", "label_AudioAssistLabel", true, JPTestFont, true);
		XMLTool.ReadXMLData4Test(ref label_hintLabel, "Swing_Now", "HintLabel", "label_HintLabel", true, JPTestFont, true);
		XMLTool.ReadXMLData4Test(ref label_BTHintLabel1, "Swing_Now", "BTHintLabel1", "label_BTHintLabel1", true, JPTestFont, true);
		XMLTool.ReadXMLData4Test(ref label_swingErrorHintLabel, "Swing_Now", "SwingErrorHintLabel", "label_SwingErrorHintLabel", true, JPTestFont, true);
	}
//--------2014年4月16日 语言显示 Stop --------
	//--------2014年4月16日 videoCapture  Start--------
	public void hideVideoPreview(bool bFinishRecord){
		// Calls the current Android activity through JNI; the using blocks dispose both wrappers.
		using (AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
		using (AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity")) {
		
		//当bFinishRecord=true时，关闭视频的预览；当bFinishRecord＝false时，证明是弹出菜单栏，仅隐藏视频的做成预览。
		jo.Call("hideVideoConfirmWindowForUnity",bFinishRecord);
		}
		
		print("After HIDE VIDEO PREVIEW IN ANDROID!");
	}
	//--------2014年4月16日 videoCapture  Stop--------
}
