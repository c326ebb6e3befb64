/*
 * Copies the anchor object's world position onto this object every frame.
 */
using UnityEngine;

public class PosAnchor : MonoBehaviour {
	public GameObject posAnchor;
		
	void Update () {
        transform.position = posAnchor.transform.position;
    }
}
