/*
 * Two click handlers each hide or show a pair of objects: one pair for the back swing, one for the
 * down swing. Each flag holds the state for its pair. When the flag is true, the next click shows
 * the pair and clears the flag. When it is false, the next click hides the pair and sets the flag.
 */
using UnityEngine;

public class SwingValueDynamic : MonoBehaviour
{
	bool isClickToBigger1 = false;
	bool isClickToBigger2 = false;
	
	public UILabel downLabel;
	public UILabel backLabel;

	public GameObject downAccuracyLabel;
	public GameObject downLocation;

	public GameObject backAccuracyLabel;
	public GameObject backLocation;
	// Use this for initialization
	void Start () 
	{
		// Both start false, so the first click on either button hides its pair and the second
		// click shows it again.
		isClickToBigger1 = false;
		isClickToBigger2 = false;
	}
	
	// Update is called once per frame
	void Update () 
	{
	}
	void OnBackSwingClick()
	{
		// The back and down flags are independent, so each pair keeps its own visibility.
		if(isClickToBigger1 == true)
		{
			backLocation.SetActiveRecursively(true);
			backAccuracyLabel.SetActiveRecursively(true);
			isClickToBigger1 = false;
		}
		else
		{
			backLocation.SetActiveRecursively(false);
			backAccuracyLabel.SetActiveRecursively(false);
			isClickToBigger1 = true;
		}
	}
	void OnDownSwingClick()
	{
		if(isClickToBigger2 == true)
		{
			downLocation.SetActiveRecursively(true);
			downAccuracyLabel.SetActiveRecursively(true);
			isClickToBigger2 = false;
		}
		else
		{
			downLocation.SetActiveRecursively(false);
			downAccuracyLabel.SetActiveRecursively(false);
			isClickToBigger2 = true;
		}
	}
}
