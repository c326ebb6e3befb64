/*
 * Drives one dialog object with three panels: delete confirmation, name input, and OK-only tip. A
 * caller fills the field group for a mode, sets curState and calls InitDialog, which shows only
 * that mode's panel and wires its button to the caller's receiver object and method name. Each
 * InitDialog or cancel resets two flags so that the next Update starts the label pop animation
 * once.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;


/// <summary>
/// Used for Control the Dialog .
/// </summary>

/// <createDate>
/// 2013-4-18
/// </createDate>
/// <version>
/// 1.0
/// </version>

public class DeleteDialogManagement : MonoBehaviour
{

    #region Used For Public Field Region

    //Used For Model 1
    public string OP_Context = string.Empty;
    /// <summary>
    /// MODEL_1: parameter, receiver and method for the Yes button.
    /// </summary>
    public GameObject OP_ParObject;
    public GameObject OP_evenReceiveObejct;
    public string OP_evenReceiveFuncName;

    //Used For Model 2
    public GameObject OP_SaveParObject;
    /// <summary>
    /// MODEL_2: parameter, receiver and method for the Save button.
    /// </summary>
    public GameObject OP_SaveEvenRecObject;
    public string OP_SaveEvenRecFuncName;

    //Used For tips Model
    public GameObject OP_TipsParObject;
    /// <summary>
    /// MODEL_3: parameter, receiver and method for the OK button.
    /// </summary>
    public GameObject OP_TipsEvenReceiveObject;
    public string OP_TipsEvenReceiveFuncName;

    public GameObject rootPanel;

    //List The Command
    public GameObject Contextlabel;
    public GameObject YesButton;
    public GameObject SaveButton;
    public GameObject OkButton;

    //Used For Model 1 MouudleObject
    public GameObject DeleteObject;

    //Used For Model 2 MouudleObject
    public GameObject AddSetObject;

    //Used For Model3.
    public GameObject TipObject;
    public GameObject Model3Context;

	/// <summary>
	/// Growth factor of the pop animation: 0.5 scales the label to 1.5 times its size.
	/// </summary>
	public float scaleCoefficient = 0.5f;
	
	public string StringModel3 = string.Empty;

    #endregion

    public CurDialogState curState = CurDialogState.MODEL_1;


    /// <summary>
    /// animationEffect starts only while bshow is true and nShowCount is 0; Update then changes
    /// both so it runs once per reset.
    /// </summary>
    private int nShowCount;
    private bool bshow = true;
    public UIFont JPTestFont;

    #region Used For Private Field Region

    public UILabel label_TipContext;
    public UILabel label_content;

    #endregion

    #region Enum Class Region

    /// <summary>
    /// Values are matched by their names in InitDialog, so renaming a member changes which branch
    /// runs.
    /// </summary>
    public enum CurDialogState
    {
        MODEL_1 = 1, //show delete
        MODEL_2 = 2, //show add clubsett
        MODEL_3 = 3 //show wrrorn input or not delete. Only OK command.
    } ;

    #endregion

    #region Used For Static Filed Region

    private static Dictionary<string, int> bk = null;

    #endregion

    void Start()
    {

		//change to UI english
		Dictionary<string, string> gameObjectPathss = new Dictionary<string, string>();
		gameObjectPathss.Add("en", "Atlas/deleteDialog/DeleteDialogAtlas");
		gameObjectPathss.Add("ja", "Japan_Atlas/DeleteDialog/DeleteDialogAtlas_Japan");
		gameObjectPathss.Add("de", "German_Atlas/DeleteDialog/DeleteDialogAtlas_German");
        MemoryScript.GetInstance().LoadResource4Language(gameObjectPathss);
        MemoryScript.GetInstance().updateToInternational(rootPanel, gameObjectPathss, "DeleteDialogAtlas");

        NGUIDebug.Log(curState.ToString(), Color.white);
    }

    // Update is called once per frame
    void Update()
    {
        // Starts the pop animation in the first frame after a reset.
        if (bshow && nShowCount == 0)
        {
            nShowCount++;
            bshow = false;
        
            StartCoroutine("animationEffect");
			
        }

    }



    #region Public Method Region

    /// <summary>
    /// Walks the object tree depth-first from targetRoot and localizes every node; when a node has
    /// both a UISprite and a UIImageButton, only the sprite is handled.
    /// </summary>
    public void updateToInternational(GameObject targetRoot, Dictionary<string, string> atlasPathGameobjects, string englishAtlasName)
    {
        InternationalTool intr = new InternationalTool();
        UISprite targetSprite = targetRoot.transform.GetComponent<UISprite>();
        UIImageButton targetImageButton = targetRoot.transform.GetComponent<UIImageButton>();
        if (targetSprite != null)
        {
            intr.toInternationalShow(targetSprite, typeof(UISprite), atlasPathGameobjects, englishAtlasName);
        }
        else if (targetImageButton != null)
        {
            intr.toInternationalShow(targetImageButton, typeof(UIImageButton), atlasPathGameobjects, englishAtlasName);
        }
        for (int i = 0; i < targetRoot.transform.childCount; i++)
        {
            Transform child = targetRoot.transform.GetChild(i);
            updateToInternational(child.gameObject, atlasPathGameobjects, englishAtlasName);
        }
    }

    /// <summary>
    /// Hides the dialog and resets the flags so the next opening animates again.
    /// </summary>
    public void OnCancelClick(GameObject vobject)
    {
        // De-Active Delete
        gameObject.SetActiveRecursively(false);

        //Reflash The Flag Data
        nShowCount = 0;
        bshow = true;

    }

    /// <summary>
    /// An empty string leaves the label's current text unchanged.
    /// </summary>
    public void SetContext(string OutPutString, GameObject vobject)
    {
        if (OutPutString != string.Empty)
        {
            vobject.GetComponent<UILabel>().text = OutPutString;
        }
    }

    /// <summary>
    /// Sets the Yes button's KenUIButtonMessage target, parameter and method name.
    /// </summary>
    public void SetYesClickEven(GameObject vparameter, GameObject evenReceive, string strfuncname)
    {
        YesButton.GetComponent<KenUIButtonMessage>().target = evenReceive;
        YesButton.GetComponent<KenUIButtonMessage>().ParameterObject = vparameter;
        YesButton.GetComponent<KenUIButtonMessage>().functionName = strfuncname;
    }
	
	public IEnumerator animationEffect()
	{
		 // Read again after the wait below; that later value is the scale the animation returns
		 // to.
		 Vector3 vtor = Contextlabel.transform.localScale;
	        
		yield return new WaitForSeconds(0.2f);
		
		//overload messages, happened colliderUpdate missing for NGUI,:(
		//add dely to assure
		vtor = Contextlabel.transform.localScale;
		
		// z is set to 1. Example: scale (2, 2, 1) with coefficient 0.5 grows to (3, 3, 1) over 0.2
		// s.
		Vector3 vtorNew = new Vector3(vtor.x*(1+scaleCoefficient),vtor.y*(1+scaleCoefficient),1);
		
		TweenScale.Begin(Contextlabel,0.2f,vtorNew);
		yield return new WaitForSeconds(0.3f);
		
		// After 0.3 s the label shrinks back to its saved scale.
		TweenScale.Begin(Contextlabel,0.2f,vtor);
		
		yield return new WaitForSeconds(5);
	}
	
    /// <summary>
    /// Same wiring as SetYesClickEven, for the Save button.
    /// </summary>
    public void SetSaveClickEven(GameObject vparameter, GameObject evenReceive, string strfuncname)
    {
        SaveButton.GetComponent<KenUIButtonMessage>().target = evenReceive;
        SaveButton.GetComponent<KenUIButtonMessage>().ParameterObject = vparameter;
        SaveButton.GetComponent<KenUIButtonMessage>().functionName = strfuncname;
    }


    /// <summary>
    /// Same wiring as SetYesClickEven, for the OK button.
    /// </summary>
    public void SetOkClickEven(GameObject vparameter, GameObject evenReceive, string strfuncname)
    {
        OkButton.GetComponent<KenUIButtonMessage>().target = evenReceive;
        OkButton.GetComponent<KenUIButtonMessage>().ParameterObject = vparameter;
        OkButton.GetComponent<KenUIButtonMessage>().functionName = strfuncname;
    }

    /// <summary>
    /// Activates the dialog if needed, then shows exactly one panel for curState and hides the
    /// other two. MODEL_1 and MODEL_3 also set the message text and wire their button; MODEL_2 only
    /// wires Save.
    /// </summary>
    public void InitDialog()
    {
        //when first start

        if (!gameObject.active)
        {
            gameObject.SetActiveRecursively(true);
        }

        switch (curState.ToString())
        {
            case "MODEL_1":

                DeleteObject.SetActiveRecursively(true);
                AddSetObject.SetActiveRecursively(false);
                TipObject.SetActiveRecursively(false);
                SetContext(OP_Context, Contextlabel);
                SetYesClickEven(OP_ParObject, OP_evenReceiveObejct, OP_evenReceiveFuncName);

                break;


            case "MODEL_2":

                DeleteObject.SetActiveRecursively(false);
                AddSetObject.SetActiveRecursively(true);
                TipObject.SetActiveRecursively(false);
                SetSaveClickEven(OP_SaveParObject, OP_SaveEvenRecObject, OP_SaveEvenRecFuncName);

                break;

            case "MODEL_3":

                DeleteObject.SetActiveRecursively(false);
                AddSetObject.SetActiveRecursively(false);
                TipObject.SetActiveRecursively(true);
                SetContext(StringModel3, Model3Context);
                SetOkClickEven(OP_TipsParObject, OP_TipsEvenReceiveObject, OP_TipsEvenReceiveFuncName);

                break;

        }
        

        // Re-arms the pop animation for this opening.
        ResetFlageData();
		
		
    }

    public void ResetFlageData()
    {
        //Reflash The Flag Data
        nShowCount = 0;
        bshow = true;
    }

    #endregion

    #region Private Method Region

    /// <summary>
    /// Fills the tip label from the DeleteDialog localization entries.
    /// </summary>
    public void InitUIlabel()
    {
        XMLTool.ReadXMLData(ref label_TipContext, "DeleteDialog", "TipContext", "label_TipContext", true);
    }

    #endregion

}
