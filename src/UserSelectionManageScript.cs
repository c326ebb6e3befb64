/*
 * Lets the player browse stored users one at a time and log in as one of them. Start loads every
 * user from the native plugin's XML into userInfoList and places curUserIndex on the user whose
 * key matches the logged-in one. UpdateView then draws that user, the names of the neighbours on
 * each side and the portrait fetched from the Android activity. The next and previous handlers
 * move the index and redraw. OnSelectUser logs in through Plugins, copies the chosen user's
 * profile into MemoryScript, saves the email and password to PlayerPrefs and loads the Main scene.
 * The handlers that change scene share a lock in MemoryScript: they return while it is LOCK, set
 * it before loading, and Start sets it back to UNLOCK.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Xml;
using Users;
using System.IO;


public class UserSelectionManageScript : MonoBehaviour
{

    /// <summary>
    /// Root whose sprites and image buttons Start converts to the current language's atlas.
    /// </summary>
    public GameObject targetPanel = null;
    /// <summary>
    /// nextUser needs a TextNext child and previousUser a TextPrevious child, each with a UILabel;
    /// UpdateView shows or hides both buttons.
    /// </summary>
    public GameObject nextUser;
    public GameObject previousUser;
    /// <summary>
    /// Needs children named UserName, AgeValue, HeightValue and UserImage, which UpdateView looks
    /// up by name on every redraw.
    /// </summary>
    public GameObject currentUser;
    /// <summary>
    /// Hidden by InitBackButton when this screen is entered in the DELETEUSER_TO_SELECTION state.
    /// </summary>
    public GameObject backButton;
    public GameObject LoadPanel;
    /// <summary>
    /// Built by LoadAllUsersInformation in the order of the user elements the plugin returns;
    /// curUserIndex indexes into it.
    /// </summary>
    private List<UserInfo> userInfoList;//insert information here

    /// <summary>
    /// Set by LoadAllUsersInformation to the logged-in user's position, then moved one step at a
    /// time by OnNextUser and OnPreviousUser.
    /// </summary>
    private int curUserIndex = 0;//current index
    //Label View
    public UILabel label_textNext;
    public UILabel label_textPrevious;
    public UILabel label_ageLabel;
    public UILabel label_heightLabel;
    public UIFont JPTestFont;
    //user with image
    public UITexture userDefaultUITexture;

    //Process UI Size by Camera Size
    public UIRoot cameraRoot;

    /// <summary>
    /// The texture the UITexture had at Start, put back whenever a user has no portrait data.
    /// </summary>
    private Texture userDefaultImageTexture;
    /// <summary>
    /// The one portrait texture this script creates and owns; it is destroyed before a replacement
    /// is made and again in OnDestroy, so browsing does not pile up textures.
    /// </summary>
    private Texture2D userPortraitTexture;
    //change two buttons
    private bool bButtonShow = true;

    void Awake()
    {
      
    }

    // Use this for initialization
    void Start()
    {
        //Test Multi Language
        Dictionary<string, string> curGameobjectsMult = new Dictionary<string, string>();
        //Add Atlases Resource Folder Path
        curGameobjectsMult.Add("en", "Atlas/UserSelection/UserSelection_Atlas");
        curGameobjectsMult.Add("ja", "Japan_Atlas/UserSelection/UserSelection_Atlas_Japan");
        curGameobjectsMult.Add("de", "German_Atlas/UserSelection/UserSelection_Atlas_German");
        MemoryScript.GetInstance().LoadResource4Language(curGameobjectsMult);
        // The language's atlas object is loaded on the line above before this walk over the panel.
        MemoryScript.GetInstance().updateToInternational(targetPanel, curGameobjectsMult, "UserSelection_Atlas");

        //Default user Icon
        userDefaultImageTexture = userDefaultUITexture.material.mainTexture;

        //Set Label UI
        InitUILabel();
        // InitBackButton must run before any tap, because OnNewUser reads the bButtonShow flag it
        // sets.
        InitBackButton();

        // Users are loaded before UpdateView, which reads both userInfoList and curUserIndex.
        LoadAllUsersInformation();

        UpdateView();

        //reset GlobalSceen
        MemoryScript.GetInstance().SetCurSceenState(MemoryScript.CurSceenState.UNLOCK);

    }

    // Update is called once per frame
    void Update()
    {

    }

    /// <summary>
    /// Textures made with new Texture2D are not freed along with the scene object, so the last
    /// portrait is destroyed here.
    /// </summary>
    void OnDestroy()
    {
        if (null != userPortraitTexture)
        {
            Destroy(userPortraitTexture);
            userPortraitTexture = null;
        }
    }

    /// <summary>
    /// Moves forward one user and redraws; UpdateView hides the next button when the last user is
    /// shown.
    /// </summary>
    public void OnNextUser()
    {
        NGUIDebug.Log("[func]:OnNextUser UserNumber:" + UserNumber, Color.white);
        CurrentUserIndex++;
        if (CurrentUserIndex > UserNumber)
        {
            CurrentUserIndex = UserNumber;
        }
        UpdateView();
    }

    /// <summary>
    /// Any index below 1 after the decrement is reset to 0, so stepping back from 0 gives -1 and
    /// then 0 again.
    /// </summary>
    public void OnPreviousUser()
    {
        NGUIDebug.Log("[func]:OnPreviousUser UserNumber:" + UserNumber, Color.white);
        CurrentUserIndex--;
        if (CurrentUserIndex < 1)
        {
            CurrentUserIndex = 0;
        }
        UpdateView();
    }

    /// <summary>
    /// Loads UserLogin with SELECT_TO_REGISTER, or with DELETEUSER_TO_SELECTION when InitBackButton
    /// cleared bButtonShow; the lock is checked and taken first.
    /// </summary>
    public void OnNewUser()
    {
        if (MemoryScript.GetInstance().GetCurSceenState() == MemoryScript.CurSceenState.LOCK)
        {
            return;
        }
        MemoryScript.GetInstance().SetCurSceenState(MemoryScript.CurSceenState.LOCK);
        MemoryScript.GetInstance().SetLoadPanel(LoadPanel);
        if (bButtonShow)
        {
            MemoryScript.GetInstance().SetSceenState(MemoryScript.SceenState.SELECT_TO_REGISTER);
        }
        else
        {
            MemoryScript.GetInstance().SetSceenState(MemoryScript.SceenState.DELETEUSER_TO_SELECTION);
        }
        MemoryScript.GetInstance().LoadLevel("UserLogin", true, true);
    }

    /// <summary>
    /// Uses the same lock pattern as OnNewUser, then returns to the previous level.
    /// </summary>
    public void OnBack()
    {
        if (MemoryScript.GetInstance().GetCurSceenState() == MemoryScript.CurSceenState.LOCK)
        {
            return;
        }
        MemoryScript.GetInstance().SetCurSceenState(MemoryScript.CurSceenState.LOCK);
        MemoryScript.GetInstance().SetLoadPanel(LoadPanel);
        MemoryScript.GetInstance().LoadPreviousLevel(true);
        NGUIDebug.Log("This is Back Click!", Color.white);
    }

    public void OnSelectUser()
    {
        if (MemoryScript.GetInstance().GetCurSceenState() == MemoryScript.CurSceenState.LOCK)
        {
            return;
        }
        // An index outside the list ends the call before the lock is taken, so the screen stays
        // usable.
        if (CurrentUserIndex < 0 || CurrentUserIndex >= UserNumber)
        {
            return;
        }
        MemoryScript.GetInstance().SetCurSceenState(MemoryScript.CurSceenState.LOCK);
        MemoryScript.GetInstance().SetLoadPanel(LoadPanel);
        string curUserInfo = string.Empty;
        string curUsersInfo = string.Empty;

        // The chosen user is taken from the list before any plugin call; its Key is the value
        // loginToApp receives.
        UserInfo curUserInfoObject = userInfoList[CurrentUserIndex];

        NGUIDebug.Log("Current Select user index is:" + CurrentUserIndex, Color.white);
        curUsersInfo = Plugins.getAllLocUsers();
        NGUIDebug.Log("Current Select user info:" + curUserInfoObject.UserName, Color.white);
        NGUIDebug.Log("Current Select user info:" + curUserInfoObject.Key, Color.white);
        NGUIDebug.Log("Out put Current all UserInfo:" + curUsersInfo, Color.white);
        //GetUser's ID
        try
        {
            XmlDocument curXmlDoc = new XmlDocument();
            // Loading the list throws XmlException on malformed text, which reaches the first
            // catch before any login happens.
            curXmlDoc.LoadXml(curUsersInfo);

            List<string> curKeys = new List<string>();
            // Collects the key of every /iTrainer/user element in document order.
            curKeys = XMLTool.ReadXmlNode2(curUsersInfo, "/iTrainer/user/key");

            int userIndex = 0;
            for (int i = 0; i < userInfoList.Count; i++)
            {
                if (curKeys[i] == curUserInfoObject.Key) 
                {
                    userIndex = int.Parse(curKeys[i]);
                    break;
                }
            }

            // Logs in with the selected key parsed as an integer; a non-numeric key throws and
            // lands in the general catch.
            Plugins.loginToApp(int.Parse( curUserInfoObject.Key));
            //User's data
            curUserInfo = Plugins.getCurrUserInfo();

            // The fields come from the current user's XML after login; if ReadXmlNode3 gives null
            // for a missing element, the InnerText access below throws into the general catch.
            XmlNode email = XMLTool.ReadXmlNode3(curUserInfo, "/iTrainer/email");
            XmlNode userName = XMLTool.ReadXmlNode3(curUserInfo, "/iTrainer/userName");
            XmlNode passWord = XMLTool.ReadXmlNode3(curUserInfo, "/iTrainer/password");
            XmlNode age = XMLTool.ReadXmlNode3(curUserInfo, "/iTrainer/age");
            XmlNode height = XMLTool.ReadXmlNode3(curUserInfo, "/iTrainer/height");
            XmlNode bHand = XMLTool.ReadXmlNode3(curUserInfo, "/iTrainer/bLeftHander");
            XmlNode gender = XMLTool.ReadXmlNode3(curUserInfo, "/iTrainer/gender");
            XmlNode weight = XMLTool.ReadXmlNode3(curUserInfo, "/iTrainer/weight");
            XmlNode unit = XMLTool.ReadXmlNode3(curUserInfo, "/iTrainer/unit");
            XmlNode key = XMLTool.ReadXmlNode3(curUserInfo, "/iTrainer/key");

            NGUIDebug.Log("user name:" + userName.InnerText, Color.white);

            // The stored flags are turned into words by BoolChangeToString before saving.
            string userHand = BoolChangeToString("Hand", bHand.InnerText);
            string userGender = BoolChangeToString("Gender", gender.InnerText);
            string userUnit = BoolChangeToString("Unit", unit.InnerText);


            // Height and weight keep only the text before the first '.', so "170.5" is saved as
            // "170"; the node text is overwritten in place.
            string[] heightArray = height.InnerText.Split('.');
            height.InnerText = heightArray[0];
            heightArray = null;
            heightArray = weight.InnerText.Split('.');
            weight.InnerText = heightArray[0];

            // Copies the profile into MemoryScript, where UserManagementScript.Start reads the
            // name, age, height and hand back.
            MemoryScript.GetInstance().SaveGlobalUserName(userName.InnerText);
            MemoryScript.GetInstance().M_SaveUserAge(age.InnerText);
            MemoryScript.GetInstance().M_SaveUserHeight(height.InnerText);
            MemoryScript.GetInstance().M_SaveUserHand(userHand);
            MemoryScript.GetInstance().M_SaveUserGender(userGender);
            MemoryScript.GetInstance().M_SaveUserWeight(weight.InnerText);
            MemoryScript.GetInstance().M_SaveUserUnit(userUnit);
            MemoryScript.GetInstance().SaveGlobalKey(key.InnerText);
            // The current set key is cleared for the newly chosen user.
            MemoryScript.GetInstance().M_SaveUserCurSetKey(string.Empty);
            // SaveAutoData runs before Main loads; any non-XML exception it raises is caught
            // below, which unlocks the screen instead of loading Main.
            SaveAutoData(email.InnerText, passWord.InnerText);
            MemoryScript.GetInstance().LoadLevel("Main", true, true);
        }
        catch (XmlException xmlException)
        {
            // Either failure only logs the message and releases the lock, so the user can select
            // again; no scene is loaded.
            NGUIDebug.Log(xmlException.Message);
            MemoryScript.GetInstance().SetCurSceenState(MemoryScript.CurSceenState.UNLOCK);
        }
        catch (System.Exception exception)
        {
            NGUIDebug.Log(exception.Message);
            MemoryScript.GetInstance().SetCurSceenState(MemoryScript.CurSceenState.UNLOCK);
        }
    }

    /// <summary>
    /// Cuts without an ellipsis: "ABCDEFGHIJ" with maxLength 8 gives "ABCDEFGH", and text at or
    /// under the limit is returned unchanged.
    /// </summary>
    private string StringOfMaxLength(string content, int maxLength)
    {
        int length = content.Length;
        if (length > maxLength)
        {
            return content.Substring(0, maxLength);
        }
        return content;
    }

    /// <summary>
    /// Copies the string's UTF-16 code units byte for byte in the machine's byte order, two bytes
    /// per char, so "ab" gives 4 bytes.
    /// </summary>
    static byte[] GetBytes(string str)
    {
        byte[] bytes = new byte[str.Length * sizeof(char)];
        System.Buffer.BlockCopy(str.ToCharArray(), 0, bytes, 0, bytes.Length);
        return bytes;
    }

    //update Views
    private void UpdateView()
    {
        // With no users the view keeps whatever the scene already shows, and no list index is
        // read.
        if (0 == UserNumber)//No User
        {
            return;
        }
        // setUnitLabel runs on HeightValue before its text is read below, because the height
        // number is placed in front of that label's existing text.
        MemoryScript.GetInstance().setUnitLabel(currentUser.transform.FindChild("HeightValue").gameObject, MemoryScript.UnitsType.UNIT_LENGTH, 0);
        //current
        UserInfo curUser = userInfoList[CurrentUserIndex];
        UILabel curUserName = currentUser.transform.FindChild("UserName").gameObject.GetComponent<UILabel>();
        UILabel curUserAge = currentUser.transform.FindChild("AgeValue").gameObject.GetComponent<UILabel>();
        UILabel curUserHeight = currentUser.transform.FindChild("HeightValue").gameObject.GetComponent<UILabel>();
        GameObject curImageObject = currentUser.transform.FindChild("UserImage").gameObject;

        curUserName.text = StringOfMaxLength(curUser.UserName, 18);
        // The age is followed by a comma, so 30 shows as "30,".
        curUserAge.text = string.Format("{0},", curUser.Age);
        // N0 rounds the converted height to a whole number with group separators, so 170.4 shows
        // as "170" ahead of the label's current text.
        curUserHeight.text = string.Format("{0:N0}{1}", MemoryScript.GetInstance().getValueToLocUnit(curUser.Height, MemoryScript.UnitsType.UNIT_LENGTH, true), curUserHeight.text);

        // With one user both arrows are hidden. From two users up, the first user hides previous,
        // the last hides next, and a middle index shows both; with 3 users at index 1, both arrows
        // are visible.
        if (1 == UserNumber)
        {
            nextUser.SetActiveRecursively(false);
            previousUser.SetActiveRecursively(false);
        }
        if (UserNumber >= 2)
        {
            if (0 == CurrentUserIndex)
            {
                previousUser.SetActiveRecursively(false);
                nextUser.SetActiveRecursively(true);
            }
            else if (UserNumber - 1 == CurrentUserIndex)
            {
                previousUser.SetActiveRecursively(true);
                nextUser.SetActiveRecursively(false);
            }
            else
            {
                previousUser.SetActiveRecursively(true);
                nextUser.SetActiveRecursively(true);
            }
        }

        //next
        string curLanguage = PlayerPrefs.GetString("language");
        // Neighbour names are cut to 8 characters when the language is "en", and to 5 for any
        // other language.
        if (CurrentUserIndex + 1 < UserNumber)
        {
            UserInfo nextUserInfo = userInfoList[CurrentUserIndex + 1];
            UILabel nextUserName = this.nextUser.transform.FindChild("TextNext").gameObject.GetComponent<UILabel>();
            if ("en".Equals(curLanguage))
            {
                nextUserName.text = StringOfMaxLength(nextUserInfo.UserName, 8);
            }
            else
            {
                nextUserName.text = StringOfMaxLength(nextUserInfo.UserName, 5);
 
            }
        }
        //previous
        if (CurrentUserIndex - 1 >= 0)
        {
            UserInfo previousUserInfo = userInfoList[CurrentUserIndex - 1];
            UILabel previousUserName = previousUser.transform.FindChild("TextPrevious").gameObject.GetComponent<UILabel>();
            if ("en".Equals(curLanguage))
            {
                previousUserName.text = StringOfMaxLength(previousUserInfo.UserName, 8);
            }
            else
            {
                previousUserName.text = StringOfMaxLength(previousUserInfo.UserName, 5);
            }
        }

        // A portrait is fetched only when UserImage is set and is not the literal text "(null)";
        // otherwise the image object is hidden.
        if (null != curUser.UserImage && (!curUser.UserImage.Equals("(null)")))
        {
            //TextureFromNative
            curImageObject.SetActiveRecursively(true);
            // Destroying the previous portrait first keeps at most one live portrait texture.
            if (null != userPortraitTexture)
            {
                Destroy(userPortraitTexture);
            }
            Texture2D tmpCameraPhoto = new Texture2D(306, 306, TextureFormat.RGB24, false, false);
            userPortraitTexture = tmpCameraPhoto;
            byte[] getByte = null;

            // The Android activity is asked for this user's portrait by key, parsed as an int, and
            // returns it as Base64 text.
            AndroidJavaClass ajc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
            AndroidJavaObject jo = ajc.GetStatic<AndroidJavaObject>("currentActivity");

            string data = jo.Call<string>("getTargetUserPortrait", int.Parse(curUser.Key));

            // Without data the default texture is restored and the new texture is destroyed, so
            // userPortraitTexture goes back to null.
            if (data == null || data.Equals(string.Empty))
            {
                ((UITexture)(curImageObject.transform.GetComponent<UITexture>())).mainTexture = userDefaultImageTexture;
                print("None portrait found!!");
                Destroy(tmpCameraPhoto);
                userPortraitTexture = null;
                return;
            }

            getByte = System.Convert.FromBase64String(data);
            print("Found portrait , after convert!!");

            // LoadImage resizes the 306 by 306 texture to the decoded image before it is shown.
            tmpCameraPhoto.LoadImage(getByte);
            ((UITexture)(curImageObject.transform.GetComponent<UITexture>())).mainTexture = tmpCameraPhoto;
        }
        else
        {
            //make userImage to invisible
            curImageObject.SetActiveRecursively(false);
        }
    }

    //Load All User Information
    private void LoadAllUsersInformation()
    {
        //Read All Users from Native
        string curUsersInfo = Plugins.getAllLocUsers();

        // A new list and a zero index are set before parsing, so after any failure the list holds
        // the users read so far and UserNumber can still be read.
        userInfoList = new List<UserInfo>();
        curUserIndex = 0;
        try
        {
            XmlDocument curXmlDoc = new XmlDocument();
            string curUserKey = string.Empty;
            // The logged-in user's key is read first; if this XML fails, the catch runs before any
            // user is added.
            string curUserInfo = Plugins.getCurrUserInfo();
            curXmlDoc.LoadXml(curUserInfo);
            curUserKey = curXmlDoc.GetElementsByTagName("key")[0].InnerText;

            // The same XmlDocument is reused for the full list, replacing the current user's
            // document.
            curXmlDoc.LoadXml(curUsersInfo);
            XmlNodeList curUsers = curXmlDoc.GetElementsByTagName("user");
            int indexFlag = 0;
            foreach (XmlNode item in curUsers)
            {
                XmlElement curUser = item as XmlElement;
                // Only the first matching child of each field is read; int.Parse and float.Parse
                // throw on bad text, which stops the loop and keeps only the users already added.
                string  curKey    = curUser.GetElementsByTagName("key")[0].InnerText;
                string  curName   = curUser.GetElementsByTagName("userName")[0].InnerText;
                int     curAge    = int.Parse(curUser.GetElementsByTagName("age")[0].InnerText);
                float   curHeight = float.Parse(curUser.GetElementsByTagName("height")[0].InnerText);
                string  curImages = curUser.GetElementsByTagName("userImg")[0].InnerText;
                UserInfo curUserInfoObject = new UserInfo
                {
                    Age = curAge,
                    Key = curKey,
                    UserName = curName,
                    Height = curHeight,
                    UserImage = curImages
                };
                userInfoList.Add(curUserInfoObject);

                // The index follows the list position of the user whose key matches the logged-in
                // one; with duplicate keys the last match wins, and with no match it stays 0.
                if (curUserKey.Equals(curKey))
                {
                    curUserIndex = indexFlag;
                }
                indexFlag++;
            }
        }
        catch (XmlException xmlException)
        {
            NGUIDebug.Log(xmlException.Message);
        }
        catch (System.Exception exception)
        {
            NGUIDebug.Log(exception.Message);
        }
    }

    /// <summary>
    /// The setter stores the value as given, with no range check.
    /// </summary>
    public int CurrentUserIndex
    {
        get
        {
            return curUserIndex;
        }
        set
        {
            curUserIndex = value;
        }
    }

    /// <summary>
    /// Count of userInfoList, which stays null until LoadAllUsersInformation runs, so reading this
    /// before Start throws.
    /// </summary>
    public int UserNumber
    {
        get
        {
            return userInfoList.Count;
        }
    }

    /// <summary>
    /// Only the exact text "0" maps to the first word (Right, Male, Metric); any other value, "1"
    /// or empty included, maps to the second. An unknown flag returns string.Empty.
    /// </summary>
    public string BoolChangeToString(string vflage, string bstrData)
    {
        string strRetun = string.Empty;
        switch (vflage)
        {
            case "Hand":
                {
                    strRetun = bstrData == "0" ? "Right" : "Left";
                }
                break;
            case "Gender":
                {
                    strRetun = bstrData == "0" ? "Male" : "Female";
                }
                break;
            case "Unit":
                {
                    strRetun = bstrData == "0" ? "Metric" : "US";
                }
                break;
            default:
                break;
        }

        return strRetun;
    }

    /// <summary>
    /// Only the DELETEUSER_TO_SELECTION state changes anything; in every other state the back
    /// button and bButtonShow stay as they were.
    /// </summary>
    public void InitBackButton()
    {
        if (MemoryScript.SceenState.DELETEUSER_TO_SELECTION == MemoryScript.GetInstance().GetSceenState())
        {
            backButton.SetActiveRecursively(false);
            bButtonShow = false;
        }
    }

    //Save Auto Data
    public void SaveAutoData(string strEmail, string strPassword)
    {
        NGUIDebug.Log("func[SaveAutoData] strEmail:" + strEmail, Color.white);
        NGUIDebug.Log("func[SaveAutoData] strPassword received", Color.white);

        // An empty email or password skips saving altogether.
        if (string.Empty == strEmail || string.Empty == strPassword)
        {
            return;
        }

        try
        {
            string curUsersInfo = Plugins.getAllLocUsers();

            XmlDocument curXmlDoc = new XmlDocument();
            curXmlDoc.LoadXml(curUsersInfo);
            XmlNodeList curUsers = curXmlDoc.GetElementsByTagName("user");
            // The PlayerPrefs keys end with the current number of users, so with 3 users the
            // values go to UserEmail_3 and UserPassword_3, overwriting any earlier pair under
            // those keys.
            int userCounts = curUsers.Count;
            PlayerPrefs.SetString("UserEmail_" + userCounts, strEmail);
            PlayerPrefs.SetString("UserPassword_" + userCounts, strPassword);
            PlayerPrefs.Save();
            NGUIDebug.Log("save success!!!");
        }
        catch (XmlException xmlException)
        {
            // Only XmlException is caught here, so other exceptions reach the caller.
            NGUIDebug.Log(xmlException.Message);
        }
    }

    //InitUILabel
    public void InitUILabel()
    {
        // Fills the next, previous, age and height captions from XMLTool's UserSelection section;
        // Start calls this before the user values are drawn.
        XMLTool.ReadXMLData(ref label_textNext, "UserSelection", "TextNext", "label_TextNext", true);
        XMLTool.ReadXMLData(ref label_textPrevious, "UserSelection", "TextPrevious", "label_TextPrevious", true);
        XMLTool.ReadXMLData(ref label_ageLabel, "UserSelection", "AgeLabel", "label_AgeLabel", true);
        XMLTool.ReadXMLData(ref label_heightLabel, "UserSelection", "HeightLabel", "label_HeightLabel", true);
    }

    /// <summary>
    /// Sets each of the four captions piece by piece from the UserSelection section: text, then
    /// JPTestFont, then position, size, line width and line count.
    /// </summary>
    public void testFunction()
    {
        //read Data
        XMLTool.ReadText(ref label_textNext, "UserSelection", "TextNext", "label_TextNext");
        label_textNext.font = JPTestFont;
        XMLTool.ReadPostion(ref label_textNext, "UserSelection", "TextNext", "label_TextNext");
        XMLTool.ReadSize(ref label_textNext, "UserSelection", "TextNext", "label_TextNext");
        XMLTool.ReadLineWidth(ref label_textNext, "UserSelection", "TextNext", "label_TextNext");
        XMLTool.ReadLineCount(ref label_textNext, "UserSelection", "TextNext", "label_TextNext");

        XMLTool.ReadText(ref label_textPrevious, "UserSelection", "TextPrevious", "label_TextPrevious");
        label_textPrevious.font = JPTestFont;
        XMLTool.ReadPostion(ref label_textPrevious, "UserSelection", "TextPrevious", "label_TextPrevious");
        XMLTool.ReadSize(ref label_textPrevious, "UserSelection", "TextPrevious", "label_TextPrevious");
        XMLTool.ReadLineWidth(ref label_textPrevious, "UserSelection", "TextPrevious", "label_TextPrevious");
        XMLTool.ReadLineCount(ref label_textPrevious, "UserSelection", "TextPrevious", "label_TextPrevious");

        XMLTool.ReadText(ref label_ageLabel, "UserSelection", "AgeLabel", "label_AgeLabel");
        label_ageLabel.font = JPTestFont;
        XMLTool.ReadPostion(ref label_ageLabel, "UserSelection", "AgeLabel", "label_AgeLabel");
        XMLTool.ReadSize(ref label_ageLabel, "UserSelection", "AgeLabel", "label_AgeLabel");
        XMLTool.ReadLineWidth(ref label_ageLabel, "UserSelection", "AgeLabel", "label_AgeLabel");
        XMLTool.ReadLineCount(ref label_ageLabel, "UserSelection", "AgeLabel", "label_AgeLabel");


        XMLTool.ReadText(ref label_heightLabel, "UserSelection", "HeightLabel", "label_HeightLabel");
        label_heightLabel.font = JPTestFont;
        XMLTool.ReadPostion(ref label_heightLabel, "UserSelection", "HeightLabel", "label_HeightLabel");
        XMLTool.ReadSize(ref label_heightLabel, "UserSelection", "HeightLabel", "label_HeightLabel");
        XMLTool.ReadLineWidth(ref label_heightLabel, "UserSelection", "HeightLabel", "label_HeightLabel");
        XMLTool.ReadLineCount(ref label_heightLabel, "UserSelection", "HeightLabel", "label_HeightLabel");
    }
}
