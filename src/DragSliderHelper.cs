/*
 * Turns a press or drag on this NGUI object into a slider value from 0 to 1, while Update keeps an
 * info object's x at the thumb's x plus an offset. The touch ray is cast onto the object's plane,
 * and its local x is measured from the box collider's left edge over the collider's width.
 */
using UnityEngine;

/*
 * It's message & function test for search sport how to drag and drop in NGUI
 */
public class DragSliderHelper : MonoBehaviour {
	
	public float updatedSliderValue = 0;
	public GameObject ThumbObj;
	public GameObject ThumbInfoObj;
	public float thumbInfoOffset = 0;
	
	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
		Vector3 tmpThumbPos = ThumbObj.transform.localPosition;
		Vector3 tmpThumbInfoPos = ThumbInfoObj.transform.localPosition;
		tmpThumbInfoPos.x = tmpThumbPos.x+thumbInfoOffset;
		ThumbInfoObj.transform.localPosition = tmpThumbInfoPos;
	}
	
	void OnDrag()
	{
		updatedSliderValue = updateSlider(gameObject);
	}
	
	void OnPress()
	{
		updatedSliderValue = updateSlider(gameObject);
	}
	
	float updateSlider(GameObject targetSlider)
	{
		BoxCollider coll = targetSlider.GetComponent<BoxCollider>();
		Transform trans = targetSlider.transform;

		// A missing collider, camera or touch, or a ray parallel to the plane, yields 0.
		if (coll == null || UICamera.currentCamera == null ||
			UICamera.currentTouch == null)
			return 0f;

		UICamera.currentTouch.clickNotification = UICamera.ClickNotification.None;
		Ray ray = UICamera.currentCamera.ScreenPointToRay(UICamera.currentTouch.pos);
		Plane plane = new Plane(trans.rotation * Vector3.back, trans.position);
		float dist;

		if (!plane.Raycast(ray, out dist))
			return 0f;
		
		Vector3 lo = trans.localPosition + coll.center - coll.extents;
		Vector3 localOffset = trans.localPosition - lo;
		Vector3 localCursor = trans.InverseTransformPoint(ray.GetPoint(dist));
		// localOffset equals extents minus center, which shifts x so the left edge reads 0: width
		// 200, center 0 and cursor x 50 give (50+100)/200 = 0.75.
		Vector3 diff = localCursor + localOffset;
		float slider = diff.x/coll.size.x;
		if(slider < 0){
			slider = 0;
		}
		if(slider > 1){
			slider = 1;
		}
		return slider;
	}
}
