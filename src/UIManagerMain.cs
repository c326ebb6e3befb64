/*
 * Controls the main screen: switching tabs, reading input labels and switch sprites, and building
 * and parsing login XML. InitTab shows the home tab or the login tab according to MemoryScript's
 * login flag and hides the other tabs. getLoginXml builds an iTrainer document, and TranXMLtoStr
 * reads a child value back out of one.
 */
using UnityEngine;
using System.Xml;
using System.Runtime.InteropServices;

public class UIManagerMain : MonoBehaviour {

		public GameObject loginTab;
		public GameObject ManagerTab;
		public GameObject MainTab;
		public GameObject MainTabManager;
		public GameObject loginSubTab;
		public GameObject UserManagerTab;
		public GameObject UserSettingTab;
		public GameObject SettingUI_Object;
		public GameObject UserManagerTabManager;
		public GameObject MemoryData;
		private int nSettingStep = 0;
		private ImportManager m_CimportData;
		private MemoryScript m_Memory;
		private GameObject tmpGameObject;
		private GameObject m_ExpertLabelObject;
		private GameObject m_HistoryLabelObject;
		private GameObject m_TipsLabelObject;
		private GameObject m_ChanllengeObject;
		private int nTweenCount = 0;
		private string URL_Regist = @"http://192.168.1.221/Register.php";
		private string URL_Login = @"http://192.168.1.221/Login.php";
		
		string m_strEmail = string.Empty;
		string m_strPassword = string.Empty;

		// Use this for initialization
		void Start () {
 

		}
		
		/// <summary>
		/// Only one of the login and main tabs is left active, and the four manager and setting
		/// tabs are always turned off.
		/// </summary>
		private void InitTab()
		{
				//使用者是否已登入
				bool bFlage = false;
				bFlage = MemoryScript.GetInstance().GetLoginFalge();
				if(bFlage)
				{
					//顯示首頁
					loginTab.SetActiveRecursively(false);
					MainTab.SetActiveRecursively(true);
				}
				else
				{
					//顯示登入畫面
					loginTab.SetActiveRecursively(true);
					MainTab.SetActiveRecursively(false);
				}
				ManagerTab.SetActiveRecursively(false);
				MainTabManager.SetActiveRecursively(false);
				UserManagerTab.SetActiveRecursively(false);
				UserSettingTab.SetActiveRecursively(false);

		}

		/// <summary>
		/// Reads the text of the Label under the named child and then clears it, so a second call
		/// returns an empty string. A missing child or label throws.
		/// </summary>
		public string GetInputObjectLabel(GameObject vpan,string vobjectname)
		{
				string returnStr = vpan.transform.FindChild(vobjectname).gameObject.transform.FindChild("Label").gameObject.GetComponent<UILabel>().text;
				vpan.transform.FindChild(vobjectname).gameObject.transform.FindChild("Label").gameObject.GetComponent<UILabel>().text = string.Empty;
				return returnStr;
				
		}

		/// <summary>
		/// The state comes from the third underscore-separated part of the sprite name. For
		/// example, "Btn_Sex_Male" gives true and "Btn_Unit_US" gives false. A name with fewer than
		/// three parts throws, and an unknown third part returns false.
		/// </summary>
		public bool GetSwitchButtonValue(GameObject vObject)
		{
				UISprite myUISprite = vObject.GetComponent<UISprite>();

				string vSpriteName = myUISprite.spriteName;
				
				string[] myStr = vSpriteName.Split('_');
				
				if(myStr[2] == @"Female")//女
				{
						return false;
				}
				else if(myStr[2] == @"Male")//男
				{
						return true;
				}
				else if(myStr[2] == @"Left")
				{
						return false;
				}
				else if(myStr[2] == @"Right")
				{
						return true;
				}
				else if(myStr[2] == @"Metric")//公制
				{
						return true;
				}
				else if(myStr[2] == @"US")//英制
				{
						return false;
				}
				return false;
		}


   //0:false,1:true
   public int BoolToInt(bool vbflage)
   {
	   int ireturn = (vbflage)?1:0;
	   return ireturn;
   }
   
	 // 字串轉Xml
	 public string TranXMLtoStr(string strXML,string strFind)
	 {
			  XmlDocument xmlDoc = new XmlDocument();
			  // With no resolver, LoadXml does not fetch external DTDs or entities.
			  xmlDoc.XmlResolver = null;
			  xmlDoc.LoadXml(strXML);
			  XmlNodeList nodeList = xmlDoc.SelectNodes("/iTrainer");//選取所有名為iTrainer的節點
			  string strResult = string.Empty;
			  foreach(XmlNode node in nodeList)
			  {
					// When several iTrainer roots match, the last one wins. If strFind selects
					// nothing, SelectSingleNode returns null and InnerText throws.
					strResult = node.SelectSingleNode(strFind).InnerText;
			  }
			  return strResult;
	 }
   
 // User Manager
 public void OnHelpClick(GameObject vPrar)
 {
		
 }

	 
	// Login 相關函式∼∼∼∼∼∼∼∼∼∼∼∼∼∼∼∼∼∼∼∼∼∼∼∼∼∼∼∼∼∼∼∼∼∼∼∼∼∼∼∼∼∼∼∼∼∼∼∼∼∼∼∼∼∼∼∼∼∼∼∼∼∼∼∼∼∼∼∼∼
	 // 把登入資料換成XML
	 private string getLoginXml(string emailStr , string psdStr)
	 {
	 	string returnStr = 
	 	"<iTrainer>" +
			"<email>" +
				   System.Security.SecurityElement.Escape(emailStr) +
			"</email>" +
			"<password>" +
				   System.Security.SecurityElement.Escape(psdStr) +
			"</password>" +
		"</iTrainer>";
	 	return returnStr;
	 }	
}
