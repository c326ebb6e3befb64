/*
 * The start: does the Unity player's part for the app and no more. It gives the folders and the
 * screen size, hands the native plugin stand-in the UnitySendMessage callback, registers the scene
 * builder (the table below), loads the first scene and runs frames, and reads lines of input that
 * stand for what a person does.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using UnityEngine;

public static partial class Player
{
	public delegate void SendMessageCallback(string obj, string method, string text);
	[DllImport("itrainerplugins")] static extern void itp_setSendMessage(SendMessageCallback cb);
	static readonly SendMessageCallback callback = (o, m, t) => Engine.QueueMessage(o, m, t);

	/// <summary>The object of the first scene that holds MemoryScript; the native side sends to it.</summary>
	public const string MemoryObjectName = "MemoryObject";

	/// <summary>Each scene name that the app loads, with the root scripts of that scene.</summary>
	public static readonly Dictionary<string, Type[]> Scenes = new Dictionary<string, Type[]>
	{
		{ "UserLogin", new[] { typeof(LoginManagerScript) } },
		{ "UserSelection", new[] { typeof(UserSelectionManageScript) } },
		{ "UserSetting", new[] { typeof(SettingUIScript) } },
		{ "UserManagement", new[] { typeof(UserManagementScript) } },
		{ "Main", new[] { typeof(MainRootManagerScript) } },
		{ "NewChooseMaster", new[] { typeof(NewChooseMasterScript) } },
		{ "NewChooseClub", new[] { typeof(NewChooseClubManageObjectScript), typeof(DialogManager) } },
		{ "AddClub", new[] { typeof(AddClubOrEditManager) } },
		{ "ClubManagement", new[] { typeof(ClubManageScript) } },
		{ "ClubManagementEdit", new[] { typeof(ClubManageEditor) } },
		{ "Calibration", new[] { typeof(CalibrateManageScript), typeof(DialogManager) } },
		{ "Swing_Now", new[] { typeof(SwingNowManageObjectScript) } },
		{ "DashBoard", new[] { typeof(DashboardManageScript) } },
		{ "DashBoard_Putting", new[] { typeof(DashboardPuttingManageScript) } },
		{ "Swing_OK_Line", new[] { typeof(SwingOKManageObjectScript) } },
		{ "Swing_OK_Line_VideoCapture", new[] { typeof(SwingOKVideoCaptureManageObjectScript) } },
		{ "Swing_OK_Ball", new[] { typeof(SwingAnalyseManageObjectScript) } },
		{ "Swing_Analysis", new[] { typeof(SwingAnalysisManageObject) } },
		{ "History", new[] { typeof(ItemHistoryScript) } },
		{ "ClubHeadSpeedStatistics", new[] { typeof(ClubHeadSpeedStatisticsManageScript) } },
		{ "SwingTimingStatistics", new[] { typeof(SwingTimingStatisticsManageScript) } },
		{ "ImpactZoneStatistics", new[] { typeof(ImpactZoneStatisticsManageScript) } },
		{ "HelpScene_Android", new[] { typeof(HelpManagerObject_Android) } },
		{ "FBAndTW", new[] { typeof(FbAndTwManagerScript) } },
		{ "WebView", new[] { typeof(WebViewManage) } },
		{ "EmptyScene", new[] { typeof(EmptySceneManage) } },
	};

	static string sceneBefore = "";

	static void BuildScene(string name)
	{
		if (!Scenes.TryGetValue(name, out Type[] roots)) { Debug.LogError("Scene '" + name + "' is not in the table"); return; }
		if (name == "UserLogin" && MemoryScript.ThisObject == null)
			new GameObject(MemoryObjectName).AddComponent<MemoryScript>();
		foreach (Type t in roots) new GameObject(t.Name).AddComponent(t);
	}

	/// <summary>What the written scenes hold beyond their root scripts, set before Awake: the method
	/// Scene_&lt;name&gt; of the scene, in the SceneData files.</summary>
	static void SetSceneData(string name)
	{
		System.Reflection.MethodInfo m = typeof(Player).GetMethod("Scene_" + name, System.Reflection.BindingFlags.Static | System.Reflection.BindingFlags.NonPublic);
		if (m != null) m.Invoke(null, null);
		sceneBefore = name;
	}

	static T Root<T>() where T : UnityEngine.Object { return (T)UnityEngine.Object.FindObjectOfType(typeof(T)); }

	/// <summary>Boots the app as the Unity player does, on the given data folder.</summary>
	public static void Boot(string dataFolder)
	{
		Application.persistentDataPath = Path.GetFullPath(dataFolder);
		Directory.CreateDirectory(Application.persistentDataPath);
		Application.dataPath = AppContext.BaseDirectory.TrimEnd('/');
		Screen.width = 1280;
		Screen.height = 720;
		itp_setSendMessage(callback);
		UnityPlayerActivity.Current.messageObject = MemoryObjectName;
		Engine.SceneBuilder = BuildScene;
		Engine.SceneData = SetSceneData;
		Engine.LoadLevel("UserLogin");
		Engine.RunSeconds(1);
	}

	static GameObject Target(string path)
	{
		GameObject g = Engine.FindObject(path.TrimStart('@'));
		if (g == null) throw new ArgumentException("no object " + path);
		return g;
	}

	/// <summary>Carries out one line of input; returns what it prints.</summary>
	public static string Do(string line)
	{
		line = line.Trim();
		if (line == "" || line.StartsWith("#")) return "";
		string[] w = line.Split(' ', 2);
		string rest = w.Length > 1 ? w[1].Trim() : "";
		switch (w[0])
		{
			case "wait":
				Engine.RunSeconds(float.Parse(rest, System.Globalization.CultureInfo.InvariantCulture));
				return "";
			case "tap":
			{
				// A touch: pressed, released, then the click, as NGUI's camera sends them.
				GameObject g = Target(rest);
				g.SendMessage("OnPress", true, SendMessageOptions.DontRequireReceiver);
				g.SendMessage("OnPress", false, SendMessageOptions.DontRequireReceiver);
				g.SendMessage("OnClick", SendMessageOptions.DontRequireReceiver);
				Engine.RunFrames(1);
				return "";
			}
			case "drag":
			{
				// A drag: pressed where the UI camera sees the object, moved by DX DY screen pixels (y up), a frame
				// with the finger down there, then released, as NGUI's camera sends them (its current touch set).
				string[] p = rest.Split(' ');
				GameObject g = Target(string.Join(" ", p, 0, p.Length - 2));
				System.Globalization.CultureInfo c = System.Globalization.CultureInfo.InvariantCulture;
				Vector2 delta = new Vector2(float.Parse(p[p.Length - 2], c), float.Parse(p[p.Length - 1], c));
				UICamera.currentCamera = UICamera.mainCamera;
				Vector2 at = UICamera.currentCamera == null ? Vector2.zero : (Vector2)UICamera.currentCamera.WorldToScreenPoint(g.transform.position);
				UICamera.currentTouch = new UICamera.MouseOrTouch { pos = at };
				Input.mousePosition = at;
				g.SendMessage("OnPress", true, SendMessageOptions.DontRequireReceiver);
				UICamera.currentTouch.pos = at + delta;
				UICamera.currentTouch.delta = delta;
				Input.mousePosition = at + delta;
				g.SendMessage("OnDrag", delta, SendMessageOptions.DontRequireReceiver);
				Input.feedTouches.Add(new Touch { position = at + delta, deltaPosition = delta, phase = TouchPhase.Moved });
				Engine.RunFrames(1);
				Input.feedTouches.Clear();
				g.SendMessage("OnPress", false, SendMessageOptions.DontRequireReceiver);
				UICamera.currentTouch = null;
				Engine.RunFrames(1);
				return "";
			}
			case "send":
			{
				string[] p = rest.Split(' ', 3);
				object arg = p.Length < 3 ? null : p[2].StartsWith("@") ? (object)Target(p[2]) : p[2];
				Target(p[0]).SendMessage(p[1], arg, SendMessageOptions.DontRequireReceiver);
				Engine.RunFrames(1);
				return "";
			}
			case "type":
			{
				string[] p = rest.Split(' ', 2);
				// PATH is the input or its label; the written scene holds the field: a blank one is made where none is yet.
				GameObject g = GameObject.Find(p[0]);
				UIInput input = g.GetComponents<UIInput>().FirstOrDefault() ?? g.transform.parent?.GetComponents<UIInput>().FirstOrDefault() ?? g.AddComponent<UIInput>();
				// Selected (the label shows the caret), the text typed, then Enter.
				input.selected = true;
				input.text = p.Length > 1 ? p[1] : "";
				input.Submit();
				Engine.RunFrames(1);
				return "";
			}
			case "show":
				return Show();
			default:
				return "unknown input: " + line + "\n";
		}
	}

	static string PathOf(Transform t) { return t.parent == null ? t.name : PathOf(t.parent) + "/" + t.name; }

	/// <summary>The scene's name, then by object path the text of every active label and text mesh and the name of every active sprite.</summary>
	public static string Show()
	{
		System.Text.StringBuilder b = new System.Text.StringBuilder("== " + Application.loadedLevelName + "\n");
		foreach (GameObject g in UnityEngine.Object.FindObjectsOfType<GameObject>())
		{
			foreach (UILabel l in g.GetComponents<UILabel>()) if (l.enabled && l.text != "") b.Append(PathOf(g.transform)).Append(": ").Append(l.text).Append('\n');
			foreach (TextMesh m in g.GetComponents<TextMesh>()) if (m.text != "") b.Append(PathOf(g.transform)).Append(": ").Append(m.text).Append('\n');
			foreach (UISprite s in g.GetComponents<UISprite>()) if (s.enabled && s.spriteName != "") b.Append(PathOf(g.transform)).Append(" [").Append(s.spriteName).Append("]\n");
		}
		return b.ToString();
	}
}

public static class Program
{
	public static int Main(string[] args)
	{
		string data = Environment.GetEnvironmentVariable("SWINGTRAINER_DATA");
		if (string.IsNullOrEmpty(data)) data = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.UserProfile), ".swingtrainer");
		TextReader input = args.Length > 0 ? new StreamReader(args[0]) : Console.In;
		Player.Boot(data);
		for (string line = input.ReadLine(); line != null; line = input.ReadLine())
		{
			Console.WriteLine("> " + line);
			try { Console.Write(Player.Do(line)); }
			catch (ArgumentException e) { Console.WriteLine(e.Message); }
		}
		Engine.Quit();
		return 0;
	}
}
