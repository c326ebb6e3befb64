/*
 * Each frame sets this object's Y rotation to 90° times the smoothValue of the SwipeControlFor3D
 * on KCCtrl.
 */
using UnityEngine;

public class DemoManagement : MonoBehaviour
{
	public GameObject KCCtrl;
	
	// Use this for initialization
	void Start ()
	{
	}
	
	// Update is called once per frame
	void Update ()
	{
		var angY =KCCtrl.GetComponent<SwipeControlFor3D>().smoothValue * 90;
		var ang = new Vector3(0, angY, 0);
		transform.eulerAngles = ang;
		
	}
}
