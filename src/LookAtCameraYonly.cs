/*
 * Each frame, turns the object away from the camera, then tilts it by ten degrees.
 */
using UnityEngine;

public class LookAtCameraYonly : MonoBehaviour
{
	public Camera cameraToLookAt;
	
	void Update()
	{
		Vector3 v = transform.position - cameraToLookAt.transform.position;
		transform.LookAt(transform.position + v);
		transform.Rotate(Vector3.left, -10f);
	}
}
