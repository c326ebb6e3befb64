/*
 * Draws one line segment from a point on the hand curve to the matching point on the club-face
 * curve and moves it as the two curves advance. Start loads both point lists once from the swing
 * records and sets up the LineRenderer. Each Update compares the stored indexes with each Curve's
 * targetStartCount and redraws only when either has changed. The line has no vertices until that
 * first change, so it stays hidden while both counts remain 0.
 */
using UnityEngine;
using System.Collections.Generic;

public class VirtualClubController : MonoBehaviour {
		
		public Curve userHandCurve;		
		
		public Curve userClubFaceCurve;
		
		public float lineWidth;
		
		private List<Vector3> handVectors;
		
		private List<Vector3> clubFaceVectors;
		
		/// <summary>
		/// The last index drawn for each curve; Update compares these with targetStartCount to
		/// detect movement.
		/// </summary>
		private int currentHandVectorIndex;
		
		private int currentClubFaceVectorIndex;
		
		private  Vector3 handCurvePosition;
		
		private  Vector3 clubFaceCurvePosition;
		
		private LineRenderer localLineRenderer;
		
		private bool bResetLine = true;
		
		
		// Use this for initialization
		void Start ()
		{
				currentHandVectorIndex = 0;
				currentClubFaceVectorIndex = 0;	
				
				SetVectorsValue ();
				
				// The starting positions are set only when both lists have points; otherwise they
				// keep their default zero vectors.
				if (handVectors.Count > 0 && clubFaceVectors.Count > 0) {
						handCurvePosition = handVectors [0];
						clubFaceCurvePosition = clubFaceVectors [0];	
				}
				
				InitLineRenderer ();
		}
		
		// Update is called once per frame
		void Update ()
		{		
				if (currentHandVectorIndex != userHandCurve.targetStartCount || currentClubFaceVectorIndex != userClubFaceCurve.targetStartCount) {
						currentHandVectorIndex = userHandCurve.targetStartCount;
						currentClubFaceVectorIndex = userClubFaceCurve.targetStartCount;
					 
						DrawLine ();
				}
		}
		
		private void SetVectorsValue ()
		{
				// Each curve picks the master or local record by its own flag, so the hand and
				// club face can come from different records. The back and down strings are joined
				// with '|' so the downswing points follow the backswing points in one list.
				if (userHandCurve.isInMasterEndClub) {
						handVectors = userHandCurve.ParseVertexs (MemoryScript.masterSwingRecord.backHandPointsStr + "|" + MemoryScript.masterSwingRecord.downHandPointsStr, userHandCurve.scale);
				} else {
						handVectors = userHandCurve.ParseVertexs (MemoryScript.locSwingRecord.backHandPointsStr + "|" + MemoryScript.locSwingRecord.downHandPointsStr, userHandCurve.scale);
				}
		
				if (userClubFaceCurve.isMaster) {
						clubFaceVectors = userClubFaceCurve.ParseVertexs (MemoryScript.masterSwingRecord.backPointsStr + "|" + MemoryScript.masterSwingRecord.downPointsStr, userClubFaceCurve.scale);
				} else {
						clubFaceVectors = userClubFaceCurve.ParseVertexs (MemoryScript.locSwingRecord.backPointsStr + "|" + MemoryScript.locSwingRecord.downPointsStr, userClubFaceCurve.scale);
				}
		}	
		
		private void DrawLine ()
		{
				// An index past the end holds the line at the last point of that list instead of
				// reading out of range.
				if (handVectors.Count > currentHandVectorIndex) {
						handCurvePosition = handVectors [currentHandVectorIndex];
				} else {
						print ("handVectors out of range place ::" + (userHandCurve.isInMasterEndClub ? "in master hand curve" : "not known"));
						handCurvePosition = handVectors [handVectors.Count - 1];
				}
		
				if (clubFaceVectors.Count > currentClubFaceVectorIndex) {
						clubFaceCurvePosition = clubFaceVectors [currentClubFaceVectorIndex];
				} else {
						print ("clubFaceVectors out of range place ::" + (userHandCurve.isInMasterEndClub ? "in master hand curve" : "not known"));
						clubFaceCurvePosition = clubFaceVectors [clubFaceVectors.Count - 1];
				}


				
				localLineRenderer.SetVertexCount (2);
				localLineRenderer.SetPosition (0, handCurvePosition);
				localLineRenderer.SetPosition (1, clubFaceCurvePosition);
		
		}
		
		private void InitLineRenderer ()
		{
				localLineRenderer = this.gameObject.GetComponent<LineRenderer> ();
				// Zero vertices keep the line invisible until DrawLine sets two.
				localLineRenderer.SetVertexCount (0);
				localLineRenderer.SetWidth (lineWidth, lineWidth);
		}
}
