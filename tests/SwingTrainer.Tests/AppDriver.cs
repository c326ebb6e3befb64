/*
 * Drives the app the way the start does: the same scene builder and input lines, on a data folder
 * of the test's own, with the app's log collected.
 */
using System;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using System.Text;
using UnityEngine;

public sealed class AppDriver : IDisposable
{
	public readonly string DataFolder;
	readonly StringBuilder log = new StringBuilder();

	public AppDriver(string dataFolder = null)
	{
		DataFolder = dataFolder ?? Path.Combine(Path.GetTempPath(), "swingtrainer-test-" + Guid.NewGuid().ToString("N"));
		Engine.Quit();
		Engine.Log = s => { lock (log) log.Append(s).Append('\n'); };
		Player.Boot(DataFolder);
	}

	/// <summary>Runs input lines as a person types them; returns what `show` and the start printed.</summary>
	public string Run(params string[] lines)
	{
		StringBuilder printed = new StringBuilder();
		foreach (string line in lines) printed.Append(Player.Do(line));
		return printed.ToString();
	}

	public string Log { get { lock (log) return log.ToString(); } }

	public const string Email = "type LoginManagerScript/vregisterObject/Register_Input_Email/UserEmail ";
	public const string Pw = "type LoginManagerScript/vregisterObject/Regist_Input_PW/UserPassword ";
	public const string PwAgain = "type LoginManagerScript/vregisterObject/Regist_Input_PWA/UserPasswordAgain ";
	public const string Register = "send LoginManagerScript OnRegistUser @LoginManagerScript/vregisterObject";

	/// <summary>The first start: the language chosen from the list.</summary>
	public static string[] FirstStart(string language = "en")
	{
		return new[] { "send LoginManagerScript LanguageItemClick @LoginManagerScript/LanguageObject/" + language, "send LoginManagerScript ChooseLanguage", "wait 1" };
	}

	/// <summary>Registers on the register tab; the profile opens.</summary>
	public static string[] NewUser(string email, string password)
	{
		return new[] { Email + email, Pw + password, PwAgain + password, Register, "wait 2" };
	}

	/// <summary>Saves the new user's profile as it is and goes back from the help to Main.</summary>
	public static readonly string[] SaveNewProfile = { "send SettingUIScript OnSaveClick @SettingUIScript/Save_Button", "wait 2", "send HelpManagerObject_Android OnBackClick", "wait 2" };

	/// <summary>The first start up to Main with the README's sample user, through the profile and the help.</summary>
	public static string[] ToMain(string language = "en")
	{
		return FirstStart(language).Concat(NewUser("anna.berg@example.com", "golf2024")).Concat(SaveNewProfile).ToArray();
	}

	[DllImport("libc")] static extern int setenv(string name, string value, int overwrite);

	/// <summary>Points the sensor stand-in at a folder of swing files: it reads ITRAINER_SWING_DIR with the
	/// native getenv, which .NET's Environment.SetEnvironmentVariable doesn't reach, so it is set with setenv.</summary>
	public static void PointSensorAt(string swingFolder) { setenv("ITRAINER_SWING_DIR", swingFolder, 1); }

	/// <summary>Ends the app, as closing it does; the data folder stays for a next start.</summary>
	public void Dispose() { Engine.Quit(); }
}
