/*
 * Drives the help screen, the tips web view and the empty in-between scene as a person would, each
 * test on a fresh data folder, checking what `show` prints and what the app logs. Each test ends
 * by checking that the log holds no exception.
 */
using System.Linq;
using System.Text.RegularExpressions;
using Xunit;
using static AppDriver;

public class HelpTests
{
	[Fact]
	public void HelpShowsPagesInfoAndLinksAndGoesBackToMain()
	{
		using (AppDriver app = new AppDriver())
		{
			// Saving a new user's profile opens the help, so this stops there instead of taking
			// SaveNewProfile's way back to Main.
			string[] toHelp = FirstStart().Concat(NewUser("anna.berg@example.com", "golf2024"))
				.Concat(new[] { "send SettingUIScript OnSaveClick @SettingUIScript/Save_Button", "wait 2", "show" }).ToArray();
			string shown = app.Run(toHelp);
			Assert.Contains("== HelpScene_Android", shown);
			Assert.Contains("label_bottomTitle: How to Connect", shown);
			Assert.Contains("hangDotObject/dot-0 [help-dot-bright]", shown);
			Assert.Contains("hangDotObject/dot-5 [help-dot-dark]", shown);
			// With no sensor connected yet, battery and club set read N/A and the firmware is
			// empty.
			Assert.Contains("infomationLabel: Version: 1.14\nBattery: N/A%\nUser: anna.berg\nClub Set: N/A\nFirmware: \n", shown);
			// A drag of -700 turns to the next page and lights dot 1; a drag of +700 turns back.
			shown = app.Run("drag HelpManagerObject_Android/subPanelObejct -700 0", "show");
			Assert.Contains("hangDotObject/dot-1 [help-dot-bright]", shown);
			Assert.Contains("hangDotObject/dot-0 [help-dot-dark]", shown);
			Assert.Contains("hangDotObject/dot-0 [help-dot-bright]", app.Run("drag HelpManagerObject_Android/subPanelObejct 700 0", "show"));
			shown = app.Run("send HelpManagerObject_Android OnLogoClick", "show");
			Assert.Contains("label_Logo: About", shown);
			// The About page shows no page dots.
			Assert.DoesNotContain("dot-0", shown);
			Assert.Contains("dot-0 [help-dot-bright]", app.Run("send HelpManagerObject_Android OnHTCClick", "show"));
			app.Run("send HelpManagerObject_Android OnBuyClick", "send HelpManagerObject_Android OnWebClick");
			// Buy and Web each open one web address, so the log holds exactly two OpenURL lines.
			Assert.Equal(2, Regex.Matches(app.Log, "OpenURL http").Count);
			// Once the sensor is connected from Main, the reopened help shows the battery and
			// firmware it reported.
			shown = app.Run("send HelpManagerObject_Android OnBackClick", "wait 2", "send MainRootManagerScript OnClickToBTSetting", "wait 1",
				"send MainRootManagerScript OnHelpClick", "wait 3.5", "show");
			Assert.Contains("Battery: 84%\nUser: anna.berg\nClub Set: N/A\nFirmware: 1.0.0\n", shown);
			Assert.Contains("== Main", app.Run("send HelpManagerObject_Android OnBackClick", "wait 2", "show"));
			Assert.DoesNotContain("Exception: System.", app.Log);
		}
	}

	[Fact]
	public void TipsOpenThePageOfTheLanguageAndCloseWithBack()
	{
		using (AppDriver app = new AppDriver())
		{
			string shown = app.Run(ToMain("ja").Concat(new[] { "send MainRootManagerScript OnTipsClick", "wait 2", "show" }).ToArray());
			Assert.Contains("== WebView", shown);
			Assert.Single(Regex.Matches(app.Log, "call onLoadStart : file:///android_asset/1_tips/index.html"));
			Assert.Single(Regex.Matches(app.Log, "call onLoadFinish : file:///android_asset/1_tips/index.html"));
			Assert.Contains("== Main", app.Run("send WebViewManage OnBackClick", "wait 2", "show"));
			Assert.DoesNotContain("Exception: System.", app.Log);
		}
	}

	[Fact]
	public void EmptySceneReturnsToTheSceneItWasLeftFrom()
	{
		using (AppDriver app = new AppDriver())
		{
			string shown = app.Run(FirstStart().Concat(NewUser("anna.berg@example.com", "golf2024"))
				.Concat(new[] { "send MemoryObject CallUserSettingJump", "wait 1", "show" }).ToArray());
			Assert.Contains("== EmptyScene", shown);
			// The empty scene still shows four seconds after the jump, and it has given way to the
			// user settings by 5.5 seconds.
			Assert.Contains("== EmptyScene", app.Run("wait 3", "show"));
			shown = app.Run("wait 1.5", "show");
			Assert.Contains("== UserSetting", shown);
			Assert.Contains("Audio_Button [Setting_Audio_press]", shown);
			Assert.DoesNotContain("Exception: System.", app.Log);
		}
	}
}
