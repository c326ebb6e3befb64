/*
 * Posts the text of two NGUI labels as form fields to urladdress and logs the reply or the error.
 * ClickButtonToSendData is a coroutine, so it runs only when started with StartCoroutine.
 */
using UnityEngine;
using System.Collections;

public class KenSendData : MonoBehaviour {
	
	public string urladdress;
	public GameObject InputLabel_userName;
	public GameObject InputLabel_passWord;
	
	public string post_userName;
	public string post_passWord;
	
	private string userName;
	private string userPassWord;
	
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	public IEnumerator ClickButtonToSendData()
	{		

		WWWForm tmpForm = new WWWForm();

		UILabel labeluserName= InputLabel_userName.GetComponent<UILabel>();
		// A missing UILabel leaves its field out of the form; the field names come from
		// post_userName and post_passWord.
		if (labeluserName)
		{
			tmpForm.AddField(post_userName, labeluserName.text);			
		}

		UILabel labelpassWord= InputLabel_passWord.GetComponent<UILabel>();
		if (labelpassWord)
		{
			tmpForm.AddField(post_passWord, labelpassWord.text);			
		}

		WWW download = new WWW(urladdress.ToString(),tmpForm);
		
		// Yielding the WWW suspends the coroutine until the request has finished.
		yield return download;
		
		if(download.error != null)
		{
			Debug.LogError( "Error! " + download.error );
		}
		else
		{
			print("Finished Uploading Screenshot\n");
			print(download.text);
		}
	}
	
}
