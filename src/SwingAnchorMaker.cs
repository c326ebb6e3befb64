/*
 * Reads one stored swing, the local record or the master record as isMaster selects, and parses
 * its back and down points into one vertex list. It places four anchor objects on the vertices at
 * the indices that record keeps, mirrored for left-handed swings. Each frame it shows the anchors
 * whose index the target curve's progress count has reached and hides the rest. An anchor click
 * moves the target lines to that anchor's index, in challenge mode moves the second lines to the
 * matching share of the other record, and stops the swing playback.
 */
using System.Collections.Generic;
using UnityEngine;

public class SwingAnchorMaker : MonoBehaviour {

	public enum SWING_LINE_ANCHOR{
		BACK_90_ANCHOR,
		DOWN_90_ANCHOR,
		TOP_BACK_ANCHOR,
		IMPACT_ANCHOR,
	};

	public Curve TargetLine;
	public Curve SecondTargetLine;
	public Curve TargetHandLine;
	public Curve SecondTargetHandLine;

	public SwingOKManageObjectScript wholeController;

	public GameObject Back90Anchor;
	public GameObject Down90Anchor;
	public GameObject TopBackAnchor;
	public GameObject ImpactAnchor;

	public bool isMaster ;
	public bool bShowLabelsOnPlay;

	private List<Vector3> vertexs;
	private int back90Index;
	private int topBackIndex;
	private int down90Index;
	private int impactIndex;
	public float lineScale = 0.03f;
	private bool isLeftHand = true;

	void Awake(){
		if (!isMaster) {
			// Handedness comes from the same record as the vertices, so the mirroring matches the
			// points shown; both branches overwrite the field's initial true.
			isLeftHand = MemoryScript.locSwingRecord.bLeftHand;
		}else{
			isLeftHand = MemoryScript.masterSwingRecord.bLeftHand;
		}
		// InitData must come first because SetAllAnchorPosition reads the vertex list it fills.
		InitData ();
		SetAllAnchorPosition ();
		//目前是全部加载完才进swingnow页面，所以开始的时候隐藏所有点位锚点，之后如果有过分离曲线的情况要做点修改
		Back90Anchor.SetActiveRecursively (false);
		Down90Anchor.SetActiveRecursively (false);
		TopBackAnchor.SetActiveRecursively (false);
		ImpactAnchor.SetActiveRecursively (false);
	}

	void Update(){
		// targetStartCount is read here and written by the click handlers. Update starts on the
		// first frame, so anchors the count has already reached are turned back on right after
		// Awake hides them.
		int currentIndex = TargetLine.targetStartCount;
		ShowAnchorsByCurvePointIndex (currentIndex);
	}

	private void InitData(){
		if (!isMaster) {
			// Back and down strings are joined with "|" so a single parse yields both phases in
			// one list, and the stored anchor indices are looked up in that list. lineScale, 0.03
			// unless set in the Inspector, goes to the parser.
			vertexs = PointsHelper.ParseVertexs (MemoryScript.locSwingRecord.backPointsStr + "|" + MemoryScript.locSwingRecord.downPointsStr, this.lineScale);
		} else {
			vertexs = PointsHelper.ParseVertexs (MemoryScript.masterSwingRecord.backPointsStr + "|" + MemoryScript.masterSwingRecord.downPointsStr, this.lineScale);
		}
	}

	/// <summary>
	/// 为四个锚点指定具体的位置，同时计算四个锚点在点位数组中对应的下标，用于控制锚点的self渲染
	/// </summary>
	private void SetAllAnchorPosition(){
		// On a missing or empty list the method returns before reading the indices, so all four
		// stay 0 and every anchor counts as reached once the count is 0 or more.
		if (vertexs == null || vertexs.Count <= 0) {
			print ("Error:can't get vertexs in set all anchor position method");
			return;
		}
		// The current local positions are the fallback: an index at or past the end of the list
		// leaves that anchor where it is, though the left-hand mirroring below still flips it.
		Vector3 back90AnchorPostion = Back90Anchor.transform.localPosition;
		Vector3 topBackAnchorPosition = TopBackAnchor.transform.localPosition;
		Vector3 down90AnchorPosition = Down90Anchor.transform.localPosition;
		Vector3 impactAnchorPosition = ImpactAnchor.transform.localPosition;
		if (!isMaster) {
			back90Index = MemoryScript.locSwingRecord.back90AnchorIndex;
			topBackIndex = MemoryScript.locSwingRecord.topBackAnchorIndex;
			down90Index = MemoryScript.locSwingRecord.down90AnchorIndex;
			impactIndex = MemoryScript.locSwingRecord.impactAnchorIndex;
		} else {
			back90Index = MemoryScript.masterSwingRecord.back90AnchorIndex;
			topBackIndex = MemoryScript.masterSwingRecord.topBackAnchorIndex;
			down90Index = MemoryScript.masterSwingRecord.down90AnchorIndex;
			impactIndex = MemoryScript.masterSwingRecord.impactAnchorIndex;
		}
		//back90
		if (vertexs.Count > back90Index) {
			back90AnchorPostion = vertexs[back90Index];
		}
		// Negating X and Z but not Y turns the point half a turn around the vertical axis, e.g.
		// (0.3, 1.2, -0.6) becomes (-0.3, 1.2, 0.6).
		if (isLeftHand) {
			back90AnchorPostion.x = -back90AnchorPostion.x;
			back90AnchorPostion.z = -back90AnchorPostion.z;
		}
		Back90Anchor.transform.localPosition = back90AnchorPostion;

		//topback
		if (vertexs.Count > topBackIndex) {
			topBackAnchorPosition = vertexs [topBackIndex];
		}
		if (isLeftHand) {
			topBackAnchorPosition.x = -topBackAnchorPosition.x;
			topBackAnchorPosition.z = -topBackAnchorPosition.z;
		}
		TopBackAnchor.transform.localPosition = topBackAnchorPosition;

		//down90
		if (vertexs.Count > down90Index) {
			down90AnchorPosition = vertexs [down90Index];
		}
		if (isLeftHand) {
			down90AnchorPosition.x = -down90AnchorPosition.x;
			down90AnchorPosition.z = -down90AnchorPosition.z;
		}
		Down90Anchor.transform.localPosition = down90AnchorPosition;

		//impact
		if (vertexs.Count > impactIndex) {
			impactAnchorPosition = vertexs [impactIndex];
		}
		if (isLeftHand) {
			impactAnchorPosition.x = -impactAnchorPosition.x;
			impactAnchorPosition.z = -impactAnchorPosition.z;
		}
		ImpactAnchor.transform.localPosition = impactAnchorPosition;
	}

	/// <summary>
	/// Each anchor is tested alone with &gt;=, so it appears on the frame the count reaches its
	/// index and hides again if the count falls back below it. With indices back90 10, top back 25,
	/// down90 40 and impact 55, a count of 30 shows back90 and top back and hides the other two.
	/// </summary>
	private void ShowAnchorsByCurvePointIndex(int curvePointIndex){
		if (curvePointIndex >= back90Index) {
			this.ShowTargetAnchorOnPlay (SWING_LINE_ANCHOR.BACK_90_ANCHOR);
		} else {
			Back90Anchor.SetActiveRecursively (false);
		}
		if (curvePointIndex >= topBackIndex) {
			this.ShowTargetAnchorOnPlay (SWING_LINE_ANCHOR.TOP_BACK_ANCHOR);
		} else {
			TopBackAnchor.SetActiveRecursively (false);
		}
		if (curvePointIndex >= down90Index) {
			this.ShowTargetAnchorOnPlay (SWING_LINE_ANCHOR.DOWN_90_ANCHOR);
		} else {
			Down90Anchor.SetActiveRecursively (false);
		}
		if (curvePointIndex >= impactIndex) {
			this.ShowTargetAnchorOnPlay (SWING_LINE_ANCHOR.IMPACT_ANCHOR);
		} else {
			ImpactAnchor.SetActiveRecursively (false);
		}
	}

	/// <summary>
	/// With labels on the whole hierarchy is enabled; otherwise the root and only one of the first
	/// three children stay on: child 0 for back90, child 1 for down90, child 2 for top back and
	/// impact. Each anchor needs at least three children. This runs every frame for each reached
	/// anchor.
	/// </summary>
	private void ShowTargetAnchorOnPlay(SWING_LINE_ANCHOR targetAnchor){
		switch (targetAnchor) {
		case SWING_LINE_ANCHOR.BACK_90_ANCHOR:
			if (bShowLabelsOnPlay) {
				Back90Anchor.SetActiveRecursively (true);
			} else {
				Back90Anchor.SetActive (true);
				Back90Anchor.transform.GetChild (0).gameObject.SetActive (true);
				Back90Anchor.transform.GetChild (1).gameObject.SetActive (false);
				Back90Anchor.transform.GetChild (2).gameObject.SetActive (false);
			}
			break;
		case SWING_LINE_ANCHOR.TOP_BACK_ANCHOR:
			if (bShowLabelsOnPlay) {
				TopBackAnchor.SetActiveRecursively (true);
			} else {
				TopBackAnchor.SetActive (true);
				TopBackAnchor.transform.GetChild (0).gameObject.SetActive (false);
				TopBackAnchor.transform.GetChild (1).gameObject.SetActive (false);
				TopBackAnchor.transform.GetChild (2).gameObject.SetActive (true);
			}
			break;
		case SWING_LINE_ANCHOR.DOWN_90_ANCHOR:
			if (bShowLabelsOnPlay) {
				Down90Anchor.SetActiveRecursively (true);
			} else {
				Down90Anchor.SetActive (true);
				Down90Anchor.transform.GetChild (0).gameObject.SetActive (false);
				Down90Anchor.transform.GetChild (1).gameObject.SetActive (true);
				Down90Anchor.transform.GetChild (2).gameObject.SetActive (false);
			}
			break;
		case SWING_LINE_ANCHOR.IMPACT_ANCHOR:
			if (bShowLabelsOnPlay) {
				ImpactAnchor.SetActiveRecursively (true);
			} else {
				ImpactAnchor.SetActive (true);
				ImpactAnchor.transform.GetChild (0).gameObject.SetActive (false);
				ImpactAnchor.transform.GetChild (1).gameObject.SetActive (false);
				ImpactAnchor.transform.GetChild (2).gameObject.SetActive (true);
			}
			break;
		}
	}

	/// <summary>
	/// bShowLabelsOnPlay stays true afterwards, so reached anchors then show their full hierarchy.
	/// Moving both lines to this index makes the next Update show this anchor and earlier ones and
	/// hide later ones.
	/// </summary>
	public void OnClickBack90Anchor(){
		bShowLabelsOnPlay = true;
		TargetLine.targetStartCount = back90Index;
		TargetHandLine.targetStartCount = back90Index;
		if (MemoryScript.GetInstance ().isChallenge) {
			SetSecondLineTargetIndex (back90Index);
		}
		wholeController.stopSwing ();
	}

	public void OnClickDown90Anchor(){
		bShowLabelsOnPlay = true;
		TargetLine.targetStartCount = down90Index;
		TargetHandLine.targetStartCount = down90Index;
		if (MemoryScript.GetInstance ().isChallenge) {
			SetSecondLineTargetIndex (down90Index);
		}
		wholeController.stopSwing ();
	}

	public void OnClickTopBackAnchor(){
		bShowLabelsOnPlay = true;
		TargetLine.targetStartCount = topBackIndex;
		TargetHandLine.targetStartCount = topBackIndex;
		if (MemoryScript.GetInstance ().isChallenge) {
			SetSecondLineTargetIndex (topBackIndex);
		}
		wholeController.stopSwing ();
	}

	public void OnClickImpactAnchor(){
		bShowLabelsOnPlay = true;
		TargetLine.targetStartCount = impactIndex;
		TargetHandLine.targetStartCount = impactIndex;
		if (MemoryScript.GetInstance ().isChallenge) {
			SetSecondLineTargetIndex (impactIndex);
		}
		wholeController.stopSwing ();
	}

	/// <summary>
	/// Maps an index on this record to the other record by its share of the way to impact,
	/// truncating. Example: index 30 with a local impact index of 60 gives 0.5; with a master
	/// impact index of 84 the second lines start at 42.
	/// </summary>
	public void SetSecondLineTargetIndex(int targetIndex){
		float scale = 0;
		if (!isMaster) {
			// Both operands are cast to float so the ratio is not integer division, which would
			// give 0 for any index below impact.
			scale = (float)targetIndex / (float)MemoryScript.locSwingRecord.impactAnchorIndex;
			SecondTargetLine.targetStartCount = (int)(scale * MemoryScript.masterSwingRecord.impactAnchorIndex);
			SecondTargetHandLine.targetStartCount = (int)(scale * MemoryScript.masterSwingRecord.impactAnchorIndex);
		} else {
			scale = (float)targetIndex / (float)MemoryScript.masterSwingRecord.impactAnchorIndex;
			SecondTargetLine.targetStartCount = (int)(scale * MemoryScript.locSwingRecord.impactAnchorIndex);
			SecondTargetHandLine.targetStartCount = (int)(scale * MemoryScript.locSwingRecord.impactAnchorIndex);
		}
	}
}
