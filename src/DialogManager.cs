/*
 * DialogManger
 * display timeout dialog and bluetooth dialog
*/
using UnityEngine;


public class DialogManager : MonoBehaviour {
	public GameObject Object_lable;
	public GameObject Object_BTShow;
	public GameObject Object_TimeOutShow;
	private GameObject objSprite;
	/// <summary>
	/// Only BTShow sets this flag and nothing in this class clears it; while it is true, Update
	/// spins objSprite every frame.
	/// </summary>
	private bool bfalge;
	public UIRoot cameraRoot;
	
	void Awake(){
		
	}
	
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		if(bfalge)
		{
			// The sprite turns 100 degrees per second around its up axis, scaled by frame time; at
			// 50 fps that is 2 degrees a frame.
			this.objSprite.transform.Rotate(Vector3.up * Time.deltaTime * 100);
		}
	}
	
	
	/*
	 * switch show depend value, 0 is bluetooth, 1 is timeout
	*/
	public void SwitchDialog( int nNum=0 )
	{
		// Any value other than 0 or 1 changes nothing, so both dialogs stay as they were.
		switch( nNum )
		{
			case 0 :
			BTShow();
			break;
			
			case 1:
			TimeOutShow();
			break;
			
			default:
			break;
		}
	}
	/*
	 * show dialog is bluetooth dialog
	*/
	public void BTShow()
	{
		Object_BTShow.SetActiveRecursively(true);
		Object_TimeOutShow.SetActiveRecursively(false);
		UILabel myLabel = Object_lable.GetComponent<UILabel>();
		// Both dialogs share the one Object_lable label, and each Show call overwrites its text
		// with its own key.
		XMLTool.ReadXMLData(ref myLabel,"Calibration","InformationObject","label_InformationObject",true);
		// The sprite is looked up before the flag is raised, so Update never rotates an unassigned
		// objSprite.
		this.objSprite = Object_BTShow.transform.FindChild("IcoSprite").gameObject;
		Object_BTShow.transform.FindChild("GoBackMainButton").gameObject.SetActiveRecursively(true);
		this.bfalge = true;
	}
	/*
	 * show dialog is timeout dialog
	*/
	public void TimeOutShow()
	{
		Object_BTShow.SetActiveRecursively(false);
		Object_TimeOutShow.SetActiveRecursively(true);
		
		// The timeout dialog opens with both of its buttons hidden, and nothing in this class
		// shows them again.
		Object_TimeOutShow.transform.FindChild("BackToChooseButton").gameObject.SetActiveRecursively(false);
		Object_TimeOutShow.transform.FindChild("TryAgainButton").gameObject.SetActiveRecursively(false);
		UILabel myLabel = Object_lable.GetComponent<UILabel>();
		XMLTool.ReadXMLData(ref myLabel,"Calibration","InformationObject","label_InformationObject_Timeout",true);
	}
	
	/*
	 * go back to main
	*/
	public void GoBackToMain()
	{
		MemoryScript.GetInstance().clearState(false);
		MemoryScript.GetInstance().LoadLevel("Main",false,true);
	}
	
	
	public void ShowBackToMainButton()
	{
		Object_TimeOutShow.SetActiveRecursively(false);
		// This activates only the button and not Object_BTShow itself, so the button is visible
		// only if the bluetooth dialog is already active.
		Object_BTShow.transform.FindChild("GoBackMainButton").gameObject.SetActiveRecursively(true);
	}
	
	public void hideAllShow()
	{
		Object_BTShow.SetActiveRecursively(false);
		Object_TimeOutShow.SetActiveRecursively(false);
	}

	public void OnClickTryAgain()
	{
		
		// The two checks are independent, so a state that is neither ADDRESS nor BEARING triggers
		// no action, yet the dialog below still closes.
		if(MemoryScript.GetInstance().getLocalState() == MemoryScript.AppState.ADDRESS) {
			Plugins.addressAction();
		}
		if(MemoryScript.GetInstance().getLocalState() == MemoryScript.AppState.BEARING) {
			Plugins.bearingAction();
		}
		// This deactivates the parent of this component, which closes the whole dialog rather than
		// one panel.
		transform.parent.gameObject.SetActiveRecursively(false);
	}
	
	public void OnBackToChoose(GameObject vobject)
	{
		MemoryScript.GetInstance().LoadLevel("NewChooseClub", false, false);
	}
}
