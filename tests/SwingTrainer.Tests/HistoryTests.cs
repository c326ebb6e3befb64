using System;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using Xunit;

// The swing history and the three statistics screens, on swings the sensor stand-in reports from files made here.
public class HistoryTests
{
	const string DRIVER = "0000_ClubItem", PUTTER = "0012_ClubItem";
	const string HISTORY = "ItemHistoryScript/PanelObject/ModeTable/", EXPERT = HISTORY + "0001_TableGridEM/";

	// A swing: impact and max speed (mph), back and down time (ms), face and path at impact (degrees).
	static readonly (double imp, double max, int back, int down, double face, double path)[] Three =
		{ (80, 100, 900, 300, 2, 3), (90, 100, 800, 250, -1, -2), (100, 100, 1000, 400, 0, 1) };

	/// <summary>Registers a user, connects the sensor and swings the club (the first of the bag is the driver,
	/// the last the putter) once a swing file: the first `challenge` swings against the first pro master (then
	/// back to Main), the rest in expert mode, swinging again from the dashboard; ends on the last dashboard.
	/// The sensor stand-in is pointed at a folder of those files.</summary>
	static AppDriver Swung(string club, int challenge, params (double imp, double max, int back, int down, double face, double path)[] swings)
	{
		string dir = Path.Combine(Path.GetTempPath(), "swingtrainer-swings-" + Guid.NewGuid().ToString("N"));
		Directory.CreateDirectory(dir);
		string root = AppContext.BaseDirectory;
		while (!File.Exists(Path.Combine(root, "stubs/itrainerplugins/sample_swing.txt"))) root = Path.GetDirectoryName(root);
		string sample = File.ReadAllText(Path.Combine(root, "stubs/itrainerplugins/sample_swing.txt"));
		for (int i = 0; i < swings.Length; i++)
		{
			var s = swings[i];
			string text = sample;
			foreach (var (name, v) in new[] { ("impMph", s.imp), ("maxMph", s.max), ("backMs", s.back), ("downMs", s.down),
				("impFaceAngle", s.face * Math.PI / 180), ("impPathAngle", s.path * Math.PI / 180) })
				text = Regex.Replace(text, "(?m)^" + name + " .*$", name + " " + v.ToString("R", System.Globalization.CultureInfo.InvariantCulture));
			File.WriteAllText(Path.Combine(dir, "s" + i.ToString("00") + ".txt"), text);
		}
		AppDriver.PointSensorAt(dir);
		string CLUB = "send NewChooseClubManageObjectScript OnClubClick @NewChooseClubManageObjectScript/HangClubObject/UIGrid/" + club;
		AppDriver app = new AppDriver();
		app.Run(AppDriver.ToMain());
		app.Run("send MainRootManagerScript OnClickToBTSetting", "wait 1");
		for (int i = 0; i < challenge; i++)
			app.Run("send MainRootManagerScript OnChallengeClick", "wait 2",
				"send NewChooseMasterScript OnMasterClick @NewChooseMasterScript/HangMasterObject/UIGrid/0000_MasterItem", "wait 2",
				CLUB, "wait 5", "send SwingOKManageObjectScript Scene_ChooseToMain", "wait 2");
		app.Run("send MainRootManagerScript OnExperClick", "wait 2", CLUB, "wait 5");
		string dashboard = club == PUTTER ? "DashboardPuttingManageScript" : "DashboardManageScript";
		for (int i = challenge + 1; i < swings.Length; i++)
			app.Run("send " + dashboard + " OnSwingAgainClick @" + dashboard + "/swingAgainButton", "wait 5");
		Assert.Equal(swings.Length, Directory.GetFiles(dir, "*.done").Length);
		return app;
	}

	/// <summary>Opens the statistics screen of a page of the dashboard; returns what is shown.</summary>
	static string Statistics(AppDriver app, string page, string dashboard = "DashboardManageScript")
	{
		return app.Run("send " + dashboard + " OnClickSubDashboard @" + dashboard + "/wholeCenterPanels/" + page, "send " + dashboard + " ClickToStatisticsScreen", "wait 2", "show");
	}

	static string Today { get { return DateTime.Now.ToString("yyyy-MM-dd"); } }

	// The challenge swing's score against the first pro master (backMs 780, downMs 260, impMph 112, ballSpeed 167,
	// face 0.0087 and path 0.0175 rad): (78 + 65 + 89 + 78 + (int)((5 - 0.498) x 20) + (int)((10 - 0.003) x 10)) / 6.
	const string SCORE = "83";
	static readonly (double, double, int, int, double, double) ChallengeSwing = (100, 100, 1000, 400, 0, 1);

	[Fact]
	public void HistoryListsTheDaysSwingsOfEachTabSixAtFirstTheRestOnADragAndADateClosesAgain()
	{
		// One challenge swing, then seven expert swings of 80 to 110 mph.
		var swings = new[] { ChallengeSwing }.Concat(Enumerable.Range(0, 7).Select(i => (80.0 + 5 * i, 110.0, 900, 300, 0.0, 0.0))).ToArray();
		using (AppDriver app = Swung(DRIVER, 1, swings))
		{
			string shown = app.Run("send DashboardManageScript ChangeToHistoryScene", "wait 2", "show");
			Assert.Contains("== History", shown);
			Assert.Contains("ItemHistoryScript/SpeedHeaderUnit: (kmh)", shown);
			Assert.Contains("ItemHistoryScript/LengthHeaderUnit: (cm)", shown);
			Assert.Contains(HISTORY + "0001_ButtonEM/Label: " + Today, shown);
			// Newest first, six rows: club / length in cm, speed in km/h, no score in expert mode.
			Assert.Contains(EXPERT + "0001-0001_Item/label_Club: Driver/115.6", shown);
			Assert.Contains(EXPERT + "0001-0001_Item/lebel_Speed: 177.0", shown);
			Assert.Contains(EXPERT + "0001-0002_Item/lebel_Speed: 169.0", shown);
			Assert.Contains(EXPERT + "0001-0006_Item/lebel_Speed: 136.8", shown);
			Assert.Contains(EXPERT + "0001-0006_Item/label_Score: -", shown);
			Assert.Matches(EXPERT + @"0001-0006_Item/label_Time: \d\d:\d\d[ap]m", shown);
			Assert.DoesNotContain("0001-0007_Item", shown);
			// Dragged up past the sixth row, the list shows the rest: the oldest, 80 mph.
			shown = app.Run("drag " + EXPERT + "0001-0006_Item 0 100", "wait 1", "show");
			Assert.Contains(EXPERT + "0001-0007_Item/lebel_Speed: 128.7", shown);
			shown = app.Run("send ItemHistoryScript OnClickChallengeMode", "wait 1", "show");
			Assert.Contains(HISTORY + "0001_ButtonCM/Label: " + Today, shown);
			Assert.Contains(HISTORY + "0001_TableGridCM/0001-0001_Item/lebel_Speed: 160.9", shown);
			Assert.Contains(HISTORY + "0001_TableGridCM/0001-0001_Item/label_Score: " + SCORE, shown);
			Assert.DoesNotContain("_ButtonEM", shown);
			shown = app.Run("tap " + HISTORY + "0001_ButtonCM", "wait 1", "show");
			Assert.Contains(HISTORY + "0001_ButtonCM/Label: " + Today, shown);
			Assert.DoesNotContain("_Item/", shown);
			shown = app.Run("send ItemHistoryScript OnClickExpertMode", "wait 1", "show");
			Assert.Contains(EXPERT + "0001-0003_Item/lebel_Speed: 160.9", shown);
			Assert.DoesNotContain("_ButtonCM", shown);
			Assert.DoesNotContain("Exception: System.", app.Log.Substring(app.Log.IndexOf("Load scene:DashBoard")));
		}
	}

	[Fact]
	public void ASwingOfTheHistoryOpensItsResultScreenAndBackReturns()
	{
		string data;
		using (AppDriver app = Swung(DRIVER, 1, ChallengeSwing, Three[0], Three[1]))
		{
			data = app.DataFolder;
			// Expert mode: the dashboard, as no default view is set.
			string shown = app.Run("send DashboardManageScript ChangeToHistoryScene", "wait 2",
				"tap " + EXPERT + "0001-0002_Item", "wait 2", "show");
			Assert.Contains("== DashBoard", shown);
			Assert.Contains("TextSpeed: 80 mph", shown);
			Assert.Contains("TextTempo: 3.00", shown);
			shown = app.Run("send DashboardManageScript OnClickBack", "wait 2", "show");
			Assert.Contains("== History", shown);
			Assert.Contains(EXPERT + "0001-0001_Item/lebel_Speed: 144.8", shown);
			// Challenge mode: the swing lines, against the master.
			shown = app.Run("send ItemHistoryScript OnClickChallengeMode", "wait 1",
				"tap " + HISTORY + "0001_TableGridCM/0001-0001_Item", "wait 2", "show");
			Assert.Contains("== Swing_OK_Line", shown);
			Assert.Contains("masterLegendLabelObj: Tour..", shown);
			string log = app.Log;
			int from = log.IndexOf("Load scene:DashBoard");
			Assert.DoesNotContain("Exception: System.", log.Substring(from, log.LastIndexOf("Load scene:Swing_OK_Line") - from));
			shown = app.Run("send SwingOKManageObjectScript OnClickBack", "wait 2", "show");
			Assert.Contains("== History", shown);
			Assert.Contains(HISTORY + "0001_TableGridCM/0001-0001_Item/label_Score: " + SCORE, shown);
		}
		// Started again: the challenge swing beside its master (back 1000 against 780 ms, down 400 against 260), an expert swing with its flight.
		using (AppDriver app = new AppDriver(data))
		{
			string shown = app.Run("wait 2", "send MainRootManagerScript OnHistoryClick", "wait 2", "send ItemHistoryScript OnClickChallengeMode", "wait 1",
				"tap " + HISTORY + "0001_TableGridCM/0001-0001_Item", "wait 2", "show");
			Assert.Contains("SwingOKManageObjectScript/backAccuracy/backValueObj: 78%", shown);
			Assert.Contains("SwingOKManageObjectScript/downAccuracy/downValueObj: 65%", shown);
			app.Run("send SwingOKManageObjectScript OnClickBack", "wait 2", "send ItemHistoryScript OnClickExpertMode", "wait 1", "tap " + EXPERT + "0001-0002_Item", "wait 2",
				"send DashboardManageScript OnClickSubDashboard @DashboardManageScript/wholeCenterPanels/Page_5_Carry&Distance");
			Assert.DoesNotContain("Exception: System.", app.Log);
		}
	}

	[Fact]
	public void EditModeDeletesASwingFromTheListAndTheStore()
	{
		using (AppDriver app = Swung(DRIVER, 0, Three))
		{
			string shown = app.Run("send DashboardManageScript ChangeToHistoryScene", "wait 2",
				"send ItemHistoryScript OnEditorClick @ItemHistoryScript/EditorButton", "show");
			Assert.Contains(EXPERT + "0001-0002_Item/DeleteSprite [delete]", shown);
			shown = app.Run("tap " + EXPERT + "0001-0002_Item/DeleteSprite", "wait 1", "show");
			Assert.Contains("DeleteDialogObject/Contextlabel: Delete this record?", shown);
			shown = app.Run("tap ItemHistoryScript/DeleteDialogObject/YesButton", "wait 1",
				"send ItemHistoryScript OnDoneClick @ItemHistoryScript/DoneButton", "wait 1", "show");
			Assert.DoesNotContain("Contextlabel", shown);
			Assert.DoesNotContain("DeleteSprite", shown);
			Assert.DoesNotContain("144.8", shown);
			Assert.Contains(EXPERT + "0001-0003_Item/lebel_Speed: 128.7", shown);
			// Opened again, the history reads the store: two swings are left.
			shown = app.Run("send ItemHistoryScript OnClickBack", "wait 2",
				"send DashboardManageScript ChangeToHistoryScene", "wait 2", "show");
			Assert.Contains(EXPERT + "0001-0001_Item/lebel_Speed: 160.9", shown);
			Assert.Contains(EXPERT + "0001-0002_Item/lebel_Speed: 128.7", shown);
			Assert.DoesNotContain("0001-0003_Item", shown);
			// With the mode's last swing deleted, its date goes too.
			app.Run("send ItemHistoryScript OnEditorClick @ItemHistoryScript/EditorButton");
			foreach (string item in new[] { "0001-0001_Item", "0001-0002_Item" })
				app.Run("tap " + EXPERT + item + "/DeleteSprite", "wait 1", "tap ItemHistoryScript/DeleteDialogObject/YesButton", "wait 1");
			Assert.DoesNotContain("0001_ButtonEM", app.Run("send ItemHistoryScript OnDoneClick @ItemHistoryScript/DoneButton", "wait 1", "show"));
			Assert.DoesNotContain("Exception: System.", app.Log);
		}
	}

	// Consistency: 100 - 500 x the population standard deviation / the mean (angles: 100 - 10 x the
	// standard deviation in degrees), rounded; overall the mean of the parts, cut to a whole number.
	[Fact]
	public void ClubHeadSpeedStatisticsListTheRecentSwingsAndARowOpensItsSwing()
	{
		using (AppDriver app = Swung(DRIVER, 0, Three))
		{
			const string T = "ClubHeadSpeedStatisticsManageScript", ROW = T + "/StatictisTable/0001, GameObject/";
			string shown = Statistics(app, "Page_1_Club Head Speed");
			// Swing 2 of 3 (newest first is row 0): 90 mph at impact, 100 at most: 90 % efficiency.
			foreach (string line in new[] { "SwingIDLabel: 2", "ImpactMphLabel: 90.0", "ImpactKmhLabel: 144.8", "ImpactMsLabel: 40.2",
				"MaxMphLabel: 100.0", "MaxKmhLabel: 160.9", "MaxMsLabel: 44.7", "EfficiencyLabel: 90" })
				Assert.Contains(ROW + line, shown);
			Assert.Contains(T + "/StatictisTable/0002, GameObject/EfficiencyLabel: 80", shown);
			// Impact 80, 90, 100: sd 8.165, mean 90 -> 54.6; max all 100 -> 100; overall 77; efficiency (80+90+100)/3.
			Assert.Contains(T + "/isConsistencyValLabel: 55%", shown);
			Assert.Contains(T + "/msConsistencyValLabel: 100%", shown);
			Assert.Contains(T + "/overallConsistencyValLabel: 77%", shown);
			Assert.Contains(T + "/averageEfficiencyValLabel: 90%", shown);
			Assert.Contains(T + "/GaugeForeground [circle_100_big]", shown);
			shown = app.Run("send " + T + " onClickItem @" + ROW.TrimEnd('/'), "wait 2", "show");
			Assert.Contains("== DashBoard", shown);
			Assert.Contains("TextSpeed: 90 mph", shown);
			shown = app.Run("send DashboardManageScript OnClickBack", "wait 2", "send " + T + " onClickBackBtn", "wait 2", "show");
			Assert.Contains("== DashBoard", shown);
			Assert.Contains("TextSpeed: 100 mph", shown);
			Assert.DoesNotContain("Exception: System.", app.Log);
			// The putter chosen, then swing 2 opened from the history: the statistics list the driver's swings.
			app.Run("send DashboardManageScript OnBackToChangeClub", "wait 2", "send NewChooseClubManageObjectScript OnClubClick @NewChooseClubManageObjectScript/HangClubObject/UIGrid/" + PUTTER,
				"wait 2", "send SwingNowManageObjectScript Scene_ChooseToMain", "wait 2", "send MainRootManagerScript OnHistoryClick", "wait 2", "tap " + EXPERT + "0001-0002_Item", "wait 2");
			Assert.Contains(ROW + "ImpactMphLabel: 90.0", Statistics(app, "Page_1_Club Head Speed"));
		}
	}

	[Fact]
	public void SwingTimingStatisticsListTheRecentSwingsAndARowOpensItsSwing()
	{
		using (AppDriver app = Swung(DRIVER, 0, Three))
		{
			const string T = "SwingTimingStatisticsManageScript", ROW = T + "/StatictisTable/0002, GameObject/";
			string shown = Statistics(app, "Page_2_Swing Tempo");
			Assert.Contains(ROW + "SwingIDLabel: 1", shown);
			Assert.Contains(ROW + "RearTimeLabel: 0.90", shown);
			Assert.Contains(ROW + "TargetTimeLabel: 0.30", shown);
			Assert.Contains(ROW + "RatioLabel: 3.00", shown);
			Assert.Contains(T + "/StatictisTable/0001, GameObject/RatioLabel: 3.20", shown);
			// Back 1.0, 0.8, 0.9 -> 54.6; down 0.4, 0.25, 0.3 (sd 0.0624, mean 0.3167) -> 1.5;
			// ratio 2.5, 3.2, 3.0 (sd 0.2944, mean 2.9) -> 49.2; overall (55+2+49)/3 = 35.
			Assert.Contains(T + "/rearConsistencyValLabel: 55%", shown);
			Assert.Contains(T + "/targetConsistencyValLabel: 2%", shown);
			Assert.Contains(T + "/ratioConsistencyValLabel: 49%", shown);
			Assert.Contains(T + "/overallConsistencyValLabel: 35%", shown);
			Assert.Contains(T + "/GaugeForeground [circle_45_big]", shown);
			shown = app.Run("send " + T + " onClickItem @" + ROW.TrimEnd('/'), "wait 2", "show");
			Assert.Contains("== DashBoard", shown);
			Assert.Contains("TextTempo: 3.00", shown);
			shown = app.Run("send DashboardManageScript OnClickBack", "wait 2", "send " + T + " onClickBackBtn", "wait 2", "show");
			Assert.Contains("TextTempo: 2.50", shown);
			Assert.DoesNotContain("Exception: System.", app.Log);
		}
	}

	[Fact]
	public void SwingTimingStatisticsOfThePutterShowThePuttersRatioRange()
	{
		using (AppDriver app = Swung(PUTTER, 0, (20, 20, 600, 400, 0, 0), (22, 22, 700, 400, 0, 0)))
		{
			const string T = "SwingTimingStatisticsManageScript";
			string shown = Statistics(app, "Page_2_Swing Tempo", "DashboardPuttingManageScript");
			Assert.Contains(T + "/ratioLevel1: 1.5", shown);
			Assert.Contains(T + "/ratioLevel4: 2.5", shown);
			Assert.Contains(T + "/StatictisTable/0000, GameObject/RatioLabel: 1.75", shown);
			Assert.Contains(T + "/StatictisTable/0000, GameObject/RatioBar [statistics-bar-putter]", shown);
			// Back 0.6, 0.7 (sd 0.05, mean 0.65) -> 61.5; down equal -> 100; ratio 1.5, 1.75 (sd 0.125, mean 1.625) -> 61.5.
			Assert.Contains(T + "/rearConsistencyValLabel: 62%", shown);
			Assert.Contains(T + "/overallConsistencyValLabel: 74%", shown);
			Assert.DoesNotContain("Exception: System.", app.Log);
		}
	}

	[Fact]
	public void ImpactZoneStatisticsListTheRecentSwingsAndARowOpensItsSwing()
	{
		using (AppDriver app = Swung(DRIVER, 0, Three))
		{
			const string T = "ImpactZoneStatisticsManageScript", ROW = T + "/StatictisTable/0001, GameObject/";
			string shown = Statistics(app, "Page_3_Face_Deg");
			// Swing 2: face -1 (closed), face to path -1 - -2 = 1 (open), path -2 (out to in), 90 mph in km/h.
			Assert.Contains(ROW + "FaceToTargetLabel: 1.0 Closed", shown);
			Assert.Contains(ROW + "FaceToPathLabel: 1.0 Open", shown);
			Assert.Contains(ROW + "PathLabel: 2.0 Out to In", shown);
			Assert.Contains(ROW + "SpeedLabel: 145 kmh", shown);
			Assert.Contains(T + "/StatictisTable/0002, GameObject/PathLabel: 3.0 In to Out", shown);
			// Face 0, -1, 2 (sd 1.247) -> 87.5; face to path -1, 1, -1 (sd 0.943) -> 90.6; path 1, -2, 3 (sd 2.055) -> 79.5.
			Assert.Contains(T + "/faceToTargetConsistencyValLabel: 88%", shown);
			Assert.Contains(T + "/faceToPathConsistencyValLabel: 91%", shown);
			Assert.Contains(T + "/pathConsistencyValLabel: 79%", shown);
			shown = app.Run("send " + T + " onClickItem @" + ROW.TrimEnd('/'), "wait 2", "show");
			Assert.Contains("== DashBoard", shown);
			Assert.Contains("PathSprite [deg_path_out_in]", shown);
			shown = app.Run("send DashboardManageScript OnClickBack", "wait 2", "send " + T + " onClickBackBtn", "wait 2", "show");
			Assert.Contains("PathSprite [deg_path_in_out]", shown);
			Assert.Contains("FaceOpenValue: 0 deg", shown);
			Assert.DoesNotContain("Exception: System.", app.Log);
		}
	}
}
