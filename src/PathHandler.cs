/*
 * Moves this object along a path of points with iTween and offers a restart button once the move
 * ends. Start builds the path and starts the tween. At the end iTween calls complete, which
 * enables the GUI button. Pressing the button puts the object back at the origin with no rotation
 * and runs the tween again.
 */
using UnityEngine;
using System.Collections.Generic;

public class PathHandler : MonoBehaviour {

	public GUIStyle style;
	public int time;
	List<Vector3> path;

	bool buttonActivated;
	string pointsStr;
	void Awake () {
		// Created here so OnDrawGizmos has a list before Start builds the path.
		path = new List<Vector3>();
	}

	// Use this for initialization
	void Start () {
		iLineData i = new iLineData ();
		i.deformScope = iLineData.DEFORM_SCOPE.RIGHT_SCOPE;
		pointsStr = i.getTestLineData ();
		// Turns the point string into positions with a factor of 0.03, then passes them through
		// compactAxisFromWorldVector.
		path  =  PointsHelper.getPointsWithScale (pointsStr, 0.03f);
		path = PointsHelper.compactAxisFromWorldVector (path);
		// Reads path[1], so the built path needs at least two points.
		print ("path:::" + path [1].x + "," + path [1].y + "," + path [1].z);
		tween ();
	}
	
	void OnGUI () {
		// The button only responds after a move has finished.
		if (buttonActivated==true && GUI.Button(new Rect(67f, 178f, 113f, 32f),  "", style)) {
			reset();
			tween();
		}
	}
	void OnDrawGizmos(){
		if (path == null) return;
		iTween.DrawPath(path.ToArray());
	}
	
	void tween(){
		// Runs for time seconds, turns to face along the path, eases in and out, and names
		// complete as the callback at the end.
		iTween.MoveTo(gameObject,iTween.Hash("path",path.ToArray(),"time",time,"orienttopath",true,"looktime",0.6,"easetype","easeInOutSine","oncomplete","complete"));
	}


	void reset(){
		buttonActivated=false;
		transform.position = new Vector3(0.0f,0,0.0f);
		transform.eulerAngles = new Vector3(0.0f,0,0.0f);
	}
	
	void complete(){
		buttonActivated=true;
	}
}
