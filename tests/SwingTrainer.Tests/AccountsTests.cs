/*
 * Drives the account screens end to end through AppDriver input lines: registering, logging in,
 * choosing a language, profiles, switching and deleting users, and the main menu. Each test builds
 * an AppDriver and sends it scripted lines over several Run calls. The screen state carries over
 * from one Run to the next, so later lines assume the screen earlier ones left. The tests assert
 * on the text that "show" prints or on the collected log. The static arrays are step sequences
 * tied to a starting screen: Main for ToUserSelection and ToEdit, and the profile editor for
 * DeleteUser.
 */
using System;
using System.IO;
using System.Linq;
using Xunit;
using static AppDriver;

public class AccountsTests
{
	/// <summary>
	/// Both sequences start on Main, where the user name opens the user page; ToUserSelection goes
	/// on to the user selection and ToEdit to the profile editor, and each wait gives the scene
	/// change time to finish before the next line.
	/// </summary>
	static readonly string[] ToUserSelection = { "send MainRootManagerScript OnClickUserName", "wait 2", "send UserManagementScript OnChangeUser", "wait 2" };
	static readonly string[] ToEdit = { "send MainRootManagerScript OnClickUserName", "wait 2", "send UserManagementScript OnEditClik", "wait 2" };
	/// <summary>
	/// Expects the profile editor to be open; it confirms the delete dialog with Yes, and the
	/// screen shown afterwards depends on whether another user remains.
	/// </summary>
	static readonly string[] DeleteUser = { "send SettingUIScript ShowDeleteDialog", "wait 1", "tap SettingUIScript/DeleteDialogObject/YesButton", "wait 2", "show" };

	/// <summary>Anna, then Bob added from the user selection (Bob is current).</summary>
	static string[] TwoUsers()
	{
		// ToMain leaves the first user registered on Main; the selection's new-user button opens
		// the register tab, where NewUser and SaveNewProfile repeat the first user's steps with a
		// second address.
		return ToMain().Concat(ToUserSelection).Concat(new[] { "send UserSelectionManageScript OnNewUser", "wait 2" })
			.Concat(NewUser("bob.stone@example.com", "birdie99")).Concat(SaveNewProfile).ToArray();
	}

	/// <summary>
	/// Fails the test whenever the app logged text containing "Exception: System.", so errors the
	/// screens hide still count after every screen assertion passed.
	/// </summary>
	static void Clean(AppDriver app) { Assert.DoesNotContain("Exception: System.", app.Log); }

	[Fact]
	public void JapaneseAndEnglishChangeTheTexts()
	{
		using (AppDriver app = new AppDriver())
		{
			// The typed address has no domain part, so registering stops at the e-mail check, and
			// the message comes in Japanese, the language chosen at the first start.
			string shown = app.Run(FirstStart("ja").Concat(new[] { Email + "anna", Pw + "golf2024", PwAgain + "golf2024", Register, "show" }).ToArray());
			Assert.Contains("RegistErrorLabel: メールアドレスが正しくありません。", shown);
			// A proper registration from the same tab opens the profile; saving it as is leads to
			// Main, and the user page then shows its labels in Japanese.
			shown = app.Run(NewUser("anna.berg@example.com", "golf2024").Concat(SaveNewProfile).Concat(new[] { "send MainRootManagerScript OnClickUserName", "wait 2", "show" }).ToArray());
			Assert.Contains("label_Label_Age: 年齢", shown);
			// Choosing English from the user page's language list returns to the user page rather
			// than to the login, and the same age label now reads in English.
			shown = app.Run("send UserManagementScript OnClickLanguage", "wait 2",
				"send LoginManagerScript LanguageItemClick @LoginManagerScript/LanguageObject/en", "send LoginManagerScript ChooseLanguage", "wait 2", "show");
			Assert.Contains("== UserManagement", shown);
			Assert.Contains("label_Label_Age: Age", shown);
			Clean(app);
		}
	}

	[Fact]
	public void LockedLanguageRefusesEveryCode()
	{
		using (AppDriver app = new AppDriver())
		{
			// German on the first start asks for a code, and pressing OK with the code field empty
			// gives the fill-in error.
			string shown = app.Run("send LoginManagerScript LanguageItemClick @LoginManagerScript/LanguageObject/de", "send LoginManagerScript ChooseLanguage",
				"send AuthLanguageView onClickOKBtn", "show");
			Assert.Contains("errorMessageLabel: Fill field!", shown);
			shown = app.Run("type AuthLanguageView/codeInput 4711ZZ", "send AuthLanguageView onClickOKBtn", "show");
			Assert.Contains("errorMessageLabel: Invalid Code!", shown);
			// Cancelling closes the code dialog and leaves the language list in place, with German
			// still listed by its name.
			shown = app.Run("send AuthLanguageView onClickCancelBtn", "show");
			Assert.DoesNotContain("AuthLanguageView", shown);
			Assert.Contains("LanguageObject/de: Deutsch", shown);
			Clean(app);
		}
	}

	[Fact]
	public void RegisterAnswersEachFormCheck()
	{
		using (AppDriver app = new AppDriver())
		{
			// Later Runs change only some fields and the rest keep what an earlier Run typed, so
			// each line makes just one check fail.
			app.Run(FirstStart());
			Assert.Contains("RegistErrorLabel: Please enter a password.", app.Run(Email + "anna.berg@example.com", Register, "show"));
			Assert.Contains("Invalid e-mail address.", app.Run(Email + "anna.berg", Pw + "golf2024", PwAgain + "golf2024", Register, "show"));
			// The password is retyped too short while the repeat field still holds the earlier
			// value, and the length check answers rather than the match check.
			Assert.Contains("at least 6 characters", app.Run(Email + "anna.berg@example.com", Pw + "g24", Register, "show"));
			// Long enough but without a digit, so the letters-and-numbers rule fails.
			Assert.Contains("letters and numbers.", app.Run(Pw + "golfgolf", Register, "show"));
			// Valid on its own but different from the repeat field's value, so only the match
			// check fails.
			Assert.Contains("Passwords do not match.", app.Run(Pw + "golf2025", Register, "show"));
			// With both fields equal, registering succeeds and opens the profile editor, whose
			// name field is prefilled with the part of the e-mail before the @.
			string shown = app.Run(Pw + "golf2024", PwAgain + "golf2024", Register, "wait 2", "show");
			Assert.Contains("== UserSetting", shown);
			Assert.Contains("Input_Name/Label: anna.berg", shown);
			// From the user's page back to the register tab: the e-mail is checked as it is entered.
			shown = app.Run(SaveNewProfile.Concat(new[] { "send MainRootManagerScript OnClickUserName", "wait 2", "send UserManagementScript OnAddClick", "wait 2",
				"send LoginManagerScript OnClick @LoginManagerScript/RegistSprite", Email + "anna.berg@example.com", "show" }).ToArray());
			Assert.Contains("RegistErrorLabel: This e-mail is already registered.", shown);
			// The login tab brings the login form back.
			shown = app.Run("send LoginManagerScript OnClick @LoginManagerScript/titleLoginSprite", "show");
			// The login tab's sprite shows its pressed image, and the register form is no longer
			// shown.
			Assert.Contains("titleLoginSprite [title_login_press]", shown);
			Assert.DoesNotContain("vregisterObject", shown);
			Clean(app);
		}
	}

	[Fact]
	public void LoginShowsErrorsThenOpensMainAndSocialButtonsGoBack()
	{
		using (AppDriver app = new AppDriver())
		{
			// The Facebook button opens the social screen with its own title and info text; the
			// back button returns to the login, and the Twitter button behaves the same way with
			// its own title.
			string shown = app.Run(FirstStart().Concat(new[] { "send LoginManagerScript OnFaceBoockClick", "wait 1", "show" }).ToArray());
			Assert.Contains("titleObject [title_facebook]", shown);
			Assert.Contains("titleObjectInfo: log in to use your Facebook account", shown);
			Assert.Contains("== UserLogin", app.Run("send FbAndTwManagerScript OnBackClick", "wait 1", "show"));
			Assert.Contains("titleObject [title_twitter]", app.Run("send LoginManagerScript OnTwitterClick", "wait 1", "show"));
			Assert.Contains("== UserLogin", app.Run("send FbAndTwManagerScript OnBackClick", "wait 1", "show"));

			app.Run(NewUser("anna.berg@example.com", "golf2024").Concat(SaveNewProfile).ToArray());
			// Bob, added next, chooses from his own club set before Anna logs in again.
			string[] toClubs = { "send MainRootManagerScript OnClickToBTSetting", "wait 1", "send MainRootManagerScript OnExperClick", "wait 3" };
			app.Run(new[] { "send MainRootManagerScript OnClickUserName", "wait 2", "send UserManagementScript OnAddClick", "wait 2" }.Concat(NewUser("bob.stone@example.com", "birdie99"))
				.Concat(SaveNewProfile).Concat(toClubs).Concat(new[] { "send NewChooseClubManageObjectScript Scene_ChooseToMain", "wait 2" }).ToArray());
			// Adding a user from the user page opens the login screen, where the first user logs
			// in again.
			app.Run("send MainRootManagerScript OnClickUserName", "wait 2", "send UserManagementScript OnAddClick", "wait 2");
			const string login = "send LoginManagerScript OnLoginUser @LoginManagerScript/vloginObject";
			Assert.Contains("LoginErrorLabel: Please enter e-mail and password.", app.Run(login, "show"));
			shown = app.Run("type LoginManagerScript/vloginObject/Login_Input_UserName anna.berg@example.com",
				"type LoginManagerScript/vloginObject/Login_Input_PW golf2025", login, "show");
			// A wrong password keeps the login screen and gives the same message as empty fields,
			// not a separate one.
			Assert.Contains("== UserLogin", shown);
			Assert.Contains("LoginErrorLabel: Please enter e-mail and password.", shown);
			shown = app.Run("type LoginManagerScript/vloginObject/Login_Input_PW golf2024", login, "wait 2", "show");
			Assert.Contains("== Main", shown);
			// Main's label cuts the name to seven characters followed by three dots.
			Assert.Contains("LabelUserName: anna.be...", shown);
			app.Run(toClubs);
			// The log is cut at the last NewChooseClub load, so the club key line must come from
			// this visit and not from the second user's earlier one.
			Assert.Contains("[LoadClubsData] current clubkey is: 1", app.Log.Substring(app.Log.LastIndexOf("Load scene:NewChooseClub")));
			Clean(app);
		}
	}

	[Fact]
	public void ProfileIsSavedShownAndConvertedToTheOtherUnit()
	{
		// The portrait file gets a unique name in the temp folder, so repeated or parallel runs
		// never share it.
		string portrait = Path.Combine(Path.GetTempPath(), "swingtrainer-portrait-" + Guid.NewGuid().ToString("N") + ".png");
		File.WriteAllBytes(portrait, Convert.FromBase64String("iVBORw0KGgoAAAANSUhEUgAAAAEAAAABCAYAAAAfFcSJAAAADUlEQVR42mP8z8BQDwAEhQGAhKmMIQAAAABJRU5ErkJggg=="));
		// The variable is set before the AppDriver starts the app. The finally block clears it and
		// deletes the file, so no other test sees this portrait, even after a failed assertion.
		Environment.SetEnvironmentVariable("SWINGTRAINER_PORTRAIT", portrait);
		try
		{
			using (AppDriver app = new AppDriver())
			{
				const string form = "type SettingUIScript/PanelObject/";
				// Fills every profile field, switches the hand button away from its default and
				// picks the portrait, then SaveNewProfile saves and leaves for Main.
				app.Run(FirstStart().Concat(NewUser("anna.berg@example.com", "golf2024")).Concat(new[] {
					form + "Input_Name/Label Anna", form + "Input_Age/Label 41", form + "Input_Height/Label 168", form + "Input_Weight/Label 61",
					form + "Input_Handicap/Label 18", "tap SettingUIScript/RadioPanelObject/Hend_Button", "send SettingUIScript OnPicClick", "wait 1" }).Concat(SaveNewProfile).ToArray());
				Assert.Contains("Set portrait success!", app.Log);
				// Reopening the editor shows each saved value; gender and unit were never touched
				// and keep their defaults of male and centimetres.
				string shown = app.Run(ToEdit.Concat(new[] { "show" }).ToArray());
				Assert.Contains("Input_Name/Label: Anna", shown);
				Assert.Contains("Input_Age/Label: 41", shown);
				Assert.Contains("Input_Height/Label: 168", shown);
				Assert.Contains("Input_Weight/Label: 61", shown);
				Assert.Contains("Input_Handicap/Label: 18", shown);
				Assert.Contains("Hend_Button [Setting_Hand_Left]", shown);
				Assert.Contains("Gender_Button [Setting_Gender_Male]", shown);
				Assert.Contains("HeightUnitGameobject: cm", shown);
				// Tapping the unit switch and saving converts the stored values. 168 / 2.54 is
				// about 66.1, shown as 66 in, and 61 × 2.2046 is about 134.5, shown as 134 lbs.
				shown = app.Run("tap SettingUIScript/RadioPanelObject/Unit_Button", "send SettingUIScript OnSaveClick @SettingUIScript/SaveButton", "wait 2", "send UserManagementScript OnEditClik", "wait 2", "show");
				Assert.Contains("Input_Height/Label: 66", shown);
				Assert.Contains("HeightUnitGameobject: in", shown);
				Assert.Contains("Input_Weight/Label: 134", shown);
				Assert.Contains("WeightUnitGameobject: lbs", shown);
				// the switch shows the stored US units, and one tap turns it back
				shown = app.Run("tap SettingUIScript/RadioPanelObject/Unit_Button", "send SettingUIScript OnSaveClick @SettingUIScript/SaveButton", "wait 2", "send UserManagementScript OnEditClik", "wait 2", "show");
				Assert.Contains("HeightUnitGameobject: cm", shown);
				Assert.Contains("Found portrait , after convert!!", app.Log);
				// The user selection shows the portrait too.
				app.Run("send SettingUIScript OnSaveClick @SettingUIScript/SaveButton", "wait 2", "send UserManagementScript OnChangeUser", "wait 2");
				Assert.Contains("Found portrait , after convert!!", app.Log.Substring(app.Log.LastIndexOf("Load scene:UserSelection")));
				Clean(app);
			}
		}
		finally { Environment.SetEnvironmentVariable("SWINGTRAINER_PORTRAIT", null); File.Delete(portrait); }
	}

	[Fact]
	public void DeletingAUserOpensTheSelectionThenTheLogin()
	{
		using (AppDriver app = new AppDriver())
		{
			// The second user is current, so deleting it from its profile falls back to the user
			// selection, with the first user current and no trace of the deleted one.
			string shown = app.Run(TwoUsers().Concat(ToEdit).Concat(DeleteUser).ToArray());
			Assert.Contains("== UserSelection", shown);
			Assert.Contains("currentUser/UserName: anna.berg", shown);
			Assert.DoesNotContain("bob", shown);
			// Deleting the only remaining user leaves no user at all, and the app opens the login
			// screen.
			shown = app.Run(new[] { "send UserSelectionManageScript OnSelectUser", "wait 2" }.Concat(ToEdit).Concat(DeleteUser).ToArray());
			Assert.Contains("== UserLogin", shown);
			Clean(app);
		}
	}

	[Fact]
	public void SwitchingUsersLogsTheChosenOneIn()
	{
		using (AppDriver app = new AppDriver())
		{
			// Registering an address that is already taken, from the selection's new-user button,
			// is refused before the second user is added.
			string shown = app.Run(ToMain().Concat(ToUserSelection).Concat(new[] { "send UserSelectionManageScript OnNewUser", "wait 2",
				Email + "anna.berg@example.com", Pw + "birdie99", PwAgain + "birdie99", Register, "show" }).ToArray());
			Assert.Contains("RegistErrorLabel: This e-mail is already registered.", shown);
			// NewUser types all three fields again, so whatever the refused attempt left in them
			// does not matter.
			app.Run(NewUser("bob.stone@example.com", "birdie99").Concat(SaveNewProfile).Concat(ToUserSelection).ToArray());
			shown = app.Run("show");
			Assert.Contains("currentUser/UserName: bob.stone", shown);
			// The neighbour labels cut names to eight characters, unlike the seven characters and
			// dots of Main's label.
			Assert.Contains("previousUser/TextPrevious: anna.ber", shown);
			shown = app.Run("send UserSelectionManageScript OnPreviousUser", "show");
			Assert.Contains("currentUser/UserName: anna.berg", shown);
			Assert.Contains("nextUser/TextNext: bob.ston", shown);
			Assert.Contains("currentUser/UserName: bob.stone", app.Run("send UserSelectionManageScript OnNextUser", "show"));
			// Previous and next only move the selection; OnSelectUser logs the shown user in and
			// opens Main.
			shown = app.Run("send UserSelectionManageScript OnPreviousUser", "send UserSelectionManageScript OnSelectUser", "wait 2", "show");
			Assert.Contains("== Main", shown);
			Assert.Contains("LabelUserName: anna.be...", shown);
			// The new-user button opens the login screen on its register tab, seen from the
			// pressed register sprite.
			Assert.Contains("RegistSprite [title_register_press]", app.Run(ToUserSelection.Concat(new[] { "send UserSelectionManageScript OnNewUser", "wait 2", "show" }).ToArray()));
			Clean(app);
		}
	}

	[Fact]
	public void UserPageShowsTheUserAndOpensItsScreens()
	{
		using (AppDriver app = new AppDriver())
		{
			// A profile saved as is shows the defaults: age 30, height 170.0 in centimetres, and
			// the right hand.
			string shown = app.Run(ToMain().Concat(new[] { "send MainRootManagerScript OnClickUserName", "wait 2", "show" }).ToArray());
			Assert.Contains("LabelName: anna.berg", shown);
			Assert.Contains("LabelAge: 30", shown);
			Assert.Contains("LabelHeight: 170.0", shown);
			Assert.Contains("heightUnit: cm", shown);
			Assert.Contains("label_Label_ShowHand: Right", shown);
			// Each screen opened from the user page comes back to it through that screen's own
			// back message.
			Assert.Contains("== UserSelection", app.Run("send UserManagementScript OnChangeUser", "wait 2", "show"));
			Assert.Contains("== UserManagement", app.Run("send UserSelectionManageScript OnBack", "wait 2", "show"));
			Assert.Contains("== UserSetting", app.Run("send UserManagementScript OnEditClik", "wait 2", "show"));
			Assert.Contains("== UserManagement", app.Run("send SettingUIScript OnBackClick", "wait 2", "show"));
			// The profile saved again, its handicap never typed.
			Assert.Contains("LabelAge: 52", app.Run("send UserManagementScript OnEditClik", "wait 2", "type SettingUIScript/PanelObject/Input_Age/Label 52",
				"send SettingUIScript OnSaveClick @SettingUIScript/SaveButton", "wait 2", "show"));
			Assert.Contains("LanguageObject/ja: 日本語", app.Run("send UserManagementScript OnClickLanguage", "wait 2", "show"));
			Assert.Contains("== UserManagement", app.Run("send LoginManagerScript OnBackClick", "wait 2", "show"));
			// Adding a user opens the login screen without the language list that the first start
			// uses.
			shown = app.Run("send UserManagementScript OnAddClick", "wait 2", "show");
			Assert.Contains("== UserLogin", shown);
			Assert.DoesNotContain("LanguageObject", shown);
			Assert.Contains("== UserManagement", app.Run("send LoginManagerScript OnBackClick", "wait 2", "show"));
			Clean(app);
			Assert.Contains("== ClubManagement", app.Run("send UserManagementScript OnClubMClick", "wait 2", "show"));
		}
	}

	[Fact]
	public void MainMenuFollowsTheSensorAndOpensEachScreen()
	{
		// The first app's data folder is kept, so each later app starts from the state that app
		// saved.
		string data;
		using (AppDriver app = new AppDriver())
		{
			data = app.DataFolder;
			// Before the sensor is connected, Main shows the guide and the disabled-mode overlay,
			// and neither the challenge button nor the battery.
			string shown = app.Run(ToMain().Concat(new[] { "show" }).ToArray());
			Assert.Contains("guideObject [guide_main]", shown);
			Assert.Contains("DisableObjectCM [mode_disabled]", shown);
			Assert.DoesNotContain("challengeButtonObject", shown);
			Assert.DoesNotContain("BatteryObject", shown);
			// Tapping the guide hides it, and the Bluetooth button connects the sensor, which
			// brings the mode buttons and the battery; the video switch is turned on too.
			shown = app.Run("tap MainRootManagerScript/guideObject", "send MainRootManagerScript OnClickToBTSetting", "wait 1",
				"send MainRootManagerScript onClickVideoSwitch @MainRootManagerScript/switchSprite", "show");
			Assert.Contains("challengeButtonObject [button_challenge]", shown);
			Assert.Contains("expertButtonObject [button_expert]", shown);
			Assert.DoesNotContain("mode_disabled", shown);
			Assert.Contains("BatteryObject [battery_", shown);
			Assert.Contains("switchSprite [video_on]", shown);
			Assert.DoesNotContain("guideObject", shown);
			Clean(app);
		}
		// Each pair is a Main message and the scene heading it must lead to; every pair gets a
		// fresh app on the same data folder, so each button is tried straight after a restart.
		foreach (var button in new[] { ("OnClickUserName", "UserManagement"), ("OnHelpClick", "HelpScene_Android"), ("OnTipsClick", "WebView"),
			("OnHistoryClick", "History"), ("OnExperClick", "NewChooseClub"), ("OnChallengeClick", "NewChooseMaster") })
			using (AppDriver app = new AppDriver(data))
			{
				// The restarted app shows Main's video switch, the dismissed guide and the
				// challenge button as the first app left them.
				string shown = app.Run("wait 2", "show");
				Assert.Contains("switchSprite [video_on]", shown);
				Assert.DoesNotContain("guideObject", shown);
				Assert.Contains("challengeButtonObject [button_challenge]", shown);
				Assert.Contains("== " + button.Item2, app.Run("send MainRootManagerScript " + button.Item1, "wait 2", "show"));
			}
	}
}
