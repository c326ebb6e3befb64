/*
 * Draws a recorded ball path with the LineRenderer on the same GameObject. Start picks the master
 * swing record only in challenge mode, otherwise the local one, and turns its ballPointsStr into
 * points through PointsHelper. Update then reveals one more point per frame or, with isAnimation
 * off, writes every point once and stops.
 */
using UnityEngine;
using System.Collections.Generic;
using System;
public class iLine : MonoBehaviour {

	/// <summary>
	/// Number of points the animated line shows. Update raises it each frame and
	/// UpdateVertexsToCurve caps it at the point count.
	/// </summary>
	public int targetStartIndex;
	public float width = 0.02f;
	public float time = 7;
	public bool isAnimation = true;
	public bool isMaster = false;
	public float yScale = 1;
	public bool isSpecial2D = false;
	public bool bOppositeZ = false;

	private LineRenderer renderer;
	private List<Vector3> vertexs;
	private int currentIndex = 0;

	bool completeFlag = false;

	void Start () {
		this.completeFlag = false;
		vertexs = new List<Vector3>();
		
		string ballPointsStr=string.Empty;
		string unit = "Metric";
		if(!MemoryScript.GetInstance().isChallenge)
		{
			this.isMaster = false;
		}
		if(isMaster)
		{
			ballPointsStr = MemoryScript.masterSwingRecord.ballPointsStr;
		}else
		{
			ballPointsStr = MemoryScript.locSwingRecord.ballPointsStr;
		}
		unit = MemoryScript.GetInstance().M_GetUserUnit();

		// An empty record leaves the list empty and the renderer unset, so Update returns at once.
		if(string.Empty.Equals(ballPointsStr))
			return;
		if(isSpecial2D)
		{
			vertexs = PointsHelper.getSpecial2DPointsIn3D(ballPointsStr);
		}else
		{
			vertexs = PointsHelper.getPointsWithScale(ballPointsStr, 1);
			vertexs = PointsHelper.getPointsWithTargetAxisScale(ballPointsStr, 1, yScale);
			if(bOppositeZ)
				vertexs = PointsHelper.turnZAxis(vertexs);
			if("Metric".Equals(unit))
			{
				vertexs = PointsHelper.changeToMetricUnit(vertexs);
			}
		}

		// Seeding the renderer with vertexs[0] needs at least one point.
		if(this.renderer == null)
		{
			this.renderer = this.gameObject.GetComponent<LineRenderer>();
			this.renderer.SetVertexCount(1);
			this.renderer.SetPosition(0, vertexs[0]);
			this.renderer.SetWidth(width,width);
		}
	}
	
	// Update is called once per frame
	void Update () {

		if(vertexs == null || vertexs.Count <= 0)
		{
			return;
		}
		if(isAnimation)
		{
			this.targetStartIndex++;
			if(this.targetStartIndex < this.vertexs.Count)		
				this.completeFlag = false;
			
			this.renderer.SetWidth(width,width);
			UpdateVertexsToCurve(renderer, vertexs);
		}else
		{
			if(this.completeFlag)
				return;
			DrawLine();
		}
	}
	private void DrawLine()
	{
		this.renderer.SetVertexCount(vertexs.Count);	
		for(int i = 0; i < vertexs.Count; i++)
		{
			this.renderer.SetPosition(i , vertexs[i]);
		}
		this.completeFlag = true;
	}
	 
	private void UpdateVertexsToCurve(LineRenderer renderer, List<Vector3> vertexs)
	{
		// A target below what is drawn cuts the vertex count and resets currentIndex; later frames
		// redraw forward from there.
		if(this.targetStartIndex < this.currentIndex)
		{
			renderer.SetVertexCount(this.targetStartIndex);
			this.currentIndex = this.targetStartIndex;
			return;
		}
		// With 50 points, targetStartIndex reaches 51 after the increment and is capped back to
		// 50, so it stops growing once the line is complete.
		this.targetStartIndex = this.targetStartIndex > vertexs.Count? vertexs.Count : this.targetStartIndex;
		renderer.SetVertexCount(this.targetStartIndex);
		while(this.currentIndex < this.targetStartIndex)
		{
			
		renderer.SetPosition(this.currentIndex , vertexs[this.currentIndex]);
			
			this.currentIndex++;
			
		}
	} 
}
