/*
 * Shows frames per second on an NGUI label; the rate is recomputed once at least a second has
 * passed and is shown every frame in between.
 */
using UnityEngine;
using System;

public class FPS : MonoBehaviour {

	public UILabel labelFPS;

	private int frameCount = 0;
	private float accumulatedTime = 0.0f;
	private float fps;

	// Use this for initialization
	void Start () {

	}
	
	// Update is called once per frame
	void Update () {
		accumulatedTime += Time.deltaTime;
		frameCount++;

		if (accumulatedTime >= 1) { // over 1 second
			// Frames divided by the time that actually passed: 61 frames over 1.02 s give 59.8,
			// shown as FPS:59; before the first second has passed it shows 0.
			fps = frameCount / accumulatedTime;
			frameCount = 0;
			accumulatedTime = 0;
		}

		int computedFPS = (int)fps;

		if (labelFPS != null)
			labelFPS.text = "FPS:" + Convert.ToString (computedFPS);
		else
			Debug.LogError ("FPS:" + Convert.ToString (computedFPS));
	}
	
}
