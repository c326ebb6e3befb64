/*
 * Toggles a menu. Opening shows it and tweens the target to x -346 over 0.2 s; closing tweens the
 * target to x -614 and hides it. A second handler hides the target and loads the Main level.
 */
using UnityEngine;

public class ManageObjectScript : MonoBehaviour {
	public GameObject tweenerTargectObject;
	public GameObject MemuObject;
	private bool isMenuOpen;
		
	void Start () {
		MemuObject.SetActiveRecursively(false);
	}

	public void OnClickMenu()
	{
		if(!isMenuOpen)
		{
			MemuObject.SetActiveRecursively(true);
			TweenPosition.Begin(tweenerTargectObject, 0.2f, new Vector3(-346,0,0));
		}
		else
		{
			TweenPosition.Begin(tweenerTargectObject, 0.2f, new Vector3(-614,0,0));
			MemuObject.SetActiveRecursively(false);
		}
		isMenuOpen = ( !isMenuOpen)?true:false;
	}
		
	public void Scene_ChooseToMain() {
        tweenerTargectObject.SetActiveRecursively(false);
		MemoryScript.GetInstance().LoadLevel("Main",false ,true);
	}
}
