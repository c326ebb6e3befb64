using UnityEngine;

public class ButtonClickForHistory : MonoBehaviour {

	public GameObject IconObject;

	private bool IsItemOpen=false;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	public void DateLabelChuange()
	{
		Quaternion a = new Quaternion();
		a[0] = 180;
		TweenRotation.Begin(IconObject, 0.2F, a);
	}
}
