/*
 * Classifies the device by its exact current screen resolution into an AndroidGeneration value,
 * returning Unknown for any size not listed.
 */
using UnityEngine;

namespace UnityEngine
{
	public class AndroidDeviceHelper 
	{
		public AndroidDeviceHelper ()
		{
		}
		/// <summary>
		/// Width and height must match a listed pair in that order: 1280 by 720 gives
		/// Android_1280720, but 720 by 1280 or 1366 by 768 gives Unknown.
		/// </summary>
		public static AndroidGeneration getCurrentAndroidDevice()
		{
			
			AndroidGeneration resultObj = AndroidGeneration.Unknown;
			// Screen reports the current size, so the result can differ after the orientation
			// changes.
			if(Screen.width == 800 && Screen.height == 480)
			{
				resultObj = AndroidGeneration.Android_800480;
			}
			else if(Screen.width == 960 && Screen.height == 540)
			{
				resultObj = AndroidGeneration.Android_960540;
			}
			else if(Screen.width == 960 && Screen.height == 640)
			{
				resultObj = AndroidGeneration.Android_960640;
			}
			else if(Screen.width == 1280 && Screen.height == 720)
			{
				resultObj = AndroidGeneration.Android_1280720;
			}
			else if(Screen.width == 1280 && Screen.height == 800)
			{
				resultObj = AndroidGeneration.Android_1280800;
			}
			else if(Screen.width == 1920 && Screen.height == 1080)	
			{
				resultObj = AndroidGeneration.Android_19201080;
			}
			else if(Screen.width == 2560 && Screen.height == 1600)
			{
				resultObj = AndroidGeneration.Android_25601600;
			}
			else
			{
				resultObj = AndroidGeneration.Unknown;
				// situation can not detect...
			}
			return resultObj;
		}
	}
}
