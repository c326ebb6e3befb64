/*
 * Spaces the children of the assigned Transform evenly on a circle in the XZ plane at start. Every
 * frame it then sets that Transform's Y rotation from a SwipeControl's smoothed value. The public
 * transform field, not the component's own, is what gets positioned and rotated.
 */
using UnityEngine;

public class CycleModel : MonoBehaviour
{
	public float radius = 10f;
	private float speed = 0.5f;
	private float delta;
	private SwipeControlFor3D swipeCtrl;
	public GameObject SwipeObject;
	public Transform transform;
	
	private float minXPos 	   		= 0;
	private float maxXPos				= 115;
	
	private float xDist				= 0;
	private float xDistFactor			= 0;
	
	private float swipeSmoothFactor		= 10;
	
	
	private float rememberYPos			= 0;
	private int nCount					= 0;
	
	
	
	// use this for initialization
	void Start()
	{
		// delta becomes −0.5° in radians, about −0.00873, which shifts every child slightly.
		delta -= Mathf.Deg2Rad * speed;
		for (var t = 0; t < transform.childCount; t ++)
		{
			Transform child = transform.GetChild(t);
			
			
			var ang = 360 * Mathf.Deg2Rad;	//(360° in rad)
			// The multiply covers (t + delta), so angle = 2π(t + delta) / childCount. With 4
			// children and t = 1 that is about 1.557 rad, placing the child at x ≈ 0.14, z ≈ 10
			// for radius 10.
			ang *= t + delta;
			ang /= transform.childCount;
			
			var x = radius * Mathf.Cos(ang);
			var z = radius * Mathf.Sin(ang);
			
			Vector3 pos = child.localPosition;

			pos.x = x;
			pos.z = z;
			

			
			child.localPosition = pos;
		}
		
		swipeCtrl = SwipeObject.GetComponent<SwipeControlFor3D>();
		swipeCtrl.SetMouseRect(new Rect(0,0,Screen.width,Screen.height));
		// The swipe area covers the whole screen and is set before Setup.
		swipeCtrl.Setup();
	}
	
	void Update()
	{
		// For example, a smoothValue of 2 turns the object 180°.
		var angY = swipeCtrl.smoothValue * 90;
		var ang = new Vector3(0, angY, 0);
		transform.eulerAngles = ang;
	}
}
