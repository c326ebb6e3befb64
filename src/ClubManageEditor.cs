/*
 * Lists the user's club sets and handles adding, renaming and deleting them through one shared
 * dialog. Club data comes from Plugins as an XML string, and LoadClubSetData builds one row per
 * set from ModelObject under HangObject. Each action opens the DeleteDialogManagement dialog in a
 * mode, giving it this object and a method name from the public string fields; the dialog's
 * buttons then call AddData, ChangeData, DeleteData or the No* handlers by name. cDel holds the
 * dialog from the click that opens it until that callback, which reads its input field. Every
 * change ends in reReadAllItem, which destroys the rows and rebuilds them from fresh plugin data.
 */
using System;

using System.Collections;
using System.Collections.Generic;

using UnityEngine;

public class ClubManageEditor : MonoBehaviour
{
    //Used for Control Dialog
    public GameObject rootPanel;
    /// <summary>
    /// Dialog object shared by all three actions; its DeleteDialogManagement component is fetched
    /// again each time a dialog opens.
    /// </summary>
    public GameObject DeleteDialogObject;

    /// <summary>
    /// Set when a dialog opens and cleared whenever this class closes it; AddData and ChangeData
    /// read the name input through it, so they depend on a prior OnAddButtonClick or OnItemClick.
    /// </summary>
    private DeleteDialogManagement cDel;

    /// <summary>
    /// Parent of the club set rows; it must carry a UITable, which Wait2LoadItem repositions after
    /// a rebuild.
    /// </summary>
    public GameObject HangObject;

    /// <summary>
    /// Row template; each copy needs ClubSetItem, KenUIButtonMessage and children named
    /// Label_ClubName, DeleteIcon and Background.
    /// </summary>
    public GameObject ModelObject;

    /// <summary>
    /// Names of methods on this object that the dialog's Save, Yes or OK button calls; they are set
    /// in the scene, not in code.
    /// </summary>
    public string AddReceiveFunction;
    public string DeleteReceiveFunction;
    public string ChangeNameFunction;

    /// <summary>
    /// OK-button handlers for the "cannot delete" and "cannot add" tips, normally NoDeleteData and
    /// NoAddData.
    /// </summary>
    public string NotDelReceiveFunction;
    public string NotAddReceiveFunction;

    /// <summary>
    /// Dialog title, set when the add or rename form opens.
    /// </summary>
    public UILabel LabelTitle;

    public UIFont JPTestFont;

    //EX:limit Max Set = 4
    private int MaxClubSetCount = 4;

    //Use For  Decorator
    public GameObject tableBackground;
    public UIRoot cameraRoot;

    //[2013/8/15] Added For Germany Launguage Adaption Size of Text.
    private string vCurrentLanguage;

    // Use this for initialization
    void Awake()
    {

    }

    void Start()
    {
        // Read once here; LoadClubSetData compares it with "de" to pick the German display name.
        vCurrentLanguage = PlayerPrefs.GetString("language");

        //change to UI english
        Dictionary<string, string> gameObjectPathss = new Dictionary<string, string>();
        // Maps language codes to atlas paths; MemoryScript loads the set for the current language
        // and swaps atlases under rootPanel.
        gameObjectPathss.Add("en", "Atlas/ClubManagementEditor/ClubManagerEditorAtlas");
        gameObjectPathss.Add("ja", "Japan_Atlas/ClubManagementEditor/ClubManagerEditorAtlas_Japan");
        gameObjectPathss.Add("de", "German_Atlas/ClubManagementEditor/ClubManagerEditorAtlas_German");
        MemoryScript.GetInstance().LoadResource4Language(gameObjectPathss);
        MemoryScript.GetInstance().updateToInternational(rootPanel, gameObjectPathss, "ClubManagerEditorAtlas");
        
        // Rows are built only after the atlases are switched.
        LoadClubSetData();
    }

    // Update is called once per frame
    void Update()
    {

    }

    #region Method Region

    #region Add ClubSet Data Code Region

    /// <summary>
    /// Opens the add form (MODEL_2) when below the set limit, with Save calling AddReceiveFunction;
    /// otherwise opens an OK-only tip (MODEL_3) that calls NotAddReceiveFunction.
    /// </summary>
    public void OnAddButtonClick(GameObject vobject)
    {

        //Load Dialogobject
        cDel = DeleteDialogObject.GetComponent<DeleteDialogManagement>();

        //Limit to Add Clubset For Save memory size
        if (IsCanAddClubSet())
        {
            Debug.Log("This is Add Click");

            cDel.curState = DeleteDialogManagement.CurDialogState.MODEL_2;
            cDel.OP_SaveParObject = vobject;
            cDel.OP_SaveEvenRecFuncName = AddReceiveFunction;
            cDel.OP_SaveEvenRecObject = this.gameObject;

            // The English text is written first; the localized read then writes into the same
            // label through ref.
            LabelTitle.text = "Add Set";
            XMLTool.ReadXMLData(ref LabelTitle, "ClubManagementEdit", "Title", "label_AddClubset", true);

        }
        else
        {
            cDel.curState = DeleteDialogManagement.CurDialogState.MODEL_3;
            cDel.OP_TipsParObject = vobject;
            cDel.OP_TipsEvenReceiveFuncName = NotAddReceiveFunction;
            cDel.OP_TipsEvenReceiveObject = this.gameObject;

            LabelTitle.text = "Add Set";
            XMLTool.ReadXMLData(ref cDel.label_TipContext, "ClubManagementEdit", "Title", "label_NoAddClubset", true);
        }

        cDel.InitDialog();
    }

    /// <summary>
    /// Save handler of the add form: validates the typed name, rejects an empty or duplicate name
    /// with an error tip, otherwise asks the plugin to add the set and rebuilds the list.
    /// </summary>
    public void AddData()
    {


        string ObjectName = cDel.transform.FindChild("AddSet").FindChild("InputSetName").GetComponent<UIInput>().text;

        // Clears the input at once so the next time the form opens it starts blank, whatever the
        // outcome below.
        cDel.transform.FindChild("AddSet").FindChild("InputSetName").GetComponent<UIInput>().text = string.Empty;

        //[2013/8/20] Added For ErrEmpty & SameClubSet
        if (ObjectName == null || string.Empty.Equals(ObjectName))
        {
            ErrEmptyClubSetName(ref cDel);
            return;
        }


        //Limit the same exist clubset 
        string AllClubString = string.Empty;
        AllClubString = Plugins.getAllClubsetsWithLocUser();

        // With no club data the method returns without closing the dialog.
        if (AllClubString == string.Empty)
        {
            return;
        }

        // The length attribute bounds the loop, so the name list must hold at least that many
        // entries.
        int length = int.Parse(XMLTool.ReadAttributeText(AllClubString, "/iTrainer/clubsets", "length"));

        ArrayList lstSetName;
        string strXMLPath = "/iTrainer/clubsets/clubset/";
        lstSetName = XMLTool.ReadXmlNode(AllClubString, strXMLPath + "name");

        for (int i = 0; i < length; i++)
        {
            // Exact, case-sensitive comparison: "Set 1" and "set 1" count as different names.
            if (ObjectName.Equals(lstSetName[i]))
            {
                print("Unity:Error,Same Name so this is Error String");
                if (cDel != null)
                {
                    // Closes the form and reopens the same object as an OK-only tip whose button
                    // calls OnWrongDataClick.
                    DeleteDialogObject.SetActive(false);
                    cDel = null;
                }
                cDel = DeleteDialogObject.GetComponent<DeleteDialogManagement>();
                cDel.curState = DeleteDialogManagement.CurDialogState.MODEL_3;
                cDel.OP_TipsParObject = null;
                cDel.OP_TipsEvenReceiveObject = this.gameObject;
                cDel.OP_TipsEvenReceiveFuncName = "OnWrongDataClick";

                XMLTool.ReadXMLData(ref cDel.label_TipContext, "ClubManagementEdit", "content", "TipContext", true);

                cDel.InitDialog();

                return;
            }
        }

        Plugins.addClubset(ObjectName);

        // Also clears the input's child Label so no old text remains shown.
        cDel.transform.FindChild("AddSet").FindChild("InputSetName").FindChild("Label").GetComponent<UILabel>().text = string.Empty;


        //Add Success Operaion

        //Close The Dialog
        if (cDel != null)
        {
            DeleteDialogObject.SetActive(false);
            cDel = null;
        }

        // The new set only appears after the list is rebuilt.
        reReadAllItem();

        print("Unity:Info,Save new Club Set success!!");

    }

    /// <summary>
    /// Builds one row per club set. The plugin XML gives a count in the clubsets length attribute
    /// and parallel key and name lists, matched by index.
    /// </summary>
    public void LoadClubSetData()
    {

        //Read Data From Plugin
        string AllClubString = Plugins.getAllClubsetsWithLocUser();

        print("All Club Data:" + AllClubString);

        if (AllClubString == string.Empty)
        {        
            // No rows are built when the plugin returns no data.
            return;
        }


        int length = int.Parse(XMLTool.ReadAttributeText(AllClubString, "/iTrainer/clubsets", "length"));
        List<string> lstKey;
        lstKey = XMLTool.ReadXmlNode2(AllClubString, "/iTrainer/clubsets/clubset/key");

        List<string> lstSetName;
        lstSetName = XMLTool.ReadXmlNode2(AllClubString, "/iTrainer/clubsets/clubset/name");


        for (int i = 0; i < length; i++)
        {
            // Each row is a copy of ModelObject hung under HangObject.
            GameObject vitem = (GameObject)Instantiate(ModelObject);

            //Add Parent to Tabel
            vitem.transform.parent = HangObject.transform;
            // Reparenting keeps world scale, so local scale is reset to 1 to match the table.
            vitem.transform.localScale = new Vector3(1f, 1f, 1f);

            Vector3 vector3 = vitem.transform.localPosition;
            // z is forced to 7 for every row.
            vector3.z = 7;
            vitem.transform.localPosition = vector3;


            //Add Name For Order the Prefab
            vitem.name = string.Format("{0:0000}_ClubSet", i);


            ClubSetItem vitemscript = vitem.GetComponent<ClubSetItem>();

            //Read the key From Club Data
            vitemscript.ClubSetKey = lstKey[i];
            vitemscript.ClubSetName = lstSetName[i];

            //[2013/8/24] Renew Set 1 to be German String with Set 1
            string currSetString = lstSetName[i];

            if ("de".Equals(vCurrentLanguage))
            {
                // Only the exact name "Set 1" is shown as "Satz 1" in German; ClubSetName above
                // keeps the stored name.
                currSetString = "Set 1".Equals(lstSetName[i]) ? "Satz 1" : lstSetName[i];
            }

            vitem.transform.FindChild("Label_ClubName").GetComponent<UILabel>().text = currSetString;

            //Add the handle For Choice The ClubSet
            vitem.GetComponent<KenUIButtonMessage>().target = this.gameObject;

            string strname = vitem.GetComponent<KenUIButtonMessage>().target.name;

            vitem.GetComponent<KenUIButtonMessage>().ParameterObject = vitem;

            strname = vitem.GetComponent<KenUIButtonMessage>().ParameterObject.name;

            //Add the Handle For Delete The ClubSet
            vitem.transform.FindChild("DeleteIcon").GetComponent<KenUIButtonMessage>().target = this.gameObject;
            vitem.transform.FindChild("DeleteIcon").GetComponent<KenUIButtonMessage>().ParameterObject = vitem;

            //Reflash Item Show
            ReflashItem(vitem, i);

        }

    }

    /// <summary>
    /// Shows the Background for even indexes and hides it for odd ones: rows 0, 2, 4 are striped
    /// and rows 1, 3 are not.
    /// </summary>
    private void ReflashItem(GameObject vitem, int nindex)
    {
        if (nindex % 2 == 0)
        {
            vitem.transform.FindChild("Background").gameObject.GetComponent<UISprite>().gameObject.SetActiveRecursively(true);
        }
        else
        {
            vitem.transform.FindChild("Background").gameObject.GetComponent<UISprite>().gameObject.SetActiveRecursively(false);
        }

    }

    /// <summary>
    /// Opens the same input form as adding (MODEL_2), but Save calls ChangeNameFunction and gets
    /// the clicked row, so ChangeData knows which set to rename.
    /// </summary>
    private void OnItemClick(GameObject vobject)
    {

        Debug.Log("This is Add Click");

        //Load Dialogobject
        cDel = DeleteDialogObject.GetComponent<DeleteDialogManagement>();
        cDel.curState = DeleteDialogManagement.CurDialogState.MODEL_2;
        cDel.OP_SaveParObject = vobject;
        cDel.OP_SaveEvenRecFuncName = ChangeNameFunction;
        cDel.OP_SaveEvenRecObject = this.gameObject;

        LabelTitle.text = "Change Set Name";
        XMLTool.ReadXMLData(ref LabelTitle, "ClubManagementEdit", "Title", "label_ChangeClubset", true);

        cDel.InitDialog();
    }

    #endregion

    #region Delete Banner Code Region

    /// <summary>
    /// Yes handler of the delete confirmation: reads the row's key, asks the plugin to delete that
    /// set, closes the dialog and rebuilds the list.
    /// </summary>
    private void DeleteData(GameObject vobject)
    {

        Debug.Log("the Obejct is:" + vobject);

        //Get The Data From Script Element
        string clubKey = vobject.GetComponent<ClubSetItem>().ClubSetKey;

        Debug.Log("Delete the Club set Key is:" + clubKey);

        //Call For Plugins interface
        int intKey = 0;

        try
        {
            // The plugin takes an int key; a key that is not an integer is sent as 0.
            intKey = int.Parse(clubKey);
        }
        catch
        {
            intKey = 0;
        }

        Plugins.deleteClubset(intKey);

        //Clean data about club room name
        MemoryScript.GetInstance().M_SaveUserCurSetKey(string.Empty);

        //Close The Dialog
        if (cDel != null)
        {
            DeleteDialogObject.SetActive(false);
            cDel = null;
        }

        //To make Reflash the Data

        reReadAllItem();
    }

    /// <summary>
    /// Destroys every row and schedules the rebuild. Destroy takes effect only at the end of the
    /// frame, so the count taken before the loop stays valid and the rebuild is delayed until the
    /// old rows are gone.
    /// </summary>
    private void reReadAllItem()
    {
        int total_count = HangObject.transform.GetChildCount();
        for (int i = 0; i < total_count; i++)
        {
            GameObject Fobject = HangObject.transform.GetChild(i).gameObject;
            Destroy(Fobject);
        }

        StartCoroutine("Wait2LoadItem");
    }

    IEnumerator Wait2LoadItem()
    {
        // 0.2 s delay lets the destroyed rows leave the hierarchy before new ones are added under
        // the same parent.
        yield return new WaitForSeconds(0.2f);

        // Frees assets and memory left by the destroyed rows before new ones are created.
        CleanTheMemoryData();

        LoadClubSetData();

        // Makes the UITable lay out the new rows.
        HangObject.GetComponent<UITable>().repositionNow = true;
    }

    /// <summary>
    /// Opens a delete confirmation (MODEL_1) whose Yes button calls DeleteReceiveFunction with the
    /// row; when deletion is not allowed it opens an OK-only tip calling NotDelReceiveFunction
    /// instead.
    /// </summary>
    public void OnIconDeleteButtonClick(GameObject vobject)
    {

        cDel = DeleteDialogObject.GetComponent<DeleteDialogManagement>();

        // Validation Code

        if (isCanDeleteClub())
        {
            cDel.curState = DeleteDialogManagement.CurDialogState.MODEL_1;
            cDel.OP_ParObject = vobject;
            cDel.OP_evenReceiveFuncName = DeleteReceiveFunction;
            cDel.OP_evenReceiveObejct = this.gameObject;

            XMLTool.ReadXMLData(ref cDel.label_content, "ClubManagementEdit", "content", "label_content", true);

        }
        else
        {
            cDel.curState = DeleteDialogManagement.CurDialogState.MODEL_3;
            cDel.OP_TipsParObject = vobject;
            cDel.OP_TipsEvenReceiveFuncName = NotDelReceiveFunction;
            cDel.OP_TipsEvenReceiveObject = this.gameObject;

            XMLTool.ReadXMLData(ref cDel.label_TipContext, "ClubManagementEdit", "Title", "label_NoDelClubset", true);

        }

        cDel.InitDialog();

    }

    #endregion

    #region Change Club Set Name Code Region

    /// <summary>
    /// Save handler of the rename form: checks the row key and the new name, rejects an empty or
    /// duplicate name with a tip, then sends the key and new name to the plugin and rebuilds the
    /// list.
    /// </summary>
    public void ChangeData(GameObject vobject)
    {

        Debug.Log("the Obejct is:" + vobject);

        //Get The Data From Script Element
        string strClubKey = vobject.GetComponent<ClubSetItem>().ClubSetKey;

        //Get the input Data
        if (strClubKey == null || string.Empty.Equals(strClubKey))
        {
            // Rows without a key are ignored and the dialog stays open.
            return;
        }

        Debug.Log("Delete the Club set Key is:" + strClubKey);

        // Same input field the add form uses, reached through cDel set by OnItemClick.
        string ObjectName = cDel.transform.FindChild("AddSet").FindChild("InputSetName").GetComponent<UIInput>().text;

        if (ObjectName == null || string.Empty.Equals(ObjectName))
        {
            //Close The Dialog
            if (cDel != null)
            {
                DeleteDialogObject.SetActive(false);
                cDel = null;
            }

            cDel = DeleteDialogObject.GetComponent<DeleteDialogManagement>();
            cDel.curState = DeleteDialogManagement.CurDialogState.MODEL_3;
            cDel.OP_TipsParObject = null;
            cDel.OP_TipsEvenReceiveObject = this.gameObject;
            cDel.OP_TipsEvenReceiveFuncName = "OnWrongDataClick";

            XMLTool.ReadXMLData(ref cDel.label_TipContext, "ClubManagementEdit", "content", "EmptyContext", true);

            cDel.InitDialog();

            return;
        }

        //Limit the same exist clubset 
        string AllClubString = string.Empty;
        AllClubString = Plugins.getAllClubsetsWithLocUser();

        if (AllClubString == string.Empty)
        {
            return;
        }

        int length = int.Parse(XMLTool.ReadAttributeText(AllClubString, "/iTrainer/clubsets", "length"));

        ArrayList lstSetName;
        string strXMLPath = "/iTrainer/clubsets/clubset/";
        lstSetName = XMLTool.ReadXmlNode(AllClubString, strXMLPath + "name");

        for (int i = 0; i < length; i++)
        {
            // The check includes the row's own current name, so keeping the same name also shows
            // the duplicate tip.
            if (ObjectName.Equals(lstSetName[i]))
            {
                print("Unity:Error,Same Name so this is Error String");
                if (cDel != null)
                {
                    DeleteDialogObject.SetActive(false);
                    cDel = null;
                }
                cDel = DeleteDialogObject.GetComponent<DeleteDialogManagement>();
                cDel.curState = DeleteDialogManagement.CurDialogState.MODEL_3;
                cDel.OP_TipsParObject = null;
                cDel.OP_TipsEvenReceiveObject = this.gameObject;
                cDel.OP_TipsEvenReceiveFuncName = "OnWrongDataClick";

                XMLTool.ReadXMLData(ref cDel.label_TipContext, "ClubManagementEdit", "content", "TipContext", true);

                cDel.InitDialog();

                return;
            }
        }

        // SecurityElement.Escape turns <, >, &, " and ' into XML entities, so a name such as "A&B"
        // is sent as "A&amp;B" without breaking the markup.
        string strChangeNameXML = string.Format("<iTrainer><clubset><key>{0}</key><name>{1}</name></clubset></iTrainer>", strClubKey, System.Security.SecurityElement.Escape(ObjectName));

        //Call For Plugins interface

        Plugins.updateClubset(strChangeNameXML);

        //Close The Dialog
        if (cDel != null)
        {
            DeleteDialogObject.SetActive(false);
            cDel = null;
        }

        //To make Reflash the Data

        reReadAllItem();
    }

    #endregion

    /// <summary>
    /// Back handler: the LOCK screen state turns repeated taps into no-ops, and the lock is set
    /// before the previous level loads.
    /// </summary>
    public void OnClickBack()
    {
        if (MemoryScript.GetInstance().GetCurSceenState() == MemoryScript.CurSceenState.LOCK)
        {
            return;
        }
        MemoryScript.GetInstance().SetCurSceenState(MemoryScript.CurSceenState.LOCK);

        //Need to Send to previous panel.
        MemoryScript.GetInstance().LoadPreviousLevel(false);

    }


    #endregion

    #region Validation Region

    /// <summary>
    /// Adding is allowed only with at least one and fewer than MaxClubSetCount sets: 0 gives false,
    /// 3 gives true, 4 gives false.
    /// </summary>
    private bool IsCanAddClubSet()
    {
        int ncount = GetTheCurCount();

        if (ncount == 0)
        {
            return false;
        }

        if (ncount >= MaxClubSetCount)
        {
            return false;
        }

        return true;

    }

    /// <summary>
    /// Called between destroying and rebuilding rows, so the unloaded assets include those the old
    /// rows used.
    /// </summary>
    private void CleanTheMemoryData()
    {
        Resources.UnloadUnusedAssets();
        System.GC.Collect();
    }

    /// <summary>
    /// Deleting needs at least two sets, so the last set can never be removed: a count of 1 gives
    /// false and 2 gives true.
    /// </summary>
    private bool isCanDeleteClub()
    {
        int ncount = GetTheCurCount();
        if (ncount == 0)
        {
            return false;
        }

        if (ncount == 1)
        {
            return false;
        }

        return true;

    }

    /// <summary>
    /// Asks the plugin for the data on every call; an empty result counts as 0, and a length
    /// attribute that is not a number makes int.Parse throw.
    /// </summary>
    private int GetTheCurCount()
    {

        //Limit the same exist clubset 
        string AllClubString = string.Empty;
        AllClubString = Plugins.getAllClubsetsWithLocUser();

        NGUIDebug.Log("All Club Data:" + AllClubString);

        if (AllClubString == string.Empty)
        {
            return 0;
        }

        int length = int.Parse(XMLTool.ReadAttributeText(AllClubString, "/iTrainer/clubsets", "length"));

        return length;
    }

    /// <summary>
    /// OK handler for the "cannot delete" tip; closes the dialog and drops cDel.
    /// </summary>
    public void NoDeleteData()
    {
        Debug.Log("Can not to Delete Data");

        //Close The Dialog
        if (cDel != null)
        {
            DeleteDialogObject.SetActive(false);
            cDel = null;
        }

    }

    /// <summary>
    /// OK handler for the "cannot add" tip; closes the dialog and drops cDel.
    /// </summary>
    public void NoAddData()
    {
        Debug.Log("Can not to Add Data");

        //Close The Dialog
        if (cDel != null)
        {
            DeleteDialogObject.SetActive(false);
            cDel = null;
        }
    }

    /// <summary>
    /// OK handler for the empty-name and duplicate-name tips; hides the dialog and its children.
    /// </summary>
    private void OnWrongDataClick()
    {
        Debug.Log("OnWrongDataClick");
        DeleteDialogObject.SetActiveRecursively(false);
    }

    /// <summary>
    /// ref lets this close the dialog and reassign the caller's field, which AddData passes as
    /// cDel.
    /// </summary>
    private void ErrEmptyClubSetName(ref DeleteDialogManagement vcDel)
    {
        //Close The Dialog
        if (vcDel != null)
        {
            DeleteDialogObject.SetActive(false);
            vcDel = null;
        }

        print("Unity:Error,[ClubManageEditor][ErrEmptyClubSetName] ClubSetName is Empty!!");

        vcDel = DeleteDialogObject.GetComponent<DeleteDialogManagement>();
        vcDel.curState = DeleteDialogManagement.CurDialogState.MODEL_3;
        vcDel.OP_TipsParObject = null;
        vcDel.OP_TipsEvenReceiveObject = this.gameObject;
        vcDel.OP_TipsEvenReceiveFuncName = "OnWrongDataClick";

        XMLTool.ReadXMLData(ref vcDel.label_TipContext, "ClubManagementEdit", "content", "EmptyContext", true);

        vcDel.InitDialog();
    }

    /// <summary>
    /// Duplicate-name check of the same form as in AddData and ChangeData, showing the TipContext
    /// message on a match.
    /// </summary>
    private void ErrSameClubSetName(ref DeleteDialogManagement vcDel, string strSetName)
    {

        //Limit the same exist clubset 
        string AllClubString = string.Empty;
        AllClubString = Plugins.getAllClubsetsWithLocUser();

        if (AllClubString == string.Empty)
        {
            return;
        }

        int length = int.Parse(XMLTool.ReadAttributeText(AllClubString, "/iTrainer/clubsets", "length"));

        ArrayList lstSetName;
        string strXMLPath = "/iTrainer/clubsets/clubset/";
        lstSetName = XMLTool.ReadXmlNode(AllClubString, strXMLPath + "name");

        for (int i = 0; i < length; i++)
        {
            if (strSetName.Equals(lstSetName[i]))
            {
                print("Unity:Error,Same Name so this is Error String");
                if (vcDel != null)
                {
                    DeleteDialogObject.SetActive(false);
                    vcDel = null;
                }
                vcDel = DeleteDialogObject.GetComponent<DeleteDialogManagement>();
                vcDel.curState = DeleteDialogManagement.CurDialogState.MODEL_3;
                vcDel.OP_TipsParObject = null;
                vcDel.OP_TipsEvenReceiveObject = this.gameObject;
                vcDel.OP_TipsEvenReceiveFuncName = "OnWrongDataClick";

                XMLTool.ReadXMLData(ref vcDel.label_TipContext, "ClubManagementEdit", "content", "TipContext", true);

                cDel.InitDialog();

                return;
            }
        }
    }

    #endregion

}
