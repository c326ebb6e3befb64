/*
 * Stand-in for the app's Android activity (UnityPlayer.currentActivity): the methods the scripts call
 * on it. setGlobalDatabase hands the native plugin stand-in its data folder.
 */
using System;
using System.Runtime.InteropServices;

namespace UnityEngine
{
	public class UnityPlayerActivity
	{
		public static UnityPlayerActivity Current = new UnityPlayerActivity();

		[DllImport("itrainerplugins")] static extern void itp_setDataFolder(string path);

		public bool bluetoothHeart;

		public void setGlobalDatabase()
		{
			System.IO.Directory.CreateDirectory(Application.persistentDataPath);
			itp_setDataFolder(Application.persistentDataPath);
		}
		/// <summary>The phone's back key.</summary>
		public void onClickPhCancel() { Debug.Log("Activity: back"); }
		public void stopBluetoothHeart() { bluetoothHeart = false; }
		public void startBluetoothHeart() { bluetoothHeart = true; }
		public void hideVideoConfirmWindowForUnity(bool finishRecord) { }
		public void showPortraitChoosing() { }
		public string getCurUserPortrait() { return ""; }
		public string getTargetUserPortrait(int userKey) { return ""; }
	}
}
