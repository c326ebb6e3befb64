/*
 * Stores a target GameObject, its name and a function name. ObjectFind replaces the target by
 * looking it up by name.
 */
using UnityEngine;



public class UserSettingManagerScript : MonoBehaviour {
	public GameObject targetObject;
	public string targetObejctStr;
	public string functionName;

	void Start () {

	}

	void Update () {
	}
	
	private void ObjectFind(string StrName)
	{
		targetObject  = GameObject.Find(StrName);
	}
}
