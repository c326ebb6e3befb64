/*
 * Reveals the local record's backswing on this object's LineRenderer, adding one point every tenth
 * frame, scaled by Scale. Alternatively, callDrawLine draws the first N points at once.
 */
using UnityEngine;
using System.Collections.Generic;

public class LineMaker : MonoBehaviour {

	public int Scale = 5;
	public int locState = 0;
	public float lineWidth = 0.008f;
	
	LineRenderer renderer;
	int count = 0;
	List<Vector3> lineBackVectors;
	List<Vector3> lineDownVectors;
	string pointsBackStr = string.Empty;
	string pointsDownStr = string.Empty;
		
	void Start () {
		if (renderer == null) {
			renderer = GetComponent<LineRenderer>();
			renderer.SetWidth (lineWidth, lineWidth);	
		}
		
		pointsBackStr = MemoryScript.locSwingRecord.backPointsStr;
		pointsDownStr = MemoryScript.locSwingRecord.downPointsStr;
		
		lineBackVectors = ParseVertexs(pointsBackStr);
		lineDownVectors = ParseVertexs(pointsDownStr);
	}
	
	// Update is called once per frame
	void Update () {
		if(renderer == null){
			return;
		}
		if(Time.frameCount%10!=0){
			return;
		}
		if(count >= lineBackVectors.Count){
			return;
		}
		count += 1;
		renderer.SetVertexCount(count);
		renderer.SetPosition (count-1, lineBackVectors[count-1]*Scale);
	}

	/// <summary>
	/// vectorCount must not exceed the back point count. count is left unchanged here, so the next
	/// point Update adds resizes the line to count plus one.
	/// </summary>
	public void callDrawLine(int vectorCount){
		renderer.SetVertexCount(vectorCount);
		for (int i=0; i<vectorCount; i++) {
			renderer.SetPosition (i, lineBackVectors[i]*Scale);
		}
	}

	/// <summary>
	/// There is no null check, mirroring or scaling here; entries with fewer than three fields are
	/// skipped.
	/// </summary>
	public List<Vector3> ParseVertexs(string points){
		List<Vector3> ret = new List<Vector3>();

		string[] pointsArray = points.Split('|');
		foreach (string pointStr in pointsArray) {
			string[] pointsVal = pointStr.Split (',');
			if(pointsVal.Length < 3) {
				continue;
			}
			Vector3 tmpValue = new Vector3(float.Parse(pointsVal[0]), float.Parse(pointsVal[1]), float.Parse(pointsVal[2]));
			ret.Add(tmpValue);
		}
		return ret;
	}
}
