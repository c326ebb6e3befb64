/*
 * Spins its object every frame about an axis through its own position, so it turns in place, with
 * direction picking the world axis. The step is per frame, not per second: speedAngle 5 at 60
 * frames a second gives 300 degrees a second.
 */
using UnityEngine;

public class RotationTool : MonoBehaviour 
{
	public int speedAngle = 5;
	public string direction = null;
	public bool isOtherCenterPoint  = false;
	public Transform otherCenterPoint = null;
	void Update() 
	{
		Vector3 RootPoint = gameObject.transform.position;
		// A null or unrecognized direction, including the default null, falls to the default case
		// and spins about Vector3.back like "back".
		switch (direction) 
		{
		case "back":
			gameObject.transform.RotateAround(RootPoint,Vector3.back,speedAngle);
			break;
		case "forward":
			gameObject.transform.RotateAround(RootPoint,Vector3.forward,speedAngle);
			break;
		case "up":
			gameObject.transform.RotateAround(RootPoint,Vector3.up,speedAngle);
			break;
		case "down":
			gameObject.transform.RotateAround(RootPoint,Vector3.down,speedAngle);
			break;
		case "left":
			gameObject.transform.RotateAround(RootPoint,Vector3.left,speedAngle);
			break;
		case "right":
			gameObject.transform.RotateAround(RootPoint,Vector3.right,speedAngle);
			break;
		default:
			gameObject.transform.RotateAround(RootPoint,Vector3.back,speedAngle);
			break;
		}
	}
}
