/*
 * Fills a swing statistics dashboard from MemoryScript.locSwingRecord and keeps its title strip in
 * step with the scrolled page. Start draws all six pages once, with speed scale, tempo, spin, face
 * and path angles, carry and deviation, and launch angles, then builds the title list and colours.
 * After that, Update reads the dashboard panel's horizontal position every frame to choose the
 * title to highlight. Button handlers switch between the dashboard and statistics panels or hand
 * navigation to MemoryScript.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

public class StatisticsManageScript : MonoBehaviour {
	
	public GameObject dashboardPanel;
	public GameObject statisticsPanel;
	public GameObject speedPage;
	public GameObject tempoPage;
	public GameObject pathPage;
	public GameObject launchPage;
	public GameObject carryDistancePage;
	public GameObject spinPage;
	public GameObject dashTitles;
	public Material blueMaterial;
	public Material grayMaterial;
	public GameObject loadPanel;
	
	/// <summary>
	/// Last read local position of dashboardPanel, overwritten on every RTCheckPoint call.
	/// </summary>
	Vector3 curLocalPos;
	
	/// <summary>
	/// GameObject names of the six title labels, in the same order as the position bands in
	/// RTCheckPoint; each is looked up with GameObject.Find whenever a highlight changes.
	/// </summary>
	List<string> titleNames;
	
	/// <summary>
	/// Highlight colour for the current page's title; grayColor is applied to all the others.
	/// </summary>
	Color lightColor;
	Color grayColor;
	
	// Use this for initialization
	void Start () {
		// Start draws every diagram before titleNames exists, and Update, which needs the list,
		// only runs after Start.
		loadPanel.SetActiveRecursively(false);
		
		dashboardPanel.SetActiveRecursively(true);
		statisticsPanel.SetActiveRecursively(false);
		
		PlotSpeedDiagram();
		PlotTempoDiagram();
		PlotSpinDiagram();
		PlotFaceAndPathDegDiagram();
		PlotCarryDistanceAndDeviationDiagram();
		PlotHorizontalAndVerticalLaunchDiagram();
		
		titleNames = new List<string>();
		titleNames.Add("ClubHeadSpeed");
		titleNames.Add("SwingTempo");
		titleNames.Add("FacePathAtImpact");
		titleNames.Add("LaunchDeg");
		titleNames.Add("DistanceDeviation");
		titleNames.Add("SpinValue");
		
		lightColor = new Color(0.082f, 0.78f, 0.792f);
		grayColor = new Color(0.553f, 0.553f, 0.553f);
	}
	
	// Update is called once per frame
	void Update () {
		RTCheckPoint();
	}
	
	/// <summary>
	/// Maps the panel's x to one of six bands, each roughly 900 units wide, and uses it to set
	/// dashTitles' x and highlight one title. For example, x = -2000 falls in (-2600, -1800), so
	/// the titles move to -598 and "FacePathAtImpact" lights up. At exactly -900, -1800, -2600,
	/// -3500 or -4400, above 0, or at -5300 and below, no band matches and the titles keep their
	/// last state.
	/// </summary>
	public void RTCheckPoint()
	{
		curLocalPos = dashboardPanel.transform.localPosition;
		if(curLocalPos.x <= 0 && curLocalPos.x > -900)
		{
			Vector3 vp = dashTitles.transform.localPosition;
			vp.x = 0f;
			dashTitles.transform.localPosition = vp;
			
			//Set Bright dot & text effect
			SetBrightDot(titleNames[0]);
		}
		
		if(curLocalPos.x < -900 && curLocalPos.x > -1800)
		{
			Vector3 vp = dashTitles.transform.localPosition;
			vp.x = -327f;
			dashTitles.transform.localPosition = vp;
			
			//Set Bright dot & text effect
			SetBrightDot(titleNames[1]);
		}
		
		if(curLocalPos.x < -1800 && curLocalPos.x > -2600)
		{
			Vector3 vp = dashTitles.transform.localPosition;
			vp.x = -598f;
			dashTitles.transform.localPosition = vp;
			
			//Set Bright dot & text effect
			SetBrightDot(titleNames[2]);
		}
		
		if(curLocalPos.x < -2600 && curLocalPos.x > -3500)
		{
			Vector3 vp = dashTitles.transform.localPosition;
			vp.x = -841f;
			dashTitles.transform.localPosition = vp;
			
			//Set Bright dot & text effect
			SetBrightDot(titleNames[3]);
		}
		
		if(curLocalPos.x < -3500 && curLocalPos.x > -4400)
		{
			Vector3 vp = dashTitles.transform.localPosition;
			vp.x = -1151f;
			dashTitles.transform.localPosition = vp;
			
			//Set Bright dot & text effect
			SetBrightDot(titleNames[4]);
		}
		
		if(curLocalPos.x < -4400 && curLocalPos.x > -5300)
		{
			Vector3 vp = dashTitles.transform.localPosition;
			vp.x = -1433f;
			dashTitles.transform.localPosition = vp;
			
			//Set Bright dot & text effect
			SetBrightDot(titleNames[5]);
		}
	}
	
	/// <summary>
	/// Greys every title first, so at most one label is lit after the call; it throws if no object
	/// with that name exists.
	/// </summary>
	void SetBrightDot(string titleLabel)
	{
		ClearAllTitleBright();
		
		UILabel label = GameObject.Find(titleLabel).GetComponent<UILabel>();
		label.color = lightColor;
	}
	
	void ClearAllTitleBright()
	{
		foreach(string name in titleNames)
		{
			UILabel label = GameObject.Find(name).GetComponent<UILabel>();
			label.color = grayColor;
		}
	}
	
	/// <summary>
	/// Delegates going back entirely to MemoryScript, passing false.
	/// </summary>
	void OnBackClick() {
	    MemoryScript.GetInstance().LoadPreviousLevel(false);
	}
	
	/// <summary>
	/// The load panel is handed to MemoryScript before the scene state is set and the "History"
	/// level is loaded.
	/// </summary>
	void OnHistoryClick() {
		MemoryScript.GetInstance().SetLoadPanel(loadPanel);
		
		MemoryScript.GetInstance().SetSceenState(MemoryScript.SceenState.DASHBOARD_TO_HISTORY);
		MemoryScript.GetInstance().LoadLevel("History", true, true);
	}
	
	/// <summary>
	/// Passes the clicked object and the statistics button to RadioTool, then shows the dashboard
	/// and hides the statistics panel; OnStatisticsClick does the mirror image.
	/// </summary>
	void OnDashboardClick(GameObject targetObj)
	{
		RadioTool.LoadBackUp(targetObj, GameObject.Find("StatisticsButton"));
		RadioTool.setRadioEffect(targetObj, GameObject.Find("StatisticsButton"));
		
		dashboardPanel.SetActiveRecursively(true);
		statisticsPanel.SetActiveRecursively(false);
	}
	
	void OnStatisticsClick(GameObject targetObj)
	{
		RadioTool.LoadBackUp(targetObj, GameObject.Find("DashboardButton"));
		RadioTool.setRadioEffect(targetObj, GameObject.Find("DashboardButton"));
		
		dashboardPanel.SetActiveRecursively(false);
		statisticsPanel.SetActiveRecursively(true);
	}
	
	/// <summary>
	/// Draws a 10 mph-step scale of eight labels around the speed and moves the indicator line to
	/// it.
	/// </summary>
	void PlotSpeedDiagram()
	{
		float sp = 0f; // speed
		// Rounded to one decimal, so the label and the line position both use this rounded value.
		sp =(float)Math.Round(MemoryScript.locSwingRecord.maxMph,1);
		
		TextMesh t0, t1, t2, t3, t4, t5, t6, t7, tx, txs;
		t0 = speedPage.transform.FindChild("Degree0").GetComponent<TextMesh>();
		t1 = speedPage.transform.FindChild("Degree1").GetComponent<TextMesh>();
		t2 = speedPage.transform.FindChild("Degree2").GetComponent<TextMesh>();
		t3 = speedPage.transform.FindChild("Degree3").GetComponent<TextMesh>();
		t4 = speedPage.transform.FindChild("Degree4").GetComponent<TextMesh>();
		t5 = speedPage.transform.FindChild("Degree5").GetComponent<TextMesh>();
		t6 = speedPage.transform.FindChild("Degree6").GetComponent<TextMesh>();
		t7 = speedPage.transform.FindChild("Degree7").GetComponent<TextMesh>();
		tx = speedPage.transform.FindChild("SpeedBoard").FindChild("TextSpeed").GetComponent<TextMesh>();
		
		txs = speedPage.transform.FindChild("SpeedBoard").FindChild("TextSpeedShadow").GetComponent<TextMesh>();
		
		GameObject ptTop = speedPage.transform.FindChild("PointTop").gameObject;
		GameObject ptBottom = speedPage.transform.FindChild("PointBottom").gameObject;
		
		GameObject line = speedPage.transform.FindChild("SpeedBoard").FindChild("IndicationLine").gameObject;
		
		List<TextMesh> upperTMs, lowerTMs;
		
		tx.text = string.Format("{0} mph", sp);
		txs.text = tx.text;
		
		// Floors to the tens step below: 87.4 gives 80, so t3 shows 80, t2..t0 show 70, 60, 50 and
		// t4..t7 show 90 to 120.
		float sp_v = (float)Math.Floor((double)(sp / 10f)) * 10;
		
		t3.text = string.Format("{0}", sp_v);
		
		List<TextMesh> tmList1 = new List<TextMesh>();
		tmList1.Add(t4);
		tmList1.Add(t5);
		tmList1.Add(t6);
		tmList1.Add(t7);
		upperTMs = tmList1;
		
		List<TextMesh> tmList2 = new List<TextMesh>();
		tmList2.Add(t2);
		tmList2.Add(t1);
		tmList2.Add(t0);
		lowerTMs = tmList2;
		
		float sp_v_tmp = sp_v - 10f;
		
		foreach (TextMesh tm in lowerTMs) {
			// Stops at negative steps: for 15 mph, t2 shows 0 and t1 and t0 keep whatever text
			// they already had.
			if (sp_v_tmp < 0f) break;
			tm.text = string.Format("{0}", sp_v_tmp);
			sp_v_tmp -= 10f;
		}
		
		float sp_v1 = sp_v + 10f;
		
		foreach (TextMesh tm in upperTMs) {
			tm.text = string.Format("{0}", sp_v1);
			sp_v1 += 10f;
		}
		
		// Plot dynamically 
		float upper_position_y = ptTop.transform.localPosition.y;
		float lower_position_y = ptBottom.transform.localPosition.y;
		Vector3 lineVec = line.transform.localPosition;
		
		// Interpolates from PointTop toward PointBottom by the fraction of the 10 mph step above
		// sp_v. At 87.4 the fraction is 0.74 of that distance, and at an exact multiple of ten the
		// line sits on PointTop.
		float change_y = upper_position_y + (lower_position_y - upper_position_y) / 10f * (sp - sp_v);
			
		line.transform.localPosition = new Vector3(lineVec.x, change_y, lineVec.z);
		
		Vector3 txVec = tx.transform.localPosition;
		// The readout rides 160 units above the line; its shadow sits at 159, one unit lower.
		tx.transform.localPosition = new Vector3(txVec.x, change_y + 160f, txVec.z);
			
		Vector3 txVec1 = txs.transform.localPosition;
		txs.transform.localPosition = new Vector3(txVec1.x, change_y + 159f, txVec1.z);
	}
	
	void PlotTempoDiagram()
	{ 
		//Calculate tempo
		float backTimer = 0.987f;
		float downTimer = 0.278f;
		
		// The record stores milliseconds, so the starting values above are always replaced. For
		// example, 987 and 278 ms display as 0.99s, 0.28s and a tempo of 3.55.
		backTimer = MemoryScript.locSwingRecord.backMs / 1000f;
		downTimer = MemoryScript.locSwingRecord.downMs / 1000f;
		
		TextMesh tback = tempoPage.transform.FindChild("TextBack").gameObject.GetComponent<TextMesh>();
		
		TextMesh tdown = tempoPage.transform.FindChild("TextDown").gameObject.GetComponent<TextMesh>();
		
		TextMesh ttempo = tempoPage.transform.FindChild("TextTempo").gameObject.GetComponent<TextMesh>();
		
		TextMesh ttempoShadow = tempoPage.transform.FindChild("TextTempoShadow").gameObject.GetComponent<TextMesh>();
		
		tback.text = string.Format("Back: {0:N2}s", backTimer);
		tdown.text = string.Format("Down: {0:N2}s", downTimer);
		
		// A zero down time shows a tempo of 0 instead of dividing by zero.
		ttempo.text = string.Format("Tempo: {0:N2}", (downTimer == 0 ? 0 : backTimer / downTimer));
		ttempoShadow.text = ttempo.text;
	}
	
	void PlotSpinDiagram()
	{
		float backSpin = 234.2323f;
		float sideSpin = 232.3135f;
		
		// spinH feeds the BackSpin label and spinV the SideSpin label; both are formatted to one
		// decimal.
		backSpin = (float)MemoryScript.locSwingRecord.spinH;
		sideSpin = (float)MemoryScript.locSwingRecord.spinV;
		
		TextMesh backSpinMesh = spinPage.transform.FindChild("TextBackSpin").GetComponent<TextMesh>();
		TextMesh sideSpinMesh = spinPage.transform.FindChild("TextSideSpin").GetComponent<TextMesh>();
		
		backSpinMesh.text = string.Format("BackSpin: {0:N1}rpm", backSpin);
		sideSpinMesh.text = string.Format("SideSpin: {0:N1}rpm", sideSpin);
	}
	
	void PlotFaceAndPathDegDiagram()
	{
		float faceDeg = 1.3f;
		float pathDeg = 3.8f;
		
		// Both angles arrive in radians and are converted to degrees before display and rotation.
		faceDeg = (float)MemoryScript.locSwingRecord.impFaceAngle * 180 / (float)Math.PI; 
		pathDeg = (float)MemoryScript.locSwingRecord.impPathAngle * 180 / (float)Math.PI;
		
		TextMesh faceDegMesh = pathPage.transform.FindChild("FaceDeg").GetComponent<TextMesh>();
		TextMesh faceDegMeshShadow = pathPage.transform.FindChild("FaceDegShadow").GetComponent<TextMesh>();
		
		TextMesh pathDegMesh = pathPage.transform.FindChild("PathDeg").GetComponent<TextMesh>();
		TextMesh pathDegMeshShadow = pathPage.transform.FindChild("PathDegShadow").GetComponent<TextMesh>();
		
		GameObject faceDegArrow = pathPage.transform.FindChild("FaceDegArrow").gameObject;
		GameObject pathDegArrow = pathPage.transform.FindChild("PathDegArrow").gameObject;
		
		// The face arrow turns 73 degrees of Z for every 90 degrees of face angle. The path arrow
		// turns 17 degrees per 90 on top of a fixed 73, so a 3.8 degree path rotates it to -73.72.
		faceDegArrow.transform.localRotation = Quaternion.Euler(new Vector3(0, 0, -(faceDeg / 90 * 73)));
		pathDegArrow.transform.localRotation = Quaternion.Euler(new Vector3(0, 0, -(pathDeg / 90 * 17 + 73)));
		
		faceDegMesh.text = string.Format("{0:N2}deg", faceDeg);
		pathDegMesh.text = string.Format("{0:N2}deg", pathDeg);
		
		faceDegMeshShadow.text = faceDegMesh.text;
		pathDegMeshShadow.text = pathDegMesh.text;
	}
	
	/// <summary>
	/// Shows carry distance and deviation with two decimals and a "yards" suffix, mirrored to the
	/// shadow labels.
	/// </summary>
	void PlotCarryDistanceAndDeviationDiagram()
	{
		float carryDist = 233.3f;
		float deviation = 24.23f;
		
		carryDist = (float)MemoryScript.locSwingRecord.distance;
		deviation = (float)MemoryScript.locSwingRecord.deviation;
		
		TextMesh carryDistanceMesh = carryDistancePage.transform.FindChild("CarryMarker/TextCarryDistance").GetComponent<TextMesh>();
		
		TextMesh carryDistanceMeshShadow = carryDistancePage.transform.FindChild("CarryMarker/TextCarryDistanceShadow").GetComponent<TextMesh>();
		
		TextMesh deviationMesh = carryDistancePage.transform.FindChild("DeviationMarker/TextDeviation").GetComponent<TextMesh>();
		
		TextMesh deviationMeshShadow = carryDistancePage.transform.FindChild("DeviationMarker/TextDeviationShadow").GetComponent<TextMesh>();
		
		carryDistanceMesh.text = string.Format("{0:N2}yards", carryDist);
		carryDistanceMeshShadow.text = carryDistanceMesh.text;
		
		deviationMesh.text = string.Format("{0:N2}yards", deviation);
		deviationMeshShadow.text = deviationMesh.text;
	}
	
	void PlotHorizontalAndVerticalLaunchDiagram()
	{ 
		float launchHDeg = 20f;
		float launchVDeg = 13.9f;
		
		// Converted from radians; only the horizontal angle moves the curve, and the vertical one
		// is shown as text only.
		launchHDeg = (float)MemoryScript.locSwingRecord.launchH * 180 / (float)Math.PI;
		launchVDeg = (float)MemoryScript.locSwingRecord.launchV * 180 / (float)Math.PI;
		
		TextMesh launchHDegMesh = launchPage.transform.FindChild("Horizontal Marker/Horizontal Deg").gameObject.GetComponent<TextMesh>();
		
		TextMesh launchHDegMeshShadow = launchPage.transform.FindChild("Horizontal Marker/Horizontal Deg Shadow").gameObject.GetComponent<TextMesh>();
		
		TextMesh launchVDegMesh = launchPage.transform.FindChild("Vertical Marker/Vertical Deg").GetComponent<TextMesh>();
		
		TextMesh launchVDegMeshShadow = launchPage.transform.FindChild("Vertical Marker/Vertical Deg Shadow").gameObject.GetComponent<TextMesh>();
		
		GameObject launchHAnchor = launchPage.transform.FindChild("Curve/Horizontal Anchor").gameObject;
		GameObject launchVAnchor = launchPage.transform.FindChild("Curve/Vertical Anchor").gameObject;
		
		GameObject launchHMarker = launchPage.transform.FindChild("Horizontal Marker").gameObject;
		GameObject launchVMarker = launchPage.transform.FindChild("Vertical Marker").gameObject;
		
		GameObject launchCurve = launchPage.transform.FindChild("Curve").gameObject;
		
		float x_rotation = 0f;
		
		// The label is set before the clamp, so it keeps the true value while the drawing does
		// not.
		launchHDegMesh.text = string.Format("{0:N2}deg", launchHDeg);
		launchHDegMeshShadow.text = launchHDegMesh.text;
		
		// Caps the curve rotation at 20 degrees, with no lower bound. For example, 25 degrees
		// displays "25.00deg" but rotates the curve to Z = 37.
		if (launchHDeg > 20f) launchHDeg = 20f;
		
		x_rotation = launchCurve.transform.localEulerAngles.x;
		float y_rotation = launchCurve.transform.localEulerAngles.y;
		// Keeps the curve's current X and Y and replaces only Z, offset by 17.
		launchCurve.transform.localRotation = Quaternion.Euler(x_rotation, y_rotation, launchHDeg + 17f);
		
		launchVDegMesh.text = string.Format("{0:N2}deg", launchVDeg);
		launchVDegMeshShadow.text = launchVDegMesh.text;
	}
}
