using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

// Calibrate and address, the swing, the dashboard result, the best swing and challenge mode, from the
// start: a new user, the sensor connected on Main, a club chosen, and swing files the sensor reports.
public class SwingTests : IDisposable
{
	readonly string swings = Path.Combine(Path.GetTempPath(), "swingtrainer-swings-" + Guid.NewGuid().ToString("N"));
	int fileNo;

	public SwingTests()
	{
		Directory.CreateDirectory(swings);
		AppDriver.PointSensorAt(swings);
	}

	public void Dispose() { Directory.Delete(swings, true); }

	// The swing's values, named as in the README's "Swing files" (angles in radians, mph, yards, ms); the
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
		app.Run(AppDriver.ToMain());
		app.Run("send MainRootManagerScript OnClickToBTSetting", "wait 1", "send MainRootManagerScript " + mode + " @MainRootManagerScript", "wait 2");
		return app;
	}

	/// <summary>Chooses the club (0 Driver ... 12 Putter) on NewChooseClub: the Calibration opens.</summary>
	static string Club(AppDriver app, int item)
	{
		return app.Run("send NewChooseClubManageObjectScript OnClubClick @NewChooseClubManageObjectScript/HangClubObject/UIGrid/" + item.ToString("0000") + "_ClubItem",
			"wait 0.2", "show");
	}

	/// <summary>No exception logged but those of the club choice screen (and of the 3D lines screen
	/// when named), which are other parts'.</summary>
	static void NoException(AppDriver app, params string[] others)
	{
		string[] allowed = others.Append("NewChooseClubManageObjectScript").ToArray();
		foreach (string e in app.Log.Split("Exception: System.").Skip(1))
			Assert.Contains(allowed, a => e.Substring(0, Math.Min(e.Length, 600)).Contains("at " + a + "."));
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

			// Back to the calibrate step; the sensor's time-out while calibrating: its dialog; try again goes on to Swing_Now.
			Assert.Contains("titleObject [calibrate]", app.Run("send SwingNowManageObjectScript OnBackToCalibrate", "wait 0.2", "show"));
			shown = app.Run("send MemoryObject ShowBTStatus <iTrainer><key>1</key></iTrainer>", "show");
			Assert.Contains("DialogRootObject/DialogManager/Object_lable: Calibration timed out. Please try again.", shown);
			shown = app.Run("tap CalibrateManageScript/DialogRootObject/DialogManager/tryAgainButton", "show");
			Assert.DoesNotContain("Object_lable", shown);
			Assert.Contains("== Swing_Now", app.Run("wait 1", "show"));
			// Not connected: the Bluetooth dialog; back goes to Main.
			app.Run("send SwingNowManageObjectScript OnBackToCalibrate", "wait 0.2");
			shown = app.Run("send MemoryObject ShowBTStatus <iTrainer><key>0</key></iTrainer>", "show");
			Assert.Contains("DialogRootObject/DialogManager/Object_lable: Lay the club on the ground and hold still.", shown);
			Assert.Contains("== Main", app.Run("tap CalibrateManageScript/DialogRootObject/DialogManager/Object_BTShow/GoBackMainButton", "wait 2", "show"));

			// The menu: mute, then the ways back to the club choice, a new calibration and Main.
			app.Run("send MainRootManagerScript OnExperClick @MainRootManagerScript", "wait 2");
			Club(app, 0);
			app.Run("tap CalibrateManageScript/MenuObject/On_Mute/Mute");
			Assert.Equal("Mute", MemoryScript.GetInstance().M_GetUserIsPlayAudio());
			Assert.False(MemoryScript.GetInstance().IsPlayAudio);
			app.Run("tap CalibrateManageScript/MenuObject/On_Mute/On");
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
			app.Run("tap SwingNowManageObjectScript/MenuObject/On_Mute/Mute");
			Assert.Equal("Mute", MemoryScript.GetInstance().M_GetUserIsPlayAudio());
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
			// Auto swing-again (the result menu): a failed swing addresses again by itself; Swing_Now then shows a disconnect.
			app.Run("tap DashboardManageScript/menuObject/Auto_Manual/Auto", "wait 1");
			Swing(drop: "distance");
			Assert.Contains("== Calibration", Until(app, "== Calibration"));
			Assert.Contains("== Swing_Now", app.Run("wait 1", "show"));
			Assert.Contains("disconnectContent/label_BTHintLabel1: Sensor not connected.", app.Run("send MemoryObject ShowBTStatus <iTrainer><key>0</key></iTrainer>", "show"));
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

	[Fact]
	public void DashboardShowsTheSwingInTheUsersUnitsWithPagesThatEnlarge()
	{
		using (AppDriver app = Start())
		{
			Club(app, 0);
			app.Run("wait 1");
			Swing();
			string shown = app.Run("wait 2", "show");
			Assert.Contains("== DashBoard", shown);
			string page = "DashboardManageScript/wholeCenterPanels/Page_";
			// 100 mph = 160.9 km/h = 44.7 m/s; the scale's marks around 100.
			Assert.Contains(page + "1_Club Head Speed/SpeedBoard/TextSpeed: 100 mph", shown);
			Assert.Contains(page + "1_Club Head Speed/SpeedBoard/TextSpeed_kmh_ms: 161 kmh,45 m/s", shown);
			Assert.Contains(page + "1_Club Head Speed/Degrees/Degree3: 100", shown);
			Assert.Contains(page + "1_Club Head Speed/Degrees/Degree7: 140", shown);
			// 900 ms back, 300 ms down: tempo 3.
			Assert.Contains(page + "2_Swing Tempo/TextBack: 0.90s", shown);
			Assert.Contains(page + "2_Swing Tempo/TextDown: 0.30s", shown);
			Assert.Contains(page + "2_Swing Tempo/TextTempo: 3.00", shown);
			// Face -0.0349 rad = 2.0 deg closed, path -0.0524 rad = 3.0 deg out to in.
			Assert.Contains(page + "3_Face_Deg/FaceOpenValue: 2 deg", shown);
			Assert.Contains(page + "3_Face_Deg/Sprite (deg_face open) [deg_face_closed]", shown);
			Assert.Contains(page + "3_Face_Deg/PathInOutValue: 3 deg", shown);
			Assert.Contains(page + "3_Face_Deg/PathSprite [deg_path_out_in]", shown);
			// A metric user: 200 yd carry = 182.9 m, 10 yd left = 9.1 m.
			Assert.Contains(page + "5_Carry&Distance/carryLabelObjects/CarryYardsLabel: 182.9", shown);
			Assert.Contains(page + "5_Carry&Distance/deviationLabelObjects/DeviationLabel: 9.1", shown);
			Assert.Contains(page + "5_Carry&Distance/deviationLabelObjects/DirectionLabel: Left", shown);
			Assert.Contains(page + "5_Carry&Distance/carryUnitObj: m", shown);
			// Launch -0.0349 rad = 2.0 deg left, 0.2094 rad = 12.0 deg up; spin 3000 back, 400 side.
			Assert.Contains(page + "6_Launch/HorizontalLaunchValue: 2.0", shown);
			Assert.Contains(page + "6_Launch/horizontalAngleSign: L", shown);
			Assert.Contains(page + "6_Launch/VerticalLaunchValue: 12.0", shown);
			Assert.Contains(page + "7_BallSpin/BackSpinValue: 3,000", shown);
			Assert.Contains(page + "7_BallSpin/DownSpinValue: 400", shown);
			// Shaft lean 0.0698 and 0.1396 rad = 4 and 8 deg; lie 0.7854 and 0.8727 rad = 45 and 50 deg.
			Assert.Contains(page + "8_ShaftDeg/shaftLeanObjects/ShaftLeanAddrValue: 4deg", shown);
			Assert.Contains(page + "8_ShaftDeg/shaftLeanObjects/ShaftLeanImpValue: 8deg", shown);
			Assert.Contains(page + "8_ShaftDeg/shaftLieObjects/ShaftLieAddrValue: 45deg", shown);
			Assert.Contains(page + "8_ShaftDeg/shaftLieObjects/ShaftLieImpValue: 50deg", shown);

			// The swing plane's views: a tap on a direction turns the plane to it.
			app.Run("tap " + page + "4_Swing Plane/DirectionButtons/Right", "tap " + page + "4_Swing Plane/DirectionButtons/Front");
			Assert.Contains("Right Go!", app.Log);
			Assert.Contains("Front GO!", app.Log.Substring(app.Log.IndexOf("Right Go!")));
			// Page 1 enlarges alone, with its Statistics button; back makes it small again.
			GameObject stats = Engine.FindObject("DashboardManageScript/statisticsButton");
			shown = app.Run("send DashboardManageScript OnClickSubDashboard @" + page + "1_Club Head Speed", "show");
			Assert.Contains("TextSpeed: 100 mph", shown);
			Assert.DoesNotContain("TextTempo", shown);
			Assert.True(stats.activeSelf);
			shown = app.Run("send DashboardManageScript OnClickBack", "show");
			Assert.Contains("TextTempo: 3.00", shown);
			Assert.False(stats.activeSelf);
			// Page 5 has none.
			app.Run("send DashboardManageScript OnClickSubDashboard @" + page + "5_Carry&Distance");
			Assert.False(stats.activeSelf);
			app.Run("send DashboardManageScript OnClickBack");
			app.Run("send DashboardManageScript OnClickSubDashboard @" + page + "2_Swing Tempo");
			Assert.True(stats.activeSelf);
			Assert.Contains("== SwingTimingStatistics", app.Run("send DashboardManageScript ClickToStatisticsScreen", "wait 1", "show"));
			NoException(app);
		}
		// The putter's dashboard, on a phone set to German: the plugin's decimal points stay points.
		System.Globalization.CultureInfo.DefaultThreadCurrentCulture = System.Globalization.CultureInfo.GetCultureInfo("de-DE");
		using (AppDriver app = Start())
		{
			Club(app, 12);
			app.Run("wait 1");
			Swing("impMph 8.0");
			string shown = app.Run("wait 2", "show");
			Assert.Contains("== DashBoard_Putting", shown);
			Assert.Contains("TextSpeed: 8 mph", shown);
			NoException(app);
		}
	}

	/// <summary>From the dashboard (manual mode): swing again with the club and swing.</summary>
	string SwingAgain(AppDriver app, string changes = "")
	{
		app.Run("send DashboardManageScript OnSwingAgainClick @DashboardManageScript/swingAgainButton", "wait 1");
		Swing(changes);
		return app.Run("wait 2", "show");
	}

	[Fact]
	public void SetAsBestStoresTheSwingAndAsksBeforeReplacingTheClubsBest()
	{
		using (AppDriver app = Start())
		{
			Club(app, 0);
			app.Run("wait 1");
			Swing();
			Assert.Contains("DashboardManageScript/setAsBestBtn [botton_saveasbest_normal]", app.Run("wait 2", "show"));
			string shown = app.Run("send DashboardManageScript onClickSetToBest @DashboardManageScript/setAsBestBtn", "show");
			Assert.Contains("DashboardManageScript/setAsBestBtn [bestswing]", shown);
			// The next swing with the club: the club has a best swing, so the dialog asks first.
			shown = SwingAgain(app, "impMph 95.0");
			Assert.Contains("TextSpeed: 95 mph", shown);
			Assert.Contains("setAsBestBtn [botton_saveasbest_normal]", shown);
			shown = app.Run("send DashboardManageScript onClickSetToBest @DashboardManageScript/setAsBestBtn", "show");
			Assert.Contains("DeleteDialogObject/DeleteObject/label_content: Replace the best swing of this club?", shown);
			Assert.Contains("setAsBestBtn [botton_saveasbest_normal]", shown);
			shown = app.Run("tap DashboardManageScript/DeleteDialogObject/DeleteObject/YesButton", "show");
			Assert.Contains("setAsBestBtn [bestswing]", shown);
			Assert.DoesNotContain("DeleteDialogObject", shown);
			Assert.True(Plugins.checkIsAlreadyInMasters()); // the swing shown (95 mph) is the Driver's best
			// The menu: mute, and the 3D view as the default: the next swing opens the 3D lines.
			app.Run("tap DashboardManageScript/menuObject/On_Mute/Mute", "tap DashboardManageScript/menuObject/3DMode_Dashboard/3DMode");
			Assert.Equal("Mute", MemoryScript.GetInstance().M_GetUserIsPlayAudio());
			Assert.Contains("== Swing_OK_Line", SwingAgain(app));
			NoException(app);
		}
	}

	[Fact]
	public void ChallengeModeChoosesAProOrABestSwingAndSwingsBesideIt()
	{
		using (AppDriver app = Start())
		{
			// Two best swings, with the Driver and the 3 Wood.
			Club(app, 0);
			app.Run("wait 1");
			Swing();
			app.Run("wait 2", "send DashboardManageScript onClickSetToBest @DashboardManageScript/setAsBestBtn",
				"send DashboardManageScript OnBackToChangeClub", "wait 2");
			Club(app, 1);
			app.Run("wait 1");
			Swing("impMph 98.0");
			app.Run("wait 2", "send DashboardManageScript onClickSetToBest @DashboardManageScript/setAsBestBtn",
				"send DashboardManageScript Scene_ChooseToMain", "wait 2");
			// Challenge: the pro masters first (one), then the user's best swings on the ring.
			string shown = app.Run("send MainRootManagerScript OnChallengeClick @MainRootManagerScript", "wait 2", "show");
			Assert.Contains("== NewChooseMaster", shown);
			Assert.Contains("NewChooseMasterScript/TextTotalMaster: /1", shown);
			shown = app.Run("send NewChooseMasterScript OnClickToUsers @NewChooseMasterScript/userBestButton", "wait 1", "show");
			Assert.Contains("NewChooseMasterScript/TextTotalMaster: /2", shown);
			Assert.Contains("UIGrid/0000_MasterItem/ItemMasterName: anna.berg Driver", shown);
			Assert.Contains("UIGrid/0001_MasterItem/ItemMasterName: anna.berg 3 Wood", shown);
			// The ring's front is the current one; left and right turn it, the other one is each side (first 4 letters).
			foreach (string turn in new[] { "", "OnRightClick", "OnLeftClick" })
			{
				if (turn != "") shown = app.Run("send NewChooseMasterScript " + turn, "wait 3", "show");
				Assert.Contains("NewChooseMasterScript/TextCurMaster: " + (turn == "OnRightClick" ? 2 : 1), shown);
				foreach (string side in new[] { "LeftButton/LeftText: anna", "RightButton/RightText: anna" }) Assert.Contains("NewChooseMasterScript/" + side, shown);
			}
			// Choosing the 3 Wood's best swing, then the Driver: the swing shows beside that master.
			shown = app.Run("send NewChooseMasterScript OnMasterClick @NewChooseMasterScript/HangMasterObject/UIGrid/0001_MasterItem", "wait 2", "show");
			Assert.Contains("== NewChooseClub", shown);
			Assert.Contains("chooseMasterObject/chooseMasterLabel: Choose Master", Club(app, 0));
			// The calibration menu's way back to the master choice; the same master again.
			Assert.Contains("== NewChooseMaster", app.Run("send CalibrateManageScript OnBackToChooseMaster", "wait 2", "show"));
			app.Run("send NewChooseMasterScript OnClickToUsers @NewChooseMasterScript/userBestButton", "wait 1",
				"send NewChooseMasterScript OnMasterClick @NewChooseMasterScript/HangMasterObject/UIGrid/0001_MasterItem", "wait 2");
			Club(app, 0);
			app.Run("wait 1");
			Swing("impMph 90.0");
			shown = app.Run("wait 2", "show");
			Assert.Contains("== Swing_OK_Line", shown);
			Assert.Contains("masterLegendLabelObj: anna..", shown);
			Assert.Equal(98.0, MemoryScript.masterSwingRecord.impMph);
			Assert.Equal(90.0, MemoryScript.locSwingRecord.impMph);
			NoException(app, "SwingOKManageObjectScript", "SwingAnchorMaker");
		}
	}

	// The master's hand paths and anchors are read when the master's swing has them, whatever the player's has.
	[Theory]
	[InlineData(7, 8, "1,2,3", 60)]
	[InlineData(8, 7, null, 0)]
	public void MasterVectorsFollowTheMastersFileType(int playerType, int masterType, string hands, int back90)
	{
		using (new AppDriver())
		{
			MemoryScript.locSwingRecord.fileType = playerType;
			MemoryScript.masterSwingRecord = new SwingRecord { sosRec = 40 };
			MemoryScript.GetInstance().setMasterVectorsData("<iTrainer><swingVectors><swingBack>0,0,0</swingBack><swingDown>0,0,0</swingDown>" +
				"<swingBackHand>1,2,3</swingBackHand><swingDownHand>1,2,3</swingDownHand></swingVectors><fileType>" + masterType +
				"</fileType><UMBack90Index>100</UMBack90Index><UMEndBackIndex>120</UMEndBackIndex><UMDown90Index>140</UMDown90Index>" +
				"<UMImpactIndex>150</UMImpactIndex><lieaddr>0</lieaddr><lieimp>0</lieimp><leanaddr>0</leanaddr><leanimp>0</leanimp></iTrainer>");
			Assert.Equal(hands, MemoryScript.masterSwingRecord.backHandPointsStr);
			Assert.Equal(back90, MemoryScript.masterSwingRecord.back90AnchorIndex);
		}
	}
}
