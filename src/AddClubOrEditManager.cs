/*
 * Runs the screen that adds a new club or edits an existing one. Start reads the saved language,
 * localizes atlases, captions and pop-up entries, then asks the shared MemoryScript singleton
 * whether this is edit mode. Edit mode loads the club's XML through Plugins and fills the input
 * labels; add mode only swaps the title and hides the delete button. Each numeric input is checked
 * on submit, which records failures in nSaveDataFlage and turns labels red. ShowTipDialog consults
 * CanSave before routing confirmation to OnSaveClick, which rebuilds an iTrainer XML document and
 * passes it to Plugins as an add or an update.
 */
using System;
using System.Collections;
using System.Xml;
using System.Collections.Generic;
using System.Text.RegularExpressions;

using UnityEngine;

 /// <summary>
 /// Attached to the add/edit screen. Input fields are children of InputObject, each named Input_xxx
 /// and holding a child called Label whose text is the value that is read and written.
 /// </summary>
 public class AddClubOrEditManager : MonoBehaviour {
    public GameObject targetPanel;
    
    public GameObject InputObject;
    public GameObject labelObject;
    public GameObject TitleObject;
    
    public GameObject DeleteButtonObject;
    public GameObject DeleteDialogObject;
    public GameObject LoadPanel;
    public GameObject LengthUnit;
    
    /// <summary>
    /// Static captions beside the inputs; InitUILabel fills their text from the AddClub section of
    /// the localized XML.
    /// </summary>
    public UILabel label_Name;
    public UILabel label_Loft;
    public UILabel label_Torque;
    public UILabel label_Head;
    public UILabel label_Length;
    public UILabel label_Lie;
    public UILabel label_Type;
    public UILabel label_Flex;
    
    public UIFont JPTestFont;
    public UIFont NormalFont;
    
	/// <summary>
	/// Both pop-ups are stored by the index of their selection, not its text, so localized entries
	/// must stay in the same positions.
	/// </summary>
	public UIPopupList TypePopList;
	public UIPopupList FlexPopList;
	
	/// <summary>
	/// -1 means some input failed validation and makes CanSave return false. A valid submit
	/// increments it, unless it is -1 and another field is still red, so fixing the last bad field
	/// lifts the block (for example -1 becomes 0).
	/// </summary>
	private int		nSaveDataFlage	= 0;
	private DeleteDialogManagement	cWrongDel;
    public UIRoot cameraRoot;
    /// <summary>
    /// True for edit mode and false for add mode; Start reads it from MemoryScript.
    /// </summary>
    private bool vFlage;
    /// <summary>
    /// StrClubKey, StrClubID and StrClubSetKey are copied from the edited club's XML in
    /// InitEditClub. OnSaveClick writes the key and ID back on update, and OnDelClubClick deletes
    /// by the key.
    /// </summary>
    private string StrClubKey = string.Empty;
    private string StrClubID = string.Empty;
    private string StrClubSetKey = string.Empty;
    
    /// <summary>
    /// Stored, untranslated name of the club being edited. OnSaveClick uses it to keep the stored
    /// name when the user leaves the translated display name unchanged.
    /// </summary>
    private string currentEditClubEn = null;
    
    /// <summary>
    /// Loaded by LoadXML4i18n only for ja or de; it stays null for other languages, which makes
    /// Geti18nName return names unchanged.
    /// </summary>
    private XmlDocument clubNamei18nDoc;
    
	private String vCurrentLanguage;
	
	private void Awake()
    {
		}
    
    /// <summary>
    /// Order matters here. vCurrentLanguage must be set before LoadXML4i18n, initClubTypeOptions
    /// and InitUILabel read it. LoadXML4i18n must run before InitEditClub so the club name can be
    /// translated for display.
    /// </summary>
    void Start () {
       	vCurrentLanguage = PlayerPrefs.GetString("language");
    	LoadXML4i18n();
    	initClubTypeOptions();
       // Maps language codes to atlas resource paths; MemoryScript loads the atlas for the current
       // language and swaps it into the sprites under targetPanel.
       Dictionary<String, String> atlasPathMap = new Dictionary<String, String>();
        atlasPathMap.Add ("en", "Atlas/AddClub/AddClubeAtlas");
		atlasPathMap.Add ("ja", "Japan_Atlas/AddClub/AddClubeAtlas_Japan");
		atlasPathMap.Add ("de", "German_Atlas/AddClub/AddClubeAtlas_German");
		MemoryScript.GetInstance ().LoadResource4Language (atlasPathMap);
		MemoryScript.GetInstance().updateToInternational(targetPanel, atlasPathMap,"AddClubeAtlas");
      	LoadPanel.SetActiveRecursively(false);
        vFlage = MemoryScript.GetInstance().GetClickAddOrEdit();    //此处赋值确定是否进行添加或者编辑模式。
        MemoryScript.GetInstance().SetCurSceenState(MemoryScript.CurSceenState.UNLOCK);
        DeleteDialogObject.SetActiveRecursively(false);
        InitUnitLabel();
        // InitDeleteButton can hide the delete button in either mode; InitAddClub then hides it
        // unconditionally when adding.
        InitDeleteButton();
        InitUILabel();
        if(vFlage == true)
        InitEditClub();
        else
        InitAddClub();   
    }
    void Update() {
    		
    }
    
    void initClubTypeOptions()
    {
    	// Overwrites the type entries in place by index only for German. The pop-up is expected to
    	// hold exactly the four entries given here, because positions double as the saved type
    	// value.
    	if("de".Equals(vCurrentLanguage))
    	{
    		List<String> deTypeOptions = new List<String>();
    		deTypeOptions.Add("Holz");
   			deTypeOptions.Add("Hybrid");
  			deTypeOptions.Add("Eisen");
    		deTypeOptions.Add("Putter");
    		for(int i=0;i<TypePopList.items.Count;i++)
    		{
    			TypePopList.items[i] = deTypeOptions[i];
    		}
    	}
    }
    
    /// <summary>
    /// Overwrites flex entries in place by index for Japanese or German. The pop-up must have no
    /// more entries than each replacement list holds (five), or the index lookup runs past the
    /// list.
    /// </summary>
    void initClubFlexOptions()
    {
    	if("ja".Equals(vCurrentLanguage))
    	{
    		TypePopList.font = JPTestFont;
    		List<String> jaFlexOptions = new List<String>();
    		jaFlexOptions.Add("??????");
    		jaFlexOptions.Add("???????????????");
    		jaFlexOptions.Add("?????????");
    		jaFlexOptions.Add("???????????????");
    		jaFlexOptions.Add("??????????????????????????????");
    		for(int i=0;i<FlexPopList.items.Count;i++)
    		{
    			FlexPopList.items[i] = jaFlexOptions[i];
    		}
    	}
    	if("de".Equals(vCurrentLanguage))
    	{
    		List<String> deFlexOptions = new List<String>();
    		deFlexOptions.Add("regul??r");
    		deFlexOptions.Add("Damen");
    		deFlexOptions.Add("Senior");
    		deFlexOptions.Add("steif");
    		deFlexOptions.Add("extrem steif");
    		for(int i=0;i<FlexPopList.items.Count;i++)
    		{
    			FlexPopList.items[i] = deFlexOptions[i];
    		}
    	}
    }
    
    void initClubFlexSelectionOption()
    {
    	// Falls back to the third flex entry (index 2) when stored data has no flex value. The
    	// count guard leaves a missing or short list alone.
    	if((FlexPopList != null) && FlexPopList.items.Count > 2)
    	{
    		FlexPopList.selection = FlexPopList.items[2];
    	}
    }
    
     void InitUnitLabel() {
        MemoryScript.GetInstance().setUnitLabel(LengthUnit , MemoryScript.UnitsType.UNIT_LENGTH);
    }
    
     /// <summary>
     /// Walks targetRoot and all its descendants depth-first. On each node a UISprite takes
     /// priority over a UIImageButton, and InternationalTool swaps that component's atlas using the
     /// given map. Nodes with neither component are only traversed.
     /// </summary>
     public void updateToInternational(GameObject targetRoot,Dictionary<String, GameObject> atlasGameobjects) {
		InternationalTool tool = new InternationalTool();
		UISprite mSprite = targetRoot.transform.GetComponent<UISprite>();
		UIImageButton mImageButton = targetRoot.transform.GetComponent<UIImageButton>();
		if (mSprite != null) {
			tool.toInternationalShow(mSprite, typeof(UISprite), atlasGameobjects);
		} else if (mImageButton != null) {
			tool.toInternationalShow(mImageButton, typeof(UIImageButton), atlasGameobjects);
		}

		// child gameobjects.
		for (int index = 0; index < targetRoot.transform.childCount; index++) {
			Transform child = targetRoot.transform.GetChild (index);
			updateToInternational(child.gameObject, atlasGameobjects);
		}
	}
    
    /// <summary>
    /// Reads the current club key from MemoryScript and fetches that club's XML from Plugins. The
    /// key must be an integer string, since int.Parse throws otherwise. Each field is read from the
    /// path /iTrainer/name and only the first match is used.
    /// </summary>
    public void InitEditClub() {
        string vStrKey = string.Empty;
        string vStrData = string.Empty;
        
        vStrKey = MemoryScript.GetInstance().M_GetUserCurClubKey();//获取单例的数据对象后获取当前的ClubKey
        vStrData = Plugins.getClubInfoWithKey(int.Parse(vStrKey)); //调用插件通过ClubKey获取并且获取ClubXML数据
        
        NGUIDebug.Log("class[AddClubOrEditManager] func[InitEditClub] vStrKey:" + vStrKey, Color.white);
        NGUIDebug.Log("class[AddClubOrEditManager] func[InitEditClub] strXMLdata:" + vStrData, Color.white);
        
        
        string strHead = "/iTrainer/";
        ArrayList  strkey = XMLTool.ReadXmlNode(vStrData,strHead + "key");
        ArrayList  strname = XMLTool.ReadXmlNode(vStrData,strHead + "name");
        ArrayList  strclubID = XMLTool.ReadXmlNode(vStrData,strHead + "clubID");
        ArrayList  strsetKey = XMLTool.ReadXmlNode(vStrData,strHead + "clubsetKey");
        ArrayList  strlength = XMLTool.ReadXmlNode(vStrData,strHead + "length");
        ArrayList  strscale = XMLTool.ReadXmlNode(vStrData,strHead + "scale");
        ArrayList  strscaleCHS = XMLTool.ReadXmlNode(vStrData,strHead + "scaleCHS");
        ArrayList  strtorqueAngle = XMLTool.ReadXmlNode(vStrData,strHead + "torqueAngle");
        ArrayList  strheadMass = XMLTool.ReadXmlNode(vStrData,strHead + "headmass");
        ArrayList  strShaft = XMLTool.ReadXmlNode(vStrData,strHead + "shaftLength");
        ArrayList  strLieAngle = XMLTool.ReadXmlNode(vStrData,strHead + "lieAngle");      
        ArrayList  strLoftAngle = XMLTool.ReadXmlNode(vStrData,strHead + "loftAngle");
        ArrayList  strClubType = XMLTool.ReadXmlNode(vStrData,strHead + "type");
        ArrayList  strFlex = XMLTool.ReadXmlNode(vStrData,strHead + "flex");

        // 此方法读出来的club和club类型不同  因此需要后续转化
        StrClubKey = strkey[0] + string.Empty;
        // These keys are kept as plain strings so OnSaveClick can write them back unchanged.
        StrClubID = strclubID[0] + string.Empty;
        StrClubSetKey = strsetKey[0] + string.Empty;
        
        //不处理，原样输出数据缓存到Label文字中,
        SetLabelData("Input_Head",strheadMass[0] + string.Empty);
        // Length is converted to the user's unit inside SetLabelData; the other numbers are only
        // rounded for display.
        SetLabelData("Input_Length",strlength[0] + string.Empty);
        SetLabelData("Input_Lie",strLieAngle[0] + string.Empty);
        SetLabelData("Input_Loft",strLoftAngle[0] + string.Empty);
        // The label shows the translated name, while currentEditClubEn keeps the stored one.
        SetLabelData("Input_name",Geti18nName(strname[0].ToString())+ string.Empty);//判定是否为i18n的词条
        SetLabelData("Input_Torque",strtorqueAngle[0] + string.Empty);
      	
        //缓存之前数据，以替换在编辑时只存在id才得到名字的情况
        currentEditClubEn = strname[0].ToString();
        
      	// type and flex are pop-up indexes. An empty stored type is derived from the club ID by
      	// OldDataClubID; for example, "3h" gives 1. An empty flex selects the default entry and
      	// sets flex to -1, which SetPopListData matches to no item, so the default stays. Any
      	// parse or lookup failure sets both to 0.
      	int type;int flex;
      	
      	try
      	{
      	 string nstrClubType = strClubType[0].ToString();
    	 string nstrClubFlex = strFlex[0].ToString();
    	 if(nstrClubType == null || nstrClubType.Equals(String.Empty))
      		type = OldDataClubID(strclubID[0].ToString());
    	 else
    	  	type = int.Parse(strClubType[0].ToString());
    	  	
    	 if(nstrClubFlex == null || nstrClubFlex.Equals(String.Empty))
    	 {
    	 	initClubFlexSelectionOption();
    	  	flex = -1;
    	 }
    	 else
    	  	flex = int.Parse(strFlex[0].ToString());
    	 }
    	 catch
    	 {
    	 	type = 0;
    	 	flex = 0;
    	 }
    	 
    	 SetPopListData(TypePopList,type);
    	 SetPopListData(FlexPopList,flex);  
    	 
        // Same title sprite object as InitAddClub; only the sprite name differs between modes.
        TitleObject.GetComponent<UISprite>().spriteName = "editclub";
    }
    
    
    /// <summary>
    /// Locates InputObject/vobjectname/Label and resets its colour to black, which also clears a
    /// red validation mark. It then writes the value formatted for that field.
    /// </summary>
    void SetLabelData(string vobjectname, string strdata) {    	
        GameObject vLabelobject = InputObject.transform.FindChild(vobjectname).gameObject;
        if (vLabelobject == null) {
            return;
        }
        
        GameObject vChild = vLabelobject.transform.FindChild("Label").gameObject;
        if (vChild == null) {
            return;
        }
        UILabel curLable = vChild.GetComponent<UILabel>();  
        //白色转为黑色
        curLable.color = Color.black;   
        
        switch(vobjectname)     //根据名称判定调用方法
        {
        	case "Input_Length":
        	   // Converts the stored length to the user's local unit and shows two decimals with
        	   // N2. A parse failure is only printed, and the label keeps its previous text.
        	   try{
        		   curLable.text = String.Format("{0:N2}",MemoryScript.GetInstance().getValueToLocUnit(float.Parse(strdata),MemoryScript.UnitsType.UNIT_LENGTH, true));
        	   }catch(Exception e)
        	   {
        	   	print("catch exception:" + e.Message);
        	   }
        	   break;
        	case "Input_Shaft":
        	   curLable.text = strdata;
        	   break;
        	case "Input_name":           
        	   curLable.text =	strdata;
        	   break;
        	default:
                // Expects numeric text; the value is rounded to two places, so "10.126" shows as
                // "10.13" and "9" shows as "9".
                curLable.text = DataRoundToString(double.Parse(strdata),2);   //设置为显示数据截到小数点后两位的数值
        	   break;
        }   
    }

    /// <summary>
    /// Returns the label text of a field. For every field except Input_name, a comma becomes a dot,
    /// and the result must parse as a decimal or an empty string is returned. For example, "7,5"
    /// returns "7.5" and "abc" returns "". CanSave relies on that empty result to reject
    /// non-numbers.
    /// </summary>
    string GetLabelData(string vobjectname) {        
        string vRetunData = string.Empty;

        GameObject vLabelobject = InputObject.transform.FindChild(vobjectname).gameObject;
        if (vLabelobject == null) {
            return vRetunData;
        }
        GameObject vChild = vLabelobject.transform.FindChild("Label").gameObject;
        if (vChild == null) {
            return vRetunData;
        }
        UILabel curLable = vChild.GetComponent<UILabel>();  
        
                
        decimal num = 0;
        vRetunData  = curLable.text;
        if(! "Input_name".Equals(vobjectname))
        {
        	 vRetunData = vRetunData.Replace(',','.');
        	 if(!decimal.TryParse(vRetunData,out num))
           		vRetunData = string.Empty;
        }
        return vRetunData;
    }
    
    /// <summary>
    /// The LOCK state stops repeated taps from starting a second scene load; Start sets UNLOCK when
    /// the screen opens.
    /// </summary>
    void OnClickBack (GameObject vObject) {
        if (MemoryScript.GetInstance().GetCurSceenState() == MemoryScript.CurSceenState.LOCK) {
            return;
        }
        MemoryScript.GetInstance().SetCurSceenState(MemoryScript.CurSceenState.LOCK);
        MemoryScript.GetInstance().SetLoadPanel(LoadPanel);
        MemoryScript.GetInstance().SetSceenState(MemoryScript.SceenState.CLUBMANAGEMENT_CLUB);
        MemoryScript.GetInstance().LoadPreviousLevel(true);
    }


    
    /// <summary>
    /// Reached as the confirm callback that ShowTipDialog registers when CanSave passes. Values are
    /// gathered in a fixed order, so strdata holds 0 head, 1 length, 2 lie, 3 loft, 4 name, 5
    /// torque, 6 type index and 7 flex index.
    /// </summary>
    void OnSaveClick(GameObject vObject) {      	
        MemoryScript.GetInstance().SetLoadPanel(LoadPanel);
          
        if(DeleteDialogObject.active == true)
        {
        	DeleteDialogObject.SetActiveRecursively(false);
        }
     	List<string> strdata = new List<string>();
     	List<string> strobject = new List<string>();
     	strobject.Add("Input_Head");
     	strobject.Add("Input_Length");
     	strobject.Add("Input_Lie");
     	strobject.Add("Input_Loft");
     	strobject.Add("Input_name");
     	strobject.Add("Input_Torque"); 
     	for(int i = 0;i<strobject.Count;i++)
     	{
     		strdata.Add(GetLabelData(strobject[i]));
     	}
     	strdata.Add(GetPopListData(TypePopList));
     	strdata.Add(GetPopListData(FlexPopList));   
		
     

		// Create XML document		
    	XmlDocument xmlDoc   = new XmlDocument();
    	
    	XmlElement root      = xmlDoc.CreateElement("iTrainer");
	
    	xmlDoc.AppendChild(root);
   
    	// Type information		
		XmlElement key       = xmlDoc.CreateElement("key");
	
		XmlElement name      = xmlDoc.CreateElement("name");
	
		XmlElement clubID    = xmlDoc.CreateElement("clubID");
	
		XmlElement clubsetKey= xmlDoc.CreateElement("clubsetKey");
	
		XmlElement length    = xmlDoc.CreateElement("length");
	
		XmlElement scale     = xmlDoc.CreateElement("scale");
	
		XmlElement scaleCHS  = xmlDoc.CreateElement("scaleCHS");
        
        XmlElement kick      = xmlDoc.CreateElement("kick");
         
         
		XmlElement torqueAngle= xmlDoc.CreateElement("torqueAngle");
	
		XmlElement headmass  = xmlDoc.CreateElement("headmass");
        
        XmlElement shaftLength=xmlDoc.CreateElement("shaftLength");
        
        XmlElement lieAngle  = xmlDoc.CreateElement("lieAngle");
        
        XmlElement loftAngle = xmlDoc.CreateElement("loftAngle");

        XmlElement type 	 = xmlDoc.CreateElement("type");              
        XmlElement flex 	 = xmlDoc.CreateElement("flex");              

        // When editing from the manager, the edited club keeps its key and ID. A new club is
        // written with key "0" and clubID "Bg".
        if(MemoryScript.GetInstance().GetSceenState() == MemoryScript.SceenState.MANAGER_TO_EDITOR)
        {
        	key.InnerText        = StrClubKey;
        	clubID.InnerText     = StrClubID;
        } 
        else
        {
			key.InnerXml         = "0";
        	clubID.InnerText     = "Bg";          
        }
        // If the shown name still equals the translation of the stored name, the stored name is
        // written back, so a German display name does not replace it. Any other text is saved as
        // typed.
        if(currentEditClubEn != null && Geti18nName(currentEditClubEn).Equals(strdata[4]))
        {
        	 name.InnerText       = currentEditClubEn;
        }else
        {
	        name.InnerText       = strdata[4];
        }
        String vStrSetKey = MemoryScript.GetInstance().M_GetUserCurSetKey();
        
        clubsetKey.InnerText = vStrSetKey;
        
        // Converts the length from the user's unit back to the stored unit and rounds it to two
        // places. float.Parse needs a non-empty value, which CanSave checks before this callback
        // is registered.
        float vlengthData = MemoryScript.GetInstance().getValueFromLocUnit(float.Parse(strdata[1]), MemoryScript.UnitsType.UNIT_LENGTH, true);
        length.InnerText     = Math.Round(vlengthData,2).ToString();
        // scale, scaleCHS, kick and shaftLength get fixed values on every save, whatever the
        // inputs hold.
        scale.InnerText      = "1.0";
        scaleCHS.InnerText   = "1.1";   
        kick.InnerText       = "1";
        torqueAngle.InnerText= strdata[5];
        headmass.InnerText	 = strdata[0];
        shaftLength.InnerText= "1.1";     
        lieAngle.InnerText	 = strdata[2];
        loftAngle.InnerText	 = strdata[3];   
        // strobject.Count is 6, so these read the type and flex indexes appended after the six
        // label values.
        type.InnerText		 = strdata[strobject.Count];
        flex.InnerText		 = strdata[strobject.Count + 1];

        root.AppendChild(key);
        root.AppendChild(name);
        root.AppendChild(clubID);
        root.AppendChild(clubsetKey);
        root.AppendChild(length);
        root.AppendChild(scale);
        root.AppendChild(scaleCHS);
        root.AppendChild(kick);
        root.AppendChild(torqueAngle);
        root.AppendChild(headmass);
        root.AppendChild(shaftLength);
        root.AppendChild(lieAngle);
        root.AppendChild(loftAngle);
        root.AppendChild(type);
        root.AppendChild(flex);
    	  	
         // Only the root element is serialized, so the string carries no XML declaration.
         string vXMLString = root.OuterXml;

        // The same screen-state test as above chooses between updating the existing club and
        // adding a new one.
        if(MemoryScript.GetInstance().GetSceenState() == MemoryScript.SceenState.MANAGER_TO_EDITOR)
        	Plugins.updateClub(vXMLString);        
        else
        	Plugins.addClub(vXMLString);
        
		MemoryScript.GetInstance().SetSceenState (MemoryScript.SceenState.CLUBMANAGEMENT_CLUB);
		
        MemoryScript.GetInstance().LoadPreviousLevel(true);
    }
    
    /// <summary>
    /// Deletes by StrClubKey, which only InitEditClub sets. The plugin's result is only logged, and
    /// the screen returns to club management either way.
    /// </summary>
    public void OnDelClubClick(GameObject vobject) {
        bool result = false;
        result = Plugins.deleteClubByKey(int.Parse(StrClubKey));  //通过获取的ClubKey值进行删除ClubKey所对应的Club，调用插件函数执行，删除成功后result值置为true 失败为false
        NGUIDebug.Log("delete result is:" + result.ToString(), Color.white);
        MemoryScript.GetInstance().SetSceenState(MemoryScript.SceenState.CLUBMANAGEMENT_CLUB);
        MemoryScript.GetInstance().LoadPreviousLevel(false);
    }
    
    /// <summary>
    /// Add mode: switches the title sprite and hides the delete button.
    /// </summary>
    public void InitAddClub() {   	
        TitleObject.GetComponent<UISprite>().spriteName = "addclub";
        DeleteButtonObject.SetActiveRecursively(false);
    }
    
    
    /// <summary>
    /// Rounds midpoints away from zero; for example, 2.5 with ndi 0 gives "3" where default
    /// rounding would give "2". ToString follows the current culture, so a comma may appear as the
    /// decimal separator, which GetLabelData turns back into a dot.
    /// </summary>
    public string DataRoundToString(double vdata,int ndi = 2) {
        return Math.Round(vdata,ndi,MidpointRounding.AwayFromZero).ToString();
    }

    /// <summary>
    /// Sets the shared dialog to MODEL_3 and shows a success or "content empty" message depending
    /// on CanSave. It also records this object with OnSaveClick or OnFailureSave as the dialog's
    /// event receiver.
    /// </summary>
    public void ShowTipDialog(GameObject vobject) {

        DeleteDialogManagement TipDialog = DeleteDialogObject.GetComponent<DeleteDialogManagement>();

        TipDialog.curState = DeleteDialogManagement.CurDialogState.MODEL_3;
        TipDialog.OP_TipsParObject = vobject;
        if(CanSave())
        {
        	 XMLTool.ReadXMLData(ref TipDialog.label_TipContext, "DeleteDialog", "TipContext", "label_TipContext_Savedsuccess");
        	 TipDialog.OP_TipsEvenReceiveObject = base.gameObject;
       		 TipDialog.OP_TipsEvenReceiveFuncName = "OnSaveClick";
        }
        else
        {
        	 XMLTool.ReadXMLData(ref TipDialog.label_TipContext, "DeleteDialog", "TipContext", "label_TipContext_Contentempty");
        	 TipDialog.OP_TipsEvenReceiveObject = base.gameObject;
       		 TipDialog.OP_TipsEvenReceiveFuncName = "OnFailureSave";
        }
       
   
        TipDialog.InitDialog();        
    }
    
    /// <summary>
    /// Failure callback: hides the dialog and leaves all inputs as entered.
    /// </summary>
    public void OnFailureSave(GameObject vobject)
    {
    	DeleteDialogObject.SetActiveRecursively(false);
    }
    
    /// <summary>
    /// Fails at once if any submit left nSaveDataFlage at -1. Otherwise each of the six fields must
    /// be non-empty after trimming, and because GetLabelData blanks non-numeric values, a
    /// non-number also fails here.
    /// </summary>
    public bool CanSave()
    {
    	if(nSaveDataFlage == -1)
    		return false;
    		
 		List<string> strdata = new List<string>();
     	
     	List<string> strobject = new List<string>();
     	strobject.Add("Input_Head");
     	strobject.Add("Input_Length");
     	strobject.Add("Input_Lie");
     	strobject.Add("Input_Loft");
     	strobject.Add("Input_name");
     	strobject.Add("Input_Torque");
     	for(int i = 0;i<strobject.Count;i++)
     	{
     		strdata.Add(GetLabelData(strobject[i]));
     	}

    	for(int i = 0; i < strobject.Count; i++)
    	{
    		string strTempdata = strdata[i];
    		strTempdata = strTempdata.Trim();
    		if(strTempdata == string.Empty)
    			return false;
    		
    		string[] strWrongchar = Regex.Split(strTempdata, " ");
    		if(strWrongchar.Length == 0)
    			return false;
    	}
    	return true;
    	
    }

    /// <summary>
    /// Shows the delete confirmation in MODEL_1 with text from the AddClub section; no receiver is
    /// set here.
    /// </summary>
    public void ShowDeleteDialog(GameObject vobject) {
        DeleteDialogManagement vDelscript = DeleteDialogObject.GetComponent<DeleteDialogManagement>();

        vDelscript.curState = DeleteDialogManagement.CurDialogState.MODEL_1;
        XMLTool.ReadXMLData(ref vDelscript.label_content, "AddClub", "content", "label_content" ,true);
        
     	vDelscript.InitDialog();
    }
    
    /// <summary>
    /// Hides delete when the plugin reports that the user has a single club left.
    /// </summary>
    public void InitDeleteButton()
    {
    		if(Plugins.getIsUserClubLeftSingle())
    		{
    			DeleteButtonObject.SetActiveRecursively(false);
    		}
    }
    
    
    /// <summary>
    /// Fills each caption from the AddClub section of the localized XML. Flex pop-up entries are
    /// loaded this way except in Japanese.
    /// </summary>
    public void InitUILabel()
    {
    	XMLTool.ReadXMLData(ref label_Name, "AddClub", "Label_Name", "label_Label_Name", true);
    	XMLTool.ReadXMLData(ref label_Loft, "AddClub", "Label_Loft", "label_Label_Loft",true);
    	XMLTool.ReadXMLData(ref label_Torque, "AddClub", "Label_Torque", "label_Label_Torque",true);
    	XMLTool.ReadXMLData(ref label_Head, "AddClub", "Label_Head", "label_Label_Head",true);
    	XMLTool.ReadXMLData(ref label_Length, "AddClub", "Label_Length", "label_Label_Length",true);
    	XMLTool.ReadXMLData(ref label_Lie, "AddClub", "Label_Lie", "label_Label_Lie",true);
    	XMLTool.ReadXMLData(ref label_Type, "AddClub", "Label_Type", "label_Label_Type",true);
    	XMLTool.ReadXMLData(ref label_Flex, "AddClub", "Label_Flex", "label_Label_Flex",true);
    	

    	if(!"ja".Equals(vCurrentLanguage))
    	{
    		XMLTool.ReadXMLData(ref FlexPopList, "AddClub", "Poplist_Flex", "popList_Poplist_Flex");		
    	}	
    }
    
    /// <summary>
    /// Same caption loading as InitUILabel but through ReadXMLData4Test, passing JPTestFont for
    /// captions and NormalFont for the flex pop-up.
    /// </summary>
    public void testFunction()
    {
    	XMLTool.ReadXMLData4Test(ref label_Name, "AddClub", "Label_Name", "label_Label_Name", true, JPTestFont, true);
    	XMLTool.ReadXMLData4Test(ref label_Loft, "AddClub", "Label_Loft", "label_Label_Loft",true, JPTestFont, true);
    	XMLTool.ReadXMLData4Test(ref label_Torque, "AddClub", "Label_Torque", "label_Label_Torque",true, JPTestFont, true);
    	XMLTool.ReadXMLData4Test(ref label_Head, "AddClub", "Label_Head", "label_Label_Head",true, JPTestFont, true);
    	XMLTool.ReadXMLData4Test(ref label_Length, "AddClub", "Label_Length", "label_Label_Length",true, JPTestFont, true);
    	XMLTool.ReadXMLData4Test(ref label_Lie, "AddClub", "Label_Lie", "label_Label_Lie",true, JPTestFont, true);
    	XMLTool.ReadXMLData4Test(ref label_Flex, "AddClub", "Label_Flex", "label_Label_Flex",true, JPTestFont, true);
    
    	XMLTool.ReadXMLData4Test(ref FlexPopList, "AddClub", "Poplist_Flex", "popList_Poplist_Flex", NormalFont);		
    	
    }
    
	/// <summary>
	/// Validates a numeric field on submit. A trailing '|' is removed, a comma becomes a dot, and
	/// the text is split on dots. More than two parts fails, and each part must be a non-empty run
	/// of digits. For example, "1,5" gives ["1","5"] and passes, while "12." gives ["12",""] and
	/// fails. Passing values are then range-checked per field.
	/// </summary>
	void OnSubmitCheckNumber(GameObject vObject) {
	 	UILabel vLabel = vObject.transform.FindChild("Label").GetComponent<UILabel>();
	  	string nwObject = vObject.name;
	 	
	 	string strTempdata = vLabel.text; 
	 	
	 	if(strTempdata.Length > 0 && strTempdata.Substring(strTempdata.Length - 1, 1).Equals("|"))
	    	strTempdata = strTempdata.Substring(0,strTempdata.Length - 1);

	 	bool IsForwardPart = true;
	 	bool IsBehindPart = true;
	 	
	 print("You get input string is:" + strTempdata);
	strTempdata = strTempdata.Replace(',','.');
	 	
	 print("You get input string is:" + strTempdata);
		string[] strWrongchar = strTempdata.Split(new Char[]{'.'});
				
		// The dialog is prepared up front with OnWrongDataClick as its receiver but is only shown
		// when a check fails.
		cWrongDel = DeleteDialogObject.GetComponent<DeleteDialogManagement>();
        cWrongDel.curState = DeleteDialogManagement.CurDialogState.MODEL_3;
        cWrongDel.OP_TipsParObject = vObject;
        
        cWrongDel.OP_TipsEvenReceiveObject = base.gameObject;
        cWrongDel.OP_TipsEvenReceiveFuncName = "OnWrongDataClick";
  
		
		//判定是否超过满足字符的个数.
		if(strWrongchar.Length > 2)
		{
				// Two or more dots, as in "1.2.3", fail immediately without showing a dialog.
				nSaveDataFlage = -1;
				UnityEngine.Debug.Log("This is not number!!!");
	            vLabel.color = Color.red;
				return;
		}
    	if(strWrongchar.Length == 1)
	    	IsForwardPart = CheckNumberString(strTempdata);
	    if(strWrongchar.Length == 2)
	    {
	    	IsForwardPart = CheckNumberString(strWrongchar[0]);
			IsBehindPart  = CheckNumberString(strWrongchar[1]);
	    }

	    if(IsForwardPart == true && IsBehindPart == true)
	    {     
	    	// Counts a valid submit; see nSaveDataFlage for when a -1 block is lifted.
	    	if(nSaveDataFlage != -1 || !HasOtherWrongInput(vObject))
	    		nSaveDataFlage ++;
	    	vLabel.color = Color.black;	   
	    	float vnTempdata = float.Parse(strTempdata); 
	 
	    	switch(nwObject)
	    	{
	    		case "Input_Head":
	    			// Limits: head at most 999; length and shaft at most 999.99; lie, loft and
	    			// torque at most 99.99. For example, a lie of 100 turns red and shows the loft
	    			// message.
	    			if(vnTempdata > 999)
		    		{
		    			vLabel.color = Color.red;
						nSaveDataFlage = -1;
						XMLTool.ReadXMLData(ref cWrongDel.label_TipContext, "DeleteDialog", "TipContext", "label_TipContext_Head");
	                	cWrongDel.InitDialog();
		    		}
	    		break;
	    		case "Input_Length":
	    			if(vnTempdata > 999.99)
	    		 	{
	    				vLabel.color = Color.red;
						nSaveDataFlage = -1;
						XMLTool.ReadXMLData(ref cWrongDel.label_TipContext, "DeleteDialog", "TipContext", "label_TipContext_Length_Shaft");
	                	cWrongDel.InitDialog();
	    		 	}
	    		break;
	    		case "Input_Lie":
	    			if(vnTempdata > 99.99)
	    		 	{
	    				vLabel.color = Color.red;
						nSaveDataFlage = -1;
						XMLTool.ReadXMLData(ref cWrongDel.label_TipContext, "DeleteDialog", "TipContext", "label_TipContext_Loft");
	                	cWrongDel.InitDialog();
	    		 	}
	    		break;
	    		case "Input_Loft":
	    			if(vnTempdata > 99.99)
	    		 	{
	    				vLabel.color = Color.red;
						nSaveDataFlage = -1;
						XMLTool.ReadXMLData(ref cWrongDel.label_TipContext, "DeleteDialog", "TipContext", "label_TipContext_Loft");
	                	cWrongDel.InitDialog();
	    		 	}
	    		break;
	    		case "Input_Shaft":
	    			if(vnTempdata > 999.99)
	    		 	{
	    				vLabel.color = Color.red;
						nSaveDataFlage = -1;
						XMLTool.ReadXMLData(ref cWrongDel.label_TipContext, "DeleteDialog", "TipContext", "label_TipContext_Length_Shaft");
	                	cWrongDel.InitDialog();
	    		 	}
	    		break;
	    		case "Input_Torque":
	    			if(vnTempdata > 99.99)
	    		 	{
	    				vLabel.color = Color.red;
						nSaveDataFlage = -1;
						XMLTool.ReadXMLData(ref cWrongDel.label_TipContext, "DeleteDialog", "TipContext", "label_TipContext_Loft");
	                	cWrongDel.InitDialog();
	    		 	}
	    		break;
	    	}
        	UnityEngine.Debug.Log("This is number");
        }
        else
        {
        		// Malformed input: marks the field red, blocks saving and picks the message by
        		// field; Input_Scale has its own message here.
        		nSaveDataFlage = -1;
				UnityEngine.Debug.Log("This is not number!!!");
	            vLabel.color = Color.red;
	            switch(nwObject)
	            {
	            	case "Input_Head":
						XMLTool.ReadXMLData(ref cWrongDel.label_TipContext, "DeleteDialog", "TipContext", "label_TipContext_Head");
	            	break;
	            	case "Input_Shaft":
	            	case "Input_Length":
						XMLTool.ReadXMLData(ref cWrongDel.label_TipContext, "DeleteDialog", "TipContext", "label_TipContext_Length_Shaft");
	            	break;
	            	case "Input_Loft":
	            	case "Input_Lie":
	            	case "Input_Torque":
						XMLTool.ReadXMLData(ref cWrongDel.label_TipContext, "DeleteDialog", "TipContext", "label_TipContext_Loft");
	            	break;
	            	case "Input_Scale":
						XMLTool.ReadXMLData(ref cWrongDel.label_TipContext, "DeleteDialog", "TipContext", "label_TipContext_Scale");
	            	break;
	            }
                cWrongDel.InitDialog();
        }
	}
	
	/// <summary>
	/// index counts digits and becomes -1 at the first non-digit, so only a non-empty string of
	/// numeric characters returns true. For example, "" and "1a" are false, and "12" is true.
	/// </summary>
	bool CheckNumberString(string numberstring)
	{
	 	char[] vcinput = numberstring.ToCharArray();
	    int index = 0;
	    for(int i = 0;i < vcinput.Length; i++)
	    {
	    	if(Char.IsNumber(vcinput[i]) == false)
	    	{
	    			index = -1;
				    break;
	     	}
	     	else
	     	{
	     		index ++;
	     	}
	    }	  
	    
	    if(index > 0)
	    	return true;
	    else
	    	return false;  
	}
	
	/// <summary>
	/// Reports whether any other input, not counting the name field, still has a red label, meaning
	/// an earlier failure is unresolved.
	/// </summary>
	private bool HasOtherWrongInput(GameObject vCurrent)
	{
		foreach(Transform child in InputObject.transform)
		{
			if(child.gameObject == vCurrent || child.name == "Input_name")
				continue;
			Transform vChildLabel = child.FindChild("Label");
			if(vChildLabel == null)
				continue;
			UILabel vUILabel = vChildLabel.GetComponent<UILabel>();
			if(vUILabel != null && vUILabel.color == Color.red)
				return true;
		}
		return false;
	}
	
	/// <summary>
	/// Receiver named in the error dialogs; it only hides the dialog.
	/// </summary>
	void OnWrongDataClick(GameObject vobject)
	{
		Debug.Log("OnWrongDataClick");
		 DeleteDialogObject.SetActiveRecursively(false);
	}
	
	/// <summary>
	/// Coroutine that waits 0.3 seconds and then runs the normal numeric check on the field.
	/// </summary>
	IEnumerator OnSubmitCheckScale(GameObject vObject)
	{
	  yield return new WaitForSeconds(0.3f);
      OnSubmitCheckNumber(vObject);
	}
	
	/// <summary>
	/// Compares the typed text from UIInput against every club name in the current set and marks
	/// the field red on an exact, case-sensitive match. It returns silently if the set key is not
	/// an integer or the plugin returns an empty string.
	/// </summary>
	void OnSubmitCheckName(GameObject vObject) {
	 	UILabel vLabel = vObject.transform.FindChild("Label").GetComponent<UILabel>();
	 	string userInput = vObject.GetComponent<UIInput>().text;
	 
		int result;
		try {
			result = Int32.Parse(MemoryScript.GetInstance().M_GetUserCurSetKey());
		}catch {
			MonoBehaviour.print("Unity:Error, Int chuange to String parse error");
			return;
		}
			
   		string strdata = string.Empty;
    	strdata = Plugins.getAllClubsWithClubsetKey(result);
	  	if(strdata == string.Empty) {
	    		return;
	  	}
	  	//  Club里的所有club节点
    	string strHead = "/iTrainer/clubs/club/";        
    	// The loop bound comes from the clubs element's length attribute, not from the number of
    	// name nodes found.
    	int ncunt = Int32.Parse(XMLTool.ReadAttributeText(strdata, "/iTrainer/clubs","length"));            
    	ArrayList myNodenames = XMLTool.ReadXmlNode(strdata, strHead + "name");
   
		for(int i = 0;i < ncunt; i++) {
			if(userInput.Equals(myNodenames[i])) {
				MonoBehaviour.print("Unity:Warning,Same Name so this is Error String");
				
       			nSaveDataFlage = -1;
	            vLabel.color = Color.red;
	            
	            cWrongDel = DeleteDialogObject.GetComponent<DeleteDialogManagement>();
        		cWrongDel.curState = DeleteDialogManagement.CurDialogState.MODEL_3;
        		cWrongDel.OP_TipsParObject = vObject;
        		cWrongDel.OP_TipsEvenReceiveObject = base.gameObject;
        		cWrongDel.OP_TipsEvenReceiveFuncName = "OnWrongDataClick";
        
      			 XMLTool.ReadXMLData(ref cWrongDel.label_TipContext, "DeleteDialog", "TipContext", "label_TipContext_Name");
        		 cWrongDel.InitDialog();
	            
	            return;
			}
		}
	}
	

	
	
	/// <summary>
	/// Selects the item at index nItem. A negative or out-of-range index matches nothing and leaves
	/// the selection unchanged.
	/// </summary>
	public void SetPopListData(UIPopupList vobject, int nItem) {
		if(vobject == null) {
			return;
	    }
	    for(int i = 0; i < vobject.items.Count; i ++)
	    {
	    	if(i == nItem)
	    	{
	    		 vobject.selection = vobject.items[i]; 
	    		 return;
	    	}
	    }
 	}
 	
 	/// <summary>
 	/// Returns the position of the current selection as a string, or "0" when the list is null or
 	/// the text is not among its items.
 	/// </summary>
 	public string GetPopListData(UIPopupList vobject) {
	if(vobject == null) {
			return "0";
	    }
	    
	    string curSelection = vobject.selection; 
	    for(int i = 0; i < vobject.items.Count; i ++)
	    {
	    	if(curSelection.Equals(vobject.items[i]))
	    	{
	    		return i.ToString();
	    	}
	    }
	    return "0";
 	}
 	
 	
 	
 	/**
 	 * This function is data tran.
 	 * Old Data(1): 0-13中的对应数据.
 	 * New Data(2): 0,1,2,3
 	 **/ 	
 	public int OldDataClubID(string vstrClubID)
 	{
 		// Later checks overwrite earlier ones, and an ID in no group stays 0. For example, "pw"
 		// gives 2, "1h" gives 1, "p1" gives 3 and "zz" gives 0.
 		int nNewData = 0;
 		
 		if(vstrClubID == "0w" || vstrClubID == "d1" || vstrClubID == "3w" || vstrClubID == "4w" || 
 		vstrClubID == "5w" || vstrClubID ==  "7w" || vstrClubID =="11w" || vstrClubID == "13w" || 
 		vstrClubID == "s3" || vstrClubID =="9w" || vstrClubID == "Bg")
 		{
 			nNewData = 0; //木杆，全部存储为0.
 		}
 		
 		if(vstrClubID == "0i" || vstrClubID =="1i" || vstrClubID == "2i" || vstrClubID == "3i" ||
 		vstrClubID == "4i" || vstrClubID == "5i" || vstrClubID == "6i" || vstrClubID =="7i" || 
 		vstrClubID == "8i" || vstrClubID == "9i")
 		{
 			nNewData = 2; //铁杆,全部存储为2
 		}
 		
 		if(vstrClubID == "lw" || vstrClubID =="sw" || vstrClubID == "gw" || vstrClubID == "pw")
 		{
 			nNewData = 2;
 		}
 		
 		if(vstrClubID == "1h" || vstrClubID =="2h" || vstrClubID == "3h")
 		{
 			nNewData = 1;
 		}
 		else if(vstrClubID == "p1")
 		{
 			nNewData = 3;
 		}
 		
 		return nNewData;
 	}
 	
 	/// <summary>
 	/// Picks JaDemo.xml or DeDemo.xml by language; any other language returns and leaves
 	/// clubNamei18nDoc null.
 	/// </summary>
 	void LoadXML4i18n () {
		string vXMLDataPath = string.Empty;
		
		// get different xmldata path
		if("ja".Equals(vCurrentLanguage)) {
			vXMLDataPath = "JaDemo.xml";
		} else if("de".Equals(vCurrentLanguage)) {
			vXMLDataPath = "DeDemo.xml";
		} else {
			return;
		}
		
		// Both branches end with a fresh, empty XmlDocument before loading.
		if(clubNamei18nDoc == null) {
			clubNamei18nDoc = new XmlDocument();
		} else {
			clubNamei18nDoc = null;
			clubNamei18nDoc = new XmlDocument();
		}
		
		NGUIDebug.Log("xmldata data is:" + vXMLDataPath, Color.white);
        print("xmldata data is:" + vXMLDataPath);
		//使用XML方式读取本地文件
        string vURLData = vXMLDataPath;
        string vstr;
        // On iPhone, the last five characters of dataPath are dropped and the path is cut at its
        // last slash before adding /Documents/. Android uses persistentDataPath, and other
        // platforms use dataPath itself.
        if (Application.platform == RuntimePlatform.IPhonePlayer)
        {
            vstr = Application.dataPath.Substring(0, Application.dataPath.Length - 5);
            vstr = vstr.Substring(0, vstr.LastIndexOf('/')) + "/Documents/";
        }
        else if (Application.platform == RuntimePlatform.Android)
        {
            vstr = Application.persistentDataPath + "/";
        }
        else
        {
            vstr = Application.dataPath;
            vstr += "/";
        }
        NGUIDebug.Log("filePath" + vstr, Color.white);
        vstr += vURLData;

        // A missing or malformed file is rethrown, which stops Start before any later setup runs.
        try
        {
        	clubNamei18nDoc.Load(vstr);
        }catch (Exception e) {
        	throw e;
        }
	}
	
	/**
	 * 此处通过解析的XML查找对象的值,国化相关类
	 **/
	private String Geti18nName(String enName) {	
	print("enter Geti18nName");
		// Japanese keeps the stored name as is. German looks up /German/Club[@name=...]/dename and
		// returns the first match's text, or the stored name when there is no match.
		if (clubNamei18nDoc == null) {
			return enName;
		}
			
		String strXPath = string.Empty;
		// ja-jp use english name as japan name.
		if ("ja".Equals(vCurrentLanguage)) {
			return enName;
		} else if ("de".Equals(vCurrentLanguage)) {
			strXPath = string.Format("/German/Club [@name={0}]/dename", ToXPathLiteral(enName));
		}
		
		// Non need translate.
		if (string.Empty.Equals(strXPath)) {
			return enName;
		}
		
		string value = string.Empty;
		XmlNodeList nodeList = clubNamei18nDoc.SelectNodes(strXPath);
		try {
			if(nodeList.Count > 0) {
				value = nodeList.Item(0).InnerText;
			} else {
				value = enName;
			}
		} catch (Exception e) {
			throw e;
		}
		return value;
	}
	
	/// <summary>
	/// Quotes a string for XPath. Text without an apostrophe gets single quotes; text with an
	/// apostrophe but no double quote gets double quotes. With both, it builds concat(), so a'b"c
	/// becomes concat('a',"'",'b"c').
	/// </summary>
	private static String ToXPathLiteral(String value) {
		if (value.IndexOf('\'') < 0) {
			return "'" + value + "'";
		}
		if (value.IndexOf('"') < 0) {
			return "\"" + value + "\"";
		}
		return "concat('" + value.Replace("'", "',\"'\",'") + "')";
	}
	
	/// <summary>
	/// Only prints the value it receives.
	/// </summary>
	public void OnFlexSelectionChange(String onObject)
	{
		print("OnFlexSelectionChange" + onObject);
	}
}
