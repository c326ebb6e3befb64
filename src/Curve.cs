/*
 * Animates a recorded swing path on two line renderers, one for the backswing and one for the
 * downswing. Start picks the master or local record and either club or hand points. It parses the
 * back and down points into one scaled list and counts the backswing part. Each frame, Update
 * raises targetStartCount by animationSpeed, and UpdateVertexsToCurve copies the newly reached
 * points into the line that covers them, until bFinished is set.
 */
using UnityEngine;
using System.Collections.Generic;
using System;

public class Curve : MonoBehaviour {
	

	public GameObject backLine;
	public GameObject downLine;
	
	public float scale = 5;
	public float width = 0.01f;

	/// <summary>
	/// Public, so with isAnimation off the curve grows only when something else raises it;
	/// UpdateVertexsToCurve clamps it to 0 and to the vertex count.
	/// </summary>
	public int targetStartCount = 0;
	public bool isAnimation = true;
	public int animationSpeed = 5;
	public bool isMaster = false;
	public bool isInEndClub = false;
	public bool isInMasterEndClub = false;
	
	LineRenderer renderer;
	int currentIndex=0;
	
	/// <summary>
	/// Number of backswing points in vertexs; index backCount is the first downswing point.
	/// </summary>
	int backCount = 786;
	List<Vector3> vertexs;
	
	public bool bFinished = false;
	private bool bLeftHanded = false;
	
	private void Awake(){
		Application.targetFrameRate = 30;
	}
	
	void Start () {
		
		// This has to run before calculateBackCount and ParseVertexs, because both read isMaster.
		if(!MemoryScript.GetInstance().isChallenge){
			isMaster = false;
		}
		
		if(isMaster){
			bLeftHanded = MemoryScript.masterSwingRecord.bLeftHand;
		} else {
			bLeftHanded = MemoryScript.locSwingRecord.bLeftHand;
		}
		
		// Always counted from backPointsStr, even when vertexs is built from the hand point
		// strings.
		backCount = calculateBackCount();
		
		if(isMaster){
			// Joining with '|' yields one list whose down points start at index backCount; an
			// empty back string adds only an empty entry, which ParseVertexs skips.
			vertexs = ParseVertexs(
				MemoryScript.masterSwingRecord.backPointsStr + "|" + MemoryScript.masterSwingRecord.downPointsStr, scale);
		} else if(isInEndClub){
			vertexs = ParseVertexs(
				MemoryScript.locSwingRecord.backHandPointsStr + "|" + MemoryScript.locSwingRecord.downHandPointsStr,
				scale);
		} else if (isInMasterEndClub) {
			vertexs = ParseVertexs(MemoryScript.masterSwingRecord.backHandPointsStr+"|"+
				MemoryScript.masterSwingRecord.downHandPointsStr, scale);
		} else {
			vertexs = ParseVertexs(
				MemoryScript.locSwingRecord.backPointsStr + "|" + MemoryScript.locSwingRecord.downPointsStr, scale);
		}
		InitLines();
	}

	public int getVertexsTotalCount(){
		return vertexs.Count;
	}
	
	public int calculateBackCount(){
		if(isMaster || isInMasterEndClub){
			List<Vector3> tmpVertexs = ParseVertexs(MemoryScript.masterSwingRecord.backPointsStr, 1);
			return tmpVertexs==null?0:tmpVertexs.Count;
		}
		List<Vector3> vertexs = ParseVertexs(MemoryScript.locSwingRecord.backPointsStr, 1);
		return vertexs==null?0:vertexs.Count;
	}
	
	public int calculateDownCount(){
		if(isMaster || isInMasterEndClub){
			List<Vector3> tmpVertexs = ParseVertexs(MemoryScript.masterSwingRecord.downPointsStr, 1);
			return tmpVertexs==null?0:tmpVertexs.Count;
		}
		List<Vector3> vertexs = ParseVertexs(MemoryScript.locSwingRecord.downPointsStr, 1);
		return vertexs==null?0:vertexs.Count;
	}
	
	/// <summary>
	/// With no points, renderer stays null, so Update does nothing for this component.
	/// </summary>
	void InitLines () {
		if(vertexs == null){
			return;
		}
		
		if(vertexs.Count <= 0){
			return;
		}
		
		if(!isInEndClub && !isInMasterEndClub){
			Vector3 start = vertexs[0];
			start.y = -start.y;
			
			backLine.transform.localPosition = start;
			downLine.transform.localPosition = start;
		}
		
		// The down line is seeded at its first point, clamped to the last vertex: a backCount of
		// 40 out of 100 points gives index 40. Afterwards, renderer refers to the down line.
		if (renderer == null) {
			//Line back init
			renderer = backLine.GetComponent<LineRenderer>();
			renderer.SetVertexCount(1);
			renderer.SetPosition(0, vertexs[0]);
			renderer.SetWidth (width, width);
			
			//Line down init
			renderer = downLine.GetComponent<LineRenderer>();
			renderer.SetVertexCount(1);
			renderer.SetPosition(0, vertexs[Mathf.Min(backCount, vertexs.Count - 1)]);
			renderer.SetWidth (width, width);
		}
	}

	/// <summary>
	/// Entries with fewer than three fields are skipped, and float.Parse throws on a non-numeric
	/// field. Each point is mirrored by the handedness of the record in use (x negated for
	/// left-handed, z otherwise) and then scaled: right-handed '1,2,3' at scale 5 gives (5,10,-15).
	/// </summary>
	public List<Vector3> ParseVertexs(string points, float scale = 1){
		if(points == null || string.Empty.Equals(points)){
			return null;
		}
		
		List<Vector3> ret = new List<Vector3>();

		string[] pointsArray = points.Split('|');
		foreach(string pointStr in pointsArray) {
			string[] pointsVal = pointStr.Split(',');
			if(pointsVal.Length < 3) {
				continue;
			}

			Vector3 tmpValue = new Vector3(float.Parse(pointsVal[0]), float.Parse(pointsVal[1]), float.Parse(pointsVal[2]));
			if(isMaster || isInMasterEndClub){
				if(MemoryScript.masterSwingRecord.bLeftHand){
					tmpValue.x = -tmpValue.x;
				} else {
					tmpValue.z = -tmpValue.z;
				}
			} else {
				if(MemoryScript.locSwingRecord.bLeftHand){
					tmpValue.x = -tmpValue.x;
				} else {
					tmpValue.z = -tmpValue.z;
				}
			}
			tmpValue = tmpValue * scale;
			ret.Add(tmpValue);
		}
		return ret;
	}
	
	/// <summary>
	/// If the target has moved below currentIndex, the line is only cut back and currentIndex
	/// rewound. Otherwise the points from currentIndex up to the target are written, offset by
	/// backCount through getIndex once in the downswing.
	/// </summary>
	public void UpdateVertexsToCurve(LineRenderer renderer, List<Vector3> vertexs){
		if(targetStartCount < 0){
			targetStartCount = 0;
		}
		
		if(targetStartCount < currentIndex){
			renderer.SetVertexCount(getLineCurveCount());
			currentIndex = targetStartCount;
			return;
		}
		
		targetStartCount = targetStartCount>vertexs.Count?vertexs.Count:targetStartCount;
		
		int beforeCount = getLineCurveCount();
		renderer.SetVertexCount(beforeCount);
		
		while(currentIndex < targetStartCount){
			int index = getIndex();
			if(vertexs.Count > currentIndex){
				renderer.SetPosition(index, vertexs[currentIndex]);
			} else {
				renderer.SetPosition(index, vertexs[vertexs.Count-1]);
			}
			currentIndex = currentIndex + 1;
		}
		// A step can jump past backCount, so the last backswing points land on down index 0 and
		// get overwritten. Example: backCount 42, target 40 then 45: points 40 and 41 never reach
		// the back line, which is therefore redrawn in full here.
		if(targetStartCount > backCount){
			LineRenderer tmpRenderer = backLine.GetComponent<LineRenderer>();
			tmpRenderer.SetVertexCount(backCount);
			for(int i=0; i<backCount; i++){
				tmpRenderer.SetPosition(i, vertexs[i]);
			}
		}
	}
	
	public int getIndex(){
		if(targetStartCount < backCount){
			return currentIndex;
		}
		return currentIndex - backCount < 0 ? 0:currentIndex-backCount;
	}
	
	/// <summary>
	/// Vertex count of the active line: a target of 50 with backCount 42 gives 8 down points.
	/// </summary>
	public int getLineCurveCount(){
		if(targetStartCount < backCount){
			return targetStartCount;
		}
		return targetStartCount-backCount;
	}

	public List<Vector3> getLocVectors(){
		return vertexs;
	}
	
	// Update is called once per frame
	void Update () {
		if(renderer == null){
			return;
		}
		
		if(targetStartCount >= getVertexsTotalCount()){
			bFinished = true;
			return;
		}
		
		bFinished = false;
		
		if(isAnimation&&animationSpeed>0){
			targetStartCount = targetStartCount + animationSpeed;
		}
		
		// During the backswing the down line is emptied, so only the back line shows.
		if(targetStartCount < backCount){
			renderer = backLine.GetComponent<LineRenderer>();
			LineRenderer tmpRenderer = downLine.GetComponent<LineRenderer>();
			tmpRenderer.SetVertexCount(0);
		} else {
			renderer = downLine.GetComponent<LineRenderer>();
		}
		
		renderer.SetWidth (width, width);
		UpdateVertexsToCurve(renderer, vertexs);
	}
}
