/*
 * Runs the calibrate/addressing screen. On Start it assigns locale audio clips, localises button
 * atlases, sprites and intro material from the saved "language" preference, and sets up the
 * slide-in menu and mute radio. It then chooses a mode: arriving from NewChooseClub, or already in
 * BEARING state, plays the calibrate audio and stays in BEARING. Otherwise it switches to the
 * addressing layout and sets the ADDRESS state. SwitchUIByNum, MainPlayAudio and EnableAudio swap
 * materials and keep just one of the two AudioSources enabled. The menu handlers clear
 * MemoryScript state before loading other scenes.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System.Text;

public class CalibrateManageScript : MonoBehaviour
{
  public GameObject englishAtlas;
  public GameObject japanAtlas;
  public GameObject germanAtlas;
  public GameObject englishDialogAtlas;
  public GameObject japanDialogAtlas;
  public GameObject germanDialogAtlas;
	
	// translate object
	public GameObject picObject;
	public GameObject IntroduceObject;
	public GameObject titleObject;
	
	// interational material
	public Material addressTextObject;
	public Material addressTextObject_Ja;
	public Material addressTextObject_De;
	public Material addressMaterial;

	public Material calibrateTextObject;
	public Material calibrateTextObject_Ja;
	public Material calibrateTextObject_De;
	public Material calibrateMaterial;

   // first start camera tips>
	public GameObject calibrateLabelObject;
	bool bBearingFlage;
	
	// bswing falge
	bool bswingFalge;
	
	// sprite
	UITexture vpicSprite;
	UITexture vIntSprite;
	/// <summary>
	/// Read once in Awake. The German offset in resetIntroduceMaterial is computed from this base
	/// rather than the current position, so repeated calls do not keep shifting the object.
	/// </summary>
	float introduceBaseX;
	UISprite vtitleSprite;
	
   // choose master label
	public GameObject chooseMasterObject;
	
	/// <summary>
	/// Created in Awake and used by every localisation call in this class.
	/// </summary>
	InternationalTool iTool;
	
	
  //Audio object
	public AudioSource calibrateAudio;
	public AudioSource addressAudio;

  // Menu
  public GameObject menuButton;
	public GameObject DialogRootObject;
	public GameObject DialogManagerObject;
  /// <summary>
  /// Defaults to false, matching the closed x of -300 set in initMenuContent; OnClickMenu and
  /// OnMenuOtherClick toggle it.
  /// </summary>
  bool isMenuOpen;
  public GameObject MenuSprite;
  
  // back to choose class
  public GameObject backToChooseButton;
  public GameObject tryAgainButton;
  public GameObject goBackMainButton;
  public GameObject goBackMainButtonInBT;
  
  public GameObject MenuObject;
	
	public UILabel chooseMasterLabel;
   public UILabel changeClubLabel;
	public UILabel audioAssistLabel;
	public UILabel calibrateLabel;
	public UILabel hintLabel;

	void Awake()
	{
	   // Components are cached here because Start, through initInternationalContent and
	   // SwitchUIByNum, writes to them; Awake runs before Start.
	   vpicSprite = picObject.GetComponent<UITexture>();
		vIntSprite = IntroduceObject.GetComponent<UITexture>();
		introduceBaseX = IntroduceObject.transform.localPosition.x;
	   vtitleSprite = titleObject.GetComponent<UISprite>();

		iTool = new InternationalTool();
	}

	
	// Use this for initialization
	void Start ()
	{
	   if (MemoryScript.GetInstance().bOpenVideoCapture)
			{
				Plugins.hideVideoConfirmWindow();
			}
      // Clips are assigned before the mode branch below, because MainPlayAudio plays these
      // sources.
      initAudioSourcei18n();
      loadPanel.SetActiveRecursively(false);
		initInternationalContent();
		initMenuContent();
     
	   // Either coming from the club-choice scene or an existing BEARING state keeps the calibrate
	   // mode; every other entry shows addressing.
	   if("NewChooseClub".Equals(MemoryScript.GetInstance().GetPreviousLevelName()) || MemoryScript.GetInstance().getLocalState() == MemoryScript.AppState.BEARING)
	   {
			MainPlayAudio(0);
		   NGUIDebug.Log("choose club success!",Color.white);
			calibrateLabelObject.SetActiveRecursively(false);
			MemoryScript.GetInstance().setLocalState(MemoryScript.AppState.BEARING);
	   }
	    else
	   {
	   	SwitchUIByNum(1);
			MemoryScript.GetInstance().setLocalState(MemoryScript.AppState.ADDRESS);
    	}
        // The dialog starts hidden, and the menu sprite's collider stays off until the menu opens.
        DialogRootObject.SetActiveRecursively(false);
        
        InitMenuSprite();
        InitUILabel();
	}
	
	// Update is called once per frame
	
	void Update ()
	{
		
	}

	public void initAudioSourcei18n()
	{
      MemoryScript.GetInstance().setDynamicAudioClip(calibrateAudio,MemoryScript.AudioSourceType.AUDIO_CALIBRATE_START);
      MemoryScript.GetInstance().setDynamicAudioClip(addressAudio,MemoryScript.AudioSourceType.AUDIO_ADDRESSING_START);
	}
	public GameObject loadPanel;
	public GameObject centerPanel;
	public UIRoot cameraRoot;

	public void callSetLoadPanel()
	{
	   MemoryScript.GetInstance().SetLoadPanel(loadPanel);
	}

	void initInternationalContent()
   {
	   // Keys are the language codes that the auth dialog saves in the "language" preference.
	   Dictionary<string,GameObject> imageAtlasDictionary = new Dictionary<string,GameObject>();
		imageAtlasDictionary.Add("en",englishAtlas);
		imageAtlasDictionary.Add("ja",japanAtlas);
		imageAtlasDictionary.Add("de",germanAtlas);

      //-----------------------------------------------------------Dialog imageAtlasDictionary
	   Dictionary<string,GameObject> diaLogAtlasDictionary = new Dictionary<string,GameObject>();
		diaLogAtlasDictionary.Add("en",englishDialogAtlas);
		diaLogAtlasDictionary.Add("ja",japanDialogAtlas);
		diaLogAtlasDictionary.Add("de",germanDialogAtlas);

		// The four dialog buttons take the dialog atlases, while the menu button, title and menu
		// children take the main atlases.
		List<Object> listAll = new List<Object>();
		listAll.Add(backToChooseButton.GetComponent<UIImageButton>());
		listAll.Add(goBackMainButton.GetComponent<UIImageButton>());
		listAll.Add(goBackMainButtonInBT.GetComponent<UIImageButton>());
		listAll.Add(tryAgainButton.GetComponent<UIImageButton>());

      Object obj = menuButton.GetComponent<UIImageButton>();

		//--------------------------------------------------------------btn texture
		iTool.toInternationalShow(obj,typeof(UIImageButton),imageAtlasDictionary);
	   iTool.toInternationalShow(listAll.ToArray(),typeof(UIImageButton),diaLogAtlasDictionary);

	   //------------------------------------------------------ logo Dictionary
		iTool.toInternationalShow(vtitleSprite,typeof(UISprite),imageAtlasDictionary);

      resetIntroduceMaterial(0);

		//--------------------------------------------------------------------init menu logo
		Object[] objArray = MenuObject.GetComponentsInChildren<UIImageButton>();
		iTool.toInternationalShow(objArray,typeof(UIImageButton),imageAtlasDictionary);

	   Object[] spriteArray = MenuObject.GetComponentsInChildren<UISprite>();
		iTool.toInternationalShow(spriteArray,typeof(UISprite),imageAtlasDictionary);
   }

   /// <summary>
   /// Type 0 applies the calibrate text material and 1 the address text material; any other type
   /// changes nothing. In German, calibrate text is scaled to 439×248 and placed 5.4 left of the
   /// base x, while address text is only rescaled to 380×203.
   /// </summary>
   void resetIntroduceMaterial(int type)
	{
		bool bGerman = false;
		string curSelectLanguageXML = PlayerPrefs.GetString("language");
		if("de".Equals(curSelectLanguageXML))
		{
		    bGerman = true;
		}
	   switch(type)
		{
			case 0:
			{
			   Dictionary<string,Material> materialDictionary = new Dictionary<string,Material>();
				materialDictionary.Add("en",calibrateTextObject);
				materialDictionary.Add("ja",calibrateTextObject_Ja);
				materialDictionary.Add("de",calibrateTextObject_De);
                
				iTool.toInternationalShow(IntroduceObject,materialDictionary);

				if (bGerman)
				{
					IntroduceObject.transform.localScale = new Vector3(439f,248f,1.0f);
					Vector3 v3 = IntroduceObject.transform.localPosition;
					v3.x = introduceBaseX - 5.4f;
					IntroduceObject.transform.localPosition = v3;
				}
			}
			break;

			case 1:
			{
			   Dictionary<string,Material> materialDictionary = new Dictionary<string,Material>();
				materialDictionary.Add("en",addressTextObject);
				materialDictionary.Add("ja",addressTextObject_Ja);
				materialDictionary.Add("de",addressTextObject_De);
				iTool.toInternationalShow(IntroduceObject,materialDictionary);

				if (bGerman)
				{
					IntroduceObject.transform.localScale = new Vector3(380f,203f,1.0f);
				}
			}
			break;
		}
	}

	private void initMenuContent()
	{
	   // The menu starts off-screen at x -300, the same x that OnClickMenu uses as its closed
	   // target.
	   Vector3 v3 = MenuObject.transform.localPosition;
		v3.x = -300f;
		MenuObject.transform.localPosition = v3; 

      RadioControlScript radio = GameObject.Find("On_Mute").GetComponent<RadioControlScript>();
		// Radio index 1 means sound on and 0 means muted, the same mapping OnOpenVoiceClick and
		// OnMuteClick check.
		if("On".Equals(MemoryScript.GetInstance().M_GetUserIsPlayAudio()))
		{
		   radio.SelectIndex = 1;
		}
		else
		{
		   radio.SelectIndex = 0;
		}

		// The choose-master entry is shown only in challenge mode.
		if(MemoryScript.GetInstance().isChallenge)
		{
		   chooseMasterObject.SetActiveRecursively(true);
		}
		else
		{
		   chooseMasterObject.SetActiveRecursively(false);
		}
   }

	
	/// <summary>
	/// Acts only when the radio already shows index 1. It saves "On" to memory, the plugin and the
	/// stored user setting, which is the string initMenuContent compares against.
	/// </summary>
	public void OnOpenVoiceClick()
	{
	   RadioControlScript radio = GameObject.Find("On_Mute").GetComponent<RadioControlScript>();
		if(radio.SelectIndex == 1)
		{
		   MemoryScript.GetInstance().IsPlayAudio = true;
			Plugins.setLocUserBPlayAudio(true);
			MemoryScript.GetInstance().M_SaveUserIsPlayAudio("On");
		}
	}

	/// <summary>
	/// Mirror of OnOpenVoiceClick for index 0, storing "Mute".
	/// </summary>
	public void OnMuteClick()
	{
	   RadioControlScript radio = GameObject.Find("On_Mute").GetComponent<RadioControlScript>();
		if(radio.SelectIndex == 0)
		{
		   MemoryScript.GetInstance().IsPlayAudio = false;
			Plugins.setLocUserBPlayAudio(false);
			MemoryScript.GetInstance().M_SaveUserIsPlayAudio("Mute");
		}
	}
	
	/// <summary>
	/// Tweens over 0.2 s to x 264 when opening or back to x -300 when closing, both at y -5.
	/// </summary>
	public void OnClickMenu()
	{
		if(!isMenuOpen)
		{
		   TweenPosition.Begin(MenuObject,0.2f,new Vector3(264f,-5f,0f));
		}
		else
		{
			TweenPosition.Begin(MenuObject,0.2f,new Vector3(-300f,-5f,0f));
		}
		isMenuOpen = isMenuOpen ? false : true;
        // The menu sprite's collider is enabled only while the menu is open.
        ShowMenuSprite(isMenuOpen);
    }
	
	/// <summary>
	/// Any value other than 0 or 1 does nothing. Case 0 changes the layout without playing audio.
	/// Case 1 also plays the address audio and shows the calibrate label.
	/// </summary>
	public void SwitchUIByNum(int nfalg)
	{
		// nfalg 1 Addressing, 0 Calibrate 
		switch(nfalg)
		{
			case 0:
			   vpicSprite.material = calibrateMaterial;
				vIntSprite.material = calibrateTextObject;
				vtitleSprite.spriteName = "calibrate";
				// Reapplies the language-specific intro material over the default English one set
				// just above.
				resetIntroduceMaterial(0);
            
				calibrateLabelObject.SetActiveRecursively(false);
			break;
			
			case 1:
			   vpicSprite.material = addressMaterial;
				vIntSprite.material = addressTextObject;
				vtitleSprite.spriteName = "address";
				MainPlayAudio(1);
				calibrateLabelObject.SetActiveRecursively(true);
				resetIntroduceMaterial(1);
			break;
		}
	}
	
	/// <summary>
	/// Parses the string as XML and returns the inner text of the "action" child of an "iTrainer"
	/// root. If the root has another name, no node matches and an empty string is returned.
	/// </summary>
	public string TranXMLtoStr(string strXML)
	{
		System.Xml.XmlDocument xmlDoc = new System.Xml.XmlDocument();
		xmlDoc.LoadXml(strXML);
	  
		System.Xml.XmlNodeList nodeLsit = xmlDoc.SelectNodes("/iTrainer");
		string tstr = string.Empty;
		foreach(System.Xml.XmlNode node in nodeLsit)
		{
		   tstr = node.SelectSingleNode("action").InnerText;
		}
		return tstr;
	}
	
	/// <summary>
	/// Plays nothing unless audio is on and AudioStyle is 0. EnableAudio runs first so the chosen
	/// source is enabled before Play; the other source and all MemoryScript sources are stopped.
	/// </summary>
	public void MainPlayAudio(int nflage = 0)
	{
		if(MemoryScript.GetInstance().IsPlayAudio)
		{
			if(MemoryScript.GetInstance().AudioStyle == 0)
			{
				EnableAudio(nflage);
		   	switch(nflage)
				{
					// Calibrate Demonostration
					case 0:
					   if(addressAudio.isPlaying)
						{
						   addressAudio.Stop();
						}
						MemoryScript.GetInstance().stopAllSource();
						calibrateAudio.Play();
					break;
					
					case 1:
					   if(calibrateAudio.isPlaying)
						{
						   calibrateAudio.Stop();
						}
						MemoryScript.GetInstance().stopAllSource();
						addressAudio.Play();
					break;
				}
			}
		}
	}
	
	/// <summary>
	/// A coroutine: after one second it stops the calibrate audio if playing and starts the address
	/// audio. It must be started with StartCoroutine.
	/// </summary>
	public IEnumerator WaitAndPlay()
	{
	    yield return new WaitForSeconds(1);
		if(calibrateAudio.isPlaying)
		{
		   calibrateAudio.Stop();
		}
		addressAudio.Play();
	}
	
	public void Scene_ChooseToMain()
	{
	   MemoryScript.GetInstance().clearState(false);
	   MemoryScript.GetInstance().LoadLevel("Main",false,true);
	}
	
	public void InitAudio()
	{
	   calibrateAudio.enabled = false;
		addressAudio.enabled = false;
	}
	
	/// <summary>
	/// Enables the chosen source, stopping it only if it was newly enabled, and disables the other.
	/// For example, 1 leaves addressAudio enabled and calibrateAudio disabled.
	/// </summary>
	public void EnableAudio(int nAudioFlage)
	{
	   switch(nAudioFlage)
		{
			case 0:
			{
			   if(!calibrateAudio.enabled)
				{
				   calibrateAudio.enabled = true;
					calibrateAudio.Stop();
				}
				addressAudio.enabled = false;
			}
			break;
			
			case 1:
			{
			     if(!addressAudio.enabled)
				{
				   addressAudio.enabled = true;
					addressAudio.Stop();
				}
				calibrateAudio.enabled = false;
			}
			break;
		}
	}
	
	/// <summary>
	/// Unlike the scene-loading handlers, this passes true to clearState and switches to the
	/// calibrate layout in place, without loading a scene.
	/// </summary>
	void OnBackToCalibrate()
	{
	   MemoryScript.GetInstance().clearState(true);
		SwitchUIByNum(0);
	}
	
	void OnBackToChangeClub()
	{
        MemoryScript.GetInstance().clearState(false);
		MemoryScript.GetInstance().LoadLevel("NewChooseClub", false, false);
	}

	void OnBackToChooseMaster()
	{
        MemoryScript.GetInstance().clearState(false);
		MemoryScript.GetInstance().LoadLevel("NewChooseMaster", false, false);
	}
	
	/// <summary>
	/// Closes the menu only if it is open, tweening to y 0 instead of the -5 used by OnClickMenu.
	/// </summary>
	public void OnMenuOtherClick(GameObject vobject)
	{
	   if(isMenuOpen)
		{
		   TweenPosition.Begin(MenuObject,0.2f,new Vector3(-300f,0,0f));
			isMenuOpen = isMenuOpen ? false : true;
            ShowMenuSprite(isMenuOpen);
		}
	}
	
	public void InitMenuSprite()
    {
		// The collider starts disabled so the sprite receives no clicks while the menu is closed.
		MenuSprite.GetComponent<BoxCollider>().enabled = false;
	}
	
	public void ShowMenuSprite(bool bOpen)
    {
		MenuSprite.GetComponent<BoxCollider>().enabled = bOpen;
	}

	// Init UILabel
	public void InitUILabel()
	{
		// Each call fills one label from the "Calibration" section of the current language XML,
		// using that label's node and key names.
		XMLTool.ReadXMLData(ref chooseMasterLabel, "Calibration", "ChooseMasterLabel","label_ChooseMasterLabel", true);
	   XMLTool.ReadXMLData(ref changeClubLabel, "Calibration", "ChangeClubLabel","label_ChangeClubLabel", true);
		XMLTool.ReadXMLData(ref audioAssistLabel, "Calibration", "AudioAssistLabel","label_AudioAssistLabel", true);
		XMLTool.ReadXMLData(ref calibrateLabel, "Calibration", "CalibrateLabel","label_CalibrateLabel", true);
		XMLTool.ReadXMLData(ref hintLabel, "Calibration", "InformationObject","label_InformationObject", true);
	}
	
	// for test
	public UIFont JPTestFont;
	/// <summary>
	/// Reads text, position, size, line width and line count one by one, forcing JPTestFont on each
	/// label; the hint label uses the combined test reader.
	/// </summary>
	public void testFunction()
	{
		XMLTool.ReadText(ref chooseMasterLabel, "Calibration", "ChooseMasterLabel","label_ChooseMasterLabel");
	   chooseMasterLabel.font = JPTestFont;
	  	XMLTool.ReadPostion(ref chooseMasterLabel, "Calibration", "ChooseMasterLabel","label_ChooseMasterLabel");
		XMLTool.ReadSize(ref chooseMasterLabel, "Calibration", "ChooseMasterLabel","label_ChooseMasterLabel");
		XMLTool.ReadLineWidth(ref chooseMasterLabel, "Calibration", "ChooseMasterLabel","label_ChooseMasterLabel");
		XMLTool.ReadLineCount(ref chooseMasterLabel, "Calibration", "ChooseMasterLabel","label_ChooseMasterLabel");

		XMLTool.ReadText(ref changeClubLabel, "Calibration", "ChangeClubLabel","label_ChangeClubLabel");
	   changeClubLabel.font = JPTestFont;
	   XMLTool.ReadPostion(ref changeClubLabel, "Calibration", "ChangeClubLabel","label_ChangeClubLabel");
		XMLTool.ReadSize(ref changeClubLabel, "Calibration", "ChangeClubLabel","label_ChangeClubLabel");
		XMLTool.ReadLineWidth(ref changeClubLabel, "Calibration", "ChangeClubLabel","label_ChangeClubLabel");
		XMLTool.ReadLineCount(ref changeClubLabel, "Calibration", "ChangeClubLabel","label_ChangeClubLabel");

		XMLTool.ReadText(ref audioAssistLabel, "Calibration", "AudioAssistLabel","label_AudioAssistLabel");
		audioAssistLabel.font = JPTestFont;
	  	XMLTool.ReadPostion(ref audioAssistLabel, "Calibration", "AudioAssistLabel","label_AudioAssistLabel");
		XMLTool.ReadSize(ref audioAssistLabel, "Calibration", "AudioAssistLabel","label_AudioAssistLabel");
		XMLTool.ReadLineWidth(ref audioAssistLabel, "Calibration", "AudioAssistLabel","label_AudioAssistLabel");
		XMLTool.ReadLineCount(ref audioAssistLabel, "Calibration", "AudioAssistLabel","label_AudioAssistLabel");

		XMLTool.ReadText(ref calibrateLabel, "Calibration", "CalibrateLabel","label_CalibrateLabel");
		calibrateLabel.font = JPTestFont;
	   XMLTool.ReadPostion(ref calibrateLabel, "Calibration", "CalibrateLabel","label_CalibrateLabel");
		XMLTool.ReadSize(ref calibrateLabel, "Calibration", "CalibrateLabel","label_CalibrateLabel");
		XMLTool.ReadLineWidth(ref calibrateLabel, "Calibration", "CalibrateLabel","label_CalibrateLabel");
		XMLTool.ReadLineCount(ref calibrateLabel, "Calibration", "CalibrateLabel","label_CalibrateLabel");
		
		XMLTool.ReadXMLData4Test(ref hintLabel, "Calibration", "InformationObject","label_InformationObject",true, JPTestFont, true);
	}
	
	/// <summary>
	/// Stops both sources without changing their enabled state.
	/// </summary>
	public void StopAllTheAudio()
   {
	   addressAudio.Stop();
		calibrateAudio.Stop();
	}
}
