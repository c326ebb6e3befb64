/*
 * Stand-in for the Unity player's services: simulated Time, Screen, Input (empty unless the start
 * feeds it), Application (Android, with the folders the start gives), PlayerPrefs kept in a file,
 * Debug (the app's log), Resources (blank placeholders) and WWW (file, jar:file and http addresses).
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;

namespace UnityEngine
{
	public static class Time
	{
		/// <summary>
		/// deltaTime and fixedDeltaTime both return the same Engine.FrameStep and ignore timeScale,
		/// unlike Unity, where deltaTime is scaled by timeScale and fixedDeltaTime has its own
		/// setting.
		/// </summary>
		public static float deltaTime { get { return Engine.FrameStep; } }
		public static float fixedDeltaTime { get { return Engine.FrameStep; } }
		public static float time { get { return Engine.time; } }
		public static float realtimeSinceStartup { get { return Engine.realTime; } }
		public static float timeSinceLevelLoad { get { return Engine.time; } }
		public static int frameCount { get { return Engine.frameCount; } }
		/// <summary>
		/// No Time member here reads timeScale, so setting it changes nothing, unlike Unity, where
		/// it scales deltaTime and time.
		/// </summary>
		public static float timeScale { get; set; } = 1;
	}

	public static class SleepTimeout { public const int NeverSleep = -1; public const int SystemSetting = -2; }

	public static class Screen
	{
		public static int width { get; set; } = 1280;
		public static int height { get; set; } = 720;
		public static int sleepTimeout { get; set; }
		public static ScreenOrientation orientation { get; set; }
	}

	public enum ScreenOrientation { Unknown, Portrait, PortraitUpsideDown, LandscapeLeft, LandscapeRight, AutoRotation }
	public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }
	public enum KeyCode { None = 0, Escape = 27, Return = 13, Backspace = 8, Menu = 319, Home = 278 }

	public struct Touch
	{
		public int fingerId;
		public Vector2 position, deltaPosition;
		public float deltaTime;
		public int tapCount;
		public TouchPhase phase;
	}

	/// <summary>Input gives nothing unless the start feeds it (the start sets the fields below).</summary>
	public static class Input
	{
		public static List<Touch> feedTouches = new List<Touch>();
		public static HashSet<KeyCode> feedKeys = new HashSet<KeyCode>();
		public static Vector3 mousePosition { get; set; }
		public static string inputString { get; set; } = "";
		public static Touch[] touches { get { return feedTouches.ToArray(); } }
		public static int touchCount { get { return feedTouches.Count; } }
		public static Touch GetTouch(int i) { return feedTouches[i]; }
		public static bool GetKey(KeyCode k) { return feedKeys.Contains(k); }
		/// <summary>
		/// This returns the same as GetKey, true for as long as the key stays in feedKeys, unlike
		/// Unity, where it is true only in the frame the key goes down.
		/// </summary>
		public static bool GetKeyDown(KeyCode k) { return feedKeys.Contains(k); }
		public static bool GetKeyUp(KeyCode k) { return false; }
		public static bool anyKeyDown { get { return feedKeys.Count > 0; } }
		/// <summary>
		/// Mouse buttons and axes always read as released or zero in this stub, unlike Unity, which
		/// reports the real device.
		/// </summary>
		public static bool GetMouseButton(int b) { return false; }
		public static bool GetMouseButtonDown(int b) { return false; }
		public static bool GetMouseButtonUp(int b) { return false; }
		public static float GetAxis(string axis) { return 0; }
	}

	public enum RuntimePlatform { OSXEditor = 0, OSXPlayer = 1, WindowsPlayer = 2, WindowsEditor = 7, IPhonePlayer = 8, Android = 11, LinuxPlayer = 13 }
	public enum UserAuthorization { WebCam = 1, Microphone = 2 }

	public static class Application
	{
		public static RuntimePlatform platform { get { return RuntimePlatform.Android; } }
		/// <summary>The folder that stands for the APK; it holds assets/.</summary>
		public static string dataPath { get; set; } = AppContext.BaseDirectory.TrimEnd('/');
		public static string persistentDataPath { get; set; } = Path.Combine(Path.GetTempPath(), "swingtrainer");
		public static string temporaryCachePath { get { return Path.GetTempPath(); } }
		public static string streamingAssetsPath { get { return "jar:file://" + dataPath + "!/assets"; } }
		public static int targetFrameRate { get; set; } = 30;
		public static bool isPlaying { get { return true; } }
		public static string loadedLevelName { get { return Engine.LoadedLevel; } }
		public static void LoadLevel(string name) { Engine.LoadLevel(name); }
		public static AsyncOperation LoadLevelAsync(string name) { return Engine.LoadLevel(name, true); }
		public static void OpenURL(string url) { Debug.Log("OpenURL " + url); }
		/// <summary>
		/// Quit and OpenURL here only write to the log, unlike Unity, where Quit ends the player
		/// and OpenURL opens the address.
		/// </summary>
		public static void Quit() { Debug.Log("Application.Quit"); }
		public static bool HasUserAuthorization(UserAuthorization mode) { return true; }
		public static AsyncOperation RequestUserAuthorization(UserAuthorization mode) { return new AsyncOperation { isDone = true }; }
	}

	/// <summary>Kept in a file in Application.persistentDataPath.</summary>
	public static class PlayerPrefs
	{
		static Dictionary<string, string> values;
		static string file;
		static Dictionary<string, string> Values
		{
			get
			{
				string f = Path.Combine(Application.persistentDataPath, "PlayerPrefs.txt");
				if (values != null && f == file) return values;
				file = f;
				values = new Dictionary<string, string>();
				if (File.Exists(f))
					foreach (string line in File.ReadAllLines(f))
					{
						int tab = line.IndexOf('\t');
						if (tab > 0) values[Unescape(line.Substring(0, tab))] = Unescape(line.Substring(tab + 1));
					}
				return values;
			}
		}
		static string Escape(string s) { return s.Replace("\\", "\\\\").Replace("\t", "\\t").Replace("\n", "\\n").Replace("\r", "\\r"); }
		static string Unescape(string s)
		{
			StringBuilder b = new StringBuilder();
			for (int i = 0; i < s.Length; i++)
			{
				if (s[i] != '\\' || i + 1 == s.Length) { b.Append(s[i]); continue; }
				char c = s[++i];
				b.Append(c == 't' ? '\t' : c == 'n' ? '\n' : c == 'r' ? '\r' : c);
			}
			return b.ToString();
		}
		internal static void Reload() { values = null; }
		public static void Save()
		{
			Directory.CreateDirectory(Application.persistentDataPath);
			File.WriteAllLines(Path.Combine(Application.persistentDataPath, "PlayerPrefs.txt"), Values.Select(p => Escape(p.Key) + "\t" + Escape(p.Value)));
		}
		/// <summary>
		/// Every Set writes the whole file at once, unlike Unity, which keeps changes in memory
		/// until Save or quit.
		/// </summary>
		static void Set(string key, string v) { Values[key] = v; Save(); }
		public static void SetString(string key, string v) { Set(key, "s" + v); }
		public static void SetInt(string key, int v) { Set(key, "i" + v); }
		public static void SetFloat(string key, float v) { Set(key, "f" + v.ToString("R", System.Globalization.CultureInfo.InvariantCulture)); }
		static string Get(string key, char kind) { return Values.TryGetValue(key, out string v) && v.Length > 0 && v[0] == kind ? v.Substring(1) : null; }
		public static string GetString(string key) { return GetString(key, ""); }
		public static string GetString(string key, string def) { return Get(key, 's') ?? def; }
		public static int GetInt(string key) { return GetInt(key, 0); }
		public static int GetInt(string key, int def) { string v = Get(key, 'i'); return v == null ? def : int.Parse(v); }
		public static float GetFloat(string key) { return GetFloat(key, 0); }
		public static float GetFloat(string key, float def) { string v = Get(key, 'f'); return v == null ? def : float.Parse(v, System.Globalization.CultureInfo.InvariantCulture); }
		public static bool HasKey(string key) { return Values.ContainsKey(key); }
		public static void DeleteKey(string key) { if (Values.Remove(key)) Save(); }
		public static void DeleteAll() { Values.Clear(); Save(); }
	}

	public static class Debug
	{
		public static void Log(object message) { Engine.Log(message == null ? "Null" : message.ToString()); }
		public static void Log(object message, Object context) { Log(message); }
		public static void LogWarning(object message) { Engine.Log("Warning: " + message); }
		public static void LogWarning(object message, Object context) { LogWarning(message); }
		public static void LogError(object message) { Engine.Log("Error: " + message); }
		public static void LogError(object message, Object context) { LogError(message); }
		public static void LogException(Exception e) { Engine.Log("Exception: " + e); }
		public static void DrawLine(Vector3 a, Vector3 b, Color c) { }
		public static void DrawLine(Vector3 a, Vector3 b) { }
		public static bool isDebugBuild { get { return true; } }
	}

	public static class Resources
	{
		/// <summary>Missing art is a blank placeholder of the asked type, named after the path's last part.</summary>
		public static Object Load(string path, Type type) { return Engine.Placeholder(type, path.Substring(path.LastIndexOf('/') + 1)); }
		public static Object Load(string path) { return Load(path, typeof(Object)); }
		public static T Load<T>(string path) where T : Object { return (T)Load(path, typeof(T)); }
		public static AsyncOperation UnloadUnusedAssets() { return new AsyncOperation { isDone = true }; }
	}

	/// <summary>The download cache: always ready.</summary>
	public static class Caching
	{
		public static bool ready { get { return true; } }
		public static bool CleanCache() { return true; }
	}

	public sealed class WWWForm
	{
		internal readonly Dictionary<string, string> fields = new Dictionary<string, string>();
		public void AddField(string name, string value) { fields[name] = value; }
		public void AddField(string name, int value) { fields[name] = value.ToString(); }
	}

	/// <summary>Reads file://, jar:file://&lt;apk&gt;!/assets/&lt;name&gt; (from Application.dataPath) and http(s) at once.</summary>
	public class WWW : IDisposable
	{
		static readonly System.Net.Http.HttpClient http = new System.Net.Http.HttpClient { Timeout = TimeSpan.FromSeconds(10) };
		public string url { get; private set; }
		public byte[] bytes { get; private set; } = new byte[0];
		public string error { get; private set; }
		/// <summary>
		/// The request finishes inside the constructor, so isDone and progress are always finished,
		/// unlike Unity's WWW, which runs in the background and reports false and partial progress
		/// until it completes.
		/// </summary>
		public bool isDone { get { return true; } }
		public float progress { get { return 1; } }
		public string text { get { return bytes == null ? "" : Encoding.UTF8.GetString(bytes).TrimStart('\uFEFF'); } }
		public AssetBundle assetBundle { get { return new AssetBundle(); } }
		public Texture2D texture { get { Texture2D t = new Texture2D(2, 2); t.LoadImage(bytes); return t; } }

		public WWW(string url) : this(url, (WWWForm)null) { }
		public WWW(string url, WWWForm form)
		{
			this.url = url;
			try
			{
				if (url.StartsWith("jar:file://"))
				{
					int bang = url.IndexOf("!/");
					string local = Path.Combine(Application.dataPath, url.Substring(bang + 2));
					bytes = File.ReadAllBytes(local);
				}
				else if (url.StartsWith("file://")) bytes = File.ReadAllBytes(url.Substring(7));
				else if (url.StartsWith("http://") || url.StartsWith("https://"))
				{
					System.Net.Http.HttpResponseMessage r = form == null ? http.GetAsync(url).Result
						: http.PostAsync(url, new System.Net.Http.FormUrlEncodedContent(form.fields)).Result;
					bytes = r.Content.ReadAsByteArrayAsync().Result;
					if (!r.IsSuccessStatusCode) error = (int)r.StatusCode + " " + r.ReasonPhrase;
				}
				else bytes = File.ReadAllBytes(url);
			}
			catch (Exception e)
			{
				bytes = new byte[0];
				error = (e.InnerException ?? e).Message;
			}
		}
		/// <summary>
		/// postData is ignored and the request goes out as a GET with no body, unlike Unity, which
		/// sends a POST with those bytes.
		/// </summary>
		public WWW(string url, byte[] postData) : this(url, (WWWForm)null) { }
		/// <summary>
		/// version is ignored and nothing is cached, unlike Unity, which keeps downloads in the
		/// cache by version.
		/// </summary>
		public static WWW LoadFromCacheOrDownload(string url, int version) { return new WWW(url); }
		public void Dispose() { }
	}

	public class AssetBundle : Object
	{
		public Object Load(string name, Type type) { return Resources.Load(name, type); }
		public Object Load(string name) { return Resources.Load(name); }
		public void Unload(bool all) { }
	}
}
