/*
 * Drives the app the way the start does: the same scene builder and input lines, on a data folder
 * of the test's own, with the app's log collected.
 */
using System;
using System.IO;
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

	/// <summary>Ends the app, as closing it does; the data folder stays for a next start.</summary>
	public void Dispose() { Engine.Quit(); }
}
