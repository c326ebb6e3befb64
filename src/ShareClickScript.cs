/*
 * Each click toggles a share panel and swaps the button sprite between its pressed and normal
 * names. Opening the panel also hides the object named ShareControlButton. Nothing happens if this
 * object has no UISprite.
 */
using UnityEngine;

public class ShareClickScript : MonoBehaviour {
	public GameObject vShareObject;
	public string normalSprite;
	public string pressedSprite;

	bool bfalge = false;
		
	void Start () {
		vShareObject.SetActiveRecursively(false);
	}
	
	// Update is called once per frame
	void Update () {
	
	}
		
	public void OnClick()
		{
		UISprite clickSprite = gameObject.GetComponent<UISprite>();
			
		if (clickSprite != null)
		{
			clickSprite.spriteName = (bfalge)? normalSprite: pressedSprite;
				
			if (!bfalge)
			{
				GameObject.Find("ShareControlButton").SetActiveRecursively(false);
				vShareObject.SetActiveRecursively(true);
			}
			else
			{
				vShareObject.SetActiveRecursively(false);
			}
			bfalge = (bfalge)? false: true;
		}
	}
}
