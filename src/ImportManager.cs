/*
 * Reads the text of three NGUI labels, wraps them as key, email and password elements inside one
 * iTrainer XML string, and passes that string to Plugins.registerUser.
 */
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

		// SecurityElement.Escape turns XML-special characters into entities, so a value such as
		// a&b is sent as a&amp;b and cannot break the element structure.
		userdata += "<iTrainer><key>" + System.Security.SecurityElement.Escape(key) + "</key>";
		userdata += "<email>" + System.Security.SecurityElement.Escape(email) + "</email>";
		userdata += "<password>" + System.Security.SecurityElement.Escape(password) + "</password></iTrainer>";

		Plugins.registerUser(userdata);


	}

}
