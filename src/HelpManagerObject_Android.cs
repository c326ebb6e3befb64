using UnityEngine;
using System.Collections.Generic;

public class HelpManagerObject_Android : MonoBehaviour
{

	/* Root Atlas Referrence */
	public GameObject englishAtlas;
	public GameObject japanAtlas;
	/* End */
    public GameObject targetPanel;
	
    public GameObject dot_dark;
    public GameObject dot_bright;
    public GameObject hangDotObject;
    public GameObject subPanelObejct;
    public GameObject subLogoObject;
    public UILabel label_bottomTitle;
    public UILabel label_Logo;

    /* Font Reference */
    public UIFont JPTestFont;

    /* Material Reference */
    public Material[] ArryMaterial;

    /* Sprite Reference */
    public UITexture Sprite_SubMainObject;

    /* GameObject Reference */
    public GameObject SubGridObject;

    /* Lable Material */
    public Material JpLogoMaterial;
    public Material EnLogoMaterial;

    /* Textures */
    public UITexture page1Texture;
    public UITexture page2Texture;
    public UITexture page3Texture;
    public UITexture page4Texture;
    public UITexture page5Texture;
    public GameObject logoObject;
    
    /* Information Label position */
    public Vector2 InfoPanelSize;
    public UILabel infomationLabel;
    
    /* Tab referrence */
    public GameObject howToTabObj;
    public GameObject subGridObj;
    public UIPanel subPanelObj;
    public GameObject mBgObj;
    
    public UIRoot cameraRoot;
    
    private Vector3 curLocalPos = Vector3.zero;
    
    void Awake()
	{
		
	}

    // Use this for initialization
    void Start()
    {
        print("test: Enter help page");
        /* Release resource before entering help page android */
        Resources.UnloadUnusedAssets();
        System.GC.Collect();

        Dictionary<string, string> targetObject = new Dictionary<string, string>();
        targetObject.Add("en", "Atlas/Help/HelpAtlas");
        targetObject.Add("ja", "Japan_Atlas/Help/HelpAtlas_Japan");
        targetObject.Add("de", "German_Atlas/Help/HelpAtlas_German");
        MemoryScript.GetInstance().LoadResource4Language(targetObject);
        MemoryScript.GetInstance().updateToInternational(targetPanel,targetObject ,"HelpAtlas");

        print("test: After load international assets");

        DotCopy();
        InitUILabel();
        ChangePanelAndBackGround(false);
        SetDefPlist();
        SwitchLogo(GetDefPlist());
        setInitPicture();

        print("test: After init screen widgets");

        InvokeRepeating("GetInfomation", 0f, 3f);     /* Get infomation per 3 seconds */
        print("test: After repeating get information!");   
    }

    // Update is called once per frame
    void Update()
    {
        /* Run switch check event */
        RTCheckPoint();
    }

    /* Set up init picture */
    private void setInitPicture()
    {
        List<Dictionary<string, string>> targetList = new List<Dictionary<string, string>>();
        for (int index = 0; index < 5; index++ )
        {
            Dictionary<string, string> targetDictionary = new Dictionary<string, string>();
            string targetString = string.Empty;
            targetString = string.Format("Atlas/Help/Android/Page_{0}_Material", index + 1);
            targetDictionary.Add("en", targetString);
            targetString = string.Format("Japan_Material/Help_Material/Android/Page{0}_Material_Japan", index + 1);
            targetDictionary.Add("ja", targetString);
            targetString = string.Format("German_Material/Help_Material/Android/Page{0}_Material_German", index + 1);
            targetDictionary.Add("de", targetString);
            targetList.Insert(index, targetDictionary); 
        }

        InternationalTool mInternationalTool = new InternationalTool();
        /* Set up help page1's picture */
        mInternationalTool.toInternationalShow_withMaterialPath(page1Texture, targetList[0]);
        /* Set up help page2's picture */
        mInternationalTool.toInternationalShow_withMaterialPath(page2Texture, targetList[1]);
        /* Set up help page3's picture */
        mInternationalTool.toInternationalShow_withMaterialPath(page3Texture, targetList[2]);
        /* Set up help page4's picture */
        mInternationalTool.toInternationalShow_withMaterialPath(page4Texture, targetList[3]);
        /* Set up help page5's picture */
        mInternationalTool.toInternationalShow_withMaterialPath(page5Texture, targetList[4]);
    }

    /*
     * This function for change the all childs of target panel is international.
     * just for uisprite and uiimagebutton,if the sprite contain atlas variablei,such as atlas
     * it will be the source of the image
     * targetRoot           target root transform
     * atlasPathGameobjects self create resource path of diffirent language according to the key is language,
     * the value is resource path
     * englishAtlasName     use for create unity gameobject with this string, it is packaged in the unity system
    */
    public void updateToInternational(GameObject targetRoot, Dictionary<string, string> atlasPathGameobjects,
        string englishAtlasName)
    {
        InternationalTool internationalTool = new InternationalTool();
        UISprite mSprite = targetRoot.transform.GetComponent<UISprite>();
        UIImageButton mButton = targetRoot.transform.GetComponent<UIImageButton>();
        if (mSprite != null)
        {
            internationalTool.toInternationalShow(mSprite, typeof(UISprite), atlasPathGameobjects, englishAtlasName);
        }
        else if (mButton != null)
        {
            internationalTool.toInternationalShow(mButton, typeof(UIImageButton), atlasPathGameobjects, englishAtlasName);
        }


        for (int index = 0; index < targetRoot.transform.childCount; index++ )
        {
            Transform childTransform = targetRoot.transform.GetChild(index);
            updateToInternational(childTransform.gameObject, atlasPathGameobjects, englishAtlasName);
        }
    }
    /* Dot Copy
     * use for substitute the dot textures 
    */
    public void DotCopy()
    {
        GameObject mBrightGameObject = (GameObject)GameObject.Instantiate(dot_bright);
        mBrightGameObject.transform.parent = hangDotObject.transform;
        mBrightGameObject.transform.localPosition = new Vector3(0, 0, -1);     /* position 0 is default bright dot */
        mBrightGameObject.transform.localScale = new Vector3(24, 25, 0);
        mBrightGameObject.name = "dot-0";

        for (int index = 1; index <= 5; index++)   /* position 1 to 5 is dark's dot */
        {
            GameObject mTempGameObject = (GameObject)GameObject.Instantiate(dot_dark);
            mTempGameObject.transform.parent = hangDotObject.transform;
            mTempGameObject.transform.position = new Vector3(0, 0, -1);
            mTempGameObject.transform.localScale = new Vector3(10, 10, 0);
            mTempGameObject.name = "dot-" + index;
        }

        UIGrid mUIGrid = hangDotObject.GetComponent<UIGrid>();
        mUIGrid.Reposition();
    }
    
    /* Set Bright Dot
     * Use for change dark dot to bright dot
    */
    public void SetBrightDot(string dotName)
    {
        SetAllDotDark();
        GameObject mGameObject = hangDotObject.transform.FindChild(dotName).gameObject;
        mGameObject.GetComponent<UISprite>().spriteName = "help-dot-bright";
        mGameObject.transform.localScale = new Vector3(24, 25, 0);
    }
    
    /* Set all dot dark
     * for default state .all of dot is dark
    */
    public void SetAllDotDark()
    {
        for (int index = 0; index < 6; index++)
        {
            GameObject mGameObject = hangDotObject.transform.FindChild("dot-" + index).gameObject;
            mGameObject.GetComponent<UISprite>().spriteName = "help-dot-dark";
            mGameObject.transform.localScale = new Vector3(10, 10, 0);
        }
    }
    
    /* On back click */
    /* back main menu */
    public void OnBackClick()
    {
        MemoryScript.GetInstance().LoadLevel("Main", false, false);
    }
    
    /* RT Check PointD
              real-time check the position of panel and updata to the corresponide dot
     */
    public void RTCheckPoint()
    {
        curLocalPos = subPanelObejct.transform.localPosition;
        /* show Getting Strated */
        if (curLocalPos.x <= 1 && curLocalPos.x > -200)
        {
            SetBrightDot("dot-0");
        }
        if (curLocalPos.x < -450 && curLocalPos.x > -1000)
        {
            SetBrightDot("dot-1");
        }
        if (curLocalPos.x < -1400 && curLocalPos.x > -1900)
        {
            SetBrightDot("dot-2");
        }
        if (curLocalPos.x < -2250 && curLocalPos.x > -2800)
        {
            SetBrightDot("dot-3");

        }
        if (curLocalPos.x < -3200 && curLocalPos.x > -3700)
        {
            SetBrightDot("dot-4");
        }
        if (curLocalPos.x < -4100 && curLocalPos.x > -4600)
        {
            SetBrightDot("dot-5");
        }
    }
    
    /* Buy the connect pack on web */
    public void OnBuyClick(GameObject vobject)
    {
        Application.OpenURL("http://www.vendor-shop.example/");
    }
    
    public void InitUILabel()
    {
        XMLTool.ReadXMLData(ref label_bottomTitle, "HelpScene", "HowToConnect", "label_HowToConnect", true);
        XMLTool.ReadXMLData(ref label_Logo, "HelpScene", "Logo_Tab", "label_Logo_Tab", true);
    }
    
    /* Set UI change  */
    public void OnHTCClick(GameObject vobject)
    {
		label_bottomTitle.color = new Color32(171,249,250,255);   
        label_Logo.color = new Color32(255,255,255,255);
        ChangePanelAndBackGround(false);
    }
    
    /* Set UI change  */
    public void OnLogoClick(GameObject vobject)
    {
        label_bottomTitle.color = new Color32(255, 255, 255, 255);
        label_Logo.color = new Color32(171, 249, 250, 255);
        ChangePanelAndBackGround(true);
    }
    
    /* Open developer web */
    public void OnWebClick(GameObject vobject)
    {
        Application.OpenURL("http://www.developer-site.example/");
    }
    
    private void ChangePanelAndBackGround(bool isChange)
    {
        if (isChange)
        {
            Sprite_SubMainObject.material = ArryMaterial[1];
            SubGridObject.SetActive(false);
            hangDotObject.SetActive(false);
            subLogoObject.SetActive(true);

        }
        else
        {
            Sprite_SubMainObject.material = ArryMaterial[0];
            SubGridObject.SetActive(true);
            hangDotObject.SetActive(true);
            subLogoObject.SetActive(false);
        }
    }
    
    /* Swith Logo
      when enter iOS platform .it will on at frist time to init journey .it will allways show
    */
    public void SwitchLogo(bool isOpen)
    {
        if (isOpen)
        {
            logoObject.SetActive(true);
        }
        else
        {
            logoObject.SetActive(false);
        }
    }

    public void SetDefPlist()
    {
        string showLogo = PlayerPrefs.GetString("ShowLogo");
        if (showLogo.Equals(string.Empty))
        {
            PlayerPrefs.SetString("ShowLogo", "false");
            PlayerPrefs.Save();
        }
        
    }

    public bool GetDefPlist()
    {
        string showLogo = PlayerPrefs.GetString("ShowLogo");
        if (showLogo.Equals("false"))
        {
            return false;
        }

        return true;
    }


    public string GetCurLanguage()
    {
        string currentLanguage;
        currentLanguage = PlayerPrefs.GetString("language");
        return currentLanguage;
    }

    private string GetTheInfomation()
    {
        string returnData = string.Empty;
        string firstPart = string.Empty;
        string secondPart = string.Empty;
        string thirdPart = string.Empty;
        string fourthPart = string.Empty;
        string version = string.Empty;
        string firImware = string.Empty;
    
        /* Get current app version */
        version = "Version: " + correctString(GetCurrentAppVersion()) + "\n";
        print("curVersion:"+version);
        /* Get current battery */
        secondPart = "Battery: " + correctString(GetCurrentBattery()) + "%\n";
        print("curBattery:"+secondPart);
        /* Get current user */
        thirdPart = "User: " + correctString(GetCurrentUser()) + "\n";
        print("curUser:"+thirdPart);
        /* Get current set */
        fourthPart = "Club Set: " + correctString(GetCurrentSetName()) + "\n";
        print("curSet:"+fourthPart);
        /* Get current firmware */
        firImware = "Firmware: " + correctString(MemoryScript.GetInstance().firmwareRevStr) + "\n";
        print("curFirmware:" + firImware);
        /* Get full data */
        returnData += version + secondPart + thirdPart + fourthPart + firImware;
        
        print("returnData:"+returnData);
        return returnData;
    }
    
    /* Get Current Battery */
    private string GetCurrentBattery()
    {
        string errString = "N/A";
        string battery = "78";
        bool connected = Plugins.checkConnection();
        if(connected) {
            battery = ""+MemoryScript.GetInstance().GetBatteryPercentage();
            if(battery.Equals(string.Empty)) {
                return errString;
            }
        } else {
            return errString;
        }
        return battery;
    }
    
    /* Get Current User */
    private string GetCurrentUser()
    {
        string errString = "N/A";
        string user = "AAAA";
        user = MemoryScript.GetInstance().GetGlobalUserName();
        if(user.Equals(string.Empty))
        {
            return errString;
        }
        return user;
    }
    
    /* Get current set */
    private string GetCurrentSet()
    {
        string errString = "N/A";
        string userSet = "22";
        userSet =  MemoryScript.GetInstance().M_GetUserCurSetKey();
        if(userSet.Equals(string.Empty))
        {
            return errString;
        }
        return userSet;
    }

    private void GetInfomation()
    {
        /* Information label */
        infomationLabel.text = GetTheInfomation();
    }

    public string GetCurrentSetName()
    {
        string clubSetNumber = "22";
        clubSetNumber = MemoryScript.GetInstance().M_GetUserCurSetKey();

        /* Judgement is Global key display */
        if (clubSetNumber == null)
        {
            return "N/A";
        }

        try
        {

        int curSet = int.Parse(clubSetNumber);
        /* Get total set list */
        string allSetsData = Plugins.getAllClubsetsWithLocUser();
        if(allSetsData == string.Empty) {
            return "N/A";
        }
		/* Get total set count */
        int setCount = int.Parse(XMLTool.ReadAttributeText(allSetsData, "/iTrainer/clubsets", "length"));

        /* Get total set number */
        List<string> keylist = XMLTool.ReadXmlNode2(allSetsData, "/iTrainer/clubsets/clubset/key");
        List<string> namelist = XMLTool.ReadXmlNode2(allSetsData, "/iTrainer/clubsets/clubset/name");
        
        for (int index = 0; index < setCount; index++)
        {
            if (curSet == int.Parse(keylist[index]))
            {
                clubSetNumber = namelist[index];
                return clubSetNumber;
            }
        }
        
        }
        catch(System.Exception e)
        {
            print("Exception: GetCurrentSetName()"+e.Message);
            return "N/A";
        }


        return "N/A";
    }   
    
	public string GetCurrentAppVersion()
	{
        string appVersion = "1.14";

		return appVersion;
	}

    public string GetCurrentFrimware()
    {
        string fomartVersion;
        bool connected = Plugins.checkConnection();
        if (connected)
        {
            fomartVersion = Plugins.GetCurAppFirmware();
        }
        else
        {
             fomartVersion = "N/A";
        }
        
        return fomartVersion;
    }
    
	/* correct string
	*/
	public string correctString(string source)
	{
		if(source == null || string.Empty.Equals(source)) {
			return string.Empty;
		}
		return source;
	}
}
