/*
 * At start, rotates the object -5 degrees about its forward axis; Update re-fetches its UITexture.
 */
using UnityEngine;

public class FaceDegArrow : MonoBehaviour
{
	int i = 0;
	UITexture texture;

	void Start ()
	{
		transform.RotateAround (transform.position, Vector3.forward, -5);
	}
	
	void Update ()
	{
		texture = transform.GetComponent<UITexture>();
	}
}
