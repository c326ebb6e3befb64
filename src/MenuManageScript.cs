/*
 * Slide-in menu for another scene. OnClickMenu toggles the tween target between x -346 (open) and
 * -614 (closed), and activates the menu on opening. The navigation handlers clear MemoryScript
 * state and load a scene.
 */
using UnityEngine;

public class MenuManageScript : MonoBehaviour
{
   public GameObject tweenerTargectObject;
	public GameObject MemuObject;
	
    bool isMenuOpen;

	// Use this for initialization
	void Start ()
	{
	}

	public void OnClickMenu()
	{
		if(!isMenuOpen)
		{
		   MemuObject.SetActiveRecursively(true);
			if(!MemoryScript.GetInstance().isChallenge)
			{
			   // GameObject.Find finds only active objects, so this lookup follows the activation
			   // above.
			   GameObject.Find("ChooseMasterLabel").SetActiveRecursively(false);
			}
		   TweenPosition.Begin(tweenerTargectObject,0.2f,new Vector3(-346f,0,0f));
		}
		else
		{
			TweenPosition.Begin(tweenerTargectObject,0.2f,new Vector3(-614f,0,0f));
		}
		isMenuOpen = isMenuOpen ? false : true;
	}
	
	public void Scene_ChooseToMain()
	{
		tweenerTargectObject.SetActiveRecursively(false);
	   MemoryScript.GetInstance().clearState(false);
	   MemoryScript.GetInstance().LoadLevel("Main",false,true);
	}
	
	public void OnBackToChangeClub()
	{
	   MemoryScript.GetInstance().clearState(false);
	   MemoryScript.GetInstance().LoadLevel("NewChooseClub",false,true);
	}

	public void OnBackToChooseMaster()
	{
	   MemoryScript.GetInstance().clearState(false);
	   MemoryScript.GetInstance().LoadLevel("NewChooseMaster",false,true);
	}
	
	public void OnBackToCalibrate()
	{
	   // Setting BEARING before loading Calibration makes CalibrateManageScript.Start stay in
	   // calibrate mode.
	   MemoryScript.GetInstance().clearState(false);
		MemoryScript.GetInstance().setLocalState(MemoryScript.AppState.BEARING);
	   MemoryScript.GetInstance().LoadLevel("Calibration",false,true);
	}
}
