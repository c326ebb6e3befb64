using System;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using Xunit;

// Calibrate and address, the swing, the dashboard result, the best swing and challenge mode, from the
// start: a new user, the sensor connected on Main, a club chosen, and swing files the sensor reports.
public class SwingTests
{
	readonly string swings = Path.Combine(Path.GetTempPath(), "swingtrainer-swings-" + Guid.NewGuid().ToString("N"));
	int fileNo;

	// The sensor stand-in reads the folder with getenv, which .NET's SetEnvironmentVariable doesn't reach.
	[DllImport("libc")] static extern int setenv(string name, string value, int overwrite);

	public SwingTests()
	{
		Directory.CreateDirectory(swings);
		setenv("ITRAINER_SWING_DIR", swings, 1);
	}

	// The swing's values, named as in SWING_FILE.md (angles in radians, mph, yards, ms); the
	// points are a short path with the anchors on it.
	const string Data = "addrLie -0.7854|addrPress 0|attackAngle 0.02|bearing 0|corrTwist 0|impFaceAngle -0.0349|impLieAngle -0.8727" +
		"|impPathAngle -0.0524|impShaftAngle 0.05|impMph 100.0|maxMph 102.0|swingArc 4.3|backMs 900|downMs 300|impRec 10|sosRec 0" +
		"|tosRec 5|impType 0|distance 200.0|deviation -10.0|launchH -0.0349|launchV 0.2094|spinH -400|spinV 3000|ballSpeed 145" +
		"|lieAddr -0.7854|lieImpact -0.8727|leanAddr 0.0698|leanImp 0.1396";

	/// <summary>Puts a swing into the sensor's folder: Data with the given changes ("name value|..."),
	/// or without the named value when drop is set.</summary>
	void Swing(string changes = "", string drop = null)
	{
		var values = Data.Split('|').Select(v => v.Split(' ')).ToDictionary(v => v[0], v => v[1]);
		foreach (string c in changes.Split('|', StringSplitOptions.RemoveEmptyEntries)) values[c.Split(' ')[0]] = c.Split(' ')[1];
		if (drop != null) values.Remove(drop);
		string path = "0,0,0|-0.3,0.1,-0.1|-0.8,0.6,-0.5|-1.2,1.5,-1.0|-0.6,2.4,-1.9|0.4,2.6,-2.1";
		string text = "[swingData]\n" + string.Join("\n", values.Select(v => v.Key + " " + v.Value)) +
			"\n[anchors]\nUMBack90Index 2\nUMEndBackIndex 5\nUMDown90Index 8\nUMImpactIndex 10\n[swingBack]\n" + path +
			"\n[swingDown]\n" + path + "\n[swingBackHand]\n" + path + "\n[swingDownHand]\n" + path + "\n[ballPoints]\n0,10,50|-9,0,200\n";
		string tmp = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"));
		File.WriteAllText(tmp, text);
		File.Move(tmp, Path.Combine(swings, (++fileNo).ToString("000") + ".txt"));
	}

	/// <summary>Registers a user, connects the sensor on Main and chooses a mode: Expert or Challenge.</summary>
	static AppDriver Start(string mode = "OnExperClick")
	{
		AppDriver app = new AppDriver();
		app.Run("send LoginManagerScript LanguageItemClick @LoginManagerScript/LanguageObject/en",
			"send LoginManagerScript ChooseLanguage", "wait 1",
			"type LoginManagerScript/vregisterObject/Register_Input_Email/UserEmail anna.berg@example.com",
			"type LoginManagerScript/vregisterObject/Regist_Input_PW/UserPassword golf2024",
			"type LoginManagerScript/vregisterObject/Regist_Input_PWA/UserPasswordAgain golf2024",
			"send LoginManagerScript OnRegistUser @LoginManagerScript/vregisterObject", "wait 2",
			"send SettingUIScript OnSaveClick @SettingUIScript/Save_Button", "wait 2",
			"send HelpManagerObject_Android OnBackClick", "wait 2",
			"send MainRootManagerScript OnClickToBTSetting", "wait 1",
			"send MainRootManagerScript " + mode + " @MainRootManagerScript", "wait 2");
		return app;
	}

	/// <summary>Chooses the club (0 Driver ... 12 Putter) on NewChooseClub: the Calibration opens.</summary>
	static string Club(AppDriver app, int item)
	{
		return app.Run("send NewChooseClubManageObjectScript OnClubClick @NewChooseClubManageObjectScript/CycleGridObject/" + item.ToString("0000") + "_ClubItem",
			"wait 0.2", "show");
	}

	/// <summary>No exception logged but those of the club choice screen, which is another part's.</summary>
	static void NoException(AppDriver app)
	{
		foreach (string e in app.Log.Split("Exception: System.").Skip(1))
			Assert.Contains("at NewChooseClubManageObjectScript.", e.Substring(0, Math.Min(e.Length, 600)));
	}

	[Fact]
	public void CalibrateThenAddressThenSwingNowWithTheSensorsDialogsAndTheMenu()
	{
		using (AppDriver app = Start())
		{
			string shown = Club(app, 0);
			Assert.Contains("== Calibration", shown);
			Assert.Contains("titleObject [calibrate]", shown);
			Assert.DoesNotContain("chooseMasterLabel", shown); // expert mode
			// The sensor answers calibrate: the address step; then address: Swing_Now.
			Assert.Contains("titleObject [address]", app.Run("wait 0.4", "show"));
			Assert.Contains("== Swing_Now", app.Run("wait 0.4", "show"));

			// The sensor's time-out while calibrating: its dialog; try again goes on to Swing_Now.
			app.Run("send SwingNowManageObjectScript OnBackToCalibrate", "wait 0.2");
			shown = app.Run("send MemoryObject ShowBTStatus <iTrainer><key>1</key></iTrainer>", "show");
			Assert.Contains("DialogRootObject/DialogManager/Object_lable: Calibration timed out. Please try again.", shown);
			shown = app.Run("send DialogManager OnClickTryAgain", "show");
			Assert.DoesNotContain("Object_lable", shown);
			Assert.Contains("== Swing_Now", app.Run("wait 1", "show"));
			// Not connected: the Bluetooth dialog; back goes to Main.
			app.Run("send SwingNowManageObjectScript OnBackToCalibrate", "wait 0.2");
			shown = app.Run("send MemoryObject ShowBTStatus <iTrainer><key>0</key></iTrainer>", "show");
			Assert.Contains("DialogRootObject/DialogManager/Object_lable: Lay the club on the ground and hold still.", shown);
			Assert.Contains("== Main", app.Run("send DialogManager GoBackToMain", "wait 2", "show"));

			// The menu: mute, then the ways back to the club choice, a new calibration and Main.
			app.Run("send MainRootManagerScript OnExperClick @MainRootManagerScript", "wait 2");
			Club(app, 0);
			app.Run("tap CalibrateManageScript/MenuObject/On_Mute/Mute", "send CalibrateManageScript OnMuteClick");
			Assert.Equal("Mute", MemoryScript.GetInstance().M_GetUserIsPlayAudio());
			Assert.False(MemoryScript.GetInstance().IsPlayAudio);
			app.Run("tap CalibrateManageScript/MenuObject/On_Mute/On", "send CalibrateManageScript OnOpenVoiceClick");
			Assert.True(MemoryScript.GetInstance().IsPlayAudio);
			Assert.Contains("== NewChooseClub", app.Run("send CalibrateManageScript OnBackToChangeClub", "wait 2", "show"));
			Club(app, 0);
			shown = app.Run("send CalibrateManageScript OnBackToCalibrate", "wait 0.1", "show");
			Assert.Contains("titleObject [calibrate]", shown);
			Assert.Contains("== Swing_Now", app.Run("wait 1", "show"));
			app.Run("send SwingNowManageObjectScript OnBackToCalibrate", "wait 0.2");
			Assert.Contains("== Main", app.Run("send CalibrateManageScript Scene_ChooseToMain", "wait 2", "show"));
			NoException(app);
		}
	}

	/// <summary>Runs frame by frame until the screen shows text (at most 3 s).</summary>
	static string Until(AppDriver app, string text)
	{
		string shown = "";
		for (int i = 0; i < 90 && !shown.Contains(text); i++) shown = app.Run("wait 0.03", "show");
		return shown;
	}

	[Fact]
	public void SwingNowWaitsShowsFailuresTimeOutDisconnectAndUploadThenTheWaysBack()
	{
		using (AppDriver app = Start())
		{
			Club(app, 0);
			string shown = app.Run("wait 1", "show");
			Assert.Contains("wholeHintLabel/label_hintLabel: Address the ball and swing.", shown);
			Assert.DoesNotContain("swingErrorContent", shown);
			// A swing the sensor can't read (no club speed): the failed panel; manual mode stays.
			Swing(drop: "impMph");
			shown = app.Run("wait 0.5", "show");
			Assert.Contains("swingErrorContent/label_swingErrorHintLabel: Swing not recognized. Please swing again.", shown);
			Assert.DoesNotContain("label_hintLabel", shown);
			shown = app.Run("send MemoryObject ShowBTStatus <iTrainer><key>1</key></iTrainer>", "show");
			Assert.Contains("swingErrorContent/label_swingErrorHintLabel: Time out. Please address again.", shown);
			shown = app.Run("send MemoryObject ShowBTStatus <iTrainer><key>0</key></iTrainer>", "show");
			Assert.Contains("disconnectContent/label_BTHintLabel1: Sensor not connected.", shown);
			Assert.DoesNotContain("swingErrorContent", shown);
			// Swing again: address, then a swing that uploads in five parts, then the dashboard.
			app.Run("send SwingNowManageObjectScript swingAgainAction", "wait 1");
			Swing();
			shown = Until(app, "ProcessHintLabel");
			Assert.Contains("== Swing_Now", shown);
			Assert.Contains("loadingContent/ProcessHintLabel: 4/4", shown);
			Assert.Contains("== DashBoard", app.Run("wait 2", "show"));
			// Auto swing-again (the result menu): a failed swing addresses again by itself.
			app.Run("tap DashboardManageScript/menuObject/Auto_Manual/Auto", "send DashboardManageScript OnAutoSwingClick", "wait 1");
			Swing(drop: "distance");
			Assert.Contains("== Calibration", Until(app, "== Calibration"));
			Assert.Contains("== Swing_Now", app.Run("wait 1", "show"));
			// The menu's ways back: the club choice, a new calibration, Main.
			Assert.Contains("== NewChooseClub", app.Run("send SwingNowManageObjectScript backToChooseClub", "wait 2", "show"));
			Club(app, 0);
			app.Run("wait 1");
			Assert.Contains("== Calibration", app.Run("send SwingNowManageObjectScript OnBackToCalibrate", "wait 0.1", "show"));
			Assert.Contains("== Swing_Now", app.Run("wait 1", "show"));
			Assert.Contains("== Main", app.Run("send SwingNowManageObjectScript Scene_ChooseToMain", "wait 2", "show"));
			NoException(app);
		}
	}
}
