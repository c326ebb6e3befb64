/*
 * Holds test handlers that each call one Plugins function with fixed arguments or hand-built XML,
 * then print the result or a success line through NGUIDebug.Log. Requests are strings with an
 * iTrainer root and a key element. The two string fields are reused across handlers, so each
 * handler overwrites them. Registering and updating the profile run in order, and the update runs
 * only after a successful register.
 */
using UnityEngine;
using System.Xml.Serialization;

public class InterfaceTestHandler : MonoBehaviour
{
    public GameObject testLabel;
    private string sendXMLStr = string.Empty;
    private string returnXMLStr = string.Empty;

	// Use this for initialization
	void Start ()
    {
	
	}

    void loginHandler()
    {
        // A success line is logged only when loginToApp returns true; a failure logs nothing.
        if (Plugins.loginToApp(5))
        {
            NGUIDebug.Log("Login Success!");
        }
    }

    void registerHandler()
    {
        sendXMLStr = "<iTrainer>" +
                     "<key>5</key>" +
                     "<email>user@example.com</email>" +
                     "<password>abcd</password>" +
                     "</iTrainer>";

        // registerUser reports success as 0. Only then is the profile update sent, with the same
        // key 5.
        if (Plugins.registerUser(sendXMLStr) == 0)
        {
            NGUIDebug.Log("Register Success!");
            sendXMLStr = " <iTrainer>" +
                         "<key>5</key>" +
                         "<userName>TestUser</userName>" +
                         "<age>99</age>" +
                         "<gender>0</gender>" +
                         "<height>200</height>" +
                         "<weight>80</weight>" +
                         "<bLeftHander>1</bLeftHander>" +
                         "<unit>0</unit>" +
                         "</iTrainer>";

            // updateUser returns a bool, unlike registerUser.
            if(Plugins.updateUser(sendXMLStr))
            {
                NGUIDebug.Log("Set user info[Update] Success!");
            }
        }
    }

    void getAllClubWithLocUserHandler()
    {
        returnXMLStr = Plugins.getAllClubsWithLocUser();
        NGUIDebug.Log("Current User has club is:");
        NGUIDebug.Log(returnXMLStr);
    }

    void getAllClubWithClubSetHandler()
    {
        returnXMLStr = string.Empty;
        // Asks for the clubs of clubset key 0; the returned XML is logged as is.
        returnXMLStr = Plugins.getAllClubsWithClubsetKey(0);
        NGUIDebug.Log("Current Club set has club is:");
        NGUIDebug.Log(returnXMLStr);
    }

    void deleteClubHandler()
    {
        if(Plugins.deleteClubByKey(2))
        {
            NGUIDebug.Log("Delete club 2 success!");
        }
    }

    void getAllDateContainSwingRecordHandler()
    {
        returnXMLStr = string.Empty;
        returnXMLStr = Plugins.getAllDateContainSwingRecord(0);
        NGUIDebug.Log("All Date with swing data is:");
        NGUIDebug.Log(returnXMLStr);
    }

    void getAllSwingRecordByDayHandler()
    {
        returnXMLStr = string.Empty;
        // Passes the day as a yyyy-MM-dd string followed by two integer arguments, both 0.
        returnXMLStr = Plugins.getAllSwingRecordByDay("2001-01-01",0,0);
        NGUIDebug.Log("All swing record by target day is :");
        NGUIDebug.Log(returnXMLStr);
    }

    void getAllSwingLinesWithKeyHandler()
    {
        returnXMLStr = string.Empty;
        returnXMLStr = Plugins.getAllSwingLinesWithKey(1);
        NGUIDebug.Log("All swing lines data with key 1:");
        NGUIDebug.Log(returnXMLStr);
    }

    void cancelBTActionHandler()
    {
        // Calls clearState(false) on the MemoryScript singleton.
        MemoryScript.GetInstance().clearState(false);
    }

    void ChooseClubHandler()
    {
        if (Plugins.chooseClubByKey(2))
        {
            NGUIDebug.Log("Choose club success!");
        }
    }

    void CalibrateHandler()
    {
        Plugins.bearingAction();
    }

    void AddressHandler()
    {
        Plugins.addressAction();
    }

    void SwingHandler()
    {
        // Requests the "Swing_Now" scene load before swingAction is called.
        MemoryScript.GetInstance().LoadLevel("Swing_Now", false, true);
        Plugins.swingAction();
    }

    void UpdateClubHandler()
    {
        returnXMLStr = string.Empty;

        // Here returnXMLStr carries the outgoing club request for key 3, not a reply.
        returnXMLStr =  "<iTrainer>" +
                        "<key>3</key>" +
                        "<name>TestClub</name>" +
                        "<clubID>TC</clubID>" +
                        "<clubsetKey>0</clubsetKey>" +
                        "<length>99</length>" +
                        "<scale>2.0</scale>" +
                        "<scaleCHS>1.1</scaleCHS>" +
                        "<kick>0</kick>" +
                        "<torqueAngle>1.0</torqueAngle>" +
                        "<headmass>200</headmass>" +
                        "<shaftLength>3.0</shaftLength>" +
                        "<lieAngle>3.2</lieAngle>" +
                        "<loftAngle>9.3</loftAngle>" +
                        "</iTrainer>";

        // A success line is logged only when updateClub returns true.
        if (Plugins.updateClub(returnXMLStr))
        {
            NGUIDebug.Log("Update Club success!");
        }
    }
}
