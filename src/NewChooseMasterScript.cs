using System;
using System.Collections;
using System.Collections.Generic;
using System.Xml;
using UnityEngine;

/// <summary>
///  ======>>
/// 20140107, Rework for iTrainer new MasterSelect design,
///  This class will loop display all the Master in pBlackBackGround.transform form system.
///  Data in the "XML" table which read from default data.
/// </summary>

public class NewChooseMasterScript : MonoBehaviour
{
        public GameObject targetPanel;                                  // used to control the whole panel where we could control tween animation.
        public GameObject tweenerTargectObject;                         // used to control the transform of slideMenu panel.
        public GameObject MemuObject;                                   // touching an object to pop up the menu.(now it's in transform transform)   
        public GameObject TempMasterModel;                              //Master prefab in here
        public GameObject HangMasterObject;                             //test for ->Hang copies of blackboards
        public float cellWeight;
        public TextMesh TextTotalMaster;

        public TextMesh TextCurMaster; //panel cur 
        public GameObject LeftButton;
        public GameObject RightButton;
        public GameObject masterButton;
        public GameObject userBestButton;
        public GameObject leftBlackBoard;
        public GameObject leftMasterButton;

        public UITexture userDefaultUITexture;

        private Color mForceColor = new Color(0f,204f / 255f,204f / 255f);
        private Color mLostForceColor = Color.white;

        public int THValue = 5;                                  // Min value to count as high;    
        private bool isMenuOpen = false;                         // mark if the menu was opened.
        private GameObject mPreObject = null;                    // used to stored the chosen Master object.
        private UnityEngine.Vector3 ObjectPosition = UnityEngine.Vector3.zero;
        private int mSetCount = 0;                               // just for test> 
        private UILabel mTextMeshCur;        
        private UILabel mTextMeshTotal;
        private string CurTextChange = string.Empty;             // record the current user num            
        private int CurTotalMasters = 0;                         // all the Masters                  
        private bool bCurTextMeshIsChange = false;               // recode if the text of CurText is changed to control the target page panel refresh.
        public ArrayList AryListKey = null;
        public ArrayList AryListName = null;
        public ArrayList AryListDesc = null;
        public ArrayList AryListImg = null;
        
        //for updating
        public GameObject GuideObject;
        public GameObject LoadPanel;
        public GameObject SpriteLeft;
        public GameObject SpriteRight;
        public GameObject AngerFlower;
        
        public UILabel hintLabel;
        public GameObject guideBackgroundObject;
        
        private Texture userPortraitTexture = null;
        private Texture masterPortraitTexture = null;
        private List<Texture2D> createdPortraitTextures = new List<Texture2D>();
        
        /*for rotate*/
        private float radiusPerUnity = 400.0f;
        private float anglePerUnit = 0f;     // is used to record the averge angle from unit
        private float angleTarget = 0f;
        private float angleCurrent = 0f;
        private Vector3 posPrevious = Vector3.zero;
        private Vector3 posMoving = Vector3.zero;
        public bool isPressing = false;                      // judge if the item is moving ,maybe I can call it 'dragMoving'
        public float ratioLerp = 0.09f;
        private int nTimeCount = 0;
        private bool bIsChange = false;

        private Transform m_UIGridTransform = null;
        private float mAngle = 0f;                          //spanning angle
        /*for rotate*/
        public GameObject ATargetObject;                    //such as a plane to RayCast or a targetPosition to store every Master
        public GameObject CycleGridObject;                  //the object(UIGrid) which will run the LateUpdate to make CycleGrid true.
        public int ThreshouldValue4Click = 5;
        public AudioClip ClickAudioClip;
        private bool CanClick = false;
        private int testTemp = 0;
        /* for dialogManger*/
        public GameObject dialogManager = null;
        public GameObject DialogRootObject = null;
        public GameObject mCycleBackGround = null;
        public GameObject mBlackBackGround = null;
        public GameObject TopLeftObject = null;
        private float fModifySize = 0f;
        private Vector3 BackUpMenuPos;
        /*User handmake XML*/
        private XmlDocument XML4JP;
        int defaultClubsetKey = 0;
        /* for changeMaster*/
        bool isInChange = false;

        public UITexture userPortraitTemplate;
        public UITexture masterPortraitTemplate;
        private int nCycleChildCount = 0;

        public UIRoot cameraRoot;
        // Use this for initialization
        void Awake()
        {

        }
        void Start()
        {

            /* JUST for make focus camera close for user*/
            if (MemoryScript.GetInstance().bOpenVideoCapture)
            {
                Plugins.hideVideoConfirmWindow();
            }

            /* international choose master Redmine:14154 */
            Dictionary<string, string> MasterDic = new Dictionary<string, string>();
            MasterDic.Add("en", "Atlas/ChooseMaster/ChooseMasterAtlas");
            MasterDic.Add("ja", "Japan_Atlas/ChooseMaster/ChooseMasterAtlas_Japan");
            MasterDic.Add("de", "German_Atlas/ChooseMaster/ChooseMasterAtlas_German");

            /* international choose club */
            Dictionary<string, string> ClubDic = new Dictionary<string, string>();
            ClubDic.Add("en", "Atlas/ChooseClubs/ChooseAtlas");
            ClubDic.Add("ja", "Japan_Atlas/Chooseclub/ChooseAtlas_Japan");
            ClubDic.Add("de", "German_Atlas/Chooseclub/ChooseAtlas_German");

            MemoryScript.GetInstance().LoadResource4Language(MasterDic);
            MemoryScript.GetInstance().updateToInternational(targetPanel, MasterDic, "ChooseMasterAtlas");
            MemoryScript.GetInstance().LoadResource4Language(ClubDic);
            MemoryScript.GetInstance().updateToInternational(targetPanel, ClubDic, "ChooseAtlas");

            masterPortraitTexture = masterPortraitTemplate.material.mainTexture;
            userPortraitTexture = userPortraitTemplate.material.mainTexture;

            AngerFlower.SetActiveRecursively(false);

            float baseLine = TopLeftObject.transform.localPosition.x;
            if (baseLine > -550f)
            {
                MemuObject.transform.localPosition = new Vector3(-62f,0,0);//Redmine:13181 fix new UI 
            }
            BackUpMenuPos = MemuObject.transform.localPosition;
            MemuObject.SetActiveRecursively(false);

            //Load data,first load master, note, please don't using [DataScript.GetInstance().mClubSetsDict],cause it will be refresh again.
            m_UIGridTransform = HangMasterObject.transform.FindChild("UIGrid");
            LoadMastersData(true);
            ObjectPosition = HangMasterObject.transform.localPosition;    //record origin Position                            

            mTextMeshCur = new UILabel();
            InitUILabel();                                             //Init Text at the begin.
            RTCurItemNum();
            dynamicSetPosition();

            i18nDynamicPositionChange();               

        }
        /// <summary>
        /// Update the UILabel(show the Master num on UIScreen) and the names on the side buttons when the current Master changes.
        /// </summary>
        void Update()
        {
            mTextMeshCur.text = "" + RTCurItemNum();
          
            TextCurMaster.text = (RTCurItemNum() + 1 ) + "";          
            
            if (mTextMeshCur.text != CurTextChange)
            {
                if (RTCurItemNum() - 1 <= -1)
                {
                    ((LeftButton.transform.FindChild("LeftText")).gameObject.GetComponent<TextMesh>()).text =
                        StringOfMaxLength(AryListName[CurTotalMasters - 1].ToString(), 4);
                }
                else
                {
                    ((LeftButton.transform.FindChild("LeftText")).gameObject.GetComponent<TextMesh>()).text =
                        StringOfMaxLength(AryListName[RTCurItemNum() - 1].ToString(), 4);
                }

                if (RTCurItemNum() + 1 >= CurTotalMasters)
                {
                    ((RightButton.transform.FindChild("RightText")).gameObject.GetComponent<TextMesh>()).text =
                        StringOfMaxLength(AryListName[0].ToString(), 4);
                }
                else
                {
                    ((RightButton.transform.FindChild("RightText")).gameObject.GetComponent<TextMesh>()).text =
                        StringOfMaxLength(AryListName[RTCurItemNum() + 1].ToString(), 4);
                }

                CurTextChange = mTextMeshCur.text;
            }
            
            GetAngleTargetData();
        }
        
        void FixedUpdate()
        {
            UpdateByRotateParent();
        }

        void OnDestroy()
        {
            ReleasePortraitTextures();
        }

        private void ReleasePortraitTextures()
        {
            foreach (Texture2D tex in createdPortraitTextures)
            {
                Destroy(tex);
            }
            createdPortraitTextures.Clear();
        }
        
        /// <summary>
        /// i18n position change dynmaic....
        /// </summary>
        void i18nDynamicPositionChange()
        {
            string lang_check = PlayerPrefs.GetString("language");

            //if lang is "German", set my master label default position back, Redmine: 15286
            if ("de".Equals(lang_check))
            {

                Vector3 pos = leftMasterButton.transform.localPosition;

                pos.x = pos.x + 20;
                leftMasterButton.transform.localPosition = pos;
            }
        }

        public void OnClickMenu()   //aka slideMenu.
        {
            if (!(isMenuOpen))      //when menu not opened
            {
                ATargetObject.SetActive(false);
                MemuObject.SetActiveRecursively(true);
                float baseLine = TopLeftObject.transform.localPosition.x;
                if (baseLine > -550f)
                {
                    fModifySize = 812.5f;
                }
                else
                {
                    fModifySize = 815.5f;
                }

                float desY = baseLine + fModifySize;
                Vector3 tempMemuPos = MemuObject.transform.localPosition;
                TweenPosition.Begin(tweenerTargectObject, 0.2f,new Vector3(desY,tempMemuPos.y,tempMemuPos.z));
				
				Vector3 tempPos = leftBlackBoard.transform.localPosition;
                leftBlackBoard.transform.localPosition = new Vector3(tempPos.x,tempPos.y, 165f);
            } else {
                ATargetObject.SetActive(true);
                TweenPosition.Begin(tweenerTargectObject, 0.2f, new Vector3(0f, 0f, 0f));
                MemuObject.SetActiveRecursively(false);
				
				Vector3 tempPos = leftBlackBoard.transform.localPosition;
                leftBlackBoard.transform.localPosition = new Vector3(tempPos.x, tempPos.y, -115f);
                
            }
            isMenuOpen = (!isMenuOpen) ? true : false;
        }

        /// <summary>
        /// when click 'Change' button, call to redirect this scene to Main .
        /// </summary>
        public void Scene_ChooseToMain()
        {
            tweenerTargectObject.SetActiveRecursively(false);
            MemoryScript.GetInstance().SetLoadPanel(LoadPanel);
            MemoryScript.GetInstance().clearState(false);
            MemoryScript.GetInstance().LoadLevel("Main", true, true);
        }
        
        /// <summary>
        /// Swing is OK, click 'Change' button to Change current Scene to SwingOKLine(the Line where SwimKEY has been compelet).
        /// </summary>
        public void ChangeToSwingOKScene()
        {
            MemoryScript.GetInstance().LoadLevel("Swing_OK_Line", false, true);
        }

        public void ChangeToSwingAnalysisScene()           
        {
            MemoryScript.GetInstance().LoadLevel("Swing_OK_Line", false, true);
        }

        /// <summary>
        ///  Load Masters Data.
        /// </summary>
        public void LoadMastersData(bool isRealMaster)
        {
            string curMastersXml = string.Empty;
            /* isRealMaster == true, Get masters data that definition by UD_config.xml
               isRealMaster == false, Get masters data that definition by user's master */
            curMastersXml = Plugins.getAllMasterInfo(isRealMaster);

            if ("".Equals(curMastersXml)) { return; }

            //first destory all item.
            foreach (Transform child in CycleGridObject.transform)
            {
                Destroy(child.gameObject);
            }
            ReleasePortraitTextures();

            angleTarget = 0;
            mAngle = 0;
            isInChange = false;
            /* total number */
            int CurMasterNum = int.Parse(XMLTool.ReadAttributeText(curMastersXml, "/iTrainer/masters", "length"));

            CurTotalMasters = CurMasterNum;

            TextTotalMaster.text = "/" + CurMasterNum;

            string xmlNodePath = "/iTrainer/masters/master/";
            AryListKey = XMLTool.ReadXmlNode(curMastersXml, xmlNodePath + "masterKey");
            AryListName = XMLTool.ReadXmlNode(curMastersXml, xmlNodePath + "masterName");
            AryListDesc = XMLTool.ReadXmlNode(curMastersXml, xmlNodePath + "masterDesc");
            AryListImg = XMLTool.ReadXmlNode(curMastersXml, xmlNodePath + "masterImg");

            if (CurTotalMasters > 1)
            {
                ((LeftButton.transform.FindChild("LeftText")).gameObject.GetComponent<TextMesh>()).text =
                        StringOfMaxLength(AryListName[CurTotalMasters - 1].ToString(), 4);
                ((RightButton.transform.FindChild("RightText")).gameObject.GetComponent<TextMesh>()).text =
                        StringOfMaxLength(AryListName[1].ToString(), 4);
            }
            else if (CurTotalMasters == 1)
            {
                ((LeftButton.transform.FindChild("LeftText")).gameObject.GetComponent<TextMesh>()).text =
                        StringOfMaxLength(AryListName[0].ToString(), 4);
                ((RightButton.transform.FindChild("RightText")).gameObject.GetComponent<TextMesh>()).text =
                        StringOfMaxLength(AryListName[0].ToString(), 4);
            }

            int tempCount = CurMasterNum;
            for (int i = 0; (i < CurMasterNum); i++)                            //to center the View.
            {
                GameObject NewclubSetObj = (GameObject)Instantiate(TempMasterModel);
                NewMasterItem NewMasterScript = NewclubSetObj.GetComponent<NewMasterItem>();

                /* Age 157, newClubSet is Child of tranform(ClubSetGridController) */
                NewclubSetObj.transform.parent = CycleGridObject.transform;

                /* Simulate GridCell */
                Vector3 KClubPos = new Vector3(0, -32f, -80.0f);
                NewclubSetObj.transform.localPosition = KClubPos;

                /* Scale must revert */
                NewclubSetObj.transform.localScale = Vector3.one;

                NewclubSetObj.name = string.Format("{0:0000}_MasterItem", i);//Redmine:14131
                NewclubSetObj.transform.FindChild("item").gameObject.GetComponent<KenUIButtonMessage>().ParameterObject = NewclubSetObj.gameObject;

                /* record sotred data */
                NewMasterScript.nMasterNumber = i;
                NewMasterScript.strMasterKey = AryListKey[i].ToString();
                NewMasterScript.strMasterName = AryListName[i].ToString();
                NewMasterScript.strMasterDesc = AryListDesc[i].ToString();
                NewMasterScript.strMasterImg = AryListImg[i].ToString();
                
                /*set display name & desc according to master type,if user master do specially settings */
                if (!isRealMaster)
                {
                    NewclubSetObj.transform.FindChild("ItemMasterName").gameObject.GetComponent<UILabel>().text = NewMasterScript.strMasterName;
                    NewclubSetObj.transform.FindChild("ItemMasterDesc").gameObject.GetComponent<UILabel>().text = NewMasterScript.strMasterDesc;
                }
                else
                {
                    NewclubSetObj.transform.FindChild("GraySpan").gameObject.SetActive(false);
                    NewclubSetObj.transform.FindChild("ItemMasterName").gameObject.GetComponent<UILabel>().text = string.Empty;
                    NewclubSetObj.transform.FindChild("ItemMasterDesc").gameObject.GetComponent<UILabel>().text = string.Empty;
                }

                /* Add user-protrait to item */
                NewclubSetObj.transform.FindChild("item").gameObject.AddComponent<UITexture>();
                UITexture uTexture = NewclubSetObj.transform.FindChild("item").GetComponent<UITexture>();
                if(uTexture)
                {
                    uTexture.shader = userPortraitTemplate.shader;
                    if(!isRealMaster)
                    {
                        //according to images data
                        callSetPortrait(NewMasterScript.strMasterImg, uTexture);
                    }
                    else
                    {
                        uTexture.mainTexture = masterPortraitTexture;
                    }
                }
                NewclubSetObj.SetActive(false);
            }

            CurTotalMasters = tempCount ;
            TextTotalMaster.text = "/" + tempCount;

            StartCoroutine("UpDate_InitItem");  // update is the most suitable place to update items , as far as I kwon
        }

        /// <summary>
        /// Cut string if it's length is over the limit,I have to use substring but it's not important.
        /// </summary>
        /// <param name="content">string that need to parse</param>
        /// <param name="maxLength">limit length to display</param>
        /// <returns></returns>
        private string StringOfMaxLength(string content, int maxLength)
        {
            int origLength = content.Length;
            if (origLength > maxLength)
            {
                return content.Substring(0,maxLength);
            }
            return content;
            
        }

        /// <summary>
        /// use this function to chosse a master and then record data
        /// </summary>
        /// <param name="vClickObject">choose item  note: this object contain master details</param>
        public void OnMasterClick(GameObject vClickObject)
        {
            print("Unity:Info," + vClickObject.GetComponent<NewMasterItem>().strMasterKey);
            int mKey = 0;
            string mName = string.Empty;
            
            try
            {
                mKey = int.Parse(vClickObject.GetComponent<NewMasterItem>().strMasterKey);
            }
            catch (Exception e)
            {
                print("Unity:Exception," + e.Message);
            }
            mName = vClickObject.GetComponent<NewMasterItem>().strMasterName;

            /* select master */
            Plugins.selectMasterWithKey(mKey);

            /* save globle Master name */
            MemoryScript.GetInstance().SaveGlobalMasterName(mName);
            MemoryScript.GetInstance().SetLoadPanel(AngerFlower);
            MemoryScript.GetInstance().LoadLevel("NewChooseClub", true, true);//Redmine:14127
        }
        
        /// <summary>
        /// Generate the current Item num just OutSide of This Class 
        /// </summary>
        /// <returns>return the current number</returns>
        public int RTCurItemNum()
        {
            int curItemNum = 0;//Redmine:14130 // add default number to avoid exception

            try
            {
                curItemNum = int.Parse(CurTextChange);
            }
            catch (Exception e)
            {
                print("Unity:Exception:" + e.Message);
            }

            if(!(ATargetObject.activeInHierarchy))
            {
                return curItemNum;
            }

            Vector3 dirRayCast = ATargetObject.transform.position;
            
            RaycastHit hit;
            if (Physics.Raycast(UICamera.mainCamera.transform.position, dirRayCast - UICamera.mainCamera.transform.position, out hit))        
            {
                string mString = hit.transform.parent.name;
                string[] split = mString.Split('_');
                if (split.Length > 1)
                {
                    if (split[1].Equals("MasterItem"))
                    {
                        return hit.transform.parent.GetComponent<NewMasterItem>().nMasterNumber;
                    }
                }
              
            }
            return curItemNum;
        }
        /// <summary>
        /// Make the 2-decimal data Round, just used to communicate with activity, 
        /// since the xml doesn't have enough attribute to be used to rendering Xml table.
        /// </summary>
        /// <param name="vdata"> value need to handled</param>
        /// <returns> response string </returns>
        public string DataRoundToString(double vdata, int ndi = 2)
        {
            return Math.Round(vdata, ndi, MidpointRounding.AwayFromZero).ToString();

        }

        /// <summary>
        /// Menu pannerl touch rest.
        /// </summary>
        public void OnMenuOtherClick()
        {
            if (isMenuOpen)
            {
                TweenPosition.Begin(tweenerTargectObject, 0.2f, new Vector3(0f, 0f, 0f));
                Invoke("DelayActive", 0.3f);
                ATargetObject.SetActive(true);

                Vector3 tempPos = leftBlackBoard.transform.localPosition;
                leftBlackBoard.transform.localPosition = new Vector3(tempPos.x, tempPos.y, -115f);
            }
        }

        public void OnRightClick()
        {
            angleTarget += mAngle;
        }

        public void OnLeftClick()
        {
            angleTarget -= mAngle;
        }
        /// <summary>
        /// Check if the current item is within THValue of the last Master.
        /// </summary>
        public bool CheckValueBig()
        {
            if ( RTCurItemNum()  >= (CurTotalMasters -THValue))
            {
                return true;
            }
            return false;
        }

       /// <summary>
       /// after rest menu, call to rest menu.
       /// </summary>
       public  void DelayActive()
       {
           MemuObject.SetActiveRecursively(false);
           isMenuOpen = (!isMenuOpen) ? true : false;
       }
        
        /// <summary>
        /// Since we dynamic change the text ,must initialize at first.
        /// </summary>
        public void InitUILabel()
        {
          
        }

        /// <summary>
        /// this will update the the MasterItem (with gameobject) position.
        /// </summary>
        void UpdateByMoveChildren()
        {
            float angleRadial = 0f;     //just set angle radian value
            Vector3 Position = Vector3.zero;
            float radius = 0f;

            int MasterNumber = CycleGridObject.transform.childCount;
            nCycleChildCount = MasterNumber;
            anglePerUnit = Mathf.PI * 2 / MasterNumber;        // 2*Pi  = 360 

            Vector3 pos = CycleGridObject.transform.localPosition;
            if (MasterNumber == 2)
            {
                pos.z = 0;
                CycleGridObject.transform.localPosition = pos;
            }
            else if (MasterNumber == 3)
            {
                pos.z = 100;
                CycleGridObject.transform.localPosition = pos;
            }
            else if (MasterNumber < 5)
            {
                pos.z = 500;
                CycleGridObject.transform.localPosition = pos;
            }
            else 
            {
                pos.z = 0;
                CycleGridObject.transform.localPosition = pos;
            }

            Vector3 blackPos = mBlackBackGround.transform.localPosition;
            Vector3 cyclePos = mCycleBackGround.transform.localPosition;
            blackPos.z = 688.6f;  //Redmine:13183 i18n German fix position Bug change
            cyclePos.z = 466.7f;

            /* check only one item */
            if (MasterNumber == 1)
            {
                radiusPerUnity = 0f;                  //float radiusPerUnity is important , which is used to adjust position from x and z at 
                blackPos.z = blackPos.z + 1000f;
                cyclePos.z = cyclePos.z + 1000f;

            }
            else if (MasterNumber == 2)
            {
                radiusPerUnity = 3000f;
                blackPos.z = blackPos.z + 2000f;
                cyclePos.z = cyclePos.z + 2000f;
            }
            else if (MasterNumber < 5)
            {
                radiusPerUnity = 1800f;
                blackPos.z = blackPos.z + 2000f;
                cyclePos.z = cyclePos.z + 2000f;
            }
            else if(MasterNumber < 10)
            {
                radiusPerUnity = 2000f;
                blackPos.z = blackPos.z + 2000f;
                cyclePos.z = cyclePos.z + 2000f;
            }
            else if(MasterNumber >= 10 && MasterNumber < 18)
            {
                radiusPerUnity = 420f;
                blackPos.z = blackPos.z + 3000f;
                cyclePos.z = cyclePos.z + 3000f;
            }
            else
            {
                radiusPerUnity = 400f;     // at beginning we set 400 is the magic number, don't know the calculation.
                blackPos.z = blackPos.z + 1000f;
                cyclePos.z = cyclePos.z + 1000f;
            }
            radius = radiusPerUnity * MasterNumber / (Mathf.PI * 2);                     // radius = INFOUnityNum * InfoDistance/2PI.
            Debug.Log("radiusPerUnity is:" + radiusPerUnity);
            Debug.Log("radius is:" + radius);
            for (int i = 0; (i < MasterNumber); i++)
            {
                Transform childTransform = CycleGridObject.transform.GetChild(i);    //Note attention:Here get the because of childGrid, not Item itself.

                angleRadial = (anglePerUnit * i);
                Position = childTransform.localPosition;

                /* calculate the position */
                Position.z = radius * Mathf.Cos(angleRadial);
                Position.x = radius * Mathf.Sin(angleRadial);

                childTransform.localPosition = Position;

                childTransform.rotation = Quaternion.Euler(0,0,0);  //keep Master straightly at anytime.

            }

            mBlackBackGround.transform.localPosition = blackPos;
            mCycleBackGround.transform.localPosition = cyclePos;


            /* angle used to rotate per Uint  ,360/Master's Number */
            mAngle = 360f / MasterNumber;

            
        }

        Vector2 GetDragDelta()//Redmine:14125
        {
            return GetDragDelta(true);
        }

        Vector2 GetDragDelta(bool RealTimeUpdate)
        {

            if (RealTimeUpdate)
            {
                if(Input.GetMouseButton(0)&& isTouchItem())
                {
                    if (Input.GetMouseButtonDown(0))
                    {
                        isPressing = true;
                        posPrevious = posMoving = Input.mousePosition;
                        bIsChange = true;
                        if(nTimeCount!=0){
                            nTimeCount =0;
                        }
                    }
                }

                if(Input.GetMouseButtonUp(0))
                {
                    isPressing = false;
                    posPrevious = posMoving = Vector3.zero;
                    bIsChange = false;
                }

                if (isPressing)
                {
                    /* record posture */
                   posMoving = Input.mousePosition;
                   Vector2 dragDelta = new Vector2(posMoving.x - posPrevious.x, posMoving.y - posPrevious.y);
                   posPrevious = posMoving;

                   /* return value will be get to different ,according to master lists len*/
                   if(CurTotalMasters == 2){
                           return dragDelta * 1f;
                   }
                   else if(CurTotalMasters < 5){
                           return dragDelta * 0.8f;
                   }
                   
                   return dragDelta * 0.2f;
                }

                foreach(Touch touch in Input.touches)
                {
                    if(touch.phase == TouchPhase.Began&& isTouchItem())
                    {
                        isPressing = true;
                        posPrevious = posMoving = touch.position;
                        bIsChange = true;
                        if(nTimeCount!=0){
                            nTimeCount =0 ;
                        }
                    }

                    if(touch.phase ==TouchPhase.Ended)
                    {
                        isPressing = false;
                        bIsChange = false;
                    }


                    if(touch.phase == TouchPhase.Moved && isTouchItem())
                    {

                        Vector2 tempDelta = new Vector2(touch.deltaPosition.x,touch.deltaPosition.y);

                        if(CurTotalMasters == 2){
                            return tempDelta * 1f;
                        }
						else if(CurTotalMasters < 5)
						{
                            return tempDelta * 0.8f;
                        }

                        return tempDelta * 0.2f;
                    }
                }
            }
            return Vector2.zero;
        }
        public bool isTouchItem()
        {
            Ray muieRay = UICamera.mainCamera.ScreenPointToRay(Input.mousePosition);

            RaycastHit hit;
           
            if (Physics.Raycast(muieRay, out hit,100f))
            {
                string hitName = hit.transform.name;
                string[] nstrings = hitName.Split('_');
                if(nstrings.Length >1){
                        if(nstrings[1].Equals("ClubItem"))
                        {
                            return true;           
                        
                        }
                    }else if(nstrings.Length == 1 && hitName.Equals("item"))
                    {
                        return true;
                    }
            }
            return false;
        }

        /// <summary>
        /// Update the target angle from dragging and snap it on release.
        /// </summary>
        void GetAngleTargetData()
        {
            if (nCycleChildCount == 1)
            {
                LeftButton.SetActive(false);
                RightButton.SetActive(false);
                SpriteLeft.SetActive(false);
                SpriteRight.SetActive(false);
                return;
            }
            else
            {
                LeftButton.SetActive(true);
                RightButton.SetActive(true);
                SpriteLeft.SetActive(true);
                SpriteRight.SetActive(true);
            }
            Vector2 delta = GetDragDelta();
            angleTarget += delta.x;


            if (bIsChange)
            {
                nTimeCount++;
            }

            if (Input.GetMouseButtonUp(0))
            {
                angleTarget = Mathf.RoundToInt(angleTarget / mAngle) * mAngle;
            }
            foreach (Touch touch in Input.touches)
            {
                if(touch.phase == TouchPhase.Ended)
                {
                    angleTarget = Mathf.RoundToInt(angleTarget / mAngle) * mAngle;
                }
            }
        }
        /// <summary>
        /// ModifyAngle
        /// </summary>
        void UpdateByRotateParent()
        {
            angleCurrent = Mathf.Lerp(angleCurrent, angleTarget, ratioLerp);

            m_UIGridTransform.localRotation = Quaternion.Euler(0f, angleCurrent, 0f);

            for (int i = 0; i < m_UIGridTransform.childCount; i++)
            {
                m_UIGridTransform.GetChild(i).rotation = Quaternion.Euler(0f, 0f, 0f);
            }
        }

        public IEnumerator UpDate_InitItem()
        {
            yield return new WaitForEndOfFrame();

            UpdateByMoveChildren();
            SetAllItemShow(true);            
        }
        /// <summary>
        /// refresh data when item changed.
        /// </summary>
        /// <param name="isRealMaster"></param>
        /// <returns></returns>
        public IEnumerator DelayLoad(bool isRealMaster)
        {
            yield return new WaitForSeconds(0.2f);
            LoadMastersData(isRealMaster);
        }

        /// <summary>
        /// call another fuction to set all items Shows.
        /// </summary>
        /// <param name="bshow"></param>
        public void SetAllItemShow(bool bshow)
        {
            int count =  CycleGridObject.transform.GetChildCount();
            for (int i = 0; i < count; i++)
            {
                CycleGridObject.transform.GetChild(i).gameObject.SetActive(bshow);
            }
        }

        /// <summary>
        /// when touched masters cube to change and reset the  cyclegrid.
        /// </summary>
        public void OnClickToMasters(GameObject targetObj)//Redmine:14125 Improvement of dragging solution
        {          
            UISprite userButtonSprite = null;
            if (userBestButton)//Redmine:14126 Crash on Android when try to switch between user and master list
            {
                userButtonSprite = (userBestButton.GetComponent<UISprite>());
            }
            else
            {
                print("Unity:Error, don't find user button");
            }

            UISprite mSprite = targetObj.GetComponent<UISprite>();
            if (mSprite && "master_off".Equals(mSprite.spriteName) )
            {
                if (!checkUsersExsitOrNot(true))
                {
                    return;
                }
                mSprite.spriteName = "master_on";
                if (userButtonSprite != null)//Redmine:14126 Crash on Android when try to switch between user and master list
                {
                    userButtonSprite.spriteName = "bestswings_off";
                }
                StartCoroutine("DelayLoad", true);
                
                isInChange = true;
            }
        }

        /// <summary>
        /// when touched user bestSwings cube to change and reset the  cyclegrid.
        /// </summary>
        public void OnClickToUsers(GameObject targetObj)
        {
            UISprite masterButtonSprite = null;
            if (masterButton)               //Redmine:14126 Crash on Android when try to switch between user and master list
            {
                masterButtonSprite = (masterButton.GetComponent<UISprite>());
            }
            else
            {
                print("Unity:Error, don't find master button");
            }

            UISprite mSprite = targetObj.GetComponent<UISprite>();
            if (mSprite && "bestswings_off".Equals(mSprite.spriteName))
            {
                if (!checkUsersExsitOrNot(false))//Redmine:14123 Improve navigation of users-masters 
                {
                    userBestButton.GetComponent<BoxCollider>().enabled = false;
                    return;
                }

                mSprite.spriteName = "bestswings_on";
                if (masterButtonSprite != null)//Redmine:14126 Crash on Android when try to switch between user and master list
                {
                    masterButtonSprite.spriteName = "master_off";
                }
                StartCoroutine("DelayLoad", false);

                isInChange = true;
                CurTextChange = "" + 1;
            }
        }
        /// <summary>
        /// Call dynamic set user portrait or master Portrait.
        /// </summary>
        private void callSetPortrait(string portraitName, UITexture targetTexture)
        {   
            print("Seting portrait :+" + ((targetTexture as Component).gameObject).name);
            string url = string.Empty;
            Texture2D pTexture = new Texture2D(262, 262, TextureFormat.ARGB32, false);

            byte[] pngbyte = null;
            string curPortraitPath = portraitName;
            if (curPortraitPath == null || curPortraitPath.Equals(string.Empty))
            {
                print("None master portrait found!! ");
                targetTexture.mainTexture = userPortraitTexture;
                Destroy(pTexture);
                return;
            }
            pngbyte = Convert.FromBase64String(curPortraitPath);  
            print("Found portrait , after convert!!");
            pTexture.LoadImage(pngbyte);

            targetTexture.mainTexture = pTexture;
            createdPortraitTextures.Add(pTexture);
        }

        /// <summary>
        /// Check if user's have any master data
        /// </summary>
        /// <returns></returns>
        private bool checkUsersExsitOrNot(bool isRealMaster)
        {
            string xmlString = string.Empty;
            xmlString = Plugins.getAllMasterInfo(isRealMaster);

            if (string.Empty.Equals(xmlString))
            {
                return false;
            }
            int masterLength = int.Parse(XMLTool.ReadAttributeText(xmlString, "/iTrainer/masters", "length"));

            if (masterLength == 0)
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Segment dynamic page position 20140212
        /// </summary>
        private void dynamicSetPosition()
        {
            LeftButton.transform.localPosition = new Vector3(-484, -27, 0f);
            RightButton.transform.localPosition = new Vector3(484, -27, 0f); 
        }
        
}
