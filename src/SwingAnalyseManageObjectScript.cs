/*
 * Builds the swing-result screen and handles its buttons. Start swaps sprite atlases for the saved
 * language and reads the user's swing record from MemoryScript, plus the master record in
 * challenge mode. It then fills the labels and bar widths, plots the recent carry points with a
 * spread circle, and sets up the menu and buttons according to the previous scene. Awake must run
 * before Start, because bChallenge, read in Awake, picks the expert or challenge layout. Update
 * polls the Bluetooth connection every 10 frames and switches the screen only after the change
 * persists. Click handlers write settings through MemoryScript and Plugins, and each scene load
 * hands the loading panel to MemoryScript before asking for the new level.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Start and Update use most of the inspector references directly, so each one the setup touches
/// must be assigned in the scene before it loads.
/// </summary>
public class SwingAnalyseManageObjectScript : MonoBehaviour
{
    /// <summary>
    /// Copied from MemoryScript in Awake and fixed for the scene's lifetime. It chooses between the
    /// expert and challenge setup and also gates the master legend, the master flight lines and the
    /// carry-panel line width; initMenuContent reads MemoryScript.isChallenge directly instead.
    /// </summary>
    private bool bChallenge;
    public GameObject rootPanel;
    private static Dictionary<string, int> cl;
    /// <summary>
    /// How far right of TopLeftObject the menu slides when it opens; OnClickMenu sets it to 800
    /// before every open.
    /// </summary>
    private float fModifySize;
    public MeshRenderer backgroundRenderer;
    public GameObject backButton;
    public GameObject backSwingProcessObj;
    public GameObject BatteryObject;
    public GameObject carryCircleObject;
    public GameObject carryDistancePoints;
    public GameObject carryStatisticsPanel;
    public GameObject changeClubBoxcollide;
    public GameObject ClubSpeedLegends;
    public GameObject ClubSpeedObjs;
    public GameObject calibrateBoxcollide;
    private GameObject _CurrentLanguageObject;
    public GameObject defaultScreenObject;
    public GameObject deviationUnitObj;
    public GameObject deviationValueObj;
    public GameObject distanceAvgValueLabel;
    public GameObject distanceUnitObj;
    public GameObject distanceValueObj;
    public GameObject DeleteDialogObject;
    public UILabel curClubNameLabel;
    public GameObject downSwingProcessObj;
    public GameObject evaluatePanel;
    public GameObject expertInfoLabelObj;
    public GameObject expertModeInfoPanel;
    public GameObject expertTempoAnalyse;
    public UnityEngine.Material frontViewBackgroundMaterial;
    public UISprite frontViewButtonSprite;
    /// <summary>
    /// Maps a score threshold (fraction of 1.0) to a placeholder level word. Start builds it before
    /// SetChallengeModeDataAndScreen runs. Entries are added in ascending order, and the lookup
    /// takes the first enumerated key that is not below the score.
    /// </summary>
    private Dictionary<float, string> levelDic;
    public GameObject HeaderObjects;
    public GameObject loadingPanel;
    public GameObject lineObjects;
    public GameObject markCarryDistancePoints;
    public GameObject masterBallPanel;
    public GameObject masterBallPathLine;
    public GameObject masterBallPathLineShadow;
    public GameObject masterDeviationUnitObj;
    public GameObject masterDeviationValueObj;
    public GameObject masterDistanceUnitObj;
    public GameObject masterDistanceValueObj;
    public GameObject masterProcessBar;
    public GameObject speedUnitObj;
    public GameObject masterSpeedUnitObj;
    public GameObject masterSpeedVObject;
    /// <summary>
    /// True while the slide-out menu is open; OnClickMenu and OnMenuOtherClick flip it, and it
    /// drives the MenuSprite collider through ShowMenuSprite.
    /// </summary>
    private bool isMenuOpen;
    public GameObject menuButton;
    public GameObject MenuObject;
    public GameObject MenuSprite;
    public UILabel Label_BackSpin;
    public UILabel Label_ChangeClubLabel;
    public UILabel Label_CalibrateLabel;
    public UILabel Label_DefaultScreen;
    public UILabel Label_SwingAgainLabel;
    public UILabel Label_AudioAssistLabel;
    public UILabel Label_SwingLevel;
    public UILabel Label_ExpertInfoLabel;
    public UILabel Label_TextBackSwing;
    public UILabel Label_TextDownSwing;
    public UILabel Label_ClubHeadSpeed;
    public UILabel Label_SideSpin;
    public UILabel Label_DistanceAvgTitleLabel;
    public UILabel Label_RadiusTitleLabel;
    public UILabel Label_CarryDistanceTitleLabel;
    public UILabel Label_DeviationTitleLabel;
    public GameObject masterLegendLabelObj;
    public UnityEngine.Material sideViewBackgroundMaterial;
    public UISprite sideViewButtonSprite;
    /// <summary>
    /// User club speed from the swing record, picked in Start from maxMph or impMph according to
    /// impType and converted to the display unit only when shown.
    /// </summary>
    private float speedValue;
    public UIFont JPTestFont;
    public GameObject spriteLineHObj;
    public UISprite statisticsButtonSprite;
    public GameObject swingAccuracy;
    public GameObject swingAgainBtn;
    public GameObject swingLevelObj;
    public GameObject switchToBallPath;
    public GameObject tweenerTargectObject;
    public GameObject userBallPanel;
    public GameObject userBallPathLine;
    public GameObject userBallPathLineShadow;
    public GameObject userLegendLabelObj;
    public GameObject userProcessBar;
    public GameObject userSpeedVObject;
    public GameObject wholeObjects;
    public GameObject scoreStarsObj;
    public GameObject clubHeadSpeedObj;
    public GameObject accuracyPanelObj;
    public GameObject radiusValueLabel;
    public GameObject modelCameraObj;
    public GameObject statisticsPanelObj;
    /// <summary>
    /// Starts from Plugins.checkConnection in Start. After that, Update changes it only after
    /// repeated polls disagree. SetScreenWithBTState and OnManualSwingClick read it to show or hide
    /// the connection-dependent buttons.
    /// </summary>
    private bool isConnectBT;
    public UIAnchor btSignAnchor;
    public UISprite btSignSprite;
    public UIAnchor clubLegendAnchor;
    public UIAnchor infoDataAnchor;
    public GameObject TopLeftObject;
    /// <summary>
    /// Starting values for the carry fields; Start always overwrites the user pair, but overwrites
    /// the master pair only in challenge mode.
    /// </summary>
    private float userCarryDistance = 131f;
    private float userDeviation = 13f;
    private float masterCarryDistance = 160f;
    private float masterDeviation = 47f;
    /// <summary>
    /// Master club speed, read in Start from the same field kind (maxMph or impMph) as the user
    /// speed, whether or not challenge mode is on.
    /// </summary>
    private float masterSpeedValue;
    public UIRoot cameraRoot;
    public UIRoot statsCameraRoot;
    /// <summary>
    /// Counts consecutive 10-frame polls whose result differs from isConnectBT and is reset by any
    /// agreeing poll. From 0 the flip happens on the seventh differing poll (counter 6 passes the
    /// check), about 70 frames. The counter is then reset and incremented, so it sits at 1 until
    /// the next poll.
    /// </summary>
    private int btStateCounter;
    public UIImageButton setAsBestBtn;

    /// <summary>
    /// Exposes the language prefab that LoadResource4Language loads; the string-path
    /// updateToInternational passes it to InternationalTool for every sprite it visits.
    /// </summary>
    public GameObject CurrentLanguageObject
    {
        get { return _CurrentLanguageObject; }
        set { _CurrentLanguageObject = value; }
    }

    private void Awake()
    {
        // Read in Awake so the flag is already set when Start picks the layout and when
        // SetLegendLabel and SetBallPathLineFeature test it.
        bChallenge = MemoryScript.GetInstance().isChallenge;
    }

    /// <summary>
    /// Expert layout: hides all comparison widgets and shows only the user's distance, deviation,
    /// club speed and back/down swing timing.
    /// </summary>
    private void SetExpertModeDataAndScreen()
    {
        // disable the master info.
        showLegend(false);
        masterDeviationUnitObj.SetActive(false);
        masterDeviationValueObj.SetActive(false);
        accuracyPanelObj.SetActiveRecursively(false);
        evaluatePanel.SetActiveRecursively(false);
        masterBallPanel.SetActiveRecursively(false);
        UILabel _ExpertInfoLabel = expertInfoLabelObj.GetComponent<UILabel>();
        string strDistance = string.Empty;
        string strDeviation = string.Empty;
        // Distance and deviation are shown as absolute values converted to the user's distance
        // unit with one decimal (N1 formatting); the deviation's sign is restored below as an L or
        // R prefix.
        strDistance =
            string.Format("{0:N1}",
                          MemoryScript.GetInstance().getValueToLocUnit((float)Math.Abs(MemoryScript.locSwingRecord.distance),
                                                                       MemoryScript.UnitsType.UNIT_DISTANCE, false));
        strDeviation =
            string.Format("{0:N1}",
                          MemoryScript.GetInstance().getValueToLocUnit((float)Math.Abs(MemoryScript.locSwingRecord.deviation),
                                                                       MemoryScript.UnitsType.UNIT_DISTANCE, false));

        MemoryScript.GetInstance().setUnitLabel(distanceUnitObj, MemoryScript.UnitsType.UNIT_DISTANCE, MemoryScript.Align.LEFT);
        MemoryScript.GetInstance().setUnitLabel(deviationUnitObj, MemoryScript.UnitsType.UNIT_DISTANCE, MemoryScript.Align.LEFT);
        // The suffix is "kmh" only when M_GetUserUnit returns exactly "Metric"; any other value,
        // including an empty string, gives "mph".
        string speedUnit = "Metric".Equals(MemoryScript.GetInstance().M_GetUserUnit()) ? "kmh" : "mph";
        // The absolute speed is converted by the same unit call as the distances; with 95.4 mph in
        // imperial units the label reads "95.4mph ".
        float calSpeedValue = MemoryScript.GetInstance().getValueToLocUnit(Math.Abs(speedValue), MemoryScript.UnitsType.UNIT_SPEED, false);
        _ExpertInfoLabel.text = string.Format("{0:N1}{1} ", calSpeedValue, speedUnit);
        // Phase durations arrive in milliseconds and are turned into seconds; 850 ms becomes 0.85
        // and is displayed as ":0.85s".
        float backSpinMS = MemoryScript.locSwingRecord.backMs / 1000f;
        float downSpinMS = MemoryScript.locSwingRecord.downMs / 1000f;
        // ReadXMLData first loads the localized caption into the label, so the time suffix must be
        // appended afterwards or the load would replace it.
        XMLTool.ReadXMLData(ref Label_TextBackSwing, "Swing_OK_Ball", "TextBackSwing", "Label_TextBackSwing", true);
        string backSwingContent = string.Format(":{0:N2}s", backSpinMS);
        Label_TextBackSwing.text = Label_TextBackSwing.text + backSwingContent;
        XMLTool.ReadXMLData(ref Label_TextDownSwing, "Swing_OK_Ball", "TextDownSwing", "Label_TextDownSwing", true);
        string downSwingContent = string.Format(":{0:N2}s", downSpinMS);
        Label_TextDownSwing.text = Label_TextDownSwing.text + downSwingContent;
        
        // The longer phase gets the full 150-unit bar and the shorter one is scaled to it, with a
        // bar height of 8. Back 0.9 s and down 0.3 s give 150 and 150*0.3/0.9 = 50. Equal times
        // give 150 for both.
        Vector3 changeSpriteSize = new Vector3(0, 8, 1);
        changeSpriteSize.x = (backSpinMS > downSpinMS) ? 150 : (150 * backSpinMS / downSpinMS);
        backSwingProcessObj.transform.localScale = changeSpriteSize;
        changeSpriteSize.x = (downSpinMS < backSpinMS) ? (150 * downSpinMS / backSpinMS) : 150;
        downSwingProcessObj.transform.localScale = changeSpriteSize;
        UILabel _distanceValue = distanceValueObj.GetComponent<UILabel>();
        _distanceValue.text = strDistance;
        UILabel _deviationValue = deviationValueObj.GetComponent<UILabel>();
        // A negative deviation is shown as left, and zero or positive as right; -12.3 becomes
        // "L12.3", 0 becomes "R0.0".
        if (MemoryScript.locSwingRecord.deviation < 0)
        {
            _deviationValue.text = "L" + strDeviation;
        }
        else
        {
            _deviationValue.text = "R" + strDeviation;
        }
        // Both anchors move down by 0.042 of relative height relative to their current offsets, so
        // the shift adds up if this method runs more than once; Start calls it once.
        Vector2 tempAnchorPositionOption = infoDataAnchor.relativeOffset;
        tempAnchorPositionOption.y -= 0.042f;
        infoDataAnchor.relativeOffset = tempAnchorPositionOption;
        Vector2 tempLegendAnchorPositionOption = clubLegendAnchor.relativeOffset;
        tempLegendAnchorPositionOption.y -= 0.042f;
        clubLegendAnchor.relativeOffset = tempLegendAnchorPositionOption;
    }
    
    /// <summary>
    /// Loads the language prefab named by the saved "language" preference. It returns early when
    /// the map is null or has no "en" entry. For "de" and "ja" it loads that path from Resources,
    /// and for "en" it clears the object. Any other value, including an empty preference, keeps the
    /// previous object. Start uses MemoryScript's version of this pair rather than this one.
    /// </summary>
    public void LoadResource4Language(Dictionary<string, string> atlasPathGameobjects)
    {
        string language = PlayerPrefs.GetString("language");
        if(atlasPathGameobjects == null 
            || !atlasPathGameobjects.ContainsKey("en"))
        {
            return;
        }
        switch (language)
        {
            case "de":
                _CurrentLanguageObject =
                    (GameObject) Resources.Load(atlasPathGameobjects["de"],
                                                typeof (GameObject));
                break;
            case "ja":
                _CurrentLanguageObject =
                    (GameObject) Resources.Load(atlasPathGameobjects["ja"],
                                                typeof (GameObject));
                break;
            case "en":
                _CurrentLanguageObject = null;
                break;
        }
    }

    /// <summary>
    /// Walks the hierarchy depth-first from targetRoot. A node with a UISprite is handled as a
    /// sprite; otherwise a node with a UIImageButton is handled as a button. Each is passed to
    /// InternationalTool together with the currently loaded language object. Recursion depth equals
    /// the hierarchy depth.
    /// </summary>
    public void   updateToInternational(GameObject targetRoot,Dictionary<string,string> atlasPathGameobjects , string englishAtlasName)
    { 
        InternationalTool _ItTool = new InternationalTool();
        UISprite _UiSprite =targetRoot.transform.GetComponent<UISprite>();
        UIImageButton _UIImageButton = targetRoot.transform.GetComponent<UIImageButton>();
        if(_UiSprite != null)
        {
            _ItTool.toInternationalShow_Test(_UiSprite, typeof(UISprite), atlasPathGameobjects, englishAtlasName,_CurrentLanguageObject);
        }
        else if(_UIImageButton != null)
        {
            _ItTool.toInternationalShow_Test(_UIImageButton, typeof(UIImageButton), atlasPathGameobjects, englishAtlasName, _CurrentLanguageObject);
        }
        for (int i = 0; i < targetRoot.transform.childCount; i++)
        {
            Transform _targetRoot = targetRoot.transform.GetChild(i);
            updateToInternational(_targetRoot.gameObject,atlasPathGameobjects, englishAtlasName);
        }
    }

    /// <summary>
    /// Because German text is so long,
    /// part of the UI position is moved for the German language.
    /// </summary>
    private void i18nDynamicPositionChange()
    {
        string language = PlayerPrefs.GetString("language");
        if ("de".Equals(language))
        {
            // Offsets are added to the current positions, so the shift is applied once from the
            // end of Start, after the other layout steps have set these objects.
            Vector3 temp = switchToBallPath.transform.localPosition;
            temp.x -= 1.5f;
            temp.y += 5f;
            switchToBallPath.transform.localPosition = temp;
            Vector3 temp3 = distanceAvgValueLabel.transform.localPosition;
            temp3.x += 200;
            distanceAvgValueLabel.transform.localPosition = temp3;
        }
    }

    /// <summary>
    /// Challenge layout: shows user and master side by side, comparing speed bars, a score slider,
    /// a localized level word, and both distances and deviations.
    /// </summary>
    private void SetChallengeModeDataAndScreen()
    {
        showLegend(true);
        expertModeInfoPanel.SetActiveRecursively(false);
        expertTempoAnalyse.SetActiveRecursively(false);
        UILabel _masterSpeedVObject = masterSpeedVObject.GetComponent<UILabel>();
        UILabel _userSpeedVobject = userSpeedVObject.GetComponent<UILabel>();
        // Speeds are converted to the display unit and truncated by the int cast before display;
        // 97.8 shows as "97".
        float translateLocUnitUserSpeedValue = MemoryScript.GetInstance().getValueToLocUnit(speedValue,MemoryScript.UnitsType.UNIT_SPEED,false);
        _userSpeedVobject.text = ((int)translateLocUnitUserSpeedValue).ToString();
        float translateLocUnitMasterSpeedValue = MemoryScript.GetInstance().getValueToLocUnit(masterSpeedValue,MemoryScript.UnitsType.UNIT_SPEED,false);
        _masterSpeedVObject.text = ((int) translateLocUnitMasterSpeedValue).ToString();

        MemoryScript.GetInstance().setUnitLabel(speedUnitObj, MemoryScript.UnitsType.UNIT_SPEED, MemoryScript.Align.LEFT);
        MemoryScript.GetInstance().setUnitLabel(masterSpeedUnitObj, MemoryScript.UnitsType.UNIT_SPEED,
                                                MemoryScript.Align.LEFT);
        
        // The bars are computed from the displayed, truncated integers parsed back from the
        // labels, so bar lengths match the numbers on screen.
        int _userSpeedValue = int.Parse(_userSpeedVobject.text);
        int _masterSpeedValue = int.Parse(_masterSpeedVObject.text);
        // Set user speed horizontal bar size.
        Vector3 changeSpriteV = new Vector3(0, 8, 1);
        changeSpriteV.x = (_userSpeedValue > _masterSpeedValue) ? 500 : (500f * _userSpeedValue / _masterSpeedValue);
        userProcessBar.transform.localScale = changeSpriteV;
        changeSpriteV.x = (_userSpeedValue > _masterSpeedValue) ? (500f * _masterSpeedValue / _userSpeedValue) : 500;
        masterProcessBar.transform.localScale = changeSpriteV;
        // The slider shows the total score as a fraction; a score of 82 gives 0.82 and the
        // accuracy label "82%".
        UISlider _UISlider = scoreStarsObj.GetComponent<UISlider>();
        _UISlider.sliderValue = 1.0f;
        SwingDataTool _SwingDataTool = new SwingDataTool();
        _UISlider.sliderValue = 1.0f * _SwingDataTool.getTotalScore() / 100;
        UILabel _UILabel = swingAccuracy.GetComponent<UILabel>();
        _UILabel.text = string.Format("{0}%",_SwingDataTool.getTotalScore());

        // looking for swing level.
        bool isOverIndex = false;
        foreach (KeyValuePair<float, string> pair in levelDic)
        {
            if(_UISlider.sliderValue <= pair.Key && !isOverIndex)
            {
                UILabel _UILabelSwingLevel = swingLevelObj.GetComponent<UILabel>();
                _UILabelSwingLevel.text = pair.Value;
                float sliderValue = _UISlider.sliderValue;
                 if (sliderValue >= 0.9f && sliderValue <= 1.0f)
                 {
                     XMLTool.ReadXMLData(ref _UILabelSwingLevel, "Swing_OK_Ball", "SwingLevel", "Label_SwingLevel_Excellent", true);
                 } else if (sliderValue >= 0.75f && sliderValue < 0.9f)
                 {
                     XMLTool.ReadXMLData(ref _UILabelSwingLevel, "Swing_OK_Ball", "SwingLevel", "Label_SwingLevel_Good", true);
                 }
                 else if (sliderValue >= 0.5f && sliderValue < 0.75f)
                 {
                     XMLTool.ReadXMLData(ref _UILabelSwingLevel, "Swing_OK_Ball", "SwingLevel", "Label_SwingLevel_Fair", true);
                 }
                 else if (sliderValue < 0.5f)
                 {
                     XMLTool.ReadXMLData(ref _UILabelSwingLevel, "Swing_OK_Ball", "SwingLevel", "Label_SwingLevel_Poor", true);
                 }
                isOverIndex = true;
            }
        }
        
        string strUserDistance = string.Empty,strUserDeviation = string.Empty,strMasterDistance = string.Empty,strMasterDeviation = string.Empty;
        // A carry of zero or less is shown as the plain text "0" instead of a converted number;
        // deviations are always shown as converted absolute values.
        if (MemoryScript.locSwingRecord.distance <=0)
        {
            strUserDistance = "0";
        }
        else
        {
            strUserDistance =string.Format("{0:N1}", MemoryScript.GetInstance().getValueToLocUnit((float)Math.Abs(MemoryScript.locSwingRecord.distance), MemoryScript.UnitsType.UNIT_DISTANCE, false));
        }
        strUserDeviation = string.Format("{0:N1}", MemoryScript.GetInstance().getValueToLocUnit((float)Math.Abs(MemoryScript.locSwingRecord.deviation), MemoryScript.UnitsType.UNIT_DISTANCE, false));
        if (MemoryScript.masterSwingRecord.distance <= 0)
        {
            strMasterDistance = "0";
        }
        else
        {
            strMasterDistance = string.Format("{0:N1}", MemoryScript.GetInstance().getValueToLocUnit((float)Math.Abs(MemoryScript.masterSwingRecord.distance), MemoryScript.UnitsType.UNIT_DISTANCE, false));
        }
        strMasterDeviation = string.Format("{0:N1}", MemoryScript.GetInstance().getValueToLocUnit((float)Math.Abs(MemoryScript.masterSwingRecord.deviation), MemoryScript.UnitsType.UNIT_DISTANCE, false));
        
        // Each unit label is set before the values, so the four value/unit pairs share the user's
        // distance unit.
        MemoryScript.GetInstance().setUnitLabel(distanceUnitObj, MemoryScript.UnitsType.UNIT_DISTANCE, MemoryScript.Align.LEFT);
        MemoryScript.GetInstance().setUnitLabel(masterDistanceUnitObj, MemoryScript.UnitsType.UNIT_DISTANCE, MemoryScript.Align.LEFT);
        MemoryScript.GetInstance().setUnitLabel(deviationUnitObj, MemoryScript.UnitsType.UNIT_DISTANCE, MemoryScript.Align.LEFT);
        MemoryScript.GetInstance().setUnitLabel(masterDeviationUnitObj, MemoryScript.UnitsType.UNIT_DISTANCE, MemoryScript.Align.LEFT);

        UILabel _distanceValueObj = distanceValueObj.GetComponent<UILabel>();
        UILabel _masterDistanceValueObj = masterDistanceValueObj.GetComponent<UILabel>();
        UILabel _deviationValueObj = deviationValueObj.GetComponent<UILabel>();
        UILabel _masterDeviationValueObj = masterDeviationValueObj.GetComponent<UILabel>();
        _distanceValueObj.text = strUserDistance;
        _masterDistanceValueObj.text = strMasterDistance;
        // User and master deviations get the same prefix rule: negative is L, zero or positive is
        // R.
        if (MemoryScript.locSwingRecord.deviation < 0)
        {
            _deviationValueObj.text = "L" + strUserDeviation;
        }
        else
        {
            _deviationValueObj.text = "R" + strUserDeviation;
        }
        if (MemoryScript.masterSwingRecord.deviation < 0)
        {
            _masterDeviationValueObj.text = "L" + strMasterDeviation;
        }
        else
        {
            _masterDeviationValueObj.text = "R" + strMasterDeviation;
        }
    }

    // Use this for initialization
    void Start()
    {
        // The order below matters. Atlases are swapped first. Record values and speeds are read
        // before the mode-specific setup that uses them, and levelDic is built before the
        // challenge setup reads it. The scene lock is released only after the screen is built.
        Resources.UnloadUnusedAssets();
        BatteryObject.SetActiveRecursively(false);
        // Both maps are keyed by language code and must contain "en"; the last argument of each
        // updateToInternational call names the English atlas that the swap replaces.
        Dictionary<string, string> atlasPath = new Dictionary<string, string>();
        atlasPath.Add("en","Atlas/Swing/SwingOK");
        atlasPath.Add("ja", "Japan_Atlas/swingok/SwingOK_Japan");
        atlasPath.Add("de", "German_Atlas/swingok/SwingOK_German");
        Dictionary<string,string> atlasContentPath = new Dictionary<string, string>();
        atlasContentPath.Add("en", "Atlas/Swing/SwingOK_WordContent");
        atlasContentPath.Add("ja", "Japan_Atlas/swingok/SwingOK_WordContent_Japan");
        atlasContentPath.Add("de", "German_Atlas/swingok/SwingOK_WordContent_German");
        // Each LoadResource4Language call comes just before its matching updateToInternational
        // call, so every pass uses the language object loaded for that same atlas set.
        MemoryScript.GetInstance().LoadResource4Language(atlasPath);
        MemoryScript.GetInstance().updateToInternational(rootPanel, atlasPath, "SwingOK");
        MemoryScript.GetInstance().LoadResource4Language(atlasContentPath);
        MemoryScript.GetInstance().updateToInternational(rootPanel, atlasContentPath, "SwingOK_WordContent");
        userCarryDistance = (float)MemoryScript.locSwingRecord.distance;
        if (bChallenge)
        {
            masterCarryDistance = (float)MemoryScript.masterSwingRecord.distance;
        }
        userDeviation = (float)MemoryScript.locSwingRecord.deviation;
        if (bChallenge)
        {
            masterDeviation = (float)MemoryScript.masterSwingRecord.deviation;
        }
        // An impType of 1 takes the max speed for both records; any other value takes the impact
        // speed.
        if (MemoryScript.locSwingRecord.impType == 1)
        {
            speedValue = (float)MemoryScript.locSwingRecord.maxMph;
            masterSpeedValue = (float)MemoryScript.masterSwingRecord.maxMph;
        }
        else
        {
            speedValue = (float)MemoryScript.locSwingRecord.impMph;
            masterSpeedValue = (float)MemoryScript.masterSwingRecord.impMph;
        }
        levelDic = new Dictionary<float, string>();
        levelDic.Add(0.50f, "POOR!");
        levelDic.Add(0.75f, "FAIR!");
        levelDic.Add(0.90f, "GOOD!");
        levelDic.Add(1.00f, "EXCELLENT!");
        if (!bChallenge)
        {
            SetExpertModeDataAndScreen();
        }
        else
        {
            SetChallengeModeDataAndScreen();
        }
        // Unlocks the scene so the two scene-change handlers, which ignore clicks while the state
        // is LOCK, work again after the screen is built.
        MemoryScript.GetInstance().SetCurSceenState(MemoryScript.CurSceenState.UNLOCK);

        // The first Bluetooth state comes straight from the plugin, without debouncing, before the
        // screen-setup calls run.
        isConnectBT = Plugins.checkConnection();
        initScreenWithPreviousLevel();
        InitMenuSprite();
        InitUIlabel();
        GetAndSetStatisticsData();
        SetBallPathLineFeature(true);
        setLittleWidgets();
        setLevelLabelPositionWithLanguage();
        InitSetBestBtn();
        i18nDynamicPositionChange();
    }

    void Update()
    {
        // Runs every frame: it refreshes the battery display, re-applies button visibility for the
        // current connection flag, and shows the battery and Bluetooth icon that match it.
        MemoryScript.GetInstance().updatePowerInfo(BatteryObject);
        SetScreenWithBTState(isConnectBT);
        if (!isConnectBT)
        {
            BatteryObject.SetActive(false);
            btSignSprite.spriteName = "bluetooth-disconnect";
        }
        else
        {
            BatteryObject.SetActive(true);
            btSignSprite.spriteName = "bluetooth-connect";
        }
        // Check the connection every 10 frames and switch the state only after it stays changed.
        if (Time.frameCount % 10 == 0)
        {
            bool bConnected = Plugins.checkConnection();
            if (bConnected != isConnectBT)
            {
                // The flip happens only once the counter has reached 6, and the reset followed by
                // the increment leaves it at 1 afterwards.
                if (btStateCounter >= 6)
                {
                    isConnectBT = bConnected;
                    btStateCounter = 0;
                }
                btStateCounter++;
            }
            else
            {
                btStateCounter = 0;
            }
        }
    }

    private void setLevelLabelPositionWithLanguage()
    {
        string language = PlayerPrefs.GetString("language");
        if ("ja".Equals(language))
        {
            UIAnchor _UIAnchor = swingLevelObj.GetComponent<UIAnchor>();
            _UIAnchor.relativeOffset.Set(0.03f,0.24f);
        }
    }

    /// <summary>
    /// Runs every frame. When connected and the previous scene was "Swing_Now", it enables the
    /// change-club and calibrate colliders and shows Swing Again only in manual mode. When
    /// connected after any other scene it changes nothing. When disconnected it hides all three.
    /// </summary>
    private void SetScreenWithBTState(bool bConnectBT)
    {
        if (bConnectBT)
        {
            if (MemoryScript.GetInstance().GetPreviousLevelName().Equals("Swing_Now"))
            {
                changeClubBoxcollide.SetActive(true);
                calibrateBoxcollide.SetActive(true);
                if (MemoryScript.GetInstance().isManualSwingAgain)
                {
                    swingAgainBtn.SetActiveRecursively(true);
                }
                else
                {
                    swingAgainBtn.SetActiveRecursively(false);
                }
            }
        }
        else
        {
            swingAgainBtn.SetActiveRecursively(false);
            changeClubBoxcollide.SetActive(false);
            calibrateBoxcollide.SetActive(false);
        }
    }

    private void GetAndSetStatisticsData()
    {
        string CarDataTest = "<iTrainer><swingCarryRecords><swingCarryRecord key='0'><carryDistance>90</carryDistance><deviation>0</deviation></swingCarryRecord><swingCarryRecord key='1'><carryDistance>93</carryDistance><deviation>-2</deviation></swingCarryRecord><swingCarryRecord key='2'><carryDistance>110</carryDistance><deviation>50</deviation></swingCarryRecord><swingCarryRecord key='3'><carryDistance>140</carryDistance><deviation>22</deviation></swingCarryRecord><swingCarryRecord key='4'><carryDistance>138</carryDistance><deviation>42</deviation></swingCarryRecord><swingCarryRecord key='5'><carryDistance>150</carryDistance><deviation>25</deviation></swingCarryRecord><swingCarryRecord key='6'><carryDistance>152</carryDistance><deviation>29</deviation></swingCarryRecord><swingCarryRecord key='7'><carryDistance>125</carryDistance><deviation>0</deviation></swingCarryRecord><swingCarryRecord key='8'><carryDistance>134</carryDistance><deviation>0</deviation></swingCarryRecord></swingCarryRecords><distanceStatistics><avg>120</avg><min>50</min><max>250</max></distanceStatistics><deviationStatistics><avg>20.23</avg><min>3</min><max>54</max></deviationStatistics></iTrainer>";
        // The plugin returns recent carry records and statistics as XML. Null or empty data greys
        // out the statistics button and disables its collider, which OnClickCarryStatisticsButton
        // needs to receive clicks.
        CarDataTest = Plugins.getRecentCarryDistanceData();
        if(string.Empty.Equals(CarDataTest) || CarDataTest == null)
        {
            statisticsButtonSprite.spriteName = "button_statistics_grey";
            statisticsButtonSprite.gameObject.collider.enabled = false;
        }
        else
        {
            // The statistics view needs at least two carry records; with fewer, the button is
            // disabled the same way and nothing is plotted.
            ArrayList distanceNode = XMLTool.ReadXmlNode(CarDataTest, "/iTrainer/swingCarryRecords/swingCarryRecord/carryDistance");
            ArrayList deviationNode = XMLTool.ReadXmlNode(CarDataTest, "/iTrainer/swingCarryRecords/swingCarryRecord/deviation");
            if(distanceNode.Count < 2)
            {
                statisticsButtonSprite.spriteName = "button_statistics_grey";
                statisticsButtonSprite.gameObject.collider.enabled = false;
                return;
            }
            string distanceNodeMin = XMLTool.ReadXmlNodeText(CarDataTest, "/iTrainer/distanceStatistics/min");
            string distanceNodeMax = XMLTool.ReadXmlNodeText(CarDataTest, "/iTrainer/distanceStatistics/max");
            string distanceNodeAvg = XMLTool.ReadXmlNodeText(CarDataTest, "/iTrainer/distanceStatistics/avg");
            string deviationNodeMin = XMLTool.ReadXmlNodeText(CarDataTest, "/iTrainer/deviationStatistics/min");
            string deviationNodeMax = XMLTool.ReadXmlNodeText(CarDataTest, "/iTrainer/deviationStatistics/max");
            string deviationNodeAvg = XMLTool.ReadXmlNodeText(CarDataTest, "/iTrainer/deviationStatistics/avg");
            string rayLengthUser = "0";
            string rayLengthMaster = "0";

            // Any exception thrown while plotting is caught and only printed. Causes include
            // non-numeric node text, fewer deviation nodes than distance nodes, or more records
            // than child point objects. Points placed before the failure stay visible.
            try
            {
                List<CarryPoint> carryPointList = new List<CarryPoint>();
                for(int i = 0; i < distanceNode.Count; i++)
                {
                    float temp_x = float.Parse((string) distanceNode[i]);
                    float temp_y = float.Parse((string) deviationNode[i]);

                    // In metric mode both raw values are multiplied by 0.9144 (metres per yard);
                    // 100 becomes 91.44.
                    if ("Metric".Equals(MemoryScript.GetInstance().M_GetUserUnit()))
                    {
                        temp_x *= 0.9144f;
                        temp_y *= 0.9144f;
                    }

                    carryPointList.Add(new CarryPoint(temp_x, temp_y));
                    // Screen position is distance × 2.9 along x and deviation × -2.86 along y, so
                    // positive deviations plot downward. Carry 140 with deviation 22 lands at
                    // (406, -62.92). The i-th child of markCarryDistancePoints and of
                    // carryDistancePoints is used for record i.
                    float x = Mathf.Abs(temp_x * 02.9f);
                    float y = -temp_y * 02.86f;
                    GameObject _pointObject = markCarryDistancePoints.transform.GetChild(i).gameObject;
                    UISprite _UISprite = _pointObject.GetComponent<UISprite>();
                    _UISprite.depth = 2;
                    carryDistancePoints.transform.GetChild(i).gameObject.SetActive(true);
                    carryDistancePoints.transform.GetChild(i).localPosition = new Vector3(x, y, 0f);
                }
                CarryDataAnalyser _CDAnalyser = new CarryDataAnalyser(carryPointList);
                Vector3 radiusCarryCircleObjectToVector = carryCircleObject.transform.localPosition;
                // The circle is shifted from its current position by the centre point scaled with
                // the same factors as the points, so it stays aligned with them.
                radiusCarryCircleObjectToVector.x += 2.9f * (float)CarryDataAnalyser.getCenterPoint(_CDAnalyser.carryDataList).pointX;
                radiusCarryCircleObjectToVector.y += -2.86f * (float)CarryDataAnalyser.getCenterPoint(_CDAnalyser.carryDataList).pointY;
                carryCircleObject.transform.localPosition = radiusCarryCircleObjectToVector;
                // The diameter is radius × 3 × 2 + 18; a radius of 10 gives a scale of 78 on both
                // axes.
                double radiusLength = _CDAnalyser.getRadiusLength5(CarryDataAnalyser.getCenterPoint(_CDAnalyser.carryDataList));
                carryCircleObject.transform.localScale = new Vector3((float)radiusLength * 3f * 2f + 18, (float)radiusLength * 3f * 2f + 18, 1);
                float radiusValue = 20,distanceAvgValue = 20f;
                // The average comes from the XML statistics converted by MemoryScript, not by the
                // 0.9144 factor. The radius label shows radius + 9 without unit conversion, so a
                // radius of 10 reads 19.0.
                distanceAvgValue = MemoryScript.GetInstance().getValueToLocUnit(float.Parse(distanceNodeAvg), MemoryScript.UnitsType.UNIT_DISTANCE, false);
                radiusValue = (float)radiusLength + 9; 
                MemoryScript.GetInstance().setUnitLabel(distanceAvgValueLabel, MemoryScript.UnitsType.UNIT_DISTANCE, MemoryScript.Align.LEFT);
                MemoryScript.GetInstance().setUnitLabel(radiusValueLabel, MemoryScript.UnitsType.UNIT_DISTANCE, MemoryScript.Align.LEFT);

                UILabel _distanceValueLabel = distanceAvgValueLabel.GetComponent<UILabel>();
                // The number is placed in front of the text that setUnitLabel left on the label,
                // and negative values are clamped to 0.
                _distanceValueLabel.text = string.Format("{0:N1}{1}", distanceAvgValue < 0 ? 0 : distanceAvgValue, _distanceValueLabel.text);
                UILabel _radiusValueLabel = radiusValueLabel.GetComponent<UILabel>();
                _radiusValueLabel.text = string.Format("{0:N1}{1}", radiusValue < 0 ? 0 : radiusValue, _radiusValueLabel.text);
            }
            catch(Exception e)
            {
                print("Catch Exception:" + e.Message);
            }
        }
        // The raw plugin string is logged on every path that reaches this point, including when no
        // data came back.
        print("Unity get recent carry distance data:" + CarDataTest);
    }

    /// <summary>
    /// Outside challenge mode, the master flight line and its shadow are hidden on every call. The
    /// view presets assign absolute position, rotation and scale, so switching between front and
    /// side view any number of times always gives the same result.
    /// </summary>
    private void SetBallPathLineFeature(bool bFrontView)
    {
        if (!bChallenge)
        {
            lineObjects.transform.FindChild("MasterFlightLine").gameObject.SetActive(false);
            lineObjects.transform.FindChild("MasterFlightLineOverHeadShadow").gameObject.SetActive(false);
        }
        if (bFrontView)
        {
            lineObjects.transform.localPosition = new Vector3(-574.3f, -261.4f, 694.2f);
            lineObjects.transform.localRotation = Quaternion.Euler(354.2f, 303.3f, 9.6f);
            lineObjects.transform.localScale = new Vector3(15, 15, 15);
        }
        else
        {
            lineObjects.transform.localPosition = new Vector3(-1.759f, -249.7f, 600);
            lineObjects.transform.localRotation = Quaternion.Euler(0.79f, 270f, 7.2f);
            lineObjects.transform.localScale = new Vector3(03.76f, 12.25f, 3.76f);
        }
    }

    /// <summary>
    /// Same depth-first sprite-then-button walk as the path-based overload, but the caller supplies
    /// already-loaded language objects; _CurrentLanguageObject is not used.
    /// </summary>
    public void updateToInternational(GameObject targetRoot, Dictionary<string, GameObject> atlasGameobjects)
    {
        InternationalTool _ItTool = new InternationalTool();
        UISprite _UiSprite = targetRoot.transform.GetComponent<UISprite>();
        UIImageButton _UIImageButton = targetRoot.transform.GetComponent<UIImageButton>();
        if (_UiSprite != null)
        {
            _ItTool.toInternationalShow(_UiSprite, typeof(UISprite), atlasGameobjects);
        }
        else if (_UIImageButton != null)
        {
            _ItTool.toInternationalShow(_UIImageButton, typeof(UIImageButton), atlasGameobjects);
        }
        for (int i = 0; i < targetRoot.transform.childCount; i++)
        {
            Transform _targetRoot = targetRoot.transform.GetChild(i);
            updateToInternational(_targetRoot.gameObject, atlasGameobjects);
        }
    }

    private void initMenuContent()
    {
        // GameObject.Find returns only active objects, so the "Auto_Manual" and "On_Mute" radios
        // must be active when this runs.
        RadioControlScript _RadioSwing = GameObject.Find("Auto_Manual").GetComponent<RadioControlScript>();
        RadioControlScript _RadioAudio = GameObject.Find("On_Mute").GetComponent<RadioControlScript>();

        // Radio indexes follow the enums at the end of the class: manual is 0 and auto 1; mute is
        // 0 and on 1.
        if (MemoryScript.GetInstance().isManualSwingAgain)
        {
            _RadioSwing.SelectIndex = 0;
        }
        else
        {
            _RadioSwing.SelectIndex = 1;
        }

        // Only the stored string "On" selects the on index; "Mute", empty or any other value
        // selects mute.
        if ("On".Equals(MemoryScript.GetInstance().M_GetUserIsPlayAudio()))
        {
            _RadioAudio.SelectIndex = 1;
        }
        else
        {
            _RadioAudio.SelectIndex = 0;
        }

        // The default-screen option is offered only outside challenge mode, and its radio is
        // initialised only then.
        if (MemoryScript.GetInstance().isChallenge)
        {
            defaultScreenObject.SetActiveRecursively(false);
        }
        else
        {
            defaultScreenObject.SetActiveRecursively(true);
            InitDashBoardMode();
        }
    }

    private void initScreenWithPreviousLevel()
    {
        // After a "Swing_Now" scene the menu is kept and prepared and the back button is hidden.
        // From any other scene the menu and Swing Again are hidden and back is shown;
        // SetScreenWithBTState never re-shows Swing Again in that case.
        if (MemoryScript.GetInstance().GetPreviousLevelName().Equals("Swing_Now"))
        {
            initMenuContent();
            backButton.SetActiveRecursively(false);
        }
        else
        {
            menuButton.SetActiveRecursively(false);
            backButton.SetActiveRecursively(true);
            swingAgainBtn.SetActiveRecursively(false);
        }
    }

    public void showLegend(bool isShow)
    {
        string curClubName = "7 Iron";
        curClubName = MemoryScript.GetInstance().M_GetUserCurClubName();
        // Names longer than 9 characters are cut to 7 plus ".."; "Pitching Wedge" becomes
        // "Pitchin..", while a 9-character name is kept whole.
        curClubNameLabel.text = ((curClubName.Length > 9) ? curClubName.Substring(0, 7) + ".." : curClubName);
        SetLegendLabel();
        // Challenge mode places the speed block at x -351 with both legends. Expert mode moves it
        // to x -445, hides the master legend entry and lowers the club label to y -265.
        if (isShow)
        {
            ClubSpeedObjs.transform.localPosition = new Vector3(-351f, -308f, 0f);
            ClubSpeedLegends.SetActive(true);
        }
        else
        {
            ClubSpeedObjs.transform.localPosition = new Vector3(-445f, -308f, 0f);
            ClubSpeedLegends.SetActive(true);
            ClubSpeedLegends.transform.FindChild("MasterHintLegend").gameObject.SetActive(false);
            Vector3 localPos = curClubNameLabel.transform.gameObject.transform.localPosition;
            localPos.y = -265f;
            curClubNameLabel.transform.gameObject.transform.localPosition = localPos;
        }
    }

    public void SetLegendLabel()
    {
        UILabel _userLegendLabel = userLegendLabelObj.GetComponent<UILabel>();
        string tempUserName = "SamplePlayerName";
        string tempMasterName = "DD";
        tempUserName = MemoryScript.GetInstance().GetGlobalUserName();
        // Names longer than 7 characters are cut to 5 plus ".."; "Alexander" becomes "Alexa..".
        // The master label is filled only in challenge mode.
        _userLegendLabel.text = ((tempUserName.Length > 7) ? tempUserName.Substring(0, 5) + ".." : tempUserName);
        if (bChallenge)
        {
            UILabel _masterLegendLabel = masterLegendLabelObj.GetComponent<UILabel>();
            tempMasterName = MemoryScript.GetInstance().GetGlobalMasterName();
            _masterLegendLabel.text = ((tempMasterName.Length > 7) ? tempMasterName.Substring(0, 5) + ".." : tempMasterName);
        }
    }

    private void setBallPanelLabelPosition()
    {
        Vector3 labelPosition = new Vector3();
        string ballPointsStr = string.Empty;
        List<Vector3> ballPoints = new List<Vector3>();
        ballPointsStr = MemoryScript.locSwingRecord.ballPointsStr;
        if (string.Empty.Equals(ballPointsStr))
        {
            print("Error:Don't get user ball point string!");
            return;
        }
        ballPoints = PointsHelper.turnXAxis(PointsHelper.getPointsWithScale(ballPointsStr, 0.3f));
        labelPosition = PointsHelper.getHighYValueVector(ballPoints);
        labelPosition.y = labelPosition.y + 2f;
        userBallPanel.transform.FindChild("LocDistance").localPosition = labelPosition;
    }

    private void setMasterBallPanelLabelPosition()
    {
        Vector3 labelPosition = new Vector3();
        string ballPointsStr = string.Empty;
        List<Vector3> ballPoints = new List<Vector3>();
        ballPointsStr = MemoryScript.masterSwingRecord.ballPointsStr;
        if (string.Empty.Equals(ballPointsStr))
        {
            print("Error:Don't get master ball points string!");
            return;
        }
        ballPoints = PointsHelper.turnXAxis(PointsHelper.getPointsWithScale(ballPointsStr, 0.3f));
        labelPosition = PointsHelper.getHighYValueVector(ballPoints);
        labelPosition.y = labelPosition.y + 2f;
        masterBallPanel.transform.FindChild("MasterDistance").localPosition = labelPosition;
    }

    public void OnClickBack()
    {
        // Unused assets are released before each scene load, and the loading panel is handed to
        // MemoryScript before the load is requested.
        Resources.UnloadUnusedAssets();
        MemoryScript.GetInstance().SetLoadPanel(loadingPanel);
        MemoryScript.GetInstance().LoadPreviousLevel(true);
    }

    public void OnClickToStatistics()
    {
        Resources.UnloadUnusedAssets();
        MemoryScript.GetInstance().SetLoadPanel(loadingPanel);
        MemoryScript.GetInstance().LoadLevel("DashBoard", true, false);
    }

    public void OnClickMenu()
    {
        // Opening tweens the menu over 0.2 s to TopLeftObject's x plus fModifySize, keeping its y
        // and z. A top-left x of -600 gives a target x of 200. Closing tweens it to (-300, 0, 0).
        if (!isMenuOpen)
        {
            float topLeftX = TopLeftObject.transform.localPosition.x;
            if (topLeftX > -550f)
            {
                fModifySize = 800f;
            }
            else
            {
                fModifySize = 800f;
            }
            float targetX = topLeftX + fModifySize;
            Vector3 menuPosition = MenuObject.transform.localPosition;
            TweenPosition.Begin(MenuObject, 0.2f, new Vector3(targetX, menuPosition.y, menuPosition.z));
        }
        else
        {
            TweenPosition.Begin(MenuObject, 0.2f, new Vector3(-300, 0f, 0f));
        }
        // The flag is flipped after the tween starts, and the MenuSprite collider follows the new
        // state.
        isMenuOpen = !isMenuOpen ? true : false;
        ShowMenuSprite(isMenuOpen);
    }

    public void Scene_ChooseToMain()
    {
        // Clears MemoryScript state with false and deactivates the tween target before loading
        // "Main".
        MemoryScript.GetInstance().clearState(false);
        tweenerTargectObject.SetActiveRecursively(false);
        Resources.UnloadUnusedAssets();
        MemoryScript.GetInstance().SetLoadPanel(loadingPanel);
        MemoryScript.GetInstance().LoadLevel("Main", true, true);
    }

    public void ChangeToSwingOKScene()
    {
        // The first click locks the scene state and later clicks are ignored until something sets
        // UNLOCK again; in this scene, Start does. This path sets the app state to CONNECTED and
        // loads without a loading panel.
        if (MemoryScript.GetInstance().GetCurSceenState() ==
            MemoryScript.CurSceenState.LOCK)
        {
            return;
        }
        MemoryScript.GetInstance().SetCurSceenState(MemoryScript.CurSceenState.LOCK);
        MemoryScript.GetInstance().setLocalState(MemoryScript.AppState.CONNECTED);
        Resources.UnloadUnusedAssets();
        MemoryScript.GetInstance().LoadLevel("Swing_OK_Line", false, false);
    }

    public void ChangeToSwingAnalysisScene()
    {
        // Uses the same lock guard as ChangeToSwingOKScene, but leaves the app state unchanged.
        if (MemoryScript.GetInstance().GetCurSceenState() ==
            MemoryScript.CurSceenState.LOCK)
        {
            return;
        }
        MemoryScript.GetInstance().SetCurSceenState(MemoryScript.CurSceenState.LOCK);
        Resources.UnloadUnusedAssets();
        MemoryScript.GetInstance().LoadLevel("Swing_OK_Ball", false, false);
    }

    private float getSwingSpeedV(int speedV, int masterSpeedV)
    {
        int _lackerV = Math.Abs(speedV - masterSpeedV);
        if (_lackerV > masterSpeedV)
        {
            return 0;
        }
        return (int)(speedV / masterSpeedV);
    }

    public void OnClickToAnalysis()
    {
        Resources.UnloadUnusedAssets();
        MemoryScript.GetInstance().SetLoadPanel(loadingPanel);
        MemoryScript.GetInstance().LoadLevel("Swing_Analysis", true, false);
    }

    public void OnAutoSwingClick()
    {
        RadioControlScript _RadioSwing = GameObject.Find("Auto_Manual").GetComponent<RadioControlScript>();
        // Acts only when the radio now shows AUTO (index 1). It hides Swing Again, clears the
        // manual flag, tells the plugin, and starts an address action right away.
        if (_RadioSwing.SelectIndex == (int)swingAgainMode.AUTO)
        {
            NGUIDebug.Log("YOU CLICK AUTO CLICK !!", Color.white);
            swingAgainBtn.SetActiveRecursively(false);
            MemoryScript.GetInstance().isManualSwingAgain = false;
            Plugins.setLocUserBAutoSwingAgain(true);
            Plugins.addressAction();
        }
    }

    public void OnManualSwingClick()
    {
        RadioControlScript _RadioSwing = GameObject.Find("Auto_Manual").GetComponent<RadioControlScript>();
        // Acts only when the radio shows MANUAL (index 0). The Swing Again button appears only
        // while connected, and MemoryScript state is cleared with false.
        if (_RadioSwing.SelectIndex == (int)swingAgainMode.MANUAL)
        {
            NGUIDebug.Log("YOU CLICK MANUAL CLICK !!", Color.white);
            if (isConnectBT)
                swingAgainBtn.SetActiveRecursively(true);
            MemoryScript.GetInstance().isManualSwingAgain = true;
            Plugins.setLocUserBAutoSwingAgain(false);
            MemoryScript.GetInstance().clearState(false);
        }
    }

    public void OnOpenVoiceClick()
    {
        RadioControlScript _RadioVoice = GameObject.Find("On_Mute").GetComponent<RadioControlScript>();
        // The audio choice is stored in memory, passed to the plugin and saved as "On" or "Mute";
        // initMenuContent reads the saved string back.
        if (_RadioVoice.SelectIndex == (int)soundMode.ON)
        {
            NGUIDebug.Log("YOU CLICK OPEN VICE !!", Color.white);
            MemoryScript.GetInstance().IsPlayAudio = true;
            Plugins.setLocUserBPlayAudio(true);
            MemoryScript.GetInstance().M_SaveUserIsPlayAudio("On");
        }
    }

    public void OnMuteClick()
    {
        RadioControlScript _RadioVoice = GameObject.Find("On_Mute").GetComponent<RadioControlScript>();
        if (_RadioVoice.SelectIndex == (int)soundMode.MUTE)
        {
            NGUIDebug.Log("YOU CLICK MUTE VICE !!", Color.white);
            MemoryScript.GetInstance().IsPlayAudio = false;
            Plugins.setLocUserBPlayAudio(false);
            MemoryScript.GetInstance().M_SaveUserIsPlayAudio("Mute");
        }
    }

    public void OnSwingAgainClick(GameObject targetObj)
    {
        // The address action is sent and the app state set to ADDRESS before "Calibration" loads.
        Plugins.addressAction();
        MemoryScript.GetInstance().setLocalState(MemoryScript.AppState.ADDRESS);
        MemoryScript.GetInstance().SetLoadPanel(loadingPanel);
        MemoryScript.GetInstance().LoadLevel("Calibration", true, true);
    }

    public void OnBackToChangeClub()
    {
        Resources.UnloadUnusedAssets();
        // Unlike the calibrate path, this clears state with false and leaves the app state
        // unchanged.
        MemoryScript.GetInstance().clearState(false);
        MemoryScript.GetInstance().SetLoadPanel(loadingPanel);
        MemoryScript.GetInstance().LoadLevel("NewChooseClub", true, true);
    }

    public void OnBackToCalibrate()
    {
        Resources.UnloadUnusedAssets();
        // Clears state with true and sets BEARING before loading "Calibration", which the
        // swing-again path reaches in ADDRESS state instead.
        MemoryScript.GetInstance().clearState(true);
        MemoryScript.GetInstance().setLocalState(MemoryScript.AppState.BEARING);
        MemoryScript.GetInstance().SetLoadPanel(loadingPanel);
        MemoryScript.GetInstance().LoadLevel("Calibration", true, true);
    }

    public void OnRadioDashboardClick()
    {
        RadioControlScript _RadioVoice = GameObject.Find("3DMode_Dashboard").GetComponent<RadioControlScript>();
        // Acts only on the DASHBOARD index and saves the mode string that InitDashBoardMode reads
        // back.
        if (_RadioVoice.SelectIndex == (int)modeDashboard.DASHBOARD)
        {
            NGUIDebug.Log("CLICK DASHBOARD!!", Color.white);
            MemoryScript.GetInstance().SetSwingResultViewMode("DASHBOARD");
        }
    }

    public void OnRadio3DModeClick()
    {
        RadioControlScript _RadioVoice = GameObject.Find("3DMode_Dashboard").GetComponent<RadioControlScript>();
        // Acts only on the 3D-mode index and saves "3DMODE" for InitDashBoardMode.
        if (_RadioVoice.SelectIndex == (int)modeDashboard._3DMODE)
        {
            NGUIDebug.Log("CLICK 3DMODE!!", Color.white);
            MemoryScript.GetInstance().SetSwingResultViewMode("3DMODE");
        }
    }

    public void InitDashBoardMode()
    {
        string dashboardMode = "DASHBOARD";
        dashboardMode = MemoryScript.GetInstance().GetSwingResultViewMode();
        RadioControlScript _RadioVoice = GameObject.Find("3DMode_Dashboard").GetComponent<RadioControlScript>();
        // An empty saved mode is treated as "DASHBOARD". Any unknown string matches neither check
        // and leaves the radio index as it was.
        if (dashboardMode == string.Empty)
        {
            dashboardMode = "DASHBOARD";
        }
        if (dashboardMode == "3DMODE")
        {
            _RadioVoice.SelectIndex = (int)modeDashboard._3DMODE;
        }
        if (dashboardMode == "DASHBOARD")
        {
            _RadioVoice.SelectIndex = (int)modeDashboard.DASHBOARD;
        }
    }

    public void OnMenuOtherClick(GameObject vobject)
    {
        // Closes only an open menu, to the same (-300, 0, 0) target as OnClickMenu, and disables
        // the MenuSprite collider.
        if (isMenuOpen)
        {
            TweenPosition.Begin(MenuObject, 0.2f, new Vector3(-300, 0f, 0f));
            isMenuOpen = !isMenuOpen ? true : false;
            ShowMenuSprite(isMenuOpen);
        }
    }

    public void InitMenuSprite()
    {
        // Starts with the collider off to match the menu's closed state at load.
        MenuSprite.GetComponent<BoxCollider>().enabled = false;
    }

    public void ShowMenuSprite(bool bOpen)
    {
        MenuSprite.GetComponent<BoxCollider>().enabled = bOpen;
    }

    public void OnClickCarryStatisticsButton(GameObject targetObject)
    {
        if(statisticsButtonSprite == null)
        {
            print("Error: don't find any ui sprite object");
            return;
        }
        // The panel's active state drives the toggle: opening sets the pressed sprite and closing
        // the normal one. A panel hidden by an inactive parent counts as closed.
        if(!carryStatisticsPanel.activeInHierarchy)
        {
            statisticsButtonSprite.spriteName = "button_statistics_press";
            carryStatisticsPanel.SetActive(true);
        }
        else
        {
            statisticsButtonSprite.spriteName = "button_statistics_normal";
            carryStatisticsPanel.SetActive(false);
        }
    }

    public void OnClickCarryFrontViewButton(GameObject targetObject)
    {
        if (frontViewButtonSprite == null || sideViewButtonSprite == null)
        {
            print("Error: don't find ui sprite object");
            return;
        }
        // Both sprites and the background material are set together before the flight lines move
        // to the matching view preset.
        sideViewButtonSprite.spriteName = "button_side_normal";
        frontViewButtonSprite.spriteName = "button_front_press";
        backgroundRenderer.material = frontViewBackgroundMaterial;
        SetBallPathLineFeature(true);
    }

    public void OnClickCarrySideViewButton(GameObject targetObject)
    {
        if (sideViewButtonSprite == null || frontViewButtonSprite == null)
        {
            print("Error: don't find ui sprite object");
            return;
        }
        frontViewButtonSprite.spriteName = "button_front_normal";
        sideViewButtonSprite.spriteName = "button_side_press";
        backgroundRenderer.material = sideViewBackgroundMaterial;
        SetBallPathLineFeature(false);
    }

    public void InitUIlabel()
    {
        // Each label receives localized content from the "Swing_OK_Ball" XML section.
        // Label_SideSpin uses the DownSpinLabel entry.
        XMLTool.ReadXMLData(ref Label_ChangeClubLabel, "Swing_OK_Ball", "ChangeClubLabel", "Label_ChangeClubLabel", true);
        XMLTool.ReadXMLData(ref Label_CalibrateLabel, "Swing_OK_Ball", "CalibrateLabel", "Label_CalibrateLabel", true);
        XMLTool.ReadXMLData(ref Label_DefaultScreen, "Swing_OK_Ball", "DefaultScreen", "Label_DefaultScreen", true);
        XMLTool.ReadXMLData(ref Label_SwingAgainLabel, "Swing_OK_Ball", "SwingAgainLabel", "Label_SwingAgainLabel", true);
        XMLTool.ReadXMLData(ref Label_AudioAssistLabel, "Swing_OK_Ball", "AudioAssistLabel", "Label_AudioAssistLabel",true);
        XMLTool.ReadXMLData(ref Label_BackSpin, "Swing_OK_Ball", "BackSpinLabel", "Label_BackSpinLabel", true);
        XMLTool.ReadXMLData(ref Label_SideSpin, "Swing_OK_Ball", "DownSpinLabel", "Label_DownSpinLabel", true);
        XMLTool.ReadXMLData(ref Label_DistanceAvgTitleLabel, "Swing_OK_Ball", "AverageDistanceTitleLabel", "Label_AverageDistanceTitleLabel", true);
        XMLTool.ReadXMLData(ref Label_RadiusTitleLabel, "Swing_OK_Ball", "RadiusTitleLabel", "Label_RadiusTitleLabel", true);
        XMLTool.ReadXMLData(ref Label_CarryDistanceTitleLabel, "Swing_OK_Ball", "CarryDistanceLabel", "Label_CarryDistanceLabel", true);
        XMLTool.ReadXMLData(ref Label_DeviationTitleLabel, "Swing_OK_Ball", "DeviationLabel", "Label_DeviationLabel", true);
    }

    /// <summary>
    /// For six labels, text, JPTestFont, position, size, line width and line count are applied as
    /// separate steps. The remaining labels use ReadXMLData4Test with the same font.
    /// </summary>
    public void testUILabelFunction()
    {
        // Change Club UILabel.
        XMLTool.ReadText(ref Label_ChangeClubLabel, "Swing_OK_Ball", "ChangeClubLabel", "Label_ChangeClubLabel");
        Label_ChangeClubLabel.font = JPTestFont;
        XMLTool.ReadPostion(ref Label_ChangeClubLabel, "Swing_OK_Ball", "ChangeClubLabel", "Label_ChangeClubLabel");
        XMLTool.ReadSize(ref Label_ChangeClubLabel, "Swing_OK_Ball", "ChangeClubLabel", "Label_ChangeClubLabel");
        XMLTool.ReadLineWidth(ref Label_ChangeClubLabel, "Swing_OK_Ball", "ChangeClubLabel", "Label_ChangeClubLabel");
        XMLTool.ReadLineCount(ref Label_ChangeClubLabel, "Swing_OK_Ball", "ChangeClubLabel", "Label_ChangeClubLabel");
        // Calibrate Label
        XMLTool.ReadText(ref Label_CalibrateLabel, "Swing_OK_Ball", "CalibrateLabel", "Label_CalibrateLabel");
        Label_CalibrateLabel.font = JPTestFont;
        XMLTool.ReadPostion(ref Label_CalibrateLabel, "Swing_OK_Ball", "CalibrateLabel", "Label_CalibrateLabel");
        XMLTool.ReadSize(ref Label_CalibrateLabel, "Swing_OK_Ball", "CalibrateLabel", "Label_CalibrateLabel");
        XMLTool.ReadLineWidth(ref Label_CalibrateLabel, "Swing_OK_Ball", "CalibrateLabel", "Label_CalibrateLabel");
        XMLTool.ReadLineCount(ref Label_CalibrateLabel, "Swing_OK_Ball", "CalibrateLabel", "Label_CalibrateLabel");
        // Default Screen Label.
        XMLTool.ReadText(ref Label_DefaultScreen, "Swing_OK_Ball", "DefaultScreen", "Label_DefaultScreen");
        Label_DefaultScreen.font = JPTestFont;
        XMLTool.ReadPostion(ref Label_DefaultScreen, "Swing_OK_Ball", "DefaultScreen", "Label_DefaultScreen");
        XMLTool.ReadSize(ref Label_DefaultScreen, "Swing_OK_Ball", "DefaultScreen", "Label_DefaultScreen");
        XMLTool.ReadLineWidth(ref Label_DefaultScreen, "Swing_OK_Ball", "DefaultScreen", "Label_DefaultScreen");
        XMLTool.ReadLineCount(ref Label_DefaultScreen, "Swing_OK_Ball", "DefaultScreen", "Label_DefaultScreen");
        // Swing Again Label
        XMLTool.ReadText(ref Label_SwingAgainLabel, "Swing_OK_Ball", "SwingAgainLabel", "Label_SwingAgainLabel");
        Label_SwingAgainLabel.font = JPTestFont;
        XMLTool.ReadPostion(ref Label_SwingAgainLabel, "Swing_OK_Ball", "SwingAgainLabel", "Label_SwingAgainLabel");
        XMLTool.ReadSize(ref Label_SwingAgainLabel, "Swing_OK_Ball", "SwingAgainLabel", "Label_SwingAgainLabel");
        XMLTool.ReadLineWidth(ref Label_SwingAgainLabel, "Swing_OK_Ball", "SwingAgainLabel", "Label_SwingAgainLabel");
        XMLTool.ReadLineCount(ref Label_SwingAgainLabel, "Swing_OK_Ball", "SwingAgainLabel", "Label_SwingAgainLabel");
        // Audio Assist Label.
        XMLTool.ReadText(ref Label_AudioAssistLabel, "Swing_OK_Ball", "AudioAssistLabel", "Label_AudioAssistLabel");
        Label_AudioAssistLabel.font = JPTestFont;
        XMLTool.ReadPostion(ref Label_AudioAssistLabel, "Swing_OK_Ball", "AudioAssistLabel", "Label_AudioAssistLabel");
        XMLTool.ReadSize(ref Label_AudioAssistLabel, "Swing_OK_Ball", "AudioAssistLabel", "Label_AudioAssistLabel");
        XMLTool.ReadLineWidth(ref Label_AudioAssistLabel, "Swing_OK_Ball", "AudioAssistLabel", "Label_AudioAssistLabel");
        XMLTool.ReadLineCount(ref Label_AudioAssistLabel, "Swing_OK_Ball", "AudioAssistLabel", "Label_AudioAssistLabel");
        // Club head speed.
        XMLTool.ReadText(ref Label_ClubHeadSpeed, "Swing_OK_Ball", "ClubHeadSpeed", "Label_ClubHeadSpeed");
        Label_ClubHeadSpeed.font = JPTestFont;
        XMLTool.ReadPostion(ref Label_ClubHeadSpeed, "Swing_OK_Ball", "ClubHeadSpeed", "Label_ClubHeadSpeed");
        XMLTool.ReadSize(ref Label_ClubHeadSpeed, "Swing_OK_Ball", "ClubHeadSpeed", "Label_ClubHeadSpeed");
        XMLTool.ReadLineWidth(ref Label_ClubHeadSpeed, "Swing_OK_Ball", "ClubHeadSpeed", "Label_ClubHeadSpeed");
        XMLTool.ReadLineCount(ref Label_ClubHeadSpeed, "Swing_OK_Ball", "ClubHeadSpeed", "Label_ClubHeadSpeed");

        XMLTool.ReadXMLData4Test(ref Label_BackSpin, "Swing_OK_Ball", "BackSpinLabel", "Label_BackSpinLabel", true, JPTestFont, true);
        XMLTool.ReadXMLData4Test(ref Label_SideSpin, "Swing_OK_Ball", "DownSpinLabel", "Label_DownSpinLabel", true, JPTestFont, true);
        XMLTool.ReadXMLData4Test(ref Label_DistanceAvgTitleLabel, "Swing_OK_Ball", "AverageDistanceTitleLabel", "Label_AverageDistanceTitleLabel", true, JPTestFont, true);
        XMLTool.ReadXMLData4Test(ref Label_RadiusTitleLabel, "Swing_OK_Ball", "RadiusTitleLabel", "Label_RadiusTitleLabel", true, JPTestFont, true);
        XMLTool.ReadXMLData4Test(ref Label_CarryDistanceTitleLabel, "Swing_OK_Ball", "CarryDistanceLabel", "Label_CarryDistanceLabel", true, JPTestFont, true);
        XMLTool.ReadXMLData4Test(ref Label_DeviationTitleLabel, "Swing_OK_Ball", "DeviationLabel", "Label_DeviationLabel", true, JPTestFont, true);
    }

    private void setLittleWidgets()
    {
        // Set Carry Distance Panel SpriteHide Widget Scale.
        if(spriteLineHObj == null)
        {
            print("Error:Can't get sprite hide h object");
        }
        else
        {
           // The carry-panel line is 325.4579 wide in challenge mode and 300 in expert mode; only
           // the x scale is changed.
           Vector3 _newScale = spriteLineHObj.transform.localScale;
            if(bChallenge)
            {
                _newScale.x = 325.4579f;
            }
            else
            {
                _newScale.x = 300;
                UIAnchor _UIAnchor = spriteLineHObj.GetComponent<UIAnchor>();
                _UIAnchor.relativeOffset.Set(0.12f,0.23f);
            }
            spriteLineHObj.transform.localScale = _newScale;
        }
        
    }

    public void onClickSetToBest(GameObject targetObject)
    {
        UIImageButton _setAsBestBtn = targetObject.GetComponent<UIImageButton>();
        if(_setAsBestBtn)
        {
            // Acts only while the button still shows the save sprite. If the plugin reports the
            // club already in the masters, the replace dialog opens and the button is left as it
            // is. Otherwise the swing is saved, all three sprites switch to "bestswing" and the
            // collider is disabled so it cannot be saved twice.
            if("botton_saveasbest_normal".Equals(_setAsBestBtn.normalSprite))
            {
                if(Plugins.checkTargetClubAlreadyInMasters())
                {
                    ShowDeleteDialog();
                    return;
                }
                Plugins.setCurrentSwingToBest();
                _setAsBestBtn.normalSprite = "bestswing";
                _setAsBestBtn.hoverSprite = "bestswing";
                _setAsBestBtn.pressedSprite = "bestswing";
                _setAsBestBtn.gameObject.GetComponent<BoxCollider>().enabled = false;
            }
            // refresh applies the changed sprite names to the button; it is called even when
            // nothing changed.
            _setAsBestBtn.refresh();
        }
    }

    private void InitSetBestBtn()
    {
        if(!setAsBestBtn)
        {
            print("Unity:Error,don't find set as best button");
            return;
        }
        // A swing already in the masters starts with the locked "bestswing" look and a disabled
        // collider, the same as after a save.
        if(Plugins.checkIsAlreadyInMasters())
        {
            setAsBestBtn.normalSprite = "bestswing";
            setAsBestBtn.hoverSprite = "bestswing";
            setAsBestBtn.pressedSprite = "bestswing";
            setAsBestBtn.gameObject.GetComponent<BoxCollider>().enabled = false;
        }
        setAsBestBtn.refresh();
    }

    public void OnReplaceBestSwing()
    {
        // Saves without the masters check, locks the button the same way as onClickSetToBest, then
        // hides DeleteDialogObject.
        Plugins.setCurrentSwingToBest();
        setAsBestBtn.normalSprite = "bestswing";
        setAsBestBtn.hoverSprite = "bestswing";
        setAsBestBtn.pressedSprite = "bestswing";
        setAsBestBtn.gameObject.GetComponent<BoxCollider>().enabled = false;
        setAsBestBtn.refresh();
        DeleteDialogObject.SetActiveRecursively(false);
    }

    public void ShowDeleteDialog()
    {
        DeleteDialogManagement _DDManagement = DeleteDialogObject.GetComponent<DeleteDialogManagement>();
        // The dialog state and content are set before InitDialog is called.
        _DDManagement.curState = DeleteDialogManagement.CurDialogState.MODEL_1;
        XMLTool.ReadXMLData(ref _DDManagement.label_content, "Swing_Analysis", "content", "label_content", true);
        _DDManagement.InitDialog();
    }

    /// <summary>
    /// Values must equal the On_Mute radio indexes: MUTE is 0 and ON is 1, matching the literals in
    /// initMenuContent.
    /// </summary>
    private enum soundMode
    {
        MUTE = 0,
        ON,
    }

    /// <summary>
    /// DASHBOARD is 0 and _3DMODE is 1, matching the "3DMode_Dashboard" radio indexes.
    /// </summary>
    private enum modeDashboard
    {
        DASHBOARD = 0,
        _3DMODE,
    }

    /// <summary>
    /// MANUAL is 0 and AUTO is 1; initMenuContent sets these same indexes as literals, so the two
    /// must stay aligned.
    /// </summary>
    private enum swingAgainMode
    {
        MANUAL = 0,
        AUTO,
    }
}
