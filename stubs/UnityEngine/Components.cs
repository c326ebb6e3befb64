/*
 * Stand-in for the Unity engine's built-in components and assets (renderers, materials, textures,
 * audio, text meshes, colliders, cameras, physics, immediate-mode GUI): each keeps the values it is
 * given; nothing is drawn or played.
 */
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	/// <summary>
	/// The engine's assets and components keep the values set on them in plain properties, with no
	/// rendering, sound or input behind them. The few with behaviour are narrow approximations: PNG
	/// sizes read from the header, a camera mapping one unit to a pixel, ray tests against box
	/// colliders only, and a GUI and keyboard that never report input.
	/// </summary>
	public class Shader : Object
	{
		/// <summary>
		/// Any name gives a new shader here; Unity returns null for a shader it cannot find.
		/// </summary>
		public static Shader Find(string name) { return new Shader { name = name }; }
	}

	public class Material : Object
	{
		readonly Dictionary<string, Color> colors = new Dictionary<string, Color>();
		public Material() { }
		public Material(Shader shader) { this.shader = shader; }
		public Material(Material source) { if (source != null) { shader = source.shader; color = source.color; mainTexture = source.mainTexture; } }
		public Shader shader { get; set; }
		public Color color { get; set; } = Color.white;
		public Texture mainTexture { get; set; }
		public Vector2 mainTextureOffset { get; set; }
		public Vector2 mainTextureScale { get; set; } = Vector2.one;
		public int renderQueue { get; set; }
		public void SetColor(string prop, Color c) { if (prop == "_Color") color = c; else colors[prop] = c; }
		public Color GetColor(string prop) { return prop == "_Color" ? color : colors.TryGetValue(prop, out Color c) ? c : Color.clear; }
		/// <summary>
		/// The property name is ignored and every texture becomes the main one; Unity sets the
		/// named property.
		/// </summary>
		public void SetTexture(string prop, Texture t) { mainTexture = t; }
		public void SetFloat(string prop, float v) { }
	}

	public class Texture : Object
	{
		public virtual int width { get; set; }
		public virtual int height { get; set; }
		public FilterMode filterMode { get; set; }
		public TextureWrapMode wrapMode { get; set; }
	}
	public enum FilterMode { Point, Bilinear, Trilinear }
	public enum TextureWrapMode { Repeat, Clamp }
	public enum TextureFormat { Alpha8 = 1, RGB24 = 3, RGBA32 = 4, ARGB32 = 5 }

	public class Texture2D : Texture
	{
		public byte[] data = new byte[0];
		public Texture2D() { }
		public Texture2D(int w, int h) { width = w; height = h; }
		public Texture2D(int w, int h, TextureFormat format, bool mipmap) : this(w, h) { }
		public Texture2D(int w, int h, TextureFormat format, bool mipmap, bool linear) : this(w, h) { }
		/// <summary>Keeps the bytes and reads the size from a PNG header; other images keep their size.</summary>
		public bool LoadImage(byte[] bytes)
		{
			if (bytes == null || bytes.Length == 0) return false;
			data = bytes;
			if (bytes.Length > 24 && bytes[1] == 'P' && bytes[2] == 'N' && bytes[3] == 'G')
			{
				width = bytes[16] << 24 | bytes[17] << 16 | bytes[18] << 8 | bytes[19];
				height = bytes[20] << 24 | bytes[21] << 16 | bytes[22] << 8 | bytes[23];
			}
			return true;
		}
		/// <summary>
		/// Returns the bytes last loaded, not an encoding of pixels, since SetPixel stores nothing;
		/// Unity encodes the current pixels.
		/// </summary>
		public byte[] EncodeToPNG() { return data; }
		public void Apply() { }
		public void SetPixel(int x, int y, Color c) { }
		public Color GetPixel(int x, int y) { return Color.clear; }
	}

	public class WebCamTexture : Texture
	{
		public bool isPlaying { get; private set; }
		public WebCamTexture() { }
		public WebCamTexture(int w, int h) { width = w; height = h; }
		public WebCamTexture(int w, int h, int fps) : this(w, h) { }
		public WebCamTexture(string device, int w, int h) : this(w, h) { }
		public WebCamTexture(string device, int w, int h, int fps) : this(w, h) { }
		/// <summary>The phone's cameras: there are none here.</summary>
		public static WebCamDevice[] devices { get { return new WebCamDevice[0]; } }
		public void Play() { isPlaying = true; }
		public void Stop() { isPlaying = false; }
		public void Pause() { isPlaying = false; }
	}

	public struct WebCamDevice { public string name; public bool isFrontFacing; }

	public class Font : Object { public Material material { get; set; } }
	public class AudioClip : Object { public float length { get; set; } }
	public class Mesh : Object
	{
		public Vector3[] vertices { get; set; } = new Vector3[0];
		public int[] triangles { get; set; } = new int[0];
		public Vector2[] uv { get; set; } = new Vector2[0];
		public Color[] colors { get; set; } = new Color[0];
		public void Clear() { vertices = new Vector3[0]; triangles = new int[0]; }
		public void RecalculateNormals() { }
		public void RecalculateBounds() { }
	}
	public class MeshFilter : Component { public Mesh mesh { get; set; } = new Mesh(); public Mesh sharedMesh { get { return mesh; } set { mesh = value; } } }

	public class Renderer : Component
	{
		Material mat;
		public bool enabled { get; set; } = true;
		public Material material { get { return mat ?? (mat = new Material()); } set { mat = value; } }
		/// <summary>
		/// material and sharedMaterial are one object here, so a change through either shows in
		/// both; Unity's material getter gives the renderer its own copy.
		/// </summary>
		public Material sharedMaterial { get { return material; } set { material = value; } }
		/// <summary>
		/// Only one material is kept: the getter gives a one-element array and the setter keeps the
		/// first, or null for an empty array; Unity keeps one per submesh.
		/// </summary>
		public Material[] materials { get { return new[] { material }; } set { material = value.Length > 0 ? value[0] : null; } }
		public Material[] sharedMaterials { get { return materials; } set { materials = value; } }
		public bool castShadows { get; set; }
		public bool receiveShadows { get; set; }
		public bool isVisible { get { return enabled && gameObject.activeInHierarchy; } }
	}
	public class MeshRenderer : Renderer { }

	public class LineRenderer : Renderer
	{
		public readonly List<Vector3> points = new List<Vector3>();
		public bool useWorldSpace { get; set; } = true;
		public Color startColor = Color.white, endColor = Color.white;
		public float startWidth = 1, endWidth = 1;
		public void SetVertexCount(int n) { while (points.Count < n) points.Add(Vector3.zero); if (points.Count > n) points.RemoveRange(n, points.Count - n); }
		public void SetPosition(int i, Vector3 p) { if (i >= points.Count) SetVertexCount(i + 1); points[i] = p; }
		public void SetColors(Color a, Color b) { startColor = a; endColor = b; }
		public void SetWidth(float a, float b) { startWidth = a; endWidth = b; }
	}

	public class TextMesh : Component
	{
		public string text { get; set; } = "";
		public Color color { get; set; } = Color.white;
		public Font font { get; set; }
		public int fontSize { get; set; }
		public float characterSize { get; set; } = 1;
		public TextAnchor anchor { get; set; }
		public TextAlignment alignment { get; set; }
	}
	public enum TextAnchor { UpperLeft, UpperCenter, UpperRight, MiddleLeft, MiddleCenter, MiddleRight, LowerLeft, LowerCenter, LowerRight }
	public enum TextAlignment { Left, Center, Right }

	public class AudioSource : Behaviour
	{
		public AudioClip clip { get; set; }
		public float volume { get; set; } = 1;
		public float pitch { get; set; } = 1;
		public bool loop { get; set; }
		public bool mute { get; set; }
		public bool playOnAwake { get; set; }
		public bool isPlaying { get; private set; }
		public void Play() { isPlaying = clip != null; }
		public void Play(ulong delay) { Play(); }
		public void PlayOneShot(AudioClip c) { }
		public void PlayOneShot(AudioClip c, float volume) { }
		public void Stop() { isPlaying = false; }
		public void Pause() { isPlaying = false; }
	}

	public class Rigidbody : Component
	{
		public bool freezeRotation { get; set; }
		public bool isKinematic { get; set; }
		public bool useGravity { get; set; } = true;
		public Vector3 velocity { get; set; }
	}

	public class Collider : Component
	{
		public bool enabled { get; set; } = true;
		public bool isTrigger { get; set; }
	}
	public class BoxCollider : Collider
	{
		public Vector3 center { get; set; }
		public Vector3 size { get; set; } = Vector3.one;
		public Vector3 extents { get { return size * 0.5f; } set { size = value * 2; } }
	}

	public class AnimationState { public float speed = 1, time, normalizedTime; public string name; }
	public class Animation : Behaviour, IEnumerable
	{
		readonly Dictionary<string, AnimationState> states = new Dictionary<string, AnimationState>();
		public AnimationClip clip { get; set; }
		public bool isPlaying { get; private set; }
		public bool playAutomatically { get; set; } = true;
		public WrapMode wrapMode { get; set; }
		public AnimationState this[string n] { get { if (!states.ContainsKey(n)) states[n] = new AnimationState { name = n }; return states[n]; } }
		public bool Play() { isPlaying = true; return true; }
		public bool Play(string n) { isPlaying = true; return true; }
		public void CrossFade(string n) { isPlaying = true; }
		public void Stop() { isPlaying = false; }
		public void Stop(string n) { isPlaying = false; }
		/// <summary>
		/// The name is ignored: true whenever any animation was played and not stopped; Unity
		/// checks the named clip.
		/// </summary>
		public bool IsPlaying(string n) { return isPlaying; }
		public void Sample() { }
		public IEnumerator GetEnumerator() { return states.Values.GetEnumerator(); }
	}
	public class AnimationClip : Object { public float length { get; set; } }
	public enum WrapMode { Once = 1, Loop = 2, PingPong = 4, Default = 0, ClampForever = 8 }

	public class GUIElement : Behaviour { }
	public class GUITexture : GUIElement
	{
		public Texture texture { get; set; }
		public Color color { get; set; } = Color.white;
		public Rect pixelInset { get; set; }
	}
	public class GUIText : GUIElement { public string text { get; set; } = ""; }

	public enum CameraClearFlags { Skybox = 1, SolidColor = 2, Depth = 3, Nothing = 4 }
	public class Camera : Behaviour
	{
		/// <summary>
		/// Gives the first active, enabled camera found, whatever its tag; Unity's main is a camera
		/// tagged MainCamera.
		/// </summary>
		public static Camera main { get { return (Camera)Object.FindObjectOfType(typeof(Camera)); } }
		public static Camera mainCamera { get { return main; } }
		public float fieldOfView { get; set; } = 60;
		public float orthographicSize { get; set; } = 1;
		public bool orthographic { get; set; }
		public float depth { get; set; }
		public float nearClipPlane { get; set; } = 0.3f;
		public float farClipPlane { get; set; } = 1000;
		public int cullingMask { get; set; } = -1;
		public Color backgroundColor { get; set; }
		public CameraClearFlags clearFlags { get; set; }
		public Rect rect { get; set; } = new Rect(0, 0, 1, 1);
		public Rect pixelRect { get { return new Rect(0, 0, Screen.width, Screen.height); } }
		public float aspect { get { return (float)Screen.width / Screen.height; } }
		// A plain mapping: one world unit a pixel around the screen's centre.
		public Vector3 WorldToScreenPoint(Vector3 p) { Vector3 l = transform.InverseTransformPoint(p); return new Vector3(l.x + Screen.width / 2f, l.y + Screen.height / 2f, l.z); }
		public Vector3 ScreenToWorldPoint(Vector3 p) { return transform.TransformPoint(new Vector3(p.x - Screen.width / 2f, p.y - Screen.height / 2f, p.z)); }
		public Vector3 WorldToViewportPoint(Vector3 p) { Vector3 s = WorldToScreenPoint(p); return new Vector3(s.x / Screen.width, s.y / Screen.height, s.z); }
		public Vector3 ViewportToWorldPoint(Vector3 p) { return ScreenToWorldPoint(new Vector3(p.x * Screen.width, p.y * Screen.height, p.z)); }
		public Vector3 ScreenToViewportPoint(Vector3 p) { return new Vector3(p.x / Screen.width, p.y / Screen.height, p.z); }
		public Ray ScreenPointToRay(Vector3 p) { return new Ray(ScreenToWorldPoint(p), transform.forward); }
	}

	public struct Ray
	{
		public Vector3 origin, direction;
		public Ray(Vector3 origin, Vector3 direction) { this.origin = origin; this.direction = direction.normalized; }
		public Vector3 GetPoint(float d) { return origin + direction * d; }
	}
	public struct RaycastHit
	{
		public Vector3 point, normal;
		public float distance;
		public Collider collider;
		public Transform transform { get { return collider == null ? null : collider.transform; } }
	}
	/// <summary>Rays hit the box colliders of the active objects (oriented and scaled with their
	/// objects); the nearest hit in front of the ray's start wins, as in Unity. No other physics.</summary>
	public static class Physics
	{
		public static bool Raycast(Ray ray, out RaycastHit hit) { return Raycast(ray, out hit, float.PositiveInfinity); }
		/// <summary>
		/// The layer mask is dropped, so every enabled box collider can be hit.
		/// </summary>
		public static bool Raycast(Ray ray, out RaycastHit hit, float distance, int mask) { return Raycast(ray, out hit, distance); }
		public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hit, float distance) { return Raycast(new Ray(origin, direction), out hit, distance); }
		public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hit) { return Raycast(new Ray(origin, direction), out hit, float.PositiveInfinity); }
		public static bool Raycast(Ray ray, out RaycastHit hit, float distance)
		{
			hit = new RaycastHit();
			if (ray.direction.sqrMagnitude == 0) return false;
			foreach (BoxCollider b in Object.FindObjectsOfType<BoxCollider>())
			{
				if (!b.enabled) continue;
				// In the box's own space the ray is still a straight line with the same parameter.
				Vector3 o = b.transform.InverseTransformPoint(ray.origin) - b.center;
				Vector3 d = b.transform.InverseTransformPoint(ray.origin + ray.direction) - b.center - o, e = b.extents;
				float near = 0, far = distance;
				bool inside = true;
				for (int i = 0; i < 3 && near <= far; i++)
				{
					float oi = i == 0 ? o.x : i == 1 ? o.y : o.z, di = i == 0 ? d.x : i == 1 ? d.y : d.z, ei = Mathf.Abs(i == 0 ? e.x : i == 1 ? e.y : e.z);
					inside &= Mathf.Abs(oi) <= ei;
					if (di == 0) { if (Mathf.Abs(oi) > ei) far = -1; continue; }
					float t1 = (-ei - oi) / di, t2 = (ei - oi) / di;
					near = Mathf.Max(near, Mathf.Min(t1, t2));
					far = Mathf.Min(far, Mathf.Max(t1, t2));
				}
				if (inside || near > far) continue;
				hit = new RaycastHit { collider = b, distance = near, point = ray.GetPoint(near) };
				distance = near;
			}
			return hit.collider != null;
		}
	}

	public class GUIContent
	{
		public static GUIContent none { get { return new GUIContent(); } }
		public string text = "";
	}
	public class GUIStyle
	{
		public int fontSize;
		public Color normalColor;
		public GUIStyle() { }
		/// <summary>
		/// The style passed in is not copied and the fields keep their defaults, unlike Unity's
		/// copy constructor.
		/// </summary>
		public GUIStyle(GUIStyle other) { }
	}
	/// <summary>Immediate-mode GUI: nothing is drawn and no button is pressed.</summary>
	public static class GUI
	{
		public static Matrix4x4 matrix { get; set; } = Matrix4x4.identity;
		public static Color color { get; set; } = Color.white;
		public static bool Button(Rect r, string text) { return false; }
		public static bool Button(Rect r, string text, GUIStyle s) { return false; }
		public static void Label(Rect r, string text) { }
		public static void Label(Rect r, string text, GUIStyle s) { }
		public static void Box(Rect r, string text) { }
		public static void Box(Rect r, GUIContent content) { }
		public static void DrawTexture(Rect r, Texture t) { }
	}

	public enum TouchScreenKeyboardType { Default, ASCIICapable, NumbersAndPunctuation, URL, NumberPad, PhonePad, NamePhonePad, EmailAddress }
	public class TouchScreenKeyboard
	{
		public string text { get; set; } = "";
		public bool active { get; set; }
		public bool done { get { return !active; } }
		public static bool hideInput { get; set; }
		/// <summary>
		/// No keyboard opens: it comes back inactive, so done is true at once and text is what was
		/// passed in.
		/// </summary>
		public static TouchScreenKeyboard Open(string text) { return new TouchScreenKeyboard { text = text, active = false }; }
		public static TouchScreenKeyboard Open(string text, TouchScreenKeyboardType type) { return Open(text); }
		public static TouchScreenKeyboard Open(string text, TouchScreenKeyboardType type, bool autocorrection) { return Open(text); }
		public static TouchScreenKeyboard Open(string text, TouchScreenKeyboardType type, bool autocorrection, bool multiline) { return Open(text); }
		public static TouchScreenKeyboard Open(string text, TouchScreenKeyboardType type, bool autocorrection, bool multiline, bool secure) { return Open(text); }
	}
	public enum iPhoneKeyboardType { Default, ASCIICapable, NumbersAndPunctuation, URL, NumberPad, PhonePad, NamePhonePad, EmailAddress }
	public class iPhoneKeyboard : TouchScreenKeyboard
	{
		public iPhoneKeyboard() { }
		public iPhoneKeyboard(string text, iPhoneKeyboardType type, bool autocorrection, bool multiline, bool secure, bool alert) { this.text = text; }
		public static iPhoneKeyboard Open(string text, iPhoneKeyboardType type) { return Open(text); }
		public new static iPhoneKeyboard Open(string text) { return new iPhoneKeyboard { text = text }; }
		public new static iPhoneKeyboard Open(string text, TouchScreenKeyboardType type) { return Open(text); }
		public new static iPhoneKeyboard Open(string text, TouchScreenKeyboardType type, bool autocorrection, bool multiline, bool secure) { return Open(text); }
	}
	public static class Handheld
	{
		public static void Vibrate() { }
		public static void PlayFullScreenMovie(string path) { Debug.Log("PlayFullScreenMovie " + path); }
	}
}
