/*
 * Runs the club-selection screen: a list of club sets read as XML from the native Plugins layer,
 * and a carousel of the chosen set's clubs arranged on a circle that the user turns by dragging or
 * with the left and right buttons. Start localizes atlases, builds the set list (which also
 * settles the saved set key and set name), then builds the club items for that key; a coroutine
 * lays the items on the circle one frame later. Update finds the front club by raycasting through
 * ATargetObject, refreshes the counter and neighbour names, and feeds drag input into angleTarget,
 * while FixedUpdate eases angleCurrent toward it and rotates the grid. Picking another set
 * destroys the club items and reloads them after a short delay; picking a club saves its key and
 * name in MemoryScript and passes the key to Plugins. For Japanese and German, club names, label
 * positions and scales come from a per-language XML file loaded before the items are built.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Xml;

using UnityEngine;

public class NewChooseClubManageObjectScript : MonoBehaviour
{
    // Fields
	public GameObject targetPanel;
	/// <summary>
	/// Object slid by TweenPosition when the set menu opens; OnClickMenu and OnMenuOtherClick tween
	/// it back to the origin on close.
	/// </summary>
	public GameObject tweenerTargectObject;
	public GameObject MemuObject;
	public GameObject TempSetLabel;
	public GameObject HangTempObject;
	public GameObject MenuPanel;
	public GameObject englishDialogAtlas;
	public GameObject japanDialogAtlas;
	public GameObject germanDialogAtlas;
	public GameObject guideObject;
	public GameObject TempClubModel;
	public GameObject HangClubObject;
	public UITexture mainBgTexture; 

	public float cellWeight;
	public TextMesh TextTotalClub;
	public TextMesh TextCurClub;
	public GameObject LeftButton;
	public GameObject RightButton;
	/// <summary>
	/// True while the set menu is shown; flipped by OnClickMenu, and by DelayActive after
	/// OnMenuOtherClick.
	/// </summary>
	private bool isMenuOpen;
	/// <summary>
	/// Label of the currently focused club set, kept so the next click on another set can clear its
	/// focus flag.
	/// </summary>
	private GameObject mPreObject;
	/// <summary>
	/// Number of club sets from the XML length attribute; OnLabelClick recolours this many children
	/// of HangTempObject.
	/// </summary>
	private int mSetCount;
	private UILabel mTextMeshCur;
	private UILabel mTextMeshTotal;
	/// <summary>
	/// Number of clubs in the loaded set; zero shows "No Club", and the count bounds the
	/// wrap-around of the neighbour names in Update.
	/// </summary>
	private int CurTotalCluts;
	private bool bCurTextMeshIsChange;
	/// <summary>
	/// Parallel lists filled by LoadClubsData from the clubs XML, one entry per club in document
	/// order, so index i in each list describes the item numbered i.
	/// </summary>
	public ArrayList AryListKey;
	public ArrayList AryListName;
	public ArrayList AryListID;
	public ArrayList AryListSetKey;
	public ArrayList AryListLength;
	public ArrayList AryListScale;
	public ArrayList AryListScaleCHS;
	public ArrayList AryListKick;
	public ArrayList AryListTor;
	public ArrayList AryListHead;
	public ArrayList AryListShaft;
	public ArrayList AryListLie;
	public ArrayList AryListLoft;
	public ArrayList AryListType;
	public GameObject GuideObject;
	public GameObject LoadPanel;
	public GameObject SpriteLeft;
	public GameObject SpriteRight;
	/// <summary>
	/// Name of the focused set; written into each club item's ItemClub label, so it must be set
	/// before LoadClubsData builds items.
	/// </summary>
	private string strCurSetName;
	private string strCurSetKey;
	public GameObject AngerFlower;
	public UILabel Internation_label;
	public UILabel label_changeClub;
	public UILabel hintLabel;

	/// <summary>
	/// Colour of the focused set label (red 0, green and blue 204/255); unfocused labels use
	/// mLostForceColor.
	/// </summary>
	Color mForceColor = new Color(0f, 204f / 255f, 204f / 255f);
	Color mLostForceColor = Color.white;
	/// <summary>
	/// HangClubObject's local position, captured in Start after the first load; OnLabelClick
	/// restores it before reloading.
	/// </summary>
	Vector3 ObjectPosition = Vector3.zero;
 
	/// <summary>
	/// Last front index shown, as text; Update compares against it so neighbour names refresh only
	/// on change, and RTCurItemNum parses it as the fallback when its raycast finds no club.
	/// </summary>
	string CurTextChange = string.Empty;


    public UIFont JPTestFont;

    public UIFont JPTestFontLabel;

    public GameObject guideBackgroundObject;

	/// <summary>
	/// Spacing between neighbouring items on the circle in radians (2π divided by the item count),
	/// set by UpdateByMoveChildren.
	/// </summary>
	private float anglePerUnit = 0;
	/// <summary>
	/// Angle in degrees the carousel is heading to; moved by drags and the arrow buttons, and
	/// snapped to a multiple of mAngle when a touch ends.
	/// </summary>
	private float angleTarget = 0;
    /// <summary>
    /// Angle in degrees the grid is actually turned to; eased toward angleTarget every fixed step.
    /// </summary>
    private float angleCurrent = 0;

	public bool isPressing = false;
	/// <summary>
	/// Counts frames while a drag that began on a club is in progress; reset to zero when a new
	/// such drag begins.
	/// </summary>
	private int nTimeCount = 0;
	private bool bIsChange = false;
 
	private Transform m_UIGridTransform;
	/// <summary>
	/// Degrees per item step (360 divided by the item count, 0 when empty); used by the arrow
	/// buttons and for snapping.
	/// </summary>
	private float mAngle = 0;
	/// <summary>
	/// Margin used by CheckValueBig and CheckValueSamll to test whether the front index lies near
	/// either end of the list.
	/// </summary>
	public int THValue = 5;
	/// <summary>
	/// Arc length given to each item on the circle; UpdateByMoveChildren picks it by item count and
	/// derives the radius from it.
	/// </summary>
	float radiusPerUnity = 400f;
	/// <summary>
	/// Marker that the front-item raycast in RTCurItemNum aims through; hidden while the menu is
	/// open, which makes that method skip the raycast.
	/// </summary>
	public GameObject	ATargetObject;
	/// <summary>
	/// Parent of the instantiated club items; its child order and the names "0000_ClubItem" onward
	/// are relied on by the layout and lookup code.
	/// </summary>
	public GameObject   CycleGridObject;
	public int ThreshouldValue4Click = 40;
	public AudioClip ClickAudioClip;
	private bool CanClick = false;
	// test value
	private int testTemp = 0;
	// this section is for i18n dialog function.
	public GameObject dialogManager;
	public GameObject DialogRootObject;
    public GameObject backToChooseButton;
    public GameObject tryAgainButton;
    public GameObject goBackMainButton;
    public GameObject goBackMainButtonInBTShow;
	// this section is for cycle list changed. 
	public GameObject mCycleBackGround;
	public GameObject mBlackBackGround;

	public GameObject TopLeftObject;
	public UIRoot cameraRoot;

	private InternationalTool iTool;
	private float fModifySize;

    private UnityEngine.Vector3 BackUpMenuPos;
    private bool bCurrentChallenge;
    // visual trace data
    private Vector3 posPrevious = Vector3.zero;
    private Vector3 posMoving = Vector3.zero;
    /// <summary>
    /// Fraction of the remaining angle covered per fixed step.
    /// </summary>
    public float ratioLerp = 0.09f;
 

    /// <summary>
    /// Translation document for the current language, replaced on each LoadClubsData for Japanese
    /// or German; left null for other languages.
    /// </summary>
    private XmlDocument XML4JP = null;
 
 
    /// <summary>
    /// Set key chosen in StartLoadDefaultSetData: the saved key, or the first set's key when none
    /// is saved.
    /// </summary>
    private int defaultClubsetKey;
 
    /// <summary>
    /// Item count from the last layout pass; a value of 1 hides the arrows and skips drag handling.
    /// </summary>
    private int nCycleChildCount;
    /// <summary>
    /// Language code read from PlayerPrefs in Start; "ja" and "de" switch on the translation paths,
    /// any other value uses plain names.
    /// </summary>
    private string vCurrentLanguage;
 
	// Methods
    void Awake()
    {
       iTool = new InternationalTool();
       // Moves the arrow buttons to device-specific x offsets; dynamicSetPosition in Start sets
       // them again for listed devices, so its values are the ones that remain there.
       AndroidGeneration device = AndroidDeviceHelper.getCurrentAndroidDevice();
       if (device == AndroidGeneration.Android_1280720)
        {

            Vector3 vLeft = LeftButton.transform.localPosition;
            vLeft.x = -485;
            LeftButton.transform.localPosition = vLeft;
            Vector3 vright = RightButton.transform.localPosition;
            vright.x = 485;
       
            RightButton.transform.localPosition = vright;

        }

        if (device == AndroidGeneration.Android_1280800)
        {
            Vector3 vLeft = LeftButton.transform.localPosition;
            vLeft.x = -430;
            LeftButton.transform.localPosition = vLeft;
            Vector3 vright = RightButton.transform.localPosition;
            vright.x = 430;

            RightButton.transform.localPosition = vright;

        }
 
    }
    void Start()
    {
        // Read first: the set labels built in StartLoadDefaultSetData and the translation XML
        // loaded in LoadClubsData both depend on the language.
        vCurrentLanguage = PlayerPrefs.GetString("language");
		if (MemoryScript.GetInstance().bOpenVideoCapture)
		{
			Plugins.hideVideoConfirmWindow();
		}

        MemoryScript.GetInstance().setLocalState(MemoryScript.AppState.CHOOSECLUB);

        // Language code to resource path maps; the shared helpers pick the entry for the current
        // language.
        Dictionary<string, string> PathContainer = new Dictionary<string, string>();

        PathContainer.Add("en", "Atlas/ChooseClubs/ChooseAtlas");
        PathContainer.Add("ja", "Japan_Atlas/Chooseclub/" + "ChooseAtlas" + "_Japan");
        PathContainer.Add("de", "German_Atlas/Chooseclub/" + "ChooseAtlas" + "_German");


        Dictionary<string, string> PathContainer3 = new Dictionary<string, string>();

        PathContainer3.Add("en", "Atlas/ChooseClubs/ChooseClubGuideMaterial");
        PathContainer3.Add("ja", "Japan_Material/Chooseclub_Material/" + "ChooseclubGuideMaterial" + "_Japan");
        PathContainer3.Add("de", "German_Material/Chooseclub_Material/" + "ChooseclubGuideMaterial" + "_German");

        MemoryScript.GetInstance().LoadResource4Language(PathContainer);
        MemoryScript.GetInstance().updateToInternational(targetPanel, PathContainer, "ChooseAtlas");
       	iTool.toInternationalShow_withMaterialPath(guideBackgroundObject.GetComponent<UITexture>(), PathContainer3);
        initInternationalContent();
 
        AngerFlower.SetActiveRecursively(false);
		// When the top-left anchor sits right of -550, the menu is moved in to x = -62 before its
		// position is backed up and it is hidden.
		float fposX =  TopLeftObject.transform.localPosition.x;
		if(fposX > -550)
		{
			MemuObject.transform.localPosition = new Vector3(-62.0f, 0f, 0f);
		}
        BackUpMenuPos = MemuObject.transform.localPosition;
        MemuObject.SetActiveRecursively(false);
        // Order matters: the set list saves a key when none is stored and sets strCurSetName, and
        // LoadClubsData below parses that key with int.Parse and writes the set name into every
        // club item.
        StartLoadDefaultSetData();
        // Grid rotated in UpdateByRotateParent, which FixedUpdate calls, so it must be found here.
        m_UIGridTransform = HangClubObject.transform.FindChild("UIGrid");

        bCurrentChallenge = MemoryScript.GetInstance().isChallenge;

        MemoryScript.GetInstance().CheckIsNeedShowGuide(guideObject, "ChooseClub");
        LoadClubsData(int.Parse(MemoryScript.GetInstance().M_GetUserCurSetKey()));

		// Captured after the first load so OnLabelClick can put the carousel back here.
		ObjectPosition = HangClubObject.transform.localPosition;

        // Only its text is used, as the holder for the current index string compared in Update.
        this.mTextMeshCur = new UILabel();
 
       
        this.InitUILabel();
        this.RTCurItemNum();
		// Overrides the Awake button positions for the listed devices.
		dynamicSetPosition();

		i18nDynamicPositionChange();

    }

	private void i18nDynamicPositionChange()
	{
		// Only German swaps the main background material; other languages keep the one set in the
		// scene.
		if("de".Equals(vCurrentLanguage))
		{
		string CHClubAtlas = "German_Material/Chooseclub_Material/ChooseclubBgMaterial_German"; 
		Material germanCHClubMaterial = (Material)Resources.Load(CHClubAtlas, typeof(Material));
		mainBgTexture.material = germanCHClubMaterial;
		}
	}
 
    void Update()
    {
        // Index of the club currently in front, 0-based, stored as text; the counter shows it plus
        // one, e.g. index 0 of 7 clubs reads 1 beside "/7".
        this.mTextMeshCur.text = string.Empty + RTCurItemNum();
		if(CurTotalCluts == 0)
		{
			TextCurClub.text = string.Empty;
			TextTotalClub.text = "No Club";
			Vector3 cDvector = this.TextTotalClub.gameObject.transform.localPosition;
			cDvector.x = -49.0f;
			this.TextTotalClub.gameObject.transform.localPosition = cDvector;
		}
		else
		{
			this.TextCurClub.text = (RTCurItemNum()+1) + string.Empty;
		}
 
        // Neighbour names are rewritten only when the front index changes. They wrap around: with
        // 5 clubs, index 0 shows name 4 on the left and name 1 on the right, and index 4 shows
        // name 3 and name 0.
        if (this.mTextMeshCur.text != CurTextChange && CurTotalCluts > 0)
        {
  

 
		if (RTCurItemNum() - 1 <= -1)
        {
 
		  LeftButton.transform.FindChild("LeftText").gameObject.GetComponent<TextMesh>().text = AryListName[CurTotalCluts - 1].ToString();
        }
        else
        {
 
        	LeftButton.transform.FindChild("LeftText").gameObject.GetComponent<TextMesh>().text = AryListName[RTCurItemNum() - 1].ToString();
        }

        if (RTCurItemNum() + 1 >= CurTotalCluts)
        {
		 
			RightButton.transform.FindChild("RightText").gameObject.GetComponent<TextMesh>().text = AryListName[0].ToString();
        }
        else
        {
       
       		RightButton.transform.FindChild("RightText").gameObject.GetComponent<TextMesh>().text = AryListName[RTCurItemNum() + 1].ToString();
        }

        // Remembered so later frames skip this block until the index changes, and so RTCurItemNum
        // can fall back to this index.
        CurTextChange = this.mTextMeshCur.text;


 
        }

        // Runs every frame after the labels to turn touch input into a new target angle.
        GetAngleTargetData();
      
    }
	/// <summary>
	/// Hands the four buttons and the per-language dialog atlases to InternationalTool, which
	/// switches the buttons to the current language's atlas.
	/// </summary>
	private void initInternationalContent()
	{
		
		Dictionary<string, GameObject> AtlasObj = new Dictionary<string, GameObject>();
		AtlasObj.Add("en", englishDialogAtlas);
		AtlasObj.Add("ja", japanDialogAtlas);
		AtlasObj.Add("de", germanDialogAtlas);
		
		List<UnityEngine.Object> UI4international = new List<UnityEngine.Object>();
		
		UI4international.Add(backToChooseButton.GetComponent<UIImageButton>());
		UI4international.Add(goBackMainButton.GetComponent<UIImageButton>());
		UI4international.Add(tryAgainButton.GetComponent<UIImageButton>());	
		UI4international.Add(goBackMainButtonInBTShow.GetComponent<UIImageButton>());
		
		iTool.toInternationalShow(UI4international.ToArray(), typeof(UIImageButton), AtlasObj);
 
	
	}

    /// <summary>
    /// Easing runs at the fixed timestep, so the carousel's turning speed follows the physics rate
    /// rather than the frame rate.
    /// </summary>
    void FixedUpdate()
    {
        UpdateByRotateParent();
    }

    /// <summary>
    /// Toggles the set menu. Opening hides ATargetObject, shows the menu and slides
    /// tweenerTargectObject to the top-left anchor's x plus 820.5 over 0.2 s; closing tweens it
    /// back and hides the menu at once.
    /// </summary>
    public void OnClickMenu()
    {
        if (!isMenuOpen)
        {
            // With the marker hidden, RTCurItemNum returns the stored index instead of raycasting.
            ATargetObject.SetActive(false);
            MemuObject.SetActiveRecursively(true);
            float vposX = TopLeftObject.transform.localPosition.x;
 
            float tmpdata = 0f;
            print("tmpdata is " + tmpdata + ", vposX is " + vposX + "");
    
			fModifySize = 820.5f;
	        
			tmpdata = vposX + fModifySize;
        
            Vector3 CurPos = MemuObject.transform.localPosition;
            TweenPosition.Begin(tweenerTargectObject, 0.2f, new Vector3(tmpdata, CurPos.y, CurPos.z));
         
        }
        else
        {
           
            ATargetObject.SetActive(true);
            TweenPosition.Begin(tweenerTargectObject, 0.2f, new Vector3(0, 0, 0));
            MemuObject.SetActiveRecursively(false);
        }

        isMenuOpen = !isMenuOpen ? true : false;
    }

    /// <summary>
    /// Hides the screen content, registers the loading panel, clears state and loads the Main
    /// scene.
    /// </summary>
    public void Scene_ChooseToMain()
    {
        tweenerTargectObject.SetActiveRecursively(false);
        MemoryScript.GetInstance().SetLoadPanel(LoadPanel);
        MemoryScript.GetInstance().clearState(false);
        MemoryScript.GetInstance().LoadLevel("Main", true, true);
    }

    public void ChangeToSwingOKScene()
    {
        MemoryScript.GetInstance().LoadLevel("Swing_OK_Line", false, true);
    } 

	/// <summary>
	/// Loads the same scene with the same arguments as ChangeToSwingOKScene.
	/// </summary>
	public void ChangeToSwingAnalysisScene() 
	{
		MemoryScript.GetInstance().LoadLevel("Swing_OK_Line", false, true);
	}

    /// <summary>
    /// Starts the load default set data.
    /// </summary>
    public void StartLoadDefaultSetData()
    {
        string xmlData = string.Empty;

        xmlData = Plugins.getAllClubsetsWithLocUser();
        NGUIDebug.Log(xmlData, Color.white);
        // With no data no labels are built and mSetCount keeps its value.
        if (xmlData == string.Empty)
        {
            return;
        }
        this.mSetCount = Int32.Parse(XMLTool.ReadAttributeText(xmlData, "/iTrainer/clubsets", "length"));
        // Dragging the set list is enabled only for more than three sets.
        MenuPanel.GetComponent<UIDraggablePanel>().enabled = (this.mSetCount <= 3) ? false : true;
        string keydata = "17";
        bool bflage = false;
        try
        {
            keydata = MemoryScript.GetInstance().M_GetUserCurSetKey();

            print("[NewChooseClubManageObjectScript][StartLoadDefaultSetData] current clubkey is: " + keydata);

            // No saved key: use the first set's key from the XML; bflage makes the loop below
            // focus the first label and save its key.
            if ((keydata == null) || (keydata.Equals(string.Empty))) 
            {
                this.defaultClubsetKey = Int32.Parse(string.Empty + XMLTool.ReadXmlNode(xmlData, "/iTrainer/clubsets/clubset/key")[0]);
                bflage = true;
            }
            else
            {
                this.defaultClubsetKey = Int32.Parse(keydata);
                bflage = false;
            }
        }
        catch
        {
            return;
        }
        // i runs from 1 so label names and visible numbers start at 1, e.g. the third set is named
        // "0003_LabelItem" and shows "3. " before its name, while the XML lists are read at i - 1.
        for (int i = 1; i <= this.mSetCount; i++)
        {
            GameObject labelObj = UnityEngine.Object.Instantiate(TempSetLabel) as GameObject;
            CChooseClubSets mChooseSet = labelObj.GetComponent<CChooseClubSets>();
            labelObj.transform.parent = HangTempObject.transform;
            labelObj.transform.localPosition = new Vector3(0f, 0f, -120f);
            labelObj.transform.localScale = new Vector3(35f, 35f, 0f);
            labelObj.name = string.Format("{0:0000}_LabelItem", i);
            mChooseSet.m_nClubSetsKey = Int32.Parse(string.Empty + XMLTool.ReadXmlNode(xmlData, "/iTrainer/clubsets/clubset/key")[i - 1]);
			mChooseSet.m_strClubSetName = string.Empty + XMLTool.ReadXmlNode(xmlData, "/iTrainer/clubsets/clubset/name")[i - 1];
            if (bflage)
            {
                if (i == 1)
                {
                    mChooseSet.m_bIsFouce = true;
                    mPreObject = labelObj;
                    MemoryScript.GetInstance().M_SaveUserCurSetKey(mChooseSet.m_nClubSetsKey.ToString());
                    strCurSetKey = mChooseSet.m_nClubSetsKey.ToString();
                    strCurSetName = mChooseSet.m_strClubSetName;
                }
            }
            else
            {

                // When the saved key matches no set, no label is focused and strCurSetName is not
                // set here.
                if (mChooseSet.m_nClubSetsKey == this.defaultClubsetKey)
                {
                    mChooseSet.m_bIsFouce = true;
                    mPreObject = labelObj;
                    strCurSetKey = mChooseSet.m_nClubSetsKey.ToString();
                    strCurSetName = mChooseSet.m_strClubSetName;
                }
                else
                {
                    mChooseSet.m_bIsFouce = false;
                }
            }

			string tempName = string.Empty + XMLTool.ReadXmlNode(xmlData, "/iTrainer/clubsets/clubset/name")[i - 1];
			mChooseSet.m_strClubSetName = tempName;
			// German shows the set name "Set 1" as "Satz 1"; other names are shown unchanged.
			if("de".Equals(vCurrentLanguage))
			{
				if(tempName.Equals("Set 1"))
				{
					labelObj.GetComponent<UILabel>().text = i + ". Satz 1";
				}
				else
				{
           			labelObj.GetComponent<UILabel>().text = i + ". " + tempName;				
				}
				
			}
			else
			{
           		labelObj.GetComponent<UILabel>().text = i + ". " + tempName;
			}
           
            KenUIButtonMessage m1 = labelObj.GetComponent<KenUIButtonMessage>();
            // Passes the label itself to the click handler, so OnLabelClick can read
            // CChooseClubSets from it.
            m1.ParameterObject = labelObj.gameObject;
            if (mChooseSet.m_bIsFouce)
            {
                labelObj.GetComponent<UILabel>().color = mForceColor;
            }
        }

        // Lays out the new labels once all are parented.
        UITable mTable = HangTempObject.GetComponent<UITable>();
        mTable.Reposition();

    }
    /// <summary>
    /// Loads the clubs data.
    /// </summary>
    public void LoadClubsData(int nClubKey = 0)
    {
 
        // Reads the clubs of one set from Plugins and builds one hidden carousel item per club;
        // layout and showing are left to the UpDate_InitItem coroutine started at the end.
        string xmlData = string.Empty;

        print("[NewChooseClubManageObjectScript][LoadClubsData] current clubkey is: " + nClubKey);

        xmlData = Plugins.getAllClubsWithClubsetKey(nClubKey);
        NGUIDebug.Log(xmlData, Color.white);
        print("Unity3D Data:" + xmlData);

        // Empty data keeps the previous lists, count and items.
        if (xmlData == string.Empty)
        {
            return;
        }
        int length = Int32.Parse(XMLTool.ReadAttributeText(xmlData, "/iTrainer/clubs", "length"));
 
        CurTotalCluts = length;
		TextTotalClub.text ="/"+ length.ToString();
     
        // Each XPath returns one list entry per club element; the lists are indexed together by
        // club position.
        string prefix = "/iTrainer/clubs/club/";
        AryListKey = XMLTool.ReadXmlNode(xmlData, prefix + "key");
        AryListName = XMLTool.ReadXmlNode(xmlData, prefix + "name");
        AryListID = XMLTool.ReadXmlNode(xmlData, prefix + "clubID");
        AryListSetKey = XMLTool.ReadXmlNode(xmlData, prefix + "clubsetKey");
        AryListLength = XMLTool.ReadXmlNode(xmlData, prefix + "length");
        AryListScale = XMLTool.ReadXmlNode(xmlData, prefix + "scale");
        AryListScaleCHS = XMLTool.ReadXmlNode(xmlData, prefix + "scaleCHS");
        AryListKick = XMLTool.ReadXmlNode(xmlData, prefix + "kick");
        AryListTor = XMLTool.ReadXmlNode(xmlData, prefix + "torqueAngle");
        AryListHead = XMLTool.ReadXmlNode(xmlData, prefix + "headmass");
        AryListShaft = XMLTool.ReadXmlNode(xmlData, prefix + "shaftLength");
        AryListLie = XMLTool.ReadXmlNode(xmlData, prefix + "lieAngle");
        AryListLoft = XMLTool.ReadXmlNode(xmlData, prefix + "loftAngle");
        AryListType = XMLTool.ReadXmlNode(xmlData, prefix + "type");

        int nChildCount = length;

		// Loaded before the loop because ChangeName4i18n queries this document for every item; a
		// load failure is rethrown and stops the build before any item exists.
		Change_loadXML4i18n();
        for (int i = 0; i < length; i++)
        {
            GameObject labelObj = UnityEngine.Object.Instantiate(TempClubModel) as GameObject;
            NewClubItemData mClubData = labelObj.GetComponent<NewClubItemData>();
            // Items are parented to CycleGridObject and named with a four-digit index, e.g.
            // "0004_ClubItem"; RTCurItemNum and isTouchItem recognise items by the "ClubItem" part
            // after the underscore.
            labelObj.transform.parent = CycleGridObject.transform;
            Vector3 vPosM = new Vector3(0f, -38f, -80f);
            labelObj.transform.localPosition = vPosM;
            labelObj.transform.localScale = Vector3.one;
            labelObj.name = string.Format("{0:0000}_ClubItem", i);
 
            // The clickable "item" child passes the whole item to OnClubClick, which reads
            // NewClubItemData from it.
            labelObj.transform.FindChild("item").gameObject.GetComponent<KenUIButtonMessage>().ParameterObject = labelObj.gameObject;
            GameObject itemclubNumSpe = labelObj.transform.FindChild("ItemNum1").gameObject;
            itemclubNumSpe.SetActiveRecursively(false);
            mClubData.nClubNumber = i;
            mClubData.strClubKey = AryListKey[i].ToString();
            mClubData.strClubID = AryListID[i].ToString();
            mClubData.strClubName = AryListName[i].ToString();
            mClubData.strSetKey = AryListSetKey[i].ToString();


            bool bErrorflage = false;
            try
            {
                // An empty type sets bErrorflage so GetBGSpriteNameByID uses its other mapping; an
                // unparsable type instead sets nType to 0 and keeps the normal mapping.
                if ((AryListType[i].ToString() == null) || (AryListType[i].ToString().Equals(string.Empty)))
                {
                    bErrorflage = true;
                }
                else
                {
                    mClubData.nType = int.Parse(AryListType[i].ToString());
                }
            }
            catch
            {
                mClubData.nType = 0;
            }
            try
            {
                 // The value converted to the user's unit is formatted with one decimal and group
                 // separators, e.g. 1234.56 as "1,234.6" under an English culture; a failure is
                 // only logged and leaves strClubLength unset.
                 mClubData.strClubLength = string.Format("{0:N1}",
                    MemoryScript.GetInstance().getValueToLocUnit(System.Single.Parse(AryListLength[i].ToString()), MemoryScript.UnitsType.UNIT_LENGTH, true));
                
                
            }
            catch (Exception ex)
            {
                print("catch exception:" + ex.Message);
            }

            // Every numeric field except shaft length is rounded to two decimals; shaft length is
            // kept as read. A parse failure here is not caught.
            mClubData.strClubScale = DataRoundToString(Double.Parse(AryListScale[i].ToString()));
            mClubData.strScaleCHS = DataRoundToString(Double.Parse(AryListScaleCHS[i].ToString()));
            mClubData.strKick = DataRoundToString(Double.Parse(AryListKick[i].ToString()));
            mClubData.strTorqueAngle = DataRoundToString(Double.Parse(AryListTor[i].ToString()));
            mClubData.strHeadmass = DataRoundToString(Double.Parse(AryListHead[i].ToString()));
            mClubData.strShaftLength = AryListShaft[i].ToString();
            mClubData.strLieAngle = DataRoundToString(Double.Parse(AryListLie[i].ToString()));
            mClubData.strLoftAngle = DataRoundToString(Double.Parse(AryListLoft[i].ToString()));
        
 

            labelObj.transform.FindChild("ItemClub").gameObject.GetComponent<UILabel>().text = this.strCurSetName;
            labelObj.transform.FindChild("ItemLength").gameObject.GetComponent<UILabel>().text = mClubData.strClubLength;
            ChangeName4i18n(labelObj, mClubData.strClubName);
            // The ItemScale label receives the loft angle and the ItemTorqueAngle label the lie
            // angle.
            labelObj.transform.FindChild("ItemScale").gameObject.GetComponent<UILabel>().text = mClubData.strLoftAngle;
            labelObj.transform.FindChild("ItemTorqueAngle").gameObject.GetComponent<UILabel>().text = mClubData.strLieAngle;


            UISprite sprite = labelObj.transform.FindChild("item").gameObject.GetComponent<UISprite>();
             sprite.spriteName = GetBGSpriteNameByID(mClubData.strClubID, mClubData, bErrorflage);      
            string itemNum = GetSpriteNumByID(mClubData.strClubID);
            GameObject itemclubNum = labelObj.transform.FindChild("ItemNum").gameObject;
            UISprite clubnumSprite = labelObj.transform.FindChild("ItemNum").gameObject.GetComponent<UISprite>();

            // With a single club the name label is pulled to z = -120.
            if (length == 1)
            {
                Vector3 vlocal = labelObj.transform.FindChild("ItemName").localPosition;
                vlocal.z = - 120;
                labelObj.transform.FindChild("ItemName").localPosition = vlocal;
 

            }
            NGUIDebug.Log(itemNum, Color.white);
            // IDs without a number sprite fall through to GetSpeSpriteNumByID, whose
            // "first|second" result would fill ItemNum and ItemNum1; it returns an empty string,
            // so the number sprite is hidden for these IDs.
            if (itemNum == string.Empty)
            {
                string clubnumData = GetSpeSpriteNumByID(mClubData.strClubID);
                if (clubnumData != string.Empty)
                {
                    string[] deData = clubnumData.Split('|');
                    clubnumSprite.spriteName = deData[0];
                    itemclubNumSpe.SetActiveRecursively(true);
                    UISprite spiritSpe = itemclubNumSpe.GetComponent<UISprite>();
                    spiritSpe.spriteName = deData[1];
                }
                else
                {
                    itemclubNum.SetActiveRecursively(false);
                }
            }
            else
            {
                clubnumSprite.spriteName = itemNum;

            }
 
            // Kept hidden until UpDate_InitItem has placed it on the circle.
            labelObj.SetActive(false);
        }

        this.CurTotalCluts = nChildCount;
        TextTotalClub.text ="/"+ nChildCount.ToString();
        // The coroutine waits for the end of the frame, lays the items on the circle, shows them
        // and resets CurTextChange to "1".
        base.StartCoroutine("UpDate_InitItem");
    }

    /// <summary>
    /// Gets the name of the sprite.
    /// </summary>
    /// <returns>The sprite name.</returns>
    /// <param name="vstrClubID">Vstr club I.</param>
    public string GetBGSpriteNameByID(string vstrClubID, NewClubItemData vCData, bool bErrflage = false)
    {
        // Maps a club ID to a background sprite name; IDs outside every list give an empty string.
        // With bErrflage (missing type), "lw", "sw", "gw" and "pw" map to "i_Bg"; otherwise they
        // map to their own ID, e.g. "gw" gives "gw". The ID groups do not overlap, so at most one
        // branch assigns.
        string strBGname = string.Empty;
        if (bErrflage)
        {

            if (vstrClubID == "0w" || vstrClubID == "d1" || vstrClubID == "3w" || vstrClubID == "4w" || vstrClubID == "5w" || vstrClubID == "7w" || vstrClubID == "11w" || vstrClubID == "13w" || vstrClubID == "s3" || vstrClubID == "9w" || vstrClubID == "Bg")
            {
                strBGname = "Bg";
            }

            if (vstrClubID == "0i" || vstrClubID == "1i" || vstrClubID == "2i" || vstrClubID == "3i" || vstrClubID == "4i" || vstrClubID == "5i" || vstrClubID == "6i" || vstrClubID == "7i" || vstrClubID == "8i" || vstrClubID == "9i")
            {
                strBGname = "i_Bg";
            }

            if (vstrClubID == "lw" || vstrClubID == "sw" || vstrClubID == "gw" || vstrClubID == "pw")
            {
                strBGname = "i_Bg";
            }

            if (vstrClubID == "1h" || vstrClubID == "2h" || vstrClubID == "3h")
            {
                strBGname = "hybrid";
            }

            else if (vstrClubID == "p1")
            {
                strBGname = "p1";
            }
        }

        else
        {
            // Without item data the default "Bg" is returned before any ID check.
            if (vCData == null)
            {
                return strBGname = "Bg";
            }
            if (vstrClubID == "0w" || vstrClubID == "d1" || vstrClubID == "3w" || vstrClubID == "4w" || vstrClubID == "5w" || vstrClubID == "7w" || vstrClubID == "11w" || vstrClubID == "13w" || vstrClubID == "s3" || vstrClubID == "9w" || vstrClubID == "Bg")
            {
                strBGname = "Bg";
            }

            if (vstrClubID == "0i" || vstrClubID == "1i" || vstrClubID == "2i" || vstrClubID == "3i" || vstrClubID == "4i" || vstrClubID == "5i" || vstrClubID == "6i" || vstrClubID == "7i" || vstrClubID == "8i" || vstrClubID == "9i")
            {
                strBGname = "i_Bg";
            }

            if (vstrClubID == "lw" || vstrClubID == "sw" || vstrClubID == "gw" || vstrClubID == "pw")
            {
                strBGname = vstrClubID;
            }

            if (vstrClubID == "1h" || vstrClubID == "2h" || vstrClubID == "3h")
            {
                strBGname = "hybrid";
            }

            else if (vstrClubID == "p1")
            {
                strBGname = "p1";
            }
        }

        return strBGname;
    }

    /// <summary>
    /// Maps a club ID to its number sprite name, "i" plus the digits, e.g. "d1" gives "i1", "s3"
    /// gives "i3" and "11w" gives "i11"; IDs without an entry, such as "p1" or "1h", give an empty
    /// string.
    /// </summary>
    public string GetSpriteNumByID(string vstrClubID)
    {

        string strNumName = string.Empty;

        if (vstrClubID == "0w" || vstrClubID == "0i")
        {
            strNumName = "i0";
        }
        if (vstrClubID == "d1" || vstrClubID == "1i")
        {
            strNumName = "i1";
        }
        if (vstrClubID == "2i")
        {
            strNumName = "i2";
        }
        if (vstrClubID == "3w" || vstrClubID == "3i" || vstrClubID == "s3")
        {
            strNumName = "i3";
        }
        if (vstrClubID == "4w" || vstrClubID == "4i")
        {
            strNumName = "i4";
        }
        if (vstrClubID == "5w" || vstrClubID == "5i")
        {
            strNumName = "i5";
        }
        if (vstrClubID == "6i")
        {
            strNumName = "i6";
        }
        if (vstrClubID == "7w" || vstrClubID == "7i")
        {
            strNumName = "i7";
        }
        if (vstrClubID == "8i")
        {
            strNumName = "i8";
        }
        if (vstrClubID == "9i" || vstrClubID == "9w")
        {
            strNumName = "i9";
        }
        if (vstrClubID == "11w")
        {
            strNumName = "i11";
        }
        if (vstrClubID == "13w")
        {
            strNumName = "i13";
        }

        return strNumName;

    }

    public string GetSpeSpriteNumByID(string vstrClubID)
    {
        string strNumName = string.Empty;
        return strNumName;
    }
    #region click deal
    /// <summary>
    /// Handles a click on a set label: a click on the focused set does nothing; otherwise focus
    /// moves, colours are refreshed, the key is saved and the carousel is rebuilt for the new set.
    /// </summary>
    public void OnLabelClick(GameObject vClickObject)
    {
        NGUIDebug.Log("this is Click!", Color.white);
        CChooseClubSets mClickOne = vClickObject.GetComponent<CChooseClubSets>();
        string strtag = mClickOne.m_nClubSetsKey.ToString();
        NGUIDebug.Log(strtag, Color.white);
        CChooseClubSets mPreLabelOne = (mPreObject != null) ? mPreObject.GetComponent<CChooseClubSets>() : null;
        if (mClickOne.m_bIsFouce)
        {
            NGUIDebug.Log("click self ,so is equal");
            return;
        }
        else
        {
            NGUIDebug.Log("NOT Equal!");
            if (mPreObject != null)
            {
                mPreObject.GetComponent<CChooseClubSets>().m_bIsFouce = false;
            }
        
            mPreObject = vClickObject;
            mClickOne.m_bIsFouce = true;
            // Updated before the reload so the rebuilt items show the new set name.
            this.strCurSetName = mClickOne.m_strClubSetName;
            // Recolours the first mSetCount children of HangTempObject, the labels built in
            // StartLoadDefaultSetData: the focused one with mForceColor, the rest with
            // mLostForceColor.
            for (int i = 0; i < this.mSetCount; i++)
            {
                GameObject mItem = HangTempObject.transform.GetChild(i).gameObject;
                if (mItem.GetComponent<CChooseClubSets>().m_bIsFouce)
                {
                    mItem.GetComponent<UILabel>().color = mForceColor;
                }
                else
                {
                    mItem.GetComponent<UILabel>().color = this.mLostForceColor;
                }
            }
            MemoryScript.GetInstance().M_SaveUserCurSetKey(mClickOne.m_nClubSetsKey.ToString());
            // Destroy takes effect at the end of the frame, so the old items are gone before
            // DelayLoad rebuilds 0.2 s later and UpdateByMoveChildren counts the grid's children.
            for (int i = 0; i < CycleGridObject.transform.GetChildCount(); i++)
            {
                GameObject mItem = CycleGridObject.transform.GetChild(i).gameObject;
                UnityEngine.Object.Destroy(mItem);
            }

            int CheckValue = mClickOne.m_nClubSetsKey;
            // Position and both angles are reset so the new set starts unrotated.
            HangClubObject.transform.localPosition = ObjectPosition;
            this.angleTarget = this.angleCurrent = 0;
            NGUIDebug.Log("ObjectPosition.X" + ObjectPosition.x, Color.white);
            NGUIDebug.Log("ObjectPosition.Y" + ObjectPosition.y, Color.white);
            NGUIDebug.Log("ObjectPosition.Z" + ObjectPosition.z, Color.white);
            base.StartCoroutine("DelayLoad", CheckValue);
            return;
        }
    }

    public void OnClubClick(GameObject vClickObject)
    {
        // Clicks are ignored while the carousel is still turning: with target 72, a current angle
        // of 71.6 rounds to 72 and is accepted, while 70.3 rounds to 70 and is ignored.
        if (UnityEngine.Mathf.RoundToInt(this.angleCurrent) != UnityEngine.Mathf.RoundToInt(this.angleTarget))
        {
            return;
        }
        NGUITools.PlaySound(ClickAudioClip, 1f, 1f);
        NGUIDebug.Log("this is Club Click!" + vClickObject.name, Color.white);
        NewClubItemData mClickOne = vClickObject.transform.GetComponent<NewClubItemData>();
 
        NGUIDebug.Log("Get value is" + mClickOne.nClubNumber.ToString(), Color.white);
        MemoryScript.GetInstance().M_SaveUserCurClubKey(mClickOne.strClubKey);
        MemoryScript.GetInstance().M_SaveUserCurClubName(mClickOne.strClubName);

        // The key is read back from MemoryScript after saving and parsed as an integer for the
        // native call.
        Plugins.chooseClubByKey(int.Parse(MemoryScript.GetInstance().M_GetUserCurClubKey()));
    

		Plugins.setTimeAction();
		// Shows AngerFlower as the loading panel; it was hidden in Start.
		MemoryScript.GetInstance().SetLoadPanel(AngerFlower);

 

    }
    #endregion 

    /// <summary>
    /// Rs the t cur item num.
    /// </summary>
    /// <returns>The t cur item num.</returns>
    public int RTCurItemNum()
    {
 
        // Returns the 0-based index of the club in front. The fallback is the index stored in
        // CurTextChange, or 0 if it does not parse; when ATargetObject is active, a ray from the
        // UI camera through it is cast, and a hit whose parent is named like "0003_ClubItem"
        // returns that item's nClubNumber.
        int nNum = 0;
        try
        {
            nNum = Int32.Parse(CurTextChange);

        }
        catch (Exception ex)
        {
            print("Unity:Exception:" + ex.Message);
        }
        if (!ATargetObject.activeInHierarchy)
        {
            return nNum;
        }

        Vector3 mPos = ATargetObject.transform.position;
        RaycastHit hit;
        if (Physics.Raycast(UICamera.mainCamera.transform.position, mPos - UICamera.mainCamera.transform.position, out hit))
        {
            string[] strArry = hit.transform.parent.name.Split('_');
            if (strArry.Length > 1)
            {
                if (strArry[1].Equals("ClubItem"))
                {
                    return hit.transform.parent.gameObject.GetComponent<NewClubItemData>().nClubNumber;
                }
            }

        }

        return nNum;
    }

  public void InitTextMesh()
    {
 
    // Resets the stored index text to "1", so the next Update rewrites the neighbour names
    // whenever the front index is not 1.
    CurTextChange = string.Empty + 1;
 
        if (CurTotalCluts > 1)
        {

        }

    

    }

    /// <summary>
    /// Datas the round to string.
    /// </summary>
    /// <returns>The round to string.</returns>
    /// <param name="vdata">Vdata.</param>
    /// <param name="ndi">Ndi.</param>
    public string DataRoundToString(double vdata, int ndi = 2)
    {
        // Rounds to ndi decimals with midpoints away from zero, then formats with the current
        // culture: 12.125 gives "12.13", and 10.0 gives "10" with no trailing zeros.
        return Math.Round(vdata, ndi, MidpointRounding.AwayFromZero).ToString();
    }

    /// <summary>
    /// Accurates the set position.
    /// </summary>
    public void AccurateSetPos()
    {
        // Places HangClubObject at x = (front index - 1) × 600, e.g. index 3 gives 1200.
        Vector3 vclubpos = HangClubObject.transform.localPosition;
        vclubpos.x = (RTCurItemNum() - 1) * 600 * 1;
        HangClubObject.transform.localPosition = vclubpos;
    }

    /// <summary>
    /// Toes the bigefect.
    /// </summary>
    public void ToBigEffect()
    {
		
    }

    /// <summary>
    /// Closes the open menu from a click outside it: the slide back takes 0.2 s, and DelayActive
    /// hides the menu and clears isMenuOpen 0.3 s later, so the flag stays true until then.
    /// </summary>
    public void OnMenuOtherClick()
    {
        if (isMenuOpen)
        {
  
            TweenPosition.Begin(tweenerTargectObject, 0.2f, new Vector3(0, 0, 0));
            this.Invoke("DelayActive", 0.3f);
            ATargetObject.SetActive(true);
        }
   }

    /// <summary>
    /// Raises the right click event.
    /// </summary>
    public void OnRightClick()
    {
        // Steps one item; with 8 items mAngle is 45, so the target moves by 45 degrees and
        // FixedUpdate eases toward it.
        this.angleTarget += this.mAngle;
 
 
    }


    /// <summary>
    /// Raises the left click event.
    /// </summary>
    public void OnLeftClick()
    {
        // Steps one item the other way.
        this.angleTarget -= this.mAngle;
 
    }

    /// <summary>
    /// Checks the value big.
    /// </summary>
    /// <returns><c>true</c>, if value big was checked, <c>false</c> otherwise.</returns>
    public bool CheckValueBig()
    {

        // True near the end of the list, e.g. with 20 clubs and THValue 5 for indices 15 to 19.
        if (RTCurItemNum() >= CurTotalCluts - THValue)
        {
            return true;
        }

        return false;
    }

    /// <summary>
    /// Checks the value samll.
    /// </summary>
    /// <returns><c>true</c>, if value samll was checked, <c>false</c> otherwise.</returns>
    public bool CheckValueSamll()
    {

        // True for indices 0 to THValue, e.g. 0 to 5 with the default.
        if (RTCurItemNum() <= THValue)
        {
            return true;
        }

        return false;
    }

    public void CompositorialBig(int nNum)
    {
        // Moves the last nNum items left by CurTotalCluts × 400 in x; with 10 clubs and nNum 2,
        // items "0009_ClubItem" and "0008_ClubItem" each move by -4000.
        for (int i = 1; i <= nNum; i++)
        {
            string tmpstring = string.Format("{0:0000}_ClubItem", CurTotalCluts - i);
            Vector3 tmpvector = CycleGridObject.transform.FindChild(tmpstring).gameObject.transform.localPosition;
            CycleGridObject.transform.FindChild(tmpstring).gameObject.transform.localPosition = new Vector3(tmpvector.x - CurTotalCluts * 400, tmpvector.y, tmpvector.z);
        }
    }
    public void CompositorialSmall(int nNum)
    {
        return;
    }

    public void DelayActive()
    {
        // Invoked 0.3 s after OnMenuOtherClick, once the 0.2 s slide has finished; it flips
        // isMenuOpen, which is true at that point.
        MemuObject.SetActiveRecursively(false);
        isMenuOpen = !isMenuOpen ? true : false;
    }
    public void InitInternationalText()
    {
        this.Internation_label.text = "Change club Set";
    }

    public void InitUILabel()
    {
        
        // Loads the label_changeClub text through XMLTool using the ChooseClub section and the
        // Lable_ChangeClub keys.
        XMLTool.ReadXMLData(ref this.label_changeClub, "ChooseClub", "Lable_ChangeClub", "label_Lable_ChangeClub", true);


 
    }

    /// <summary>
    /// Lays the club items on a circle in the grid's XZ plane and sets the step angle. Grid depth
    /// and the arc length per item depend on the count, and the radius follows from the arc length:
    /// radius = radiusPerUnity × count / 2π, so neighbours sit about radiusPerUnity apart along the
    /// circle.
    /// </summary>
    private void UpdateByMoveChildren()
    {
        float angle = 0.0f;
        Vector3 pos = Vector3.zero;
        float radius = 0;
        int _ChildCount = CycleGridObject.transform.childCount;
        nCycleChildCount  = _ChildCount;
        anglePerUnit = Mathf.PI * 2f / _ChildCount;
        Vector3 mmyvector = this.CycleGridObject.transform.localPosition;

        // Grid depth by count: 1 gives -105, 2 gives 0, 3 gives 100, 4 gives 338, and 5 or more
        // give 300.
        if (_ChildCount == 1)
        {

            mmyvector.z = -105;


            this.CycleGridObject.transform.localPosition = mmyvector;
        }
        else if (_ChildCount == 2)
        {
            mmyvector.z = 0;

            this.CycleGridObject.transform.localPosition = mmyvector;
        }
        else if (_ChildCount == 3)
        {
            mmyvector.z = 100;
            this.CycleGridObject.transform.localPosition = mmyvector;
        }
            else if (_ChildCount < 5)
        {
            mmyvector.z = 338;
            this.CycleGridObject.transform.localPosition = mmyvector;

        }
        else
        {
            mmyvector.z = 300;

            this.CycleGridObject.transform.localPosition = mmyvector;

        }


        Vector3 vBlack = this.mBlackBackGround.transform.localPosition;
        Vector3 vCycle = this.mCycleBackGround.transform.localPosition;
        // Arc length by count: 2 to 4 use 1000; 1 and 5 to 9 use 2000; 10 to 17 use 420; 18 or
        // more use 400. Both backgrounds are pushed back in z by 2800 or 3000 to match.
        if (_ChildCount > 1 && _ChildCount < 5)
        {
            radiusPerUnity = 1000f;
            vBlack.z += 2800;
            vCycle.z += 2800;
        }
		else if(_ChildCount < 10)
		{
            radiusPerUnity = 2000f;
            vBlack.z += 2800;
            vCycle.z += 2800;
        }
        else if (_ChildCount >= 10 && _ChildCount < 18)
        {
            radiusPerUnity = 420f;
            vBlack.z += 3000;
            vCycle.z += 3000;
        }
        else
        {
            radiusPerUnity = 400f;
            vBlack.z += 3000;
            vCycle.z += 3000;
        }

        // Example: 12 items give radius 420 × 12 / 2π ≈ 802.1, and item 3, at angle π/2, sits at x
        // ≈ 802.1, z ≈ 0.
        radius = radiusPerUnity * _ChildCount / (2 * Mathf.PI);
        Debug.Log("radiusPerUnity is:" + radiusPerUnity);
        Debug.Log("radius is:" + radius);
        for (int i = 0; i < _ChildCount; i++)
        {
            Transform child = CycleGridObject.transform.GetChild(i);
            angle = anglePerUnit * i;
            pos = child.localPosition;
            pos.z = (radius * Mathf.Cos(angle));
            pos.x = (radius * Mathf.Sin(angle));
            child.localPosition = pos;
            // World rotation is cleared so every item faces straight ahead wherever it sits on the
            // circle.
            child.rotation = Quaternion.Euler(0, 0, 0);

        }

        this.mBlackBackGround.transform.localPosition = vBlack;
        this.mCycleBackGround.transform.localPosition = vCycle;
        // Degrees per step; 12 items give 30. With no items the loop places nothing and this is 0.
        mAngle = (_ChildCount > 0) ? 360f / _ChildCount : 0f;
    }

 
    private Vector2 GetDragDelta()
    {

        return GetDragDelta(true);
    }

    /// <summary>
    /// Scans the current touches: a touch that begins over a club starts a press, an ended touch
    /// clears it, and the first moved touch over a club returns its movement in pixels, unscaled
    /// for fewer than 5 clubs and scaled by 0.2 otherwise, e.g. 30 px with 8 clubs gives 6. Without
    /// such a touch it returns zero.
    /// </summary>
    private Vector2 GetDragDelta(bool RealTimeUpdate)
    {
        if (RealTimeUpdate)
        {
            foreach (Touch vTouch in Input.touches)
            {
                if (vTouch.phase == TouchPhase.Began)
                {
                    if (isTouchItem())
                    {
                        isPressing = true;
                        this.posPrevious = this.posMoving = vTouch.position;
                        bIsChange = true;
                        if (nTimeCount != 0)
                        {
                            nTimeCount = 0;
                        }
                    }

                }
                if (vTouch.phase == TouchPhase.Ended)
                {
                    isPressing = false;
                    bIsChange = false;
   
                }
                if (vTouch.phase == TouchPhase.Moved)
                {
                    if (isTouchItem())
                    {
                        Vector2 vInput = new Vector2(vTouch.deltaPosition.x, vTouch.deltaPosition.y);
                        if (CurTotalCluts < 5)
                        {
                            return vInput * 1;
                        }
                        else
                        {
                            return vInput * 0.2f;
                        }
                    }
                }
            }
        }
        return Vector2.zero;
    }

    /// <summary>
    /// Casts a ray of up to 100 units from the UI camera through Input.mousePosition; it counts as
    /// a club if the hit object's name has "ClubItem" after the first underscore or is exactly
    /// "item".
    /// </summary>
    public bool isTouchItem()
    {
        Ray ray = UICamera.mainCamera.ScreenPointToRay(Input.mousePosition);
        RaycastHit hit;
        if (Physics.Raycast(ray, out hit, 100f))
        {
            string strhitName = hit.transform.name;
            string[] strArry = strhitName.Split('_');
            if (strArry.Length > 1)
            {
                if (strArry[1].Equals("ClubItem"))
                {
                    return true;
                }
            }
            else  if (strArry.Length == 1)
            {
                if (strhitName.Equals("item"))
                {
                    return true;
                }
            }
        }
        return false;
    }

    private void GetAngleTargetData()
    {
        // With a single item the arrows are hidden and dragging is skipped; otherwise the arrows
        // are shown and the horizontal drag is added to angleTarget as degrees.
        if (nCycleChildCount == 1)
        {
            LeftButton.SetActive(false);
            RightButton.SetActive(false);
            SpriteLeft.SetActive(false);
            SpriteRight.SetActive(false);
            return;
        }
        LeftButton.SetActive(true);
        RightButton.SetActive(true);
        SpriteLeft.SetActive(true);
        SpriteRight.SetActive(true);
        Vector2 Delta = GetDragDelta();
        this.angleTarget += Delta.x;
        if (bIsChange)
        {
            nTimeCount++;
        }
        foreach (Touch vTouch in Input.touches)
        {
            if (vTouch.phase == TouchPhase.Ended)
            {
                // On touch end the target snaps to the nearest whole step: with mAngle 45, a
                // target of 100 gives round(2.22) = 2, so 90.
                this.angleTarget = UnityEngine.Mathf.RoundToInt(this.angleTarget / this.mAngle) * this.mAngle;
            }
        }
    }

    private void UpdateByRotateParent()
    {
        // Covers ratioLerp of the remaining gap per fixed step: from 0 toward 45 with 0.09 it
        // reads 4.05, then about 7.74, and so on.
        this.angleCurrent = Mathf.Lerp(this.angleCurrent, this.angleTarget, this.ratioLerp);

        this.m_UIGridTransform.localRotation = Quaternion.Euler(0f, this.angleCurrent, 0f);
        // Children are reset to world identity after the grid turns, so items move around the
        // circle without turning away.
        for (int i = 0; i < this.m_UIGridTransform.childCount; i++)
        {
            this.m_UIGridTransform.GetChild(i).rotation = Quaternion.Euler(0f, 0f, 0f);
        }
    }

	/// <summary>
	/// Waits for the end of the frame, then lays out the items built by LoadClubsData, shows them
	/// and resets the stored index.
	/// </summary>
	public IEnumerator UpDate_InitItem()
	{
        yield return new WaitForEndOfFrame();
        UpdateByMoveChildren();
		SetAllItemShow(true);
        InitTextMesh();
		
	}

    public void SetAllItemShow(bool bshow)
    {
        for (int i = CycleGridObject.transform.GetChildCount(), j = 0; j < i; j++)
        {
            CycleGridObject.transform.GetChild(j).gameObject.SetActive(bshow);
        }
    }

    /// <summary>
    /// Waits 0.2 s so the items destroyed in OnLabelClick are gone, then rebuilds the carousel for
    /// the given set key.
    /// </summary>
    public IEnumerator DelayLoad(int ncountData)
    {
        yield return new WaitForSeconds(0.2f);
        LoadClubsData(ncountData);
    }

	/// <summary>
	/// Sets an item's ItemName label: Japanese switches to JPTestFont, and Japanese and German take
	/// text, local position and scale from XML4JP; other languages show the name as given.
	/// </summary>
	private void ChangeName4i18n(GameObject vObject, string clubName)
	{
		if(vCurrentLanguage.Equals("ja"))
		{
			UILabel itemlabel = vObject.transform.FindChild("ItemName").gameObject.GetComponent<UILabel>();
			itemlabel.font = JPTestFont;
			
			Change_Text4i18n(itemlabel, clubName);
			Change_TextPos4i18n(itemlabel, clubName);
			Change_TextScale4i18n(itemlabel, clubName);

		}
		else if(vCurrentLanguage.Equals("de"))
		{
			UILabel itemlabel = vObject.transform.FindChild("ItemName").gameObject.GetComponent<UILabel>();
			
			Change_Text4i18n(itemlabel, clubName);
			Change_TextPos4i18n(itemlabel, clubName);
			Change_TextScale4i18n(itemlabel, clubName);
		}
		else
		{
			vObject.transform.FindChild("ItemName").gameObject.GetComponent<UILabel>().text = clubName;
		}
		
		
		
	}

	/// <summary>
	/// Loads "JaDemo.xml" or "DeDemo.xml" into a fresh XmlDocument for Japanese or German; for any
	/// other language it returns at once and XML4JP stays as it was.
	/// </summary>
	private void Change_loadXML4i18n()
	{
		
		string strXMLPath = string.Empty;
		if(vCurrentLanguage.Equals("ja"))
		{
			strXMLPath = "JaDemo.xml";
		}
		else if(vCurrentLanguage.Equals("de"))
		{
			strXMLPath = "DeDemo.xml";
		}
		else
		{
			return;
		}
		if(this.XML4JP == null)
		{
			this.XML4JP = new XmlDocument();
		}
		else
		{
			this.XML4JP = null;
			this.XML4JP = new XmlDocument();			
		}
		NGUIDebug.Log("xmldata data is:" + strXMLPath, Color.white);
		print("xmldata data is:" + strXMLPath);
		string tmpPath = strXMLPath;
	
		string vPath = string.Empty;
		
		// The folder depends on the platform: on iOS, dataPath without its last five characters
		// and its last path segment, plus "/Documents/"; on Android, the persistent data path;
		// elsewhere, dataPath itself.
		if(Application.platform == RuntimePlatform.IPhonePlayer) // IPhone platform
		{
			vPath = Application.dataPath.Substring(0, Application.dataPath.Length - 5);
			vPath = vPath.Substring(0, vPath.LastIndexOf('/')) + "/Documents/";
		}
		else if (Application.platform == RuntimePlatform.Android) // Android platform
		{
			vPath = Application.persistentDataPath + "/";
		}
		else  // unity editor platform
		{
			vPath = Application.dataPath;
			vPath = vPath + "/";
		}
		NGUIDebug.Log("filePath" + vPath, Color.white);
		vPath = vPath + tmpPath;
	
		// Load errors are rethrown to the caller, LoadClubsData.
		try
		{
			this.XML4JP.Load(vPath);
		}
		catch(Exception ex)
		{
			throw ex;
		}		
		
	}		
	
	private void Change_Text4i18n(UILabel vlabel, string clubName)
	{
		vlabel.text = Change_MatchNameString4i18n(vlabel, clubName);
					
	}

	private void Change_TextPos4i18n(UILabel vlabel, string clubName)
	{
		vlabel.gameObject.transform.localPosition = Change_MatchPos4i18n(clubName);
		
	}

	private void Change_TextScale4i18n(UILabel vlabel, string clubName)
	{
		vlabel.gameObject.transform.localScale = Change_MatchScale4i18n(clubName);
	}
	
	/// <summary>
	/// Quotes a value as an XPath 1.0 string literal, which has no escape character: single quotes
	/// when it has none, else double quotes, else concat pieces. Example: a'b"c becomes
	/// concat('a',"'",'b"c'), and null becomes ''.
	/// </summary>
	private static string ToXPathLiteral(string value)
	{
		if(value == null)
		{
			return "''";
		}
		if(value.IndexOf('\'') < 0)
		{
			return "'" + value + "'";
		}
		if(value.IndexOf('"') < 0)
		{
			return "\"" + value + "\"";
		}
		return "concat('" + value.Replace("'", "',\"'\",'") + "')";
	}
	
	private string Change_MatchNameString4i18n(UILabel vlabel, string vstring)
	{		
		string strdata = string.Empty;
		if(vCurrentLanguage.Equals("ja"))
		{
			strdata = string.Format(@"/Japan/Club [@name={0}]/jpname", ToXPathLiteral(vstring));
		}
        else if (vCurrentLanguage.Equals("de"))
        {
			strdata = string.Format(@"/German/Club [@name={0}]/dename", ToXPathLiteral(vstring));
        }
		if(string.Empty.Equals(strdata))
		{
			return string.Empty;
		}
		string strReturn = string.Empty;
		XmlNodeList mXmlObject = this.XML4JP.SelectNodes(strdata);
		try
		{
			if(mXmlObject.Count > 0)
			{
				strReturn = mXmlObject[0].InnerText;
			}
			else
			{
				strReturn = vstring;
			}
		}
		catch(Exception ex)
		{
			throw ex;
		}
		return strReturn;
		
	}

	/// <summary>
	/// Reads an "x,y,z" position for the club's ItemName label; other languages give Vector3.one,
	/// no match gives the default position, and text without exactly three parts keeps the default.
	/// A number that fails to parse is rethrown.
	/// </summary>
	private Vector3 Change_MatchPos4i18n(string vstring) 
	{		
		string strdata = string.Empty;
		if(vCurrentLanguage.Equals("ja"))
		{
			strdata = string.Format(@"/Japan/Club [@name={0}]/jppos", ToXPathLiteral(vstring));
		}
		else if(vCurrentLanguage.Equals("de"))
		{
			strdata = string.Format(@"/German/Club [@name={0}]/depos", ToXPathLiteral(vstring));
		}
		if(string.Empty.Equals(strdata))
		{
			return Vector3.one;
		}
		Vector3 returnValue = new Vector3(-170.1073f, -63.95424f, -45.06244f); // default position
		string strReturn = string.Empty;
		XmlNodeList mXmlObject = this.XML4JP.SelectNodes(strdata);
		try
		{
			if(mXmlObject.Count > 0)
			{
				strReturn = mXmlObject[0].InnerText;
			}
			else
			{
				return returnValue;
			}  
			
			string[] strArry = strReturn.Split(',');  
			if(strArry.Length == 3)
			{
				float x = float.Parse(strArry[0]);
				float y = float.Parse(strArry[1]);
				float z = float.Parse(strArry[2]);
				returnValue = new Vector3(x, y, z);
			}
		}
		catch(Exception ex)
		{
			throw ex;
		}
		return returnValue;
		
	}
	
	/// <summary>
	/// Same lookup for scale; other languages give Vector3.zero, and a missing entry gives (36, 36,
	/// 1).
	/// </summary>
	private Vector3 Change_MatchScale4i18n(string vstring) 
	{		
		string strdata = string.Empty;
	
		if(vCurrentLanguage.Equals("ja"))
		{
			strdata = string.Format(@"/Japan/Club [@name={0}]/jpscale", ToXPathLiteral(vstring));
		}
		else if(vCurrentLanguage.Equals("de"))
		{
			strdata = string.Format(@"/German/Club [@name={0}]/descale", ToXPathLiteral(vstring));
		}
		if(string.Empty.Equals(strdata))
		{
			return Vector3.zero;
		}
		Vector3 returnValue = new Vector3(36f, 36f, 1f); // default scale
		string strReturn = string.Empty;
		XmlNodeList mXmlObject = this.XML4JP.SelectNodes(strdata);
		try
		{
			if(mXmlObject.Count > 0)
			{
				strReturn = mXmlObject[0].InnerText;
			}
			else
			{
				return returnValue;
			}  
			
			string[] strArry = strReturn.Split(',');  
			if(strArry.Length == 3)
			{
				float x = float.Parse(strArry[0]);
				float y = float.Parse(strArry[1]);
				float z = float.Parse(strArry[2]);
				returnValue = new Vector3(x, y, z);
			}
		}
		catch(Exception ex)
		{
			throw ex;
		}
		return returnValue;
	}

	private void dynamicSetPosition()
	{
		// Places the arrow buttons at y = -27 with x = ±425 for the 1280800 device and ±485 for
		// the three other listed devices; any other device keeps its current positions.
		AndroidGeneration device = AndroidDeviceHelper.getCurrentAndroidDevice();
        if (device == AndroidGeneration.Android_1280800)
		{
            LeftButton.transform.localPosition = new Vector3(-425.0f, -27.0f, 0.0f);
			
            RightButton.transform.localPosition = new Vector3(425.0f, -27.0f, 0.0f);
					
		}	
        else if  (device == AndroidGeneration.Android_960540 || device == AndroidGeneration.Android_1280720 || device == AndroidGeneration.Android_19201080)
		{
            LeftButton.transform.localPosition = new Vector3(-485.0f, -27, 0.0f);
            RightButton.transform.localPosition = new Vector3(485.0f, -27, 0.0f);
		}
	}

 
    /// <summary>
    /// With exactly one club, finds "0000_ClubItem" by name anywhere in the scene and sets its
    /// ItemName z to -120, as LoadClubsData does for a single item.
    /// </summary>
    private void complicatedMethod()
    {
        if (CurTotalCluts == 1)
        {
            GameObject mObject = GameObject.Find("0000_ClubItem");
            if (mObject != null)
            {
                 
                Vector3 vo = mObject.transform.FindChild("ItemName").localPosition;
                vo.z = -120;
                mObject.transform.FindChild("ItemName").localPosition = vo;
            }

        }
 

    }

}
