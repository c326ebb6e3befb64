/*
 * At Start, draws the local record's backswing in cyan and downswing in green as VectorLine
 * objects, plus a third, clear-colored line over the back points. Points are parsed into
 * ArrayLists and then copied to Vector3 arrays for the VectorLine constructors.
 */
using UnityEngine;
using System.Collections;

public class DrawLineSample : MonoBehaviour {
	public VectorLine orbitLine;
	public VectorLine orbitLine2;
	public VectorLine tOrbitLine;
	private ArrayList points;
	private ArrayList points2;
	private int curPointI = 0;
	
	private string vectorToEdit = "use ',' seperate X Y Z";
	// Use this for initialization
	void Start () {
		NGUIDebug.Log("Begin draw line");
		NGUIDebug.Log("impMph is:" + MemoryScript.locSwingRecord.impMph);
		string bakPoints = MemoryScript.locSwingRecord.backPointsStr;
		string downPoints = MemoryScript.locSwingRecord.downPointsStr;
		
		points = getPointsWithString(bakPoints);
		points2 = getPointsWithString(downPoints);
		
		
		Vector3[] linePoints = (Vector3[])points.ToArray(typeof(Vector3));
		Vector3[] linePoints2 = (Vector3[])points2.ToArray(typeof(Vector3));
		orbitLine = new VectorLine("OrbitLineBackSwing", linePoints, null, 1.0f, LineType.Continuous);
		orbitLine2 = new VectorLine("OrbitLineDownSwing", linePoints2, null, 1.0f, LineType.Continuous);
		tOrbitLine = new VectorLine("hideOrbitLine", linePoints, null, 1.0f, LineType.Continuous);
		Vector.SetColor(orbitLine, Color.cyan);
		Vector.SetColor(orbitLine2, Color.green);
		Vector.SetColor(tOrbitLine, Color.clear);
		Vector.DrawLine3DAuto(orbitLine);
		Vector.DrawLine3DAuto(orbitLine2);
		Vector.DrawLine3DAuto(tOrbitLine);
	}
	
	// Update is called once per frame
	void Update () {

	}
	
	/// <summary>
	/// Every '|'-separated entry must hold three numbers; there is no skip, so an empty or short
	/// entry throws. y is raised by 2 before x and y are negated: '1,0.5,3' gives (-1,-2.5,3).
	/// </summary>
	ArrayList getPointsWithString(string pointsStr)
	{
		float x = 0.0f, y = 0.0f, z = 0.0f;
		int i = 0;
		ArrayList points = new ArrayList();
		string[] p = pointsStr.Split('|');
		foreach (string data in p) {
			string[] info = data.Split (','); 
			for (i=0; i<3; i++) {
				if (i == 0) {
					x = float.Parse (info [i]);  
				} else if (i == 1) {
					y = float.Parse (info [i]) + 2;
				} else {
					z = float.Parse (info [i]);
				}   
			}
			points.Add(new Vector3(-x, -y, z));
		}
		return points;
	}
}
