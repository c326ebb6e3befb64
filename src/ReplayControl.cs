/*
 * Replays a recorded swing drawn by four Curve components: the user's swing and hand lines, and in
 * challenge mode a master pair. Each frame, Update mirrors the user curve's targetStartCount into
 * the progress slider, a seconds label and a shelter fill. It then stops playback once the
 * relevant curves report bFinished. While the slider is pressed with one touch or the left mouse
 * button down, the dragged value from DragSliderHelper is turned back into targetStartCount for
 * the curves. Every position is a fraction of the record span impRec minus sosRec, taken from
 * MemoryScript's user and master records.
 */
using UnityEngine;

public class ReplayControl : MonoBehaviour {
	public GameObject swingPlayProgressObj;
	public GameObject shelterPlane;
	public GameObject swingLine;
	public GameObject masterSwingLine;
	public GameObject handSwingLine;
	public GameObject masterHandSwingLine;
	public GameObject MasterProgressPoints;
	public GameObject UserProgressPoints;
	public SwingOKManageObjectScript manageObjScript;
	public FingerMove cameraMover;
		
	private float widthScale;

	private float heightScale;
		
	private float locScreenWidth;
		
	private Curve masterCurveScript;
	private Curve handSwingCurveScript;
	private Curve curveScript;
	private Curve masterHandSwingCurveScript;
		
	private int localReplayScale;
		
	private int localStartPoint;
		
	private Vector3 clickMousePosition;
	public GameObject swingPlaySlider;
	private UISlider SwingProgressBar;
	private UISlider ExpertModeSwingProgressBar;
	private float holdPressTime;
		
	private float curProgressBarVal;
		
	private bool bChallenge = true;
		
	/// <summary>
	/// Starting value only; UpdateProgress replaces it every frame with backMs plus downMs.
	/// </summary>
	private int wholeMSeconds = 1070;
	float upDefinite = 120f;
		
	// Use this for initialization
	void Awake () {
			
	}
		
	void Start () {
			
		masterCurveScript = masterSwingLine.GetComponent<Curve>();
		if (masterCurveScript == null)
		{
			print("Don't get Curve component from master swing line");
		}
			
		handSwingCurveScript = handSwingLine.GetComponent<Curve>();
		if (handSwingCurveScript == null)
		{
			print("Don't get Curve component from hand swing line");
		}
		
		curveScript = swingLine.GetComponent<Curve>();
		if (curveScript == null)
		{
			print("Don't get Curve component from user swing line");
		}
			
		masterHandSwingCurveScript = masterHandSwingLine.GetComponent<Curve>();
		if (masterHandSwingCurveScript == null)
		{
			print("Don't get Curve component from master hand swing line");
		}
			
		// Read before SetKeyPointsInProgressBar and Update, which both branch on it to include or
		// hide the master swing.
		bChallenge = MemoryScript.GetInstance().isChallenge;
			
		clickMousePosition = new Vector3(0,0,0);
			
		// Must run before the first Update, which reads PressStatus from this slider.
		InitSwingSlider();
			
		SetKeyPointsInProgressBar();
	}
		
	// Update is called once per frame
	void Update () {
		holdPressTime += Time.deltaTime;
			
		// Runs before the drag handling, so on a drag frame the dragged value overwrites the
		// slider value set here.
		UpdateProgress();
		bool Ended = false;
			
		//当成回放到结束时，暂停
		if (bChallenge)
		{
			if (curveScript.bFinished && masterCurveScript.bFinished)
				Ended = true;
		}
		else
		{
			if (curveScript.bFinished)
				Ended = true;
		}
			
		if (Ended)
		{
			// Repeated on every frame while the curves stay finished.
			manageObjScript.stopSwing();
		}
			
			
		if (SwingProgressBar.PressStatus)
		{
				
			print ("[Unity3d <ReplayControl> <Update> <bchallenge && SwingProgressBar.PressStatus>]");
			if (Input.touchCount == 1 || Input.GetMouseButton(0))
			{
				// Must precede the SetProgress calls, because they read the curProgressBarVal set
				// here.
				UpdateProgressWithTouch();
						
				if (bChallenge) {
					SetProgressInChallengeMode ();
				} else {
					SetProgressInExpertMode();
				}
						
				if (holdPressTime > 0.0f)
				{
					// An animating user curve gets stopOrPlaySwing during the drag, and the hold
					// timer restarts from zero.
					if (curveScript.isAnimation)
						manageObjScript.stopOrPlaySwing();
							
					holdPressTime = 0;
				}

			}
		}
			
	}
		
	/// <summary>
	/// The fraction is targetStartCount / (impRec - sosRec); for example, 250 of a 500 span gives
	/// 0.5. The slider is capped at 1. The label shows the fraction times (backMs + downMs) / 1000,
	/// rounded to two places, so 0.5 with 1200 ms gives 0.6s. The shelter fill is the remainder,
	/// 0.5. A zero span makes the float division infinite, and the cap then shows 1.
	/// </summary>
	void UpdateProgress()
	{
		int imp = curveScript.targetStartCount;
		float localCofficient = 1.0f*imp/1004;
		localCofficient = 1.0f*imp/(MemoryScript.locSwingRecord.impRec- MemoryScript.locSwingRecord.sosRec);
			
		UISlider progressBar = swingPlayProgressObj.GetComponent<UISlider>();
		progressBar.sliderValue = (localCofficient > 1.0f)?1.0f:localCofficient;
			
			
		wholeMSeconds = MemoryScript.locSwingRecord.backMs + MemoryScript.locSwingRecord.downMs;
			
		int wholeAniSeconds = 8;
		// Speed is forced to 8 only for swings longer than 1.5 s, such as 900 + 700 = 1600 ms;
		// shorter swings keep their curves' current speed.
		if (wholeMSeconds > 1500)
		{
			if (curveScript != null)
				curveScript.animationSpeed = wholeAniSeconds;
			if (masterCurveScript != null)
				masterCurveScript.animationSpeed = wholeAniSeconds;
			if (handSwingCurveScript != null)
				handSwingCurveScript.animationSpeed = wholeAniSeconds;
			if (masterHandSwingCurveScript != null)
				masterHandSwingCurveScript.animationSpeed = wholeAniSeconds;
		}
			
		GameObject secondsLabelObject = GameObject.Find("SwingSeconds");
		// Found by name every frame; without a SwingSeconds object the label step is skipped.
		if (secondsLabelObject != null)
		{
			UILabel secondsLabel = secondsLabelObject.GetComponent<UILabel>();
				
			secondsLabel.text = System.Math.Round(localCofficient*(1.0f*wholeMSeconds/1000),2)+"s";
		}
        UIFilledSprite shelterSprite = shelterPlane.GetComponent<UIFilledSprite>();
        shelterSprite.fillAmount = 1 - localCofficient;
	}
		
	/// <summary>
	/// Places the key-point markers at anchorIndex / span * 568 local units along x. For example,
	/// back90AnchorIndex 125 with a span of 500 gives x = 142. The float cast keeps the division
	/// fractional.
	/// </summary>
	void SetKeyPointsInProgressBar()
	{
		Transform userBack90Point = UserProgressPoints.transform.GetChild(0);
		Transform userDown90Point = UserProgressPoints.transform.GetChild(1);
		Transform userTop90Point = UserProgressPoints.transform.GetChild(2);
		Transform userBackTopPoint = UserProgressPoints.transform.GetChild(3);
			
		int locTotalSpan = 1007;
		locTotalSpan = MemoryScript.locSwingRecord.impRec- MemoryScript.locSwingRecord.sosRec;
        userBack90Point.localPosition = new Vector3((float)MemoryScript.locSwingRecord.back90AnchorIndex / locTotalSpan * 568, userBack90Point.localPosition.y, userBack90Point.localPosition.z);
        // The second to fourth user markers copy y and z from the first marker.
        userDown90Point.localPosition = new Vector3((float)MemoryScript.locSwingRecord.down90AnchorIndex / locTotalSpan * 568, userBack90Point.localPosition.y, userBack90Point.localPosition.z);
        userTop90Point.localPosition = new Vector3((float)MemoryScript.locSwingRecord.impactAnchorIndex / locTotalSpan * 568, userBack90Point.localPosition.y, userBack90Point.localPosition.z);
        userBackTopPoint.localPosition = new Vector3((float)MemoryScript.locSwingRecord.topBackAnchorIndex / locTotalSpan * 568, userBack90Point.localPosition.y, userBack90Point.localPosition.z);

		if (bChallenge)
		{
			Transform masterBack90Point = MasterProgressPoints.transform.GetChild(0);
			Transform masterDown90Point = MasterProgressPoints.transform.GetChild(1);
            // Master children 2 and 3 are taken in the opposite order from the user's, so child 3
            // receives the impact anchor.
            Transform masterTop90Point = MasterProgressPoints.transform.GetChild(3);
            Transform masterBackTopPoint = MasterProgressPoints.transform.GetChild(2);

			locTotalSpan = MemoryScript.masterSwingRecord.impRec- MemoryScript.masterSwingRecord.sosRec;
            masterBack90Point.localPosition = new Vector3((float)MemoryScript.masterSwingRecord.back90AnchorIndex / locTotalSpan * 568, masterBack90Point.localPosition.y, masterBack90Point.localPosition.z);
            masterDown90Point.localPosition = new Vector3((float)MemoryScript.masterSwingRecord.down90AnchorIndex / locTotalSpan * 568, masterDown90Point.localPosition.y, masterDown90Point.localPosition.z);
            masterTop90Point.localPosition = new Vector3((float)MemoryScript.masterSwingRecord.impactAnchorIndex / locTotalSpan * 568, masterTop90Point.localPosition.y, masterTop90Point.localPosition.z);
            masterBackTopPoint.localPosition = new Vector3((float)MemoryScript.masterSwingRecord.topBackAnchorIndex / locTotalSpan * 568, masterBackTopPoint.localPosition.y, masterBackTopPoint.localPosition.z);
		}
		else
		{
			MasterProgressPoints.SetActiveRecursively(false);
		}
	}
		
	/// <summary>
	/// Turns the slider fraction into a truncated sample index for the user curves only; 0.25 of a
	/// 500 span gives 125. The guard tests the line GameObjects, not the cached Curve components.
	/// </summary>
	void SetProgressInExpertMode()
	{
		if (swingLine == null || handSwingLine == null)
		{
			return;
		}
		curveScript.targetStartCount= (int)(curProgressBarVal*(MemoryScript.locSwingRecord.impRec- MemoryScript.locSwingRecord.sosRec));
		handSwingCurveScript.targetStartCount = (int)(curProgressBarVal*(MemoryScript.locSwingRecord.impRec- MemoryScript.locSwingRecord.sosRec));
	}
		
	/// <summary>
	/// Does the same for the user curves, then moves the master curve by the master span, and the
	/// master hand line copies that index. A missing master line leaves only the user curves moved.
	/// </summary>
	void SetProgressInChallengeMode()
	{
		if (swingLine == null || handSwingLine == null)
		{
			return;
		}
		curveScript.targetStartCount = (int)(curProgressBarVal* (MemoryScript.locSwingRecord.impRec - MemoryScript.locSwingRecord.sosRec));
		handSwingCurveScript.targetStartCount = (int)(curProgressBarVal* (MemoryScript.locSwingRecord.impRec - MemoryScript.locSwingRecord.sosRec));
			
		if (masterSwingLine == null || masterHandSwingLine == null)
		{
			return;
		}
		masterCurveScript.targetStartCount = (int)(curProgressBarVal* (MemoryScript.masterSwingRecord.impRec - MemoryScript.masterSwingRecord.sosRec));
		masterHandSwingCurveScript.targetStartCount = masterCurveScript.targetStartCount;
			
	}
		
	void UpdateProgressWithTouch()
	{
		// Copies the dragged value into the slider so the bar shows it.
		DragSliderHelper progressBarHelper = swingPlaySlider.GetComponent<DragSliderHelper>();
		curProgressBarVal = progressBarHelper.updatedSliderValue;
		SwingProgressBar.sliderValue = curProgressBarVal;
	}
		
		
	void InitSwingSlider()
	{
		SwingProgressBar = swingPlayProgressObj.GetComponent<UISlider>();
	}
		
	
}
