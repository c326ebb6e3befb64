/*
 * Stand-in for the NGUI widget library's helpers: NGUITools (random numbers, click sounds),
 * NGUIDebug (the project's own version: a log that a setting turns on and off, written to the
 * app's log) and UICamera (the UI camera and the touch it is handling, which the start feeds).
 */
using UnityEngine;

public static class NGUITools
{
	/// <summary>A random whole number from min to max, both included.</summary>
	public static int RandomRange(int min, int max) { return min == max ? min : Random.Range(min, max + 1); }

	/// <summary>Plays the clip once at the main camera, where the scene's ears are (none: no sound).</summary>
	public static AudioSource PlaySound(AudioClip clip, float volume, float pitch)
	{
		Camera at = Camera.main;
		if (clip == null || at == null) return null;
		AudioSource source = at.GetComponent<AudioSource>();
		source.pitch = pitch;
		source.PlayOneShot(clip, volume);
		return source;
	}
}

public static class NGUIDebug
{
	/// <summary>The "DebugLog" setting: off, nothing is logged.</summary>
	public static bool isShowDebug = true;
	static int viewWidth, viewHeight;

	public static void Log(string text) { if (isShowDebug) Debug.Log(text); }
	public static void Log(string text, Color color) { Log(text); }
	/// <summary>The size of the on-screen log view (not drawn here).</summary>
	public static void SetScrollViewArea(int width, int height) { viewWidth = width; viewHeight = height; }
}

public class UICamera : MonoBehaviour
{
	public enum ClickNotification { None, Always, BasedOnDelta }

	/// <summary>A touch or the mouse as the UI camera follows it.</summary>
	public class MouseOrTouch
	{
		public Vector2 pos, delta;
		public ClickNotification clickNotification = ClickNotification.Always;
	}

	public static MouseOrTouch currentTouch;
	public static Camera currentCamera;
	public static RaycastHit lastHit;

	/// <summary>The camera of the first UI camera in the scene, else the main camera.</summary>
	public static Camera mainCamera
	{
		get { UICamera c = (UICamera)Object.FindObjectOfType(typeof(UICamera)); return c != null ? c.GetComponent<Camera>() : Camera.main; }
	}
}
