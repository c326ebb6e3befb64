/*
 * Turns horizontal mouse drags that start on a target object into a float position, smoothValue,
 * over integer slots 0..maxValue, each slot partWidth screen units wide. While the button is held,
 * smoothValue follows the pointer, clamped slightly past both ends. On release it may switch
 * currentValue to the nearest slot, projected from recent drag motion. When nothing is dragging,
 * Update eases smoothValue toward currentValue. Setup must run before drags scale correctly; it
 * runs automatically after a short wait unless skipAutoSetup is set.
 */
using UnityEngine;
using System.Collections;

public class SwipeControlFor3D : MonoBehaviour
{
	public bool controlEnabled = true;
	public bool allowInput = true;
	public bool skipAutoSetup;
	
	public float partWidth;
	
	/// <summary>
	/// Slots per screen unit, set to 1/partWidth by Setup; for example, partWidth 200 gives 0.005,
	/// so a 200-unit drag moves one slot.
	/// </summary>
	private float partFactor = 1;
	
	public int startValue;
	public int currentValue;
	public int maxValue;
	
	public Transform targetObject;
	
	public Rect mouseRect;
	
	public Matrix4x4 matrix = Matrix4x4.identity;
	
	public bool clickEdgeToSwitch = true;
	public Rect leftEdgeRectForClickSwitch;
	public Rect rightEdgeRectForClickSwitch;
	
	private bool touched;
	
	private int[] fingerStartArea = new int[5];
	private int mouseStartArea;

	public float smoothValue;
	private float smoothStartPos;
	private float smoothDragOffset = 0.2f;

	private float lastSmoothValue;
	
	/// <summary>
	/// Holds the last five smoothValue samples, newest at index 0; their average is used on release
	/// to estimate drag momentum.
	/// </summary>
	private float[] prevSmoothValue = new float[5];
    private float realtimeStamp;

    private float xVelocity;
    public float maxSpeed = 20.0f;

	private Vector2 mStartPos;

    private Vector3 pos;
    private Vector2 tPos;

	public bool debug;

	IEnumerator Start ()
	{
		if(clickEdgeToSwitch && !allowInput)
		{
			Debug.LogWarning("You have enabled clickEdgeToSwitch, but it will not work because allowInput is disabled!", this);
		}
		
		// Until this wait ends and Setup runs, partFactor stays 1.
		yield return new WaitForSeconds(0.2f);
		
		if(!skipAutoSetup)
		{
			Setup();
		}
	}
	
	public void Setup ()
	{
		partFactor = 1 / partWidth;
	
		// smoothValue takes the old currentValue before currentValue becomes startValue, so the
		// display then eases from the old slot to startValue.
		smoothValue = currentValue;
		currentValue = startValue;
		
		// A zero matrix cannot be inverted, and Update maps the pointer through matrix.inverse, so
		// it falls back to identity.
		if(matrix == Matrix4x4.zero)
		{
			matrix = Matrix4x4.identity.inverse;
		}
	}
	
	public void SetMouseRect (Rect myRect)
	{
		mouseRect = myRect;
	}
	
	public void CalculateEdgeRectsFromMouseRect ()
	{
		CalculateEdgeRectsFromMouseRect(mouseRect);
	}

	/// <summary>
	/// Splits the rect into halves; x 0 and width 400 give a left rect at 0..200 and a right rect
	/// at 200..400.
	/// </summary>
	public void CalculateEdgeRectsFromMouseRect (Rect myRect)
	{
		leftEdgeRectForClickSwitch.x = myRect.x;
		leftEdgeRectForClickSwitch.y = myRect.y;
		leftEdgeRectForClickSwitch.width = myRect.width * 0.5f;
		leftEdgeRectForClickSwitch.height = myRect.height;
		
		rightEdgeRectForClickSwitch.x = myRect.x + myRect.width * 0.5f;
		rightEdgeRectForClickSwitch.y = myRect.y;
		rightEdgeRectForClickSwitch.width = myRect.width * 0.5f;
		rightEdgeRectForClickSwitch.height = myRect.height;
	}
		
	public void SetEdgeRects (Rect leftRect, Rect rightRect)
	{
		leftEdgeRectForClickSwitch = leftRect;
		rightEdgeRectForClickSwitch = rightRect;
	}
	
	/// <summary>
	/// It is only called with the five-sample history, so the length is never zero here.
	/// </summary>
	private float GetAvgValue (float[] arr)
	{
		// Calculates average of array of floats
		
		float tempTotal = 0.0f;
		for(int j = 0; j < arr.Length; j++)
		{
			tempTotal += arr[j];
		}
		
		return tempTotal/arr.Length;
	}
	
	private void FillArrayWithValue (float[] arr, float val)
	{
		for(int j = 0; j < arr.Length; j++)
		{
			arr[j] = val;
		}
	}
	
	private void Update ()
	{
		if(controlEnabled)
		{
			touched = false;
		
			// Mouse controls
			// --------------
			if(allowInput)
			{
				if(Input.GetMouseButton(0) || Input.GetMouseButtonUp(0))
				{
	                // Flips y so the origin is top-left, as in GUI space; the point is then mapped
	                // through the inverse matrix into tPos.
	                pos = new Vector3(Input.mousePosition.x, Screen.height - Input.mousePosition.y, 0);
		
					tPos = matrix.inverse.MultiplyPoint3x4(pos);
				
					// A drag only begins when the press ray hits targetObject within 200 units.
					if(Input.GetMouseButtonDown(0))
					{
						Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
						RaycastHit hit;
	
						if (Physics.Raycast(ray, out hit, 200))
						{
							if (hit.transform == targetObject)
							{
								mouseStartArea = 1;
							}
						}

						
					}
	
					if(mouseStartArea == 1)
					{
						touched = true;
	
						if(Input.GetMouseButtonDown(0))
						{
							mStartPos = tPos;
							// The start offset is chosen so smoothValue is unchanged at the press
							// point; moving the pointer left raises it, e.g. 100 units at factor
							// 0.005 adds 0.5.
							smoothStartPos = smoothValue + tPos.x * partFactor;
							FillArrayWithValue(prevSmoothValue, smoothValue);
						}
	
						smoothValue = smoothStartPos - tPos.x * partFactor;
						
						// Allows at most 0.12 of overshoot past either end while dragging.
						if(smoothValue < -0.12f)
						{
							smoothValue = -0.12f;
						}
						else if(smoothValue > maxValue + 0.12f)
						{
							smoothValue = maxValue + 0.12f;
						}
						
						// On release, a move under 5 units (squared length 25) is treated as a tap
						// and keeps the slot. Otherwise the value is projected as smoothValue plus
						// its change from the five-sample average, and the slot changes only if
						// that projection is more than 0.2 away from currentValue.
						if(Input.GetMouseButtonUp(0))
						{
							if((tPos - mStartPos).sqrMagnitude < 25)
							{
							}
							else if(currentValue - (smoothValue + (smoothValue - GetAvgValue(prevSmoothValue))) > smoothDragOffset ||
								currentValue - (smoothValue + (smoothValue - GetAvgValue(prevSmoothValue))) < -smoothDragOffset )
							{
								// For example, smoothValue 2.4 and an average of 2.2 project to
								// 2.6, which rounds to slot 3.
								currentValue = (int)Mathf.Round(smoothValue + (smoothValue - GetAvgValue(prevSmoothValue)));
		
								// The drag trend seeds SmoothDamp's velocity so the ease continues
								// in the drag direction.
								xVelocity = smoothValue - GetAvgValue(prevSmoothValue);
	
								if(currentValue > maxValue)
								{
									currentValue = maxValue;
								}
								else if(currentValue < 0)
								{
									currentValue = 0;
								}
							}
							
							mouseStartArea = 0;
						}
	
						// Shifts the history one place so the oldest sample drops off.
						for(int i = prevSmoothValue.Length - 1; i > 0; i--)
						{
							prevSmoothValue[i] = prevSmoothValue[i - 1];
						}
	
						prevSmoothValue[0] = smoothValue;
					}				
				}
			}
	
			if(!touched)
			{
				// Eases over 0.3 s, capped by maxSpeed, with the real time since the previous
				// frame as the step; realtimeStamp is refreshed every enabled frame.
				smoothValue = Mathf.SmoothDamp(smoothValue, currentValue, ref xVelocity, 0.3f, maxSpeed, Time.realtimeSinceStartup - realtimeStamp);
			}
			
			realtimeStamp = Time.realtimeSinceStartup;
		}
	}
	
	private void OnGUI ()
	{
		if(debug)
		{
			if(Input.touchCount > 0)
			{
				GUI.Label(new Rect(Input.GetTouch(0).position.x + 15, Screen.height - Input.GetTouch(0).position.y - 60, 200, 100), "pos : " + pos + "\ntPos: " + tPos);
			}
	
			// Draws the debug box in the same transformed space that tPos uses.
			GUI.matrix = matrix;
			
			GUI.Box(mouseRect, GUIContent.none);
		}
	}
}
