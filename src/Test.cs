/*
 * Builds an iTrainer XML string with four club entries, then logs the clubs element's length
 * attribute and each club's key through XMLTool.
 */
using UnityEngine;
using System.Collections;

public class test : MonoBehaviour
{

	// Use this for initialization
	void Start ()
	{
		//xml文档定义
			string xmlDoc="<iTrainer>"
							+"<clubs length='4'>"
							+"<club>"
							+"<key>1</key>"
							+"<name>club1</name>"
							+"<clubid>d1</clubid>"
							+"<clubsetkey>wood d1</clubsetkey>"
							+"<length>100</length>"
							+"<scale>20.0</scale>"
							+"<scaleCHS>zx</scaleCHS>"
							+"<kick>1</kick>"
							+"<torqueAngle>22</torqueAngle>"
							+"<headmass>xcssz</headmass>"
							+"<shaftLength>8ijss</shaftLength>"
							+"<lieAngle>zns</lieAngle>"
							+"<loftAngle>ws</loftAngle>"
							+"</club>"
							
							+"<club>"
							+"<key>2</key>"
							+"<name>club1</name>"
							+"<clubid>d1</clubid>"
							+"<clubsetkey>wood d1</clubsetkey>"
							+"<length>100</length>"
							+"<scale>20.0</scale>"
							+"<scaleCHS>zx</scaleCHS>"
							+"<kick>1</kick>"
							+"<torqueAngle>22</torqueAngle>"
							+"<headmass>xcssz</headmass>"
							+"<shaftLength>8ijss</shaftLength>"
							+"<lieAngle>zns</lieAngle>"
							+"<loftAngle>ws</loftAngle>"
							+"</club>"
							
							+"<club>"
							+"<key>3</key>"
							+"<name>club1</name>"
							+"<clubid>d1</clubid>"
							+"<clubsetkey>wood d1</clubsetkey>"
							+"<length>100</length>"
							+"<scale>20.0</scale>"
							+"<scaleCHS>zx</scaleCHS>"
							+"<kick>1</kick>"
							+"<torqueAngle>22</torqueAngle>"
							+"<headmass>xcssz</headmass>"
							+"<shaftLength>8ijss</shaftLength>"
							+"<lieAngle>zns</lieAngle>"
							+"<loftAngle>ws</loftAngle>"
							+"</club>"
							
							+"<club>"
							+"<key>4</key>"
							+"<name>club1</name>"
							+"<clubid>d1</clubid>="
							+"<clubsetkey>wood d1</clubsetkey>"
							+"<length>100</length>"
							+"<scale>20.0</scale>"
							+"<scaleCHS>zx</scaleCHS>"
							+"<kick>1</kick>"
							+"<torqueAngle>22</torqueAngle>"
							+"<headmass>xcssz</headmass>"
							+"<shaftLength>8ijss</shaftLength>"
							+"<lieAngle>zns</lieAngle>"
							+"<loftAngle>ws</loftAngle>"
							+"</club>"
							
							+"</clubs>"

							+"</iTrainer>";

		// The clubs element in the string carries length='4', so this reads that attribute text
		// from the /iTrainer/clubs path.
		NGUIDebug.Log("length:"+XMLTool.ReadAttributeText(xmlDoc,"/iTrainer/clubs","length"),Color.white);
		
		// The path matches the key child of all four club elements, so the list should hold 1, 2,
		// 3 and 4 in document order.
		System.Collections.ArrayList al=XMLTool.ReadXmlNode(xmlDoc,"/iTrainer/clubs/club/key");
		// foreach casts each ArrayList element to string, so an element of another type throws
		// InvalidCastException here.
		foreach(string v in al)
		{
			// Concatenating with string.Empty turns a null entry into an empty string before
			// logging.
			NGUIDebug.Log((v+string.Empty));
		}
		
		return;

	}
}
