/*
 * Handles an access-code dialog. The OK handler compares the last two characters of the typed
 * code, uppercased, with the last two characters of the code returned by Plugins.getAuthCode. On a
 * match it applies the language item stored in MemoryScript, loads that language's XML and saves
 * the language code in PlayerPrefs. On a mismatch it shows an error and remembers the rejected
 * text, so resubmitting the same text is ignored until the input changes.
 */
using UnityEngine;

public class AuthManageScript : MonoBehaviour {

	public UIRoot cameraRoot;
   public GameObject loadPanel;
	public GameObject centerObjects;

	public UILabel errorMessageLabel;
	public UIInput codeInput;
	/// <summary>
	/// Holds only the last rejected non-empty input; a blank-field failure leaves it untouched.
	/// </summary>
	private string lastCodeInputStr;

	void Awake()
	{
	}

   // Use this for initialization
	void Start ()
	{
		// Starts empty rather than null so the Equals call in onClickOKBtn works; an empty input
		// is caught by the blank check before that comparison runs.
		lastCodeInputStr = string.Empty;
		errorMessageLabel.gameObject.SetActive(false);
	}
	
	// Update is called once per frame
	void Update () 
	{
		
	}

	void onClickCancelBtn(GameObject obj)
	{
		cameraRoot.gameObject.SetActive(false);
	}

	void onClickOKBtn(GameObject obj)
	{
		string inputStr = codeInput.text;
		if(string.Empty.Equals(inputStr))
		{
			authFailed(string.Empty);
			return;
		}
		
   	// Pressing OK again with exactly the text just rejected does nothing, and the error label
   	// stays as it is.
   	if(lastCodeInputStr.Equals(inputStr))
		{
			print("Still Error, don't change!");
			return ;
		}

		string codeStr = Plugins.getAuthCode(string.Empty);
      // Only the input's two-character suffix is uppercased. For example, "ab12cd" becomes "CD"
      // and succeeds if the plugin code ends in "CD". A one-character input always fails.
      if(inputStr.Length > 1)
		{
         string inputCheckCode = inputStr.Substring(inputStr.Length - 2).ToUpper();
			string realCheckCode = codeStr.Substring(codeStr.Length - 2);
			if (inputCheckCode == realCheckCode)
			{
				authSuccess();
			}
			else
			{
				authFailed(inputStr);
			}
		}
		else
		{
			authFailed(inputStr);
		}
	}

	/// <summary>
	/// An empty argument means the field was blank, so it shows "Fill field!" without recording
	/// anything. Otherwise it shows "Invalid Code!" and stores the text for the repeat check in
	/// onClickOKBtn.
	/// </summary>
	void authFailed(string errorCodeStr)
	{
	   if(string.Empty.Equals(errorCodeStr))
		{
		   errorMessageLabel.gameObject.SetActive(true);
			errorMessageLabel.text = "Fill field!";
		}
		else
		{
		   errorMessageLabel.gameObject.SetActive(true);
			errorMessageLabel.text = "Invalid Code!";
			lastCodeInputStr = errorCodeStr;
		}
	}

	void authSuccess()
	{
   	// The language item object held by MemoryScript supplies two things: its UILabel text is the
   	// language name passed with Language.xml, and its xmlFileName becomes the current language
   	// XML.
   	LanguageItemChoose checkingLanguageObj = MemoryScript.GetInstance().authCheckingLanguageObj.GetComponent<LanguageItemChoose>();
		string languageName = MemoryScript.GetInstance().authCheckingLanguageObj.GetComponent<UILabel>().text;
	
		string contentStr = MemoryScript.GetInstance().ReadXML("Language.xml");
		
	  MemoryScript.GetInstance().International_SetAuthWithXMLContent(contentStr,languageName);
		MemoryScript.GetInstance().CurLanguageXML = checkingLanguageObj.xmlFileName;

		XMLTool.CreateDoc(MemoryScript.GetInstance().CurLanguageXML);
		
		print("current language is :" + MemoryScript.GetInstance().CurLanguageXML);

		// The "language" preference stores the file name before its first dot, e.g. "de.xml" gives
		// "de". With nothing saved yet, it saves, informs the plugin, resets audio and hides the
		// dialog. Otherwise it acts only in the MANAGER_TO_LOGIN_LANGUAGE state, where it returns
		// to the previous level behind the load panel.
		string curSavedLanguage = string.Empty;
		curSavedLanguage = PlayerPrefs.GetString("language");
		string[] selectedlanguages = checkingLanguageObj.xmlFileName.Split('.');
		if (curSavedLanguage.Equals(string.Empty))
		{
			PlayerPrefs.SetString("language", selectedlanguages[0]);
			PlayerPrefs.Save();
			Plugins.SetLanguageType(selectedlanguages[0]);
			MemoryScript.GetInstance().resetLocalAudioSource();
   		cameraRoot.gameObject.SetActive(false);
		}
		else
		{
			if (MemoryScript.GetInstance().GetSceenState() == MemoryScript.SceenState.MANAGER_TO_LOGIN_LANGUAGE)
			{
				NGUIDebug.Log("Change language success!");
				PlayerPrefs.SetString("language", selectedlanguages[0]);
				PlayerPrefs.Save();
				Plugins.SetLanguageType(selectedlanguages[0]);
				MemoryScript.GetInstance().SetLoadPanel(loadPanel);
				print("Current language xml is :" + selectedlanguages[0]);
				MemoryScript.GetInstance().LoadPreviousLevel(true);
				MemoryScript.GetInstance().resetLocalAudioSource();
			}
		}
	}

   /// <summary>
   /// Public so the input field's focus event can call it; it hides any error left from the last
   /// attempt.
   /// </summary>
   public void OnFocusInputField()
	{
	   print("OnFocusInputFieldOnFocusInputFieldOnFocusInputFieldOnFocusInputField");
   	errorMessageLabel.gameObject.SetActive(false);
	}
}
