using System;
using System.Globalization;
using System.IO;
using System.Runtime.InteropServices;
using System.Text;
using UnityEngine;
using Xunit;

/// <summary>The swing's result screens: the 3D lines, the ball flight, the comparison with the master
/// and the menu, reached from the start as a person does, on swing files the tests write.</summary>
public class ResultsTests
{
	// The sensor stand-in reads the folder from the process environment (getenv).
	[DllImport("libc")] static extern int setenv(string name, string value, int overwrite);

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
		Environment.SetEnvironmentVariable("ITRAINER_SWING_DIR", folder);
		setenv("ITRAINER_SWING_DIR", folder, 1);
	}

	static string NewFolder() { return Path.Combine(Path.GetTempPath(), "swingtrainer-swings-" + Guid.NewGuid().ToString("N")); }

	/// <summary>A new user (the README sample) connects the sensor, goes Expert or Challenge (the first
	/// pro master), chooses the first club and swings: the first swing file is the result.</summary>
	static AppDriver Swung(bool challenge, bool video, params string[] swings)
	{
		Sensor(NewFolder(), swings);
		AppDriver app = new AppDriver();
		app.Run("send LoginManagerScript LanguageItemClick @LoginManagerScript/LanguageObject/en", "send LoginManagerScript ChooseLanguage", "wait 1",
			"type LoginManagerScript/vregisterObject/Register_Input_Email/UserEmail anna.berg@example.com",
			"type LoginManagerScript/vregisterObject/Regist_Input_PW/UserPassword golf2024",
			"type LoginManagerScript/vregisterObject/Regist_Input_PWA/UserPasswordAgain golf2024",
			"send LoginManagerScript OnRegistUser @LoginManagerScript/vregisterObject", "wait 2",
			"send SettingUIScript OnSaveClick @SettingUIScript/Save_Button", "wait 2", "send HelpManagerObject_Android OnBackClick", "wait 2",
			"send MainRootManagerScript OnClickToBTSetting", "wait 1");
		if (video) app.Run("send MainRootManagerScript onClickVideoSwitch @MainRootManagerScript/switchSprite");
		if (challenge) app.Run("send MainRootManagerScript OnChallengeClick", "wait 3", "send NewChooseMasterScript OnMasterClick @NewChooseMasterScript/CycleGridObject/0000_MasterItem");
		else app.Run("send MainRootManagerScript OnExperClick");
		app.Run("wait 3", "send NewChooseClubManageObjectScript OnClubClick @NewChooseClubManageObjectScript/CycleGridObject/0000_ClubItem", "wait 6");
		return app;
	}

	/// <summary>The log from the first load of the scene on: the screens before it are other jobs'.</summary>
	static string LogFrom(AppDriver app, string scene)
	{
		string log = app.Log;
		int i = log.IndexOf("Load scene:" + scene, StringComparison.Ordinal);
		Assert.True(i >= 0, scene + " was not loaded");
		return log.Substring(i);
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
			Assert.DoesNotContain("Exception: System.", LogFrom(app, "Swing_OK_Line"));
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
			// Hiding the video brings back the speed and times.
			shown = app.Run("send SwingOKVideoCaptureManageObjectScript onClickHideOrShowVideo @SwingOKVideoCaptureManageObjectScript/hideOrShowVideoBtn", "show");
			Assert.Contains("hideOrShowVideoBtn [video_show_normal]", shown);
			Assert.Contains("speedInfoLabel: 160.9kmh", shown);
			Assert.Contains("backSwingLabel: Backswing: 0.90s", shown);
			Assert.DoesNotContain("Exception: System.", LogFrom(app, "Swing_OK_Line_VideoCapture"));
		}
	}
}
