/*
 * Prints 1.3234344 rounded to two decimals on start; the float widens to double and Math.Round
 * gives 1.32.
 */
using UnityEngine;

public class TestMath : MonoBehaviour {
	
	// Use this for initialization
	void Start () {
		float fIn = 1.3234344f;
		print(global::System.Math.Round(fIn,2).ToString());
	}
	
	// Update is called once per frame
	void Update () {
		
	}
}
