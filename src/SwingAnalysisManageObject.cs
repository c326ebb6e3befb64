/*
 * Builds a swing-analysis screen that compares the player's latest swing with a reference swing,
 * row by row, and lets the player save the swing, change settings or move to another scene. Start
 * builds a SwingDataTool, loads language atlases through the MemoryScript singleton and stores the
 * entry challenge flag before forcing it on. It then builds six rows, each with values, a
 * percentage score and paired bars, and sets up buttons according to whether the previous scene
 * was "Swing_Now". Update polls the Bluetooth link through Plugins with a debounce and shows or
 * hides the connection-dependent controls every frame. The handlers write choices to MemoryScript
 * and Plugins, and most scene changes register loadingPanel before calling LoadLevel.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Text;
using System.Security.Cryptography.X509Certificates;
using System.Security.AccessControl;
using System;


public class SwingAnalysisManageObject : MonoBehaviour
{
    public UILabel Label_ChangeClubLabel;
    public UILabel Label_CalibrateLabel;
    public UILabel Label_DefaultScreen;
    public UILabel Label_SwingAgainLabel;
    public UILabel Label_AudioAssistLabel;
    public UILabel label_TotalAccuracy;
    public UIFont JPTestFont;

    public GameObject targetPanel;
    public GameObject MenuObject4Move;
    public GameObject changeClubBoxcollide;
    public GameObject calibrateBoxcollide;

    public GameObject AnalysisItemObject;
    public GameObject HangAnalysisObject;
    public GameObject TableGridObject;

    public GameObject loadingPanel;
    public UISprite btStateSpriteObj;

    public GameObject swingAccuracyValue;

    private GameObject objGrid;

    public GameObject swingNowLabel;
    public GameObject swingAgainButton;
    public GameObject historyButton;

    public GameObject defaultScreenObject;
    public GameObject MenuObject;

    public UILabel userNameLabel;
    public UILabel masterLegendLabel;
    public UILabel clubNameLabel;

    public UIImageButton setAsBestBtn;

    public GameObject centerPanel;
    public GameObject backButton;
    public GameObject menuButton;
    /// <summary>
    /// Counts clicks; no shown method reads or changes it.
    /// </summary>
    private int nClickCount = 0;	//点击计数
    /// <summary>
    /// Tracks whether the slide-out menu is at its open position; OnClickMenu flips it and
    /// OnMenuOtherClick only ever closes it.
    /// </summary>
    private bool isMenuOpen = false;

    /// <summary>
    /// Debounced Bluetooth state that Update and OnManualSwingClick act on; it only follows
    /// Plugins.checkConnection after a run of disagreeing checks.
    /// </summary>
    bool isConnectBT = false;
    /// <summary>
    /// Counts consecutive 10-frame checks whose result disagreed with isConnectBT; any agreeing
    /// check resets it to 0.
    /// </summary>
    private int btStateCounter = 0;

    public GameObject MenuSprite;

    public GameObject DeleteDialogObject;

    /// <summary>
    /// Challenge flag as it was when this scene started, since Start overwrites the shared flag; it
    /// decides whether the master name is shown and whether the view-mode radio is set up.
    /// </summary>
    private bool bChallenge;

    /// <summary>
    /// Scoring helper created in Start; InitCreateItem needs it, so it must exist before that call.
    /// </summary>
    private SwingDataTool swingTool;

    public UIRoot cameraRoot;
    /// <summary>
    /// Values match RadioControlScript.SelectIndex on the "On_Mute" radio: 0 is mute, 1 is sound
    /// on.
    /// </summary>
    private enum soundMode
    {
        MUTE = 0,
        ON =1
    }
    /// <summary>
    /// Values match SelectIndex on the "Auto_Manual" radio: 0 is manual swing-again, 1 is
    /// automatic.
    /// </summary>
    private enum swingAgainMode
    {
        MANUAL = 0,
        AUTO = 1      
    }

    public int nCountForDateItem = 10;
    

    #region Start function
    void Awake()
    {
    }
    void Start()
    {
        // Created first because InitCreateItem reads the total and per-row scores from it.
        swingTool = new SwingDataTool();
        defaultScreenObject.SetActiveRecursively(false);

        // Maps language codes to atlas resource paths; the same map drives both the load and the
        // relabelling of targetPanel below.
        Dictionary<string, string> res_atlas_map = new Dictionary<string, string>();
        res_atlas_map.Add("en", "Atlas/Swing/SwingAnalysis");
        res_atlas_map.Add("ja", "Japan_Atlas/SwingAnalysis/SwingAnalysis_Japan");
        res_atlas_map.Add("de", "German_Atlas/SwingAnalysis/SwingAnalysis_German");
        MemoryScript.GetInstance().LoadResource4Language(res_atlas_map);
        MemoryScript.GetInstance().updateToInternational(targetPanel, res_atlas_map, "SwingAnalysis");

        // Must run before the line below and before initScreenWithPreviousLevel and
        // SetLegendLabel, which read bChallenge and need the value from before this scene.
        bChallenge = MemoryScript.GetInstance().isChallenge; // Save the old value

        MemoryScript.GetInstance().isChallenge = true; // Always be true for this section

        // Seeds the debounced state with a direct check so the first Update frames show the right
        // controls without waiting for the debounce.
        isConnectBT = Plugins.checkConnection();
        loadingPanel.SetActiveRecursively(false);
        // Order matters: rows are built, then buttons and menu radios set, then the menu collider
        // turned off, then labels localised, names filled and the best button set.
        InitCreateItem();
        initScreenWithPreviousLevel();
        InitMenuSprite();
        InitUIlabel();
        SetLegendLabel();
        InitSetBestBtn();
    }
    #endregion

    #region Init function

    /// <summary>
    /// Reapplies the control visibility every frame from isConnectBT, so any change made elsewhere
    /// to these objects is overwritten on the next frame.
    /// </summary>
    void Update()
    {
        if (!isConnectBT)
        {
            swingAgainButton.SetActiveRecursively(false);
            swingNowLabel.SetActive(true);
            changeClubBoxcollide.SetActive(false);
            calibrateBoxcollide.SetActive(false);
            btStateSpriteObj.spriteName = ("bluetooth-disconnect");
        }
        else
        {
            // Change club, calibrate and swing again are only re-enabled when arriving from
            // "Swing_Now"; otherwise they keep the state initScreenWithPreviousLevel gave them.
            if (MemoryScript.GetInstance().GetPreviousLevelName().Equals("Swing_Now"))
            {
                changeClubBoxcollide.SetActive(true);
                calibrateBoxcollide.SetActive(true);
                // With a link and manual mode the swing-again button shows; in auto mode it is
                // hidden.
                if (MemoryScript.GetInstance().isManualSwingAgain)
                {
                    swingAgainButton.SetActiveRecursively(true);
                }
                else
                {
                    swingAgainButton.SetActiveRecursively(false);
                }
            }
            btStateSpriteObj.spriteName = ("bluetooth-connect");
        }
        // Polls the plugin once every 10 frames. The state flips on the 7th disagreeing check in a
        // row: checks 1 to 6 raise the counter from 0 to 6, and the 7th finds it at 6, adopts the
        // new value and resets it. That is about 70 frames of steady disagreement.
        if ((Time.frameCount % 10) == 0)
        {
            bool check = Plugins.checkConnection();
            if (check != isConnectBT)
            {
                if (btStateCounter >= 6)
                {
                    isConnectBT = check;
                    btStateCounter = 0;
                }
                // Runs after the reset too, so the counter is 1 right after a flip; the next
                // agreeing check sets it back to 0.
                btStateCounter = btStateCounter + 1;
            }
            else
            {
                btStateCounter = 0;
            }
        }
    }
    #endregion
    /// <summary>
    /// Fills the user, club and, in challenge mode only, master name labels from MemoryScript,
    /// shortening long text to keep the labels narrow.
    /// </summary>
    public void SetLegendLabel()
    {
        String nameStr = "John.Smith";
        String masterNameStr = "Pat.Sample";

        nameStr = MemoryScript.GetInstance().GetGlobalUserName();
        // Names over 7 characters keep their first 5 plus "..": a 10-character name shows as 5
        // characters and "..", 7 characters total; names of 7 or fewer show in full.
        this.userNameLabel.text = nameStr.Length > 7 ? nameStr.Substring(0, 5) + ".." : nameStr;

        string cluStr = "7 Irondadas";
        cluStr = MemoryScript.GetInstance().M_GetUserCurClubName();
        // Club names over 8 characters keep the first 6 plus "..".
        this.clubNameLabel.text = cluStr.Length > 8 ? cluStr.Substring(0, 6) + ".." : cluStr;

        // Uses the saved entry flag, not the shared one, which Start has already forced to true.
        if (this.bChallenge)
        {
            masterNameStr = MemoryScript.GetInstance().GetGlobalMasterName();
            this.masterLegendLabel.text = masterNameStr.Length > 7 ? masterNameStr.Substring(0, 5) + ".." : masterNameStr;
        }
    }

    /// <summary>
    /// Walks targetRoot and all descendants depth first, handing each UISprite, or failing that
    /// each UIImageButton, to InternationalTool with the given atlas map. An object with both
    /// components is treated as a sprite only.
    /// </summary>
    public void updateToInternational(GameObject targetRoot, Dictionary<string, GameObject> atlasGameobjects)
    {
        InternationalTool pTool = new InternationalTool();

        UISprite sprite = targetRoot.transform.GetComponent<UISprite>() as UISprite;
        UIImageButton button = targetRoot.transform.GetComponent<UIImageButton>() as UIImageButton;
        if (sprite != null)
        {
            pTool.toInternationalShow(sprite, typeof(UISprite), atlasGameobjects);
        }
        else if (button != null)
        {
            pTool.toInternationalShow(button, typeof(UIImageButton), atlasGameobjects);
        }

        for (int i = 0; i < targetRoot.transform.childCount; i++)
        {
            Transform obj = targetRoot.transform.GetChild(i);

            this.updateToInternational(obj.gameObject, atlasGameobjects);
        }
    }
    #region Init menu content ==initMenu  private

    /// <summary>
    /// Sets the menu radios from stored settings. Called only on the "Swing_Now" path, where the
    /// menu is shown, since it looks the radios up by name with GameObject.Find.
    /// </summary>
    void initMenuContent()
    {
        RadioControlScript radioButton1 = GameObject.Find("Auto_Manual").GetComponent<RadioControlScript>();
        RadioControlScript radioButton2 = GameObject.Find("On_Mute").GetComponent<RadioControlScript>();

        if (MemoryScript.GetInstance().isManualSwingAgain)
        {
            radioButton1.SelectIndex = (int)swingAgainMode.MANUAL;
        }
        else
        {
            radioButton1.SelectIndex = (int)swingAgainMode.AUTO;
        }

        // Audio is stored as text; only the exact string "On" selects sound, and any other value,
        // including an unset one, selects mute.
        if ("On".Equals(MemoryScript.GetInstance().M_GetUserIsPlayAudio()))
        {
            radioButton2.SelectIndex = (int)soundMode.ON;
        }
        else
        {
            radioButton2.SelectIndex = (int)soundMode.MUTE;
        }

        // The view-mode radio is set up only outside challenge mode, judged by the entry flag.
        if (!this.bChallenge)
        {
            this.InitDashBoardMode();
        }
        
    }
    #endregion
    #region InitsreenWithPreviousLevle  == initScreenWithPreviousLevel  privat

    /// <summary>
    /// Chooses between two layouts by the previous scene name. Arriving from "Swing_Now" shows the
    /// menu and history buttons and loads the menu settings; any other scene shows back and the
    /// swing-now label and hides menu, swing again and history.
    /// </summary>
    void initScreenWithPreviousLevel()
    {
        if (!MemoryScript.GetInstance().GetPreviousLevelName().Equals("Swing_Now"))  //默认场景时。
        {
            menuButton.SetActiveRecursively(false);
            swingAgainButton.SetActiveRecursively(false);
            swingNowLabel.SetActiveRecursively(true);
            backButton.SetActiveRecursively(true);
            historyButton.SetActive(false);
        }
        else//游戏模式中
        {
            initMenuContent();
            menuButton.SetActiveRecursively(true);
            backButton.SetActiveRecursively(false);
            historyButton.SetActive(true);
        }
        NGUIDebug.Log("Finished init screen", Color.white);
    }
    #endregion

    #region Event Function
    public void OnCreateChildItem(GameObject vSendMsgObj)
    {
        NGUIDebug.Log("You click this!");
    }
    #endregion
	
	#region 事件处理方法
	/// <summary>
	/// Builds one row per measurement under HangAnalysisObject: reference value, player value,
	/// score and two bars scaled against each other. Afterwards the UITable lays the rows out.
	/// Reads MemoryScript.locSwingRecord for the player and masterSwingRecord for the reference.
	/// </summary>
	public void InitCreateItem()
	{
        UILabel label = swingAccuracyValue.GetComponent<UILabel>();
        label.text = swingTool.getTotalScore() + "%";

		   // Six rows; the two value lists below must stay in this order and length, since row i
		   // reads index i of each and the score for index i.
		   String[] nCreateLabel = {
            "BACK(s)" ,
            "DOWN(s)" ,
            "FACE ANGLE open(deg)"  ,
            "PATH ANGLE in/out(deg)"  ,
            "Club Speed" ,
            "Ball Speed" 
                    };

        List<double> dataList = new List<double>();
        List<double> objectList = new List<double>();

        // Times are stored in milliseconds and shown in seconds to two decimals, e.g. 1234 ms
        // becomes 1.23.
        dataList.Add(Math.Round(MemoryScript.locSwingRecord.backMs / 1000d, 2));
        dataList.Add(Math.Round(MemoryScript.locSwingRecord.downMs / 1000d, 2));
        // Angles are converted from radians to degrees, made positive and truncated: 0.1 rad gives
        // 5.73 degrees, shown as 5; -0.1 rad also shows as 5, so direction is not shown.
        dataList.Add(((int)Mathf.Abs((float)(MemoryScript.locSwingRecord.impFaceAngle * 180d / (double)Mathf.PI))));
        dataList.Add(((int)Mathf.Abs((float)(MemoryScript.locSwingRecord.impPathAngle * 180d / (double)Mathf.PI))));
        // Speeds are made positive and truncated to whole numbers.
        dataList.Add(((int)Mathf.Abs((float)MemoryScript.locSwingRecord.impMph)));
        dataList.Add(((int)Mathf.Abs((float)MemoryScript.locSwingRecord.ballSpeed)));

        objectList.Add(Math.Round(MemoryScript.masterSwingRecord.backMs / 1000d, 2));
        objectList.Add(Math.Round(MemoryScript.masterSwingRecord.downMs / 1000d, 2));
        objectList.Add(((int)Mathf.Abs((float)(MemoryScript.masterSwingRecord.impFaceAngle * 180d / (double)Mathf.PI))));
        objectList.Add(((int)Mathf.Abs((float)(MemoryScript.masterSwingRecord.impPathAngle * 180d / (double)Mathf.PI))));
        objectList.Add(((int)Mathf.Abs((float)MemoryScript.masterSwingRecord.impMph)));
        objectList.Add(((int)Mathf.Abs((float)MemoryScript.masterSwingRecord.ballSpeed)));

        NGUIDebug.Log("Length is :" + nCreateLabel.Length);
        for (int i = 0; i < nCreateLabel.Length; i++)
		{
            GameObject obj = (GameObject)GameObject.Instantiate(AnalysisItemObject);
            obj.transform.parent = this.HangAnalysisObject.transform;
            obj.transform.localPosition = Vector3.zero;
            obj.transform.localScale = Vector3.one;
            // Zero-padded index, e.g. row 3 is "0003, GameObject", so the names sort by creation
            // order as text.
            obj.name = string.Format("{0:0000}, GameObject", i);            

            // The row's labels are taken by position, inactive ones included: 1 is the title, 0
            // the reference value, 3 the player value and 4 the score. The prefab's child order
            // must keep those positions.
            Component[] sprites = obj.GetComponentsInChildren(typeof(UILabel), true);

            UILabel labelTitle = (UILabel)sprites[1];
            // Each row loads its title from the localisation data by key "Label_Title_" plus the
            // row index; index 5 and anything above it use the last key.
            if (i == 0)
            {
                XMLTool.ReadXMLData(ref labelTitle, "Swing_Analysis", "Title", "Label_Title_0", true);
            }
            else if (i == 1)
            {
                XMLTool.ReadXMLData(ref labelTitle, "Swing_Analysis", "Title", "Label_Title_1", true);
            }
            else if (i == 2)
            {
                XMLTool.ReadXMLData(ref labelTitle, "Swing_Analysis", "Title", "Label_Title_2", true);
            }
            else if (i == 3)
            {
                XMLTool.ReadXMLData(ref labelTitle, "Swing_Analysis", "Title", "Label_Title_3", true);
            }
            else if (i == 4)
            {
                XMLTool.ReadXMLData(ref labelTitle, "Swing_Analysis", "Title", "Label_Title_4", true);
            }
            else
            {
                XMLTool.ReadXMLData(ref labelTitle, "Swing_Analysis", "Title", "Label_Title_5", true);
            }

            ((UILabel)sprites[0]).text = objectList[i].ToString();
            ((UILabel)sprites[3]).text = dataList[i].ToString();
            ((UILabel)sprites[4]).text = String.Format("{0:N0}%", swingTool.getScoreWithIndex(i));

            // Sprite 1 is the player bar and sprite 0 the reference bar. The larger value gets the
            // full width of 500 and the smaller one gets its share. For player 0.5 and reference
            // 1.0, the player bar is 500 * 0.5 / 1.0 = 250 and the reference bar is 500. Equal
            // values, including both 0, give both 500.
            Component[] component = obj.GetComponentsInChildren(typeof(UISprite), true);
            Vector3 vec = new Vector3(0, 8, 1);
            vec.x = (dataList[i] >= objectList[i]) ? (500) : (float)(500 * dataList[i] / objectList[i]);
            component[1].transform.localScale = vec;

            vec.x = (dataList[i] > objectList[i]) ? (float)(500 * objectList[i] / dataList[i]) : (500);
            component[0].transform.localScale = vec;

            // A grid is made per row, but the field keeps only the last one, which is the one
            // OnGridTweenFinished clears.
            objGrid = (GameObject)GameObject.Instantiate(TableGridObject);
            objGrid.transform.parent = this.HangAnalysisObject.transform;
            objGrid.transform.localPosition = Vector3.zero;
            objGrid.transform.localScale = new Vector3(1, 2, 1);
            objGrid.name = string.Format("{0:0000}_TableGrid", i);            

            // When the grid's scale tween ends it calls OnGridTweenFinished on this object.
            TweenScale tmpTween = objGrid.GetComponent<TweenScale>();
            if (tmpTween != null)
            {
                tmpTween.eventReceiver = this.gameObject;
                tmpTween.callWhenFinished = "OnGridTweenFinished";
            }

            // Clicking a row calls OnCreateChildItem here with the row object as the argument.
            KenUIButtonMessage buttonMassage = obj.GetComponent<KenUIButtonMessage>();
            if (buttonMassage != null)
            {
                buttonMassage.target = this.gameObject;
                buttonMassage.ParameterObject = obj.gameObject;
                buttonMassage.functionName = "OnCreateChildItem";
            }            
        }
        // Rows are placed at local zero above; the table reposition spreads them out.
        UITable table = HangAnalysisObject.GetComponent<UITable>();
        table.Reposition();
    }

    /// <summary>
    /// Destroys the children of the last grid built by InitCreateItem and repositions the grid;
    /// does nothing if no grid exists.
    /// </summary>
    public void OnGridTweenFinished()
    {
        if (objGrid == null)
        {
            return;
        }

        for (int i = 0; i < objGrid.transform.GetChildCount(); i++)
        {
            GameObject child = objGrid.transform.GetChild(i).gameObject;
            Destroy(child);
        }
        UIGrid grid = objGrid.GetComponent<UIGrid>();
        grid.Reposition();
    }


    /// <summary>
    /// Sets the child named "Icon" of the button to one of two fixed rotations chosen by the flag.
    /// </summary>
    public void IconChuange(GameObject sendMsgButton, bool bfalge)
    {
        GameObject icon = sendMsgButton.transform.FindChild("Icon").gameObject;
        if (bfalge)
        {
            Quaternion chuanein = new Quaternion(180, 0, 0, 0);
            icon.transform.localRotation = chuanein;
        }
        else
        {
            Quaternion chuaneout = new Quaternion(0, 0, 0, 0);
            icon.transform.localRotation = chuaneout;
        }
    }
    #endregion

    #region 按键相关功能 ==OnClick...  menuObject 上的方法
    /// <summary>
    /// Frees unused assets and returns to the previous scene, with the loading panel registered
    /// first.
    /// </summary>
    public void OnClickBack(GameObject vObejct)
    {
        Resources.UnloadUnusedAssets();
        MemoryScript.GetInstance().SetLoadPanel(this.loadingPanel);
        MemoryScript.GetInstance().LoadPreviousLevel(true);
    }
    /// <summary>
    /// Clears state and backs up the club name before opening the history scene.
    /// </summary>
    public void OnClickToHistory()
    {
        MemoryScript.GetInstance().SetLoadPanel(this.loadingPanel);
        MemoryScript.GetInstance().clearState(false);
        MemoryScript.GetInstance().backupClubName();
        MemoryScript.GetInstance().LoadLevel("History", true, true);        
    }

    /// <summary>
    /// Slides the menu over 0.2 s to x 390 when opening and back to x 0 when closing, leaving y and
    /// z unchanged. It then flips isMenuOpen and turns the MenuSprite collider on only while open.
    /// </summary>
    public void OnClickMenu()
    {
        if (!isMenuOpen)
        {
            TweenPosition.Begin(MenuObject4Move, 0.2f, new Vector3(390, -92.60873f, -113.4705f));
        }
        else
        {
            TweenPosition.Begin(MenuObject4Move, 0.2f, new Vector3(0, -92.60873f, -113.4705f));
        }
       isMenuOpen = isMenuOpen ? false : true;
        ShowMenuSprite(isMenuOpen);
    }

    /// <summary>
    /// Acts only when the radio now reads 1 (auto): hides swing again, stores auto mode in
    /// MemoryScript and the plugin, and calls Plugins.addressAction.
    /// </summary>
    public void OnAutoSwingClick()
    {
        RadioControlScript radioButton = GameObject.Find("Auto_Manual").GetComponent<RadioControlScript>();
        if (radioButton.SelectIndex == 1)
        {
            NGUIDebug.Log("YOU CLICK AUTO CLICK !!", Color.white);
            swingNowLabel.SetActiveRecursively(true);
            swingAgainButton.SetActiveRecursively(false);
            MemoryScript.GetInstance().isManualSwingAgain = false;
            Plugins.setLocUserBAutoSwingAgain(true);
            Plugins.addressAction();
        }
    }
    /// <summary>
    /// Acts only when the radio now reads 0 (manual). The swing-again button shows only with a
    /// debounced link, but manual mode is stored and state cleared either way.
    /// </summary>
    public void OnManualSwingClick()
    {
        RadioControlScript radioButton = GameObject.Find("Auto_Manual").GetComponent<RadioControlScript>();
        if (radioButton.SelectIndex == 0)
        {
            NGUIDebug.Log("YOU CLICK MANUAL CLICK !!", Color.white);
            if (isConnectBT)
            {
                swingNowLabel.SetActiveRecursively(false);
                swingAgainButton.SetActiveRecursively(true);
            }
            MemoryScript.GetInstance().isManualSwingAgain = true;
            Plugins.setLocUserBAutoSwingAgain(false);
            MemoryScript.GetInstance().clearState(false);
        }
    }
    /// <summary>
    /// Index 1 means sound on. The choice goes to MemoryScript, the plugin and saved settings as
    /// "On", the string initMenuContent tests for.
    /// </summary>
    public void OnOpenVoiceClick()
    {
        RadioControlScript radioButton = GameObject.Find("On_Mute").GetComponent<RadioControlScript>();
        if (radioButton.SelectIndex == 1)
        {
            NGUIDebug.Log("YOU CLICK OPEN VICE !!", Color.white);
            MemoryScript.GetInstance().IsPlayAudio = true;
            Plugins.setLocUserBPlayAudio(true);
            MemoryScript.GetInstance().M_SaveUserIsPlayAudio("On");
        }
    }
    /// <summary>
    /// Index 0 means mute; saved as "Mute", which initMenuContent reads as anything not "On".
    /// </summary>
    public void OnMuteClick()
    {
        RadioControlScript radioButton = GameObject.Find("On_Mute").GetComponent<RadioControlScript>();
        if (radioButton.SelectIndex == 0)
        {
            NGUIDebug.Log("YOU CLICK MUTE VICE !!", Color.white);
            MemoryScript.GetInstance().IsPlayAudio = false;
            Plugins.setLocUserBPlayAudio(false);
            MemoryScript.GetInstance().M_SaveUserIsPlayAudio("Mute");
        }
    }

    /// <summary>
    /// Calls addressAction, sets the app state to ADDRESS and loads the "Calibration" scene.
    /// </summary>
    public void OnSwingAgainClick(GameObject targetObj)
    {
        Plugins.addressAction();
        MemoryScript.GetInstance().setLocalState(MemoryScript.AppState.ADDRESS);
        MemoryScript.GetInstance().SetLoadPanel(this.loadingPanel);
        MemoryScript.GetInstance().LoadLevel("Calibration", true, true);
    }

    public void OnBackToChangeClub()
    {
        Resources.UnloadUnusedAssets();
        MemoryScript.GetInstance().clearState(false);
        MemoryScript.GetInstance().SetLoadPanel(this.loadingPanel);
        MemoryScript.GetInstance().LoadLevel("NewChooseClub", true, true);
    }

    /// <summary>
    /// Clears state with true, unlike the other handlers, sets the BEARING state and loads
    /// "Calibration" without registering the loading panel first.
    /// </summary>
    public void OnBackToCalibrate()
    {
        Resources.UnloadUnusedAssets();
        MemoryScript.GetInstance().clearState(true);
        MemoryScript.GetInstance().setLocalState(MemoryScript.AppState.BEARING);
        MemoryScript.GetInstance().LoadLevel("Calibration", false, true);
    }
    #endregion


    /// <summary>
    /// Each view-mode handler only stores its mode when the "3DMode_Dashboard" radio reads its own
    /// index: 0 is "DASHBOARD", 1 is "3DMODE".
    /// </summary>
    public void OnRadioDashboardClick()
    {
        RadioControlScript radioButton = GameObject.Find("3DMode_Dashboard").GetComponent<RadioControlScript>();
        if (radioButton.SelectIndex == 0)
        {
            NGUIDebug.Log("CLICK DASHBOARD!!", Color.white);
            MemoryScript.GetInstance().SetSwingResultViewMode("DASHBOARD");
        }
    }
    public void OnRadio3DModeClick()
    {
        RadioControlScript radioButton = GameObject.Find("3DMode_Dashboard").GetComponent<RadioControlScript>();
        if (radioButton.SelectIndex == 1)
        {
            NGUIDebug.Log("CLICK 3DMODE!!", Color.white);
            MemoryScript.GetInstance().SetSwingResultViewMode("3DMODE");
        }
    }

    /// <summary>
    /// Moves the stored view mode onto the radio. An empty value counts as "DASHBOARD"; any value
    /// other than the two known modes leaves the radio as it was.
    /// </summary>
    public void InitDashBoardMode()
    {
        String str = "DASHBOARD";
        str = MemoryScript.GetInstance().GetSwingResultViewMode();
        RadioControlScript radioButton = GameObject.Find("3DMode_Dashboard").GetComponent<RadioControlScript>();
        if (str == String.Empty)
        {
            str = "DASHBOARD";
        }
        if (str == "3DMODE")
        {
            radioButton.SelectIndex = 1;
        }
        if (str == "DASHBOARD")
        {
            radioButton.SelectIndex = 0;
        }
    }

    /// <summary>
    /// Sets the CONNECTED state before loading "Swing_OK_Line".
    /// </summary>
    public void ChangeToSwingOKScene()
    {
        MemoryScript.GetInstance().SetLoadPanel(this.loadingPanel);
        MemoryScript.GetInstance().setLocalState(MemoryScript.AppState.CONNECTED);
        Resources.UnloadUnusedAssets();
        MemoryScript.GetInstance().LoadLevel("Swing_OK_Line", true, false);
    }

    public void Scene_ChooseToMain()
    {
        MemoryScript.GetInstance().clearState(false);
        Resources.UnloadUnusedAssets();
        MemoryScript.GetInstance().SetLoadPanel(this.loadingPanel);
        MemoryScript.GetInstance().LoadLevel("Main", true, true);
    }

    /// <summary>
    /// Closes the menu only if open; the same slide and collider change as in OnClickMenu, and a
    /// closed menu stays untouched.
    /// </summary>
    public void OnMenuOtherClick(GameObject vobject)
    {
        if (isMenuOpen)
        {
            TweenPosition.Begin(MenuObject4Move, 0.2f, new Vector3(0, -92.60873f, -113.4705f));
            isMenuOpen = isMenuOpen ? false : true;
            ShowMenuSprite(isMenuOpen); 
        }
    }

    public void InitMenuSprite()
    {
        MenuSprite.GetComponent<BoxCollider>().enabled = false;
    }

    public void ShowMenuSprite(bool bOpen)
    {
        MenuSprite.GetComponent<BoxCollider>().enabled = bOpen;
    }
    /// <summary>
    /// Loads the screen's label text and layout from the "Swing_Analysis" localisation data. For
    /// any language other than "en" it moves the total accuracy label down by 30 units.
    /// PlayerPrefs.GetString returns an empty string for a missing key, so an unset language is
    /// also shifted.
    /// </summary>
    public void InitUIlabel()
    {
        XMLTool.ReadXMLData(ref Label_ChangeClubLabel, "Swing_Analysis", "ChangeClubLabel", "Label_ChangeClubLabel", true);
        XMLTool.ReadXMLData(ref Label_CalibrateLabel, "Swing_Analysis", "CalibrateLabel", "Label_CalibrateLabel", true);
        XMLTool.ReadXMLData(ref Label_DefaultScreen, "Swing_Analysis", "DefaultScreen", "Label_DefaultScreen", true);
        XMLTool.ReadXMLData(ref Label_SwingAgainLabel, "Swing_Analysis", "SwingAgainLabel", "Label_SwingAgainLabel", true);
        XMLTool.ReadXMLData(ref Label_AudioAssistLabel, "Swing_Analysis", "AudioAssistLabel", "Label_AudioAssistLabel", true);
        XMLTool.ReadXMLData(ref label_TotalAccuracy, "Swing_Analysis", "SwingAccuracyLabel", "Label_SwingAccuracyLabel", true, false);
        String language = PlayerPrefs.GetString("language");
        if (!language.Equals("en")) 
        {
            float fVariables = -30;
            Vector3 position = label_TotalAccuracy.transform.localPosition;
            position.y = position.y + fVariables;
            label_TotalAccuracy.transform.localPosition = position;
        }
    }

    /// <summary>
    /// Loads text, position, size, line width and line count for each label one by one, and sets
    /// JPTestFont on each between the text and position reads.
    /// </summary>
    public void testUILabelFunction()
    {
        XMLTool.ReadText(ref Label_ChangeClubLabel, "Swing_Analysis", "ChangeClubLabel", "Label_ChangeClubLabel");
        Label_ChangeClubLabel.font = JPTestFont;
        XMLTool.ReadPostion(ref Label_ChangeClubLabel, "Swing_Analysis", "ChangeClubLabel", "Label_ChangeClubLabel");
        XMLTool.ReadSize(ref Label_ChangeClubLabel, "Swing_Analysis", "ChangeClubLabel", "Label_ChangeClubLabel");
        XMLTool.ReadLineWidth(ref Label_ChangeClubLabel, "Swing_Analysis", "ChangeClubLabel", "Label_ChangeClubLabel");
        XMLTool.ReadLineCount(ref Label_ChangeClubLabel, "Swing_Analysis", "ChangeClubLabel", "Label_ChangeClubLabel");


        XMLTool.ReadText(ref Label_CalibrateLabel, "Swing_Analysis", "CalibrateLabel", "Label_CalibrateLabel");
        Label_CalibrateLabel.font = JPTestFont;
        XMLTool.ReadPostion(ref Label_CalibrateLabel, "Swing_Analysis", "CalibrateLabel", "Label_CalibrateLabel");
        XMLTool.ReadSize(ref Label_CalibrateLabel, "Swing_Analysis", "CalibrateLabel", "Label_CalibrateLabel");
        XMLTool.ReadLineWidth(ref Label_CalibrateLabel, "Swing_Analysis", "CalibrateLabel", "Label_CalibrateLabel");
        XMLTool.ReadLineCount(ref Label_CalibrateLabel, "Swing_Analysis", "CalibrateLabel", "Label_CalibrateLabel");


        XMLTool.ReadText(ref Label_DefaultScreen, "Swing_Analysis", "DefaultScreen", "Label_DefaultScreen");
        Label_DefaultScreen.font = JPTestFont;
        XMLTool.ReadPostion(ref Label_DefaultScreen, "Swing_Analysis", "DefaultScreen", "Label_DefaultScreen");
        XMLTool.ReadSize(ref Label_DefaultScreen, "Swing_Analysis", "DefaultScreen", "Label_DefaultScreen");
        XMLTool.ReadLineWidth(ref Label_DefaultScreen, "Swing_Analysis", "DefaultScreen", "Label_DefaultScreen");
        XMLTool.ReadLineCount(ref Label_DefaultScreen, "Swing_Analysis", "DefaultScreen", "Label_DefaultScreen");


        XMLTool.ReadText(ref Label_SwingAgainLabel, "Swing_Analysis", "SwingAgainLabel", "Label_SwingAgainLabel");
        Label_SwingAgainLabel.font = JPTestFont;
        XMLTool.ReadPostion(ref Label_SwingAgainLabel, "Swing_Analysis", "SwingAgainLabel", "Label_SwingAgainLabel");
        XMLTool.ReadSize(ref Label_SwingAgainLabel, "Swing_Analysis", "SwingAgainLabel", "Label_SwingAgainLabel");
        XMLTool.ReadLineWidth(ref Label_SwingAgainLabel, "Swing_Analysis", "SwingAgainLabel", "Label_SwingAgainLabel");
        XMLTool.ReadLineCount(ref Label_SwingAgainLabel, "Swing_Analysis", "SwingAgainLabel", "Label_SwingAgainLabel");


        XMLTool.ReadText(ref Label_AudioAssistLabel, "Swing_Analysis", "AudioAssistLabel", "Label_AudioAssistLabel");
        Label_AudioAssistLabel.font = JPTestFont;
        XMLTool.ReadPostion(ref Label_AudioAssistLabel, "Swing_Analysis", "AudioAssistLabel", "Label_AudioAssistLabel");
        XMLTool.ReadSize(ref Label_AudioAssistLabel, "Swing_Analysis", "AudioAssistLabel", "Label_AudioAssistLabel");
        XMLTool.ReadLineWidth(ref Label_AudioAssistLabel, "Swing_Analysis", "AudioAssistLabel", "Label_AudioAssistLabel");
        XMLTool.ReadLineCount(ref Label_AudioAssistLabel, "Swing_Analysis", "AudioAssistLabel", "Label_AudioAssistLabel");

        XMLTool.ReadXMLData4Test(ref label_TotalAccuracy, "Swing_Analysis", "SwingAccuracyLabel", "Label_SwingAccuracyLabel", true, JPTestFont, false);
    }

    #region Set as best ==onClickSetToBest  ==InitSetBest   private

    /// <summary>
    /// Acts only while the button still shows the save-as-best sprite. If the plugin reports the
    /// target club already has a master swing, it opens the delete dialog and returns without
    /// refreshing the button. Otherwise it saves the swing as best, switches every sprite state to
    /// "bestswing" and turns off the collider so the button can't be pressed again.
    /// </summary>
    public void onClickSetToBest(GameObject targetObject)
    {
        UIImageButton btn = targetObject.GetComponent<UIImageButton>();
        if (btn)
        {
            if ("botton_saveasbest_normal".Equals(btn.normalSprite))
            {
                bool result = Plugins.checkTargetClubAlreadyInMasters();
                if (result)
                {
                    this.ShowDeleteDialog();
                    return;
                }
                else
                {
                    Plugins.setCurrentSwingToBest();
                    btn.normalSprite = "bestswing";
                    btn.hoverSprite = "bestswing";
                    btn.pressedSprite = "bestswing";
                    btn.gameObject.GetComponent<BoxCollider>().enabled = false;
                }
            }
            else
            {
            }
            btn.refresh();
        }
    }

    /// <summary>
    /// Shows the button as already saved and unclickable when the plugin reports this swing is in
    /// the masters; logs and stops if the button isn't assigned.
    /// </summary>
    private void InitSetBestBtn()
    {
        if (!setAsBestBtn)
        {
            UnityEngine.MonoBehaviour.print("Unity:Error,don't find set as best button");
            return;
        }
        if (Plugins.checkIsAlreadyInMasters())
        {
            setAsBestBtn.normalSprite = "bestswing";
            setAsBestBtn.hoverSprite = "bestswing";
            setAsBestBtn.pressedSprite = "bestswing";

            setAsBestBtn.gameObject.GetComponent<BoxCollider>().enabled = false;
        }
        else
        {
        }
        setAsBestBtn.refresh();
    }
    #endregion
    #region DeleteDialogFunction
    
    /// <summary>
    /// The dialog's replace path saves the current swing as best, locks the button into its saved
    /// look and hides the dialog.
    /// </summary>
    public void OnReplaceBestSwing()
    {
        Plugins.setCurrentSwingToBest();
        setAsBestBtn.normalSprite = "bestswing";
        setAsBestBtn.hoverSprite = "bestswing";
        setAsBestBtn.pressedSprite = "bestswing";
        setAsBestBtn.gameObject.GetComponent<BoxCollider>().enabled = false;
        setAsBestBtn.refresh();
        DeleteDialogObject.SetActiveRecursively(false);

    }
    /// <summary>
    /// Puts the dialog in MODEL_1, loads its message text from localisation data, then calls
    /// InitDialog, which comes after the state and text are set.
    /// </summary>
    public void ShowDeleteDialog()
    {
        DeleteDialogManagement tmpScript = DeleteDialogObject.GetComponent<DeleteDialogManagement>();

        tmpScript.curState = DeleteDialogManagement.CurDialogState.MODEL_1;

        XMLTool.ReadXMLData(ref tmpScript.label_content, "Swing_Analysis", "content", "label_content", true);
        tmpScript.InitDialog();
    }

    #endregion

}
