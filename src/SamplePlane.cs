/*
 * Records the first horizontal drag delta and publishes it to GlobeData on the next press event.
 */
using UnityEngine;

public class SamplePlane : MonoBehaviour {
	
	bool isTouch;
	
	bool isRight;
	bool isLeft;
	
	bool isOnDrag;
	
	float deltaX;
	
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}
	
	void OnDrag(Vector2 delta)
	{
		// 不讓同時拖拉二個以上的地方
		if(!isTouch){
				// A delta.x of exactly 0.5 sets neither direction flag, but deltaX is still
				// stored.
				if(delta.x > 0.5f){
					isRight = true;
					isOnDrag = true;
				}
				else if(delta.x <0.5f){
					isLeft = true;
					isOnDrag = true;
				}
				
				// For example, a delta.x of 1.5 becomes 300.
				deltaX = delta.x*200;
		}
		// After the first drag, isTouch blocks updates until OnPress, so only that first delta is
		// kept.
		isTouch = true;
	}
	
	/// <summary>
	/// NGUI calls this on both press and release, so each one copies deltaX, zeroes it, clears the
	/// flags and sets isChange.
	/// </summary>
	void OnPress(bool bEnd)
	{	
		GlobeData.G_fDelta = deltaX;
		deltaX = 0;
		 
		isTouch = false;
		isLeft = false;
		isRight = false;
		GlobeData.isChange = true;
	}
	
	void Click()
	{
		if(isOnDrag){
			isOnDrag = false;
		}
	}
}
