/*
 * Stand-in for the app's Android activity (UnityPlayer.currentActivity): the methods the scripts call
 * on it. setGlobalDatabase hands the native plugin stand-in its data folder; the portrait is an
 * image file that the person names (environment variable SWINGTRAINER_PORTRAIT), kept per user in
 * the data folder and handed back Base64; the Bluetooth heart-beat is a flag of the sensor link.
 */
using System;
using System.IO;
using System.Runtime.InteropServices;
using System.Xml;

namespace UnityEngine
{
	public class UnityPlayerActivity
	{
		public static UnityPlayerActivity Current = new UnityPlayerActivity();

		/// <summary>The object that holds MemoryScript, to which the activity answers (set by the start).</summary>
		public string messageObject = "MemoryObject";
		public bool bluetoothHeart;

		[DllImport("itrainerplugins")] static extern void itp_setDataFolder(string path);
		[DllImport("itrainerplugins")] static extern string getCurrUserInfo();

		public void setGlobalDatabase()
		{
			Directory.CreateDirectory(Application.persistentDataPath);
			itp_setDataFolder(Application.persistentDataPath);
		}

		/// <summary>The phone's back key.</summary>
		public void onClickPhCancel() { Debug.Log("Activity: back"); }
		public void stopBluetoothHeart() { bluetoothHeart = false; }
		public void startBluetoothHeart() { bluetoothHeart = true; }
		public void hideVideoConfirmWindowForUnity(bool finishRecord) { }

		static string PortraitFile(string userKey) { return Path.Combine(Application.persistentDataPath, "portrait_" + userKey + ".img"); }

		static string CurrentUserKey()
		{
			try
			{
				XmlDocument doc = new XmlDocument();
				doc.LoadXml(getCurrUserInfo());
				return doc.GetElementsByTagName("key")[0].InnerText;
			}
			catch (Exception) { return null; }
		}

		/// <summary>The phone's picture picker: takes the file the person named and answers SetPortrait.</summary>
		public void showPortraitChoosing()
		{
			string chosen = Environment.GetEnvironmentVariable("SWINGTRAINER_PORTRAIT");
			string key = CurrentUserKey();
			bool ok = !string.IsNullOrEmpty(chosen) && File.Exists(chosen) && key != null;
			if (ok) File.Copy(chosen, PortraitFile(key), true);
			string name = ok ? Path.GetFileName(chosen) : "";
			Engine.QueueMessage(messageObject, "SetPortrait", "<iTrainer><info>" + (ok ? "success" : "failed") + "</info><imageName>" + name + "</imageName></iTrainer>");
		}

		public string getCurUserPortrait() { string key = CurrentUserKey(); return key == null ? "" : getTargetUserPortrait(int.Parse(key)); }

		public string getTargetUserPortrait(int userKey)
		{
			string f = PortraitFile(userKey.ToString());
			return File.Exists(f) ? Convert.ToBase64String(File.ReadAllBytes(f)) : "";
		}
	}
}
