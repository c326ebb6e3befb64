/*
 * Two app runs share one data folder. The first picks English, registers a new user, saves the
 * settings and reaches Main. The second starts on that folder and must open on Main with the user
 * still logged in.
 */
using Xunit;

public class StartTests
{
	[Fact]
	public void NewUserRegistersReachesMainAndIsLoggedInAtTheNextStart()
	{
		string data;
		using (AppDriver app = new AppDriver())
		{
			data = app.DataFolder;
			Assert.Contains("LanguageObject/ja: 日本語", app.Run("show"));
			string shown = app.Run(
				"send LoginManagerScript LanguageItemClick @LoginManagerScript/LanguageObject/en",
				"send LoginManagerScript ChooseLanguage",
				"wait 1",
				"type LoginManagerScript/vregisterObject/Register_Input_Email/UserEmail anna.berg@example.com",
				"type LoginManagerScript/vregisterObject/Regist_Input_PW/UserPassword golf2024",
				"type LoginManagerScript/vregisterObject/Regist_Input_PWA/UserPasswordAgain golf2024",
				"send LoginManagerScript OnRegistUser @LoginManagerScript/vregisterObject",
				"wait 2",
				"show");
			Assert.Contains("== UserSetting", shown);
			Assert.Contains("Input_Name/Label: anna.berg", shown);
			// Saving the settings and then the help screen's back action, each followed by two
			// seconds of waiting, lead on to Main.
			shown = app.Run("send SettingUIScript OnSaveClick @SettingUIScript/Save_Button", "wait 2",
				"send HelpManagerObject_Android OnBackClick", "wait 2", "show");
			Assert.Contains("== Main", shown);
			// The nine-character name is cut to its first seven characters plus three dots.
			Assert.Contains("LabelUserName: anna.be...", shown);
			Assert.DoesNotContain("Exception: System.", app.Log);
		}
		using (AppDriver app = new AppDriver(data))
		{
			// No input is sent here; the wait alone must bring back the login and the sensor's
			// battery state.
			string shown = app.Run("wait 2", "show");
			Assert.Contains("== Main", shown);
			Assert.Contains("LabelUserName: anna.be...", shown);
			Assert.Contains("MainRootManagerScript/BatteryObject [battery_2]", shown); // the sensor's 3.92 V, connected at login
		}
	}
}
