/*
 * The start's scene data for the swing's result screens (3D lines, ball flight, the comparison with
 * the master): what the written scenes hold beyond their root scripts (lines, anchors, the menu's
 * switches and the wiring the scripts rely on).
 */
using UnityEngine;

public static partial class Player
{
	static void Scene_Swing_OK_Line()
	{
		SwingOKManageObjectScript ok = Root<SwingOKManageObjectScript>();
		ResultMenu(ok.MemuObject, ok.defaultScreenObject, ok.gameObject, ok.swingAgainBtn, ok.titleSprite);
		SetAsBest(ok.setAsBestBtn, "botton_saveasbest_normal", ok.DeleteDialogObject, ok.gameObject);
		// The legend of the replay picture is its third child.
		Transform legend = Children(ok.replayProcessPicture, "ReplayBar", "ReplayTimes", "Legend")[2];
		Children(legend.gameObject, "MasterHintLegend", "UserHintLegend");
		Lines(ok.userSwingLine, ok.userHandSwingLine, ok.masterSwingLine, ok.masterHandSwingLine, ref ok.UserSwingLineAnchorMaker, ref ok.MasterSwingLineAnchorMaker,
			new[] { ok.Label_UserLineAnchor_Back90, ok.Label_UserLineAnchor_TopofBack, ok.Label_UserLineAnchor_Down90, ok.Label_UserLineAnchor_Impact },
			new[] { ok.Label_MasterLineAnchor_Back90, ok.Label_MasterLineAnchor_TopofBack, ok.Label_MasterLineAnchor_Down90, ok.Label_MasterLineAnchor_Impact });
		// The challenge's accuracy panels hold their labels.
		Under(ok.backAccuracy, ok.Label_BackLabel.gameObject, ok.Label_BackAccuracyLabel.gameObject, ok.backValueObj);
		Under(ok.downAccuracy, ok.Label_DownLabel.gameObject, ok.Label_DownAccuracyLabel.gameObject, ok.downValueObj);
		// The play button's sign, and the replay bar under the lines.
		ok.playSignObj.AddComponent<UISprite>().spriteName = "button_pause_normal";
		ReplayControl replay = ok.PlayController.AddComponent<ReplayControl>();
		replay.swingLine = ok.userSwingLine;
		replay.handSwingLine = ok.userHandSwingLine;
		replay.masterSwingLine = ok.masterSwingLine;
		replay.masterHandSwingLine = ok.masterHandSwingLine;
		Children(replay.UserProgressPoints, "Back90", "Down90", "Impact", "TopOfBack");
		Children(replay.MasterProgressPoints, "Back90", "Down90", "TopOfBack", "Impact");
		new GameObject("SwingSeconds").transform.parent = replay.swingPlayProgressObj.transform;
	}

	static void Scene_Swing_OK_Line_VideoCapture()
	{
		SwingOKVideoCaptureManageObjectScript vc = Root<SwingOKVideoCaptureManageObjectScript>();
		ResultMenu(vc.MemuObject, vc.defaultScreenObject, vc.gameObject, vc.swingAgainBtn, vc.titleSprite);
		SetAsBest(vc.setAsBestBtn, "save_as_best_normal", vc.DeleteDialogObject, vc.gameObject);
		// The curve fields are the curves of the line objects.
		foreach (Curve blank in new[] { vc.userSwingLineCurve, vc.userHandSwingLineCurve, vc.masterSwingLineCurve, vc.masterHandSwingLineCurve })
			Object.DestroyImmediate(blank.gameObject);
		Curve[] c = Lines(vc.userSwingLine, vc.userHandSwingLine, vc.masterSwingLine, vc.masterHandSwingLine, ref vc.UserSwingLineAnchorMaker, ref vc.MasterSwingLineAnchorMaker,
			new[] { vc.Label_UserLineAnchor_Back90, vc.Label_UserLineAnchor_TopofBack, vc.Label_UserLineAnchor_Down90, vc.Label_UserLineAnchor_Impact },
			new[] { vc.Label_MasterLineAnchor_Back90, vc.Label_MasterLineAnchor_TopofBack, vc.Label_MasterLineAnchor_Down90, vc.Label_MasterLineAnchor_Impact });
		vc.userSwingLineCurve = c[0]; vc.userHandSwingLineCurve = c[1]; vc.masterSwingLineCurve = c[2]; vc.masterHandSwingLineCurve = c[3];
		// The left panel (speed and times) gives way to the video.
		Under(vc.leftObjects, vc.speedInfoLabel.gameObject, vc.backSwingLabel.gameObject, vc.downSwingLabel.gameObject);
		// The play button starts paused, as the video does; the video button hides the shown video.
		Button(vc.playSignObj, "play_normal");
		Button(vc.hideOrShowVideoBtn, "video_hide_normal").gameObject.AddComponent<BoxCollider>();
		// The replay bars: the user's and the master's slider with its thumb, time and pictures.
		SimpleReplayControl replay = vc.PlayController.AddComponent<SimpleReplayControl>();
		replay.swingLine = vc.userSwingLine;
		replay.handSwingLine = vc.userHandSwingLine;
		replay.masterSwingLine = vc.masterSwingLine;
		replay.masterHandSwingLine = vc.masterHandSwingLine;
		Transform bars = vc.wholeReplayObjects.transform;
		replay.swingPlaySlider = bars.Find("UserSliderObjs/Slider").gameObject;
		replay.swingPlaySlider.AddComponent<UISlider>().thumb = bars.Find("UserSliderObjs/Slider/Thumb");
		// The user's slider at the screen's bottom (y 60) as the UI camera sees it: 645 wide from its left end,
		// its drag helper reads where the finger is on it.
		GameObject camera = vc.cameraRoot.transform.Find("Camera").gameObject;
		camera.AddComponent<Camera>().transform.localPosition = new Vector3(0f, 0f, -10f);
		camera.AddComponent<UICamera>();
		replay.swingPlaySlider.transform.localPosition = new Vector3(-322.5f, -300f, 0f);
		BoxCollider bar = replay.swingPlaySlider.AddComponent<BoxCollider>();
		bar.center = new Vector3(322.5f, 0f, 0f);
		bar.size = new Vector3(645f, 30f, 1f);
		replay.swingPlaySlider.AddComponent<DragSliderHelper>();
		replay.MasterSwingPlaySlider = bars.Find("MasterSliderObjs/Slider").gameObject;
		replay.sliderTimer.transform.parent = bars.Find("UserSliderObjs");
		replay.swingPlayPics.transform.parent = bars.Find("UserSliderObjs");
		replay.masterSwingPlayPics.transform.parent = bars.Find("MasterSliderObjs");
	}

	static UIImageButton Button(GameObject g, string sprite)
	{
		g.AddComponent<UISprite>().spriteName = sprite;
		UIImageButton b = g.AddComponent<UIImageButton>();
		b.normalSprite = b.hoverSprite = b.pressedSprite = sprite;
		return b;
	}

	static void Scene_Swing_OK_Ball()
	{
		SwingAnalyseManageObjectScript ball = Root<SwingAnalyseManageObjectScript>();
		ResultMenu(ball.MenuObject, ball.defaultScreenObject, ball.gameObject, ball.swingAgainBtn, null);
		SetAsBest(ball.setAsBestBtn, "botton_saveasbest_normal", ball.DeleteDialogObject, ball.gameObject);
		// The ball's flight and its shadow on the ground, the user's and the master's.
		Flight(ball.lineObjects, ball.userBallPathLine, "UserFlightLine", false, false);
		Flight(ball.lineObjects, ball.userBallPathLineShadow, "UserFlightLineOverHeadShadow", false, true);
		Flight(ball.lineObjects, ball.masterBallPathLine, "MasterFlightLine", true, false);
		Flight(ball.lineObjects, ball.masterBallPathLineShadow, "MasterFlightLineOverHeadShadow", true, true);
		ball.frontViewButtonSprite.spriteName = "button_front_press";
		ball.sideViewButtonSprite.spriteName = "button_side_normal";
		// The carry statistics: hidden until its button is pressed; a mark for each of the ten
		// recent swings, the circle round them, the average carry and the radius.
		ball.statisticsButtonSprite.spriteName = "button_statistics_normal";
		ball.statisticsButtonSprite.gameObject.AddComponent<BoxCollider>();
		ball.markCarryDistancePoints = ball.carryDistancePoints;
		for (int i = 0; i < 10; i++)
		{
			GameObject mark = new GameObject("Point" + i);
			mark.transform.parent = ball.carryDistancePoints.transform;
			mark.AddComponent<UISprite>().spriteName = "carry_point";
			mark.SetActive(false);
		}
		Under(ball.carryStatisticsPanel, ball.carryDistancePoints, ball.carryCircleObject, ball.distanceAvgValueLabel, ball.radiusValueLabel,
			ball.Label_DistanceAvgTitleLabel.gameObject, ball.Label_RadiusTitleLabel.gameObject);
		ball.carryStatisticsPanel.SetActive(false);
	}

	static void Scene_Swing_Analysis()
	{
		SwingAnalysisManageObject analysis = Root<SwingAnalysisManageObject>();
		ResultMenu(analysis.MenuObject, analysis.defaultScreenObject, analysis.gameObject, analysis.swingAgainButton, analysis.swingNowLabel);
		analysis.swingNowLabel.SetActive(false); // shown by the script where the swing-again button is not
		// A row of the comparison: the master's value, the title, a caption, the user's value and
		// the score (labels in that order), then the master's bar and the user's bar.
		foreach (string label in new[] { "MasterValue", "Title", "Caption", "UserValue", "Score" })
			analysis.AnalysisItemObject.transform.Find(label).gameObject.AddComponent<UILabel>();
		foreach (string bar in new[] { "MasterBar", "UserBar" })
			analysis.AnalysisItemObject.transform.Find(bar).gameObject.AddComponent<UISprite>();
	}

	static void Flight(GameObject lines, GameObject line, string name, bool master, bool shadow)
	{
		line.name = name;
		line.transform.parent = lines.transform;
		iLine2D flight = line.AddComponent<iLine2D>();
		flight.isMaster = master;
		if (shadow) { flight.resetAxis = 1; flight.resetAxisV = 0; }
	}

	/// <summary>The lines of the 3D view (club head and hands, the user's and the master's: a Curve
	/// each), and an anchor maker on each line; returns the four curves.</summary>
	static Curve[] Lines(GameObject user, GameObject userHand, GameObject master, GameObject masterHand,
		ref SwingAnchorMaker userMaker, ref SwingAnchorMaker masterMaker, UILabel[] userLabels, UILabel[] masterLabels)
	{
		Curve[] c = { Line(user, false, false), Line(userHand, false, true), Line(master, true, false), Line(masterHand, true, true) };
		userMaker = Anchors(userMaker, user, false, c[0], c[1], c[2], c[3], userLabels);
		masterMaker = Anchors(masterMaker, master, true, c[2], c[3], c[0], c[1], masterLabels);
		return c;
	}

	static Curve Line(GameObject g, bool master, bool hands)
	{
		Curve c = g.AddComponent<Curve>();
		c.isMaster = master && !hands;
		c.isInEndClub = !master && hands;
		c.isInMasterEndClub = master && hands;
		return c;
	}

	/// <summary>The anchor maker of a line (its isMaster set before it wakes), with the four anchors
	/// on the line, each with its mark, its label (back 90, top of back, down 90, impact) and its
	/// tick; the maker shows one child of each while the labels are hidden (back 90: the first,
	/// down 90: the second, top of back and impact: the third). Its controller is the scene's
	/// SwingOKManageObjectScript, none in the video scene.</summary>
	static SwingAnchorMaker Anchors(SwingAnchorMaker blank, GameObject line, bool master, Curve target, Curve targetHand, Curve second, Curve secondHand, UILabel[] labels)
	{
		Object.DestroyImmediate(blank.gameObject);
		SwingOKManageObjectScript whole = Root<SwingOKManageObjectScript>();
		Transform anchors = line.transform.Find("AnchorsInLine");
		GameObject g = new GameObject(master ? "MasterSwingLineAnchorMaker" : "UserSwingLineAnchorMaker");
		g.transform.parent = anchors;
		g.SetActive(false);
		SwingAnchorMaker maker = g.AddComponent<SwingAnchorMaker>();
		if (maker.wholeController != whole) Object.DestroyImmediate(maker.wholeController.gameObject);
		maker.wholeController = whole;
		maker.isMaster = master;
		maker.TargetLine = target; maker.TargetHandLine = targetHand;
		maker.SecondTargetLine = second; maker.SecondTargetHandLine = secondHand;
		Anchor(maker.Back90Anchor, anchors, 0, labels[0]);
		Anchor(maker.Down90Anchor, anchors, 1, labels[2]);
		Anchor(maker.TopBackAnchor, anchors, 2, labels[1]);
		Anchor(maker.ImpactAnchor, anchors, 2, labels[3]);
		g.SetActive(true);
		return maker;
	}

	static void Under(GameObject parent, params GameObject[] children)
	{
		foreach (GameObject c in children) c.transform.parent = parent.transform;
	}

	static void Anchor(GameObject anchor, Transform parent, int mark, UILabel label)
	{
		anchor.transform.parent = parent;
		for (int i = 0, other = 0; i < 3; i++)
		{
			GameObject c = i == mark ? new GameObject("Mark") : other++ == 0 ? label.gameObject : new GameObject("Tick");
			c.transform.parent = anchor.transform;
			if (i == mark) c.AddComponent<UISprite>().spriteName = "anchor";
			c.SetActive(false);
		}
	}

	/// <summary>The result screens' menu: the switches voice On/Mute, swing again Manual/Auto and, in
	/// its default screen part, the default view Dashboard/3D; each option is a checkbox of its group
	/// that sends its handler. Beside it the swing-again button, or in auto mode the title that asks
	/// for the next swing (none on some screens).</summary>
	static void ResultMenu(GameObject menu, GameObject defaultScreen, GameObject handlers, GameObject swingAgain, GameObject title)
	{
		swingAgain.AddComponent<UISprite>().spriteName = "button_swingagain";
		if (title != null) title.AddComponent<UISprite>().spriteName = "title_swingnow";
		defaultScreen.transform.parent = menu.transform;
		Switch(menu, handlers, "On_Mute", "Mute", "OnMuteClick", "On", "OnOpenVoiceClick");
		Switch(menu, handlers, "Auto_Manual", "Manual", "OnManualSwingClick", "Auto", "OnAutoSwingClick");
		Switch(defaultScreen, handlers, "3DMode_Dashboard", "Dashboard", "OnRadioDashboardClick", "3D", "OnRadio3DModeClick");
	}

	static void Switch(GameObject parent, GameObject handlers, string name, params string[] options)
	{
		Transform group = parent.transform.Find(name);
		for (int i = 0; i < options.Length; i += 2)
		{
			GameObject option = group.Find(options[i]).gameObject;
			option.AddComponent<UICheckbox>();
			Sends(option, handlers, options[i + 1]);
		}
	}

	static Transform[] Children(GameObject parent, params string[] names)
	{
		Transform[] t = new Transform[names.Length];
		for (int i = 0; i < names.Length; i++) t[i] = parent.transform.Find(names[i]);
		return t;
	}
}
