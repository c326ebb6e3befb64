/*
 * On start, finds the active scene object named "Popup List" and appends eight fixed labels to its
 * UIPopupList items.
 */
using UnityEngine;

public class PopUpList_Manager : MonoBehaviour {

	// Use this for initialization
	void Start ()
    {
        InitPopUpList();
	}
	
	// Update is called once per frame
	void Update () {
	
	}

    public void InitPopUpList()
    {
        // GameObject.Find returns null when no active object has this name. Each call adds the
        // eight labels again, so repeated calls create duplicates.
        GameObject PopupListObject = GameObject.Find("Popup List");
        UIPopupList PopupListScript = PopupListObject.GetComponent<UIPopupList>();
        PopupListScript.items.Add("one");
        PopupListScript.items.Add("two");
        PopupListScript.items.Add("three");
        PopupListScript.items.Add("four");
        PopupListScript.items.Add("five");
        PopupListScript.items.Add("six");
        PopupListScript.items.Add("seven");
        PopupListScript.items.Add("eight");
    }
}
