/*
 * Replays a swing together with its video: Curve components draw the user and master lines, and
 * Plugins.LOCATEVideo seeks the video. Start caches the curves and slider, fills the bar's
 * foreground to the downswing share of swing time and places the key-point markers; outside
 * challenge mode the master slider and markers are hidden. Each frame, Update shows the user
 * curve's position on the slider and timer label and stops playback near the end. Dragging the
 * slider moves the curves and seeks the video to the dragged fraction. Releasing the slider seeks
 * the video once more.
 */
using UnityEngine;

public class SimpleReplayControl : MonoBehaviour {
	public GameObject sliderTimer;
	public GameObject swingPlayPics;
	public GameObject masterSwingPlayPics;
    public GameObject swingPlaySlider;
	public GameObject MasterSwingPlaySlider;
	public GameObject swingLine;
	public GameObject masterSwingLine;
	public GameObject handSwingLine;
	public GameObject masterHandSwingLine;
	public GameObject MasterProgressPoints;
	public GameObject UserProgressPoints;
	public SwingOKVideoCaptureManageObjectScript videoControlScript;
	public FingerMove cameraMover;
		
	private Curve masterCurveScript;
	private Curve handSwingCurveScript;
	private Curve curveScript;
	private Curve masterHandSwingCurveScript;
	
		
	private float curProgressBarVal;
	private UISlider SwingProgressBar;
	private float holdPressTime;
	private bool bChallenge = true;
	/// <summary>
	/// Starting value only; UpdateProgressWithSwingLine replaces it every frame with backMs plus
	/// downMs.
	/// </summary>
	private int wholeMSeconds = 1819;
	/// <summary>
	/// Screen height in pixels, measured from the bottom; the SetProgress methods move the curves
	/// only when the pointer is below it.
	/// </summary>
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
			
		// Cached before Update, which reads sliderValue, PressStatus and ReleaseStatus from it.
		SwingProgressBar = swingPlaySlider.GetComponent<UISlider>();
			
		// Read before SetBaseProgressLength and SetKeyPointsInProgressBar, which lay out the
		// master bar only in challenge mode.
		bChallenge = MemoryScript.GetInstance().isChallenge;
			
		SetBaseProgressLength();
			
		SetKeyPointsInProgressBar();
			
		if (!bChallenge)
		{
			MasterProgressPoints.SetActive(false);
			MasterSwingPlaySlider.SetActive(false);
		}
	}
	
	void Update () {
			
		holdPressTime += Time.deltaTime;

        // Runs first, so the end check below sees the slider value taken from the curve position.
        UpdateProgressWithSwingLine();
			
		//当视频时间为末尾时暂停
		if (SwingProgressBar.sliderValue > 0.99f)
		{
			// Fires once the fraction passes 0.99, for example 496 of a 500 span, and repeats
			// every frame while that holds.
			videoControlScript.stopSwing();
		}
			
		if (SwingProgressBar.PressStatus)
		{
				
			print ("[Unity3d <ReplayControl> <Update> <bchallenge && SwingProgressBar.PressStatus>]");
			if (Input.touchCount == 1 || Input.GetMouseButton(0))
			{

				// Sets curProgressBarVal, which both the SetProgress call and the video seek read,
				// so it has to come first.
				UpdateProgressWithTouch();
						
				if (bChallenge) {
					SetProgressInChallengeMode ();
				} else {
					SetProgressInExpertMode();
				}
						
				// Both branches seek the video to the dragged fraction; an animating curve first
				// gets stopOrPlaySwing.
				if (holdPressTime > 0.0f)
				{
					//do seek
					if (curveScript.isAnimation)
					{
						videoControlScript.stopOrPlaySwing();
							
						//调用校准视频
						Plugins.LOCATEVideo(curProgressBarVal);
					}
					else
					{
						Plugins.LOCATEVideo(curProgressBarVal);
					}

					holdPressTime = 0;
				}
			}
		}

        // On release, the same toggle-and-seek runs once more, so the video matches the final
        // slider value.
        if (SwingProgressBar.ReleaseStatus)
        {
            //正在播放就暂停，并定位
            if (curveScript.isAnimation)
            {
                videoControlScript.stopOrPlaySwing();

                //调用校准视频
                Plugins.LOCATEVideo(curProgressBarVal);
            }
            else
            {
                Plugins.LOCATEVideo(curProgressBarVal);
            }

            // Clearing the flag limits the release seek to one run per release instead of one per
            // frame.
            SwingProgressBar.ReleaseStatus = false;
        }
	}
		
	/// <summary>
	/// The fraction is targetStartCount / (impRec - sosRec), capped at 1 for the slider. For
	/// example, 300 of 600 gives 0.5, and with backMs + downMs = 1400 the timer shows 0.7s. The
	/// label uses the uncapped fraction.
	/// </summary>
	void UpdateProgressWithSwingLine()
	{
		int imp = curveScript.targetStartCount;
		float localCofficient = 1.0f*imp/wholeMSeconds;
		localCofficient = 1.0f*imp/(MemoryScript.locSwingRecord.impRec- MemoryScript.locSwingRecord.sosRec);
			
		if (SwingProgressBar)
		{
			SwingProgressBar.sliderValue = (localCofficient > 1.0f)?1.0f:localCofficient;
		}

		if (!bChallenge)
		{
			// Outside challenge mode the thumb is set back to the button_time sprite on every
			// frame.
			UISprite timeSprite = SwingProgressBar.thumb.GetComponent<UISprite>();
			if (timeSprite)
			{
				timeSprite.spriteName = "button_time";
			}
			else
			{
				print ("Error:Can't find the button_time thumb");
			}
		}
			
		wholeMSeconds = MemoryScript.locSwingRecord.backMs + MemoryScript.locSwingRecord.downMs;
			
		UILabel secondsLabel = sliderTimer.GetComponent<UILabel>();
			
		secondsLabel.text = System.Math.Round(localCofficient*(1.0f*wholeMSeconds/1000),2)+"s";
	}

	void UpdateProgressWithTouch()
	{
		DragSliderHelper progressBarHelper = swingPlaySlider.GetComponent<DragSliderHelper>();
		curProgressBarVal = progressBarHelper.updatedSliderValue;
		SwingProgressBar.sliderValue = curProgressBarVal;
	}
		
	/// <summary>
	/// Fills the bar's Foreground child to downMs / (backMs + downMs); 800 back and 400 down gives
	/// 0.333. In challenge mode the master bar gets the same ratio from the master record. A
	/// missing Foreground child only prints an error.
	/// </summary>
	void SetBaseProgressLength()
	{
        Transform subSwingPic = swingPlayPics.transform.FindChild("Foreground");
        if (subSwingPic)
        {
            UIFilledSprite swingFrontPic = subSwingPic.GetComponent<UIFilledSprite>();

            if (swingFrontPic)
            {
				swingFrontPic.fillAmount = 1.0f*MemoryScript.locSwingRecord.downMs/(MemoryScript.locSwingRecord.backMs + MemoryScript.locSwingRecord.downMs);
            }
        }
        else
        {
            print("Error:Can't get swing front pic");
        }
			
		if (bChallenge)
		{
			Transform subMasterPic = masterSwingPlayPics.transform.FindChild("Foreground");

			if (subMasterPic)
			{
				UIFilledSprite masterSwingFrontPic = subMasterPic.GetComponent<UIFilledSprite>();
				if (masterSwingFrontPic)
				{
					masterSwingFrontPic.fillAmount = 1.0f*MemoryScript.masterSwingRecord.downMs/(MemoryScript.masterSwingRecord.backMs + MemoryScript.masterSwingRecord.downMs);
				}
			}
			else
			{
                print("Error:Can't get master swing front pic");
			}
		}
		
	}
		
	/// <summary>
	/// Finds up to three markers by child name and places them at anchorIndex / span * 645 local
	/// units along x. For example, index 150 of a 600 span gives x = 161.25. Missing markers are
	/// skipped.
	/// </summary>
	void SetKeyPointsInProgressBar()
	{

        Transform userBack90Point = UserProgressPoints.transform.FindChild("Back90Point");
        Transform userDown90Point = UserProgressPoints.transform.FindChild("Down90Point");
        Transform userTop90Point = UserProgressPoints.transform.FindChild("TopPoint");
        int locTotalSpan = 0;
        locTotalSpan = MemoryScript.locSwingRecord.impRec - MemoryScript.locSwingRecord.sosRec;

		if (userBack90Point)
		{
			userBack90Point.localPosition = new Vector3((float)MemoryScript.locSwingRecord.back90AnchorIndex / locTotalSpan * 645,
                                                        userBack90Point.localPosition.y, userBack90Point.localPosition.z);
		}

		if (userDown90Point)
		{
            userDown90Point.localPosition = new Vector3((float)MemoryScript.locSwingRecord.down90AnchorIndex / locTotalSpan * 645,
                                            userDown90Point.localPosition.y, userDown90Point.localPosition.z);
		}
			
		if (userTop90Point)
		{
            // The TopPoint marker is placed by topBackAnchorIndex.
            userTop90Point.localPosition = new Vector3((float)MemoryScript.locSwingRecord.topBackAnchorIndex / locTotalSpan * 645,
                                            userTop90Point.localPosition.y, userTop90Point.localPosition.z);
		}

			
		if (bChallenge)
		{
            Transform masterBack90Point = MasterProgressPoints.transform.FindChild("Back90Point");
            Transform masterDown90Point = MasterProgressPoints.transform.FindChild("Down90Point");
            Transform masterTop90Point = MasterProgressPoints.transform.FindChild("TopPoint");
            // The master markers use the master record's own span.
            locTotalSpan = MemoryScript.masterSwingRecord.impRec - MemoryScript.masterSwingRecord.sosRec;

			if (masterBack90Point)
			{
                masterBack90Point.localPosition = new Vector3((float)MemoryScript.masterSwingRecord.back90AnchorIndex / locTotalSpan * 645,
                                                  masterBack90Point.localPosition.y, masterBack90Point.localPosition.z);
			}

			if (masterDown90Point)
			{
                masterDown90Point.localPosition = new Vector3((float)MemoryScript.masterSwingRecord.down90AnchorIndex / locTotalSpan * 645,
                                                  masterDown90Point.localPosition.y, masterDown90Point.localPosition.z);
			}

			if (masterTop90Point)
			{
                masterTop90Point.localPosition = new Vector3((float)MemoryScript.masterSwingRecord.topBackAnchorIndex / locTotalSpan * 645,
                                                 masterTop90Point.localPosition.y, masterTop90Point.localPosition.z);
			}
		}
		
	}
		
	/// <summary>
	/// Moves the user curves to the slider fraction as a truncated sample index, but only while the
	/// pointer is below upDefinite; 0.5 of a 600 span gives 300.
	/// </summary>
	void SetProgressInExpertMode()
	{
		if (Input.mousePosition.y < upDefinite)
		{
			if (swingLine == null || handSwingLine == null)
			{
				return;
			}
			curveScript.targetStartCount= (int)(curProgressBarVal*(MemoryScript.locSwingRecord.impRec- MemoryScript.locSwingRecord.sosRec));
			handSwingCurveScript.targetStartCount = (int)(curProgressBarVal*(MemoryScript.locSwingRecord.impRec- MemoryScript.locSwingRecord.sosRec));
		}
	}
		
	/// <summary>
	/// Works like expert mode and also moves the master curve by the master span, with the master
	/// hand line copying that index. A missing master line stops after the user curves are set.
	/// </summary>
	void SetProgressInChallengeMode()
	{
		if (Input.mousePosition.y < upDefinite)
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
	}
			
	//参照Slider script，见NGUI 插件(也可用摄像机的viewport坐标，自己计算)
	float updateSlider (GameObject targetSlider)
	{
		// Returns the current touch's position along targetSlider as a fraction of its BoxCollider
		// width. Returns 0 when there is no collider, UI camera or touch, or when the touch ray
		// misses the slider's plane.
		BoxCollider boxCollider = targetSlider.GetComponent<BoxCollider>();
		Transform mTrans = targetSlider.transform;
			
		if (boxCollider == null || UICamera.currentCamera == null|| UICamera.currentTouch == null)
		{
			return 0;
		}
			
		UICamera.currentTouch.clickNotification = UICamera.ClickNotification.None;

		Ray ray = UICamera.currentCamera.ScreenPointToRay(UICamera.currentTouch.pos);
			
		// The plane passes through the slider's position and faces along its back axis, so the ray
		// hit lies on the slider's face.
		Plane plane = new Plane(mTrans.rotation * Vector3.back, mTrans.position);
		float dist;

			
		if (!plane.Raycast(ray, out dist)) return 0f;
			// Calculate the distance in the swing direction (%)
		Vector3 startPoint = mTrans.localPosition + boxCollider.center - boxCollider.extents;
		Vector3 centerPointOffset = mTrans.localPosition - startPoint;
		Vector3 var = mTrans.InverseTransformPoint(ray.GetPoint(dist));
		return (var + centerPointOffset).x/boxCollider.size.x;
			
	}	
		
}
