/*
 * Static helpers that query and edit XML strings and files, and apply layout data from a language
 * XML file to NGUI labels and popup lists. The string helpers each parse their input into a fresh
 * XmlDocument and run one XPath query. They then return the matched text or node, or return the
 * edited document reserialized. The screen helpers build on them to keep a bState flag per screen
 * under //iTrainer/screens and can pass the result to Plugins. The widget readers query one shared
 * document in MemoryScript.GetInstance().KXmlDocument, so CreateDoc must load it before any of
 * them run.
 */
using UnityEngine;
using System;
using System.Runtime;
using System.Collections;
using System.Xml;
using System.Collections.Generic;

//xml读取工具类
public class XMLTool : MonoBehaviour {

	//根据nodename读取xml文档
	//读取一堆
	public static ArrayList ReadXmlNode(String XMLStr, string nodeName)
	{
		// Returns the InnerText of every node the XPath nodeName matches, in document order. No
		// match gives an empty list, while any parse or XPath error gives null. For
		// "<a><b>1</b><b>2</b></a>" and "//b" the result is ["1","2"].
		XmlDocument doc = new XmlDocument();
		// With no resolver, external resources that the markup refers to, such as a DTD, are not
		// fetched during LoadXml.
		doc.XmlResolver = null;
		ArrayList m_ReultValue = new ArrayList();
		try
		{
			doc.LoadXml(XMLStr);
			
			// Get the list of name nodes 
			XmlNodeList elemList = doc.SelectNodes(nodeName);

		
			for(int i = 0 ; i < elemList.Count ; i++)
			{
				m_ReultValue.Add(elemList[i].InnerText);
			}
						
			return m_ReultValue;
		}
		catch(Exception ex)
		{
			return null;
		}
	}

	//根据nodename读取xml文档
	//读取一堆
	public static List<string> ReadXmlNode2(String XMLStr, string nodeName)
	{
		// Same lookup as ReadXmlNode, typed as List<string>. The screen helpers use it and treat a
		// null result as "screen not found".
		XmlDocument doc = new XmlDocument();
		doc.XmlResolver = null;
		List<string> m_ReultValue = new List<string>();
		try
		{
			doc.LoadXml(XMLStr);
			
			// Get the list of name nodes 
			XmlNodeList elemList = doc.SelectNodes(nodeName);

			
			for(int i = 0 ; i < elemList.Count ; i++)
			{

				m_ReultValue.Add(elemList[i].InnerText);
			}
			
			return m_ReultValue;
		}
		catch(Exception ex)
		{
			return null;
		}
	}

	//根据nodename读取xml文档
	//读取一个
	public static XmlNode ReadXmlNode3(String XMLStr, string nodeName)
	{
		// Returns the first node nodeName matches, or null on no match or any error. The node
		// belongs to the document parsed here, so editing it does not change XMLStr.
		XmlDocument doc = new XmlDocument();
		doc.XmlResolver = null;
		List<string> m_ReultValue = new List<string>();
		try
		{
			doc.LoadXml(XMLStr);
			
			XmlNode node = doc.SelectSingleNode(nodeName);
			
			return node;
		}
		catch(Exception ex)
		{
			return null;
		}
	}	
	
	//根据nodename读取xml文档
	//读取一个
	public static string ReadXmlNodeText(String XMLStr, string nodeName)
	{
		XmlDocument doc = new XmlDocument();
		doc.XmlResolver = null;
		List<string> m_ReultValue = new List<string>();
		try
		{
			doc.LoadXml(XMLStr);
			
			XmlNode node = doc.SelectSingleNode(nodeName);
			
			// With no match node is null and reading InnerText throws, which the catch turns into
			// null, so a missing node and malformed XML both return null.
			return node.InnerText;
		}
		catch(Exception ex)
		{
			return null;
		}
	}
	
	/// <summary>
	/// Returns the value of attributeName on the first node nodeName matches. It returns null when
	/// the node, any attributes, the named attribute or a valid parse is missing.
	/// </summary>
	public static string ReadAttributeText(String XMLStr, string nodeName, string attributeName)
	{
		XmlDocument doc = new XmlDocument();
		doc.XmlResolver = null;
		XmlAttribute resultAtt = null;
		try
		{
			doc.LoadXml(XMLStr);

			XmlNode node = null;
			node = doc.SelectSingleNode(nodeName);
			if(node != null && node.Attributes.Count > 0)
			{
				resultAtt = node.Attributes[attributeName];
			}
			
		}
		catch(Exception ex)
		{
			return null;
		}
		return resultAtt == null ? null : resultAtt.InnerText;
	}

	/// <summary>
	/// Appends a new xmlNodeName element under the first node xpath matches and returns the
	/// reserialized document. innerText goes in as InnerXml, so markup in it becomes child
	/// elements, which is how addScreenDirectInXML adds bState and name. The attribute is added
	/// only when both its name and value are non-empty. With no match the input comes back only
	/// reserialized. Parse and XPath errors are rethrown rather than turned into null.
	/// </summary>
	public static string CreateXmlNodeByXPath(string xmlStr, string xpath, string xmlNodeName, string innerText, string xmlAttributeName, string value)
	{
		MonoBehaviour.print("test: enter CreateXmlNodeByXPath!");
		XmlDocument doc = new XmlDocument();
		doc.XmlResolver = null;
		try
		{
			doc.LoadXml(xmlStr);

			XmlNode node = doc.SelectSingleNode(xpath);
			
			if(node != null)
			{
				XmlElement node1 = doc.CreateElement(xmlNodeName);
				node1.InnerXml  = innerText;
				MonoBehaviour.print("test: before xml append!");
				// Create and insert a new element. 
				if(!string.IsNullOrEmpty(xmlAttributeName) && !string.IsNullOrEmpty(value))
				{
					XmlAttribute attribute =  doc.CreateAttribute(xmlAttributeName);
					attribute.Value = value;
					node1.Attributes.Append(attribute);

				}
				node.AppendChild(node1);

			}
		}
		catch(Exception ex)
		{
			throw ex;
		}
		
		// InnerXml reserializes the whole document, so whitespace dropped by the default load is
		// not kept from xmlStr.
		return doc.InnerXml;
	}

	/// <summary>
	/// Replaces the inner markup of the first child of the xpath node whose name equals
	/// xmlNodeName, ignoring case, or appends a new child when none does. For example, xmlNodeName
	/// "Name" updates an existing &lt;name&gt; child in place instead of adding another. No xpath
	/// match leaves the document as it was, and errors are rethrown.
	/// </summary>
	public static string CreateOrUpdateXmlNodeByXPath(string xmlStr, string xpath, string xmlNodeName, string innerText)
	{
		bool flag = false;
		XmlDocument doc = new XmlDocument();
		doc.XmlResolver = null;
		try
		{
			doc.LoadXml(xmlStr);
			
			XmlNode node = doc.SelectSingleNode(xpath);
			
			if(node != null)
			{
				foreach(XmlNode nodes in node.ChildNodes)
				{
					if(nodes.Name.ToLower() == xmlNodeName.ToLower())
					{
						nodes.InnerXml = innerText;
						flag = true;
						// Only the first matching child is updated; later duplicates keep their
						// content.
						break;
					}
				}

				if(!flag)
				{
					XmlElement node1 = doc.CreateElement(xmlNodeName);
					node1.InnerXml  = innerText;
				// Create and insert a new element. 
					
					node.AppendChild(node1);
				}
			}
		}
		catch(Exception ex)
		{
			throw ex;
		}
		
		return doc.InnerXml;
	}

	//根据xml string 查相应的screen是否存在
	public static int getScreenDirectInXML(string xmlStr, string screenName)
	{
		// Returns 0 when the named screen's bState text is "0", 1 for any other text, and -1 when
		// the screen is absent or the XML cannot be read. Names and states are paired by position,
		// which holds only when every screen has both children; unequal counts give -1.
		int states = -1;
		List<string> nodeNames = ReadXmlNode2(xmlStr, "//iTrainer/screens/screen/name");
		List<string> statesStr = ReadXmlNode2(xmlStr, "//iTrainer/screens/screen/bState");

		if(statesStr != null && nodeNames != null && nodeNames.Count == statesStr.Count)
		{
			for(int i=0;i<nodeNames.Count;i++)
			{
				MonoBehaviour.print("Screen Name:" + nodeNames[i]);
				// The loop does not break, so with duplicate names the last one wins: names [A, B,
				// A] with states ["0","1","1"] give 1 for A.
				if(screenName.Equals(nodeNames[i]) && statesStr[i] != null )
				{
					MonoBehaviour.print("screen state is" + statesStr[i]);
					states = "0".Equals(statesStr[i])?0:1;
				}
			}
		}
		return states;
	}

	public static int getScreenDirectInXML(ref string xmlStr, string screenName, bool autoCreate, bool isSaveToPluginWhenNotExist)
	{
		// When the screen is absent and autoCreate is set, it is appended with bState 0 through
		// addScreenDirectInXML, which rewrites xmlStr through ref and may save it through Plugins.
		// The method then reports 0.
		int states = -1;
		List<string> nodeNames = ReadXmlNode2(xmlStr, "//iTrainer/screens/screen/name");
		List<string> statesStr = ReadXmlNode2(xmlStr, "//iTrainer/screens/screen/bState");
		
		if(statesStr != null && nodeNames != null && nodeNames.Count == statesStr.Count)
		{
			for(int i=0;i<nodeNames.Count;i++)
			{
				MonoBehaviour.print("Screen Name:" + nodeNames[i]);
				if(screenName.Equals(nodeNames[i]) && statesStr[i] != null )
				{
					MonoBehaviour.print("screen state is" + statesStr[i]);
					states = "0".Equals(statesStr[i])?0:1;
				}
			}
		}
		// Unreadable XML also gives -1 here; addScreenDirectInXML then reaches
		// CreateXmlNodeByXPath, whose rethrown parse error escapes this method.
		if(states == -1 && autoCreate)
		{
			print("getScreenDirectInXML dont' find any xml string");
			addScreenDirectInXML(ref xmlStr, screenName, isSaveToPluginWhenNotExist);
			states = 0;
		}
		return states;
	}

	public static void cancelScreenDirectInXML(ref string xmlStr, string screenName)
	{
		// Sets bState to "1" on every screen named screenName, so getScreenDirectInXML then
		// reports 1. The reserialized document is written back to xmlStr even when no screen
		// matches. A parse error is rethrown and leaves xmlStr untouched.
		XmlDocument doc = new XmlDocument();
		doc.XmlResolver = null;
		try
		{
			doc.LoadXml(xmlStr);			
			// Get the list of name nodes 
			XmlNodeList nodeNames = doc.SelectNodes("//iTrainer/screens/screen/name");
			XmlNodeList statesStr = doc.SelectNodes("//iTrainer/screens/screen/bState");
			
			if(nodeNames.Count == statesStr.Count && statesStr != null && nodeNames != null )
			{
				for(int i=0;i<nodeNames.Count;i++)
				{
					if(screenName.Equals(nodeNames.Item(i).InnerText))
					{
						if(statesStr.Item(i) != null )
						{
							statesStr.Item(i).InnerText = "1";
						}else
						{
							return;
						}
					}				
				}
			}
		}
		catch(Exception ex)
		{
			throw ex;
		}
		xmlStr = doc.InnerXml;
	}

	public static void cancelScreenDirectInXML(ref string xmlStr, string screenName, bool isSaveToPlugin)
	{
		// Same update as the two-argument overload. When isSaveToPlugin is set, the new XML is
		// also passed to Plugins.setUserNotFirstLogin before xmlStr is reassigned.
		XmlDocument doc = new XmlDocument();
		doc.XmlResolver = null;
		try
		{
			doc.LoadXml(xmlStr);			
			// Get the list of name nodes 
			XmlNodeList nodeNames = doc.SelectNodes("//iTrainer/screens/screen/name");
			XmlNodeList statesStr = doc.SelectNodes("//iTrainer/screens/screen/bState");
			
			if(statesStr != null && nodeNames != null && nodeNames.Count == statesStr.Count)
			{
				for(int i=0;i<nodeNames.Count;i++)
				{
					if(screenName.Equals(nodeNames.Item(i).InnerText))
					{
						if(statesStr.Item(i) != null )
						{
							statesStr.Item(i).InnerText = "1";
						}else
						{
							return;
						}
					}				
				}
			}
		}
		catch(Exception ex)
		{
			throw ex;
		}
		if(isSaveToPlugin)Plugins.setUserNotFirstLogin(doc.InnerXml);
		xmlStr = doc.InnerXml;
	}

	public static void addScreenDirectInXML(ref string xmlStr, string screenName, bool isSaveToPlugin)
	{
		// A screen that already exists is left alone whatever its state, and nothing is saved.
		if (getScreenDirectInXML(xmlStr, screenName) != -1) 
		{
			print ("Screen direct is exsit in XML already");
			return;
		}
		string resultStr;
		// For screenName "Home" this appends <screen><bState>0</bState><name>Home</name></screen>
		// under the first //iTrainer/screens. Without that node the XML comes back unchanged but
		// is still saved and assigned.
		string tempStr = "<bState>0</bState>"+"<name>" +screenName+ "</name>";
		resultStr = CreateXmlNodeByXPath(xmlStr, "//iTrainer/screens", "screen", tempStr, string.Empty, string.Empty);
		print("addScreenDirectInXML after create:!" + resultStr);
		if(isSaveToPlugin)Plugins.setUserNotFirstLogin(resultStr);
		xmlStr = resultStr;
		print ("addScreenDirectInXML return!!");
	}



//可以得到以下XmlDocument对象  
//  --<?xml>
//      -<NodentdataXml>
//          -<Page1>
//              <Temperature value="22" />    节点数据  NodeData
//          </Page1>
//      </NodentdataXml>
//  </xml>  
	///<summary>  
	/// Get XmlNodeList from XmlDocument Object  
	///</summary>  
	///<param name="vXMLPath">XML file path that need load</param>  
	///<param name="vstrPath">XML file Node Path</param>  
	///<param name="vReturnlist">XmlNodeList that return</param>  
	public static void GetNodeListFromXMLPath(string vXMLPath, string vstrPath, ref XmlNodeList vReturnlist)  
	{      
		// Loads the XML file at vXMLPath into a private document and returns the nodes matching
		// vstrPath through vReturnlist. Load errors are rethrown, and no match yields an empty
		// list.
		XmlDocument doc = new XmlDocument();    
		doc.XmlResolver = null;
		try  
		{  
			doc.Load(vXMLPath); //加载XML文件  
		}  
		catch (Exception ex)  
		{  
			throw ex; //抛出错误  
		}  
		XmlNodeList nodeList = doc.SelectNodes(vstrPath);
		vReturnlist = nodeList;  
		MonoBehaviour.print("return list count:" + vReturnlist.Count);
	}  


	/// <summary>  
	/// Read XML File description  
	/// </summary>
	/// <param name="vXMLFile">File Path</param>  
	/// <param name="vstrPath">XML file Node Path</param>  
	/// <param name="vReturnlist">XmlNodeList that return</param>  
	public static void ReadSceneObject(string vXMLFile,string vstrPath, ref XmlNodeList vReturnlist)  
	{      
		// Reads its own file, unlike the two-argument ReadSceneObject further down, which queries
		// the shared document.
		XmlDocument doc = new XmlDocument();  
		doc.XmlResolver = null;
		try  
		{  
			doc.Load(vXMLFile); //加载XML文件 		
		}  
		catch (Exception ex)  
		{  
			throw ex; //抛出错误  
		}     
		XmlNodeList nodeList = doc.SelectNodes(vstrPath); //选择节点  
		vReturnlist = nodeList;
		
	}

	/// <summary>  
	/// Create an XPath for Scene  
	/// </summary>  
	/// <param name="vscene">Scene Name</param>  
	/// <param name="vobject">Screen Name</param> 
	/// <param name="vSizeOrPos">Size OR Position</param>  
	/// <param name="vReturnString">The Path Create for XML File</param> 
	public static void CreateStringSorPos(string vscene, string vobject, bool vSizeOrPos, ref string vReturnString)    
	{  
		// For ("Main", "Panel", true) the result is
		// /language/Scene[@Name='Main']/Object[@Name='Panel']/Size; false selects Position
		// instead.
		if (vSizeOrPos == true)
		{	
			vReturnString = string.Format("/language/Scene[@Name='{0}']/Object[@Name='{1}']/Size", vscene, vobject);  
		}
		else
		{
			vReturnString = string.Format("/language/Scene[@Name='{0}']/Object[@Name='{1}']/Position", vscene, vobject); 
		}
	}   

	/// <summary>  
	/// Create an XPath for Scene  
	/// </summary>  
	/// <param name="vscene">Scene Name</param>  
	/// <param name="vobject">Screen Name</param>  
	/// <param name="vReturnString">The Path Create for XML File</param>  
	public static void CreateStringText(string vscene, string vobject, string vtextname, ref string vReturnString)    
	{      
		// For ("Main", "Panel", "Title") this ends in /Object[@Name='Panel']/Text[@Name='Title'].
		// The widget readers extend this form with a child step such as /Data.
		vReturnString = string.Format("/language/Scene[@Name='{0}']/Object[@Name='{1}']/Text[@Name='{2}']", vscene, vobject,vtextname);   
	}

	/// <summary>  
	/// 根据赋值输出文件路径  
	/// </summary>   
	public static string GetFilePath(string xmldata)  
	{
		// Returns a folder for the current platform, ending in '/', followed by xmldata.
		NGUIDebug.Log("xmldata data is:" + xmldata, Color.white);    
		
		//获得文件路径  
		string a = xmldata;      
		string b = string.Empty;  
		//iPhone  
		if(Application.platform == RuntimePlatform.IPhonePlayer) {          
			// On iPhone the last five characters of dataPath are dropped, then everything from the
			// final '/' on, and "/Documents/" is appended. For example, "/x/y/Appabcde" becomes
			// "/x/y/App", then "/x/y", and finally "/x/y/Documents/".
			b  = Application.dataPath.Substring(0, Application.dataPath.Length - 5);
			b = b.Substring(0, b.LastIndexOf('/')) + "/Documents/";

		}  
		else if(Application.platform == RuntimePlatform.Android) {          
			//安卓  
			b = Application.persistentDataPath + "/";      
		}
		else {         
			//其他平台  
			b = Application.dataPath;
			b += "/";  
		}
		NGUIDebug.Log("filePath" + b, Color.white);
		// On Android, "lang.xml" becomes persistentDataPath + "/lang.xml".
		b = b + a;  
		return b;  
	}


	/// <summary>  
	/// 根据场景，窗口，名称 获取相应的XML文件中的数据   
	/// </summary>  
	/// <param name="vlabel">Name Reset</param>  
	/// <param name="vscene">Scene</param>  
	/// <param name="vobject">Window in the scene</param>  
	/// <param name="vtextname">textname窗口中的名称</param>  
	public static void ReadText(ref UILabel vlabel,string vscene,string vobject,string vtextname)  
	{      
		// Reads the Data child of the named Text from the shared document. With no match the label
		// keeps its text; otherwise it takes the first match.
		string str = string.Format("/language/Scene[@Name='{0}']/Object[@Name='{1}']/Text[@Name='{2}']/Data", vscene, vobject,vtextname);     
		XmlNodeList nodeList = null;     
		ReadSceneObject(str, ref nodeList);     
		if(nodeList != null && nodeList.Count > 0) vlabel.text = nodeList[0].InnerText; 
	} 

	/// <summary>  
	/// 根据场景，窗口，名称 获取相应的XML文件中的数据   
	/// </summary>  
	/// <param name="vlabel">Name Reset</param>  
	/// <param name="vscene">Scene</param>  
	/// <param name="vobject">Window in the scene</param>  
	/// <param name="vtextname">textname窗口中的名称</param>  
	public static void ReadText(ref string outputString,string vscene,string vobject,string vtextname)  
	{      
		// This overload has no match check, so a Data node must exist or reading nodeList[0]
		// throws.
		string str = string.Format("/language/Scene[@Name='{0}']/Object[@Name='{1}']/Text[@Name='{2}']/Data", vscene, vobject,vtextname);     
		XmlNodeList nodeList = null;     
		ReadSceneObject(str, ref nodeList);     
		outputString = nodeList[0].InnerText; 
	} 

	/// <summary>  
	/// 根据场景，窗口，名称 获取相应的XML文件中的数据   
	/// </summary>  
	/// <param name="vlabel">Name Reset</param>  
	/// <param name="vscene">Scene</param>  
	/// <param name="vobject">Window in the scene</param>  
	/// <param name="vtextname">textname窗口中的名称</param>  
	/// <param name="popList">switcher reset</param>  
	public static void ReadText(ref UIPopupList popList,string vscene,string vobject,string vtextname)  
	{      
		// Fills the popup from the Data text split on '|'. "Small|Medium|Large" gives three items
		// in that order, and empty text clears the list. A Data node must exist.
		string str = string.Format("/language/Scene[@Name='{0}']/Object[@Name='{1}']/Text[@Name='{2}']/Data", vscene, vobject,vtextname);     
		XmlNodeList nodeList = null;     
		ReadSceneObject(str, ref nodeList);     
		string recordString = nodeList[0].InnerText;
		if(recordString == null || String.Empty.Equals(recordString))
		{
			popList.items.Clear();
			return;
		}
		string[] strings = recordString.Split(new char[]{'|'});   
		if(strings != null && strings.Length > 0)
		{
			popList.items.Clear();
			for(int i = 0; i < strings.Length; i++)
			{
				popList.items.Add(strings[i]);
			}
		}else
		{
			popList.items.Clear();
		}
	} 

	/// <summary>  
	/// 根据场景，窗口，名称 获得位置等相关参数
	/// </summary>  
	/// <param name="vlabel">Name Reset</param>  
	/// <param name="vscene">Scene</param>  
	/// <param name="vobject">Window in the scene</param>  
	/// <param name="vtextname">textname窗口中的名称</param>  
	public static void ReadPostion(ref UILabel vlabel, string vscene, string vobject, string vtextname) {
		// localPosition becomes the object's Position plus the text's PositionOffSet, each a
		// comma-separated "x,y,z" text. Position "10,20,0" with offset "1,-2,0" gives (11,18,0).
		// Both nodes must exist with at least three numbers each, or the method throws before the
		// position changes.
		float X = 0;
		float Y = 0;
		float Z = 0;

		float addX = 0;
		float addY = 0;
		float addZ = 0;	
		
		string position =string.Format("/language/Scene[@Name='{0}']/Object[@Name='{1}']/Position", vscene, vobject,vtextname);
		string offpoint = string.Format("/language/Scene[@Name='{0}']/Object[@Name='{1}']/Text[@Name='{2}']/PositionOffSet", vscene, vobject,vtextname);
		XmlNodeList node_list =null;
		XmlNodeList node_list1 =null;
		
		ReadSceneObject(position,ref node_list);
		position = node_list[0].InnerText;
		
		ReadSceneObject(offpoint, ref node_list1);    
		offpoint = node_list1[0].InnerText;

		string[] positions = position.Split(new char[]{','}); 
		string[] points = offpoint.Split(new char[]{','}); 
		X = float.Parse(positions[0]);
		Y = float.Parse(positions[1]);
		Z = float.Parse(positions[2]);
		addX = float.Parse(points[0]);
		addY = float.Parse(points[1]);
		addZ =float.Parse(points[2]);
		vlabel.transform.localPosition = new Vector3(X+addX,Y+addY,Z+addZ);
	}  

	/// <summary>  
	/// 根据场景，窗口，名称 获得字体
	/// </summary>  
	/// <param name="vlabel">Name Reset</param>  
	/// <param name="vscene">Scene</param>  
	/// <param name="vobject">Window in the scene</param>  
	/// <param name="vtextname">textname窗口中的名称</param>  
	public static void ReadFont(ref UILabel vlabel, string vscene, string vobject, string vtextname) {

		// Assigns the International_Font entry whose ToString() text, up to its first space,
		// equals the text's FontType. The loop does not break, so the last such entry wins. With
		// no match the label keeps its font. The FontType node must exist.
		string fontType = string.Empty;
	
		string font = string.Format("/language/Scene[@Name='{0}']/Object[@Name='{1}']/Text[@Name='{2}']/FontType", vscene, vobject,vtextname);
		XmlNodeList node_list =null;
		ReadSceneObject(font,ref node_list);
		fontType = node_list[0].InnerText;
		
		for(int i = 0,count = MemoryScript.GetInstance().International_Font.Count; i < count; i++) {
			if(MemoryScript.GetInstance().International_Font[i].ToString().Split(new char[]{' '})[0].Equals(fontType)) { 
				vlabel.font = MemoryScript.GetInstance().International_Font[i];
			}

		}
		

	}




	/// <summary>  
	/// 根据场景，窗口，名称 获得字体
	/// </summary>  
	/// <param name="popList">Name Reset</param>  
	/// <param name="vscene">Scene</param>  
	/// <param name="vobject">Window in the scene</param>  
	/// <param name="vtextname">textname窗口中的名称</param>  
	public static void ReadFont(ref UIPopupList popList, string vscene, string vobject, string vtextname) {
		
		// Same FontType lookup as the label overload, applied to the popup list's font.
		string fontType = string.Empty;
		
		string font = string.Format("/language/Scene[@Name='{0}']/Object[@Name='{1}']/Text[@Name='{2}']/FontType", vscene, vobject,vtextname);
		XmlNodeList node_list =null;
		ReadSceneObject(font,ref node_list);
		fontType = node_list[0].InnerText;
		
		for(int i = 0,count = MemoryScript.GetInstance().International_Font.Count; i < count; i++) {
			if(MemoryScript.GetInstance().International_Font[i].ToString().Split(new char[]{' '})[0].Equals(fontType)) { 
				popList.font = MemoryScript.GetInstance().International_Font[i];
			}
			
		}
		
		
	}


	/// <summary>  
	/// 根据场景，窗口，名称 获得size等相关参数
	/// </summary>  
	/// <param name="vlabel">Name Reset</param>  
	/// <param name="vscene">Scene</param>  
	/// <param name="vobject">Window in the scene</param>  
	/// <param name="vtextname">textname窗口中的名称</param>  
	public static void ReadSize(ref UILabel vlabel, string vscene, string vobject, string vtextname) {
		// Sets localScale to the object's Size plus the text's SizeOffSet, parsed like
		// ReadPostion: "2,2,1" with "0.5,0,0" gives (2.5,2,1).
		float X = 0;
		float Y = 0;
		float Z = 0;
		
		float addX = 0;
		float addY = 0;
		float addZ = 0;	
		
		string size =string.Format("/language/Scene[@Name='{0}']/Object[@Name='{1}']/Size", vscene, vobject,vtextname);
		string offpoint = string.Format("/language/Scene[@Name='{0}']/Object[@Name='{1}']/Text[@Name='{2}']/SizeOffSet", vscene, vobject,vtextname);
		XmlNodeList node_list =null;
		XmlNodeList node_list1 =null;
		
		ReadSceneObject(size,ref node_list);
		size = node_list[0].InnerText;

		ReadSceneObject(offpoint, ref node_list1);    
		offpoint = node_list1[0].InnerText;
		
		string[] sizes = size.Split(new char[]{','}); 
		string[] pointsSize = offpoint.Split(new char[]{','}); 

		X = float.Parse(sizes[0]);
		Y = float.Parse(sizes[1]);
		Z = float.Parse(sizes[2]);
		addX = float.Parse(pointsSize[0]);
		addY = float.Parse(pointsSize[1]);
		addZ =float.Parse(pointsSize[2]);

		vlabel.transform.localScale = new Vector3(X+addX,Y+addY,Z+addZ);
		
	}   


	/// <summary>  
	/// 根据场景，窗口，名称 获得size等相关参数
	/// </summary>  
	/// <param name="popList">Name Reset</param>  
	/// <param name="vscene">Scene</param>  
	/// <param name="vobject">Window in the scene</param>  
	/// <param name="vtextname">textname窗口中的名称</param>  
	public static void ReadSize(ref UIPopupList popList, string vscene, string vobject, string vtextname) {
		float X = 0;
		float Y = 0;
		float Z = 0;
		
		float addX = 0;
		float addY = 0;
		float addZ = 0;	
		
		string size =string.Format("/language/Scene[@Name='{0}']/Object[@Name='{1}']/Size", vscene, vobject,vtextname);
		string offpoint = string.Format("/language/Scene[@Name='{0}']/Object[@Name='{1}']/Text[@Name='{2}']/SizeOffSet", vscene, vobject,vtextname);
		XmlNodeList node_list =null;
		XmlNodeList node_list1 =null;
		
		ReadSceneObject(size,ref node_list);
		size = node_list[0].InnerText;
		
		ReadSceneObject(offpoint, ref node_list1);    
		offpoint = node_list1[0].InnerText;
		
		string[] sizes = size.Split(new char[]{','}); 
		string[] pointsSize = offpoint.Split(new char[]{','}); 
		
		X = float.Parse(sizes[0]);
		Y = float.Parse(sizes[1]);
		Z = float.Parse(sizes[2]);
		addX = float.Parse(pointsSize[0]);
		addY = float.Parse(pointsSize[1]);
		addZ =float.Parse(pointsSize[2]);


		
	}   

	/// <summary>  
	/// 根据场景，窗口，名称 设置显示相关的
	/// </summary>  
	/// <param name="vlabel">Name Reset</param>  
	/// <param name="vscene">Scene</param>  
	/// <param name="vobject">Window in the scene</param>  
	/// <param name="vtextname">textname窗口中的名称</param>  
	public static void ReadLineWidth(ref UILabel vlabel,string vscene,string vobject,string vtextname) {
		// lineWidth is the object's LineWidth plus the text's LineWidthOffSet, both integer text:
		// 300 and -20 give 280. Text such as "300.5" makes int.Parse throw.
		int LineWidth = 0;
		int LineWidthOffSet = 0;

		string linewidth = string.Format("/language/Scene[@Name='{0}']/Object[@Name='{1}']/LineWidth", vscene, vobject,vtextname);
		string offset =string.Format("/language/Scene[@Name='{0}']/Object[@Name='{1}']/Text[@Name='{2}']/LineWidthOffSet", vscene, vobject,vtextname);
		XmlNodeList node_list =null;
		XmlNodeList node_list1 =null;
		
		ReadSceneObject(linewidth,ref node_list);
		linewidth = node_list[0].InnerText;
		
		ReadSceneObject(offset,ref node_list1);
		offset = node_list1[0].InnerText;
		
		LineWidth = int.Parse(linewidth);
		LineWidthOffSet = int.Parse(offset);
		
		vlabel.lineWidth = LineWidth + LineWidthOffSet;
	}


	/// <summary>  
	/// 根据场景，窗口，名称 设置显示相关的
	/// </summary>  
	/// <param name="vlabel">Name Reset</param>  
	/// <param name="vscene">Scene</param>  
	/// <param name="vobject">Window in the scene</param>  
	/// <param name="vtextname">textname窗口中的名称</param>  
	public static void ReadLineCount(ref UILabel vlabel,string vscene,string vobject,string vtextnames) {
		// maxLineCount comes only from the text's own LineCount node; there is no object-level
		// value or offset.
		int LineCount = 0;
		
		string linecount = string.Format("/language/Scene[@Name='{0}']/Object[@Name='{1}']/Text[@Name='{2}']/LineCount", vscene, vobject,vtextnames);
		XmlNodeList node_list =null;
		
		ReadSceneObject(linecount,ref node_list);
		linecount = node_list[0].InnerText;

		LineCount = int.Parse(linecount);
		vlabel.maxLineCount = LineCount;
	}

	/// <summary>  
	/// 一次设置显示相关
	/// </summary>  
	/// <param name="vlabel">Name Reset</param>  
	/// <param name="vscene">Scene</param>  
	/// <param name="vobject">Window in the scene</param>  
	/// <param name="vtextname">textname窗口中的名称</param>  
	public static void ReadXMLData(ref UILabel vlabel, string vscene, string vobject, string vtextname, bool isReadData = true) {
		// Runs the readers in a fixed order. If one throws because its node is missing, the steps
		// before it stay applied and the later ones are skipped. With isReadData false the label
		// keeps its current text.
		if(isReadData)
		{
			ReadText(ref vlabel, vscene, vobject, vtextname);
		}
		ReadPostion(ref vlabel, vscene, vobject, vtextname);
		ReadFont(ref vlabel, vscene, vobject, vtextname);
		ReadSize(ref vlabel, vscene, vobject, vtextname);
		ReadLineWidth(ref vlabel, vscene, vobject, vtextname);
		ReadLineCount(ref vlabel, vscene, vobject, vtextname);
	}
	/// <summary>
	/// A popup list takes only its items and font; no position, size or line settings are read for
	/// it.
	/// </summary>
	public static void ReadXMLData(ref UIPopupList popList, string vscene, string vobject, string vtextname) {
		ReadText(ref popList, vscene, vobject, vtextname);
		ReadFont(ref popList, vscene, vobject, vtextname);
	}
	/// <summary>
	/// Same sequence as the overload above, with the position step also optional so a position set
	/// elsewhere is kept.
	/// </summary>
	public static void ReadXMLData(ref UILabel vlabel, string vscene, string vobject, string vtextname, bool isReadData, bool isReadPos) {
		if(isReadData)
		{
			ReadText(ref vlabel, vscene, vobject, vtextname);
		}
		if(isReadPos)
			ReadPostion(ref vlabel, vscene, vobject, vtextname);
		ReadFont(ref vlabel, vscene, vobject, vtextname);
		ReadSize(ref vlabel, vscene, vobject, vtextname);
		ReadLineWidth(ref vlabel, vscene, vobject, vtextname);
		ReadLineCount(ref vlabel, vscene, vobject, vtextname);
	}
	
	/**
	 * 
	 * This function is used to at client test 
	 * 
	 * 
	 **/
	public static void ReadXMLData4Test(ref UILabel vlabel, string vscene, string vobject, string vtextname, bool isReadData, UIFont vFont, bool isReadPos = true) {
		// Assigns vFont directly instead of looking up FontType, so no FontType node is needed.
		if(isReadData)
		{
			ReadText(ref vlabel, vscene, vobject, vtextname);
		}
		if(isReadPos)
			ReadPostion(ref vlabel, vscene, vobject, vtextname);
		vlabel.font = vFont;
		ReadSize(ref vlabel, vscene, vobject, vtextname);
		ReadLineWidth(ref vlabel, vscene, vobject, vtextname);
		ReadLineCount(ref vlabel, vscene, vobject, vtextname);
	}
	/**
	 * 
	 * This function is used to at client test 
	 * 
	 * 
	 **/
	public static void ReadXMLData4Test(ref UIPopupList popList, string vscene, string vobject, string vtextname, UIFont vFont) {
		// vFont is set first, so ReadFont still replaces it whenever FontType matches an
		// International_Font entry.
		popList.font = vFont;
		ReadText(ref popList, vscene, vobject, vtextname);
		ReadFont(ref popList, vscene, vobject, vtextname);
	}



	/// <summary>  
	/// 初始化xmlDocument  
	/// </summary>  
	public static void CreateDoc(string xmlfilePath)
	{   
		// Replaces the shared KXmlDocument with a new document and loads GetFilePath(xmlfilePath)
		// into it. Calling it again switches every widget reader to the new file. If loading
		// throws, the shared reference already points at the new, unloaded document.
		if(MemoryScript.GetInstance().KXmlDocument == null)
		{ 
			MemoryScript.GetInstance().KXmlDocument =new XmlDocument();  
		}
		else
		{			
			MemoryScript.GetInstance().KXmlDocument = null;  
			MemoryScript.GetInstance().KXmlDocument =new XmlDocument();  

		}
		MemoryScript.GetInstance().KXmlDocument.XmlResolver = null;
		try 
		{
			//加载  
			MemoryScript.GetInstance().KXmlDocument.Load(GetFilePath(xmlfilePath));  
		}
		catch (Exception ex)
		{
			throw ex;   
		}
		
		
	}  


	/// <summary>  
	/// Read XML File description  
	/// </summary>
	/// <param name="vstrPath">XML file Node Path</param>  
	/// <param name="vReturnlist">XmlNodeList that return</param>  
	public static void ReadSceneObject(string vstrPath, ref XmlNodeList vReturnlist)  
	{      
		// Queries the shared document without reloading it, so KXmlDocument must have been set by
		// CreateDoc. No match gives an empty list.
		XmlDocument doc = MemoryScript.GetInstance().KXmlDocument;    		

		vReturnlist =MemoryScript.GetInstance().KXmlDocument.SelectNodes(vstrPath); //选择节点  

	}

}
