/*
 * Shows the logged-in user's name, age, height, hand and portrait, and sends the screen's buttons
 * to other scenes. Start swaps sprites to the chosen language's atlas through MemoryScript. It
 * then reads the stored profile values back from MemoryScript and passes them to
 * ShowInterfaceData, which also pulls the portrait from the Android activity as Base64 text. Most
 * button handlers share a lock held by MemoryScript: they return while it is LOCK, otherwise set
 * it, register LoadPanel and load the next scene, and Start sets it to UNLOCK again. The class
 * also has its own language-loading and recursive sprite-swapping methods, which keep the loaded
 * atlas object in _CurrentLanguageObject.
 */
using UnityEngine;
using System;
using System.Xml.XPath;
using System.IO;
using System.Collections.Generic;
using System.Text;
using Users;


public class UserManagementScript : MonoBehaviour {

    /// <summary>
    /// Root of the subtree that Start walks so that its sprites and image buttons take the current
    /// language's atlas.
    /// </summary>
    public GameObject targetPanel = null;
    /// <summary>
    /// LabelAge and LabelHeight must carry a TextMesh and LabelName a UILabel, because
    /// ShowInterfaceData writes through those components.
    /// </summary>
    public GameObject LabelAge;
    public GameObject LabelHeight;
    public GameObject LabelHand;
    public GameObject LabelName;
    public GameObject ButtonLanguage;
    /// <summary>
    /// Hidden at the start of Start, then handed to MemoryScript before each scene load.
    /// </summary>
    public GameObject LoadPanel;
    //label view
    public UILabel label_Label_Age;
    public UILabel label_Label_Height;
    public UILabel label_Label_Hand;
    /// <summary>
    /// Given the left-hand or right-hand text in Start, depending on the stored hand value.
    /// </summary>
    public UILabel label_Label_ShowHand;
    /// <summary>
    /// Passed to setUnitLabel with the length unit, so the unit shown goes with the converted
    /// height value.
    /// </summary>
    public GameObject heightUnit;
    public UIFont JPTestFont;
    //Process UI Size by Camera Size
    public UIRoot cameraRoot;
    //Current Language Object
    private GameObject _CurrentLanguageObject = null;
    /// <summary>
    /// Exposes the atlas object that LoadResource4Language keeps; null is the value set for
    /// English.
    /// </summary>
    public GameObject CurrentLanguageObject
    {
        get
        {
            return _CurrentLanguageObject;
        }
        set
        {
            _CurrentLanguageObject = value;
        }
    }

    // Use this for initialization
	void Awake () {
	}
	
    void Start()
    {
        //Test Multi Language
        Dictionary<string, string> curGameobjectsMult = new Dictionary<string, string>();
        //Add Atlases Resource Folder Path
        curGameobjectsMult.Add("en", "Atlas/UserManager/UserManagerView");
        curGameobjectsMult.Add("ja", "Japan_Atlas/UserManagement/UserManagerView_Japan");
        curGameobjectsMult.Add("de", "German_Atlas/UserManagement/UserManagerView_German");
        // The language load runs before the panel walk on the next line, the same order this class
        // needs for its own two methods, where the walk reads the object the load stored.
        MemoryScript.GetInstance().LoadResource4Language(curGameobjectsMult);
        MemoryScript.GetInstance().updateToInternational(targetPanel, curGameobjectsMult, "UserManagerView");
        this.LoadPanel.SetActiveRecursively(false);

        // These defaults are replaced at once by the values read from MemoryScript below.
        string userName = "User1User1";
        string userAge = "30";
        string userHeight = "170";
        string userHand= "Right";

        userName = MemoryScript.GetInstance().GetGlobalUserName();
        userAge = MemoryScript.GetInstance().M_GetUserAge();
        userHeight = MemoryScript.GetInstance().M_GetUserHeight();
        userHand = MemoryScript.GetInstance().M_GetUserHand();

        // Only the exact value "Left" selects the left-hand text; any other value, "Right"
        // included, shows the right-hand text.
        if (userHand.Equals("Left"))
        {
            XMLTool.ReadXMLData(ref label_Label_ShowHand, "UserManagement", "label_showHand", "label_label_showHand_Left", true);            
        }
        else
        {
            XMLTool.ReadXMLData(ref label_Label_ShowHand, "UserManagement", "label_showHand", "label_label_showHand_Right", true);            
        }
    
        // Releasing the shared lock here lets this screen's buttons act, since each lock-checking
        // handler returns while it is LOCK.
        MemoryScript.GetInstance().SetCurSceenState(MemoryScript.CurSceenState.UNLOCK);
        // Display comes after the reads above because it uses their values; InitUILabel then fills
        // the fixed captions.
        ShowInterfaceData(userName, userAge, userHeight);

        InitUILabel();
    }

    /// <summary>
    /// Updates to international.
    /// </summary>
    /// <param name="targetRoot">Target root.</param>
    /// <param name="atlasGameobjects">Atlas gameobjects.</param>
    public void  updateToInternational(GameObject targetRoot,Dictionary<string, GameObject> atlasGameobjects)
    {
        // Walks the hierarchy depth-first. A node's UISprite takes priority over a UIImageButton,
        // and the children are visited even when the node has neither.
        InternationalTool curInTool = new InternationalTool();
        UISprite curSprite = targetRoot.transform.GetComponent<UISprite>();
        UIImageButton curButton = targetRoot.transform.GetComponent<UIImageButton>();
        //if is Sprite
        if (curSprite!= null)
        {
            curInTool.toInternationalShow(curSprite, typeof(UISprite), atlasGameobjects);
        }
        else if(curButton != null)
        {
            curInTool.toInternationalShow(curButton, typeof(UIImageButton), atlasGameobjects);
        }
        //find the all the children object
        for (int i = 0; i < targetRoot.transform.childCount; i++)
        {
            // Recursing into each child means one call on the root converts a panel of any depth.
            Transform curTransform = targetRoot.transform.GetChild(i);
            updateToInternational(curTransform.gameObject, atlasGameobjects);
        }
    }

    /// <summary>
    /// Load the sources by language
    /// </summary>
    /// <param name="atlasPathGameobjects">Path of Resource Folders</param>
    public void LoadResource4Language(Dictionary<string, string> atlasPathGameobjects)
    {
        // Reads the stored language code; only "de", "ja" and "en" change _CurrentLanguageObject,
        // and any other code leaves it unchanged.
        string curLang = PlayerPrefs.GetString("language");
        //Default English
        if (atlasPathGameobjects == null || !atlasPathGameobjects.ContainsKey("en"))
        {
            // Without a map, or without an "en" entry, the method returns before looking at the
            // language, so the previous atlas object stays.
            return;
        }

        switch (curLang)
        {
            case "de":
                // Resources.Load returns null when nothing is at the path, and the as-cast gives
                // null for a non-GameObject, so the field can end up null here too.
                _CurrentLanguageObject = Resources.Load(atlasPathGameobjects["de"], typeof(GameObject)) as GameObject;
                break;
            case "ja":
                _CurrentLanguageObject = Resources.Load(atlasPathGameobjects["ja"], typeof(GameObject)) as GameObject;
                break;
            case "en":
                // English keeps no extra atlas object, so the field is cleared.
                _CurrentLanguageObject = null;
                break;
        }
    }

    /// <summary>
    /// for Language
    /// </summary>
    /// <param name="targetRoot"></param>
    /// <param name="atlasGameobjects"></param>
    /// <param name="englishAtlasName"></param>
    public void updateToInternational(GameObject targetRoot, Dictionary<string, string> atlasPathGameobjects, string englishAtlasName)
    {
        // Same depth-first walk as the other overload, but each sprite or button also receives the
        // path map, the English atlas name and _CurrentLanguageObject, so LoadResource4Language
        // must run on this instance first.
        InternationalTool curInTool = new InternationalTool();
        UISprite curSprite = targetRoot.transform.GetComponent<UISprite>();
        UIImageButton curButton = targetRoot.transform.GetComponent<UIImageButton>();
        //if is Sprite
        if (curSprite != null)
        {
            curInTool.toInternationalShow_Test(curSprite, typeof(UISprite), atlasPathGameobjects, englishAtlasName, this._CurrentLanguageObject);
        }
        else if (curButton != null)
        {
            curInTool.toInternationalShow_Test(curButton, typeof(UIImageButton), atlasPathGameobjects, englishAtlasName, this._CurrentLanguageObject);
        }
        //find the all the children object
        for (int i = 0; i < targetRoot.transform.childCount; i++)
        {
            Transform curTransform = targetRoot.transform.GetChild(i);
            updateToInternational(curTransform.gameObject, atlasPathGameobjects, englishAtlasName);
        }
    }

    public void ShowInterfaceData(string strName, string strAge, string strHeight)
    {
        NGUIDebug.Log("class:[UserManagementScript] func:[ShowInterfaceData] strName:" + strName, Color.white);
        NGUIDebug.Log("class:[UserManagementScript] func:[ShowInterfaceData] strAge:" + strAge, Color.white);
        NGUIDebug.Log("class:[UserManagementScript] func:[ShowInterfaceData] strHeight:" + strHeight, Color.white);

        // The name goes through CutLongString; the age is shown exactly as stored.
        LabelName.GetComponent<UILabel>().text = CutLongString(strName);
        LabelAge.GetComponent<TextMesh>().text = strAge;
        // float.Parse uses the current culture and throws on non-numeric text; the converted value
        // is shown with one decimal, so a result of 170 appears as "170.0".
        LabelHeight.GetComponent<TextMesh>().text = string.Format("{0:N1}", MemoryScript.GetInstance().getValueToLocUnit(float.Parse(strHeight), MemoryScript.UnitsType.UNIT_LENGTH, true));

        // update unit label
        MemoryScript.GetInstance().setUnitLabel(heightUnit, MemoryScript.UnitsType.UNIT_LENGTH, 1);

        // The portrait is loaded only when a GameObject named UserImage exists; otherwise the
        // method ends once the labels are set.
        GameObject portraitObject = GameObject.Find("UserImage");
        if (portraitObject != null)
        {
            // The 306 by 306 size is only a starting size, since Texture2D.LoadImage resizes the
            // texture to the decoded image.
            Texture2D tmpCameraPhoto = new Texture2D(306, 306, TextureFormat.RGB24, false, false);
            byte[] getByte = null;

            string data;
            // Asks the current Android activity for the portrait as a Base64 string; the using
            // blocks release both Java references after the call.
            using (AndroidJavaClass ajc = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
            using (AndroidJavaObject jo = ajc.GetStatic<AndroidJavaObject>("currentActivity"))
            {
                data = jo.Call<string>("getCurUserPortrait");
            }

            // Null or empty text means there is no portrait, and the UITexture keeps what it
            // already showed.
            if (data == null || data.Equals(string.Empty))
            {
                print("None portrait found!!");
                return;
            }

            // Convert.FromBase64String throws on malformed text, and nothing in this method
            // catches it.
            getByte = Convert.FromBase64String(data);
            print("Found portrait , after convert!!");

            tmpCameraPhoto.LoadImage(getByte);
            // The decoded image becomes the main texture of the UITexture's material.
            portraitObject.transform.GetComponent<UITexture>().material.mainTexture = tmpCameraPhoto;
        }
    }

    public void OnBackClick()
    {
        // Returning while LOCK ignores repeated taps until a Start unlocks again; setting LOCK
        // before the load closes that gap.
        if (MemoryScript.GetInstance().GetCurSceenState() == MemoryScript.CurSceenState.LOCK)
        {
            return;
        }
        MemoryScript.GetInstance().SetCurSceenState(MemoryScript.CurSceenState.LOCK);
        MemoryScript.GetInstance().SetLoadPanel(LoadPanel);
        MemoryScript.GetInstance().LoadPreviousLevel(true);

        
    }

    public void OnAddClick()
    {

        MemoryScript.SceenState tmpUscene = MemoryScript.SceenState.MANAGER_TO_LOGIN;
        // The scene state is written before the lock check, so it changes even when the tap is
        // then ignored.
        MemoryScript.GetInstance().SetSceenState(tmpUscene);
   
        if (MemoryScript.GetInstance().GetCurSceenState() == MemoryScript.CurSceenState.LOCK)
        {
            return;
        }
        MemoryScript.GetInstance().SetCurSceenState(MemoryScript.CurSceenState.LOCK);
        MemoryScript.GetInstance().SetLoadPanel(LoadPanel);
        MemoryScript.GetInstance().LoadLevel("UserLogin",true, true);
    }

    public void OnChangeUser()
    {
        // This handler neither checks nor sets the lock, so it runs even while the state is LOCK.
        MemoryScript.GetInstance().SetLoadPanel(LoadPanel);
        MemoryScript.GetInstance().LoadLevel("UserSelection", true, true);
    }

    public void OnEditClik()
    {
        MemoryScript.SceenState tmpUscene = MemoryScript.SceenState.EDITOR_TO_SET;

        // As in OnAddClick, EDITOR_TO_SET is recorded before the lock check.
        MemoryScript.GetInstance().SetSceenState(tmpUscene);

        if (MemoryScript.GetInstance().GetCurSceenState() == MemoryScript.CurSceenState.LOCK)
        {
            return;
        }
        MemoryScript.GetInstance().SetCurSceenState(MemoryScript.CurSceenState.LOCK);
        MemoryScript.GetInstance().SetLoadPanel(LoadPanel);

        MemoryScript.GetInstance().LoadLevel("UserSetting", true, true);
    }

    public void OnClubMClick(GameObject vobject)
    {
        if (MemoryScript.GetInstance().GetCurSceenState() == MemoryScript.CurSceenState.LOCK)
        {
            return;
        }
        MemoryScript.GetInstance().SetCurSceenState(MemoryScript.CurSceenState.LOCK);
        MemoryScript.GetInstance().SetLoadPanel(LoadPanel);
        // Unlike OnAddClick and OnEditClik, the scene state is set only after the lock has been
        // taken.
        MemoryScript.GetInstance().SetSceenState(MemoryScript.SceenState.CLUBMANAGEMENT_SET);
        print("Clubmanagement scene's state is: " + MemoryScript.GetInstance().GetSceenState());
        MemoryScript.GetInstance().LoadLevel("ClubManagement", true, true);

    }

    /// <summary>
    /// Names longer than 10 characters become their first 9 characters plus "...". For example,
    /// "User1User1" (10 characters) is kept, while an 11-character name becomes 12 characters long.
    /// </summary>
    public string CutLongString(string vstrBackUp)
    {
        string tmpstr = String.Empty;
        if (vstrBackUp.Length > 10)
        {
            tmpstr = vstrBackUp.Substring(0, 9);
            tmpstr += "...";
            vstrBackUp = tmpstr;
        }
        return  vstrBackUp;
    }

    /// <summary>
    /// Loads the same UserLogin scene as OnAddClick, but records MANAGER_TO_LOGIN_LANGUAGE, and
    /// only after the lock is taken.
    /// </summary>
    public void OnClickLanguage(GameObject vObject)
    {
        if (MemoryScript.GetInstance().GetCurSceenState() == MemoryScript.CurSceenState.LOCK)
        {
            return;
        }
        MemoryScript.GetInstance().SetCurSceenState(MemoryScript.CurSceenState.LOCK);
        MemoryScript.GetInstance().SetLoadPanel(LoadPanel);
        MemoryScript.SceenState tmpUscene = MemoryScript.SceenState.MANAGER_TO_LOGIN_LANGUAGE;
        NGUIDebug.Log("SceenState is :" + tmpUscene.ToString(), Color.white);
        MemoryScript.GetInstance().SetSceenState(tmpUscene);
        MemoryScript.GetInstance().LoadLevel("UserLogin", true, true);
    }

    /// <summary>
    /// Fills the age, hand and height captions from XMLTool's UserManagement section; Start calls
    /// it last, after the value labels are set.
    /// </summary>
    public void InitUILabel()
    {
        XMLTool.ReadXMLData(ref label_Label_Age, "UserManagement", "Label_Age", "label_Label_Age", true);
        XMLTool.ReadXMLData(ref label_Label_Hand, "UserManagement", "Label_Hand", "label_Label_Hand", true);
        XMLTool.ReadXMLData(ref label_Label_Height, "UserManagement", "Label_Height", "label_Label_Height", true);
    }
}
