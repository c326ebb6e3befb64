/*
 * Compares the current material on obj3dText with colorMesh by name when save is clicked. The
 * current name is cut at its first '(' and stripped of all spaces before the comparison. One
 * second later the coroutine restores the material captured at Start if the names matched, or
 * applies colorMesh if they did not.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class ChangeColorTest : MonoBehaviour
{
	public GameObject obj3dText;
	public Material colorMesh;
	private Material backupColor;
	// Use this for initialization
	void Start ()
	{
		// Captured once, so each later matching save reverts to the material the text had when the
		// scene began.
		backupColor = obj3dText.GetComponent<MeshRenderer> ().material;
	}
	
	// Update is called once per frame
	void Update ()
	{
	}
	
	void OnSaveClick ()
	{
		Material GetThisColor = obj3dText.GetComponent<MeshRenderer> ().material;
		// Unity names per-renderer material instances like "Red (Instance)"; splitting on '('
		// keeps "Red ", and the Replace below turns it into "Red".
		string[] ColorString = GetThisColor.name.Split (new char[]{ '(' });
		string FinalStromg = ColorString [0];
		FinalStromg = FinalStromg.Replace (" ", string.Empty);
		
		string TargetColorString = colorMesh.name;
		
		bool FinalBool = FinalStromg.Equals (TargetColorString);
		
		// Started by name, so this string must match the coroutine method exactly; the bool is
		// passed as its single argument.
		StartCoroutine ("WaittingForChangeColor", FinalBool);
	}
	
	public IEnumerator WaittingForChangeColor (bool bdebug)
	{
		yield return new WaitForSeconds (1.0f);
		{
			// A match means colorMesh is already showing, so repeated clicks switch back and forth
			// between the two materials.
			if (bdebug) {
				obj3dText.GetComponent<MeshRenderer> ().material = backupColor;
			} else {
				obj3dText.GetComponent<MeshRenderer> ().material = colorMesh;
			}
		}
	}
}
