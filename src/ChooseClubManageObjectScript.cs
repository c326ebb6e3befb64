/*
 * Drives the club-selection screen. At start it loads the user's club sets and the clubs of the
 * current set from the native plugin as XML, then builds one label per set and one card per club.
 * It keeps a "current / total" counter and the previous and next buttons in step with the
 * horizontal scroll position of HangClubObject. Update derives the current item from that position
 * each frame through RTCurItemNum and redraws the buttons only when the number changes. Clicking a
 * set label destroys and rebuilds the club cards for that set, and clicking a card stores the
 * chosen club in MemoryScript and reports it to the plugin.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;

public class ChooseClubManageObjectScript : MonoBehaviour
{
    // Prepare var.
    //=================================================================================
    public GameObject targetPanel;

    public GameObject tweenerTargectObject;

    public GameObject MemuObject;

    public GameObject TempSetLabel;

    public GameObject HangTempObject;

    public GameObject MenuPanel;

    public GameObject guideObject;

    public GameObject TempClubModel;

    public GameObject HangClubObject;

    /// <summary>
    /// Width of one club card in local units; RTCurItemNum and AccurateSetPos use it to convert
    /// between the x offset of HangClubObject and a 1-based item number.
    /// </summary>
    public float cellWeight;

    public GameObject TextTotalClub;

    public GameObject TextCurClub;

    public GameObject LeftButton;

    public GameObject RightButton;

    /// <summary>
    /// Tracks whether the slide-out menu is open; OnClickMenu flips it at once, while
    /// OnMenuOtherClick leaves the flip to DelayActive.
    /// </summary>
    private bool isMenuOpen = false;

    /// <summary>
    /// Set label that currently has focus; OnLabelClick compares against it so that a repeat click
    /// on the same set is ignored.
    /// </summary>
    private GameObject mPreObject;

    /// <summary>
    /// Number of club sets read in StartLoadDefaultSetData; it stays 0 when the plugin returns no
    /// XML, so no set labels are built and OnLabelClick recolours nothing.
    /// </summary>
    private int mSetCount;

    /// <summary>
    /// Text colour of the focused set label, RGB (0, 204, 204) scaled to 0..1; unfocused labels get
    /// mLostForceColor.
    /// </summary>
    private Color mForceColor = new Color(0, 204 / 255f, 204 / 255f);

    private Color mLostForceColor = Color.white;

    private UILabel mTextMeshCur;

    private UILabel mTextMeshTotal;

    /// <summary>
    /// Number of clubs in the loaded set; it is the upper bound Update clamps the item number to
    /// and the limit for paging in OnRightClick.
    /// </summary>
    private int CurTotalCluts = 0;

    /// <summary>
    /// Local position of HangClubObject, captured in Start after the first load; OnLabelClick
    /// restores it before loading another set so the counter starts again from the first card.
    /// </summary>
    private Vector3 ObjectPosition = Vector3.zero;

    private bool bCurTextMeshIsChange = false;

    /// <summary>
    /// Last item number that Update has handled, as text; InitTextMesh seeds it with "1".
    /// </summary>
    private string CurTextChange = string.Empty;

    /// <summary>
    /// Parallel lists filled by LoadClubsData, one entry per club in XML order, so index i in every
    /// list belongs to the same club and item number n is index n-1.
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

    public GameObject GuideObject;

    public GameObject LoadPanel;

    public GameObject SpriteLeft;

    public GameObject SpriteRight;

    private string strCurSetName;

    private string strCurSetKey;

    public GameObject AngerFlower;
    public UILabel Internation_label;
    public UILabel label_changeClub;

    public UIFont JPTestFont;

    public GameObject guideBackgroundObject;

    /// <summary>
    /// Distance from either end, in items, used by CheckValueBig and CheckValueSamll.
    /// </summary>
    public int THValue = 5;

	// Use this for initialization
	void Start ()
    {
        if (MemoryScript.GetInstance().bOpenVideoCapture)
        {
            Plugins.hideVideoConfirmWindow();
        }

        // Resource paths keyed by language code, "en" and "ja"; the first map is for the screen
        // atlas and the second for the guide background material.
        Dictionary<string, string> tmp_dicpath = new Dictionary<string, string>();
        tmp_dicpath.Add("en", "Atlas/ChooseClubs/ChooseAtlas");
        tmp_dicpath.Add("ja", "Japan_Atlas/Chooseclub/ChooseAtlas_Japan");

        Dictionary<string, string> tmp_dicMaterialpath = new Dictionary<string, string>();
        tmp_dicMaterialpath.Add("en", "Atlas/ChooseClubs/ChooseClubGuideMaterial");
        tmp_dicMaterialpath.Add("ja", "Japan_Material/Chooseclub_Material/ChooseclubGuideMaterial_Japan");

        MemoryScript.GetInstance().LoadResource4Language(tmp_dicpath);

        MemoryScript.GetInstance().updateToInternational(targetPanel, tmp_dicpath, "ChooseAtlas");

        InternationalTool tool = new InternationalTool();
        tool.toInternationalShow_withMaterialPath(guideBackgroundObject.GetComponent<UITexture>(), tmp_dicMaterialpath);
                
        AngerFlower.SetActiveRecursively(false);

        MemuObject.SetActiveRecursively(false);

        // Order matters: StartLoadDefaultSetData saves the first set's key as current and sets
        // strCurSetName, which the next LoadClubsData call reads back to pick the set and to fill
        // each card's set name.
        StartLoadDefaultSetData();

        MemoryScript.GetInstance().CheckIsNeedShowGuide(guideObject, "ChooseClub");

        LoadClubsData(int.Parse(MemoryScript.GetInstance().M_GetUserCurSetKey()));

        // Captured after the cards are built, so later set switches can put the scroll back to
        // this origin.
        ObjectPosition = HangClubObject.transform.localPosition;

        InitUILabel();
	}
	
	// Update is called once per frame
	void Update ()
    {
        // The counter shows the derived item number every frame, even out of range; the block
        // below runs only when it differs from the last handled value.
        mTextMeshCur.text = string.Empty + RTCurItemNum();

        if (mTextMeshCur.text != CurTextChange)
        {
            // Out-of-range numbers are clamped on the same label mTextMeshCur wraps, since both
            // come from TextCurClub, and the button update is skipped; with 8 clubs a position
            // giving item 9 shows "8".
            if (RTCurItemNum() < 1 || RTCurItemNum() > CurTotalCluts)
            {
                if (RTCurItemNum() < 1)
                {
                    TextCurClub.GetComponent<UILabel>().text = "1";
                }
                if (RTCurItemNum() > CurTotalCluts)
                {
                    TextCurClub.GetComponent<UILabel>().text = string.Empty + CurTotalCluts;
                }
                CurTextChange = mTextMeshCur.text;
                return;
            }
            
            // At the first card the left button and its sprite are hidden, and at the last card
            // the right ones; with a single club both sides are hidden. The two checks after this
            // turn them back on once the number moves away from an end.
            if (RTCurItemNum() == 1)
            {
                LeftButton.SetActiveRecursively(false);
                SpriteRight.SetActiveRecursively(false);
            }
            if (RTCurItemNum() == CurTotalCluts)
            {
                RightButton.SetActiveRecursively(false);
                SpriteLeft.SetActiveRecursively(false);
            }

            if (RTCurItemNum() > 1 && LeftButton.active == false)
            {
                LeftButton.SetActiveRecursively(true);
                SpriteRight.SetActiveRecursively(true);
            }
             
            if (RTCurItemNum() != CurTotalCluts && RightButton.active == false)
            {
                RightButton.SetActiveRecursively(true);
                SpriteLeft.SetActiveRecursively(true);
            }

            // The side buttons show the neighbours' names: item n is list index n-1, so the left
            // reads index n-2 and the right index n; for item 3 that is AryListName[1] and
            // AryListName[3].
            if (RTCurItemNum() > 1)
            {
                LeftButton.transform.FindChild("LeftText").gameObject.GetComponent<TextMesh>().text = AryListName[RTCurItemNum() - 2].ToString();
            }
            if (RTCurItemNum() < CurTotalCluts)
            {
                RightButton.transform.FindChild("RightText").gameObject.GetComponent<TextMesh>().text = AryListName[RTCurItemNum()].ToString();
            }

            CurTextChange = mTextMeshCur.text;            
        }
    }


    public void OnClickMenu()
    {
        // Opening activates the menu before the 0.2 s slide to x = 267 so it is visible while
        // moving; closing slides back to 0 and deactivates it.
        if (isMenuOpen == false)
        {
            MemuObject.SetActiveRecursively(true);

            TweenPosition.Begin(tweenerTargectObject, 0.2f,
                                                              new Vector3(267, 0, 0));
        }
        else
        {
            TweenPosition.Begin(tweenerTargectObject, 0.2f, new Vector3(0, 0, 0));

            MemuObject.SetActiveRecursively(false);
        }
        // Same as isMenuOpen = !isMenuOpen.
        isMenuOpen = (true && !isMenuOpen);
    }

    public void Scene_ChooseToMain()
    {
        tweenerTargectObject.SetActiveRecursively(false);

        MemoryScript.GetInstance().SetLoadPanel(LoadPanel);
        MemoryScript.GetInstance().isChallenge = true;//这个是为了记录上一个场景状态

        MemoryScript.GetInstance().clearState(false);
        MemoryScript.GetInstance().LoadLevel("Main", true, true);
    }

    public void ChangeToSwingOKScene()
    {
        MemoryScript.GetInstance().LoadLevel("Swing_OK_Line", false, true);
    }

    public void ChangeToSwingAnalysisScene()
    {
        MemoryScript.GetInstance().LoadLevel("Swing_OK_Line", false, true);
    }

    public void StartLoadDefaultSetData()
    {
        string xmldata = string.Empty;
        // The plugin returns all club sets of the local user as XML; an empty string leaves
        // mSetCount at 0 and the screen without set labels.
        xmldata = Plugins.getAllClubsetsWithLocUser();
        NGUIDebug.Log(xmldata, Color.white);
        if (xmldata == string.Empty) return;

        mSetCount = int.Parse(XMLTool.ReadAttributeText(xmldata, "/iTrainer/clubsets", "length"));

        // Dragging of the set list is enabled only when there are more than three sets.
        MenuPanel.GetComponent<UIDraggablePanel>().enabled = (mSetCount <= 3) ? false : true;
        for (int i = 1; i <= mSetCount; ++i)
        {
            GameObject tmpObject = (GameObject)Instantiate(TempSetLabel);
            CChooseClubSets itemdata = tmpObject.GetComponent<CChooseClubSets>();
            tmpObject.transform.parent = HangTempObject.transform;
            tmpObject.transform.localPosition = new Vector3(0, 0, -120);
            tmpObject.transform.localScale = new Vector3(35, 35, 0);
            // Names are zero-padded, e.g. set 3 becomes "0003_LabelItem", so they keep numeric
            // order when compared as text.
            tmpObject.name = string.Format("{0:0000}_LabelItem", i);
            // The key and name node lists are zero-based, hence i - 1; int.Parse throws if a key
            // is not an integer.
            itemdata.m_nClubSetsKey = int.Parse(string.Empty + XMLTool.ReadXmlNode(xmldata, @"/iTrainer/clubsets/clubset/key")[i - 1]);
            itemdata.m_strClubSetName = string.Empty + XMLTool.ReadXmlNode(xmldata, @"/iTrainer/clubsets/clubset/name")[i - 1];
            // The first set gets focus and is saved as the user's current set, so each visit to
            // this screen starts from the first set the plugin returns.
            if (i == 1)
            {
                itemdata.m_bIsFouce = true;
                mPreObject = tmpObject;
                MemoryScript.GetInstance().M_SaveUserCurSetKey( itemdata.m_nClubSetsKey.ToString());

                strCurSetKey = itemdata.m_nClubSetsKey.ToString();
                strCurSetName = itemdata.m_strClubSetName;
            }
            string setname = string.Empty + XMLTool.ReadXmlNode(xmldata, @"/iTrainer/clubsets/clubset/name")[i - 1];
            tmpObject.GetComponent<UILabel>().text = i.ToString() + ". " + setname;
            itemdata.m_strClubSetName = setname;
            // The label passes itself as the parameter object of its button message, so a handler
            // receives the set label together with its CChooseClubSets data.
            tmpObject.GetComponent<KenUIButtonMessage>().ParameterObject = tmpObject.gameObject;

            if (itemdata.m_bIsFouce)
            {
                tmpObject.GetComponent<UILabel>().color = mForceColor;
            }
        }

        // Lays out the labels with UITable once all of them have been parented.
        UITable tmpTable = HangTempObject.GetComponent<UITable>();
        tmpTable.Reposition();
    }


    /// <summary>
    /// Fetches the clubs of one set by key and builds one card per club under HangClubObject's
    /// UIGrid child. If the plugin returns an empty string, it only binds mTextMeshCur and leaves
    /// the club lists, the total and any existing cards unchanged.
    /// </summary>
    public void LoadClubsData(int nClubKey = 0)
    {
        string xmldata = string.Empty;
        xmldata = Plugins.getAllClubsWithClubsetKey(nClubKey);
        NGUIDebug.Log(xmldata, Color.white);
        if (xmldata == string.Empty)
        {
            mTextMeshCur = TextCurClub.GetComponent<UILabel>();
            return;
        }

        int ClubsCount = int.Parse(XMLTool.ReadAttributeText(xmldata, "/iTrainer/clubs", "length"));
        CurTotalCluts = ClubsCount;
        // Total label shows "/" and the count, e.g. "/12", next to the current number.
        TextTotalClub.GetComponent<UILabel>().text = "/" + ClubsCount.ToString();

        string NodeString = @"/iTrainer/clubs/club/";

        AryListKey = XMLTool.ReadXmlNode(xmldata, NodeString + "key");
        AryListName = XMLTool.ReadXmlNode(xmldata, NodeString + "name");
        AryListID = XMLTool.ReadXmlNode(xmldata, NodeString + "clubID");
        AryListSetKey = XMLTool.ReadXmlNode(xmldata, NodeString + "clubsetKey");
        AryListLength = XMLTool.ReadXmlNode(xmldata, NodeString + "length");
        AryListScale = XMLTool.ReadXmlNode(xmldata, NodeString + "scale");
        AryListScaleCHS = XMLTool.ReadXmlNode(xmldata, NodeString + "scaleCHS");
        AryListKick = XMLTool.ReadXmlNode(xmldata, NodeString + "kick");
        AryListTor = XMLTool.ReadXmlNode(xmldata, NodeString + "torqueAngle");
        AryListHead = XMLTool.ReadXmlNode(xmldata, NodeString + "headmass");
        AryListShaft = XMLTool.ReadXmlNode(xmldata, NodeString + "shaftLength");
        AryListLie = XMLTool.ReadXmlNode(xmldata, NodeString + "lieAngle");
        AryListLoft = XMLTool.ReadXmlNode(xmldata, NodeString + "loftAngle");
        for (int i = 0; i < ClubsCount; ++i )
        {
            GameObject tmpObject = (GameObject)Instantiate(TempClubModel);
            ClubItemData itemdata = tmpObject.GetComponent<ClubItemData>();
            
            // Cards live under the "UIGrid" child, which OnLabelClick empties and CompositorialBig
            // searches by name.
            tmpObject.transform.parent = HangClubObject.transform.FindChild("UIGrid").gameObject.transform;
            Vector3 postionVec3 = Vector3.zero;
            postionVec3 = tmpObject.transform.localPosition;
            postionVec3.z = -80;
            tmpObject.transform.localPosition = postionVec3;
            tmpObject.transform.localScale = Vector3.one;
            // The padded name, e.g. "0007_ClubItem" for index 7, is the key CompositorialBig uses
            // to find a card.
            tmpObject.name = string.Format("{0:0000}_ClubItem", i);            
            // The card root, which carries ClubItemData, is the parameter of the "item" button, so
            // OnClubClick receives the root and reads its data.
            tmpObject.transform.FindChild("item").gameObject.GetComponent<KenUIButtonMessage>().ParameterObject = tmpObject.gameObject;

            // ItemNum1 holds the second glyph of a two-part number and stays hidden unless the
            // club ID has a special sprite pair.
            GameObject go = tmpObject.transform.FindChild("ItemNum1").gameObject;
            go.SetActiveRecursively(false);

            itemdata.strClubKey = AryListKey[i].ToString();
            itemdata.strClubID = AryListID[i].ToString();
            itemdata.strClubName = AryListName[i].ToString();
            itemdata.strSetKey = AryListSetKey[i].ToString();
            // Numeric fields are parsed as double and rounded to two decimals for display; a value
            // that does not parse throws and stops the loop.
            itemdata.strClubLength = DataRoundToString(double.Parse(AryListLength[i].ToString()));
            itemdata.strClubScale = DataRoundToString(double.Parse(AryListScale[i].ToString()));
            itemdata.strScaleCHS = DataRoundToString(double.Parse(AryListScaleCHS[i].ToString()));
            itemdata.strKick = DataRoundToString(double.Parse(AryListKick[i].ToString()));
            itemdata.strTorqueAngle = DataRoundToString(double.Parse(AryListTor[i].ToString()));
            itemdata.strHeadmass = DataRoundToString(double.Parse(AryListHead[i].ToString()));
            itemdata.strShaftLength = DataRoundToString(double.Parse(AryListShaft[i].ToString()));
            itemdata.strLieAngle = DataRoundToString(double.Parse(AryListLie[i].ToString()));
            itemdata.strLoftAngle = DataRoundToString(double.Parse(AryListLoft[i].ToString()));

            tmpObject.transform.FindChild("ItemClub").gameObject.GetComponent<UILabel>().text = strCurSetName;// set name
            tmpObject.transform.FindChild("ItemLength").gameObject.GetComponent<UILabel>().text = itemdata.strClubLength;
            tmpObject.transform.FindChild("ItemName").gameObject.GetComponent<UILabel>().text = itemdata.strClubName;
            tmpObject.transform.FindChild("ItemScale").gameObject.GetComponent<UILabel>().text = itemdata.strHeadmass;
            tmpObject.transform.FindChild("ItemTorqueAngle").gameObject.GetComponent<UILabel>().text = itemdata.strTorqueAngle;

            UISprite tmpSprite = tmpObject.transform.FindChild("item").gameObject.GetComponent<UISprite>();
            // Background sprite by club ID; GetBGSpriteNameByID returns an empty name for IDs it
            // does not list.
            tmpSprite.spriteName =GetBGSpriteNameByID(itemdata.strClubID);

            string NumSpriteName = GetSpriteNumByID(itemdata.strClubID);
            GameObject oSpecial = tmpObject.transform.FindChild("ItemNum").gameObject;
            UISprite dynamicSprite = tmpObject.transform.FindChild("ItemNum").gameObject.GetComponent<UISprite>();
            NGUIDebug.Log(NumSpriteName, Color.white);
            // A single number sprite is used when GetSpriteNumByID knows the ID. Otherwise a
            // letter pair is used: "sw" gives "S|W", which puts "S" on ItemNum and "W" on
            // ItemNum1, now shown. With neither, ItemNum is hidden.
            string SpeStr = string.Empty;
            if (NumSpriteName == string.Empty)
            {
                SpeStr =  GetSpeSpriteNumByID(itemdata.strClubID);
                if (SpeStr != string.Empty)
                {
                    string[] Arr = SpeStr.Split('|');
                    dynamicSprite.spriteName = Arr[0];

                    go.SetActiveRecursively(true);
                    UISprite dynamicSpriteBig = go.GetComponent<UISprite>();
                    dynamicSpriteBig.spriteName = Arr[1];

                }
                else
                {
                    oSpecial.SetActiveRecursively(false);
                }
            }
            else
            {
                dynamicSprite.spriteName = NumSpriteName;
            }
        }

        // Asks the grid to lay out the new cards; InitTextMesh then resets the counter and buttons
        // to the first card.
        HangClubObject.transform.FindChild("UIGrid").gameObject.GetComponent<UIGrid>().repositionNow = true;

        InitTextMesh();
    }

    /// <summary>
    /// Maps a club ID to a card background sprite: "0w", "d1", "3w", "4w", "5w", "7w", "9w", "11w",
    /// "13w", "s3" and "Bg" give "Bg"; "0i" to "9i" and "lw", "sw", "gw", "pw" give "i_Bg"; "p1"
    /// gives "p1"; any other ID gives an empty string.
    /// </summary>
    public string GetBGSpriteNameByID(string vstrClubID)
    {
        string spriteName = string.Empty;
        if (vstrClubID == "0w" || vstrClubID == "d1"
            || vstrClubID == "3w" || vstrClubID == "4w"
            || vstrClubID == "5w" || vstrClubID == "7w" ||
            vstrClubID == "11w" || vstrClubID == "13w" ||
            vstrClubID == "s3" ||vstrClubID == "9w"
            || vstrClubID == "Bg"
            )
        {
            spriteName = "Bg";
        }
        if (vstrClubID == "0i" || vstrClubID == "1i"
            ||vstrClubID == "2i" || vstrClubID == "3i"
            ||vstrClubID == "4i"  || vstrClubID == "5i"
            ||vstrClubID == "6i" || vstrClubID == "7i"
            ||vstrClubID == "8i" ||vstrClubID =="9i")
        {
            spriteName = "i_Bg";
        }
        if (vstrClubID == "lw" || vstrClubID == "sw"
            ||vstrClubID == "gw" || vstrClubID =="pw")
        {
            spriteName = "i_Bg";
        }
        else if (vstrClubID == "p1")
        {
            spriteName = "p1";
        }
        return spriteName;
    }

    /// <summary>
    /// Maps a club ID to a number sprite "i0" to "i13", with several IDs sharing one; for example
    /// "3w", "3i" and "s3" all give "i3". No ID matches two checks, and an empty result tells
    /// LoadClubsData to try GetSpeSpriteNumByID.
    /// </summary>
    public string GetSpriteNumByID(string vstrClubID)
    {
        string spriteName = string.Empty;
        if (vstrClubID == "0w" || vstrClubID == "0i")
        {
            spriteName = "i0";
        }
        if (vstrClubID == "d1"  || vstrClubID == "1i")
        {
            spriteName = "i1";
        }
        if (vstrClubID == "2i")
        {
            spriteName = "i2";
        }
        if (vstrClubID == "3w" || vstrClubID == "3i" || vstrClubID == "s3" )
        {
            spriteName = "i3";
        }
        if (vstrClubID == "4w" || vstrClubID == "4i" )
        {
            spriteName = "i4";
        }
        if (vstrClubID == "5w" ||vstrClubID == "5i")
        {
            spriteName = "i5";
        }
        if (vstrClubID == "6i" )
        {
            spriteName = "i6";
        }
        if (vstrClubID == "7w" ||vstrClubID == "7i" )
        {
            spriteName = "i7";
        }
        if (vstrClubID == "8i" )
        {
            spriteName = "i8";
        }
        if (vstrClubID == "9i" ||vstrClubID == "9w")
        {
            spriteName = "i9";
        }
        if (vstrClubID == "11w" )
        {
            spriteName = "i11";
        }
        if (vstrClubID == "13w" )
        {
            spriteName = "i13";
        }
        return spriteName;
    }


    /// <summary>
    /// Returns two sprite names joined by '|', which LoadClubsData splits into the ItemNum and
    /// ItemNum1 sprites; the result is empty for any ID other than "sw", "lw", "gw" and "pw".
    /// </summary>
    public string GetSpeSpriteNumByID(string vstrClubID)
    {
        string spriteName = string.Empty;
        if (vstrClubID == "sw")
        {
            spriteName = "S|W";
        }
        if (vstrClubID == "lw")
        {
            spriteName = "L|W";
        }
        if (vstrClubID == "gw")
        {
            spriteName = "G|W";
        }
        if (vstrClubID == "pw")
        {
            spriteName = "P|W";
        }
        return spriteName;
    }


    /// <summary>
    /// Switches to the clicked set: moves the focus, recolours the labels, saves the set key as
    /// current and rebuilds the club cards. A click on the set that already has focus does nothing.
    /// </summary>
    public void OnLabelClick(GameObject vClickObject)
    {
        CChooseClubSets tmpitemdata = vClickObject.GetComponent<CChooseClubSets>();
        string szClubName = tmpitemdata.m_nClubSetsKey.ToString();

        NGUIDebug.Log(szClubName, Color.white);

        CChooseClubSets messitemdata = mPreObject.GetComponent<CChooseClubSets>();
        if (messitemdata.m_nClubSetsKey == tmpitemdata.m_nClubSetsKey)
        {  
            return;
        }
        mPreObject.GetComponent<CChooseClubSets>().m_bIsFouce = false;
        mPreObject = vClickObject;
        tmpitemdata.m_bIsFouce = true;
        // Recolours every label from its focus flag, relying on the first mSetCount children of
        // HangTempObject being the set labels.
        for (int i = 0; i  < mSetCount; ++i)
        {            
            GameObject g = HangTempObject.transform.GetChild(i).gameObject;
            if (g.GetComponent<CChooseClubSets>().m_bIsFouce)
            {
                g.GetComponent<UILabel>().color = mForceColor;
            }
            else
            {
                g.GetComponent<UILabel>().color = mLostForceColor;
            }
        }


        // save cur lacation set key.
        MemoryScript.GetInstance().M_SaveUserCurSetKey(szClubName);
        strCurSetKey = szClubName;
        strCurSetName = tmpitemdata.m_strClubSetName;
        {
            // Destroy takes effect at the end of the frame, so the child count and indexes stay
            // fixed while this loop runs.
            for (int i = 0 ; i < HangClubObject.transform.FindChild("UIGrid").gameObject.transform.GetChildCount() ; ++i)
            {
                GameObject g = HangClubObject.transform.FindChild("UIGrid").gameObject.transform.GetChild(i).gameObject;
                Destroy(g);
            }

            // The set key is kept as text and parsed back for the plugin call; int.Parse throws on
            // a non-integer.
            int value = int.Parse(szClubName);

            // Resets the scroll to the origin stored in Start before rebuilding, so RTCurItemNum
            // and InitTextMesh see the first card; SetDragAmount then resets the draggable panel
            // as well.
            HangClubObject.transform.localPosition = ObjectPosition;

            LoadClubsData(value);

            UIDraggablePanel tmpPanel = HangClubObject.GetComponent<UIDraggablePanel>();
            tmpPanel.SetDragAmount(0, 0, true);
        }
    }

    /// <summary>
    /// Stores the clicked card's club key and loft angle in MemoryScript, tells the plugin to
    /// choose that club by the key read back from MemoryScript, and shows AngerFlower through
    /// SetLoadPanel.
    /// </summary>
    public void OnClubClick(GameObject vClickObject)
    {
        ClubItemData messitemdata = vClickObject.GetComponent(typeof(ClubItemData)) as ClubItemData;
        MemoryScript.GetInstance().M_SaveUserCurClubKey(messitemdata.strClubKey);
        MemoryScript.GetInstance().M_SaveUserCurClubLoft(messitemdata.strLoftAngle);
        Plugins.chooseClubByKey(int.Parse(MemoryScript.GetInstance().M_GetUserCurClubKey()));
        Plugins.setTimeAction();
        NGUIDebug.Log("save Data success!current club is:" + messitemdata.strClubKey, Color.white);
		MemoryScript.GetInstance().SetLoadPanel(AngerFlower);
    }

    /// <summary>
    /// Derives the 1-based card number from the x offset of HangClubObject, which moves left as the
    /// list scrolls. With cellWeight 400, x = -800 gives (10 + 800) / 400 = 2, so item 3, and the
    /// 10-unit allowance makes x = -395 count as item 2 already. Both operands are truncated to
    /// int, and x = 0 gives item 1.
    /// </summary>
    public int RTCurItemNum()
    {
        Vector3 myPos = HangClubObject.transform.localPosition;
        int CurNum = 0;
        if (myPos.x == 0)
        {
            CurNum = 0;
        }
        else
        {
            CurNum = ((int)(10 - myPos.x)) / ((int)cellWeight);
        }

        return CurNum + 1;
    }

    /// <summary>
    /// Binds the counter labels and sets the first-card state directly: the left side is hidden and
    /// CurTextChange is "1", so Update skips item 1 until the number changes. With more than one
    /// club, the right button reads index 1, the second club's name, when RTCurItemNum returns 1.
    /// </summary>
    public void InitTextMesh()
    {
        mTextMeshCur = TextCurClub.GetComponent<UILabel>();
        mTextMeshTotal = TextTotalClub.GetComponent<UILabel>();
         
        LeftButton.SetActiveRecursively(false);
        SpriteRight.SetActiveRecursively(false);
        CurTextChange = string.Empty + 1;
        if (CurTotalCluts > 1)
        {
           RightButton.transform.FindChild("RightText").gameObject.GetComponent<TextMesh>().text = AryListName[RTCurItemNum()].ToString();
           SpriteLeft.SetActiveRecursively(true);
        }       
    }

    /// <summary>
    /// Rounds half away from zero, so 1.125 becomes "1.13" where banker's rounding would give
    /// "1.12"; the text uses the current culture's number format.
    /// </summary>
    public string DataRoundToString(double vdata, int ndi = 2)
    {
        return Math.Round(vdata, ndi, MidpointRounding.AwayFromZero).ToString();
    }

    /// <summary>
    /// Snaps the list to the exact offset of the current card; item 3 with cellWeight 400 gives x =
    /// -800.
    /// </summary>
    public void AccurateSetPos()
    {
        Vector3 tmpPos = HangClubObject.transform.localPosition;
        tmpPos.x = -((RTCurItemNum() - 1) * cellWeight * 1f) ;
        HangClubObject.transform.localPosition = tmpPos;
    }

    public void ToBigEffect()
    {
    }

    /// <summary>
    /// Closes an open menu from elsewhere: it slides back in 0.2 s, and DelayActive deactivates it
    /// 0.3 s later, after the tween has ended; isMenuOpen stays true until then.
    /// </summary>
    public void OnMenuOtherClick()
    {
        if (isMenuOpen)
        {
            TweenPosition.Begin(tweenerTargectObject, 0.2f, new Vector3(0, 0, 0));
            Invoke("DelayActive", 0.3f);
        }
    }

    /// <summary>
    /// Pages one card to the right with a fixed 400-unit step that does not depend on cellWeight.
    /// The offset is rounded to a whole page and snapped before the 0.5 s tween; from x = -790 the
    /// page is -2, the snap gives -800 and the target is -1200. Nothing happens once the page is
    /// below -CurTotalCluts.
    /// </summary>
    public void OnRightClick()
    {
        Vector3 pos = HangClubObject.transform.localPosition;
        int val = Mathf.RoundToInt((pos.x / 400));

        if (val < -CurTotalCluts)
        {
            return;
        }
        pos.x = val * 400;

        TweenPosition.Begin(HangClubObject, 0.5f,
                                        pos - Vector3.right * 400);
    }

    /// <summary>
    /// Pages toward the start in the same way and stops when the rounded page is 1 or more; from x
    /// = -410 the page is -1 and the target is 0.
    /// </summary>
    public void OnLeftClick()
    {
        Vector3 pos = HangClubObject.transform.localPosition;
        int val = Mathf.RoundToInt((pos.x / 400));

        if (val >= 1)
        {
            return;
        }
        pos.x = val * 400;

        TweenPosition.Begin(HangClubObject, 0.5f,
                                        pos + Vector3.right * 400);
    }

    /// <summary>
    /// True when the current item is within THValue of the end; with 12 clubs and THValue 5, that
    /// is items 7 to 12.
    /// </summary>
    public bool CheckValueBig()
    {
        if ( RTCurItemNum() >= CurTotalCluts - THValue)
        {
            return true;
        }
        return false;
    }

    /// <summary>
    /// True for items 1 to THValue.
    /// </summary>
    public bool CheckValueSamll()
    {
        if (RTCurItemNum() <= THValue)
        {
            return true;
        }
        return false;
    }

    /// <summary>
    /// Moves the last nNum cards one full list width to the left; with 10 clubs and nNum 2,
    /// "0009_ClubItem" and "0008_ClubItem" shift by 10 × 400 = 4000 units. nNum must not exceed the
    /// card count, or the name lookup finds nothing.
    /// </summary>
    public void CompositorialBig(int nNum)
    {
        for (int i = 1; i <= nNum; ++i)
        {
            string name = string.Format("{0:0000}_ClubItem", (CurTotalCluts - i));
            Vector3 tmpPostionVector3 = 
            HangClubObject.transform.FindChild("UIGrid").gameObject.transform.FindChild(name).gameObject.transform.localPosition;
            HangClubObject.transform.FindChild("UIGrid").gameObject.transform.FindChild(name).gameObject.transform.localPosition =
                new Vector3(tmpPostionVector3.x - CurTotalCluts * 400f, tmpPostionVector3.y, tmpPostionVector3.z);
        }
    }

    public void CompositorialSmall(int nNum)
    {
    }

    /// <summary>
    /// Completes OnMenuOtherClick: deactivates the menu and flips isMenuOpen, which the caller only
    /// schedules while the menu is open.
    /// </summary>
    public void DelayActive()
    {
        MemuObject.SetActiveRecursively(false);
        isMenuOpen = (true && !isMenuOpen);
    }

    // init international text.
    public void InitInternationalText()
    {
        Internation_label.text = "Change club Set";
    }

    public void InitUILabel()
    {
        // Fills label_changeClub with text read through XMLTool; Start calls this last.
        XMLTool.ReadXMLData(ref label_changeClub, "ChooseClub", "Lable_ChangeClub", "label_Lable_ChangeClub", true);
    }
}
