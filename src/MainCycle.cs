using UnityEngine;

public class MainCycle : MonoBehaviour
{
	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
        gameObject.transform.RotateAround(gameObject.transform.position, Vector3.back, 8.0f);
	}
}
