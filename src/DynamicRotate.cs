using UnityEngine;

public class DynamicRotate : MonoBehaviour {
	
	public UISlider processObject;
	
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		if(processObject == null){
			transform.RotateAround(transform.position, Vector3.back, 1f);
			return;
		}
		if(processObject.sliderValue < 1){
			transform.RotateAround(transform.position, Vector3.back, 1f);
		}
	}
}
