using UnityEngine;

public class ImportManager : MonoBehaviour {

	public GameObject keylabel;
	public GameObject emaillabel;
	public GameObject passwordlebel;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	public void WriteDataIntoIOS()
	{
		string key = keylabel.GetComponent<UILabel>().text;
		string email = emaillabel.GetComponent<UILabel>().text;
		string password = passwordlebel.GetComponent<UILabel>().text;

		string userdata = string.Empty;

		userdata += key+",";
		userdata += email+",";
		userdata += password+",";

		Plugins.registerUser(userdata);


	}

}
