using UnityEngine;

public class KenItemMove : MonoBehaviour {

	public GameObject ScrollObejct;


	private Vector2 ScrollPosition=Vector2.zero;
	private Vector2 LastDeltaPos=Vector2.zero;
	// Use this for initialization
	void Start () {
		ScrollPosition = ScrollObejct.transform.localPosition;
	}
	
	// Update is called once per frame
	void Update () {
		if (Input.touchCount > 0)
		{
			if(Input.GetTouch(0).phase == TouchPhase.Moved){
				ScrollPosition.y += Input.GetTouch(0).deltaPosition.y;				
			}
		}
	}
}
