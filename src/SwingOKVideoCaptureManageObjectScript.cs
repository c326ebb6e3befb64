/*
 * Drives the post-swing result screen: it reads the saved user and master swing records from the
 * shared MemoryScript singleton, fills speed, timing, legend and score widgets, tilts the address
 * panel to the address lie angle, and lays the screen out for challenge or expert mode and for
 * putters. Start must run its steps in order, because later steps read positions and flags set by
 * earlier ones. Update keeps the Bluetooth-dependent buttons in step with a debounced connection
 * flag. The public handlers serve menu, radio, navigation, playback and video buttons. They share
 * the Curve components' isAnimation and targetStartCount fields with the native video calls in
 * Plugins, which keeps the drawn swing lines in step with the video.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Scene controller for one swing result. Its public fields are wired in the scene, and most
/// methods assume they are assigned.
/// </summary>
public class SwingOKVideoCaptureManageObjectScript : MonoBehaviour
{
    public GameObject rootPanel;
    public GameObject tweenerTargectObject;
    /// <summary>
    /// Sliding menu panel. OnClickMenu and OnMenuOtherClick tween it between an open x position and
    /// its closed position.
    /// </summary>
    public GameObject MemuObject;
    public GameObject leftObjects;
    public GameObject addressPanel;
    public GameObject swingAgainBtn;
    public GameObject titleSprite;
    public GameObject backButton;
    public GameObject masterSwingLine;
    public GameObject masterHandSwingLine;
    public GameObject userSwingLine;
    public GameObject userHandSwingLine;
    public GameObject userVirtualClub;
    public GameObject menuButton;
    public GameObject loadingPanel;
    public GameObject switchToBallPath;
    public GameObject bottomArrowIn3DPanel;
    public GameObject userLegendLabelObj;
    public GameObject masterLegendLabelObj;
    public GameObject clubLegendLabelObj;
    public UIImageButton setAsBestBtn;
    public GameObject DeleteDialogObject;
    public GameObject swingFlightBtnObjs;
    public GameObject defaultScreenObject;
    public GameObject PlayController;
    public GameObject starsObj;
    public GameObject replayProcessPicture;
    public GameObject replayProcessObjs;
    public GameObject challengeModeObjects;
    public GameObject expertModeObjects;
    public GameObject wholeReplayObjects;
    public GameObject swingLevelObj;
    public GameObject MenuSprite;
    public GameObject HeaderObjects;
    public GameObject BatteryObject;
    public GameObject contentShadow;
    public GameObject wholeShadow;
    public GameObject hideOrShowVideoBtn;
    /// <summary>
    /// Anchor makers whose bShowLabelsOnPlay flags are toggled together by
    /// ShowOrHideAnchorsLabelInLine.
    /// </summary>
    public SwingAnchorMaker MasterSwingLineAnchorMaker;
    public SwingAnchorMaker UserSwingLineAnchorMaker;


    public UILabel speedInfoLabel;
    public UILabel backSwingLabel;
    public UILabel downSwingLabel;
    public UILabel Label_ChangeClubLabel;
    public UILabel Label_CalibrateLabel;
    public UILabel Label_DefaultScreen;
    public UILabel Label_SwingAgainLabel;
    public UILabel Label_AudioAssistLabel;
    public UILabel Label_SwingLevel;
    public UILabel Label_ExpertInfoLabel;
    public UILabel Label_TextBackSwing;
    public UILabel Label_TextDownSwing;
    public UIFont JPTestFont;
    public GameObject changeClubBoxcollide;
    public GameObject calibrateBoxcollide;
    public GameObject playSignObj;
    public UISprite btSignSprite;

    public GameObject TopLeftPos;
    /// <summary>
    /// Added to TopLeftPos's local x to give the x position the menu slides to when it opens.
    /// </summary>
    public float fModifySize;

    public GameObject golfBallObj;
    public UIRoot cameraRoot;

    /// <summary>
    /// Curves the video controls drive directly. showVideoOperate, hideVideoOperate and
    /// updateCurveWithVideo use these fields, while the playback buttons fetch Curve components
    /// from the line objects instead.
    /// </summary>
    public Curve userSwingLineCurve;
    public Curve userHandSwingLineCurve;

    public Curve masterSwingLineCurve;
    public Curve masterHandSwingLineCurve;

    public UILabel Label_UserLineAnchor_Back90;
    public UILabel Label_UserLineAnchor_TopofBack;
    public UILabel Label_UserLineAnchor_Down90;
    public UILabel Label_UserLineAnchor_Impact;

    public UILabel Label_MasterLineAnchor_Back90;
    public UILabel Label_MasterLineAnchor_TopofBack;
    public UILabel Label_MasterLineAnchor_Down90;
    public UILabel Label_MasterLineAnchor_Impact;

    /// <summary>
    /// The numeric values match the SelectIndex of the "On_Mute" radio control, so MUTE is option 0
    /// and ON is option 1.
    /// </summary>
    private enum soundMode
    {
        MUTE = 0,
        ON,
    }
    /// <summary>
    /// The numeric values match the SelectIndex of the "Auto_Manual" radio control, so MANUAL is
    /// option 0 and AUTO is option 1.
    /// </summary>
    private enum swingAgainMode
    {
        MANUAL = 0,
        AUTO,
    }

    /// <summary>
    /// Debounced Bluetooth state. It is set once in Start, and Update changes it only after
    /// repeated disagreeing polls.
    /// </summary>
    private bool isConnectBT = false;
    /// <summary>
    /// Address lie angle in degrees, already converted into the rotation applied to addressPanel in
    /// Start.
    /// </summary>
    private double angleDeg = 0;
    /// <summary>
    /// Club speed shown on screen: maxMph when impType is 1, otherwise impMph.
    /// </summary>
    private float speedValue = 0;
    private bool isPutter = true;
    private bool bChallenge = true;
    /// <summary>
    /// Counts consecutive polls whose connection result differs from isConnectBT. Any agreeing poll
    /// resets it to zero.
    /// </summary>
    private int btStateCounter = 0;
    private bool isMenuOpen = false;
    private bool isFrontHide = false;
    /// <summary>
    /// Closed menu position, captured in Start so OnClickMenu can tween the menu back to it.
    /// </summary>
    private Vector3 BackUpMenuPos;
    /// <summary>
    /// Score thresholds as a fraction of 1.0, mapped to fallback level words. SetAndShowSwingScore
    /// walks them in insertion order.
    /// </summary>
    private Dictionary<float, String> levelDic;

    private bool bLeftHanded = false;
    /// <summary>
    /// Sets the video button's x before Start runs. showVideoOperate later uses the button's
    /// current position as its tween start point.
    /// </summary>
    void Awake()
    {
        Vector3 tempPos = this.hideOrShowVideoBtn.transform.localPosition;
        tempPos.x = -566;
        this.hideOrShowVideoBtn.transform.localPosition = tempPos;//the show x position
    }

    // Use this for initialization
    void Start()
    {
        // Start prepares the screen. Many of its steps read flags set earlier in it, such as
        // bChallenge and isPutter, so keep the order.
        Resources.UnloadUnusedAssets();
        this.hideColliderShadow();
        BatteryObject.SetActiveRecursively(false);
        // Language code to resource path maps. They are passed to MemoryScript to load the atlas
        // and to replace localised content under rootPanel.
        Dictionary<string, string> loadPrefabDic = new Dictionary<string, string>();
        loadPrefabDic.Add("en", "Atlas/Swing/SwingOK");
        loadPrefabDic.Add("ja", "Japan_Atlas/swingok/SwingOK_Japan");
        loadPrefabDic.Add("de", "German_Atlas/swingok/SwingOK_German");

        Dictionary<string, string> updateNodeDic = new Dictionary<string, string>();
        updateNodeDic.Add("en", "Atlas/Swing/SwingOK_WordContent");
        updateNodeDic.Add("ja", "Japan_Atlas/swingok/SwingOK_WordContent_Japan");
        updateNodeDic.Add("de", "German_Atlas/swingok/SwingOK_WordContent_German");




        // The mode and club flags must be set before anything below lays out widgets.
        this.bChallenge = MemoryScript.GetInstance().isChallenge;
        Plugins.setSwingMode(isChallenge: this.bChallenge);
        this.isPutter = "Putter".Equals(MemoryScript.GetInstance().M_GetUserCurClubName());

        MemoryScript.GetInstance().LoadResource4Language(loadPrefabDic);
        MemoryScript.GetInstance().updateToInternational(this.rootPanel, loadPrefabDic, "SwingOK", updateNodeDic, "SwingOK_WordContent");

        bLeftHanded = MemoryScript.locSwingRecord.bLeftHand;
        // Initial value. It is overwritten below in both modes.
        this.angleDeg = -61.999762972250196;
        if (bLeftHanded)
        {
            // Left-handed swings get a different rotation and position for the 3D bottom arrow.
            this.bottomArrowIn3DPanel.transform.localRotation = Quaternion.Euler(90, 87, 0);
            this.bottomArrowIn3DPanel.transform.localPosition = new Vector3(-4, 12.5f, 1);
        }

        // Challenge mode tilts to the master's address lie, and expert mode to the user's. addrLie
        // is in radians and is converted to degrees here.
        if (this.bChallenge == true)
        {
            print("Unity:!challenge mode!");
            this.angleDeg = MemoryScript.masterSwingRecord.addrLie * 180 / 3.141592653589793;
        }
        else
        {
            print("Unity:!expert mode!");
            this.angleDeg = (double)(MemoryScript.locSwingRecord.addrLie * 180 / 3.141592653589793);
        }

        if (MemoryScript.locSwingRecord.impType == 1)
        {
            this.speedValue = (float)MemoryScript.locSwingRecord.maxMph;
        }
        else
        {
            this.speedValue = (float)MemoryScript.locSwingRecord.impMph;
        }

        // Turns the lie into the rotation about Vector3.left. For example, with a lie of 1.0 rad
        // (about 57.30°), right-handed gives -90 - 57.30 = -147.30 and left-handed gives -90 + 180
        // + 57.30 = 147.30.
        if (bLeftHanded)
        {
            this.angleDeg = -90 + (180 + this.angleDeg);
        }
        else
        {
            this.angleDeg = -90 - (this.angleDeg);
        }
         
        // Keys must stay in ascending order. SetAndShowSwingScore takes the first key not below
        // the score.
        levelDic = new Dictionary<float, string>();
        levelDic.Add(0.5f, "POOR!");
        levelDic.Add(0.75f, "FAIR!");
        levelDic.Add(0.90f, "GOOD!");
        levelDic.Add(1.0f, "EXCELLENT!");


        // Needs speedValue, which was set above.
        this.SetSwingDataInScreen();

        // Expert mode hides the master line and master progress. Challenge mode keeps the master
        // legend and shows the star score.
        if (this.bChallenge != true)
        {
            this.SetExpertModeWidgets();
            this.HideMasterProgress();
        }
        else
        {
            this.SetChallengeModeWidgets();
            this.SetAndShowSwingScore();
        }
        print("Address angle is:" + this.angleDeg);
        // Rotates the address panel around the object named "Golf Ball", so that object must exist
        // in the scene.
        this.addressPanel.transform.RotateAround(GameObject.Find("Golf Ball").transform.position, Vector3.left, (float)this.angleDeg);

        // Unlocks scene changes so that the ChangeTo… and OnClickToAnalysis handlers accept a
        // click. They lock again as soon as they start loading.
        MemoryScript.GetInstance().SetCurSceenState(MemoryScript.CurSceenState.UNLOCK);
        this.backButton.SetActiveRecursively(false);
        // The swing sound plays only on arrival from "Swing_Now", and only until showSwingOKSound
        // sets hasPlaySwingSaved.
        if (MemoryScript.GetInstance().GetPreviousLevelName().Equals("Swing_Now")
           && !MemoryScript.GetInstance().hasPlaySwingSaved)
        {

            this.showSwingOKSound();
        }
        this.isConnectBT = Plugins.checkConnection();
        // Must run after backButton is hidden above. When arriving from any other scene it shows
        // the back button again.
        initScreenWithPreviousLevel();
        InitMenuSprite();
        this.InitUIlabel();
        // Captured after the setup above has had its chance to change the menu layout.
        this.BackUpMenuPos = MemuObject.transform.localPosition;
        this.setLevelLabelPositionWithLanguage();
        this.InitSetBestBtn();

        if (this.isPutter)
        {
            initWithPutterMode();
        }

        // showVideoOperate runs last. It reads the video button position after
        // SetExpertModeWidgets may have raised it by 100, and uses that as the tween start.
        Plugins.resetVideoPath();
        this.showVideoOperate();
        this.i18nDynamicPositionChange();
    }

    /// <summary>
    /// Each frame applies the current isConnectBT to the buttons and to the battery and Bluetooth
    /// icons, and refreshes the battery display.
    /// </summary>
    void Update()
    {
        MemoryScript.GetInstance().updatePowerInfo(this.BatteryObject);
        SetScreenWithBTState(this.isConnectBT);
        if (this.isConnectBT == false)
        {
            BatteryObject.SetActive(false);
            this.btSignSprite.spriteName = "bluetooth-disconnect";
        }
        else
        {
            BatteryObject.SetActive(true);
            this.btSignSprite.spriteName = "bluetooth-connect";
        }
        // Polls the connection every 10th frame. A change is accepted only once the counter
        // already stands at 6, so it takes 7 disagreeing polls in a row (about 70 frames) before
        // isConnectBT flips. An agreeing poll resets the count.
        if (Time.frameCount % 10 == 0)
        {

            bool retBT = Plugins.checkConnection();
            if (retBT != this.isConnectBT)
            {
                if (this.btStateCounter >= 6)
                {
                    this.isConnectBT = retBT;
                    btStateCounter = 0;
                }
                // This also runs right after a flip, leaving the counter at 1. The next agreeing
                // poll sets it back to 0.
                btStateCounter++;
            }
            else
            {
                btStateCounter = 0;
            }
        }
    }

    /// <summary>
    ///Just add some dynamic position change 
    /// </summary>
    private void i18nDynamicPositionChange()
    {
        // Only German gets an offset for the switch-to-ball-path button: 1.5 left and 5 up.
        string lang = PlayerPrefs.GetString("language");
        if ("de".Equals(lang))
        {
            Vector3 gameObj_pos = switchToBallPath.transform.localPosition;
            gameObj_pos.x -= 1.50f;
            gameObj_pos.y += 5.0f;
            switchToBallPath.transform.localPosition = gameObj_pos;
        }
    }

    public void showWholeShadow()
    {
        wholeShadow.SetActive(true);
    }

    public void hideWholeShadow()
    {
        wholeShadow.SetActive(false);
    }

    private void setLevelLabelPositionWithLanguage()
    {
    }

    /// <summary>
    /// Builds the speed label and appends swing times to the localised back and down swing labels.
    /// </summary>
    void SetSwingDataInScreen()
    {
        string str_speedUnit = "Metric".Equals(MemoryScript.GetInstance().M_GetUserUnit()) ? "m" : "yards";
        string str_speedUnit_speed = "Metric".Equals(MemoryScript.GetInstance().M_GetUserUnit()) ? "kmh" : "mph";

        // Converts the absolute speed to the user's unit setting. A negative recorded speed is
        // shown as positive.
        float float_speed = MemoryScript.GetInstance().getValueToLocUnit(
                Math.Abs(this.speedValue), MemoryScript.UnitsType.UNIT_SPEED, false);
        float float_distance = MemoryScript.GetInstance().getValueToLocUnit(
            Math.Abs((float)MemoryScript.locSwingRecord.distance), MemoryScript.UnitsType.UNIT_DISTANCE, false);


        //////////////////////////////Add WORD recall from XML here///////////////////////////////////

        float backSwingTime = MemoryScript.locSwingRecord.backMs / 1000.0f;
        float downSwingTime = MemoryScript.locSwingRecord.downMs / 1000.0f;
        // The XML read must come first: it sets the label's base text, and the lines below append
        // to it with +=.
        XMLTool.ReadXMLData(ref this.backSwingLabel, "Swing_OK_Line", "TextBackSwing_VC", "Label_TextBackSwing", true);
        XMLTool.ReadXMLData(ref this.downSwingLabel, "Swing_OK_Line", "TextDownSwing_VC", "Label_TextDownSwing", true);
        //////////////////////////////////////////////////////////////////////////////////////////////

        this.speedInfoLabel.text = string.Format("{0:N1}{1}", float_speed, str_speedUnit_speed);

        this.backSwingLabel.text += string.Format(": {0:N2}s", backSwingTime);
        this.downSwingLabel.text += string.Format(": {0:N2}s", downSwingTime);
    }

    /// <summary>
    /// Runs every frame. When connected and coming from "Swing_Now", the change-club and calibrate
    /// colliders are on, and the manual swing-again setting picks the swing-again button over the
    /// title. When disconnected, all of those are turned off and the title shows. When connected
    /// from another scene, nothing is changed.
    /// </summary>
    void SetScreenWithBTState(bool bConnectBT)
    {
        if (bConnectBT == true)
        {
            if (MemoryScript.GetInstance().GetPreviousLevelName().Equals("Swing_Now"))
            {
                this.changeClubBoxcollide.SetActive(true);
                this.calibrateBoxcollide.SetActive(true);
                if (MemoryScript.GetInstance().isManualSwingAgain == true)
                {
                    this.swingAgainBtn.SetActiveRecursively(true);
                    this.titleSprite.SetActive(false);
                }
                else
                {
                    this.swingAgainBtn.SetActiveRecursively(false);
                    this.titleSprite.SetActive(true);
                }
            }
        }
        else
        {
            this.swingAgainBtn.SetActiveRecursively(false);
            this.titleSprite.SetActive(true);
            this.changeClubBoxcollide.SetActive(false);
            this.calibrateBoxcollide.SetActive(false);
        }
    }

    /// <summary>
    /// Coming from "Swing_Now" keeps the menu and fills it in. Any other origin hides the menu and
    /// swing-again button and offers only the back button.
    /// </summary>
    void initScreenWithPreviousLevel()
    {
        if (MemoryScript.GetInstance().GetPreviousLevelName().Equals("Swing_Now"))
        {
            this.initMenuContent();
            this.backButton.SetActiveRecursively(false);
        }
        else
        {
            this.menuButton.SetActiveRecursively(false);
            this.backButton.SetActiveRecursively(true);
            this.swingAgainBtn.SetActiveRecursively(false);
            this.titleSprite.SetActive(true);
        }
    }

    void initMenuContent()
    {
        // Syncs the two radios with the stored settings. It relies on scene objects named
        // "Auto_Manual" and "On_Mute".
        RadioControlScript swingAgainRadio = GameObject.Find("Auto_Manual").GetComponent<RadioControlScript>();
        RadioControlScript audioRadio = GameObject.Find("On_Mute").GetComponent<RadioControlScript>();
        if (MemoryScript.GetInstance().isManualSwingAgain == true)
        {
            swingAgainRadio.SelectIndex = (int)swingAgainMode.MANUAL;
        }
        else
        {
            swingAgainRadio.SelectIndex = (int)swingAgainMode.AUTO;
        }


        // Any stored value other than "On" selects mute.
        if ("On".Equals(MemoryScript.GetInstance().M_GetUserIsPlayAudio()))
        {
            audioRadio.SelectIndex = (int)soundMode.ON;
        }
        else
        {
            audioRadio.SelectIndex = (int)soundMode.MUTE;
        }

        // The default-screen choice (dashboard or 3D) is offered only in expert mode.
        if (MemoryScript.GetInstance().isChallenge)
        {
            this.defaultScreenObject.SetActiveRecursively(false);
        }
        else
        {
            this.defaultScreenObject.SetActiveRecursively(true);
            this.InitDashBoardMode();
        }
    }

    /// <summary>
    /// Expert layout: hides master lines and challenge scores, and shifts the remaining widgets to
    /// fill the space.
    /// </summary>
    void SetExpertModeWidgets()
    {
        //Hide challenge mode widgets
        challengeModeObjects.SetActive(false);
        showLegend(false);

        masterSwingLine.SetActive(false);
        masterHandSwingLine.SetActive(false);
        
        //Hide challenge mode scores
        Transform challengeScoresObj = leftObjects.transform.FindChild("ChallengeModeScores");
        if (challengeScoresObj)
        {
            challengeScoresObj.gameObject.SetActive(false);
        }
        // Raises the speed row and its label by 70 to take up the space left by the hidden
        // challenge scores.
        Transform speedWidgets = leftObjects.transform.FindChild("LeftItem1");
        if (speedWidgets)
        {
            Vector3 tmp = speedWidgets.localPosition;
            tmp.y += 70;
            speedWidgets.localPosition = tmp;
        }
        Transform speedInfodatasLabel = leftObjects.transform.FindChild("SpeedInfoLabel");
        if (speedInfodatasLabel)
        {
            Vector3 tmp = speedInfodatasLabel.localPosition;
            tmp.y += 70;
            speedInfodatasLabel.localPosition = tmp;
        }

        // Raises the video toggle by 100. This runs before showVideoOperate reads the position in
        // Start.
        Vector3 wv3Pos = hideOrShowVideoBtn.transform.localPosition;
        wv3Pos.y += 100;
        hideOrShowVideoBtn.transform.localPosition = wv3Pos;
    }

    /**
     *       Show the legend in the screen
     */
    public void showLegend(bool isShow)
    {
        this.SetLegendLabel();
        if (isShow)
        {
        }
        else
        {
            this.masterLegendLabelObj.SetActive(false);
            if (this.userLegendLabelObj != null)
            {
                Vector3 userLabVc = this.userLegendLabelObj.transform.localPosition;
                userLabVc.y = -20;
                this.userLegendLabelObj.transform.localPosition = userLabVc;
            }
        }
    }

    /// <summary>
    /// Fills the legend with shortened names. A user name over 7 characters keeps its first 5 plus
    /// "..", for example "ABCDEFGH" becomes "ABCDE..". A master name over 5 keeps 4. A club name
    /// over 9 keeps 7, so "Pitching Wedge" becomes "Pitchin..".
    /// </summary>
    public void SetLegendLabel()
    {
        UILabel userLabel = userLegendLabelObj.GetComponent<UILabel>();
        string userStr = "Me";
        // Overwrites the default above, which only matters if this call returns a value.
        userStr = MemoryScript.GetInstance().GetGlobalUserName();
        userLabel.text = userStr.Length > 7 ? userStr.Substring(0, 5) + ".." : userStr;
        

        if (this.bChallenge)
        {
            string masterStr = "Rowan";
            UILabel masterLabel = masterLegendLabelObj.GetComponent<UILabel>();
            masterStr = MemoryScript.GetInstance().GetGlobalMasterName();
            masterLabel.text = masterStr.Length > 5 ? masterStr.Substring(0, 4) + ".." : masterStr;
        }
        else
        {
        }
        UILabel clubLabel = clubLegendLabelObj.GetComponent<UILabel>();
        string clubStr = "7 Iron";
        clubStr = MemoryScript.GetInstance().M_GetUserCurClubName();
        clubLabel.text = clubStr.Length > 9 ? clubStr.Substring(0, 7) + ".." : clubStr;
    }

    /// <summary>
    /// Challenge layout: keeps the master legend and hides the expert-only widgets.
    /// </summary>
    void SetChallengeModeWidgets()
    {
        this.showLegend(true);
        this.expertModeObjects.SetActive(false);
    }

    /* Show the total swing score as stars and the matching swing level text
     */
    void SetAndShowSwingScore()
    {
        // Turns the total score (out of 100) into a slider fraction, then picks the level text.
        UISlider startStarSlider = this.starsObj.GetComponent<UISlider>();
        //test code:set the slider to 0.2*5=1 start
        startStarSlider.sliderValue = 0.2f;
        SwingDataTool swingScoreTool = new SwingDataTool();
        // For example, a total of 82 gives 0.82.
        startStarSlider.sliderValue = 1.0f * swingScoreTool.getTotalScore() / 100;
        bool tmpFlag = false;

        // Only the first threshold not below the score is used. The flag blocks later matches. For
        // 0.82, the first match is 0.90, so the fallback text is "GOOD!".
        foreach (KeyValuePair<float, string> kvp in levelDic)
        {
            NGUIDebug.Log(kvp.Key + "::::aaaaaaaaa:::::" + kvp.Value.Length, Color.white);
            if (startStarSlider.sliderValue <= kvp.Key && !tmpFlag)
            {
                UILabel labelObj = this.swingLevelObj.GetComponent<UILabel>();
                labelObj.text = kvp.Value;
                tmpFlag = true;

                // The localised text is chosen by its own ranges and replaces the fallback word.
                // 0.82 falls into the 0.75 to 0.9 range and reads the Good label.
                float fvalue = startStarSlider.sliderValue;
                if (fvalue >= 0.9f && fvalue <= 1.0f)
                {
                    XMLTool.ReadXMLData(ref labelObj, "Swing_OK_Line", "SwingLevel_VC", "Label_SwingLevel_Excellent", true);
                }
                else if (fvalue >= 0.75f && fvalue < 0.9f)
                {
                    XMLTool.ReadXMLData(ref labelObj, "Swing_OK_Line", "SwingLevel_VC", "Label_SwingLevel_Good", true);
                }
                else if (fvalue >= 0.5f && fvalue < 0.75f)
                {
                    XMLTool.ReadXMLData(ref labelObj, "Swing_OK_Line", "SwingLevel_VC", "Label_SwingLevel_Fair", true);
                }
                else if (fvalue < 0.5f)
                {
                    XMLTool.ReadXMLData(ref labelObj, "Swing_OK_Line", "SwingLevel_VC", "Label_SwingLevel_Poor", true);
                }
            }
        }
    }

    /// <summary>
    /// Expert mode shows only the user's progress slider. It hides the master slider, moves the
    /// user slider down by 23, and gives its thumb the short cursor sprite, raised by 13.
    /// </summary>
    void HideMasterProgress()
    {
        Transform masterSliderObjs = wholeReplayObjects.transform.FindChild("MasterSliderObjs");
        if (masterSliderObjs)
        {
            masterSliderObjs.gameObject.SetActive(false);
        }

        //move the US position to Challenge Position
        Transform userSliderObjs = wholeReplayObjects.transform.FindChild("UserSliderObjs");
        if (userSliderObjs)
        {
            Vector3 tmpVc = userSliderObjs.localPosition;
            tmpVc.y -= 23;
            userSliderObjs.localPosition = tmpVc;
        }
        // Reads userSliderObjs outside the check above, so "UserSliderObjs" and its "Slider/Thumb"
        // children are expected to exist.
        Transform baby = userSliderObjs.FindChild("Slider").gameObject.transform.FindChild("Thumb");
        if (baby)
        {
            UISprite bigSprite = baby.GetComponent<UISprite>();
            bigSprite.spriteName = "cursor_short";

            Vector3 tmm = baby.transform.localPosition;
            tmm.y += 13;
            baby.transform.localPosition = tmm;
        }
    }

    /// <summary>
    /// Toggles the menu. Opening slides it to TopLeftPos.x + fModifySize at its current y and z.
    /// Closing tweens back to BackUpMenuPos. Both tweens take 0.2 s, and the menu sprite's collider
    /// is enabled only while the menu is open.
    /// </summary>
    public void OnClickMenu()
    {
        //open the menu content
        if (!this.isMenuOpen)
        {
            float f_TopleftPos = this.TopLeftPos.transform.localPosition.x;
            float f_RealXPos = (f_TopleftPos + this.fModifySize);
            Vector3 corPos = this.MemuObject.transform.localPosition;
            TweenPosition.Begin(MemuObject, 0.2f, new Vector3(f_RealXPos, corPos.y, corPos.z));//The x pos get from arrangement with Ipad
        }
        else
        {
            //Hide the Content
            TweenPosition.Begin(MemuObject, 0.2f, this.BackUpMenuPos);
        }
        this.isMenuOpen = (this.isMenuOpen) ? false : true;
        ShowMenuSprite(this.isMenuOpen);
    }

    /// <summary>
    /// Returns to the previous scene. The native video is closed first and the loading panel is
    /// shown while the scene loads.
    /// </summary>
    public void OnClickBack()
    {
        Resources.UnloadUnusedAssets();
        Plugins.quitVideo();
        MemoryScript.GetInstance().SetLoadPanel(this.loadingPanel);
        MemoryScript.GetInstance().LoadPreviousLevel(true);
    }

    /// <summary>
    /// The LOCK state blocks repeated clicks from starting a second load. Start sets it back to
    /// UNLOCK when this scene loads again.
    /// </summary>
    public void ChangeToSwingOKScene()
    {
        if (MemoryScript.GetInstance().GetCurSceenState() == MemoryScript.CurSceenState.LOCK)
        {
            return;
        }
        MemoryScript.GetInstance().SetCurSceenState(MemoryScript.CurSceenState.LOCK);
        // The app state is set back to CONNECTED before the scene is reloaded.
        MemoryScript.GetInstance().setLocalState(MemoryScript.AppState.CONNECTED);//recover the state
        Plugins.quitVideo();
        Resources.UnloadUnusedAssets();
        MemoryScript.GetInstance().LoadLevel("Swing_OK_Line", false, false);
    }

    /**
             *Change the scene to the Swing analysis from 
             */
    public void ChangeToSwingAnalysisScene()
    {
        if (MemoryScript.GetInstance().GetCurSceenState() == MemoryScript.CurSceenState.LOCK)
        {
            return;
        }
        MemoryScript.GetInstance().SetCurSceenState(MemoryScript.CurSceenState.LOCK);
        Resources.UnloadUnusedAssets();
        Plugins.quitVideo();
        MemoryScript.GetInstance().LoadLevel("Swing_OK_Ball", false, false); 
    }

    /// <summary>
    /// Guarded by the same lock. It shows the loading panel and loads "Swing_Analysis".
    /// </summary>
    public void OnClickToAnalysis()
    {
        if (MemoryScript.GetInstance().GetCurSceenState() == MemoryScript.CurSceenState.LOCK)
        {
            return;
        }
        MemoryScript.GetInstance().SetCurSceenState(MemoryScript.CurSceenState.LOCK);
        Resources.UnloadUnusedAssets();

        Plugins.quitVideo();
        MemoryScript.GetInstance().SetLoadPanel(this.loadingPanel);
        MemoryScript.GetInstance().LoadLevel("Swing_Analysis", true, false);//have network status
    }
    /// <summary>
    /// No lock guard here: it quits the video and loads "DashBoard" with the loading panel.
    /// </summary>
    public void OnClickToStatistics()
    {
        Resources.UnloadUnusedAssets();
        Plugins.quitVideo();
        MemoryScript.GetInstance().SetLoadPanel(this.loadingPanel);
        MemoryScript.GetInstance().LoadLevel("DashBoard", true, false);
    }

    /// <summary>
    /// Puts the native side and the local state into ADDRESS, then loads "Calibration" for a new
    /// swing.
    /// </summary>
    public void OnSwingAgainClick(GameObject targetObj)
    {
        //change the appstate to address
        Plugins.addressAction();
        MemoryScript.GetInstance().setLocalState(MemoryScript.AppState.ADDRESS);
        Plugins.quitVideo();
        MemoryScript.GetInstance().SetLoadPanel(this.loadingPanel);
        MemoryScript.GetInstance().LoadLevel("Calibration", true, true);
    }

    /// <summary>
    /// Loads the swing-done clip into the "SwingDone" source. Other sources are stopped before it
    /// plays, and only if audio is "On". The flag is set either way, so the sound is not offered
    /// again.
    /// </summary>
    public void showSwingOKSound()
    {
        AudioSource audioSource = GameObject.Find("SwingDone").GetComponent<AudioSource>();
        MemoryScript.GetInstance().setDynamicAudioClip(audioSource, MemoryScript.AudioSourceType.AUDIO_SWING_OK);
        if ("On".Equals(MemoryScript.GetInstance().M_GetUserIsPlayAudio()))
        {
            MemoryScript.GetInstance().stopAllSource();
            audioSource.Play();
        }
        MemoryScript.GetInstance().hasPlaySwingSaved = true;
    }
    /// <summary>
    /// Clears the swing state, sets IDLE and goes to "Main".
    /// </summary>
    public void Scene_ChooseToMain()
    {
        MemoryScript.GetInstance().clearState(false);
        MemoryScript.GetInstance().setLocalState(MemoryScript.AppState.IDLE);
        Resources.UnloadUnusedAssets();
        Plugins.quitVideo();
        MemoryScript.GetInstance().SetLoadPanel(this.loadingPanel);
        MemoryScript.GetInstance().LoadLevel("Main", true, true);
    }

    /// <summary>
    /// Radio callback. It acts only if AUTO is now the selected option, so clicks that leave MANUAL
    /// selected do nothing.
    /// </summary>
    public void OnAutoSwingClick()
    {
        RadioControlScript swingAgainRadio = GameObject.Find("Auto_Manual").GetComponent<RadioControlScript>();
        if (swingAgainRadio.SelectIndex == (int)swingAgainMode.AUTO)
        {
            NGUIDebug.Log("YOU CLICK AUTO CLICK !!", Color.white);
            this.swingAgainBtn.SetActiveRecursively(false);
            this.titleSprite.SetActive(true);
            MemoryScript.GetInstance().isManualSwingAgain = false;
            Plugins.setLocUserBAutoSwingAgain(bAutoSwingAgain: true);

            // Auto mode needs no button, so the address action starts right away.
            Plugins.addressAction();//make the arduino start read automatically
        }
    }

    /// <summary>
    /// Acts only when MANUAL is selected. The swing-again button appears only while connected,
    /// matching SetScreenWithBTState.
    /// </summary>
    public void OnManualSwingClick()
    {
        RadioControlScript swingAgainRadio = GameObject.Find("Auto_Manual").GetComponent<RadioControlScript>();
        if (swingAgainRadio.SelectIndex == (int)swingAgainMode.MANUAL)
        {
            NGUIDebug.Log("YOU CLICK MANUAL CLICK !!", Color.white);
            if (this.isConnectBT == true)
            {
                this.swingAgainBtn.SetActiveRecursively(true);
                this.titleSprite.SetActive(false);
            }
            MemoryScript.GetInstance().isManualSwingAgain = true;
            Plugins.setLocUserBAutoSwingAgain(bAutoSwingAgain: false);
            //change the appstate to idle
            MemoryScript.GetInstance().clearState(bRestart: false);
        }
    }

    /// <summary>
    /// Acts only when ON is selected. It updates the in-memory flag and the native flag, and saves
    /// the setting.
    /// </summary>
    public void OnOpenVoiceClick()
    {
        RadioControlScript audioRadio = GameObject.Find("On_Mute").GetComponent<RadioControlScript>();
        if (audioRadio.SelectIndex == (int)soundMode.ON)
        {
            NGUIDebug.Log("YOU CLICK OPEN VICE !!", Color.white);
            MemoryScript.GetInstance().IsPlayAudio = true;
            Plugins.setLocUserBPlayAudio(bPlayAudio: true);
            MemoryScript.GetInstance().M_SaveUserIsPlayAudio("On");//save audio's user config
        }
    }

    /// <summary>
    /// Mirror of OnOpenVoiceClick: records "Mute" in the same three places.
    /// </summary>
    public void OnMuteClick()
    {
        RadioControlScript audioRadio = GameObject.Find("On_Mute").GetComponent<RadioControlScript>();
        if (audioRadio.SelectIndex == (int)soundMode.MUTE)
        {
            NGUIDebug.Log("YOU CLICK MUTE VICE !!", Color.white);
            MemoryScript.GetInstance().IsPlayAudio = false;
            Plugins.setLocUserBPlayAudio(bPlayAudio: false);
            MemoryScript.GetInstance().M_SaveUserIsPlayAudio("Mute");
        }
    }

    /// <summary>
    /// Clears the state without restart and opens club selection.
    /// </summary>
    public void OnBackToChangeClub()
    {
        NGUIDebug.Log("You click change club", Color.white);
        Resources.UnloadUnusedAssets();
        MemoryScript.GetInstance().clearState(false);
        Plugins.quitVideo();
        MemoryScript.GetInstance().SetLoadPanel(this.loadingPanel);
        MemoryScript.GetInstance().LoadLevel("NewChooseClub", true, true);
    }
    
    /// <summary>
    /// Clears the state with restart, moves to BEARING, and loads "Calibration" to recalibrate.
    /// </summary>
    public void OnBackToCalibrate()
    {
        NGUIDebug.Log("You click calibration", Color.white);
        Resources.UnloadUnusedAssets();
        MemoryScript.GetInstance().clearState(true);
        MemoryScript.GetInstance().setLocalState(MemoryScript.AppState.BEARING);
        Plugins.quitVideo();
        MemoryScript.GetInstance().SetLoadPanel(this.loadingPanel);
        MemoryScript.GetInstance().LoadLevel("Calibration", true, true);
    }

    /// <summary>
    /// Option 0 of "3DMode_Dashboard" stores "DASHBOARD" as the result view mode.
    /// </summary>
    public void OnRadioDashboardClick()
    {
        RadioControlScript audioRadio = GameObject.Find("3DMode_Dashboard").GetComponent<RadioControlScript>();
        if (audioRadio.SelectIndex == 0)
        {
            NGUIDebug.Log("CLICK DASHBOARD!!", Color.white);
            MemoryScript.GetInstance().SetSwingResultViewMode("DASHBOARD");
        }
    }

    /// <summary>
    /// Option 1 of the same radio stores "3DMODE".
    /// </summary>
    public void OnRadio3DModeClick()
    {
        RadioControlScript audioRadio = GameObject.Find("3DMode_Dashboard").GetComponent<RadioControlScript>();
        if (audioRadio.SelectIndex == 1)
        {
            NGUIDebug.Log("CLICK 3DMODE!!", Color.white);
            MemoryScript.GetInstance().SetSwingResultViewMode("3DMODE");
        }
    }

    /// <summary>
    /// Selects the radio option for the stored view mode. An empty stored value counts as
    /// "DASHBOARD". Any other unknown value leaves the radio as it is.
    /// </summary>
    public void InitDashBoardMode()
    {
        string vs_localMode = "DASHBOARD";
        vs_localMode = MemoryScript.GetInstance().GetSwingResultViewMode();
        RadioControlScript audioRadio = GameObject.Find("3DMode_Dashboard").GetComponent<RadioControlScript>();
        if (vs_localMode == String.Empty)
        {
            vs_localMode = "DASHBOARD";
        }

        if (vs_localMode == "3DMODE")
        {
            audioRadio.SelectIndex = 1;
        }
        if (vs_localMode == "DASHBOARD")
        {
            audioRadio.SelectIndex = 0;
        }
    }

    /// <summary>
    /// Closes an open menu when something else is clicked. It tweens to the fixed position (-300,
    /// 0, 0) rather than BackUpMenuPos.
    /// </summary>
    public void OnMenuOtherClick(GameObject vobject)
    {
        if (isMenuOpen)
        {
            TweenPosition.Begin(MemuObject, 0.2f, new Vector3(-300, 0, 0));
            isMenuOpen = (isMenuOpen) ? false : true;
            ShowMenuSprite(this.isMenuOpen);
        }
    }

    /// <summary>
    /// Starts with the menu sprite's collider off, matching the closed menu.
    /// </summary>
    public void InitMenuSprite()
    {
        this.MenuSprite.GetComponent<BoxCollider>().enabled = false;//hide it
    }

    public void ShowMenuSprite(bool bOpen)
    {
        this.MenuSprite.GetComponent<BoxCollider>().enabled = bOpen;
    }

    /// <summary>
    /// Play/pause toggle. In challenge mode the master curves toggle on their own flag. The user
    /// curve's flag decides the button sprites and whether the native video plays or pauses.
    /// </summary>
    public void stopOrPlaySwing()
    {
        UIImageButton cursor = this.playSignObj.GetComponent<UIImageButton>();
        Curve userSwingCurve = (Curve)userSwingLine.GetComponent(typeof(Curve));
        Curve userHandCurve = (Curve)userHandSwingLine.GetComponent(typeof(Curve));
        Curve masterSwingCurve = (Curve)masterSwingLine.GetComponent(typeof(Curve));
        Curve masterHandCurve = (Curve)masterHandSwingLine.GetComponent(typeof(Curve));

        if (MemoryScript.GetInstance().isChallenge)
        {
            if (masterSwingCurve.isAnimation)
            {
                masterSwingCurve.isAnimation = false;
                masterHandCurve.isAnimation = false;
            }
            else
            {
                masterSwingCurve.isAnimation = true;
                masterHandCurve.isAnimation = true;

                // Restarting near the end: if within 33 vertices of the total, playback restarts
                // from vertex 0.
                if (masterSwingCurve.targetStartCount >= masterSwingCurve.getVertexsTotalCount() - 33)
                {
                    masterSwingCurve.targetStartCount = 0;
                    masterHandCurve.targetStartCount = 0;
                }
            }
        }

        //Curve
        if (userSwingCurve.isAnimation == false)
        {
            cursor.normalSprite = "pause";
            cursor.hoverSprite = "pause";
            cursor.pressedSprite = "pause_press";

            // set as animation mode
            userSwingCurve.isAnimation = true;
            userHandCurve.isAnimation = true;

            //reset the start swing count
            if (userSwingCurve.targetStartCount >= userSwingCurve.getVertexsTotalCount() - 33)
            {
                userSwingCurve.targetStartCount = 0;
                userHandCurve.targetStartCount = 0;
            }
            Plugins.playVideo();
        }
        else
        { 
            //change button as play style
            cursor.normalSprite = "play_normal";
            cursor.hoverSprite = "play_normal";
            cursor.pressedSprite = "play_press";

            //set as steady mode
            userSwingCurve.isAnimation = false;
            userHandCurve.isAnimation = false;

            Plugins.pauseVideo();//pause the video full
        }
        cursor.refresh();
    }



    /// <summary>
    /// Steps the native video forward, stops all curve animation, and moves every shown curve 33
    /// vertices ahead, the same step the rewind rule above uses.
    /// </summary>
    public void nextFrameSwingHandle()
    {
        Plugins.FFVideo();
        //foward one more frame
        this.stopSwing();

        Curve userSwingCurve = (Curve)userSwingLine.GetComponent(typeof(Curve));
        Curve userHandCurve = (Curve)userHandSwingLine.GetComponent(typeof(Curve));
        userSwingCurve.targetStartCount += 33;
        userHandCurve.targetStartCount += 33;
        if (MemoryScript.GetInstance().isChallenge)
        {
            Curve masterSwingCurve = (Curve)masterSwingLine.GetComponent(typeof(Curve));
            masterSwingCurve.targetStartCount += 33;
            Curve masterHandCurve = (Curve)masterHandSwingLine.GetComponent(typeof(Curve));
            masterHandCurve.targetStartCount += 33;
        }

    }

    /// <summary>
    /// Mirror of nextFrameSwingHandle: rewinds the video and moves each shown curve back 33
    /// vertices.
    /// </summary>
    public void prevFrameSwingHandle()
    {
        //back one frame
        Plugins.REWVideo();
        this.stopSwing();
        Curve userSwingCurve = (Curve)userSwingLine.GetComponent(typeof(Curve));
        Curve userHandCurve = (Curve)userHandSwingLine.GetComponent(typeof(Curve));
        userSwingCurve.targetStartCount -= 33;
        userHandCurve.targetStartCount -= 33;

        if (MemoryScript.GetInstance().isChallenge)
        {
            Curve masterSwingCurve = (Curve)masterSwingLine.GetComponent(typeof(Curve));
            masterSwingCurve.targetStartCount -= 33;
            Curve masterHandCurve = (Curve)masterHandSwingLine.GetComponent(typeof(Curve));
            masterHandCurve.targetStartCount -= 33;
        }
    }

    //Just prepare for the video arrow button Event
    public void stopSwing()
    {
        UIImageButton cursor = this.playSignObj.GetComponent<UIImageButton>();
        if (MemoryScript.GetInstance().isChallenge)
        {
            Curve masterSwingCurve = (Curve)masterSwingLine.GetComponent(typeof(Curve));
            masterSwingCurve.isAnimation = false;
            Curve masterHandCurve = (Curve)masterHandSwingLine.GetComponent(typeof(Curve));
            masterHandCurve.isAnimation = false;
        }

        Curve userSwingCurve = (Curve)userSwingLine.GetComponent(typeof(Curve));
        userSwingCurve.isAnimation = false;
        Curve userHandCurve = (Curve)userHandSwingLine.GetComponent(typeof(Curve));
        userHandCurve.isAnimation = false;

        if (userSwingCurve.isAnimation == true)
        {
            cursor.normalSprite = "pause";
            cursor.hoverSprite = "pause";
            cursor.pressedSprite = "pause_press";
        }
        else
        {
            cursor.normalSprite = "play_normal";
            cursor.hoverSprite = "play_normal";
            cursor.pressedSprite = "play_press";
        }
        cursor.refresh();
    }

    /// <summary>
    /// Tilts the swing lines about x by 90 plus the address lie in degrees. For example, a lie of
    /// 1.0 rad gives about 147.30. The master line is set only in challenge mode.
    /// </summary>
    private void SetSwingLineRotation()
    {
        double masterAngle = 90 + MemoryScript.masterSwingRecord.addrLie * 180 / 3.141592653589793;
        double userAngle = 90 + MemoryScript.locSwingRecord.addrLie * 180 / 3.141592653589793;

        if (MemoryScript.GetInstance().isChallenge)
        {
            Vector3 vec = this.masterSwingLine.transform.localEulerAngles;
            vec.x = (float)masterAngle;
            vec.y = 0;
            vec.z = 0;
            this.masterSwingLine.transform.localEulerAngles = vec;
        }

        Vector3 uvec = this.userSwingLine.transform.localEulerAngles;
        uvec.x = (float)userAngle;
        uvec.y = 0;
        uvec.z = 0;
        this.userSwingLine.transform.localEulerAngles = uvec;
    }

    //Init the label widgets
    public void InitUIlabel()
    {
        XMLTool.ReadXMLData(ref this.Label_ChangeClubLabel, "Swing_OK_Line", "ChangeClubLabel", "Label_ChangeClubLabel", true);
        XMLTool.ReadXMLData(ref this.Label_CalibrateLabel, "Swing_OK_Line", "CalibrateLabel", "Label_CalibrateLabel", true);
        XMLTool.ReadXMLData(ref this.Label_DefaultScreen, "Swing_OK_Line", "DefaultScreen", "Label_DefaultScreen", true);
        XMLTool.ReadXMLData(ref this.Label_SwingAgainLabel, "Swing_OK_Line", "SwingAgainLabel", "Label_SwingAgainLabel", true);
        XMLTool.ReadXMLData(ref this.Label_AudioAssistLabel, "Swing_OK_Line", "AudioAssistLabel", "Label_AudioAssistLabel", true);

        //Hint label in swing line
        XMLTool.ReadXMLData(ref this.Label_UserLineAnchor_Back90, "Swing_OK_Line", "HintLabel", "Label_UserBack90Label", true);
        XMLTool.ReadXMLData(ref this.Label_UserLineAnchor_TopofBack, "Swing_OK_Line", "HintLabel", "Label_UserTopBackLabel", true);
        XMLTool.ReadXMLData(ref this.Label_UserLineAnchor_Down90, "Swing_OK_Line", "HintLabel", "Label_UserDown90Label", true);
        XMLTool.ReadXMLData(ref this.Label_UserLineAnchor_Impact, "Swing_OK_Line", "HintLabel", "Label_UserImpactLabel", true);

        XMLTool.ReadXMLData(ref this.Label_MasterLineAnchor_Back90, "Swing_OK_Line", "HintLabel", "Label_MasterBack90Label", true);
        XMLTool.ReadXMLData(ref this.Label_MasterLineAnchor_TopofBack, "Swing_OK_Line", "HintLabel", "Label_MasterTopBackLabel", true);
        XMLTool.ReadXMLData(ref this.Label_MasterLineAnchor_Down90, "Swing_OK_Line", "HintLabel", "Label_MasterDown90Label", true);
        XMLTool.ReadXMLData(ref this.Label_MasterLineAnchor_Impact, "Swing_OK_Line", "HintLabel", "Label_MasterImpactLabel", true);
    }

    /// <summary>
    /// Applies text, position, size, line width and line count from XML to the five menu labels,
    /// each with JPTestFont, one property at a time.
    /// </summary>
    public void testUILabelFunction()
    {
        XMLTool.ReadText(ref this.Label_ChangeClubLabel, "Swing_OK_Line", "ChangeClubLabel", "Label_ChangeClubLabel");
        this.Label_ChangeClubLabel.font = JPTestFont;
        XMLTool.ReadPostion(ref this.Label_ChangeClubLabel, "Swing_OK_Line", "ChangeClubLabel", "Label_ChangeClubLabel");
        XMLTool.ReadSize(ref this.Label_ChangeClubLabel, "Swing_OK_Line", "ChangeClubLabel", "Label_ChangeClubLabel");
        XMLTool.ReadLineWidth(ref this.Label_ChangeClubLabel, "Swing_OK_Line", "ChangeClubLabel", "Label_ChangeClubLabel");
        XMLTool.ReadLineCount(ref this.Label_ChangeClubLabel, "Swing_OK_Line", "ChangeClubLabel", "Label_ChangeClubLabel");


        XMLTool.ReadText(ref this.Label_CalibrateLabel, "Swing_OK_Line", "CalibrateLabel", "Label_CalibrateLabel");
        this.Label_CalibrateLabel.font = JPTestFont;
        XMLTool.ReadPostion(ref this.Label_CalibrateLabel, "Swing_OK_Line", "CalibrateLabel", "Label_CalibrateLabel");
        XMLTool.ReadSize(ref this.Label_CalibrateLabel, "Swing_OK_Line", "CalibrateLabel", "Label_CalibrateLabel");
        XMLTool.ReadLineWidth(ref this.Label_CalibrateLabel, "Swing_OK_Line", "CalibrateLabel", "Label_CalibrateLabel");
        XMLTool.ReadLineCount(ref this.Label_CalibrateLabel, "Swing_OK_Line", "CalibrateLabel", "Label_CalibrateLabel");

        XMLTool.ReadText(ref this.Label_DefaultScreen, "Swing_OK_Line", "DefaultScreen", "Label_DefaultScreen");
        this.Label_DefaultScreen.font = JPTestFont;
        XMLTool.ReadPostion(ref this.Label_DefaultScreen, "Swing_OK_Line", "DefaultScreen", "Label_DefaultScreen");
        XMLTool.ReadSize(ref this.Label_DefaultScreen, "Swing_OK_Line", "DefaultScreen", "Label_DefaultScreen");
        XMLTool.ReadLineWidth(ref this.Label_DefaultScreen, "Swing_OK_Line", "DefaultScreen", "Label_DefaultScreen");
        XMLTool.ReadLineCount(ref this.Label_DefaultScreen, "Swing_OK_Line", "DefaultScreen", "Label_DefaultScreen");

        XMLTool.ReadText(ref this.Label_SwingAgainLabel, "Swing_OK_Line", "SwingAgainLabel", "Label_SwingAgainLabel");
        this.Label_SwingAgainLabel.font = JPTestFont;
        XMLTool.ReadPostion(ref this.Label_SwingAgainLabel, "Swing_OK_Line", "SwingAgainLabel", "Label_SwingAgainLabel");
        XMLTool.ReadSize(ref this.Label_SwingAgainLabel, "Swing_OK_Line", "SwingAgainLabel", "Label_SwingAgainLabel");
        XMLTool.ReadLineWidth(ref this.Label_SwingAgainLabel, "Swing_OK_Line", "SwingAgainLabel", "Label_SwingAgainLabel");
        XMLTool.ReadLineCount(ref this.Label_SwingAgainLabel, "Swing_OK_Line", "SwingAgainLabel", "Label_SwingAgainLabel");


        XMLTool.ReadText(ref this.Label_AudioAssistLabel, "Swing_OK_Line", "AudioAssistLabel", "Label_AudioAssistLabel");
        this.Label_AudioAssistLabel.font = JPTestFont;
        XMLTool.ReadPostion(ref this.Label_AudioAssistLabel, "Swing_OK_Line", "AudioAssistLabel", "Label_AudioAssistLabel");
        XMLTool.ReadSize(ref this.Label_AudioAssistLabel, "Swing_OK_Line", "AudioAssistLabel", "Label_AudioAssistLabel");
        XMLTool.ReadLineWidth(ref this.Label_AudioAssistLabel, "Swing_OK_Line", "AudioAssistLabel", "Label_AudioAssistLabel");
        XMLTool.ReadLineCount(ref this.Label_AudioAssistLabel, "Swing_OK_Line", "AudioAssistLabel", "Label_AudioAssistLabel");
    }

    /// <summary>
    /// Toggles anchor labels on both lines together. If either maker shows labels, both are hidden
    /// and the button sprite becomes "show". Otherwise both are shown and the sprite becomes
    /// "hide".
    /// </summary>
    public void ShowOrHideAnchorsLabelInLine(GameObject targetObj)
    {
        if (targetObj == null)
        {
            print("Error:Don't get object trigger event");
            return;
        }

        if (this.UserSwingLineAnchorMaker == null 
            || this.MasterSwingLineAnchorMaker == null)
        {
            print("Error:Can't find user or master anchor maker");
            return;
        }

        UISprite btnSprite = targetObj.GetComponent<UISprite>();

        if (this.UserSwingLineAnchorMaker.bShowLabelsOnPlay 
            || this.MasterSwingLineAnchorMaker.bShowLabelsOnPlay)
        {
            this.UserSwingLineAnchorMaker.bShowLabelsOnPlay = false;
            this.MasterSwingLineAnchorMaker.bShowLabelsOnPlay = false;
            btnSprite.spriteName = "show";
        }
        else
        {
            this.UserSwingLineAnchorMaker.bShowLabelsOnPlay = true;
            this.MasterSwingLineAnchorMaker.bShowLabelsOnPlay = true;
            btnSprite.spriteName = "hide";
        }

    }


    /**
     * Buttons Managements
     */

    public void onClickSetToBest(GameObject targetObject)
    {
        UIImageButton targetBtn = targetObject.GetComponent<UIImageButton>();
        if (targetBtn)
        {
            if ("save_as_best_normal".Equals(targetBtn.normalSprite))
            {
                if (Plugins.checkTargetClubAlreadyInMasters())
                {
                    this.ShowDeleteDialog();
                    return;
                }
                else
                {
                    // Saves the swing as best, shows the best sprite, and disables the collider so
                    // the button cannot be pressed again.
                    Plugins.setCurrentSwingToBest();
                    targetBtn.normalSprite = "best_swing";
                    targetBtn.hoverSprite = "best_swing";
                    targetBtn.pressedSprite = "best_swing";
                    targetObject.gameObject.GetComponent<BoxCollider>().enabled = false;//disable box collider
                }

            }
            else
            {
            }
            targetBtn.refresh();
        }
    }
    /// <summary>
    /// The current sprite tells which state the button is in. "video_hide_normal" means the video
    /// is showing, so a click hides it and switches the sprites to the show set, and the other way
    /// round.
    /// </summary>
    public void onClickHideOrShowVideo(GameObject targetObject)
    {
        UIImageButton targetBtn = targetObject.GetComponent<UIImageButton>();
        if (targetBtn)
        {
            print("get click hide or show button");
            if ("video_hide_normal".Equals(targetBtn.normalSprite))
            {
                print("real click show button");
                this.hideVideoOperate();
                targetBtn.normalSprite = "video_show_normal";
                targetBtn.hoverSprite = "video_show_normal";
                targetBtn.pressedSprite = "video_show_press";
            }
            else
            {
                print("real click hide button");
                this.showVideoOperate();
                targetBtn.normalSprite = "video_hide_normal";
                targetBtn.hoverSprite = "video_hide_normal";
                targetBtn.pressedSprite = "video_hide_press";
            }
            targetBtn.refresh();
        }
    }
    /// <summary>
    /// Shows the best-swing sprite with the collider disabled when the current swing is already a
    /// master. It logs and returns if the button is unassigned.
    /// </summary>
    private void InitSetBestBtn()
    {
        if (!this.setAsBestBtn)
        {
            print("Unity:Error,don't find set as best button");
            return;
        }
        if (Plugins.checkIsAlreadyInMasters())
        {
            this.setAsBestBtn.normalSprite = "best_swing";
            this.setAsBestBtn.hoverSprite = "best_swing";
            this.setAsBestBtn.pressedSprite = "best_swing";
            this.setAsBestBtn.gameObject.GetComponent<BoxCollider>().enabled = false;//disable box collider
        }
        this.setAsBestBtn.refresh();
    }
    /// <summary>
    /// Saves the swing as best without the duplicate check, locks the button like onClickSetToBest
    /// does, and hides the dialog.
    /// </summary>
    public void OnReplaceBestSwing()
    {
        Plugins.setCurrentSwingToBest();
        this.setAsBestBtn.normalSprite = "best_swing";
        this.setAsBestBtn.hoverSprite = "best_swing";
        this.setAsBestBtn.pressedSprite = "best_swing";
        this.setAsBestBtn.gameObject.GetComponent<BoxCollider>().enabled = false;//disable box collider
        this.setAsBestBtn.refresh();
        DeleteDialogObject.SetActiveRecursively(false);
    }

    /// <summary>
    /// Puts the dialog in MODEL_1 and fills its content from the "Swing_Analysis" XML before
    /// InitDialog runs.
    /// </summary>
    public void ShowDeleteDialog()
    {
        DeleteDialogManagement dialogMgt = DeleteDialogObject.GetComponent<DeleteDialogManagement>();
        dialogMgt.curState = DeleteDialogManagement.CurDialogState.MODEL_1;
        //Do something to let user confirm the swing again
        XMLTool.ReadXMLData(ref dialogMgt.label_content, "Swing_Analysis", "content", "label_content", true);
        dialogMgt.InitDialog();
    }

    /// <summary>
    /// Putters get no anchor markers on either line and no swing flight buttons.
    /// </summary>
    private void initWithPutterMode()
    {
        Transform masterAnchorObj = this.masterSwingLine.transform.FindChild("AnchorsInLine");
        if (masterAnchorObj)
        {
            masterAnchorObj.gameObject.SetActive(false);
        }
        Transform userAnchorObj = this.userSwingLine.transform.FindChild("AnchorsInLine");
        if (userAnchorObj)
        {
            userAnchorObj.gameObject.SetActive(false);
        }
        //Hide Swing Flight
        this.swingFlightBtnObjs.SetActive(false);
    }

    //Add  move the screen in the whole screen
    private void moveCameraPosition()
    {
        this.golfBallObj.transform.localPosition = new Vector3(22, 15.022f, 0);
        for (int i = 0; i < this.golfBallObj.transform.childCount; i++)
        {
            Vector3 cObj = this.golfBallObj.transform.GetChild(i).localPosition;
            cObj.x = -22;
            this.golfBallObj.transform.GetChild(i).localPosition = cObj;
        }
    }


    private void resetCameraPosition()
    {
        this.golfBallObj.transform.localPosition = new Vector3(0, 15.022f, 0);
        for (int i = 0; i < this.golfBallObj.transform.childCount; i++)
        {
            Vector3 cObj = this.golfBallObj.transform.GetChild(i).localPosition;
            cObj.x = 0;
            this.golfBallObj.transform.GetChild(i).localPosition = cObj;
        }
    }


    //Video show operate
    private void showVideoOperate()
    {
        Plugins.showVideo();
        this.leftObjects.SetActive(false);
        //move the icons
        //update the video show icon
        BoxCollider boxColli = this.hideOrShowVideoBtn.GetComponent<BoxCollider>();
        if (boxColli)
        {
            boxColli.enabled = false;
        }
        Vector3 localPos = this.hideOrShowVideoBtn.transform.localPosition;
        TweenPosition tp = this.hideOrShowVideoBtn.GetComponent<TweenPosition>();
        tp.from = localPos;
        // The rise depends on mode and club: 370 for challenge, 340 for challenge putter, 270 for
        // expert, 240 for expert putter. hideVideoOperate subtracts the same amount, so the two
        // must alternate to keep the button in place.
        localPos.y += this.bChallenge ? (this.isPutter ? 340 : 370) : (this.isPutter ? 240 : 270);
        tp.to = localPos;
        tp.enabled = true;
        tp.Reset();

        //Set bottom Icons to show video mode
        this.swingFlightBtnObjs.SetActive(false);

        this.moveCameraPosition();
        //Stop all curve
        this.userSwingLineCurve.targetStartCount = 0;
        this.userSwingLineCurve.isAnimation = false;
        this.userHandSwingLineCurve.targetStartCount = 0;
        this.userHandSwingLineCurve.isAnimation = false;

        this.masterSwingLineCurve.targetStartCount = 0;
        this.masterSwingLineCurve.isAnimation = false;
        this.masterHandSwingLineCurve.targetStartCount = 0;
        this.masterHandSwingLineCurve.isAnimation = false;
    }

    /// <summary>
    /// Reverses showVideoOperate: hides the video, restores the left widgets, and tweens the button
    /// back down by the same offset.
    /// </summary>
    private void hideVideoOperate()
    {
        Plugins.hideVideo();
        this.leftObjects.SetActive(true);
        BoxCollider boxColli = this.hideOrShowVideoBtn.GetComponent<BoxCollider>();
        if (boxColli)
        {
            boxColli.enabled = false;
        }
        Vector3 localPos = this.hideOrShowVideoBtn.transform.localPosition;
        TweenPosition tp = this.hideOrShowVideoBtn.GetComponent<TweenPosition>();
        tp.from = localPos;
        localPos.y -= this.bChallenge ? (this.isPutter ? 340 : 370) : (this.isPutter ? 240 : 270);//modify with different club
        tp.to = localPos;
        tp.enabled = true;
        tp.Reset();

        // Swing flight buttons come back only for non-putters, matching initWithPutterMode.
        if (!this.isPutter)
        {
            this.swingFlightBtnObjs.SetActive(true);
        }

        this.resetCameraPosition();

        // If the play button shows pause, the user was playing, so all four curves resume
        // animating.
        UIImageButton cursor = this.playSignObj.GetComponent<UIImageButton>();
        if (!"play_normal".Equals(cursor.normalSprite))
        {
            //Double Check Curve In reEnter
            this.userSwingLineCurve.isAnimation = true;//to play
            this.userHandSwingLineCurve.isAnimation = true;

            //Double Check Curve In reEnter
            this.masterSwingLineCurve.isAnimation = true;
            this.masterHandSwingLineCurve.isAnimation = true;
        }

    }

    /// <summary>
    /// Callback of TPScript 
    /// </summary>
    public void onCompleteTP()
    {
        print("Video control moving finished!");
        BoxCollider boxColli = this.hideOrShowVideoBtn.GetComponent<BoxCollider>();
        if (boxColli)
        {
            boxColli.enabled = true;
        }
    }

    /// <summary>
    /// Shows the content shadow and closes the menu if it is open. Null is passed because
    /// OnMenuOtherClick ignores its argument.
    /// </summary>
    public void showCollideShadow()
    {
        this.contentShadow.SetActive(true);
        this.OnMenuOtherClick(null);
        print("Show contentShadow");
    }

    public void hideColliderShadow()
    {
        this.contentShadow.SetActive(false);
        print("Hide contentShadow");
    }

    /// <summary>
    /// method to send the slide offset numberinto curve
    /// </summary>
    public void updateCurveWithVideo(float ratio)
    {
        int uCurveOffset = (int)((MemoryScript.locSwingRecord.impRec - MemoryScript.locSwingRecord.sosRec) * ratio);
        this.userSwingLineCurve.targetStartCount = uCurveOffset;
        this.userHandSwingLineCurve.targetStartCount = uCurveOffset;
        if (bChallenge)
        {
            uCurveOffset = (int)((MemoryScript.masterSwingRecord.impRec - MemoryScript.masterSwingRecord.sosRec) * ratio);
            this.masterSwingLineCurve.targetStartCount = uCurveOffset;
            this.masterHandSwingLineCurve.targetStartCount = uCurveOffset;
        }
    }

}
