/*
 * Start stores this GameObject as the shared container that NewItemMove eases toward the selected
 * index.
 */
using UnityEngine;

public class NewListViewManagerScript : MonoBehaviour {


	public GameObject ClubsItem;
	public Transform 	pointPalen ;
	
	public GameObject BlackPoint;
	public GameObject WhitePoint;

	// Use this for initialization
	void Start () {
		
		GlobeDataScript.objManagerObject = this.gameObject;
				
		

	}
}
