/*
 * Runs a club management screen with two modes: a list of club sets (mode 0) and a table of the
 * clubs in the chosen set (mode 1). Start loads the optional German or Japanese club-name file and
 * swaps the atlases, then reads MemoryScript's screen state to pick the mode. In club mode it
 * loads the clubs before InitScene sets up the header labels. Sets and clubs arrive as XML strings
 * from Plugins and are split into position-indexed lists, and each entry becomes an instantiated
 * row under HangItemObject. Switching sets or going back destroys the rows, shows LoadPanel and
 * rebuilds after a 0.3 s coroutine. MemoryScript's LOCK state blocks repeated clicks from starting
 * a second scene load.
 */
using UnityEngine;
using System.Collections;

/// <summary>
/// None of the public object fields are assigned in this class, so Start and the click handlers
/// depend on them being set from outside, for example through Unity serialization.
/// </summary>
public class ClubManageScript : MonoBehaviour
{
    public UILabel label_titleName;
    public UILabel label_titleLoft;
    public UILabel label_titleLie;
    public UILabel label_titleLength;
    public UILabel label_titleTorqueHeadmass;
    /// <summary>
    /// Only testFunction uses this font.
    /// </summary>
    public UIFont JPTestFont;
    /// <summary>
    /// Passed to updateToInternational together with the language-to-atlas table so its widgets use
    /// the atlas for the current language.
    /// </summary>
    public UnityEngine.GameObject targetPanel;
    /// <summary>
    /// Cloned once per club load as the "+AddClub" row, which always becomes the first child of
    /// HangItemObject.
    /// </summary>
    public UnityEngine.GameObject AddItemObject;
    /// <summary>
    /// Shared parent for set rows in mode 0 and club rows in mode 1. It must carry a UITable, and
    /// all of its children are destroyed before every rebuild.
    /// </summary>
    public UnityEngine.GameObject HangItemObject;
    /// <summary>
    /// Club row prefab; it needs ClubItemData, KenUIButtonMessage and child labels named
    /// Label_ClubName, Label_ClubLoft, Label_ClubLie, Label_ClubLength, Label_ClubTorque and
    /// Label_ClubHeadMass.
    /// </summary>
    public UnityEngine.GameObject ChildItemObject;
    /// <summary>
    /// UIGrid parent used only by StartLoadDefaultSetData, OnSetClick and GetCurrentChooseClub,
    /// which is separate from the HangItemObject table.
    /// </summary>
    public UnityEngine.GameObject HangTempObject;
    /// <summary>
    /// Set row prefab; it needs CChooseClubSets, KenUIButtonMessage and a child label named "Item".
    /// </summary>
    public UnityEngine.GameObject TempSetLabel;
    public UnityEngine.GameObject SetPanelObject;
    public UnityEngine.GameObject LoadPanel;
    public UnityEngine.GameObject LengthUnit;
    /// <summary>
    /// TablePos and ClipPanelRange are the values ResetTablePos restores after each rebuild.
    /// </summary>
    public UnityEngine.Vector3 TablePos;
    public UnityEngine.GameObject ClipPanelObject;
    public UnityEngine.Vector4 ClipPanelRange;
    /// <summary>
    /// Number of sets read from the last set XML. OnSetClick and OnSetNewClick index children 0 to
    /// mSetCount-1, so it must not exceed the current row count.
    /// </summary>
    private int mSetCount;
    /// <summary>
    /// Set row that currently has focus; OnSetClick compares rows by name against it.
    /// </summary>
    private UnityEngine.GameObject mPreObject;
    private int defaultClubsetKey;
    public UnityEngine.GameObject DeleteDialogObject;
    /// <summary>
    /// Method name given to the tip dialog, which calls it on this game object when a set already
    /// holds 20 clubs.
    /// </summary>
    public string NotAddClubFunction;
    public UnityEngine.GameObject EditorButton;
    public UnityEngine.GameObject tableBackground;
    public UnityEngine.GameObject HangObject;
    public UnityEngine.GameObject tableHeader;
    public UIRoot cameraRoot;
    /// <summary>
    /// Stays null unless the language is "ja" or "de".
    /// </summary>
    private System.Xml.XmlDocument clubNamei18nDoc;
    /// <summary>
    /// Read from PlayerPrefs; only "ja" and "de" change behaviour, and any other value is treated
    /// as English.
    /// </summary>
    private string vCurrentLanguage;

    /// <summary>
    /// Text colour of the focused set row; mLostForceColor is used for every other row.
    /// </summary>
    private UnityEngine.Color mForceColor = new Color(0.082f, 0.780f, 0.792f);
    private UnityEngine.Color mLostForceColor = Color.white;
    /// <summary>
    /// Rows matched by the last UpdateWhite call, in child order.
    /// </summary>
    private System.Collections.Generic.List<UnityEngine.GameObject> mListObject = new System.Collections.Generic.List<UnityEngine.GameObject>();
    private UnityEngine.Vector3 backupPanelPos = Vector3.zero;
    /// <summary>
    /// Header labels that are shown in club mode and hidden in set mode.
    /// </summary>
    public System.Collections.Generic.List<UILabel> listLabel = new System.Collections.Generic.List<UILabel>();

    void Awake()
    {
    }

    void Start()
    {
        // PlayerPrefs.GetString returns an empty string for a missing key, and that falls through
        // to the English path in LoadXML4i18n.
        vCurrentLanguage = PlayerPrefs.GetString("language");
        // An exception from loading the name file propagates out of Start, so none of the steps
        // below run.
        LoadXML4i18n();

        System.Collections.Generic.Dictionary<string, string> tAtlasPaths = new System.Collections.Generic.Dictionary<string, string>();
        tAtlasPaths.Add("en", "Atlas/ClubManager/ClubManagerAtlas");
        tAtlasPaths.Add("ja", "Japan_Atlas/ClubManagement/ClubManagerAtlas_Japan");
        tAtlasPaths.Add("de", "German_Atlas/ClubManagement/ClubManagerAtlas_German");
        MemoryScript.GetInstance().LoadResource4Language(tAtlasPaths);
        MemoryScript.GetInstance().updateToInternational(targetPanel, tAtlasPaths, "ClubManagerAtlas");

        // Hide the loading overlay and unlock input, because the handlers ignore clicks while the
        // state is LOCK.
        LoadPanel.SetActiveRecursively(false);
        MemoryScript.GetInstance().SetCurSceenState(MemoryScript.CurSceenState.UNLOCK);
        setTableHeader();

        // GetCurrentMemoryState already loads the club rows when in club mode; InitScene then only
        // adjusts labels and buttons, or builds the set rows in set mode.
        int nSceneNum = GetCurrentMemoryState();
        InitScene(nSceneNum);
        NGUIDebug.Log("into start!", Color.white);
        InitUILabel();
        backupPanelPos = ClipPanelObject.transform.localPosition;
    }

    void Update()
    {
    }

    private void setTableHeader()
    {
        // Fills LengthUnit with the unit text for the current length unit, and the next lines wrap
        // it, so a unit text X is shown as "(X)".
        MemoryScript.GetInstance().setUnitLabel(LengthUnit, MemoryScript.UnitsType.UNIT_LENGTH, 0);
        UILabel tUnitLabel = LengthUnit.GetComponent<UILabel>();
        tUnitLabel.text = "(" + tUnitLabel.text + ")";
    }

    public void OnAddItemClick(UnityEngine.GameObject vclickObject)
    {
        NGUIDebug.Log("this is add item click!", Color.white);
        // An unparsable saved key falls back to 0 and is used as the set key.
        string tSetKey = MemoryScript.GetInstance().M_GetUserCurSetKey();
        int nSetKey = 0;
        try
        {
            nSetKey = int.Parse(tSetKey);
        }
        catch
        {
            print("Unity:Error,[ClubManageScript][OnAddItemClick] int parse error! ");
            nSetKey = 0;
        }

        print("Unity:Info,Current Choose club's count: " + GetCurrentClubSetCount(nSetKey));
        // Each set holds at most 20 clubs. At the limit a MODEL_3 tip dialog is shown instead of
        // opening the add screen.
        if (GetCurrentClubSetCount(nSetKey) >= 20)
        {
            DeleteDialogManagement tDialog = DeleteDialogObject.GetComponent<DeleteDialogManagement>();
            tDialog.curState = DeleteDialogManagement.CurDialogState.MODEL_3;
            tDialog.OP_TipsEvenReceiveFuncName = NotAddClubFunction;
            tDialog.OP_TipsEvenReceiveObject = gameObject;
            XMLTool.ReadXMLData(ref tDialog.label_TipContext, "ClubManagement", "Title", "label_NoAddClubset", true);
            tDialog.InitDialog();
        }
        else
        {
            // Ignore the click if a scene load is already pending; otherwise lock before loading.
            if (MemoryScript.GetInstance().GetCurSceenState() == MemoryScript.CurSceenState.LOCK)
            {
                return;
            }
            MemoryScript.GetInstance().SetCurSceenState(MemoryScript.CurSceenState.LOCK);
            // false marks this as an add; OnItemClick passes true for an edit of an existing club.
            MemoryScript.GetInstance().SetClickAddOrEdit(false);
            MemoryScript.SceenState tState = MemoryScript.SceenState.MANAGER_TO_ADD;
            MemoryScript.GetInstance().SetSceenState(tState);
            MemoryScript.GetInstance().LoadLevel("AddClub", false, true);
        }
    }

    public void OnClickBack()
    {
        MemoryScript.SceenState tState = MemoryScript.GetInstance().GetSceenState();
        // In set mode Back leaves the screen. In club mode it switches this screen to set mode
        // instead.
        if (tState == MemoryScript.SceenState.CLUBMANAGEMENT_SET)
        {
            if (MemoryScript.GetInstance().GetCurSceenState() == MemoryScript.CurSceenState.LOCK)
            {
                return;
            }
            MemoryScript.GetInstance().SetCurSceenState(MemoryScript.CurSceenState.LOCK);
            MemoryScript.GetInstance().SetLoadPanel(LoadPanel);
            MemoryScript.GetInstance().LoadPreviousLevel(true);
        }
        else
        {
            MemoryScript.GetInstance().SetSceenState(MemoryScript.SceenState.CLUBMANAGEMENT_SET);
            LoadPanel.SetActiveRecursively(true);
            // Object.Destroy is deferred to the end of the frame, so the child count stays the
            // same during this loop and every row is marked. The 0.3 s delay in DelayToLoadSet
            // lets them disappear before the rebuild.
            for (int n = 0; n < HangItemObject.transform.GetChildCount(); n++)
            {
                UnityEngine.GameObject tItemObject = HangItemObject.transform.GetChild(n).gameObject;
                Object.Destroy(tItemObject);
            }
            StartCoroutine("DelayToLoadSet");
        }
    }

    public void StartLoadDefaultSetData()
    {
        string tXmlData = Plugins.getAllClubsetsWithLocUser();
        NGUIDebug.Log(tXmlData, Color.white);
        if (tXmlData == string.Empty)
        {
            return;
        }

        // The "length" attribute on the clubsets node gives the set count; dragging is enabled
        // only for more than 3 sets.
        mSetCount = int.Parse(XMLTool.ReadAttributeText(tXmlData, "/iTrainer/clubsets", "length"));
        SetPanelObject.GetComponent<UIDraggablePanel>().enabled = mSetCount > 3;

        // The "17" is overwritten in the try block below. If no key is saved, the first set's key
        // becomes the default; a parse failure returns before any row is built.
        string tCurSetKey = "17";
        bool bUseFirstSet = false;
        try
        {
            tCurSetKey = MemoryScript.GetInstance().M_GetUserCurSetKey();
            if (tCurSetKey == null || tCurSetKey.Equals(string.Empty))
            {
                defaultClubsetKey = int.Parse(string.Empty + XMLTool.ReadXmlNode(tXmlData, "/iTrainer/clubsets/clubset/key")[0]);
                bUseFirstSet = true;
            }
            else
            {
                defaultClubsetKey = int.Parse(tCurSetKey);
                bUseFirstSet = false;
            }
        }
        catch
        {
            return;
        }

        // n runs from 1, so names are "0001_SetItem", "0002_SetItem" and so on, and key and name
        // lists are read at n-1.
        for (int n = 1; n <= mSetCount; n++)
        {
            UnityEngine.GameObject tItemObject = (UnityEngine.GameObject)Object.Instantiate(TempSetLabel);
            CChooseClubSets tSetData = tItemObject.GetComponent<CChooseClubSets>();
            tItemObject.transform.parent = HangTempObject.transform;
            tItemObject.transform.localPosition = Vector3.zero;
            tItemObject.transform.localScale = Vector3.one;
            tItemObject.GetComponent<KenUIButtonMessage>().target = gameObject;
            tItemObject.name = string.Format("{0:0000}_SetItem", n);

            tSetData.m_nClubSetsKey = int.Parse(string.Empty + XMLTool.ReadXmlNode(tXmlData, "/iTrainer/clubsets/clubset/key")[n - 1]);
            // With no saved key, the first row gets focus and its key is saved. Otherwise the row
            // whose key equals the saved key gets focus.
            if (bUseFirstSet)
            {
                if (n == 1)
                {
                    tSetData.m_bIsFouce = true;
                    mPreObject = tItemObject;
                    MemoryScript.GetInstance().M_SaveUserCurSetKey(tSetData.m_nClubSetsKey.ToString());
                }
            }
            else if (tSetData.m_nClubSetsKey == defaultClubsetKey)
            {
                tSetData.m_bIsFouce = true;
                mPreObject = tItemObject;
            }

            string tSetName = string.Empty + XMLTool.ReadXmlNode(tXmlData, "/iTrainer/clubsets/clubset/name")[n - 1];
            tItemObject.transform.FindChild("Item").gameObject.GetComponent<UILabel>().text = tSetName;
            tSetData.m_strClubSetName = tSetName;
            tItemObject.GetComponent<KenUIButtonMessage>().ParameterObject = tItemObject.gameObject;
            // Only the focused row is coloured here; the others keep the prefab's colour until
            // OnSetClick recolours every row.
            if (tSetData.m_bIsFouce)
            {
                tItemObject.transform.FindChild("Item").gameObject.GetComponent<UILabel>().color = mForceColor;
            }
        }

        UIGrid tGrid = HangTempObject.GetComponent<UIGrid>();
        tGrid.Reposition();
    }

    public void OnSetClick(UnityEngine.GameObject vobject)
    {
        CChooseClubSets tSetData = vobject.GetComponent<CChooseClubSets>();
        NGUIDebug.Log(tSetData.m_nClubSetsKey.ToString(), Color.white);
        // Clicking the row that already has focus returns early, with no recolour and no reload.
        if (!mPreObject.name.Equals(vobject.name))
        {
            mPreObject.GetComponent<CChooseClubSets>().m_bIsFouce = false;
            mPreObject = vobject;
        }
        else
        {
            return;
        }
        tSetData.m_bIsFouce = true;

        // Recolours the first mSetCount grid children from their focus flags; exactly one has
        // focus after the flag swap above.
        for (int n = 0; n < mSetCount; n++)
        {
            UnityEngine.GameObject tItemObject = HangTempObject.transform.GetChild(n).gameObject;
            CChooseClubSets tItemData = tItemObject.GetComponent<CChooseClubSets>();
            if (tItemData.m_bIsFouce)
            {
                tItemObject.transform.FindChild("Item").GetComponent<UILabel>().color = mForceColor;
            }
            else
            {
                tItemObject.transform.FindChild("Item").GetComponent<UILabel>().color = mLostForceColor;
            }
        }

        string tSetKey = tSetData.m_nClubSetsKey.ToString();
        MemoryScript.GetInstance().M_SaveUserCurSetKey(tSetKey);
        // Destroy the current club rows; the coroutine reloads the clubs for the new key 0.3 s
        // later, after the destroyed rows are gone.
        for (int n = 0; n < HangItemObject.transform.GetChildCount(); n++)
        {
            UnityEngine.GameObject tItemObject = HangItemObject.transform.GetChild(n).gameObject;
            Object.Destroy(tItemObject);
        }

        int nSetKey = tSetData.m_nClubSetsKey;
        NGUIDebug.Log(nSetKey.ToString(), Color.white);
        StartCoroutine("DelayToLoadSetClub", nSetKey);
    }

    /// <summary>
    /// Builds the club table for a set key. The XML is split into one list per field, and entry n
    /// of every list belongs to club n, so all lists must have at least nClubCount entries.
    /// </summary>
    public void LoadClubsData(int nClubKey = 0)
    {
        Plugins.setSwingMode(false);
        MemoryScript.GetInstance().isChallenge = false;
        Plugins.setSwingMode(false);
        string tXmlData = Plugins.getAllClubsWithClubsetKey(nClubKey);
        NGUIDebug.Log(tXmlData, Color.white);
        // Empty XML returns before any row is created, which leaves HangItemObject empty.
        if (tXmlData == string.Empty)
        {
            print("Unity:Error,NULL VALUE IN STR XML DATA");
            return;
        }

        int nClubCount = int.Parse(XMLTool.ReadAttributeText(tXmlData, "/iTrainer/clubs", "length"));
        string tClubPath = "/iTrainer/clubs/club/";
        ArrayList tKeyList = XMLTool.ReadXmlNode(tXmlData, tClubPath + "key");
        ArrayList tNameList = XMLTool.ReadXmlNode(tXmlData, tClubPath + "name");
        ArrayList tClubIDList = XMLTool.ReadXmlNode(tXmlData, tClubPath + "clubID");
        ArrayList tSetKeyList = XMLTool.ReadXmlNode(tXmlData, tClubPath + "clubsetKey");
        ArrayList tLengthList = XMLTool.ReadXmlNode(tXmlData, tClubPath + "length");
        ArrayList tScaleList = XMLTool.ReadXmlNode(tXmlData, tClubPath + "scale");
        ArrayList tScaleCHSList = XMLTool.ReadXmlNode(tXmlData, tClubPath + "scaleCHS");
        ArrayList tKickList = XMLTool.ReadXmlNode(tXmlData, tClubPath + "kick");
        ArrayList tTorqueList = XMLTool.ReadXmlNode(tXmlData, tClubPath + "torqueAngle");
        ArrayList tHeadmassList = XMLTool.ReadXmlNode(tXmlData, tClubPath + "headmass");
        ArrayList tShaftLengthList = XMLTool.ReadXmlNode(tXmlData, tClubPath + "shaftLength");
        ArrayList tLieList = XMLTool.ReadXmlNode(tXmlData, tClubPath + "lieAngle");
        ArrayList tLoftList = XMLTool.ReadXmlNode(tXmlData, tClubPath + "loftAngle");

        // The add row is instantiated first, so it is child 0. UpdateWhite(1, ...) below starts at
        // index 1 to skip it.
        UnityEngine.GameObject tAddObject = (UnityEngine.GameObject)Object.Instantiate(AddItemObject);
        tAddObject.transform.parent = HangItemObject.transform;
        tAddObject.transform.localPosition = new Vector3(400f, -40f, -30f);
        tAddObject.transform.localScale = Vector3.one;
        tAddObject.name = "+AddClub";

        for (int n = 0; n < nClubCount; n++)
        {
            UnityEngine.GameObject tItemObject = (UnityEngine.GameObject)Object.Instantiate(ChildItemObject);
            ClubItemData tClubData = tItemObject.GetComponent<ClubItemData>();
            tItemObject.transform.parent = HangItemObject.transform;
            // The positions set here are provisional; the UITable reposition flagged below
            // arranges the rows.
            tItemObject.transform.localPosition = new Vector3(273f, -104.5f, -30f);
            tItemObject.transform.localScale = Vector3.one;
            // Zero-based, four-digit names such as "0000_LabelItem". UpdateWhite matches the part
            // after the underscore.
            tItemObject.name = string.Format("{0:0000}_LabelItem", n);
            tItemObject.GetComponent<KenUIButtonMessage>().ParameterObject = tItemObject;
            tItemObject.GetComponent<KenUIButtonMessage>().target = gameObject;

            tClubData.strClubKey = tKeyList[n].ToString();
            tClubData.strClubID = tClubIDList[n].ToString();
            tClubData.strClubName = Geti18nName(tNameList[n].ToString());
            tClubData.strSetKey = tSetKeyList[n].ToString();
            try
            {
                // Converts the stored length to the user's unit and formats it with one decimal
                // (N1, with group separators). If parsing fails, strClubLength keeps its prefab
                // value and the exception is only printed.
                tClubData.strClubLength = string.Format("{0:N1}", MemoryScript.GetInstance().getValueToLocUnit(float.Parse(tLengthList[n].ToString()), MemoryScript.UnitsType.UNIT_LENGTH, true));
            }
            catch (System.Exception ex)
            {
                print("catch exception:" + ex.Message);
            }
            // The remaining fields are rounded to two decimals. Unlike the length, a parse failure
            // here is not caught.
            tClubData.strClubScale = DataRoundToString(double.Parse(tScaleList[n].ToString()), 2);
            tClubData.strScaleCHS = DataRoundToString(double.Parse(tScaleCHSList[n].ToString()), 2);
            tClubData.strKick = DataRoundToString(double.Parse(tKickList[n].ToString()), 2);
            tClubData.strTorqueAngle = DataRoundToString(double.Parse(tTorqueList[n].ToString()), 2);
            tClubData.strHeadmass = DataRoundToString(double.Parse(tHeadmassList[n].ToString()), 2);
            tClubData.strShaftLength = DataRoundToString(double.Parse(tShaftLengthList[n].ToString()), 2);
            tClubData.strLieAngle = DataRoundToString(double.Parse(tLieList[n].ToString()), 2);
            tClubData.strLoftAngle = DataRoundToString(double.Parse(tLoftList[n].ToString()), 2);

            UILabel tNameLabel = tItemObject.transform.FindChild("Label_ClubName").gameObject.GetComponent<UILabel>();
            tNameLabel.text = tClubData.strClubName;
            tItemObject.transform.FindChild("Label_ClubLoft").gameObject.GetComponent<UILabel>().text = tClubData.strLoftAngle;
            tItemObject.transform.FindChild("Label_ClubLie").gameObject.GetComponent<UILabel>().text = tClubData.strLieAngle;
            tItemObject.transform.FindChild("Label_ClubLength").gameObject.GetComponent<UILabel>().text = tClubData.strClubLength;
            tItemObject.transform.FindChild("Label_ClubTorque").gameObject.GetComponent<UILabel>().text = tClubData.strTorqueAngle;
            tItemObject.transform.FindChild("Label_ClubHeadMass").gameObject.GetComponent<UILabel>().text = tClubData.strHeadmass;
        }

        ClipPanelObject.GetComponent<UIDraggablePanel>().enabled = true;
        // Up to 4 club rows fit without scrolling, so dragging is enabled only for 5 or more.
        if (nClubCount <= 4)
        {
            ClipPanelObject.GetComponent<UIDraggablePanel>().enabled = false;
        }
        // repositionNow makes the UITable lay out the new rows on its next update instead of
        // immediately.
        HangItemObject.GetComponent<UITable>().repositionNow = true;
        UpdateWhite(1, "LabelItem");
        ResetTablePos();
    }

    public void OnItemClick(UnityEngine.GameObject vobject)
    {
        NGUIDebug.Log(vobject.name, Color.white);
        // The club key is read before the lock check; it is saved only if no scene load is already
        // pending.
        string tClubKey = vobject.GetComponent<ClubItemData>().strClubKey;
        NGUIDebug.Log("class[ClubManageScript] func[OnItemClick] vStrDate:" + tClubKey, Color.white);
        if (MemoryScript.GetInstance().GetCurSceenState() == MemoryScript.CurSceenState.LOCK)
        {
            return;
        }
        MemoryScript.GetInstance().SetCurSceenState(MemoryScript.CurSceenState.LOCK);
        MemoryScript.GetInstance().SetLoadPanel(LoadPanel);
        MemoryScript.GetInstance().M_SaveUserCurClubKey(tClubKey);
        // true marks an edit; the AddClub scene is loaded with the saved club key and the
        // MANAGER_TO_EDITOR state.
        MemoryScript.GetInstance().SetClickAddOrEdit(true);
        MemoryScript.SceenState tState = MemoryScript.SceenState.MANAGER_TO_EDITOR;
        MemoryScript.GetInstance().SetSceenState(tState);
        MemoryScript.GetInstance().LoadLevel("AddClub", true, true);
    }

    /// <summary>
    /// Rounds with midpoints away from zero, so 0.125 with ndi 2 gives 0.13 instead of the banker's
    /// 0.12. ToString drops trailing zeros, so 1.50 shows as "1.5", and the decimal separator
    /// follows the current culture.
    /// </summary>
    public string DataRoundToString(double vdata, int ndi = 2)
    {
        return System.Math.Round(vdata, ndi, System.MidpointRounding.AwayFromZero).ToString();
    }

    /// <summary>
    /// Collects the children from index nStarCount on whose name part after the first underscore
    /// equals vsplit, then stripes them. Every scanned child name must contain an underscore,
    /// because tSplitData[1] is read.
    /// </summary>
    public void UpdateWhite(int nStarCount, string vsplit = "LabelItem")
    {
        
        mListObject.Clear();
        for(int i = HangItemObject.transform.GetChildCount(),n = nStarCount ; n < i;n++)
        {
            NGUIDebug.Log("Cur n:" + n, Color.white);
            UnityEngine.GameObject tItemObject = HangItemObject.transform.GetChild(n).gameObject;
            
            string[] tSplitData = tItemObject.name.Split('_');
            if(tSplitData.Length == 0)
            {
                continue; ;
            }
            if(tSplitData[1] != vsplit)
               {
                 
                   continue;;
               }else
               {
                   mListObject.Add(tItemObject);
              }
        }
        
        //make single item's color
         for(int n = 0 ; n < mListObject.Count;n++)
         {
                    // The stripe index is the position among the matched rows, not the child
                    // index, so the stripes stay alternating even if other children sit between
                    // rows.
                    ReflashItem(mListObject[n],n);
         }
    }
    /// <summary>
    /// Rows at even positions (0, 2, 4…) show their "Background" child and rows at odd positions
    /// hide it; each row needs a child with that name.
    /// </summary>
    private void ReflashItem(UnityEngine.GameObject vitem,int nindex)
    {
        
        
        //change the item's color 
        switch(nindex % 2)
        {
            
            case 0:
                vitem.transform.FindChild("Background").gameObject.SetActiveRecursively(true);
                break;
            default:
               vitem.transform.FindChild("Background").gameObject.SetActiveRecursively(false);
                break;
        }   
        
        
    }

    /// <summary>
    /// Fills each header label from the ClubManagement localization data using the given keys.
    /// </summary>
    public void InitUILabel()
    {
        XMLTool.ReadXMLData(ref label_titleName, "ClubManagement", "Label_Title_Name", "label_Label_Title_Name", true);
        XMLTool.ReadXMLData(ref label_titleLoft, "ClubManagement", "Label_Title_Loft", "label_Label_Title_Loft", true);
        XMLTool.ReadXMLData(ref label_titleLie, "ClubManagement", "Label_Title_Lie", "label_Label_Title_Lie", true);
        XMLTool.ReadXMLData(ref label_titleLength, "ClubManagement", "Label_Title_Length", "label_Label_Title_Length", true);
        XMLTool.ReadXMLData(ref label_titleTorqueHeadmass, "ClubManagement", "Label_Title_TorqueHeadmass", "label_Label_Title_TorqueHeadmass", true);
    }

    /// <summary>
    /// Does the same lookups as InitUILabel through ReadXMLData4Test, also passing it JPTestFont.
    /// </summary>
    public void testFunction()
    {
        XMLTool.ReadXMLData4Test(ref label_titleName, "ClubManagement", "Label_Title_Name", "label_Label_Title_Name", true, JPTestFont, true);
        XMLTool.ReadXMLData4Test(ref label_titleLoft, "ClubManagement", "Label_Title_Loft", "label_Label_Title_Loft", true, JPTestFont, true);
        XMLTool.ReadXMLData4Test(ref label_titleLie, "ClubManagement", "Label_Title_Lie", "label_Label_Title_Lie", true, JPTestFont, true);
        XMLTool.ReadXMLData4Test(ref label_titleLength, "ClubManagement", "Label_Title_Length", "label_Label_Title_Length", true, JPTestFont, true);
        XMLTool.ReadXMLData4Test(ref label_titleTorqueHeadmass, "ClubManagement", "Label_Title_TorqueHeadmass", "label_Label_Title_TorqueHeadmass", true, JPTestFont, true);
    }

    private IEnumerator DelayToLoadSetClub(int ncountData)
    {
        yield return new WaitForSeconds(0.3f);
        // CleanData runs before the reload, so assets of the rows destroyed earlier can be
        // unloaded. ResetTablePos is called again after LoadClubsData, which also calls it.
        CleanData();
        LoadClubsData(ncountData);
        ResetTablePos();
    }

    private IEnumerator DelayToLoadNewSetClub(int ncountData)
    {
        yield return new WaitForSeconds(0.3f);
        // Used when going from set mode to club mode. InitScene(1) shows the header labels and
        // hides the editor button before the clubs load.
        LoadPanel.SetActiveRecursively(false);
        InitScene(1);
        CleanData();
        LoadClubsData(ncountData);
        ResetTablePos();
    }

    public void OnEditClick(UnityEngine.GameObject vobject)
    {
        // Opens the edit scene directly, without checking or setting the LOCK state.
        MemoryScript.GetInstance().LoadLevel("ClubManagementEdit", false, true);
    }

    /// <summary>
    /// Puts the clip panel back to its configured position and clip range, undoing any scrolling
    /// left over from the previous content.
    /// </summary>
    private void ResetTablePos()
    {
        ClipPanelObject.transform.localPosition = TablePos;
        ClipPanelObject.GetComponent<UIPanel>().clipRange = ClipPanelRange;
    }

    public void CleanData()
    {
        // Unloads assets no longer referenced and forces a garbage collection; callers run it
        // after old rows were destroyed.
        Resources.UnloadUnusedAssets();
        System.GC.Collect();
    }

    /// <summary>
    /// Despite its name, this returns the number of clubs in the given set. Empty XML or an
    /// unparsable count gives 0.
    /// </summary>
    private int GetCurrentClubSetCount(int nClubKey)
    {
        string tXmlData = Plugins.getAllClubsWithClubsetKey(nClubKey);
        NGUIDebug.Log(tXmlData, Color.white);
        if (tXmlData == string.Empty)
        {
            print("[ClubManageScript][GetCurrentClubSetCount] xml empty");
            return 0;
        }
        int nCount = 0;
        try
        {
            nCount = int.Parse(XMLTool.ReadAttributeText(tXmlData, "/iTrainer/clubs", "length"));
        }
        catch
        {
            print("[ClubManageScript][GetCurrentClubSetCount] nSetCount int error");
        }
        return nCount;
    }

    /// <summary>
    /// Returns the key of the first focused set row under HangTempObject, or 0 if none has focus.
    /// </summary>
    private int GetCurrentChooseClub()
    {
        int nChildCount = HangTempObject.transform.GetChildCount();
        int nSetKey = 0;
        for (int n = 0; n < nChildCount; n++)
        {
            CChooseClubSets tSetData = HangTempObject.transform.GetChild(n).GetComponent<CChooseClubSets>();
            if (tSetData.m_bIsFouce)
            {
                nSetKey = tSetData.m_nClubSetsKey;
                break;
            }
        }
        return nSetKey;
    }

    public void NotAddData()
    {
        Debug.Log("Can not to Add Data");
        // Closes the tip dialog without adding anything.
        DeleteDialogObject.SetActive(false);
    }

    public void InitScene(int nSceneNum)
    {
        // 0 selects set mode and 1 selects club mode; any other value does nothing.
        switch (nSceneNum)
        {
            case 0:
                InitScene_Set();
                break;
            case 1:
                InitScene_Club();
                break;
        }
    }

    public void InitScene_Set()
    {
        // Header labels belong to the club table, so they are hidden while the set list is shown.
        ControlTheLabel(false);
        LoadClubSetIntoPanel();
        if (EditorButton == null)
        {
            return;
        }
        EditorButton.SetActive(true);
    }

    /// <summary>
    /// Builds the set list inside the HangItemObject table used in set mode. It follows the same
    /// key and focus rules as StartLoadDefaultSetData, but does not colour the focused row.
    /// </summary>
    public void LoadClubSetIntoPanel()
    {
        string tXmlData = Plugins.getAllClubsetsWithLocUser();
        NGUIDebug.Log(tXmlData, Color.white);
        if (tXmlData == string.Empty)
        {
            return;
        }

        mSetCount = int.Parse(XMLTool.ReadAttributeText(tXmlData, "/iTrainer/clubsets", "length"));
        SetPanelObject.GetComponent<UIDraggablePanel>().enabled = mSetCount > 3;

        string tCurSetKey = "17";
        bool bUseFirstSet = false;
        try
        {
            tCurSetKey = MemoryScript.GetInstance().M_GetUserCurSetKey();
            if (tCurSetKey == null || tCurSetKey.Equals(string.Empty))
            {
                defaultClubsetKey = int.Parse(string.Empty + XMLTool.ReadXmlNode(tXmlData, "/iTrainer/clubsets/clubset/key")[0]);
                bUseFirstSet = true;
            }
            else
            {
                defaultClubsetKey = int.Parse(tCurSetKey);
                bUseFirstSet = false;
            }
        }
        catch
        {
            return;
        }

        for (int n = 1; n <= mSetCount; n++)
        {
            UnityEngine.GameObject tItemObject = (UnityEngine.GameObject)Object.Instantiate(TempSetLabel);
            CChooseClubSets tSetData = tItemObject.GetComponent<CChooseClubSets>();
            tItemObject.transform.parent = HangItemObject.transform;
            tItemObject.transform.localPosition = Vector3.zero;
            tItemObject.transform.localScale = Vector3.one;
            tItemObject.GetComponent<KenUIButtonMessage>().target = gameObject;
            tItemObject.name = string.Format("{0:0000}_SetItem", n);

            tSetData.m_nClubSetsKey = int.Parse(string.Empty + XMLTool.ReadXmlNode(tXmlData, "/iTrainer/clubsets/clubset/key")[n - 1]);
            if (bUseFirstSet)
            {
                if (n == 1)
                {
                    tSetData.m_bIsFouce = true;
                    mPreObject = tItemObject;
                    MemoryScript.GetInstance().M_SaveUserCurSetKey(tSetData.m_nClubSetsKey.ToString());
                }
            }
            else if (tSetData.m_nClubSetsKey == defaultClubsetKey)
            {
                tSetData.m_bIsFouce = true;
                mPreObject = tItemObject;
            }

            string tSetName = string.Empty + XMLTool.ReadXmlNode(tXmlData, "/iTrainer/clubsets/clubset/name")[n - 1];
            string tShowName = tSetName;
            if ("de".Equals(vCurrentLanguage))
            {
                // For German, only a set named exactly "Set 1" is shown as "Satz 1".
                // m_strClubSetName keeps the stored name.
                tShowName = "Set 1".Equals(tSetName) ? "Satz 1" : tSetName;
            }
            tItemObject.transform.FindChild("Item").gameObject.GetComponent<UILabel>().text = tShowName;
            tSetData.m_strClubSetName = tSetName;
            tItemObject.GetComponent<KenUIButtonMessage>().ParameterObject = tItemObject.gameObject;
        }

        UITable tTable = HangItemObject.GetComponent<UITable>();
        tTable.Reposition();
        ClipPanelObject.GetComponent<UIDraggablePanel>().enabled = true;
        // As in the club table, dragging is enabled only for 5 or more rows.
        if (mSetCount <= 4)
        {
            ClipPanelObject.GetComponent<UIDraggablePanel>().enabled = false;
        }
        // Starts at index 0 because the set list has no add row in front.
        UpdateWhite(0, "SetItem");
    }

    public void OnSetNewClick(UnityEngine.GameObject vobject)
    {
        CChooseClubSets tSetData = vobject.GetComponent<CChooseClubSets>();
        NGUIDebug.Log(tSetData.m_nClubSetsKey.ToString(), Color.white);
        string tSetKey = tSetData.m_nClubSetsKey.ToString();
        MemoryScript.GetInstance().M_SaveUserCurSetKey(tSetKey);

        // Clears focus on the first mSetCount rows and marks the clicked one. All rows are then
        // destroyed, and the saved key carries the choice into club mode.
        for (int n = 0; n < mSetCount; n++)
        {
            UnityEngine.GameObject tItemObject = HangItemObject.transform.GetChild(n).gameObject;
            CChooseClubSets tItemData = tItemObject.GetComponent<CChooseClubSets>();
            tItemData.m_bIsFouce = false;
        }
        tSetData.m_bIsFouce = true;

        for (int n = 0; n < HangItemObject.transform.GetChildCount(); n++)
        {
            UnityEngine.GameObject tItemObject = HangItemObject.transform.GetChild(n).gameObject;
            Object.Destroy(tItemObject);
        }

        int nSetKey = tSetData.m_nClubSetsKey;
        NGUIDebug.Log(nSetKey.ToString(), Color.white);
        LoadPanel.SetActiveRecursively(true);
        // The state is switched to club mode now, so a Back click during the 0.3 s delay takes the
        // club-mode branch of OnClickBack and leaves the screen.
        MemoryScript.GetInstance().SetSceenState(MemoryScript.SceenState.CLUBMANAGEMENT_CLUB);
        StartCoroutine("DelayToLoadNewSetClub", nSetKey);
    }

    public void InitScene_Club()
    {
        ControlTheLabel(true);
        if (EditorButton == null)
        {
            return;
        }
        EditorButton.SetActive(false);
    }

    public void ControlTheLabel(bool bflage)
    {
        for (int n = 0; n < listLabel.Count; n++)
        {
            listLabel[n].gameObject.SetActive(bflage);
        }
    }

    private IEnumerator DelayToLoadSet()
    {
        // After the delay, hide the overlay and build the set rows through InitScene(0). The table
        // then repositions on its next update, and the clip panel is reset.
        yield return new WaitForSeconds(0.3f);
        LoadPanel.SetActiveRecursively(false);
        InitScene(0);
        CleanData();
        HangItemObject.GetComponent<UITable>().repositionNow = true;
        ResetTablePos();
    }

    private int GetCurrentMemoryState()
    {
        // Club mode loads the clubs for the saved set key right away (0 if that key does not
        // parse) and returns 1. Any other state returns 0 for set mode.
        int nSceneNum = 1;
        MemoryScript.SceenState tState = MemoryScript.GetInstance().GetSceenState();
        if (tState == MemoryScript.SceenState.CLUBMANAGEMENT_CLUB)
        {
            nSceneNum = 1;
            int nSetKey = 0;
            try
            {
                nSetKey = int.Parse(MemoryScript.GetInstance().M_GetUserCurSetKey());
            }
            catch
            {
                print("[ClubManageScript][GetCurrentMemoryState] int parse error!");
                nSetKey = 0;
            }
            LoadClubsData(nSetKey);
        }
        else
        {
            nSceneNum = 0;
        }
        return nSceneNum;
    }

    private void LoadXML4i18n()
    {
        string tFileName = string.Empty;
        // Only Japanese and German have a name file; other languages return here and leave
        // clubNamei18nDoc null, so Geti18nName keeps English names.
        if (vCurrentLanguage.Equals("ja"))
        {
            tFileName = "JaDemo.xml";
        }
        else if (vCurrentLanguage.Equals("de"))
        {
            tFileName = "DeDemo.xml";
        }
        else
        {
            return;
        }

        clubNamei18nDoc = new System.Xml.XmlDocument();
        // With a null resolver, external resources referenced by the XML, such as a DTD, are not
        // fetched.
        clubNamei18nDoc.XmlResolver = null;

        NGUIDebug.Log("xmldata data is:" + tFileName, Color.white);
        print("xmldata data is:" + tFileName);

        string tFilePath = string.Empty;
        if (Application.platform == RuntimePlatform.IPhonePlayer)
        {
            // On iOS the data path ends in "/Data". Removing those 5 characters and then the last
            // path segment gives the app's parent folder. For example, "/a/b/App.app/Data" becomes
            // "/a/b/App.app", then "/a/b" + "/Documents/".
            tFilePath = Application.dataPath.Substring(0, Application.dataPath.Length - 5);
            tFilePath = tFilePath.Substring(0, tFilePath.LastIndexOf('/')) + "/Documents/";
        }
        else if (Application.platform == RuntimePlatform.Android)
        {
            tFilePath = Application.persistentDataPath + "/";
        }
        else
        {
            tFilePath = Application.dataPath;
            tFilePath += "/";
        }
        NGUIDebug.Log("filePath" + tFilePath, Color.white);
        tFilePath += tFileName;

        try
        {
            // A missing or malformed file is rethrown to Start.
            clubNamei18nDoc.Load(tFilePath);
        }
        catch (System.Exception ex)
        {
            throw ex;
        }
    }

    /// <summary>
    /// Maps an English club name to the current language. With no document, or for Japanese, the
    /// name is returned unchanged.
    /// </summary>
    private string Geti18nName(string enName)
    {
        if (clubNamei18nDoc == null)
        {
            return enName;
        }
        string tXPath = string.Empty;
        if (vCurrentLanguage.Equals("ja"))
        {
            return enName;
        }
        if (vCurrentLanguage.Equals("de"))
        {
            // Looks for the dename child of the Club element whose name attribute equals enName;
            // the name is quoted through ToXPathLiteral.
            tXPath = string.Format("/German/Club [@name={0}]/dename", ToXPathLiteral(enName));
        }
        if (string.Empty.Equals(tXPath))
        {
            return enName;
        }

        string tLocalName = string.Empty;
        System.Xml.XmlNodeList tNodes = clubNamei18nDoc.SelectNodes(tXPath);
        try
        {
            // The first match wins; with no match the English name is kept.
            if (tNodes.Count > 0)
            {
                tLocalName = tNodes[0].InnerText;
            }
            else
            {
                tLocalName = enName;
            }
        }
        catch (System.Exception ex)
        {
            throw ex;
        }
        return tLocalName;
    }

    /// <summary>
    /// XPath 1.0 string literals have no escape characters, so this picks a quote that is not in
    /// the value. "O'Brien" becomes "\"O'Brien\"". A value containing both quote types, such as
    /// a'b"c, becomes concat('a',"'",'b"c').
    /// </summary>
    private static string ToXPathLiteral(string vvalue)
    {
        if (!vvalue.Contains("'"))
        {
            return "'" + vvalue + "'";
        }
        if (!vvalue.Contains("\""))
        {
            return "\"" + vvalue + "\"";
        }
        return "concat('" + vvalue.Replace("'", "',\"'\",'") + "')";
    }
}
