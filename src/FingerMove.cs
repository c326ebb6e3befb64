/*
 * Orbits this transform around target. One finger, or a held and moving mouse, changes yaw x and
 * pitch y, and a two-finger pinch steps the orbit distance. Update only collects input; LateUpdate
 * clamps the pitch and places the transform from the angles and distance. Input below strictY
 * pixels from the bottom edge is ignored. The pinch keeps the previous finger positions between
 * frames, and all-zero positions mean none are stored.
 */
using UnityEngine;

public class FingerMove : MonoBehaviour {

	public Transform target;
	/**
	* u/d/l/r 觸控直線距離
	**/
	public float distance = 5f;
	/**
	* l/r (+-) direction move
	**/
	public float xSpeed = 5f;
	/**
	* u/d (+-) direction move
	**/
	public float ySpeed = 2.4f;
	
	public float yMinLimit = -10f;
	public float yMaxLimit = 80f;
	
	/// <summary>
	/// Yaw and pitch in degrees, seeded from the starting rotation in Start.
	/// </summary>
	private float x;
	private float y;

	public float strictY = 100.0f;
	private bool isInit = true;

	private Vector3 oldPosition1;
	private Vector3 oldPosition2;

	/// <summary>
	/// Last mouse position used, so a button that is held but not moving does not rotate.
	/// </summary>
	private Vector3 oldMousePos;
	// Use this for initialization
	void Start () {
		Vector3 angles = transform.eulerAngles;
		x = angles.y;
		y = angles.x;
		
		if (rigidbody) {
			// Stops physics from rotating the body while this script sets its rotation.
			rigidbody.freezeRotation = true;
		}
	}
	
	// Update is called once per frame
	void Update () {
		if (Input.touchCount == 1) {
			//y座標小於屏幕高度10%時則不執行翻轉
			if (Input.GetTouch (0).position.y < strictY) {
				return;
			}
			if (Input.GetTouch (0).phase == TouchPhase.Moved) {
				x += Input.GetAxis ("Mouse X") * xSpeed;
				y -= Input.GetAxis ("Mouse Y") * ySpeed;
			}
		} else if (Input.touchCount == 2) {
			//y座標小於屏幕高度10%時則不執行翻轉
			if (Input.GetTouch (0).position.y < strictY || Input.GetTouch (1).position.y < strictY) {
				return;
			}
			if (Input.GetTouch (0).phase == TouchPhase.Moved || Input.GetTouch (1).phase == TouchPhase.Moved) {
				Vector2 newPos1 = Input.GetTouch (0).position;
				Vector2 newPos2 = Input.GetTouch (1).position;
				// With no positions stored, the current ones are used, so the first pinch frame
				// compares equal and changes nothing.
				if (isOldDistanceZero ()) {
					oldPosition1 = newPos1;
					oldPosition2 = newPos2;
				}
				//計算是否長度增減:0不變,1為增加,-1為減少
				int isMore = CompareLength (oldPosition1, oldPosition2, newPos1, newPos2);
				// Spreading the fingers moves 0.5 closer and pinching moves 0.5 away; the bound is
				// checked before each step, so starting from 5 the distance stays within 5 to
				// 12.5.
				if (isMore > 0) {
					if (distance > 5f) {
						distance -= 0.5f;
					}

				} else if (isMore < 0) {
					if (distance < 12.5f) {
						distance += 0.5f;
					}
				} else {

				}
				//更新成現在座標
				oldPosition1 = newPos1;
				oldPosition2 = newPos2;
			}
			//當手指離開螢幕時,原記錄的位置屬性會被重設為0值
			if (Input.GetTouch (0).phase == TouchPhase.Ended || Input.GetTouch (1).phase == TouchPhase.Ended) {
				oldPosition1.x = 0f;
				oldPosition1.y = 0f;
				oldPosition2.x = 0f;
				oldPosition2.y = 0f;
			}
			//debug 用
		} else if (Input.GetMouseButton (0) && oldMousePos != Input.mousePosition) {
			//y座標小於屏幕高度10%時則不執行翻轉
			if (Input.mousePosition.y < strictY) {
				return;
			}
			x += Input.GetAxis ("Mouse X") * xSpeed;
			y -= Input.GetAxis ("Mouse Y") * ySpeed;
			oldMousePos = Input.mousePosition;
		}
	}
	/**
	* 比較兩點直線距離增減:0 為不變,1為增加,-1為減少
	**/
	private int CompareLength (Vector2 oP1, Vector2 oP2, Vector2 nP1, Vector2 nP2) {
		float oldDistance = Vector2.Distance (oP1, oP2);
		float newDistance = Vector2.Distance (nP1, nP2);
		// A change of 1.5 pixels or less counts as no change, which filters jitter.
		if (newDistance - oldDistance > 1.5f) {
			return 1;
		}
		if (newDistance - oldDistance < -1.5f) {
			return -1;
		}
		return 0;

	}
	
	void LateUpdate () {
		if (target) {
			// Only pitch is clamped; yaw grows without limit.
			y = ClampAngle (y, yMinLimit, yMaxLimit);
			Quaternion rotation = Quaternion.Euler (y, x, 0);
			// Places the camera 1.2 units above and distance units behind the target before
			// rotation; at x = y = 0 and distance 5 it sits at target + (0, 1.2, -5).
			Vector3 negDistance = new Vector3 (0.0f, 1.2f, -distance);
			Vector3 position = rotation * negDistance + target.position;
			transform.rotation = rotation;
			transform.position = position;
		}
	}
	
	public static float ClampAngle (float angle, float min, float max) {
		// Removes one turn before clamping: 370 becomes 10, which lies inside -10 to 80.
		if (angle < -360)
			angle += 360;
		if (angle > 360)
			angle -= 360;
		return Mathf.Clamp (angle, min, max);
	}

	/**
	* 判斷是否為初始化記錄位置
	* @return 是true 否flase
	**/
	private bool isOldDistanceZero () {
		if (oldPosition1.x == 0 && oldPosition1.y == 0 
		    && oldPosition2.x == 0 && oldPosition2.y == 0) {
			return true;
		}
		return false;
	}
}
