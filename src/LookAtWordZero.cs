/*
 * Each frame, faces the world Y axis at the object's own height, then pitches 20 degrees about
 * local right.
 */
using UnityEngine;

public class LookAtWordZero : MonoBehaviour {
	
    void Update () {
        Vector3 heading = Vector3.zero - transform.position;
        heading.x = heading.z = 0;
        Vector3 lateralVec = Vector3.zero -  heading;
        lateralVec.y = -transform.position.y;
        transform.LookAt(-lateralVec);
        transform.Rotate(Vector3.right, 20);
    }
}
