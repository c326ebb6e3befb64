/*
 * Builds and runs the swing-result dashboard. Start reads the shared swing record in
 * MemoryScript.locSwingRecord, converts radians to degrees and distances to the user's unit, and
 * fills eight sub-dashboard pages (club speed, tempo, face/path, swing plane, carry/deviation,
 * launch, spin, shaft) with text, rotations and sprite names, mirroring layouts when the record is
 * left-handed. Clicking a small page enlarges it to full screen and hides the pages that share its
 * screen. OnClickBack puts it back at the coordinates stored in subDashboardX/Y, or leaves the
 * scene when no page is enlarged. Update keeps arrows, battery and Bluetooth widgets in step with
 * a debounced connection flag, and the remaining handlers save menu settings and load other scenes
 * through MemoryScript.
 */
using UnityEngine;
using System.Collections.Generic;
using System;
using System.Linq;

using System.Xml.Serialization;
//
// class for manage everything in dashboard UI, also include every function of buttons
// 
public class DashboardManageScript : MonoBehaviour {

    /// <summary>
    /// Values double as RadioControlScript indices: MUTE is 0 and ON is 1. The dashboard/3D radio
    /// handlers reuse the same numbers, where 0 means dashboard and 1 means 3D mode.
    /// </summary>
    private enum soundMode {
        MUTE,
        ON
    };

    /// <summary>
    /// MANUAL is 0 and AUTO is 1, matching the Auto_Manual radio indices that initMenuContent sets
    /// and that the swing-again handlers compare against.
    /// </summary>
    private enum swingAgainMode {
        MANUAL,
        AUTO
    };


    /// <summary>
    /// Factors for converting between degrees and radians (pi/180 and 180/pi); PlotDegDiagram uses
    /// RAD_TO_DEG, and the other plot methods multiply by 180/Mathf.PI inline instead.
    /// </summary>
    private const float DEG_TO_RAD = 0.017453292f;
    private const float RAD_TO_DEG = 57.29578f;

    public GameObject menuObject; //the object of the menu, the menu panel is a child of this object.
    public GameObject menuButton; // the menu open button
    public GameObject backButton;
    public GameObject historyButton;
    public GameObject statisticsButton;
    public GameObject mode3dButton;
    /// <summary>
    /// Update reads this object's local x to decide which page arrow to show. While a page is
    /// enlarged, its UIDraggablePanel scale.x is set to 0; OnClickBack sets it back to 3.5.
    /// </summary>
    public GameObject wholeCenterPanels;
    public GameObject speedPage;
    public GameObject tempoPage;
    public GameObject degPage;
    public GameObject carryPage;
    public GameObject spinPage;
    public GameObject launchPage;
    public GameObject planePage;
    public GameObject shaftPage;
    /// <summary>
    /// For a left-handed record, setClubSpeedBgMaterial moves this board to x = -318.
    /// </summary>
    public GameObject clubSpeedValueBoard; //the sub dashboard of club head speed
    public GameObject shaftLeanObjects; // the sub dashboard of shaft lean
    public GameObject shaftLeanAddrPics; // the sub content of lean address
    public GameObject shaftLeanImpPics; // the sub content of lean impact
    public GameObject shaftLieObjects; // the sub dashboard of shaft lie
    public GameObject shaftLieAddrPics; //the sub content of lie address
    public GameObject shaftLieImpPics; // the sub content of lie impact
    public GameObject deviationLabelObjects; // the sub dashboard of deviation
    public GameObject carryLabelObjects; // the sub dashboard of carry

    public GameObject clubSpeedPageBg;
    public GameObject tempoPageBg;
    public GameObject planePageBg;
    /// <summary>
    /// Child 0 is rotated by swingLineDeg as the plane reference. Child 1 must hold children named
    /// BackLine and DownLine with LineRenderer components, so the order of the children matters.
    /// </summary>
    public GameObject planeLines;
    /// <summary>
    /// Children 0 to 3 supply the positions for the Plane, Left, Front and Right views, in that
    /// order, as dynamicPosition reads them.
    /// </summary>
    public GameObject linePositions;
    public GameObject directionButtons;
    public Material frontPlaneMaterial;
    public Material leftPlaneMaterial;
    public Material rightPlaneMaterial;
    public Material planePlaneMaterial;
    public Material tempoLeftMaterial;
    public Material clubSpeedLeftMaterial;

    public GameObject loadingPageObject;
    /// <summary>
    /// Besides the connection title, its spriteName is switched to a per-page title while a page is
    /// enlarged. dynamicSetTitleSprite then resizes it to the new sprite.
    /// </summary>
    public UISprite titleLabelSprite; // bluetooth and battery label
    public GameObject swingAgainButton;
    public GameObject rightArrow;
    public GameObject leftArrow;
    public GameObject defaultScreenObject;
    public GameObject headerObjects;
    public GameObject targetPanel;
    public GameObject BatteryObject;

    public GameObject radio_SwingAgainType;
    public GameObject radio_DefaultScreenType;
    public GameObject radio_AutoAssistType;

    //dynamic parts
    public GameObject carryLine;
    public GameObject deviationLine;
    /// <summary>
    /// swingLineScale multiplies every parsed vertex after the axis flips. swingLineWidth is used
    /// as both the start and end width of the two line renderers.
    /// </summary>
    public float swingLineScale;
    public float swingLineWidth;

    /// <summary>
    /// These hold the backswing and downswing paths parsed from the record. For left-handed records
    /// they are mirrored before drawLines copies them into the renderers.
    /// </summary>
    private List<Vector3> backVertexs;
    private List<Vector3> downVertexs;
    /// <summary>
    /// Keys are the exact page GameObject names, including spaces and '&amp;'. OnClickBack indexes
    /// both dictionaries by currentSelectedPanel.name, so a renamed page would throw
    /// KeyNotFoundException.
    /// </summary>
    private Dictionary<string,float> subDashboardX; // the original x coordinator of the subDashboard
    private Dictionary<string,float> subDashboardY; // the original y coordinator of the subDashboard
    /// <summary>
    /// Set in Start: maxMph when impType is 1, otherwise impMph. PlotSpeedDiagram treats it as mph.
    /// </summary>
    private float speedValue;
    /// <summary>
    /// OnClickSubDashboard compares localScale.x with SubDashboard_STATE_CLOSE using ==. A page
    /// only enlarges if its scene scale is exactly 0.49, or was set to that value by OnClickBack.
    /// </summary>
    private float SubDashboard_STATE_OPEN = 1f;
    private float SubDashboard_STATE_CLOSE = 0.49f;
    /// <summary>
    /// Holds degrees, derived in Start from addrLie and the record's handedness. It is read by the
    /// swing-plane rotations in initSwingPlaneLine and OnSwingPlaneClick.
    /// </summary>
    private double swingLineDeg;
    private bool bRightHand = true;
    /// <summary>
    /// Debounced connection flag. Start sets it from one direct check; after that, Update changes
    /// it only when several samples in a row disagree with it.
    /// </summary>
    private bool isConnectBT;
    
    
    public GameObject MenuSprite;
    public GameObject measureObjs;
    public GameObject carryUnitObj;
    public GameObject deviationUnitObj;
    public UISprite btStateSpriteObj;
    public UILabel horizontalAngleSign;
    public GameObject changeClubBoxcollide;
    public GameObject calibrateBoxcollide;
    public UILabel userNameLabel;
    public UILabel clubNameLabel;
    public GameObject leftCoverPanel;
    public GameObject rightCoverPanel;
    public UIImageButton setAsBestBtn;
    public GameObject DeleteDialogObject;
    public GameObject guidesObj;
    public GameObject centerGridObj;

    /// <summary>
    /// True while a page is enlarged. Update skips the arrow toggling then, because both arrows are
    /// hidden on purpose.
    /// </summary>
    private bool isBigSubDashboard;
    /// <summary>
    /// The page that is currently enlarged, or null. OnClickBack branches on it, and
    /// ClickToStatisticsScreen and dynamicSetTitleSprite(true) need it set.
    /// </summary>
    private GameObject currentSelectedPanel;

    /// <summary>
    /// carryMeasuresDic maps each of six scale levels (0 to 5) to nine tick values. carryLevelDic
    /// maps the same level to its largest tick. Both are filled lazily by the init methods below.
    /// </summary>
    private Dictionary<int, List<float>> carryMeasuresDic;
    private Dictionary<int, float> carryLevelDic;
    /// <summary>
    /// Counts consecutive 10-frame samples in which the live connection state differed from
    /// isConnectBT.
    /// </summary>
    private int btStateCounter = 0;

    /// <summary>
    /// Toggled by OnClickMenu and cleared by OnMenuOtherClick. ShowMenuSprite mirrors it onto
    /// MenuSprite's collider.
    /// </summary>
    private bool isMenuOpen;

    /// <summary>
    /// Carry distance in the user's distance unit, made non-negative in Start. The carry scale
    /// thresholds and the carry label use this value.
    /// </summary>
    private float carryValue;
    public UIRoot cameraRoot;
    /// <summary>
    /// When the menu opens, it slides to TopLeftPos's local x plus fModifySize.
    /// </summary>
    public GameObject TopLeftPos;
    public float fModifySize;
    /// <summary>
    /// Menu position captured at the end of Start. OnClickMenu slides the menu back to it when
    /// closing.
    /// </summary>
    private Vector3 BackUpMenuPos;

    void Awake() {

    }

    public GameObject tt;

    // Use this for initialization
    void Start() {
        // Carry is converted to the local distance unit once here. Deviation is converted
        // separately when its label is written.
        carryValue = MemoryScript.GetInstance().getValueToLocUnit((float)MemoryScript.locSwingRecord.distance,
                            MemoryScript.UnitsType.UNIT_DISTANCE, false);
        MemoryScript.GetInstance().setUnitLabel(carryUnitObj, MemoryScript.UnitsType.UNIT_DISTANCE,1);
        MemoryScript.GetInstance().setUnitLabel(deviationUnitObj, MemoryScript.UnitsType.UNIT_DISTANCE, 1);

        // Defaults to right-handed and flips only when the record says bLeftHand. Every later
        // mirroring step reads this flag.
        this.bRightHand = true;
        if (MemoryScript.locSwingRecord.bLeftHand)
        {
            this.bRightHand = false;
        }
        // Takes the magnitude, so a negative stored distance still picks a carry scale level and
        // shows a positive label.
        if (carryValue < 0.0f)
        {
            carryValue = -carryValue;
        }
        // Both dictionaries must exist before PlotCarryDistanceAndDeviationDiagram runs, because
        // add320CarryPanelMeasure checks their Count before filling them.
        this.carryMeasuresDic = new Dictionary<int, List<float>>();
        this.carryLevelDic = new Dictionary<int, float>();

        // The battery widget starts hidden; Update shows it again once the connection flag is
        // true.
        BatteryObject.SetActiveRecursively(false);

        //load right english atlas
        Dictionary<string, string> atlasPathGameobjects = new Dictionary<string, string>();
        // Maps language codes to atlas resource paths. The map is handed to MemoryScript's loader
        // and then used to localize every sprite under targetPanel.
        atlasPathGameobjects.Add("en", "Atlas/Statistics/DashBoardAtlas");
        atlasPathGameobjects.Add("ja", "Japan_Atlas/Dashboard/DashBoard_Japan");
        atlasPathGameobjects.Add("de", "German_Atlas/Dashboard/DashBoard_German");
        MemoryScript.GetInstance().LoadResource4Language(atlasPathGameobjects);
        MemoryScript.GetInstance().updateToInternational(targetPanel, atlasPathGameobjects, "DashBoardAtlas");


        this.swingLineDeg = -42.00926487843677;
        MemoryScript.GetInstance().isChallenge = false;

        // SWINGLINE DEG
        this.swingLineDeg = MemoryScript.locSwingRecord.addrLie * 180d / Math.PI;
        // impType 1 selects the recorded maximum speed; any other value uses the speed at impact.
        if (MemoryScript.locSwingRecord.impType == 1)
        {
            this.speedValue = (float)MemoryScript.locSwingRecord.maxMph;
        }
        else
        {
            this.speedValue = (float)MemoryScript.locSwingRecord.impMph;
        }

        // Left-handed gives 90 + x and right-handed gives -90 - x, so the two results are
        // negatives of each other. Example: addrLie 0.7 rad is about 40.1 deg, giving -130.1 for
        // right-handed and 130.1 for left-handed.
        if (!bRightHand)
        {
            this.swingLineDeg = -90d + (180d + swingLineDeg);

        }
        else
        {
            this.swingLineDeg = -90d - swingLineDeg;
        }
        // Both background setters read bRightHand, so they must run after the handedness check
        // above.
        setTempoBgMaterial();
        setClubSpeedBgMaterial();

        // Home coordinates are filled before anything can enlarge a page, so OnClickBack can
        // always look them up.
        this.initSubDashboardData();
        this.PlotSpeedDiagram();
        this.PlotTempoDiagram();
        this.PlotDegDiagram();
        this.PlotCarryDistanceAndDeviationDiagram();
        this.PlotLaunchDiagram();
        this.PlotSpinDiagram();

        // The swing plane needs swingLineDeg and bRightHand, which are set above.
        // PlotShaftDegDiagram also reads swingLineDeg.
        this.initSwingPlaneLine();
        this.PlotShaftDegDiagram();

        // Chooses the menu, back and history buttons according to whether the previous scene was
        // Swing_Now.
        initScreenWithPreviousLevel();

        // Unlocks the screen state, so the scene-change handlers' LOCK guard lets the next
        // navigation through.
        MemoryScript.GetInstance().SetCurSceenState(MemoryScript.CurSceenState.UNLOCK);

        // The initial connection state is taken directly, without the debounce Update applies
        // later.
        isConnectBT = Plugins.checkConnection();
        this.InitMenuSprite();
        this.InitUILabel();
        // Captured after layout and before any menu tween, so it records the closed menu position.
        this.BackUpMenuPos = this.menuObject.transform.localPosition;
        this.SetLegendLabel();
        setDegDiagramTitlePosition();
        // Runs last, so that a page reopened on return from a statistics scene overrides the
        // button and title state set above.
        setSubDashboardShow();

        this.InitSetBestBtn();
    }

    // Update is called once per frame
    void Update() {
        // While no page is enlarged: a panel x above -10 shows only the right arrow; at or below
        // -10 shows only the left arrow.
        if (false == this.isBigSubDashboard) {
            if (this.wholeCenterPanels.transform.localPosition.x > -10f) {
                this.leftArrow.SetActiveRecursively(false);
                this.rightArrow.SetActiveRecursively(true);
            } else {
                this.leftArrow.SetActiveRecursively(true);
                this.rightArrow.SetActiveRecursively(false);
            }
        }

        // Battery info is refreshed every frame, whether or not the widget is visible.
        MemoryScript.GetInstance().updatePowerInfo(BatteryObject);
        // While disconnected: the battery and swing-again button are hidden, the title is shown,
        // and the change-club and calibrate colliders are switched off.
        if (isConnectBT == false)
        {
            this.BatteryObject.SetActive(false);

            swingAgainButton.SetActive(false);
            titleLabelSprite.gameObject.SetActive(true);
            this.changeClubBoxcollide.SetActive(false);
            this.calibrateBoxcollide.SetActive(false);

            this.btStateSpriteObj.spriteName = "bluetooth-disconnect";
        }
        else
        {
            this.BatteryObject.SetActive(true);
            // While connected, the club and calibrate colliders and the swing-again button are
            // managed only when the previous scene was Swing_Now. Otherwise they keep their
            // current state.
            if (MemoryScript.GetInstance().GetPreviousLevelName().Equals("Swing_Now"))
            {
                this.changeClubBoxcollide.SetActive(true);
                this.calibrateBoxcollide.SetActive(true);
                if (MemoryScript.GetInstance().isManualSwingAgain)
                {
                    swingAgainButton.SetActive(true);
                    titleLabelSprite.gameObject.SetActive(false);
                }
                else
                {
                    swingAgainButton.SetActive(false);
                    titleLabelSprite.gameObject.SetActive(true);
                }
            }

            this.btStateSpriteObj.spriteName = "bluetooth-connect";
        }
        // Samples every 10th frame. Each mismatching sample increments the counter, and the flag
        // flips on the sample that finds the counter already at 6, which is the seventh mismatch
        // in a row (about 70 frames). Any matching sample resets the counter to 0.
        if (Time.frameCount % 10 == 0)
        {
            bool localIsConnect = Plugins.checkConnection();
            if (localIsConnect != isConnectBT)
            {
                if (this.btStateCounter >= 6)
                {
                    isConnectBT = localIsConnect;
                    this.btStateCounter = 0;
                }
                this.btStateCounter++;
            }
            else
            {
                this.btStateCounter = 0;
            }
        }
    }
    /// <summary>
    /// Reads the saved language code and does nothing unless the map has an "en" key. "de" and "ja"
    /// load that language's prefab from Resources, "en" clears it, and any other code leaves the
    /// previous object unchanged.
    /// </summary>
    public void LoadResource4Language(Dictionary<string, string> atlasPathGameobjects)
    {
        string langCode = PlayerPrefs.GetString("language");
        if (atlasPathGameobjects == null || atlasPathGameobjects.ContainsKey("en") == false)
        {
            return;
        }
        switch (langCode)
        {
            case "de":
                {
                    this._CurrentLanguageObject = (GameObject)Resources.Load(atlasPathGameobjects["de"], typeof(GameObject));
                    break;
                }
            case "ja":
                {
                    this._CurrentLanguageObject = (GameObject)Resources.Load(atlasPathGameobjects["ja"], typeof(GameObject));
                    break;
                }
            case "en":
                {
                    this._CurrentLanguageObject = null;
                    break;
                }
        }
    }
    /// <summary>
    /// Wraps _CurrentLanguageObject, which updateToInternational passes on to the localization
    /// tool.
    /// </summary>
    public GameObject CurrentLanguageObject
    {
        get { return this._CurrentLanguageObject; }
        set { this._CurrentLanguageObject = value;}
    }
    private GameObject _CurrentLanguageObject;

    /// <summary>
    /// Walks targetRoot and all its descendants depth-first. A UISprite takes precedence over a
    /// UIImageButton on the same object. It uses the current language object, so
    /// LoadResource4Language should run first.
    /// </summary>
    public void updateToInternational(GameObject targetRoot, Dictionary<string, string> atlasPathGameobjects, string englishAtlasName)
    {
        InternationalTool localLocalTool = new InternationalTool();
        UISprite targetSprite = targetRoot.transform.GetComponent<UISprite>();
        UIImageButton targetButtonSprite = targetRoot.transform.GetComponent<UIImageButton>();
        if (targetSprite != null)
        {
            localLocalTool.toInternationalShow_Test(targetSprite, typeof(UISprite), atlasPathGameobjects, englishAtlasName, this._CurrentLanguageObject);
        }
        else if (targetButtonSprite != null)
        {
            localLocalTool.toInternationalShow_Test(targetButtonSprite, typeof(UIImageButton), atlasPathGameobjects, englishAtlasName, this._CurrentLanguageObject);
        }
        for (int i = 0; i < targetRoot.transform.childCount; i++)
        {
            Transform childTransform = targetRoot.transform.GetChild(i);
            this.updateToInternational(childTransform.gameObject, atlasPathGameobjects, englishAtlasName);
        }
    }

    /// <summary>
    /// Left-handed only: shifts the face-angle title 430 units left. The shift is relative, so this
    /// must run only once per scene load.
    /// </summary>
    void setDegDiagramTitlePosition()
    {
        if (!this.bRightHand)
        {
            GameObject faceDegTitle = degPage.transform.FindChild("FaceDegTitle").gameObject;
            if (faceDegTitle != null)
            {
                Vector3 title_position = faceDegTitle.transform.localPosition;
                faceDegTitle.transform.localPosition = new Vector3(title_position.x - 430f, title_position.y, title_position.z);
            }
        }
    }
    //设置背景材质
    public void setTempoBgMaterial()
    {
        // Swaps in the left-handed material only when the record is left-handed; right-handed
        // keeps the material assigned in the scene.
        UITexture uiTexture = this.tempoPageBg.GetComponent<UITexture>();
        if (uiTexture == null)
        {
            print("Error:can't find uitexture object in tempo bg object");
            return;
        }
        if (!this.bRightHand)
        {
            uiTexture.material = this.tempoLeftMaterial;
        }
        else
        {
        }
    }

    public void setClubSpeedBgMaterial()
    {
        // Left-handed only: swaps the background material and moves the value board to a fixed x
        // of -318.
        UITexture uiTexture = this.clubSpeedPageBg.GetComponent<UITexture>();
        if (uiTexture == null)
        {
            print("Error:can't find uitexture object in club speed bg object");
            return;
        }
        if (!this.bRightHand)
        {
            uiTexture.material = this.clubSpeedLeftMaterial;

            Vector3 targetPos = this.clubSpeedValueBoard.transform.localPosition;
            targetPos.x = -318.0f;
            this.clubSpeedValueBoard.transform.localPosition = targetPos;
        }
        else
        {
        }
    }

    public void SetLegendLabel() //右上角的，当前击球记录者的姓名和使用的球杆名
    {
        string usrName = "John.Smith";
        // User names of 8 or more characters are cut to their first 5 plus "..", so "abcdefgh"
        // shows as "abcde..".
        usrName = MemoryScript.GetInstance().GetGlobalUserName();
        this.userNameLabel.text = (usrName.Length > 7) ? usrName.Substring(0, 5) + ".." : usrName;

        string _mViewClubName = "7 Irondadas";
        // Club names of 9 or more characters are cut to their first 6 plus "..", so "abcdefghi"
        // shows as "abcdef..".
        _mViewClubName = MemoryScript.GetInstance().M_GetUserCurClubName();
        this.clubNameLabel.text = _mViewClubName.Length > 8 ? _mViewClubName.Substring(0, 6) + ".." : _mViewClubName;
    }

    /// <summary>
    /// Same recursive walk as the other overload, but takes already-loaded atlas GameObjects
    /// instead of resource paths.
    /// </summary>
    public void updateToInternational(GameObject targetRoot, Dictionary<string, GameObject> atlasGameobjects)
    {
        InternationalTool localLocalTool = new InternationalTool();
        UISprite targetSprite = targetRoot.transform.GetComponent<UISprite>();
        UIImageButton targetButtonSprite = targetRoot.transform.GetComponent<UIImageButton>();
        if (targetSprite != null)
        {
            localLocalTool.toInternationalShow(targetSprite, typeof(UISprite), atlasGameobjects);
        }
        else if (targetButtonSprite != null)
        {
            localLocalTool.toInternationalShow(targetButtonSprite, typeof(UIImageButton), atlasGameobjects);
        }
        for (int i = 0; i < targetRoot.transform.childCount; i++)
        {
            Transform childTransform = targetRoot.transform.GetChild(i);
            this.updateToInternational(childTransform.gameObject, atlasGameobjects);
        }
    }
    /// <summary>
    /// Home coordinates for the closed pages. Pages alternate between x = -227 and 227; y is 110
    /// for the top row and -130 for the bottom row, so pages 1 to 4 and 5 to 8 each form a 2x2
    /// grid.
    /// </summary>
    private void initSubDashboardData()
    {
        this.subDashboardX = new Dictionary<string, float>();
        subDashboardX.Add("Page_1_Club Head Speed", -227.0f);
        subDashboardX.Add("Page_2_Swing Tempo", 227.0f);
        subDashboardX.Add("Page_3_Face_Deg", -227.0f);
        subDashboardX.Add("Page_4_Swing Plane", 227.0f);
        subDashboardX.Add("Page_5_Carry&Distance", -227.0f);
        subDashboardX.Add("Page_6_Launch", 227.0f);
        subDashboardX.Add("Page_7_BallSpin", -227.0f);
        subDashboardX.Add("Page_8_ShaftDeg", 227.0f);
        this.subDashboardY = new Dictionary<string, float>();
        this.subDashboardY.Add("Page_1_Club Head Speed", 110.0f);
        this.subDashboardY.Add("Page_2_Swing Tempo", 110.0f);
        this.subDashboardY.Add("Page_3_Face_Deg", -130.0f);
        this.subDashboardY.Add("Page_4_Swing Plane", -130.0f);
        this.subDashboardY.Add("Page_5_Carry&Distance", 110.0f);
        this.subDashboardY.Add("Page_6_Launch", 110.0f);
        this.subDashboardY.Add("Page_7_BallSpin", -130.0f);
        this.subDashboardY.Add("Page_8_ShaftDeg", -130.0f);
    }

    /// <summary>
    /// Sets the line widths, parses both paths, mirrors them on X and Z for a left-handed record,
    /// and draws them. It then rotates child 0 to (-swingLineDeg, -90, 0), the same rotation
    /// OnSwingPlaneClick uses for view index 1.
    /// </summary>
    private void initSwingPlaneLine()
    {
        LineRenderer backRenderer = planeLines.transform.GetChild(1).FindChild("BackLine").GetComponent<LineRenderer>();
        backRenderer.SetWidth(swingLineWidth, swingLineWidth);
        LineRenderer downRenderer = planeLines.transform.GetChild(1).FindChild("DownLine").GetComponent<LineRenderer>();
        downRenderer.SetWidth(swingLineWidth, swingLineWidth);

        // The stored strings are decoded by ParseVertexs, which also applies the per-file-type
        // axis flip and the scale.
        this.backVertexs = this.ParseVertexs(MemoryScript.locSwingRecord.backPointsStr, swingLineScale);
        this.downVertexs = this.ParseVertexs(MemoryScript.locSwingRecord.downPointsStr, swingLineScale);

        if (!this.bRightHand)
        {
            this.backVertexs = PointsHelper.turnXAxis(this.backVertexs);
            this.backVertexs = PointsHelper.turnZAxis(this.backVertexs);

            this.downVertexs = PointsHelper.turnXAxis(this.downVertexs);
            this.downVertexs = PointsHelper.turnZAxis(this.downVertexs);
        }
        this.InitLines();
        this.drawLines();
        planeLines.transform.GetChild(0).localRotation = Quaternion.Euler(-(float)swingLineDeg, -90.0f, 0.0f);
    }
    /// <summary>
    /// The vertex count is set before any SetPosition call, because each index must be below the
    /// count. Both renderers are looked up again by name under planeLines child 1.
    /// </summary>
    private void drawLines()
    {
        LineRenderer backRenderer = planeLines.transform.GetChild(1).FindChild("BackLine").GetComponent<LineRenderer>();
        backRenderer.SetVertexCount(this.backVertexs.Count);
        for (int i = 0; i < this.backVertexs.Count; i++)
        {
            backRenderer.SetPosition(i, this.backVertexs[i]);
        }

        LineRenderer downRenderer = planeLines.transform.GetChild(1).FindChild("DownLine").GetComponent<LineRenderer>();
        downRenderer.SetVertexCount(this.downVertexs.Count);
        for (int i = 0; i < this.downVertexs.Count; i++)
        {
            downRenderer.SetPosition(i, this.downVertexs[i]);
        }
    }

    #region
    /// <summary>
    /// Toggles the slide-out menu. Opening slides it to TopLeftPos.x + fModifySize, keeping y and
    /// z. It also disables the colliders of the speed, deg, carry and spin pages; the tempo, plane,
    /// launch and shaft pages keep theirs.
    /// </summary>
    public void OnClickMenu() {
        BoxCollider speedBoxCollider = this.speedPage.GetComponent<BoxCollider>();
        BoxCollider degBoxCollider = this.degPage.GetComponent<BoxCollider>();
        BoxCollider carryBoxCollider = this.carryPage.GetComponent<BoxCollider>();
        BoxCollider spinBoxCollider = this.spinPage.GetComponent<BoxCollider>();

        if (!this.isMenuOpen)
        {
            // Each tween lasts 0.2 seconds.
            float originX = this.TopLeftPos.transform.localPosition.x;
            float modifyX = originX + this.fModifySize;
            TweenPosition.Begin(this.menuObject, 0.2f, new Vector3(modifyX, this.menuObject.transform.localPosition.y,
                                         this.menuObject.transform.localPosition.z));
            if (speedBoxCollider)
            {
                speedBoxCollider.enabled = false;
            }
            if (degBoxCollider)
            {
                degBoxCollider.enabled = false;
            }
            if (carryBoxCollider)
            {
                carryBoxCollider.enabled = false;
            }
            if (spinBoxCollider)
            {
                spinBoxCollider.enabled = false;
            }
        }
        else
        {
            // Closing returns the menu to the position captured at the end of Start and re-enables
            // the same four colliders.
            TweenPosition.Begin(this.menuObject, 0.2f, this.BackUpMenuPos);
            if (speedBoxCollider)
            {
                speedBoxCollider.enabled = true;
            }
            if (degBoxCollider)
            {
                degBoxCollider.enabled = true;
            }
            if (carryBoxCollider)
            {
                carryBoxCollider.enabled = true;
            }
            if (spinBoxCollider)
            {
                spinBoxCollider.enabled = true;
            }
        }
        // The flag flips only after the tween is chosen, so the arrow and MenuSprite updates below
        // see the new state.
        this.isMenuOpen = (!this.isMenuOpen) ? true : false;
        // The left-arrow sprite is hidden while the menu is open, but only if the arrow is active
        // at that moment.
        if (this.leftArrow.activeInHierarchy)
        {
            UISprite leftArrowSprite = this.leftArrow.GetComponent<UISprite>();
            bool isShow = (this.isMenuOpen) ? false : true;
            leftArrowSprite.enabled = isShow;
        }
        this.ShowMenuSprite(this.isMenuOpen);
    }

    private void PlotSpeedDiagram()
    {
        float speedValue = 0.0f;
        // Rounds to one decimal, then builds a scale in steps of ten around the speed. Example
        // 87.3 mph: Degree3 shows 80, Degree2 and Degree1 show 70 and 60, and Degree4 to Degree7
        // show 90 to 120.
        speedValue = (float)Math.Round(this.speedValue, 1);
        UISlider progressSlider = speedPage.transform.FindChild("CenterProgressBar").GetComponent<UISlider>();
        TextMesh degreeInSlider_1 = speedPage.transform.FindChild("Degrees").FindChild("Degree1").GetComponent<TextMesh>();
        TextMesh degreeInSlider_2 = speedPage.transform.FindChild("Degrees").FindChild("Degree2").GetComponent<TextMesh>();
        TextMesh degreeInSlider_3 = speedPage.transform.FindChild("Degrees").FindChild("Degree3").GetComponent<TextMesh>();
        TextMesh degreeInSlider_4 = speedPage.transform.FindChild("Degrees").FindChild("Degree4").GetComponent<TextMesh>();
        TextMesh degreeInSlider_5 = speedPage.transform.FindChild("Degrees").FindChild("Degree5").GetComponent<TextMesh>();
        TextMesh degreeInSlider_6 = speedPage.transform.FindChild("Degrees").FindChild("Degree6").GetComponent<TextMesh>();
        TextMesh degreeInSlider_7 = speedPage.transform.FindChild("Degrees").FindChild("Degree7").GetComponent<TextMesh>();
        TextMesh mainDegreeValue = speedPage.transform.FindChild("SpeedBoard").FindChild("TextSpeed").GetComponent<TextMesh>();
        TextMesh subDegreeValue = speedPage.transform.FindChild("SpeedBoard").FindChild("TextSpeed_kmh_ms").GetComponent<TextMesh>();
        GameObject topPointObject = speedPage.transform.FindChild("PointTop").gameObject;
        GameObject bottomPointObeject = speedPage.transform.FindChild("PointBottom").gameObject;
        GameObject speedIndicationLine = speedPage.transform.FindChild("SpeedBoard").FindChild("IndicationLine").gameObject;
        List<TextMesh> downSmallDegseeTextMeshObjects = new List<TextMesh> { degreeInSlider_2, degreeInSlider_1 };
        List<TextMesh> upSmallDegreeTextMeshObjects = new List<TextMesh> { degreeInSlider_4, degreeInSlider_5,
						   degreeInSlider_6, degreeInSlider_7 };

        // N0 rounds the displayed speeds to whole numbers, so 87.3 shows as "87 mph"; the km/h and
        // m/s values are converted from the rounded mph.
        mainDegreeValue.text = string.Format("{0:N0} mph", speedValue);
        subDegreeValue.text = string.Format("{0:N0} kmh,{1:N0} m/s", SwingDataTool.mphToKmh(speedValue),
                                             SwingDataTool.mphToMs(speedValue));
        // The floor to a multiple of ten is the scale's middle tick.
        float line_high_value = Mathf.Floor((float)speedValue / 10) * 10;
        degreeInSlider_3.text = string.Format("{0}", line_high_value);

        // Lower ticks stop at the first negative value. For 12 mph, Degree2 shows 0 and Degree1
        // keeps its previous text.
        float temp = line_high_value - 10;
        foreach (TextMesh textMesh in downSmallDegseeTextMeshObjects)
        {
            if (temp < 0.0f)
            {
                break;
            }
            textMesh.text = string.Format("{0}", temp);
            temp -= 10;
        }

        temp = line_high_value + 10;
        foreach (TextMesh textMesh in upSmallDegreeTextMeshObjects)
        {
            textMesh.text = string.Format("{0}", temp);
            temp += 10;
        }

        float line_top_value = topPointObject.transform.localPosition.y;
        float line_bottom_value = bottomPointObeject.transform.localPosition.y;
        // Integer division keeps only the digits within the current ten, so 87.3 gives an offset
        // of 7.3.
        float y_offset = speedValue - ((int)speedValue / 10) * 10;

        // With an offset of 7.3 the slider becomes 7.3 / 10 * 0.084 + 0.2 = 0.26132.
        progressSlider.sliderValue = (float)(y_offset / 10.0f * 0.084f + 0.2);
        NGUIDebug.Log(speedValue - ((int)speedValue / 10) * 10 + "::::wf");

        Vector3 indicationPosition = speedIndicationLine.transform.localPosition;
        // The indicator sits the same fraction of the way from PointTop to PointBottom. An offset
        // of 7.3 puts it 73 percent of the way down, and the two text meshes follow at +110 and
        // +10.
        float currentIndicationLine_y_offset = line_top_value + ((line_bottom_value - line_top_value) / 10) *
             (speedValue - line_high_value);
        speedIndicationLine.transform.localPosition = new Vector3(indicationPosition.x, currentIndicationLine_y_offset,
                                                                       indicationPosition.z);
        Vector3 mainDegreeValueBoardPosition = mainDegreeValue.transform.localPosition;
        mainDegreeValue.transform.localPosition = new Vector3(mainDegreeValueBoardPosition.x,
            currentIndicationLine_y_offset + 110f, mainDegreeValueBoardPosition.z);

        Vector3 subDegreeValueBoardPosition = subDegreeValue.transform.localPosition;
        subDegreeValue.transform.localPosition = new Vector3(subDegreeValueBoardPosition.x,
             currentIndicationLine_y_offset + 10f, subDegreeValueBoardPosition.z);

    }

    private void PlotTempoDiagram()
    {
        float impactTime = 0.987f;
        float downTime = 0.278f;
        // Back and down times arrive in milliseconds and are shown in seconds.
        impactTime = MemoryScript.locSwingRecord.backMs / 1000.0f;
        downTime = MemoryScript.locSwingRecord.downMs / 1000.0f;
        TextMesh impactTimeValue = tempoPage.transform.FindChild("TextBack").gameObject.GetComponent<TextMesh>();
        TextMesh downTimeValue = tempoPage.transform.FindChild("TextDown").gameObject.GetComponent<TextMesh>();
        TextMesh tempoValue = tempoPage.transform.FindChild("TextTempo").gameObject.GetComponent<TextMesh>();
        impactTimeValue.text = string.Format("{0:N2}s", impactTime);
        downTimeValue.text = string.Format("{0:N2}s", downTime);
        // The ratio is backswing time over downswing time; a zero downswing time gives 0. Example:
        // 900 ms and 300 ms show "0.90s", "0.30s" and "3.00".
        tempoValue.text = string.Format("{0:N2}", (downTime) == 0.0f ? 0.0f : impactTime / downTime);
    }

    private void PlotDegDiagram()
    {
        float locImpPathAngle = (float)MemoryScript.locSwingRecord.impPathAngle;
        float locImpFaceAngle = (float)MemoryScript.locSwingRecord.impFaceAngle;
        // Radians to degrees, rounded to one decimal: 0.05 rad becomes 2.9.
        float pathDegreeValue = (float)Math.Round(Convert.ToDouble(locImpPathAngle * (RAD_TO_DEG)), 1);
        float faceDegreeValue = (float)Math.Round(Convert.ToDouble(locImpFaceAngle * (RAD_TO_DEG)), 1);

        this.PathOut(pathDegreeValue, this.bRightHand);
        this.FaceOpen(faceDegreeValue, this.bRightHand);
    }

    private void PlotCarryDistanceAndDeviationDiagram()
    {
        float deviation = -10f;
        float spin_h = 10f;
        float launch_hh = 20f;
        float deviationMaxValue = -30f;

        // The tick labels are filled from level 0 (35 to 315) whatever the carry is;
        // dynamicCarryPanelMeasure, which picks a level, is not called here.
        this.add320CarryPanelMeasure();
        deviation = (float)MemoryScript.locSwingRecord.deviation;
        float tmpDeviationValue = (carryValue == 0.0f) ? 0.0f : deviation / carryValue;

        spin_h = (float)MemoryScript.locSwingRecord.spinH;
        launch_hh = (float)MemoryScript.locSwingRecord.launchH * 180f / Mathf.PI;
        deviationMaxValue = (float)(Mathf.Atan(tmpDeviationValue));

        TextMesh carryTextValue = carryLabelObjects.transform.FindChild("CarryYardsLabel").GetComponent<TextMesh>();
        TextMesh deviationTextValue = deviationLabelObjects.transform.FindChild("DeviationLabel").GetComponent<TextMesh>();
        // Carry is already in local units; deviation is converted here from its absolute raw
        // value.
        carryTextValue.text = string.Format("{0:N1}", Mathf.Abs(carryValue));
        deviationTextValue.text = string.Format("{0:N1}", MemoryScript.GetInstance().getValueToLocUnit(Mathf.Abs(deviation), MemoryScript.UnitsType.UNIT_DISTANCE, false));
        Vector3 deviationValue = this.deviationLabelObjects.transform.localPosition;
        // A negative horizontal launch puts the deviation labels at y = -132; zero or positive
        // puts them at y = 0.
        if (0 > launch_hh)
        {
            deviationValue.y = -132.0f;
            this.deviationLabelObjects.transform.localPosition = deviationValue;
        }
        else
        {
            deviationValue.y = 0.0f;
            this.deviationLabelObjects.transform.localPosition = deviationValue;
        }

        // A negative deviation selects the left label text; zero and positive select right.
        if (0 > deviation)
        {
            this.setCarryDeviationDirectionLabel("left");
        }
        else
        {
            this.setCarryDeviationDirectionLabel("right");
        }
    }

    //显示发射角度和发射方向
    private void PlotLaunchDiagram()
    {
        float horizontalValue = -90.0f;
        float verticalValue = 95.0f;

        // Converts launchH and launchV to degrees. HorizontalArrow turns by the vertical angle
        // clamped to ±45, and VerticalArrow by the horizontal angle clamped to ±30, each about its
        // pivot point. RotateAround adds to the current rotation, so this must run only once per
        // scene load.
        horizontalValue = (float)MemoryScript.locSwingRecord.launchH * 180f / Mathf.PI;
        verticalValue = (float)MemoryScript.locSwingRecord.launchV * 180f / Mathf.PI;
        launchPage.transform.FindChild("HorizontalArrow").transform.RotateAround(launchPage.transform.FindChild("HorizontalPoint").transform.position, Vector3.back, this.parseAngle(verticalValue, -45.0f, 45.0f));
        launchPage.transform.FindChild("VerticalArrow").transform.RotateAround(launchPage.transform.FindChild("VerticalPoint").transform.position, Vector3.back, this.parseAngle(horizontalValue, -30.0f, 30.0f));

        UISprite arrowSprite = null;
        // A positive angle turns the matching arrow orange; zero or negative keeps the sprite set
        // in the scene.
        if (verticalValue > 0.0f)
        {
            arrowSprite = launchPage.transform.FindChild("HorizontalArrow").GetComponent<UISprite>();
            arrowSprite.spriteName = "arrow_orange";
        }
        if (horizontalValue > 0.0f)
        {
            arrowSprite = launchPage.transform.FindChild("VerticalArrow").GetComponent<UISprite>();
            arrowSprite.spriteName = "arrow_orange";
        }
        TextMesh horTextValue = launchPage.transform.FindChild("HorizontalLaunchValue").GetComponent<TextMesh>();
        TextMesh verTextValue = launchPage.transform.FindChild("VerticalLaunchValue").GetComponent<TextMesh>();
        horTextValue.text = string.Format("{0:N1}", Mathf.Abs(horizontalValue));
        verTextValue.text = string.Format("{0:N1}", Mathf.Abs(verticalValue));

        // Example: launchH -0.1 rad is -5.73 deg, shown as "5.7" with a red "L"; zero or positive
        // shows a green "R".
        if(horizontalValue < 0.0f)
        {
            this.horizontalAngleSign.color = Color.red;
            this.horizontalAngleSign.text = "L";
        }
        else
        {
            this.horizontalAngleSign.color = Color.green;
            this.horizontalAngleSign.text = "R";
        }
    }

    //显示旋转方向
    private void PlotSpinDiagram()
    {
        float backSpin = -3032f;
        float downSpin = -1030f;
        // spinH feeds the side-spin view and spinV the back-spin view.
        downSpin = (float)MemoryScript.locSwingRecord.spinH;
        backSpin = (float)MemoryScript.locSwingRecord.spinV;

        UISprite sideSpin_bk = spinPage.transform.FindChild("Backspin").GetComponent<UISprite>();
        UISprite sideSpin = spinPage.transform.FindChild("Sidespin").GetComponent<UISprite>();
        // The back-spin sprite is flipped 180 degrees when the sign is negative for a right-handed
        // record, or zero or positive for a left-handed one.
        if (backSpin < 0.0f)
        {
            if (this.bRightHand)
            {
                sideSpin_bk.transform.RotateAround(spinPage.transform.FindChild("Backspin").transform.position, Vector3.forward, -180.0f);
            }
        }
        else
        {
            if (!this.bRightHand)
            {
                sideSpin_bk.transform.RotateAround(spinPage.transform.FindChild("Backspin").transform.position, Vector3.forward, -180.0f);
            }
        }
        // The side-spin sprite switches to "sidespin-1" under the same sign-and-hand rule;
        // otherwise it keeps its scene sprite.
        if (downSpin < 0.0f)
        {
            if (this.bRightHand)
            {
                sideSpin.spriteName = "sidespin-1";
            }
        }
        else
        {
            if (!this.bRightHand)
            {
                sideSpin.spriteName = "sidespin-1";
            }
        }
        TextMesh backSpinValue = spinPage.transform.FindChild("BackSpinValue").GetComponent<TextMesh>();
        TextMesh downSpinValue = spinPage.transform.FindChild("DownSpinValue").GetComponent<TextMesh>();
        // Magnitudes are shown with N0, so 2500.4 becomes "2,500" in cultures that group digits
        // with commas.
        backSpinValue.text = string.Format("{0:N0}", Mathf.Abs(backSpin));
        downSpinValue.text = string.Format("{0:N0}", Mathf.Abs(downSpin));
    }

    #endregion


    #region

    private void PlotShaftDegDiagram()
    {
        TextMesh leanAddrValue = this.shaftLeanObjects.transform.FindChild("ShaftLeanAddrValue").GetComponent<TextMesh>();
        TextMesh leanImpactValue = this.shaftLeanObjects.transform.FindChild("ShaftLeanImpValue").GetComponent<TextMesh>();
        TextMesh lieAddrValue = this.shaftLieObjects.transform.FindChild("ShaftLieAddrValue").GetComponent<TextMesh>();
        TextMesh lieImpactValue = this.shaftLieObjects.transform.FindChild("ShaftLieImpValue").GetComponent<TextMesh>();

        float modifyLeanAddressAngle = 5.0f;
        float modifyLeanImpactAngle = 6.0f;
        float modifyLieAddressAngle = 90.0f + (float)this.swingLineDeg;
        float modifyLieImpactAngle = 40.0f;

        // Any angle outside [-pi, pi] is reset to 0. The reset is written back into the static
        // record, so later readers of locSwingRecord see 0 as well.
        if (MemoryScript.locSwingRecord.leanAddr > Mathf.PI || MemoryScript.locSwingRecord.leanAddr < -Mathf.PI)
        {
            MemoryScript.locSwingRecord.leanAddr = 0.0;
        }
        if (MemoryScript.locSwingRecord.leanImp > Mathf.PI || MemoryScript.locSwingRecord.leanImp < -Mathf.PI)
        {
            MemoryScript.locSwingRecord.leanImp = 0.0;
        }
        if (MemoryScript.locSwingRecord.lieAddr > Mathf.PI || MemoryScript.locSwingRecord.lieAddr < -Mathf.PI)
        {
            MemoryScript.locSwingRecord.lieAddr = 0.0;
        }
        if (MemoryScript.locSwingRecord.lieImpact > Mathf.PI || MemoryScript.locSwingRecord.lieImpact < -Mathf.PI)
        {
            MemoryScript.locSwingRecord.lieImpact = 0.0;
        }
        // Lean angles keep their sign, while lie angles are negated.
        modifyLeanAddressAngle = (float)MemoryScript.locSwingRecord.leanAddr * 180f / Mathf.PI;
        modifyLeanImpactAngle = (float)MemoryScript.locSwingRecord.leanImp * 180f / Mathf.PI;
        modifyLieAddressAngle = -(float)MemoryScript.locSwingRecord.lieAddr * 180f / Mathf.PI;
        modifyLieImpactAngle = -(float)MemoryScript.locSwingRecord.lieImpact * 180f / Mathf.PI;
        // Left-handed lie angles are mirrored as 180 minus the angle.
        if (!this.bRightHand)
        {
            modifyLieAddressAngle = 180.0f - modifyLieAddressAngle;
            modifyLieImpactAngle = 180.0f - modifyLieImpactAngle;
        }
        // Texts show whole degrees of the magnitude: 0.1 rad of lean is 5.73 deg and shows "6deg".
        if (leanAddrValue != null)
        {
            leanAddrValue.text = string.Format("{0:N0}deg",Mathf.Abs(modifyLeanAddressAngle));
        }
        if (leanImpactValue != null)
        {
            leanImpactValue.text = string.Format("{0:N0}deg", Mathf.Abs(modifyLeanImpactAngle));
        }
        if (lieAddrValue != null)
        {
            lieAddrValue.text = string.Format("{0:N0}deg", Mathf.Abs(modifyLieAddressAngle));
        }
        if (lieImpactValue != null)
        {
            lieImpactValue.text = string.Format("{0:N0}deg", Mathf.Abs(modifyLieImpactAngle));
        }

        // The pictures get the signed angles, not the absolute values shown in the labels.
        this.RotateLeanPicAndSetAngle(modifyLeanAddressAngle, modifyLeanImpactAngle, this.bRightHand);
        this.RotateLiePicAndSetAngle(modifyLieAddressAngle, modifyLieImpactAngle, this.bRightHand);
    }

    private void OnSwingPlaneClick()
    {
        // Looks up the radio by the global object name "DirectionButtons". Indices 0, 1, 2 and 3
        // select the Front, Left, Plane and Right views; any other index changes nothing.
        RadioControlScript radioControl = GameObject.Find("DirectionButtons").GetComponent<RadioControlScript>();
        if (radioControl.SelectIndex == 0)
        {
            NGUIDebug.Log("Front GO!");
            UITexture p = this.planePageBg.GetComponent<UITexture>();
            p.material = this.frontPlaneMaterial;
            // Each view sets a background material, tweens the reference plane (child 0) and the
            // swing lines (child 1) over 0.15 seconds, and moves the lines to that view's
            // position.
            TweenRotation.Begin(planeLines.transform.GetChild(0).gameObject, 0.15f, Quaternion.Euler(-(float)swingLineDeg, 0.0f, 0.0f));
            TweenRotation.Begin(planeLines.transform.GetChild(1).gameObject, 0.15f, Quaternion.Euler(0.0f, 0.0f, 0.0f));

            this.dynamicPosition(planeLines.transform.GetChild(1), "Front");
        }
        if (radioControl.SelectIndex == 1)
        {
            NGUIDebug.Log("Left Go!");
            UITexture p = this.planePageBg.GetComponent<UITexture>();
            p.material = this.leftPlaneMaterial;
            TweenRotation.Begin(planeLines.transform.GetChild(0).gameObject, 0.15f, Quaternion.Euler(-(float)swingLineDeg, -90.0f, 0.0f));
            TweenRotation.Begin(planeLines.transform.GetChild(1).gameObject, 0.15f, Quaternion.Euler(0.0f, -90.0f, 0.0f));

            this.dynamicPosition(planeLines.transform.GetChild(1), "Left");
        }
        if (radioControl.SelectIndex == 2)
        {
            NGUIDebug.Log("Plane Go!");
            UITexture p = this.planePageBg.GetComponent<UITexture>();
            p.material = this.planePlaneMaterial;
            // In the Plane view the reference lies flat at x = 90, and the lines tilt by 90 +
            // swingLineDeg and turn 180 degrees on y.
            TweenRotation.Begin(planeLines.transform.GetChild(0).gameObject, 0.15f, Quaternion.Euler(90.0f, 0.0f, 0.0f));
            TweenRotation.Begin(planeLines.transform.GetChild(1).gameObject, 0.15f, Quaternion.Euler(90.0f + (float)swingLineDeg, 180.0f, 0.0f));

            this.dynamicPosition(planeLines.transform.GetChild(1), "Plane");

        }
        if (radioControl.SelectIndex == 3)
        {
            NGUIDebug.Log("Right Go!");
            UITexture p = this.planePageBg.GetComponent<UITexture>();
            p.material = this.rightPlaneMaterial;
            TweenRotation.Begin(planeLines.transform.GetChild(0).gameObject, 0.15f, Quaternion.Euler(-(float)swingLineDeg, 90.0f, 0.0f));
            TweenRotation.Begin(planeLines.transform.GetChild(1).gameObject, 0.15f, Quaternion.Euler(0.0f, 90.0f, 0.0f));

            this.dynamicPosition(planeLines.transform.GetChild(1), "Right");
        }
    }

    //点击以后全屏，挡住另外三个，并且前进和后退选择
    public void OnClickSubDashboard(GameObject targetObject)
    {
        // Acts only when the page's x scale exactly equals the closed value, so clicking an
        // already enlarged page does nothing. It enlarges the page to scale 1, centers it at z =
        // -100, widens its collider to 960 x 640, stops dragging by zeroing the draggable scale,
        // and hides the arrows.
        BoxCollider targetBoxCollider = targetObject.GetComponent<BoxCollider>();
        if (targetObject.transform.localScale.x == this.SubDashboard_STATE_CLOSE)
        {
            // Must be set before dynamicSetTitleSprite, which reads this page's name.
            this.currentSelectedPanel = targetObject;
            UIDraggablePanel draggablePanel = this.wholeCenterPanels.GetComponent<UIDraggablePanel>();
            draggablePanel.scale.x = 0f;
            rightArrow.SetActiveRecursively(false);
            leftArrow.SetActiveRecursively(false);
            this.isBigSubDashboard = true;
            Vector3 targetScale = targetObject.transform.localScale;
            targetScale.x = this.SubDashboard_STATE_OPEN;
            targetScale.y = this.SubDashboard_STATE_OPEN;
            targetObject.transform.localScale = targetScale;
            Vector3 targetPosition = targetObject.transform.localPosition;
            targetPosition.x = 0.0f;
            targetPosition.y = 0.0f;
            targetPosition.z = -100.0f;
            targetObject.transform.localPosition = targetPosition;
            Vector3 targetClickPosition = targetBoxCollider.size;
            targetClickPosition.x = 960.0f;
            targetClickPosition.y = 640.0f;
            targetBoxCollider.size = targetClickPosition;
            // Hides the pages that share this page's screen; OnClickBack shows them again with the
            // same call.
            DynamicHideOrShowOtherSubDashboard(targetObject.name, false);
            // The enlarged page's Texture goes to depth 3, or 1 for the ball-spin page.
            // OnClickBack resets it to 0.
            if(!"Page_7_BallSpin".Equals(targetObject.name))
            {
                if (targetObject.transform.FindChild("Texture") != null)
                {
                    UITexture targetTexture = targetObject.transform.FindChild("Texture").GetComponent<UITexture>();
                    targetTexture.depth = 3;
                }
            }
            else
            {
                if (targetObject.transform.FindChild("Texture") != null)
                {
                    UITexture targetTexture = targetObject.transform.FindChild("Texture").GetComponent<UITexture>();
                    targetTexture.depth = 1;
                }
            }
            // Swing plane only: the direction buttons move to z = -20 and the hint to y = -27.
            // OnClickBack sets z = 300 and y = -80.
            if ("Page_4_Swing Plane".Equals(targetObject.name))
            {
                
                GameObject targetDirectionButtons = targetObject.transform.FindChild("DirectionButtons").gameObject;
                Vector3 targetPos = targetDirectionButtons.transform.localPosition;
                targetPos.z = -20.0f;
                targetDirectionButtons.transform.localPosition = targetPos;
                GameObject targetSwingPlaneObject = targetObject.transform.FindChild("HintLabel").gameObject;
                Vector3 targetSwingPlanePos = targetSwingPlaneObject.transform.localPosition;
                targetSwingPlanePos.y = -27.0f;
                targetSwingPlaneObject.transform.localPosition = targetSwingPlanePos;
            }

            //carry & distance
            if ("Page_5_Carry&Distance".Equals(targetObject.name))
            {
                // Restarts the carry and deviation line animation each time the carry page opens.
                this.showCarryDeviationPanelAnimation();
            }

            //change up bottom panel
            this.changeCoverPanelPosition(true);

            // Shows back and statistics and hides menu, history and 3D. Statistics is then hidden
            // again for every page except the first three, the only pages ClickToStatisticsScreen
            // maps to a scene.
            this.setLocalSubDashboardToOpen();

            if ((!"Page_1_Club Head Speed".Equals(targetObject.name))
                && (!"Page_2_Swing Tempo".Equals(targetObject.name))
                && (!"Page_3_Face_Deg".Equals(targetObject.name)))
            {
                this.statisticsButton.SetActive(false);
            }
            this.dynamicSetTitleSprite(true);
        }
        else
        {
        }
    }

    private void DynamicHideOrShowOtherSubDashboard(string subDashboardName, bool isShow)
    {
        // Pages 1 to 3 hide the swing plane page only through its lines and its Texture child, not
        // the whole page. Page 4 hides the other three whole pages, and pages 5 to 8 hide the
        // other three of their own grid. Unknown names log an error and change nothing.
        switch (subDashboardName)
        {
            case "Page_1_Club Head Speed":
                {
                    this.planeLines.SetActive(isShow);
                    this.planePage.transform.FindChild("Texture").gameObject.SetActive(isShow);
                    this.tempoPage.SetActiveRecursively(isShow);
                    this.degPage.SetActiveRecursively(isShow);
                    break;
                }
            case "Page_2_Swing Tempo":
                {
                    this.speedPage.SetActiveRecursively(isShow);
                    this.degPage.SetActiveRecursively(isShow);
                    this.planeLines.SetActive(isShow);
                    this.planePage.transform.FindChild("Texture").gameObject.SetActive(isShow);

                    break;
                }
            case "Page_3_Face_Deg":
                {
                    this.speedPage.SetActiveRecursively(isShow);
                    this.tempoPage.SetActiveRecursively(isShow);
                    this.planeLines.SetActive(isShow);
                    this.planePage.transform.FindChild("Texture").gameObject.SetActive(isShow);

                    break;
                }

            case "Page_4_Swing Plane":
                {
                    this.degPage.SetActiveRecursively(isShow);
                    this.tempoPage.SetActiveRecursively(isShow);
                    this.speedPage.SetActiveRecursively(isShow);
                    break;
                }
            case "Page_5_Carry&Distance":
                {

                    this.spinPage.SetActiveRecursively(isShow);
                    this.launchPage.SetActiveRecursively(isShow);
                    this.shaftPage.SetActiveRecursively(isShow);
                    break;
                }
            case "Page_6_Launch":
                {
                    this.spinPage.SetActiveRecursively(isShow);
                    this.carryPage.SetActiveRecursively(isShow);
                    this.shaftPage.SetActiveRecursively(isShow);

                    break;
                }
            case "Page_7_BallSpin":
                {
                    this.launchPage.SetActiveRecursively(isShow);
                    this.carryPage.SetActiveRecursively(isShow);
                    this.shaftPage.SetActiveRecursively(isShow);

                    break;
                }
            case "Page_8_ShaftDeg":
                {
                    this.launchPage.SetActiveRecursively(isShow);
                    this.carryPage.SetActiveRecursively(isShow);
                    this.spinPage.SetActiveRecursively(isShow);

                    break;
                }
            default:
                {
                    print("Error:Don't recogize the subdashboard name!");
                    break;
                }
        }
    }

    public List<Vector3> ParseVertexs(string points, float scale = 1.0f)
    {
        // Expects "x,y,z" triples joined by '|'. Entries with fewer than three parts, such as an
        // empty one after a trailing '|', are skipped, and extra parts are ignored. float.Parse
        // uses the current culture and throws on text that is not a number.
        List<Vector3> vertexsList = new List<Vector3>();
        string[] vertexsStrArray = points.Split('|');

        foreach (string str in vertexsStrArray)
        {
            string[] vertexArray = str.Split(',');
            if (vertexArray.Length < 3)
            {
                continue;
            }

            Vector3 vertex = new Vector3(float.Parse(vertexArray[0]), float.Parse(vertexArray[1]), float.Parse(vertexArray[2]));
            // File type 7 negates only x; any other type negates z and lowers y by 1. Example:
            // "1,2,3" with file type 0 and scale 10 gives (10, 10, -30).
            if (MemoryScript.locSwingRecord.fileType == 7)
            {
                vertex.x = -vertex.x;
            }
            else
            {
                vertex.z = -vertex.z;
                vertex.y = vertex.y - 1;
            }
            vertex *= scale;
            vertexsList.Add(vertex);
        }

        return vertexsList;
    }

    private void InitLines()
    {
        Vector3 startPoint = backVertexs[0];
    }

    private void FaceOpen(float face, bool bRightHand)
    {
        // Shows the face angle in degrees. A right-handed record rotates the arrow by -face and a
        // left-handed one by +face; left-handed also moves the diagram and text 200 units down.
        GameObject faceOpenObject = degPage.transform.FindChild("FaceOpenValue").gameObject;
        if (faceOpenObject == null)
        {
            return;
        }

        TextMesh faceOpenText = faceOpenObject.GetComponent<TextMesh>();
        GameObject faceLine = degPage.transform.FindChild("FaceLine").gameObject;
        UISprite faceLabel = faceLine.GetComponent<UISprite>();
        UISprite faceDiagram = degPage.transform.FindChild("Sprite (deg_face open)").gameObject.GetComponent<UISprite>();

        if (bRightHand)
        {
            faceLine.transform.localRotation = Quaternion.Euler(0, 0, -face);
        }
        else
        {
            faceLine.transform.localRotation = Quaternion.Euler(0, 0, face);
            Vector3 targetFaceDiagramTransform = faceDiagram.gameObject.transform.localPosition;
            faceDiagram.gameObject.transform.localPosition = new Vector3(targetFaceDiagramTransform.x, targetFaceDiagramTransform.y - 200.0f,
                                        targetFaceDiagramTransform.z);
            Vector3 targetOpenText = faceOpenObject.transform.localPosition;
            faceOpenObject.transform.localPosition = new Vector3(targetOpenText.x, targetOpenText.y - 200.0f, targetOpenText.z);
        }
        // Negative means closed (red arrow), positive means open (green), and zero shows a square.
        // The value is flipped to its magnitude before the text is built, so -3.4 shows "3.4 deg".
        if (face < 0.0f)
        {
            face = -face;

            faceDiagram.spriteName = "deg_face_closed";
            faceLabel.spriteName = "arrow1_red";
        }
        else if (face > 0.0f)
        {
            faceDiagram.spriteName = "deg_face_open";
            faceLabel.spriteName = "arrow1_green";
        }
        else
        {
            faceDiagram.spriteName = "square";
            faceLabel.spriteName = "arrow1_green";
        }
        faceOpenText.text = face.ToString() + " deg";
    }

    private void PathOut(float path, bool bRightHand)
    {
        // Shows the path angle. The line turns to 90 - path for right-handed and path - 90 for
        // left-handed, so a 2.5 deg path gives 87.5 and -87.5; left-handed also moves the diagram
        // and text 200 units up.
        GameObject pathOpenObject = degPage.transform.FindChild("PathInOutValue").gameObject;
        if (pathOpenObject == null)
        {
            return;
        }
        TextMesh pathInOutText = pathOpenObject.GetComponent<TextMesh>();
        GameObject pathDiagram = degPage.transform.FindChild("PathSprite").gameObject;
        GameObject pathLine = degPage.transform.FindChild("PathLine").gameObject;
        UISprite pathLabel = pathLine.GetComponent<UISprite>();
        UISprite pathSprite = pathDiagram.GetComponent<UISprite>();

        if (bRightHand)
        {
            pathLine.transform.localRotation = Quaternion.Euler(0, 0, -path + 90);
        }
        else
        {
            pathLine.transform.localRotation = Quaternion.Euler(0, 0, path - 90);
            Vector3 targetPathSprite = pathSprite.gameObject.transform.localPosition;
            pathSprite.gameObject.transform.localPosition = new Vector3(targetPathSprite.x, targetPathSprite.y + 200.0f, targetPathSprite.z);
            Vector3 targetText = pathOpenObject.transform.localPosition;
            pathOpenObject.transform.localPosition = new Vector3(targetText.x, targetText.y + 200.0f, targetText.z);
        }
        // Negative selects the out-to-in picture with a red arrow, positive in-to-out with green,
        // and zero a straight picture with green.
        if (path < 0.0f)
        {
            path = -path;

            pathSprite.spriteName = "deg_path_out_in";
            pathLabel.spriteName = "arrow2_red";
        }
        else if (path > 0.0f)
        {
            pathSprite.spriteName = "deg_path_in_out";
            pathLabel.spriteName = "arrow2_green";
        }
        else
        {
            pathSprite.spriteName = "straight";
            pathLabel.spriteName = "arrow2_green";
        }

        pathInOutText.text = path.ToString() + " deg";

    }

    public void ChangeToSwingOKScene()
    {
        // Scene changes are guarded by a shared LOCK state: a second click while a load is in
        // progress returns early. The lock is set before the load starts.
        if (MemoryScript.GetInstance().GetCurSceenState() == MemoryScript.CurSceenState.LOCK)
        {
            return;
        }

        MemoryScript.GetInstance().SetCurSceenState(MemoryScript.CurSceenState.LOCK);
        MemoryScript.GetInstance().SetLoadPanel(this.loadingPageObject);
        MemoryScript.GetInstance().setLocalState(MemoryScript.AppState.CONNECTED);
        Resources.UnloadUnusedAssets();
        MemoryScript.GetInstance().LoadLevel("Swing_OK_Line", true, false);
    }

    public void ChangeToHistoryScene()
    {
        if (MemoryScript.GetInstance().GetCurSceenState() == MemoryScript.CurSceenState.LOCK)
        {
            return;
        }
        // Before loading History, the club name is backed up and the state is cleared without the
        // flag that OnBackToCalibrate passes.
        MemoryScript.GetInstance().backupClubName();
        MemoryScript.GetInstance().SetCurSceenState(MemoryScript.CurSceenState.LOCK);
        MemoryScript.GetInstance().SetLoadPanel(this.loadingPageObject);
        MemoryScript.GetInstance().clearState(false);
        MemoryScript.GetInstance().setLocalState(MemoryScript.AppState.CONNECTED);
        Resources.UnloadUnusedAssets();
        MemoryScript.GetInstance().LoadLevel("History", true, true);
    }

    private void initMenuContent()
    {
        // Both radios are found by global name. Manual swing-again selects index 0 and auto
        // selects 1. The audio setting is 1 only for the exact string "On"; any other value,
        // including empty, selects the mute index 0.
        RadioControlScript autoManual = GameObject.Find("Auto_Manual").GetComponent<RadioControlScript>();
        RadioControlScript onOffSwitch = GameObject.Find("On_Mute").GetComponent<RadioControlScript>();
        if (MemoryScript.GetInstance().isManualSwingAgain)
        {
            autoManual.SelectIndex = 0;
        }
        else
        {
            autoManual.SelectIndex = 1;
        }

        if ("On".Equals(MemoryScript.GetInstance().M_GetUserIsPlayAudio()))
        {
            onOffSwitch.SelectIndex = 1;
        }
        else
        {
            onOffSwitch.SelectIndex = 0;
        }
        // In challenge mode the default-screen option is hidden; otherwise it is shown and its
        // radio is synced from the saved view mode.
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

    private void initScreenWithPreviousLevel()
    {
        // Coming from Swing_Now shows the menu (after syncing its radios) and history and hides
        // back. Any other previous scene shows only back and the title, and leaves the menu radios
        // at their scene defaults.
        if (!MemoryScript.GetInstance().GetPreviousLevelName().Equals("Swing_Now"))
        {
            this.menuButton.SetActiveRecursively(false);
            swingAgainButton.SetActiveRecursively(false);
            titleLabelSprite.gameObject.SetActiveRecursively(true);
            backButton.SetActiveRecursively(true);
            this.historyButton.SetActive(false);
        }
        else
        {
            this.initMenuContent();
            this.menuButton.SetActiveRecursively(true);
            backButton.SetActiveRecursively(false);
            this.historyButton.SetActive(true);
        }
        NGUIDebug.Log("Finished init screen", Color.white);

    }

    public void OnClickBack()
    {
        // With nothing enlarged, Back leaves for the previous scene. Otherwise it shrinks the page
        // to 0.49, returns it to its stored home x and y, sets z to -76 for the launch page or -10
        // for the others, resets its collider to 900 x 480, and shows its neighbours again.
        if (this.currentSelectedPanel == null)
        {
            MemoryScript.GetInstance().SetLoadPanel(this.loadingPageObject);
            Resources.UnloadUnusedAssets();
            MemoryScript.GetInstance().LoadPreviousLevel(true);
        }
        else
        {
            BoxCollider targetBoxCollider = currentSelectedPanel.GetComponent<BoxCollider>();
            UIDraggablePanel draggablePanel = this.wholeCenterPanels.GetComponent<UIDraggablePanel>();
            draggablePanel.scale.x = 3.5f;
            this.rightArrow.SetActiveRecursively(true);
            this.leftArrow.SetActiveRecursively(true);
            this.isBigSubDashboard = false;
            if (this.currentSelectedPanel.transform.FindChild("Texture") != null)
            {
                UITexture targetTexture = this.currentSelectedPanel.transform.FindChild("Texture").GetComponent<UITexture>();
				targetTexture.depth = 0;
            }
            Vector3 targetScale = this.currentSelectedPanel.transform.localScale;
            targetScale.x = this.SubDashboard_STATE_CLOSE;
            targetScale.y = this.SubDashboard_STATE_CLOSE;
            this.currentSelectedPanel.transform.localScale = targetScale;
            Vector3 targetPosition = this.currentSelectedPanel.transform.localPosition;
            targetPosition.x = this.subDashboardX[this.currentSelectedPanel.name];
            targetPosition.y = this.subDashboardY[this.currentSelectedPanel.name];
            
            if ("Page_6_Launch".Equals(this.currentSelectedPanel.name))
            {
                targetPosition.z = -76f;
            }
            else
            {
                targetPosition.z = -10f;
            }

            this.currentSelectedPanel.transform.localPosition = targetPosition;
            Vector3 targetClickPosition = targetBoxCollider.size;
            targetClickPosition.x = 900.0f;
            targetClickPosition.y = 480.0f;
            targetBoxCollider.size = targetClickPosition;

            this.DynamicHideOrShowOtherSubDashboard(this.currentSelectedPanel.name, true);

            if ("Page_3_Face_Deg".Equals(this.currentSelectedPanel.name))
            {
                this.speedPage.SetActiveRecursively(true);
                this.tempoPage.SetActiveRecursively(true);
                this.planeLines.SetActive(true);
                this.planePage.transform.FindChild("Texture").gameObject.SetActive(true);
            }
            if ("Page_4_Swing Plane".Equals(this.currentSelectedPanel.name))
            {
                Vector3 targetDirectionButtonPosition = this.directionButtons.transform.localPosition;
                targetDirectionButtonPosition.z = 300.0f;
                this.directionButtons.transform.localPosition = targetDirectionButtonPosition;
                GameObject targetSwingPlaneObject = this.currentSelectedPanel.transform.FindChild("HintLabel").gameObject;
                Vector3 targetSwingPlanePos = targetSwingPlaneObject.transform.localPosition;
                targetSwingPlanePos.y = -80.0f;
                targetSwingPlaneObject.transform.localPosition = targetSwingPlanePos;
            }
            //recover the panel position.
            this.changeCoverPanelPosition(false);
            // Cleared before the button reset, so the next Back leaves the scene instead of
            // restoring a page.
            this.currentSelectedPanel = null;
            // The buttons match initScreenWithPreviousLevel, except that 3D is always shown again
            // and statistics hidden; the title returns to the plain dashboard sprite.
            if (MemoryScript.GetInstance().GetPreviousLevelName().Equals("Swing_Now"))
            {
                this.menuButton.SetActiveRecursively(true);
                this.backButton.SetActiveRecursively(false);
                this.historyButton.SetActiveRecursively(true);
            }
            else
            {
                this.menuButton.SetActiveRecursively(false);
                this.backButton.SetActiveRecursively(true);
            }
            this.mode3dButton.SetActiveRecursively(true);
            this.statisticsButton.SetActiveRecursively(false);
            this.dynamicSetTitleSprite(false);
            
        }
    }

    public void OnOpenVoiceClick()
    {
        // Acts only when the radio now shows index 1. It stores "On", the exact string
        // initMenuContent compares against.
        RadioControlScript voiceButton = GameObject.Find("On_Mute").GetComponent<RadioControlScript>();
        if (voiceButton.SelectIndex == (int)soundMode.ON)
        {
            NGUIDebug.Log("YOU CLICK OPEN VICE !!", Color.white);
            MemoryScript.GetInstance().IsPlayAudio = true;
            Plugins.setLocUserBPlayAudio(true);
            MemoryScript.GetInstance().M_SaveUserIsPlayAudio("On");
        }

    }

    public void OnMuteClick()
    {
        // Acts only at index 0 and stores "Mute"; any value other than "On" reads back as muted.
        RadioControlScript onmuteButton = GameObject.Find("On_Mute").GetComponent<RadioControlScript>();
        if (onmuteButton.SelectIndex == (int)soundMode.MUTE)
        {
            NGUIDebug.Log("YOU CLICK MUTE VICE !!", Color.white);
            MemoryScript.GetInstance().IsPlayAudio = false;
            Plugins.setLocUserBPlayAudio(false);
            MemoryScript.GetInstance().M_SaveUserIsPlayAudio("Mute");
        }
    }

    public void OnAutoSwingClick()
    {
        // Auto mode (index 1) hides the swing-again button, shows the title and updates the
        // setting locally and in the plugin.
        RadioControlScript autoButton = GameObject.Find("Auto_Manual").GetComponent<RadioControlScript>();
        if (autoButton.SelectIndex == (int)swingAgainMode.AUTO)
        {
            NGUIDebug.Log("YOU CLICK AUTO CLICK !!", Color.white);
            this.titleLabelSprite.gameObject.SetActiveRecursively(true);
            swingAgainButton.SetActiveRecursively(false);
            MemoryScript.GetInstance().isManualSwingAgain = false;
            Plugins.setLocUserBAutoSwingAgain(true);
            Plugins.addressAction();
        }
    }

    public void OnManualSwingClick()
    {
        RadioControlScript autoButton = GameObject.Find("Auto_Manual").GetComponent<RadioControlScript>();
        // Manual mode (index 0) hides the title; when connected it shows the swing-again button
        // and the title again. It then updates the setting and clears the state.
        if (autoButton.SelectIndex == (int)swingAgainMode.MANUAL)
        {
            NGUIDebug.Log("YOU CLICK MANUAL CLICK !!", Color.white);
            this.titleLabelSprite.gameObject.SetActiveRecursively(false);
            if (isConnectBT)
            {
                swingAgainButton.SetActiveRecursively(true);
                this.titleLabelSprite.gameObject.SetActiveRecursively(true);
            }
            MemoryScript.GetInstance().isManualSwingAgain = true;
            Plugins.setLocUserBAutoSwingAgain(false);
            MemoryScript.GetInstance().clearState(false);
        }
    }
    public void OnSwingAgainClick(GameObject targetObj)
    {
		// Sets the ADDRESS state and loads Calibration with the loading panel shown.
		Plugins.addressAction();
        MemoryScript.GetInstance().setLocalState(MemoryScript.AppState.ADDRESS);
        MemoryScript.GetInstance().SetLoadPanel(this.loadingPageObject);
        Resources.UnloadUnusedAssets();
        MemoryScript.GetInstance().LoadLevel("Calibration", true, true);
    }

    public void Scene_ChooseToMain()
    {
        // Before returning to Main, pending Bluetooth commands are cleared and the state is set to
        // IDLE.
        Plugins.clearBTcommands();
        MemoryScript.GetInstance().clearState(false);
        MemoryScript.GetInstance().setLocalState(MemoryScript.AppState.IDLE);
        MemoryScript.GetInstance().SetLoadPanel(this.loadingPageObject);
        Resources.UnloadUnusedAssets();
        MemoryScript.GetInstance().LoadLevel("Main", true, false);
    }

    public void OnBackToChangeClub()
    {
        // Loads NewChooseClub without registering a loading panel, after clearing Bluetooth
        // commands and state.
        Resources.UnloadUnusedAssets();
        Plugins.clearBTcommands();
        MemoryScript.GetInstance().clearState(false);
        MemoryScript.GetInstance().LoadLevel("NewChooseClub", false, true);
    }

    public void OnBackToCalibrate()
    {
        // The only handler here that calls clearState(true); it sets BEARING before loading
        // Calibration.
        Resources.UnloadUnusedAssets();
        MemoryScript.GetInstance().clearState(true);
        MemoryScript.GetInstance().setLocalState(MemoryScript.AppState.BEARING);
        MemoryScript.GetInstance().LoadLevel("Calibration", false, true);
    }
    //记录用户选择的按钮
    public void OnRadioDashboardClick()
    {
        // Index 0 (the value of soundMode.MUTE) means dashboard. The stored string is read back by
        // InitDashBoardMode.
        RadioControlScript onmuteButton = GameObject.Find("3DMode_Dashboard").GetComponent<RadioControlScript>();
        if (onmuteButton.SelectIndex == (int)soundMode.MUTE)
        {
            NGUIDebug.Log("CLICK DASHBOARD!!", Color.white);
            MemoryScript.GetInstance().SetSwingResultViewMode("DASHBOARD");
        }
    }

    public void OnRadio3DModeClick()
    {
        // Index 1 (the value of soundMode.ON) means 3D mode and stores "3DMODE".
        RadioControlScript onmuteButton = GameObject.Find("3DMode_Dashboard").GetComponent<RadioControlScript>();
        if (onmuteButton.SelectIndex == (int)soundMode.ON)
        {
            NGUIDebug.Log("CLICK 3DMODE!!", Color.white);
            MemoryScript.GetInstance().SetSwingResultViewMode("3DMODE");
        }
    }


    public void InitDashBoardMode()
    {
        string viewMode = "DASHBOARD";
        // An empty saved mode counts as dashboard. "3DMODE" selects index 1 and "DASHBOARD" index
        // 0; any other string leaves the radio unchanged.
        viewMode = MemoryScript.GetInstance().GetSwingResultViewMode();
        RadioControlScript radioButton_DashBoard = GameObject.Find("3DMode_Dashboard").GetComponent<RadioControlScript>();
        if (viewMode == string.Empty)
        {
            viewMode = "DASHBOARD";
        }
        if (viewMode == "3DMODE")
        {
            radioButton_DashBoard.SelectIndex = 1;
        }
        if (viewMode == "DASHBOARD")
        {
            radioButton_DashBoard.SelectIndex = 0;
        }

    }

    public void OnMenuOtherClick(GameObject vobject)
    {
        // Closes the menu only if it is open. It slides to the fixed point (-800, 0, 0) rather
        // than BackUpMenuPos, and re-enables the same four page colliders and the left-arrow
        // sprite.
        if (this.isMenuOpen == true)
        {
            BoxCollider speedBoxCollider = this.speedPage.GetComponent<BoxCollider>();
            BoxCollider degBoxCollider = this.degPage.GetComponent<BoxCollider>();
            BoxCollider carryBoxCollider = this.carryPage.GetComponent<BoxCollider>();
            BoxCollider spinBoxCollider = this.spinPage.GetComponent<BoxCollider>();
            TweenPosition.Begin(this.menuObject, 0.2f, new Vector3(-800, 0, 0));
            this.isMenuOpen = (!this.isMenuOpen) ? true : false;
            this.ShowMenuSprite(this.isMenuOpen);

            if (speedBoxCollider)
            {
                speedBoxCollider.enabled = true;
            }
            if (degBoxCollider)
            {
                degBoxCollider.enabled = true;
            }
            if (carryBoxCollider)
            {
                carryBoxCollider.enabled = true;
            }
            if (spinBoxCollider)
            {
                spinBoxCollider.enabled = true;
            }
            if (this.leftArrow.activeInHierarchy)
            {
                UISprite leftArrowSprite = this.leftArrow.GetComponent<UISprite>();
                leftArrowSprite.enabled = true;
            }

        }

    }

    public void InitMenuSprite()
    {
        // The menu-closing click area starts disabled; ShowMenuSprite switches it on and off with
        // the menu state.
        BoxCollider menuClickBox = this.MenuSprite.GetComponent<BoxCollider>();
        menuClickBox.enabled = false;
    }

    public void ShowMenuSprite(bool bOpen)
    {
        BoxCollider menuClickBox = this.MenuSprite.GetComponent<BoxCollider>();
        menuClickBox.enabled = bOpen;
    }

    private float parseAngle(float angle, float minScale, float maxScale)
    {
        // Clamps an angle into [minScale, maxScale]: 50 with limits ±45 returns 45, and -50
        // returns -45.
        if (angle > maxScale)
        {
            return maxScale;
        }
        if (angle < minScale)
        {
            return minScale;
        }
        return angle;
    }

    // start of the test function

    public UILabel Label_ChangeClubLabel;
    /// <summary>
    /// These labels are filled from the "DashBoard" XML section by InitUILabel.
    /// </summary>
    public UILabel Label_CalibrateLabel;
    public UILabel Label_DefaultScreen;
    public UILabel Label_SwingAgainLabel;
    public UILabel Label_AudioAssistLabel;
    public UILabel Label_Title;
    public UILabel Label_LabelBack;
    public UILabel Label_LabelTempo;
    public UILabel Label_LabelSwingPlane;
    public UILabel Label_LabelBackHint;
    public UILabel Label_LabelDownHint;
    public UILabel Label_CarryTitleLabel;
    public UILabel Label_DirectionLabel;
    public UILabel Label_HorizontalLaunchLabel;
    public UILabel Label_VerticalLaunchLabel;
    public UILabel Label_BackSpinLabel;
    public UILabel Label_DownSpinLabel;
    public UILabel Label_LabelDown;
    public UILabel Label_ImpactZoneLabel;
    public UILabel Label_RatioLabel;
    public UILabel Label_ShaftLeanLabel;
    public UILabel Label_ShaftLieLabel;
    public UILabel Label_ShaftLeanAddressLabel;
    public UILabel Label_ShaftLeanImpactLabel;
    public UILabel Label_ShaftLieAddressLabel;
    public UILabel Label_ShaftLieImpactLabel;

    /// <summary>
    /// Font passed to the alternate XML reader in testFunction.
    /// </summary>
    public UIFont JPTestFont;
    public void InitUILabel() {
        
        // Each label is filled from a DashBoard key and a label id. The carry direction label is
        // set separately by setCarryDeviationDirectionLabel during the carry plot.
        XMLTool.ReadXMLData(ref Label_ChangeClubLabel, "DashBoard", "ChangeClubLabel", "Label_ChangeClubLabel", true);
        XMLTool.ReadXMLData(ref Label_CalibrateLabel, "DashBoard", "CalibrateLabel", "Label_CalibrateLabel", true);
        XMLTool.ReadXMLData(ref Label_DefaultScreen, "DashBoard", "DefaultScreen", "Label_DefaultScreen", true);
        XMLTool.ReadXMLData(ref Label_SwingAgainLabel, "DashBoard", "SwingAgainLabel", "Label_SwingAgainLabel", true);
        XMLTool.ReadXMLData(ref Label_AudioAssistLabel, "DashBoard", "AudioAssistLabel", "Label_AudioAssistLabel", true);
        XMLTool.ReadXMLData(ref Label_Title, "DashBoard", "Title", "Label_Title", true);
        XMLTool.ReadXMLData(ref Label_LabelBack, "DashBoard", "LabelBack", "Label_LabelBack", true);
        XMLTool.ReadXMLData(ref Label_LabelTempo, "DashBoard", "LabelTempo", "Label_LabelTempo", true);
        XMLTool.ReadXMLData(ref Label_LabelSwingPlane, "DashBoard", "LabelSwingPlane", "Label_LabelSwingPlane", true);
        XMLTool.ReadXMLData(ref Label_LabelBackHint, "DashBoard", "LabelBackHint", "Label_LabelBackHint", true);
        XMLTool.ReadXMLData(ref Label_LabelDownHint, "DashBoard", "LabelDownHint", "Label_LabelDownHint", true);
        XMLTool.ReadXMLData(ref Label_CarryTitleLabel, "DashBoard", "CarryTitleLabel", "Label_CarryTitleLabel", true);
        XMLTool.ReadXMLData(ref Label_HorizontalLaunchLabel, "DashBoard", "HorizontalLaunchLabel", "Label_HorizontalLaunchLabel", true);
        XMLTool.ReadXMLData(ref Label_VerticalLaunchLabel, "DashBoard", "VerticalLaunchLabel", "Label_VerticalLaunchLabel", true);
        XMLTool.ReadXMLData(ref Label_BackSpinLabel, "DashBoard", "BackSpinLabel", "Label_BackSpinLabel", true);
        XMLTool.ReadXMLData(ref Label_DownSpinLabel, "DashBoard", "DownSpinLabel", "Label_DownSpinLabel", true);
        XMLTool.ReadXMLData(ref Label_LabelDown, "DashBoard", "LabelDown", "Label_LabelDown", true);
        XMLTool.ReadXMLData(ref Label_ImpactZoneLabel, "DashBoard", "FaceDegTitle", "Label_ImpactZoneLabel", true);
        XMLTool.ReadXMLData(ref Label_RatioLabel, "DashBoard", "LabelRatio", "Label_RatioLabel", true);
        XMLTool.ReadXMLData(ref Label_ShaftLeanLabel, "DashBoard", "ShaftLeanTitle", "Label_ShaftLeanLabel", true);
        XMLTool.ReadXMLData(ref Label_ShaftLieLabel, "DashBoard", "ShaftLieTitle", "Label_ShaftLieLabel", true);
        XMLTool.ReadXMLData(ref Label_ShaftLeanAddressLabel, "DashBoard", "ShaftLeanAddrTitle", "Label_ShaftLeanAddressLabel", true);
        XMLTool.ReadXMLData(ref Label_ShaftLeanImpactLabel, "DashBoard", "ShaftLeanImpTitle", "Label_ShaftLeanImpactLabel", true);
        XMLTool.ReadXMLData(ref Label_ShaftLieAddressLabel, "DashBoard", "ShaftLieAddrTitle", "Label_ShaftLieAddressLabel", true);
        XMLTool.ReadXMLData(ref Label_ShaftLieImpactLabel, "DashBoard", "ShaftLieImpTitle", "Label_ShaftLieImpactLabel", true);

    }
    public void testFunction() {
        // Reads text, position, size, line width and line count one by one for the first labels.
        // The last eight go through ReadXMLData4Test with JPTestFont.
        XMLTool.ReadText(ref Label_ChangeClubLabel, "DashBoard", "ChangeClubLabel", "Label_ChangeClubLabel");
        XMLTool.ReadPostion(ref Label_ChangeClubLabel, "DashBoard", "ChangeClubLabel", "Label_ChangeClubLabel");
        XMLTool.ReadSize(ref Label_ChangeClubLabel, "DashBoard", "ChangeClubLabel", "Label_ChangeClubLabel");
        XMLTool.ReadLineWidth(ref Label_ChangeClubLabel, "DashBoard", "ChangeClubLabel", "Label_ChangeClubLabel");
        XMLTool.ReadLineCount(ref Label_ChangeClubLabel, "DashBoard", "ChangeClubLabel", "Label_ChangeClubLabel");

        XMLTool.ReadText(ref Label_CalibrateLabel, "DashBoard", "CalibrateLabel", "Label_CalibrateLabel");
        XMLTool.ReadPostion(ref Label_CalibrateLabel, "DashBoard", "CalibrateLabel", "Label_CalibrateLabel");
        XMLTool.ReadSize(ref Label_CalibrateLabel, "DashBoard", "CalibrateLabel", "Label_CalibrateLabel");
        XMLTool.ReadLineWidth(ref Label_CalibrateLabel, "DashBoard", "CalibrateLabel", "Label_CalibrateLabel");
        XMLTool.ReadLineCount(ref Label_CalibrateLabel, "DashBoard", "CalibrateLabel", "Label_CalibrateLabel");

        XMLTool.ReadText(ref Label_DefaultScreen, "DashBoard", "DefaultScreen", "Label_DefaultScreen");
        XMLTool.ReadPostion(ref Label_DefaultScreen, "DashBoard", "DefaultScreen", "Label_DefaultScreen");
        XMLTool.ReadSize(ref Label_DefaultScreen, "DashBoard", "DefaultScreen", "Label_DefaultScreen");
        XMLTool.ReadLineWidth(ref Label_DefaultScreen, "DashBoard", "DefaultScreen", "Label_DefaultScreen");
        XMLTool.ReadLineCount(ref Label_DefaultScreen, "DashBoard", "DefaultScreen", "Label_DefaultScreen");

        XMLTool.ReadText(ref Label_SwingAgainLabel, "DashBoard", "SwingAgainLabel", "Label_SwingAgainLabel");
        XMLTool.ReadPostion(ref Label_SwingAgainLabel, "DashBoard", "SwingAgainLabel", "Label_SwingAgainLabel");
        XMLTool.ReadSize(ref Label_SwingAgainLabel, "DashBoard", "SwingAgainLabel", "Label_SwingAgainLabel");
        XMLTool.ReadLineWidth(ref Label_SwingAgainLabel, "DashBoard", "SwingAgainLabel", "Label_SwingAgainLabel");
        XMLTool.ReadLineCount(ref Label_SwingAgainLabel, "DashBoard", "SwingAgainLabel", "Label_SwingAgainLabel");

        XMLTool.ReadText(ref Label_AudioAssistLabel, "DashBoard", "AudioAssistLabel", "Label_AudioAssistLabel");
        XMLTool.ReadPostion(ref Label_AudioAssistLabel, "DashBoard", "AudioAssistLabel", "Label_AudioAssistLabel");
        XMLTool.ReadSize(ref Label_AudioAssistLabel, "DashBoard", "AudioAssistLabel", "Label_AudioAssistLabel");
        XMLTool.ReadLineWidth(ref Label_AudioAssistLabel, "DashBoard", "AudioAssistLabel", "Label_AudioAssistLabel");
        XMLTool.ReadLineCount(ref Label_AudioAssistLabel, "DashBoard", "AudioAssistLabel", "Label_AudioAssistLabel");

        XMLTool.ReadText(ref Label_Title, "DashBoard", "Title", "Label_Title");
        XMLTool.ReadPostion(ref Label_Title, "DashBoard", "Title", "Label_Title");
        XMLTool.ReadSize(ref Label_Title, "DashBoard", "Title", "Label_Title");
        XMLTool.ReadLineWidth(ref Label_Title, "DashBoard", "Title", "Label_Title");
        XMLTool.ReadLineCount(ref Label_Title, "DashBoard", "Title", "Label_Title");

        XMLTool.ReadText(ref Label_LabelBack, "DashBoard", "LabelBack", "Label_LabelBack");
        XMLTool.ReadPostion(ref Label_LabelBack, "DashBoard", "LabelBack", "Label_LabelBack");
        XMLTool.ReadSize(ref Label_LabelBack, "DashBoard", "LabelBack", "Label_LabelBack");
        XMLTool.ReadLineWidth(ref Label_LabelBack, "DashBoard", "LabelBack", "Label_LabelBack");
        XMLTool.ReadLineCount(ref Label_LabelBack, "DashBoard", "LabelBack", "Label_LabelBack");

        XMLTool.ReadText(ref Label_LabelTempo, "DashBoard", "LabelTempo", "Label_LabelTempo");
        XMLTool.ReadPostion(ref Label_LabelTempo, "DashBoard", "LabelTempo", "Label_LabelTempo");
        XMLTool.ReadSize(ref Label_LabelTempo, "DashBoard", "LabelTempo", "Label_LabelTempo");
        XMLTool.ReadLineWidth(ref Label_LabelTempo, "DashBoard", "LabelTempo", "Label_LabelTempo");
        XMLTool.ReadLineCount(ref Label_LabelTempo, "DashBoard", "LabelTempo", "Label_LabelTempo");

        XMLTool.ReadText(ref Label_LabelSwingPlane, "DashBoard", "LabelSwingPlane", "Label_LabelSwingPlane");
        XMLTool.ReadPostion(ref Label_LabelSwingPlane, "DashBoard", "LabelSwingPlane", "Label_LabelSwingPlane");
        XMLTool.ReadSize(ref Label_LabelSwingPlane, "DashBoard", "LabelSwingPlane", "Label_LabelSwingPlane");
        XMLTool.ReadLineWidth(ref Label_LabelSwingPlane, "DashBoard", "LabelSwingPlane", "Label_LabelSwingPlane");
        XMLTool.ReadLineCount(ref Label_LabelSwingPlane, "DashBoard", "LabelSwingPlane", "Label_LabelSwingPlane");

        XMLTool.ReadText(ref Label_LabelBackHint, "DashBoard", "LabelBackHint", "Label_LabelBackHint");
        XMLTool.ReadPostion(ref Label_LabelBackHint, "DashBoard", "LabelBackHint", "Label_LabelBackHint");
        XMLTool.ReadSize(ref Label_LabelBackHint, "DashBoard", "LabelBackHint", "Label_LabelBackHint");
        XMLTool.ReadLineWidth(ref Label_LabelBackHint, "DashBoard", "LabelBackHint", "Label_LabelBackHint");
        XMLTool.ReadLineCount(ref Label_LabelBackHint, "DashBoard", "LabelBackHint", "Label_LabelBackHint");

        XMLTool.ReadText(ref Label_LabelDownHint, "DashBoard", "LabelDownHint", "Label_LabelDownHint");
        XMLTool.ReadPostion(ref Label_LabelDownHint, "DashBoard", "LabelDownHint", "Label_LabelDownHint");
        XMLTool.ReadSize(ref Label_LabelDownHint, "DashBoard", "LabelDownHint", "Label_LabelDownHint");
        XMLTool.ReadLineWidth(ref Label_LabelDownHint, "DashBoard", "LabelDownHint", "Label_LabelDownHint");
        XMLTool.ReadLineCount(ref Label_LabelDownHint, "DashBoard", "LabelDownHint", "Label_LabelDownHint");

        XMLTool.ReadText(ref Label_CarryTitleLabel, "DashBoard", "CarryTitleLabel", "Label_CarryTitleLabel");
        XMLTool.ReadPostion(ref Label_CarryTitleLabel, "DashBoard", "CarryTitleLabel", "Label_CarryTitleLabel");
        XMLTool.ReadSize(ref Label_CarryTitleLabel, "DashBoard", "CarryTitleLabel", "Label_CarryTitleLabel");
        XMLTool.ReadLineWidth(ref Label_CarryTitleLabel, "DashBoard", "CarryTitleLabel", "Label_CarryTitleLabel");
        XMLTool.ReadLineCount(ref Label_CarryTitleLabel, "DashBoard", "CarryTitleLabel", "Label_CarryTitleLabel");

        XMLTool.ReadText(ref Label_HorizontalLaunchLabel, "DashBoard", "HorizontalLaunchLabel", "Label_HorizontalLaunchLabel");
        XMLTool.ReadPostion(ref Label_HorizontalLaunchLabel, "DashBoard", "HorizontalLaunchLabel", "Label_HorizontalLaunchLabel");
        XMLTool.ReadSize(ref Label_HorizontalLaunchLabel, "DashBoard", "HorizontalLaunchLabel", "Label_HorizontalLaunchLabel");
        XMLTool.ReadLineWidth(ref Label_HorizontalLaunchLabel, "DashBoard", "HorizontalLaunchLabel", "Label_HorizontalLaunchLabel");
        XMLTool.ReadLineCount(ref Label_HorizontalLaunchLabel, "DashBoard", "HorizontalLaunchLabel", "Label_HorizontalLaunchLabel");

        XMLTool.ReadText(ref Label_VerticalLaunchLabel, "DashBoard", "VerticalLaunchLabel", "Label_VerticalLaunchLabel");
        XMLTool.ReadPostion(ref Label_VerticalLaunchLabel, "DashBoard", "VerticalLaunchLabel", "Label_VerticalLaunchLabel");
        XMLTool.ReadSize(ref Label_VerticalLaunchLabel, "DashBoard", "VerticalLaunchLabel", "Label_VerticalLaunchLabel");
        XMLTool.ReadLineWidth(ref Label_VerticalLaunchLabel, "DashBoard", "VerticalLaunchLabel", "Label_VerticalLaunchLabel");
        XMLTool.ReadLineCount(ref Label_VerticalLaunchLabel, "DashBoard", "VerticalLaunchLabel", "Label_VerticalLaunchLabel");

        XMLTool.ReadText(ref Label_BackSpinLabel, "DashBoard", "BackSpinLabel", "Label_BackSpinLabel");
        XMLTool.ReadPostion(ref Label_BackSpinLabel, "DashBoard", "BackSpinLabel", "Label_BackSpinLabel");
        XMLTool.ReadSize(ref Label_BackSpinLabel, "DashBoard", "BackSpinLabel", "Label_BackSpinLabel");
        XMLTool.ReadLineWidth(ref Label_BackSpinLabel, "DashBoard", "BackSpinLabel", "Label_BackSpinLabel");
        XMLTool.ReadLineCount(ref Label_BackSpinLabel, "DashBoard", "BackSpinLabel", "Label_BackSpinLabel");

        XMLTool.ReadText(ref Label_DownSpinLabel, "DashBoard", "DownSpinLabel", "Label_DownSpinLabel");
        XMLTool.ReadPostion(ref Label_DownSpinLabel, "DashBoard", "DownSpinLabel", "Label_DownSpinLabel");
        XMLTool.ReadSize(ref Label_DownSpinLabel, "DashBoard", "DownSpinLabel", "Label_DownSpinLabel");
        XMLTool.ReadLineWidth(ref Label_DownSpinLabel, "DashBoard", "DownSpinLabel", "Label_DownSpinLabel");
        XMLTool.ReadLineCount(ref Label_DownSpinLabel, "DashBoard", "DownSpinLabel", "Label_DownSpinLabel");

        XMLTool.ReadText(ref Label_LabelDown, "DashBoard", "LabelDown", "Label_LabelDown");
        XMLTool.ReadPostion(ref Label_LabelDown, "DashBoard", "LabelDown", "Label_LabelDown");
        XMLTool.ReadSize(ref Label_LabelDown, "DashBoard", "LabelDown", "Label_LabelDown");
        XMLTool.ReadLineWidth(ref Label_LabelDown, "DashBoard", "LabelDown", "Label_LabelDown");
        XMLTool.ReadLineCount(ref Label_LabelDown, "DashBoard", "LabelDown", "Label_LabelDown");

        XMLTool.ReadXMLData4Test(ref Label_ImpactZoneLabel, "DashBoard", "FaceDegTitle", "Label_ImpactZoneLabel", true, this.JPTestFont, true);
        XMLTool.ReadXMLData4Test(ref Label_RatioLabel, "DashBoard", "LabelRatio", "Label_RatioLabel", true, this.JPTestFont, true);
        XMLTool.ReadXMLData4Test(ref Label_ShaftLeanLabel, "DashBoard", "ShaftLeanTitle", "Label_ShaftLeanLabel", true, this.JPTestFont, true);
        XMLTool.ReadXMLData4Test(ref Label_ShaftLieLabel, "DashBoard", "ShaftLieTitle", "Label_ShaftLieLabel", true, this.JPTestFont, true);
        XMLTool.ReadXMLData4Test(ref Label_ShaftLeanAddressLabel, "DashBoard", "ShaftLeanAddrTitle", "Label_ShaftLeanAddressLabel", true, this.JPTestFont, true);
        XMLTool.ReadXMLData4Test(ref Label_ShaftLeanImpactLabel, "DashBoard", "ShaftLeanImpTitle", "Label_ShaftLeanImpactLabel", true, this.JPTestFont, true);
        XMLTool.ReadXMLData4Test(ref Label_ShaftLieAddressLabel, "DashBoard", "ShaftLieAddrTitle", "Label_ShaftLieAddressLabel", true, this.JPTestFont, true);
        XMLTool.ReadXMLData4Test(ref Label_ShaftLieImpactLabel, "DashBoard", "ShaftLieImpTitle", "Label_ShaftLieImpactLabel", true, this.JPTestFont, true);
    }

    // end of the test function

    //swing again controller
    public void RefreshUISprite(GameObject targetObj)
    {
        // Switching a sprite off and on within one call makes its widget redraw; objects without a
        // UISprite are ignored.
        UISprite targetUIsprite = targetObj.GetComponent<UISprite>();
        if (targetUIsprite != null)
        {
            targetUIsprite.enabled = false;
            targetUIsprite.enabled = true;
        }
    }
    public void RefreshUIRadioButton(GameObject targetRadio)
    {
        // Refreshes sprites exactly two levels below the radio (the children of its children); a
        // null radio is ignored.
        if (targetRadio == null)
        {
            return;
        }
        for (int i = 0; i < targetRadio.transform.childCount; i++)
        {
            for (int j = 0; j < targetRadio.transform.GetChild(i).childCount; j++)
            {
                this.RefreshUISprite(targetRadio.transform.GetChild(i).GetChild(j).gameObject);
            }
        }
    }



    public void dynamicPosition(Transform targetLines, string directions)
    {
        // Moves the line group to the position of a linePositions child; unrecognised direction
        // strings leave it where it is.
        switch (directions)
        {
            case "Left":
                {
                    targetLines.localPosition = this.linePositions.transform.GetChild(1).transform.localPosition;
                    break;
                }
            case "Right":
                {
                    targetLines.localPosition = this.linePositions.transform.GetChild(3).transform.localPosition;
                    break;
                }
            case "Front":
                {
                    targetLines.localPosition = this.linePositions.transform.GetChild(2).transform.localPosition;
                    break;
                }
            case "Plane":
                {
                    targetLines.localPosition = this.linePositions.transform.GetChild(0).transform.localPosition;
                    break;
                }
        }
    }

    private float calcMaxMeasureInCarryPanel()
    {
        // Picks a scale level from strict thresholds. A carry of exactly 180 is not above 180, so
        // it falls to level 1 and returns 180; a carry of 9 or less returns 9.
        if (this.carryLevelDic.Count < 6)
        {
            this.initCarryLevelsDic();
        }
        if (this.carryValue > 180f)
        {
            return this.carryLevelDic[0];
        }
        if (this.carryValue > 135f)
        {
            return this.carryLevelDic[1];
        }
        if (this.carryValue > 45f)
        {
            return this.carryLevelDic[2];
        }
        if (this.carryValue > 18f)
        {
            return this.carryLevelDic[3];
        }
        if (this.carryValue > 9f)
        {
            return this.carryLevelDic[4];
        }
        return this.carryLevelDic[5];
    }

    private void dynamicCarryPanelMeasure()
    {
        // Uses the same thresholds as calcMaxMeasureInCarryPanel to choose one of the six tick
        // rows. Example: a carry of 30 chooses level 3, whose ticks are 5, 10, up to 45.
        if (this.carryLevelDic.Count < 6)
        {
            this.initCarryLevelsDic();
        }
        if (this.carryMeasuresDic.Count < 6)
        {
            this.initCarryMeasuresDic();
        }
        int curMeasuresDicIndex = 0;
        if (this.carryValue > 180f)
        {
            curMeasuresDicIndex = 0;
        }
        else if (this.carryValue > 135f)
        {
            curMeasuresDicIndex = 1;

        }
        else if (this.carryValue > 45f)
        {
            curMeasuresDicIndex = 2;
        }
        else if (this.carryValue > 18f)
        {
            curMeasuresDicIndex = 3;

        }
        else if (this.carryValue > 9f)
        {
            curMeasuresDicIndex = 4;
        }
        else
        {
            curMeasuresDicIndex = 5;
        }
        // measureObjs needs at least nine children with a TextMesh each.
        for (int i = 0; i < 9; i++)
        {
            TextMesh testMesh = measureObjs.transform.GetChild(i).GetComponent<TextMesh>();
            testMesh.text = carryMeasuresDic[curMeasuresDicIndex][i].ToString() + string.Empty;
        }

    }

    private void add320CarryPanelMeasure()
    {
        // Always writes the level-0 row, which makes the ticks 35, 70, up to 315.
        if (this.carryLevelDic.Count < 6)
        {
            this.initCarryLevelsDic();
        }
        if (this.carryMeasuresDic.Count < 6)
        {
            this.initCarryMeasuresDic();
        }
        for (int i = 0; i < 9; i++)
        {
            TextMesh testMesh = measureObjs.transform.GetChild(i).GetComponent<TextMesh>();
            testMesh.text = this.carryMeasuresDic[0][i] + string.Empty;
        }
    }

    private void initCarryLevelsDic()
    {
        // Dictionary.Add throws on a duplicate key, so this may only run on an empty dictionary.
        // Every caller checks for fewer than six entries first, and only this method adds to it.
        this.carryLevelDic.Add(0, 315f);
        this.carryLevelDic.Add(1, 180f);
        this.carryLevelDic.Add(2, 135f);
        this.carryLevelDic.Add(3, 45f);
        this.carryLevelDic.Add(4, 18f);
        this.carryLevelDic.Add(5, 9f);
    }
    private void initCarryMeasuresDic()
    {
        if (this.carryLevelDic.Count < 6)
        {
            this.initCarryLevelsDic();
        }
        for (int i = 0; i < 6; i++)
        {
            List<float> subList = new List<float>();
            for (int j = 0; j < 9; j++)
            {
                // Tick j is (j + 1) / 9 of the level's largest tick. Level 1 (180) gives 20, 40,
                // up to 180, and level 5 (9) gives 1 to 9.
                float tmp_Calc_value = ((j + 1) * carryLevelDic[i] / 9);
                subList.Add(tmp_Calc_value);

            }
            this.carryMeasuresDic.Add(i, subList);
        }
    }

    public void showCarryDeviationPanelAnimation()
    {
        // Resets targetStartIndex to 0 on each line's iLine2D component, if present.
        iLine2D carryILine = this.carryLine.GetComponent<iLine2D>();
        iLine2D deviationiLine = this.deviationLine.GetComponent<iLine2D>();
        if (carryILine != null)
        {
            carryILine.targetStartIndex = 0;
        }
        if (deviationiLine != null)
        {
            deviationiLine.targetStartIndex = 0;
        }
    }

    private void RotateLeanPicAndSetAngle(float leanAddrAngle, float leanImpAngle, bool bRightHand)
    {
        // Each picture and circle is fetched by child name; a missing component logs an error and
        // stops before anything is rotated.
        GameObject tmpLeanAddrPics = this.shaftLeanAddrPics.transform.FindChild("ShaftLeanAddrPic").gameObject;

        if (tmpLeanAddrPics == null)
        {
            print("Error:don't get ShaftLeanAddrPic");
            return;
        }
        UIFilledSprite tmpLeanAddCircle = this.shaftLeanAddrPics.transform.FindChild("ShaftLeanAddrCircle").GetComponent<UIFilledSprite>();
        if (tmpLeanAddCircle == null)
        {
            print("Error:don't get ShaftLeanAddrCircle sprite");
            return;
        }
        GameObject tmpLeanImpPics = this.shaftLeanImpPics.transform.FindChild("ShaftLeanImpPic").gameObject;
        if (tmpLeanImpPics == null)
        {
            print("Error:don't get ShaftLeanImpPic");
            return;
        }
        UIFilledSprite tmpLeanImpCircle = this.shaftLeanImpPics.transform.FindChild("ShaftLeanImpCircle").GetComponent<UIFilledSprite>();
        if (tmpLeanImpCircle == null)
        {
            print("Error:don't get shaftLeanImpCircle sprite");
            return;
        }

        // Right-handed: the picture turns by -(angle - 12.4) and the circle fills angle/360, so a
        // lean of 6 deg gives a rotation of 6.4 and a fill of about 0.017.
        if (bRightHand)
        {
            tmpLeanAddrPics.transform.localRotation = Quaternion.Euler(0, 0, -(leanAddrAngle - 12.4f));
            tmpLeanImpPics.transform.localRotation = Quaternion.Euler(0, 0, -(leanImpAngle - 12.4f));

            tmpLeanAddCircle.fillAmount = leanAddrAngle / 360;
            tmpLeanImpCircle.fillAmount = leanImpAngle / 360;
        }
        else
        {
            // Left-handed: the sprites swap to "lean_left", and the pictures move 54 units right.
            // The move is relative, so this must run once per load. The pictures then turn by
            // angle - 13.4, and the circles are flipped before filling.
            UISprite tmpLeanAddSprite = tmpLeanAddrPics.GetComponent<UISprite>();
            if (tmpLeanAddSprite != null)
            {
                tmpLeanAddSprite.spriteName = "lean_left";
            }
            UISprite tmpLeanImpSprite = tmpLeanImpPics.GetComponent<UISprite>();
            if (tmpLeanImpSprite != null)
            {
                tmpLeanImpSprite.spriteName = "lean_left";
            }
            Vector3 leanAddPosV3 = tmpLeanAddrPics.transform.localPosition;
            Vector3 leanImpPosV3 = tmpLeanImpPics.transform.localPosition;
            tmpLeanAddrPics.transform.localPosition = new Vector3(leanAddPosV3.x + 54, leanAddPosV3.y, leanAddPosV3.z);
            tmpLeanImpPics.transform.localPosition = new Vector3(leanImpPosV3.x + 54, leanImpPosV3.y, leanImpPosV3.z);

            tmpLeanAddrPics.transform.localRotation = Quaternion.Euler(0, 0, leanAddrAngle - 13.4f);
            tmpLeanImpPics.transform.localRotation = Quaternion.Euler(0, 0, leanImpAngle - 13.4f);
            tmpLeanAddCircle.gameObject.transform.localRotation = Quaternion.Euler(0, 180, 180);
            tmpLeanImpCircle.gameObject.transform.localRotation = Quaternion.Euler(0, 180, 180);
            tmpLeanAddCircle.fillAmount = leanAddrAngle / 360;
            tmpLeanImpCircle.fillAmount = leanImpAngle / 360;
        }
    }

    private void RotateLiePicAndSetAngle(float lieAddrAngle, float lieImpAngle, bool bRightHand)
    {
        // Each lie picture and circle is fetched by child name; a missing one logs an error and
        // stops.
        GameObject tmpLieAddrPics = this.shaftLieAddrPics.transform.FindChild("ShaftLieAddrPic").gameObject;
        if (tmpLieAddrPics == null)
        {
            print("Error:don't get shaftLieAddrPic");
            return;
        }
        UIFilledSprite tmpLieAddrCircle = this.shaftLieAddrPics.transform.FindChild("ShaftLieAddrCircle").GetComponent<UIFilledSprite>();
        if (tmpLieAddrCircle == null)
        {
            print("Error:don't get shaftLieAddrCircle sprite");
            return;
        }

        GameObject tmpLieImpPics = this.shaftLieImpPics.transform.FindChild("ShaftLieImpPic").gameObject;
        if (tmpLieImpPics == null)
        {
            print("Error:don't get shaftLieImpPic");
            return;
        }
        UIFilledSprite tmpLieImpCircle = this.shaftLieImpPics.transform.FindChild("ShaftLieImpCircle").GetComponent<UIFilledSprite>();
        if (tmpLieImpCircle == null)
        {
            print("Error:don't get ShaftLieImpCircle sprite");
            return;
        }


        // Right-handed: the picture turns by -63 + angle and the circle fills angle/360.
        if (bRightHand)
        {
            tmpLieAddrPics.transform.localRotation = Quaternion.Euler(0, 0, -63 + lieAddrAngle);
            tmpLieImpPics.transform.localRotation = Quaternion.Euler(0, 0, -63 + lieImpAngle);
            tmpLieAddrCircle.fillAmount = lieAddrAngle / 360;
            tmpLieImpCircle.fillAmount = lieImpAngle / 360;
        }
        else
        {
            // Left-handed: the sprites swap to "lie_left", the circles move to the absolute x
            // positions 33.5 and 47.4, the pictures turn by 63 - angle, and the circles are
            // rotated (0, 180, 270).
            UISprite tmpLieAddrSprite = tmpLieAddrPics.GetComponent<UISprite>();
            if (tmpLieAddrSprite != null)
            {
                tmpLieAddrSprite.spriteName = "lie_left";
            }
            UISprite tmpLieImpSprite = tmpLieImpPics.GetComponent<UISprite>();
            if (tmpLieImpSprite != null)
            {
                tmpLieImpSprite.spriteName = "lie_left";
            }

            Vector3 leanAddPosV3 = tmpLieAddrCircle.gameObject.transform.localPosition;
            Vector3 leanImpPosV3 = tmpLieImpCircle.gameObject.transform.localPosition;
            tmpLieAddrCircle.gameObject.transform.localPosition = new Vector3(33.5f, leanAddPosV3.y, leanAddPosV3.z);
            tmpLieImpCircle.gameObject.transform.localPosition = new Vector3(47.4f, leanImpPosV3.y, leanImpPosV3.z);

            tmpLieAddrPics.transform.localRotation = Quaternion.Euler(0, 0, 63 - lieAddrAngle);
            tmpLieImpPics.transform.localRotation = Quaternion.Euler(0, 0, 63 - lieImpAngle);
            tmpLieAddrCircle.gameObject.transform.localRotation = Quaternion.Euler(0, 180, 270);
            tmpLieImpCircle.gameObject.transform.localRotation = Quaternion.Euler(0, 180, 270);
            tmpLieAddrCircle.fillAmount = lieAddrAngle / 360;
            tmpLieImpCircle.fillAmount = lieImpAngle / 360;
        }

    }

    private void setCarryDeviationDirectionLabel(string direction)
    {
        // Loads the left or right text variant from XML into the DirectionLabel child; any string
        // other than "left" uses the right variant.
        UILabel targetLabel = deviationLabelObjects.transform.FindChild("DirectionLabel").GetComponent<UILabel>();
        switch (direction)
        {
            case "left":
                {
                    XMLTool.ReadXMLData(ref targetLabel, "DashBoard", "DirectionLabel", "Label_DirectionLabel_Left", true);
                    break;
                }
            case "right":
                {
                    XMLTool.ReadXMLData(ref targetLabel, "DashBoard", "DirectionLabel", "Label_DirectionLabel_Right", true);
                    break;
                }
            default:
                {
                    XMLTool.ReadXMLData(ref targetLabel, "DashBoard", "DirectionLabel", "Label_DirectionLabel_Right", true);
                    break;
                }
        }
    }

    private void changeCoverPanelPosition(bool needToShow)
    {
        // Showing pushes both cover panels 10 units outward (left from -554.4 to -564.4, right
        // from 572 to 582); hiding restores them.
        if (needToShow)
        {
            this.leftCoverPanel.transform.localPosition = new Vector3(-564.4f, -10, -193.3f);
            this.rightCoverPanel.transform.localPosition = new Vector3(582.0f, -10, -193.3f);
        }
        else
        {
            this.leftCoverPanel.transform.localPosition = new Vector3(-554.4f, -10, -193.3f);
            this.rightCoverPanel.transform.localPosition = new Vector3(572.0f, -10, -193.3f);
        }
    }

    private void setLocalSubDashboardToOpen()
    {
        // Button state while a page is enlarged: back and statistics shown; menu, history and 3D
        // hidden.
        this.menuButton.SetActiveRecursively(false);
        backButton.SetActiveRecursively(true);
        this.historyButton.SetActiveRecursively(false);
        this.statisticsButton.SetActiveRecursively(true);
        mode3dButton.SetActiveRecursively(false);
    }

    // update statistics page
    public void ClickToStatisticsScreen()
    {
        // Acts only while a page is enlarged. It clears the state and backs up the swing locally
        // and in the plugin. The first three pages load their statistics scene and store a key
        // that setSubDashboardShow uses to reopen the page on return; other pages still clear and
        // back up, but load nothing.
        if (this.currentSelectedPanel)
        {
            MemoryScript.GetInstance().clearState(false);

            MemoryScript.GetInstance().backUpCurrentSwingBeforeStats();
            Plugins.backupSwingID();
            if (this.currentSelectedPanel.name.Equals("Page_1_Club Head Speed"))
            {
                MemoryScript.GetInstance().LoadLevel("ClubHeadSpeedStatistics", false, false);
                MemoryScript.GetInstance().currSelectedStatistics = "Speed";
            }
            else if (this.currentSelectedPanel.name.Equals("Page_2_Swing Tempo"))
            {
                MemoryScript.GetInstance().LoadLevel("SwingTimingStatistics", false, false);
                MemoryScript.GetInstance().currSelectedStatistics = "Tempo";
            }
            else if (this.currentSelectedPanel.name.Equals("Page_3_Face_Deg"))
            {
                MemoryScript.GetInstance().LoadLevel("ImpactZoneStatistics", false, false);
                MemoryScript.GetInstance().currSelectedStatistics = "impactZone";
            }
        }
    }

    private void setSubDashboardShow()
    {
        // Reopens the page matching the stored statistics key, then clears the key, so the reopen
        // happens only once after returning.
        if ("Speed".Equals(MemoryScript.GetInstance().currSelectedStatistics))
        {
            this.OnClickSubDashboard(this.speedPage);
        }
        else if ("Tempo".Equals(MemoryScript.GetInstance().currSelectedStatistics))
        {
            this.OnClickSubDashboard(this.tempoPage);
        }
        else if ("impactZone".Equals(MemoryScript.GetInstance().currSelectedStatistics))
        {
            this.OnClickSubDashboard(this.degPage);
        }
        MemoryScript.GetInstance().currSelectedStatistics = string.Empty;
    }
    private void dynamicSetTitleSprite(bool isShowSubTitle)
    {
        // Showing a sub-title requires currentSelectedPanel to be set; pages not listed keep the
        // current sprite. Either way the widget is then sized to the width and height of its
        // sprite's inner rectangle.
        if (isShowSubTitle)
        {
            string subCurrentSelectedPanelName = this.currentSelectedPanel.name;
            if ("Page_1_Club Head Speed".Equals(subCurrentSelectedPanelName))
            {
                this.titleLabelSprite.spriteName = "dashboard-clubheadspeed";
            }
            else if ("Page_2_Swing Tempo".Equals(subCurrentSelectedPanelName))
            {
                this.titleLabelSprite.spriteName = "dashboard-swingtempo";
            }
            else if ("Page_3_Face_Deg".Equals(subCurrentSelectedPanelName))
            {
                this.titleLabelSprite.spriteName = "dashboard-impactzone";
            }
            else if ("Page_4_Swing Plane".Equals(subCurrentSelectedPanelName))
            {
                this.titleLabelSprite.spriteName = "dashboard-swingplane";
            }
            else if ("Page_5_Carry&Distance".Equals(subCurrentSelectedPanelName))
            {
                this.titleLabelSprite.spriteName = "dashboard-carrydistance";
            }
            else if ("Page_6_Launch".Equals(subCurrentSelectedPanelName))
            {
                this.titleLabelSprite.spriteName = "dashboard-launch";
            }
            else if ("Page_7_BallSpin".Equals(subCurrentSelectedPanelName))
            {
                this.titleLabelSprite.spriteName = "dashboard-spin";
            }
            else if ("Page_8_ShaftDeg".Equals(subCurrentSelectedPanelName))
            {
                this.titleLabelSprite.spriteName = "dashboard-shaft";
            }
        }
        else
        {
            this.titleLabelSprite.spriteName = "dashboard";
        }
        this.titleLabelSprite.transform.localScale = new Vector3(this.titleLabelSprite.sprite.inner.width,
                                                             this.titleLabelSprite.sprite.inner.height, 1);
    }

    public void onClickSetToBest(GameObject targetObject)
    {
        // Acts only while the button still shows the unsaved sprite. If the club is already in the
        // masters list, the replace dialog opens and the method returns without a refresh.
        // Otherwise the swing is saved as best, all three sprites become "bestswing" and the
        // collider is disabled so it can't be pressed again.
        UIImageButton targetImageButton = targetObject.GetComponent<UIImageButton>();
        if (targetImageButton)
        {
            if ("botton_saveasbest_normal".Equals(targetImageButton.normalSprite))
            {
                //check condition
                if (Plugins.checkTargetClubAlreadyInMasters())
                {
                    this.ShowDeleteDialog();
                    return;
                }
                Plugins.setCurrentSwingToBest();
                targetImageButton.normalSprite = "bestswing";
                targetImageButton.hoverSprite = "bestswing";
                targetImageButton.pressedSprite = "bestswing";
                targetImageButton.gameObject.GetComponent<BoxCollider>().enabled = false;
            }
            else
            {

            }
            targetImageButton.refresh();
        }
    }

    private void InitSetBestBtn()
    {
        // Unity's null check on the component reference. A swing already in the masters list
        // starts the button in the saved, unclickable state.
        if (!this.setAsBestBtn)
        {
            print("Unity:Error,don't find set as best button");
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
        this.setAsBestBtn.refresh();
    }
    public void OnReplaceBestSwing()
    {
        // Confirm path from the replace dialog: saves the swing as best, marks the button as
        // saved, and hides the dialog.
        Plugins.setCurrentSwingToBest();
        setAsBestBtn.normalSprite = "bestswing";
        setAsBestBtn.hoverSprite = "bestswing";
        setAsBestBtn.pressedSprite = "bestswing";
        setAsBestBtn.gameObject.GetComponent<BoxCollider>().enabled = false;
        setAsBestBtn.refresh();
        this.DeleteDialogObject.SetActiveRecursively(false);
    }
    public void ShowDeleteDialog()
    {
        // Puts the dialog in MODEL_1, loads its content text from the Swing_Analysis XML section,
        // then initialises it. OnReplaceBestSwing hides it again.
        DeleteDialogManagement targetDialogManagement = this.DeleteDialogObject.GetComponent<DeleteDialogManagement>();
        targetDialogManagement.curState = DeleteDialogManagement.CurDialogState.MODEL_1;
        XMLTool.ReadXMLData(ref targetDialogManagement.label_content, "Swing_Analysis", "content", "label_content", true);
        targetDialogManagement.InitDialog();
    }

    #endregion
}
