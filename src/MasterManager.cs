/*
 * Drives the master-selection screen. On Start it loads the language atlases for targetPanel,
 * hides AngerFlower, reads master records from the plugin's XML, and sets the audio radio from the
 * saved preference. It then disables the menu sprite's collider and fills the labels. Button
 * handlers save the audio choice, slide the side menu, and move to the club or main screen through
 * MemoryScript. CMaster only holds a master's name, key and description.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System;

public class CMaster : MonoBehaviour
{
    public string MasterName;
    public int MasterKey;
    public string MasterDesc;
}

public class MasterManager : MonoBehaviour
{
    public GameObject targetPanel;
    public GameObject MenuObject;
    public GameObject tweenerTargectObject;
    public GameObject MenuSprite;
    public GameObject LoadPanel;
    public GameObject AngerFlower;
    /// <summary>
    /// Whether ShowMenuObject is slid in; OnClickMenu and OnMenuOtherClick flip it and keep
    /// MenuSprite's collider in step.
    /// </summary>
    bool isMenuOpen = false;

    int mMasterCount;
    public UILabel Label_label;
    public UILabel Label_Label_audio;
    public UIFont JPTestFont;
    public GameObject ShowMenuObject;

    ArrayList AryMasterName;
    ArrayList AryMasterKey;
    ArrayList AryMasterDesc;
    public GameObject TopLeftObject;
    public GameObject CenterMove;

    // Use this for initialization

    void Start()
    {
        // The same dictionary goes to both MemoryScript calls, resources being loaded before
        // targetPanel's "ChooseAtlas" is updated.
        Dictionary<string, string> language_prefab = new Dictionary<string, string>();
        language_prefab.Add("en", "Atlas/ChooseClubs/ChooseAtlas");
        language_prefab.Add("ja", "Japan_Atlas/Chooseclub/ChooseAtlas_Japan");
        MemoryScript.GetInstance().LoadResource4Language(language_prefab);
        MemoryScript.GetInstance().updateToInternational(targetPanel, language_prefab, "ChooseAtlas");
        AngerFlower.SetActiveRecursively(false);
        {
            // initMenuContent finds On_Mute by name, so that object must exist in the scene by
            // Start.
            ReadMasterDataFromXML();
            initMenuContent();
            InitMenuSprite();
            InitUILabel();
        }
    }

    // Update is called once per frame

    void Update()
    {

    }

    #region Set Master Menu State
    void initMenuContent()
    {
        RadioControlScript mRadioControlScript = GameObject.Find("On_Mute").GetComponent<RadioControlScript>();
        // The saved value is "On" or "Mute", written by the click handlers; anything other than
        // "On", including empty, selects index 0.
        if ("On".Equals(MemoryScript.GetInstance().M_GetUserIsPlayAudio()))
        {
            mRadioControlScript.SelectIndex = 1;
        }
        else//Mute
        {
            mRadioControlScript.SelectIndex = 0;
        }
    }
    public void OnMasterClick()
    {
        NGUIDebug.Log("class[MasterManager] func[OnMasterClick] :Master is Click!!");
        // Selects master key 0 whatever was clicked, registers AngerFlower as the load panel, then
        // loads NewChooseClub.
        Plugins.selectMasterWithKey(0);
        MemoryScript.GetInstance().SetLoadPanel(AngerFlower);
        MemoryScript.GetInstance().LoadLevel("NewChooseClub", true, true);
    }
    public void OnOpenVoiceClick()
    {
        {
            RadioControlScript mRadioControlScript = GameObject.Find("On_Mute").GetComponent<RadioControlScript>();
            // Acts only when the radio shows index 1; the choice is set in memory, passed to the
            // plugin and saved as "On" for initMenuContent.
            if (mRadioControlScript.SelectIndex == 1)//Open
            {
                NGUIDebug.Log("YOU CLICK OPEN VICE !!", Color.white);
                MemoryScript.GetInstance().IsPlayAudio = true;
                Plugins.setLocUserBPlayAudio(true);
                MemoryScript.GetInstance().M_SaveUserIsPlayAudio("On");
            }
        }
    }
    public void OnMuteClick()
    {
        {
            RadioControlScript mRadioControlScript = GameObject.Find("On_Mute").GetComponent<RadioControlScript>();
            // Mirror of OnOpenVoiceClick for index 0, saving "Mute".
            if (mRadioControlScript.SelectIndex == 0)//Mute
            {
                NGUIDebug.Log("YOU CLICK MUTE VICE !!", Color.white);
                MemoryScript.GetInstance().IsPlayAudio = false;
                Plugins.setLocUserBPlayAudio(false);
                MemoryScript.GetInstance().M_SaveUserIsPlayAudio("Mute");
            }
        }
    }
    #endregion
    #region MasterManager
    public void ReadMasterDataFromXML()
    {
        string strxmlContnet = string.Empty;
        string strempoloyeId = string.Empty;

        strxmlContnet = Plugins.getAllMasterInfo(true);
        NGUIDebug.Log(strxmlContnet, Color.white);
        // An empty plugin result leaves the three lists null and the count at 0.
        if (strxmlContnet == string.Empty)
        {
            return;
        }

        string strNodePath = "/iTrainer/masters";
        {
            // The count is of nodes matching /iTrainer/masters itself; the three lists come from
            // separate queries, so their entries line up only by position.
            mMasterCount = XMLTool.ReadXmlNode(strxmlContnet, strNodePath).Count;
            AryMasterKey = XMLTool.ReadXmlNode(strxmlContnet, strNodePath + "/master/masterKey");
            AryMasterName = XMLTool.ReadXmlNode(strxmlContnet, strNodePath + "/master/masterName");
            AryMasterDesc = XMLTool.ReadXmlNode(strxmlContnet, strNodePath + "/master/masterDesc");
            NGUIDebug.Log("class[MasterManager] func[ReadMasterDataFromXML] mMasterCount:" + mMasterCount.ToString());
            // Stops if any list is empty, since the logging below reads element [0].
            if (AryMasterKey.Count == 0 || AryMasterName.Count == 0 || AryMasterDesc.Count == 0)
            {
                return;
            }
            NGUIDebug.Log("class[MasterManager] func[ReadMasterDataFromXML] AryMasterKey[0]:" + AryMasterKey[0].ToString());
            NGUIDebug.Log("class[MasterManager] func[ReadMasterDataFromXML] AryMasterName[0]:" + AryMasterName[0].ToString());
            NGUIDebug.Log("class[MasterManager] func[ReadMasterDataFromXML] AryMasterDesc[0]:" + AryMasterDesc[0].ToString());
        }
    }
    #endregion
    #region ChooseMaster Menu
    public void OnClickMenu()
    {
        if (!isMenuOpen)
        {
            // Slides to x 210 when opening and to -300 when closing, over 0.2 seconds.
            TweenPosition.Begin(ShowMenuObject, 0.2f, new Vector3(210f, 0f, 0f));
        }
        else
        {

            TweenPosition.Begin(ShowMenuObject, 0.2f, new Vector3(-300f, 0f, 0f));
        }
        // The flag flips after the tween starts, and the menu sprite's collider then follows the
        // new state.
        isMenuOpen = isMenuOpen ? false : true;
        ShowMenuSprite(isMenuOpen);
    }
    public void OnMasterToMain()
    {
        MemoryScript.GetInstance().clearState(false);
        MemoryScript.GetInstance().LoadLevel("Main", false, true);
    }
    public void OnMenuOtherClick(GameObject vobject)
    {
        // Closes only an open menu; a click while closed does nothing.
        if (isMenuOpen)
        {
            TweenPosition.Begin(ShowMenuObject, 0.2f, new Vector3(-300f, 0f, 0f));
            isMenuOpen = isMenuOpen ? false : true;
            ShowMenuSprite(isMenuOpen);
        }
    }
    public void InitMenuSprite()
    {
        // Starts disabled to match the menu starting closed.
        MenuSprite.GetComponent<BoxCollider>().enabled = false;
    }
    public void ShowMenuSprite(bool bOpen)
    {
        MenuSprite.GetComponent<BoxCollider>().enabled = bOpen;
    }
    #endregion

    #region init Text
    public void InitUILabel()
    {
        // Each label's text comes from XMLTool by ChooseMaster section and key, the label being
        // passed by ref.
        XMLTool.ReadXMLData(ref Label_label, "ChooseMaster", "label", "Label_label", true);
        XMLTool.ReadXMLData(ref Label_Label_audio, "ChooseMaster", "Label_audio", "Label_Label_audio", true);
    }
    #endregion
    public void CheckThePos()
    {
        float fTopLeftPos_x = TopLeftObject.transform.localPosition.x;
        Vector3 vec_pos = Vector3.zero;
        vec_pos = CenterMove.transform.localPosition;
        // Shifts CenterMove left when TopLeftObject lies right of -550: x -500 gives -90, while
        // -600 gives 0; y and z are kept.
        if (fTopLeftPos_x > -550f)
        {
            vec_pos.x = -90f;
        }
        else
        {
            vec_pos.x = 0f;
        }
        CenterMove.transform.localPosition = vec_pos;
    }
}
