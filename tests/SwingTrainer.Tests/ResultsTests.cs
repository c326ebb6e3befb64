using System;
using System.Globalization;
using System.IO;
using System.Text;
using UnityEngine;
using Xunit;

/// <summary>The swing's result screens: the 3D lines, the ball flight, the comparison with the master
/// and the menu, reached from the start as a person does, on swing files the tests write.</summary>
public class ResultsTests
{
	/// <summary>A swing file of 80 samples: the swing starts at 100, is at the top at 160 and hits at
	/// 180; the anchors (back 90, top, down 90, impact) are at 130, 160, 170, 180. Angles in radians,
	/// speeds in mph, carry and deviation in yards.</summary>
	static string Swing(double mph, int backMs, int downMs, double carry, double deviation, double face = 0.0262, double path = 0.0349, double ball = 131.6)
	{
		StringBuilder b = new StringBuilder("[swingData]\n");
		string values = string.Format(CultureInfo.InvariantCulture,
			"addrLie -0.75|addrPress 0|attackAngle 0.03|bearing 0|corrTwist 0|impFaceAngle {0}|impLieAngle -0.84|impPathAngle {1}|impShaftAngle 0.05|" +
			"impMph {2}|maxMph {3}|swingArc 4.3|backMs {4}|downMs {5}|impRec 180|sosRec 100|tosRec 160|impType 0|distance {6}|deviation {7}|" +
			"launchH 0.02|launchV 0.22|spinH 300|spinV 2600|ballSpeed {8}|lieAddr -0.75|lieImpact -0.84|leanAddr 0.09|leanImp 0.1",
			face, path, mph, mph + 1, backMs, downMs, carry, deviation, ball);
		b.Append(values.Replace('|', '\n')).Append("\n[anchors]\nUMBack90Index 130\nUMEndBackIndex 160\nUMDown90Index 170\nUMImpactIndex 180\n");
		foreach (string part in new[] { "swingBack", "swingDown", "swingBackHand", "swingDownHand" })
		{
			b.Append('[').Append(part).Append("]\n");
			bool back = part.StartsWith("swingBack");
			for (int i = 0; i < (back ? 60 : 20); i++)
			{
				double a = Math.PI * (back ? i / 60.0 : 1 - i / 20.0), r = part.EndsWith("Hand") ? 0.8 : 1.6;
				b.Append(string.Format(CultureInfo.InvariantCulture, "{0:F4},{1:F4},0|", -r * Math.Sin(a), r * (1 - Math.Cos(a))));
			}
			b.Append('\n');
		}
		return b.Append(string.Format(CultureInfo.InvariantCulture, "[ballPoints]\n0,10,{0}|{1},20,{2}|{3},0,{4}\n", carry / 3, deviation / 2, carry / 2, deviation, carry)).ToString();
	}

	/// <summary>Puts the swing files where the sensor reports them from, in their order.</summary>
	static void Sensor(string folder, params string[] swings)
	{
		Directory.CreateDirectory(folder);
		for (int i = 0; i < swings.Length; i++)
			File.WriteAllText(Path.Combine(folder, "swing" + Directory.GetFiles(folder).Length.ToString("00") + ".txt"), swings[i]);
		Environment.SetEnvironmentVariable("ITRAINER_SWING_DIR", folder); // read back by a test
		AppDriver.PointSensorAt(folder);
	}

	static string NewFolder() { return Path.Combine(Path.GetTempPath(), "swingtrainer-swings-" + Guid.NewGuid().ToString("N")); }

	/// <summary>A new user (the README sample) connects the sensor, goes Expert or Challenge (the first
	/// pro master), chooses the first club and swings: the first swing file is the result.</summary>
	static AppDriver Swung(bool challenge, bool video, params string[] swings)
	{
		Sensor(NewFolder(), swings);
		AppDriver app = new AppDriver();
		app.Run(AppDriver.ToMain());
		app.Run("send MainRootManagerScript OnClickToBTSetting", "wait 1");
		if (video) app.Run("send MainRootManagerScript onClickVideoSwitch @MainRootManagerScript/switchSprite");
		if (challenge) app.Run("send MainRootManagerScript OnChallengeClick", "wait 3", "send NewChooseMasterScript OnMasterClick @NewChooseMasterScript/HangMasterObject/UIGrid/0000_MasterItem");
		else app.Run("send MainRootManagerScript OnExperClick");
		app.Run("wait 3", "send NewChooseClubManageObjectScript OnClubClick @NewChooseClubManageObjectScript/HangClubObject/UIGrid/0000_ClubItem", "wait 6");
		return app;
	}

	/// <summary>No exception is logged while a result screen is loaded (the screens between them are other jobs').</summary>
	static void NoException(AppDriver app, string firstScene)
	{
		Assert.Contains("Load scene:" + firstScene, app.Log);
		foreach (string part in app.Log.Split("Load scene:"))
			if (part.StartsWith("Swing_OK") || part.StartsWith("Swing_Analysis")) Assert.DoesNotContain("Exception: System.", part);
	}

	static bool Checked(string option) { return GameObject.Find(option).GetComponent<UICheckbox>().isChecked; }

	[Fact]
	public void SwingLinesShowSpeedTimesTempoAndReplayWithAnchorsAndTheVideoFollows()
	{
		// 100 mph is 160.9 km/h for the metric user; 0.90 s back and 0.30 s down, 1.2 s in all.
		using (AppDriver app = Swung(false, false, Swing(100, 900, 300, 200, 10)))
		{
			string shown = app.Run("send DashboardManageScript ChangeToSwingOKScene", "wait 2", "show");
			Assert.Contains("== Swing_OK_Line", shown);
			Assert.Contains("SwingOKManageObjectScript/expertInfoLabel: 160.9kmh", shown);
			Assert.Contains("SwingOKManageObjectScript/backSwingLabel: Backswing: 0.90s", shown);
			Assert.Contains("SwingOKManageObjectScript/downSwingLabel: Downswing: 0.30s", shown);
			// The tempo bar: down is a quarter of the swing; the longer back bar is full (150), down a third of it.
			Assert.Equal(0.25f, GameObject.Find("userDownProgressPanel").GetComponent<UIFilledSprite>().fillAmount, 3);
			Assert.Equal(150f, GameObject.Find("BackSwingProcess").transform.localScale.x, 3);
			Assert.Equal(50f, GameObject.Find("DownSwingProcess").transform.localScale.x, 3);
			// Played to the end: stopped, the four anchors marked, their labels hidden.
			Assert.Contains("playSignObj [button_play_normal]", shown);
			Assert.Contains("swingPlayProgressObj/SwingSeconds: 1.2s", shown);
			foreach (string anchor in new[] { "Back90Anchor", "TopBackAnchor", "Down90Anchor", "ImpactAnchor" })
				Assert.Contains("userSwingLine/AnchorsInLine/" + anchor + "/Mark [anchor]", shown);
			Assert.DoesNotContain("You: Impact", shown);
			// Replay: the lines start again, the anchors go; pause holds the time.
			string playing = app.Run("send SwingOKManageObjectScript stopOrPlaySwing", "wait 0.1", "show");
			Assert.Contains("playSignObj [button_pause_normal]", playing);
			Assert.DoesNotContain("ImpactAnchor/Mark", playing);
			string paused = app.Run("send SwingOKManageObjectScript stopOrPlaySwing", "show");
			Assert.Contains("playSignObj [button_play_normal]", paused);
			Assert.Equal(paused, app.Run("wait 1", "show"));
			// The cues shown, and the down 90 anchor tapped: the line stands there (70 of 80 samples, 1.05 s).
			shown = app.Run("send SwingOKManageObjectScript ShowOrHideAnchorsLabelInLine @SwingOKManageObjectScript/hideButtonObject",
				"send SwingOKManageObjectScript/userSwingLine/AnchorsInLine/UserSwingLineAnchorMaker OnClickDown90Anchor", "wait 0.5", "show");
			Assert.Contains("hideButtonObject [hide]", shown);
			Assert.Contains("SwingSeconds: 1.05s", shown);
			Assert.Contains("Down90Anchor/Label_UserLineAnchor_Down90: You: Down 90°", shown);
			Assert.Contains("TopBackAnchor/Label_UserLineAnchor_TopofBack: You: Top", shown);
			Assert.DoesNotContain("ImpactAnchor", shown);
			Assert.Contains("setAsBestBtn [bestswing]", app.Run("send SwingOKManageObjectScript onClickSetToBest @SwingOKManageObjectScript/setAsBestBtn", "show"));
			NoException(app, "Swing_OK_Line");
		}
		// With the video switch on, the swing has a video: its screen starts paused on the first frame.
		using (AppDriver app = Swung(false, true, Swing(100, 900, 300, 200, 10)))
		{
			string shown = app.Run("send DashboardManageScript ChangeToSwingOKScene", "wait 2", "show");
			Assert.Contains("== Swing_OK_Line_VideoCapture", shown);
			Assert.Contains("playSignObj [play_normal]", shown);
			Assert.Contains("UserSliderObjs/sliderTimer: 0s", shown);
			Assert.DoesNotContain("160.9kmh", shown);
			// A step is 33 samples each way: two on and one back stand where one on stood.
			string one = app.Run("send SwingOKVideoCaptureManageObjectScript nextFrameSwingHandle", "wait 0.1", "show");
			Assert.Contains("UserSliderObjs/sliderTimer: 0.99s", app.Run("send SwingOKVideoCaptureManageObjectScript nextFrameSwingHandle", "wait 0.1", "show"));
			Assert.Equal(one, app.Run("send SwingOKVideoCaptureManageObjectScript prevFrameSwingHandle", "wait 0.1", "show"));
			// Play runs to the end of the slider, where it stops.
			Assert.Contains("playSignObj [pause]", app.Run("send SwingOKVideoCaptureManageObjectScript stopOrPlaySwing", "wait 0.1", "show"));
			shown = app.Run("wait 2", "show");
			Assert.Contains("playSignObj [play_normal]", shown);
			Assert.Contains("UserSliderObjs/sliderTimer: 1.2s", shown);
			// A drag on the slider from its left end seeks the video and the lines: half way is 0.6 s.
			Assert.Contains("UserSliderObjs/sliderTimer: 0.6s", app.Run("drag SwingOKVideoCaptureManageObjectScript/wholeReplayObjects/UserSliderObjs/Slider 322.5 0", "show"));
			// Hiding the video brings back the speed and times.
			shown = app.Run("send SwingOKVideoCaptureManageObjectScript onClickHideOrShowVideo @SwingOKVideoCaptureManageObjectScript/hideOrShowVideoBtn", "show");
			Assert.Contains("hideOrShowVideoBtn [video_show_normal]", shown);
			Assert.Contains("speedInfoLabel: 160.9kmh", shown);
			Assert.Contains("backSwingLabel: Backswing: 0.90s", shown);
			Assert.Contains("setAsBestBtn [best_swing]", app.Run("send SwingOKVideoCaptureManageObjectScript onClickSetToBest @SwingOKVideoCaptureManageObjectScript/setAsBestBtn", "show"));
			NoException(app, "Swing_OK_Line_VideoCapture");
		}
	}
	[Fact]
	public void BallFlightShowsCarryAndDeviationAndTheCarryStatisticsOfRecentSwings()
	{
		// Carry 200 yd, 10 yd right, then 180 yd, 6 yd left: 182.9 m R9.1, then 164.6 m L5.5.
		using (AppDriver app = Swung(false, false, Swing(100, 900, 300, 200, 10), Swing(95, 880, 290, 180, -6)))
		{
			string shown = app.Run("send DashboardManageScript ChangeToSwingOKScene", "wait 2", "send SwingOKManageObjectScript ChangeToSwingAnalysisScene", "wait 1", "show");
			Assert.Contains("== Swing_OK_Ball", shown);
			Assert.Contains("SwingAnalyseManageObjectScript/distanceValueObj: 182.9", shown);
			Assert.Contains("SwingAnalyseManageObjectScript/distanceUnitObj: m", shown);
			Assert.Contains("SwingAnalyseManageObjectScript/deviationValueObj: R9.1", shown);
			Assert.Contains("SwingAnalyseManageObjectScript/expertInfoLabelObj: 160.9kmh", shown);
			Assert.Contains("SwingAnalyseManageObjectScript/Label_TextBackSwing: Backswing:0.90s", shown);
			Assert.Contains("SwingAnalyseManageObjectScript/Label_TextDownSwing: Downswing:0.30s", shown);
			// One swing with this club: the statistics button is grey.
			Assert.Contains("statisticsButtonSprite [button_statistics_grey]", shown);
			// The side view, then the front view again.
			shown = app.Run("send SwingAnalyseManageObjectScript OnClickCarrySideViewButton @SwingAnalyseManageObjectScript/sideViewButtonSprite", "show");
			Assert.Contains("sideViewButtonSprite [button_side_press]", shown);
			Assert.Contains("frontViewButtonSprite [button_front_normal]", shown);
			Assert.Equal(new Vector3(3.76f, 12.25f, 3.76f), GameObject.Find("lineObjects").transform.localScale);
			shown = app.Run("send SwingAnalyseManageObjectScript OnClickCarryFrontViewButton @SwingAnalyseManageObjectScript/frontViewButtonSprite", "show");
			Assert.Contains("frontViewButtonSprite [button_front_press]", shown);
			Assert.Equal(new Vector3(15, 15, 15), GameObject.Find("lineObjects").transform.localScale);
			const string best = "send SwingAnalyseManageObjectScript onClickSetToBest @SwingAnalyseManageObjectScript/setAsBestBtn";
			Assert.Contains("setAsBestBtn [bestswing]", app.Run(best, "show"));
			// Swing again from this screen; the second swing's flight.
			app.Run("send SwingAnalyseManageObjectScript OnSwingAgainClick @SwingAnalyseManageObjectScript/swingAgainBtn", "wait 6",
				"send DashboardManageScript ChangeToSwingOKScene", "wait 2", "send SwingOKManageObjectScript ChangeToSwingAnalysisScene", "wait 1");
			shown = app.Run("show");
			Assert.Contains("distanceValueObj: 164.6", shown);
			Assert.Contains("deviationValueObj: L5.5", shown);
			Assert.Contains("statisticsButtonSprite [button_statistics_normal]", shown);
			Assert.DoesNotContain("carryStatisticsPanel", shown);
			// Set as best asks before the club's best swing is replaced.
			Assert.Contains("DeleteDialogObject/DeleteObject/label_content: ", app.Run(best, "show"));
			shown = app.Run("tap SwingAnalyseManageObjectScript/DeleteDialogObject/DeleteObject/YesButton", "show");
			Assert.Contains("setAsBestBtn [bestswing]", shown);
			Assert.DoesNotContain("DeleteDialogObject", shown);
			// The statistics: a mark for each swing; the average carry 190 yd is 173.7 m; the circle
			// round the two marks (half their distance, 11.7 m) and 9 more is 20.7 m.
			shown = app.Run("send SwingAnalyseManageObjectScript OnClickCarryStatisticsButton @SwingAnalyseManageObjectScript/statisticsButtonSprite", "show");
			Assert.Contains("statisticsButtonSprite [button_statistics_press]", shown);
			Assert.Contains("carryStatisticsPanel/carryDistancePoints/Point0 [carry_point]", shown);
			Assert.Contains("carryStatisticsPanel/carryDistancePoints/Point1 [carry_point]", shown);
			Assert.DoesNotContain("Point2", shown);
			Assert.Contains("carryStatisticsPanel/distanceAvgValueLabel: 173.7m", shown);
			Assert.Contains("carryStatisticsPanel/radiusValueLabel: 20.7m", shown);
			NoException(app, "Swing_OK_Line");
			Assert.Contains("== Main", app.Run("send SwingAnalyseManageObjectScript Scene_ChooseToMain", "wait 3", "show"));
		}
	}

	[Fact]
	public void ComparisonWithTheMasterShowsTotalAccuracyAndTheSixRows()
	{
		// Against the first pro master (masters.txt: 0.78 s back, 0.26 s down, face 0.0087 and path
		// 0.0175 rad, 112 mph, ball 167 mph): back 780/900 and down 260/300 score 86; face 3.0 deg
		// against 0.5 scores (5 - 2.5) x 20 = 49; path -2.0 against 1.0 scores (10 - 3.0) x 10 = 69;
		// club 100/112 and ball 150/167 score 89; in all 468 / 6 = 78 %.
		using (AppDriver app = Swung(true, false, Swing(100, 900, 300, 200, 10, 0.0524, -0.0349, 150)))
		{
			string shown = app.Run("send SwingOKManageObjectScript OnClickToAnalysis", "wait 2", "show");
			Assert.Contains("== Swing_Analysis", shown);
			Assert.Contains("SwingAnalysisManageObject/swingAccuracyValue: 78%", shown);
			Assert.Contains("SwingAnalysisManageObject/masterLegendLabel: Tour ..", shown);
			string[][] rows = {
				new[] { "Backswing Time", "0.78", "0.9", "86%" }, new[] { "Downswing Time", "0.26", "0.3", "86%" },
				new[] { "Face Angle", "0", "3", "49%" }, new[] { "Path Angle", "1", "1", "69%" },
				new[] { "Club Head Speed", "112", "100", "89%" }, new[] { "Ball Speed", "167", "150", "89%" } };
			for (int i = 0; i < rows.Length; i++)
			{
				string row = "HangAnalysisObject/" + i.ToString("0000") + ", GameObject/";
				Assert.Contains(row + "Title: " + rows[i][0] + "\n", shown);
				Assert.Contains(row + "MasterValue: " + rows[i][1] + "\n", shown);
				Assert.Contains(row + "UserValue: " + rows[i][2] + "\n", shown);
				Assert.Contains(row + "Score: " + rows[i][3] + "\n", shown);
			}
			NoException(app, "Swing_OK_Line");
			Assert.Contains("== Swing_OK_Line", app.Run("send SwingAnalysisManageObject ChangeToSwingOKScene", "wait 2", "show"));
		}
	}

	[Fact]
	public void ResultMenuSetsVoiceSwingAgainAndDefaultViewKeepsThemAndLeadsOn()
	{
		string data, folder;
		using (AppDriver app = Swung(false, false, Swing(100, 900, 300, 200, 10), Swing(100, 900, 300, 200, 10), Swing(100, 900, 300, 200, 10)))
		{
			data = app.DataFolder;
			folder = Environment.GetEnvironmentVariable("ITRAINER_SWING_DIR");
			string shown = app.Run("send DashboardManageScript ChangeToSwingOKScene", "wait 2", "show");
			Assert.Contains("SwingOKManageObjectScript/swingAgainBtn [button_swingagain]", shown);
			Assert.True(Checked("On_Mute/On") && Checked("Auto_Manual/Manual") && Checked("3DMode_Dashboard/Dashboard"));
			// Mute, the 3D view as the default, then swing again: the next swing opens the 3D view.
			shown = app.Run("tap SwingOKManageObjectScript/MemuObject/On_Mute/Mute", "tap SwingOKManageObjectScript/MemuObject/defaultScreenObject/3DMode_Dashboard/3D",
				"send SwingOKManageObjectScript OnSwingAgainClick @SwingOKManageObjectScript/swingAgainBtn", "wait 6", "show");
			Assert.Contains("== Swing_OK_Line", shown);
			Assert.Equal(2, Directory.GetFiles(folder, "*.done").Length);
			Assert.True(Checked("On_Mute/Mute") && Checked("3DMode_Dashboard/3D"));
			// Auto: the sensor addresses at once and the next swing comes without a tap.
			shown = app.Run("tap SwingOKManageObjectScript/MemuObject/Auto_Manual/Auto", "wait 6", "show");
			Assert.Contains("SwingOKManageObjectScript/titleSprite [title_swingnow]", shown);
			Assert.DoesNotContain("swingAgainBtn", shown);
			Assert.True(Checked("Auto_Manual/Auto"));
			Assert.Empty(Directory.GetFiles(folder, "*.txt"));
			// The tabs: the ball flight and back to the lines.
			Assert.Contains("== Swing_OK_Ball", app.Run("send SwingOKManageObjectScript ChangeToSwingAnalysisScene", "wait 1", "show"));
			Assert.True(Checked("On_Mute/Mute") && Checked("Auto_Manual/Auto") && Checked("3DMode_Dashboard/3D"));
			Assert.Contains("== Swing_OK_Line", app.Run("send SwingAnalyseManageObjectScript ChangeToSwingOKScene", "wait 2", "show"));
			// Calibrate: the sensor is calibrated and addressed again, and waits for the swing.
			Assert.Contains("== Swing_Now", app.Run("send SwingOKManageObjectScript OnBackToCalibrate", "wait 2", "show"));
			Assert.Contains("calibrate success!", app.Log.Substring(app.Log.LastIndexOf("Load scene:Calibration")));
			NoException(app, "Swing_OK_Line");
		}
		// The next start keeps all three: the next swing opens the 3D view, muted, in auto mode.
		Sensor(folder, Swing(100, 900, 300, 200, 10));
		using (AppDriver app = new AppDriver(data))
		{
			string shown = app.Run("wait 2", "send MainRootManagerScript OnExperClick", "wait 3",
				"send NewChooseClubManageObjectScript OnClubClick @NewChooseClubManageObjectScript/HangClubObject/UIGrid/0000_ClubItem", "wait 6", "show");
			Assert.Contains("== Swing_OK_Line", shown);
			Assert.Contains("SwingOKManageObjectScript/titleSprite [title_swingnow]", shown);
			Assert.True(Checked("On_Mute/Mute") && Checked("Auto_Manual/Auto") && Checked("3DMode_Dashboard/3D"));
			// The next swing (90 mph, 144.8 km/h): the sensor addresses again by itself, and its result opens.
			Sensor(folder, Swing(90, 900, 300, 200, 10));
			Assert.Contains("SwingOKManageObjectScript/expertInfoLabel: 144.8kmh", app.Run("wait 6", "show"));
			// Back to the club choice.
			Assert.Contains("== NewChooseClub", app.Run("send SwingOKManageObjectScript OnBackToChangeClub", "wait 3", "show"));
			NoException(app, "Swing_OK_Line");
		}
	}
}
