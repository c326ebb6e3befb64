/*
 * Each frame takes targetP's world position and casts a physics ray from the UI camera's position,
 * toward that position.
 */
using UnityEngine;

public class TestRayManage : MonoBehaviour {
	
	public GameObject targetP;
	
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		RTCurItemNum();
	}
	
	public int RTCurItemNum()
	{
	    Vector3 v3 = targetP.transform.position;
	    Ray ray = UICamera.mainCamera.ScreenPointToRay(v3);
	 
	    RaycastHit hit1;
	 
	    if (Physics.Raycast(UICamera.mainCamera.transform.position, v3 - UICamera.mainCamera.transform.position, out hit1))
	    {
	    }
	    // RTCurItemNum returns 0 in every case, whether or not the cast hits.
	    return 0;
	}
}
