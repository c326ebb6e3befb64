using UnityEngine;

public class NewGuideManager : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	public void OnClick(GameObject vobject){
		
		if( vobject.active == true ){
			vobject.SetActiveRecursively(false);
		}
	}
}
