/*
 * Counts elapseTime down by each frame's delta and, once it reaches zero, loads the scene named in
 * backSceneName.
 */
using UnityEngine;

public class EmptySceneManage : MonoBehaviour {
	public string backSceneName;
	public float elapseTime = 5f;
	// Use this for initialization
	void Start () {
		print ("Come to empty scene");
	}
	
	// Update is called once per frame
	void Update () {
		elapseTime -= Time.deltaTime;
		if (elapseTime <= 0) {
			print ("Time up: force to quit empty scene");
			Application.LoadLevel (backSceneName);
		}
	}
}
