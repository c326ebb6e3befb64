/*
 * Stand-in for the Unity player's core: the objects of the scene, scene loading through a scene
 * builder that the start registers, the frame loop with simulated time, the script lifecycle,
 * coroutines, Invoke and SendMessage. The scene is blank and grows as the code asks: serialized
 * fields are filled when a script is added, the way a written scene would have filled them.
 */
using System;
using System.Collections;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	/// <summary>
	/// Runs a simulated player in which each frame advances time by a fixed 1/30 s. In order, a
	/// frame loads any requested scene, delivers queued native messages and starts woken scripts.
	/// It then calls FixedUpdate and Update, runs due Invokes, resumes coroutines, calls LateUpdate
	/// and carries out due destroys. A load destroys unkept root objects and lets SceneBuilder add
	/// scripts. It then fills their null serialized fields and applies SceneData, and only after
	/// that wakes them. The awoken and started flags keep Awake and Start to one call each.
	/// Coroutines are stacks of enumerators, so a yielded IEnumerator runs inside its caller.
	/// </summary>
	public static class Engine
	{
		/// <summary>Creates the root scripts of the scene of the given name (registered by the start).</summary>
		public static Action<string> SceneBuilder;
		/// <summary>Sets the scene's data once its fields are filled, before Awake (registered by the start).</summary>
		public static Action<string> SceneData;
		/// <summary>Every line of the app's log (print, Debug.Log, exceptions).</summary>
		public static Action<string> Log = s => Console.WriteLine(s);
		public const float FrameStep = 1f / 30f;

		static readonly List<GameObject> objects = new List<GameObject>();
		static readonly HashSet<GameObject> kept = new HashSet<GameObject>();
		static readonly List<Coroutine> coroutines = new List<Coroutine>();
		static readonly List<InvokeEntry> invokes = new List<InvokeEntry>();
		static readonly List<KeyValuePair<Object, float>> toDestroy = new List<KeyValuePair<Object, float>>();
		static readonly ConcurrentQueue<string[]> messages = new ConcurrentQueue<string[]>();
		static readonly Dictionary<string, MethodInfo> methodCache = new Dictionary<string, MethodInfo>();
		static string pendingLevel;
		static AsyncOperation pendingOp;
		static int pendingFrames;
		static List<Component> loadingScripts;
		static int fillDepth;
		static readonly List<Component> filling = new List<Component>();

		class InvokeEntry { public MonoBehaviour owner; public string method; public float at, repeat; }

		internal static float time, realTime;
		internal static int frameCount;
		public static string LoadedLevel { get; private set; } = "";

		internal static void Register(GameObject g) { if (!g.isAsset) objects.Add(g); }
		internal static IEnumerable<GameObject> Objects() { return objects.Where(g => !g.destroyed).ToList(); }
		internal static IEnumerable<Object> FindAll(Type t)
		{
			if (t == typeof(GameObject)) return Objects().Where(g => g.activeInHierarchy).Cast<Object>();
			return Objects().Where(g => g.activeInHierarchy).SelectMany(g => g.components.Where(c => t.IsInstanceOfType(c) && !c.destroyed && (!(c is Behaviour) || ((Behaviour)c).enabled)));
		}
		internal static Type TypeByName(string name)
		{
			foreach (Assembly a in AppDomain.CurrentDomain.GetAssemblies())
			{
				Type t = a.GetType(name) ?? a.GetType("UnityEngine." + name);
				if (t != null) return t;
			}
			return null;
		}

		// ---- the start's controls ----

		/// <summary>Asks for a scene; it is loaded at the start of the next frame, as Unity does, or of the
		/// frame after for an async load, which takes a frame more: the messages queued before it reach the scene left.</summary>
		public static AsyncOperation LoadLevel(string name, bool async = false)
		{
			pendingLevel = name;
			pendingFrames = async ? 1 : 0;
			pendingOp = new AsyncOperation();
			return pendingOp;
		}

		/// <summary>Queues a message from native code; it is delivered on the next frame.</summary>
		public static void QueueMessage(string obj, string method, string text) { messages.Enqueue(new[] { obj, method, text }); }

		/// <summary>The object at the path, or null: unlike GameObject.Find, creates nothing.</summary>
		public static GameObject FindObject(string path) { return Find(path, false); }

		public static void RunFrames(int n) { for (int i = 0; i < n; i++) Frame(); }
		public static void RunSeconds(float seconds) { RunFrames(Math.Max(1, (int)Math.Ceiling(seconds / FrameStep))); }

		/// <summary>Ends the app (OnApplicationQuit) and clears the scene, for a new start in the same process.</summary>
		public static void Quit()
		{
			foreach (GameObject g in Objects()) foreach (Component c in g.components.ToList()) Call(c, "OnApplicationQuit");
			foreach (GameObject g in Objects()) DestroyNow(g);
			objects.Clear(); kept.Clear(); coroutines.Clear(); invokes.Clear(); toDestroy.Clear();
			while (messages.TryDequeue(out _)) { }
			pendingLevel = null; LoadedLevel = ""; time = realTime = 0; frameCount = 0;
			PlayerPrefs.Reload();
		}

		static void Frame()
		{
			frameCount++;
			time += FrameStep;
			// Real time moves by the same fixed step as game time, not by the wall clock that
			// Unity's real time follows.
			realTime += FrameStep;
			// The scripts of a newly loaded scene start before the queued native messages reach them.
			if (pendingLevel != null && pendingFrames-- == 0) { DoLoad(); StartPending(); }
			// Only the messages queued before this frame: those sent while they are handled wait a frame.
			for (int n = messages.Count; n > 0 && messages.TryDequeue(out string[] m); n--)
			{
				GameObject g = Find(m[0], false);
				if (g == null) Debug.Log("SendMessage: no object " + m[0]);
				else Send(g, m[1], m[2], SendMessageOptions.DontRequireReceiver, false);
			}
			StartPending();
			// FixedUpdate runs exactly once a frame here; Unity runs it zero or more times a frame
			// on its own fixed timestep.
			foreach (MonoBehaviour b in Live()) Call(b, "FixedUpdate");
			foreach (MonoBehaviour b in Live()) Call(b, "Update");
			RunInvokes();
			RunCoroutines();
			foreach (MonoBehaviour b in Live()) Call(b, "LateUpdate");
			RunDestroys();
		}

		static void DoLoad()
		{
			string name = pendingLevel;
			AsyncOperation op = pendingOp;
			pendingLevel = null;
			foreach (GameObject g in Objects().Where(g => g.transform.parent == null && !kept.Contains(g))) DestroyNow(g);
			LoadedLevel = name;
			loadingScripts = new List<Component>();
			try { if (SceneBuilder != null) SceneBuilder(name); }
			catch (Exception e) { Debug.LogException(e); }
			List<Component> added = loadingScripts;
			loadingScripts = null;
			foreach (Component c in added) FillFields(c);
			try { if (SceneData != null) SceneData(name); }
			catch (Exception e) { Debug.LogException(e); }
			foreach (Component c in added) if (c.gameObject.activeInHierarchy) Wake(c);
			op.isDone = true;
		}

		static IEnumerable<MonoBehaviour> Live()
		{
			return Objects().Where(g => g.activeInHierarchy).SelectMany(g => g.components.OfType<MonoBehaviour>().ToList())
				.Where(b => b.enabled && !b.destroyed && b.started).ToList();
		}

		static void StartPending()
		{
			for (int pass = 0; pass < 10; pass++)
			{
				List<MonoBehaviour> due = Objects().Where(g => g.activeInHierarchy).SelectMany(g => g.components.OfType<MonoBehaviour>().ToList())
					.Where(b => b.enabled && !b.destroyed && b.awoken && !b.started).ToList();
				if (due.Count == 0) return;
				foreach (MonoBehaviour b in due)
				{
					if (b.destroyed || b.started) continue;
					b.started = true;
					Call(b, "Start");
				}
			}
		}

		// ---- components and lifecycle ----

		internal static Component AddComponent(GameObject g, Type t)
		{
			if (t == null) return null;
			if (t == typeof(Transform)) return g.transform;
			Component c = NewComponent(t);
			c.Attach(g);
			g.components.Add(c);
			if (loadingScripts != null) { loadingScripts.Add(c); return c; }
			FillFields(c);
			if (g.activeInHierarchy) Wake(c);
			return c;
		}

		// A script whose constructors all take arguments is still made, as Unity makes it: without them, its base parts set up.
		static Component NewComponent(Type t)
		{
			const BindingFlags any = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;
			if (t.GetConstructor(any, null, Type.EmptyTypes, null) != null) return (Component)Activator.CreateInstance(t, true);
			object o = System.Runtime.CompilerServices.RuntimeHelpers.GetUninitializedObject(t);
			Type b = t.BaseType;
			while (b.GetConstructor(any, null, Type.EmptyTypes, null) == null) b = b.BaseType;
			b.GetConstructor(any, null, Type.EmptyTypes, null).Invoke(o, null);
			return (Component)o;
		}

		static void Wake(Component c)
		{
			MonoBehaviour b = c as MonoBehaviour;
			if (b == null || b.destroyed) return;
			if (!b.awoken) { b.awoken = true; Call(b, "Awake"); }
			if (b.enabled && !b.destroyed && b.gameObject.activeInHierarchy) Call(b, "OnEnable");
		}

		internal static void SetActive(GameObject g, bool value)
		{
			bool was = g.activeInHierarchy;
			g.activeSelfFlag = value;
			bool now = g.activeInHierarchy;
			if (was == now) return;
			List<GameObject> tree = new List<GameObject> { g };
			tree.AddRange(g.transform.AllChildrenDeep().Select(t => t.gameObject).Where(x => x.activeInHierarchy == now));
			foreach (GameObject x in tree)
				foreach (MonoBehaviour b in x.components.OfType<MonoBehaviour>().ToList())
				{
					if (now) Wake(b);
					else if (b.awoken && b.enabled) { Call(b, "OnDisable"); coroutines.RemoveAll(r => r.owner == b); }
				}
		}

		internal static void EnabledChanged(Behaviour c)
		{
			MonoBehaviour b = c as MonoBehaviour;
			if (b == null || b.gameObject == null || !b.gameObject.activeInHierarchy) return;
			if (b.enabled) Wake(b);
			else if (b.awoken) Call(b, "OnDisable");
		}

		// Serialized fields that are null are filled the way a written scene fills them.
		static void FillFields(Component c)
		{
			if (fillDepth > 6) return;
			fillDepth++;
			filling.Add(c);
			try
			{
				for (Type t = c.GetType(); t != null && t != typeof(MonoBehaviour) && t != typeof(Component); t = t.BaseType)
				{
					if (t.Assembly == typeof(Engine).Assembly) break;
					foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					{
						if (f.IsInitOnly || (f.Attributes & FieldAttributes.NotSerialized) != 0 || f.IsLiteral) continue;
						if (!f.IsPublic && f.GetCustomAttribute<SerializeField>() == null) continue;
						if (f.GetValue(c) != null) continue;
						object v = Blank(f.FieldType, f.Name, c);
						if (v != null) f.SetValue(c, v);
					}
				}
			}
			finally { fillDepth--; filling.RemoveAt(filling.Count - 1); }
		}

		static object Blank(Type ft, string name, Component owner)
		{
			if (ft == typeof(string)) return "";
			if (ft.IsArray) return Array.CreateInstance(ft.GetElementType(), 0);
			if (ft.IsGenericType && ft.GetGenericTypeDefinition() == typeof(List<>)) return Activator.CreateInstance(ft);
			if (ft == typeof(GameObject)) return new GameObject(owner.transform, name);
			if (typeof(Component).IsAssignableFrom(ft))
			{
				if (ft.IsAbstract) return null;
				if (typeof(MonoBehaviour).IsAssignableFrom(ft))
				{
					// The scene's scripts stand at its root; a widget or other part below gets its own blank child.
					Object found = Objects().Where(g => g.transform.parent == null).SelectMany(g => g.components).FirstOrDefault(x => ft.IsInstanceOfType(x) && !x.destroyed);
					if (found != null) return found;
					// A script being filled that is of the type (the one a blank part was made for) is wired back, not made again.
					found = filling.LastOrDefault(x => ft.IsInstanceOfType(x));
					if (found != null) return found;
				}
				GameObject child = new GameObject(owner.transform, name);
				return child.GetComponent(ft);
			}
			if (typeof(Object).IsAssignableFrom(ft)) return Placeholder(ft, name);
			if (ft.IsClass && ft.GetCustomAttribute<SerializableAttribute>() != null && ft.GetConstructor(Type.EmptyTypes) != null
				&& !typeof(System.Collections.IDictionary).IsAssignableFrom(ft) && !typeof(Delegate).IsAssignableFrom(ft))
				return Activator.CreateInstance(ft);
			return null;
		}

		/// <summary>A blank asset of the type (missing art is a blank placeholder).</summary>
		internal static Object Placeholder(Type t, string name)
		{
			Object o;
			if (t == typeof(GameObject) || t == typeof(Object)) o = GameObject.NewAsset(name);
			else if (typeof(Component).IsAssignableFrom(t))
			{
				GameObject g = GameObject.NewAsset(name);
				o = t.IsAbstract ? (Object)g : g.GetComponent(t);
			}
			else o = (Object)Activator.CreateInstance(t, true);
			o.name = name;
			return o;
		}

		// ---- lookups ----

		internal static GameObject Find(string path, bool create)
		{
			if (string.IsNullOrEmpty(path)) return null;
			bool rooted = path.StartsWith("/");
			string[] parts = path.Trim('/').Split('/');
			List<GameObject> all = Objects().ToList();
			// Active objects are preferred, but an inactive one still matches when no active one
			// does; Unity's GameObject.Find returns active objects only.
			GameObject hit = all.Where(g => g.activeInHierarchy).FirstOrDefault(g => Matches(g, parts, rooted))
				?? all.FirstOrDefault(g => Matches(g, parts, rooted));
			if (hit != null || !create) return hit;
			GameObject root = all.FirstOrDefault(g => g.transform.parent == null && g.name == parts[0]) ?? new GameObject(parts[0]);
			return parts.Length == 1 ? root : FindUnder(root.transform, string.Join("/", parts.Skip(1)), true).gameObject;
		}

		static bool Matches(GameObject g, string[] parts, bool rooted)
		{
			Transform t = g.transform;
			for (int i = parts.Length - 1; i >= 0; i--, t = t.parent)
				if (t == null || t.gameObject.name != parts[i]) return false;
			return !rooted || t == null;
		}

		internal static Transform FindUnder(Transform from, string path, bool create)
		{
			Transform t = from;
			foreach (string part in path.Split('/'))
			{
				if (part == "" || part == ".") continue;
				if (part == "..") { t = t.parent ?? t; continue; }
				Transform next = t.children.FirstOrDefault(c => !c.destroyed && c.gameObject.name == part);
				if (next == null)
				{
					if (!create) return null;
					next = new GameObject(t, part).transform;
				}
				t = next;
			}
			return t;
		}

		// ---- messages and reflection ----

		internal static MethodInfo FindMethod(Type t, string name)
		{
			string key = t.FullName + ":" + name;
			lock (methodCache)
			{
				if (methodCache.TryGetValue(key, out MethodInfo cached)) return cached;
				MethodInfo found = null;
				for (Type x = t; x != null && found == null; x = x.BaseType)
					found = x.GetMethods(BindingFlags.Instance | BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
						.Where(m => m.Name == name && m.GetParameters().Length <= 1 && !m.IsGenericMethodDefinition)
						.OrderBy(m => m.GetParameters().Length).FirstOrDefault();
				methodCache[key] = found;
				return found;
			}
		}

		static object Call(Component c, string method) { return Invoke(c, FindMethod(c.GetType(), method), null, false); }

		static object Invoke(Component c, MethodInfo m, object arg, bool withArg)
		{
			if (m == null || c.destroyed) return null;
			try
			{
				ParameterInfo[] ps = m.GetParameters();
				object[] args = null;
				if (ps.Length == 1)
				{
					object a = arg;
					if (a == null && ps[0].ParameterType.IsValueType) a = Activator.CreateInstance(ps[0].ParameterType);
					args = new[] { a };
				}
				object r = m.Invoke(m.IsStatic ? null : c, args);
				if (r is IEnumerator && c is MonoBehaviour) return ((MonoBehaviour)c).StartCoroutine((IEnumerator)r);
				return r;
			}
			catch (TargetInvocationException e) { Debug.LogException(e.InnerException); }
			catch (ArgumentException e) { Debug.LogException(e); }
			return null;
		}

		/// <summary>The value of a message sent without one: a method that needs a parameter is not called, as in Unity.</summary>
		internal static readonly object NoValue = new object();

		internal static bool Send(GameObject g, string method, object value, SendMessageOptions options, bool broadcast)
		{
			bool found = false;
			IEnumerable<GameObject> targets = broadcast ? new[] { g }.Concat(g.transform.AllChildrenDeep().Select(t => t.gameObject).Where(x => x.activeInHierarchy)) : new[] { g };
			foreach (GameObject x in targets.ToList())
				foreach (MonoBehaviour b in x.components.OfType<MonoBehaviour>().ToList())
				{
					MethodInfo m = FindMethod(b.GetType(), method);
					if (m == null) continue;
					found = true;
					if (value == NoValue && m.GetParameters().Length == 1)
						Debug.LogError("Calling function " + method + " with no parameters but the function requires 1.");
					else Invoke(b, m, value == NoValue ? null : value, true);
				}
			if (!found && options == SendMessageOptions.RequireReceiver)
				Debug.LogError("SendMessage " + method + " has no receiver!");
			return found;
		}

		// ---- coroutines and Invoke ----

		internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine, string name)
		{
			Coroutine co = new Coroutine { owner = owner, methodName = name };
			if (routine == null) { co.done = true; return co; }
			co.stack.Push(routine);
			coroutines.Add(co);
			Step(co);
			return co;
		}

		static void Step(Coroutine co)
		{
			while (!co.done)
			{
				if (co.owner.destroyed) { co.done = true; break; }
				IEnumerator top = co.stack.Peek();
				bool more;
				try { more = top.MoveNext(); }
				catch (Exception e) { Debug.LogException(e); co.done = true; break; }
				if (!more)
				{
					co.stack.Pop();
					if (co.stack.Count == 0) co.done = true;
					continue;
				}
				object y = top.Current;
				co.waitingFor = null;
				if (y is WaitForSeconds) co.resumeAt = time + ((WaitForSeconds)y).seconds;
				else if (y is IEnumerator) { co.stack.Push((IEnumerator)y); continue; }
				else { co.resumeAt = time; co.waitingFor = y; }
				break;
			}
			if (co.done) coroutines.Remove(co);
		}

		static bool Ready(Coroutine co)
		{
			object w = co.waitingFor;
			if (w is WWW) return ((WWW)w).isDone;
			if (w is AsyncOperation) return ((AsyncOperation)w).isDone;
			if (w is Coroutine) return ((Coroutine)w).done;
			return time >= co.resumeAt;
		}

		static void RunCoroutines()
		{
			foreach (Coroutine co in coroutines.ToList())
			{
				if (co.owner.destroyed || co.owner.gameObject == null) { coroutines.Remove(co); continue; }
				if (!co.owner.gameObject.activeInHierarchy) continue;
				if (!co.done && Ready(co)) Step(co);
			}
		}

		internal static void StopCoroutines(MonoBehaviour owner, object which)
		{
			foreach (Coroutine co in coroutines.Where(c => c.owner == owner).ToList())
				if (which == null || (which is string && co.methodName == (string)which) || co == which || co.stack.Contains(which))
				{ co.done = true; coroutines.Remove(co); }
		}

		internal static void AddInvoke(MonoBehaviour owner, string method, float delay, float repeat)
		{
			invokes.Add(new InvokeEntry { owner = owner, method = method, at = time + delay, repeat = repeat });
		}
		internal static void CancelInvoke(MonoBehaviour owner, string method) { invokes.RemoveAll(i => i.owner == owner && (method == null || i.method == method)); }
		internal static bool IsInvoking(MonoBehaviour owner, string method) { return invokes.Any(i => i.owner == owner && (method == null || i.method == method)); }

		static void RunInvokes()
		{
			foreach (InvokeEntry e in invokes.ToList())
			{
				if (e.owner.destroyed) { invokes.Remove(e); continue; }
				if (time + 1e-4f < e.at || !invokes.Contains(e)) continue;
				if (e.repeat > 0) e.at += e.repeat; else invokes.Remove(e);
				Call(e.owner, e.method);
			}
		}

		// ---- destroy and clone ----

		internal static void KeepOnLoad(Object o)
		{
			GameObject g = o as GameObject ?? (o as Component)?.gameObject;
			if (g != null) kept.Add(g.transform.root.gameObject);
		}

		internal static void Destroy(Object o, float delay) { if (!ReferenceEquals(o, null)) toDestroy.Add(new KeyValuePair<Object, float>(o, time + delay)); }

		static void RunDestroys()
		{
			foreach (var p in toDestroy.ToList())
				if (time + 1e-4f >= p.Value) { toDestroy.Remove(p); DestroyNow(p.Key); }
		}

		internal static void DestroyNow(Object o)
		{
			if (ReferenceEquals(o, null) || o.destroyed) return;
			if (o is Transform) o = ((Transform)o).gameObject;
			if (o is GameObject)
			{
				GameObject g = (GameObject)o;
				g.destroyed = true;
				foreach (Transform c in g.transform.children.ToList()) DestroyNow(c.gameObject);
				foreach (Component c in g.components.Where(c => !(c is Transform)).ToList()) DestroyNow(c);
				g.transform.parent = null;
				g.transform.destroyed = true;
				objects.Remove(g);
				kept.Remove(g);
				return;
			}
			Component comp = o as Component;
			if (comp != null)
			{
				MonoBehaviour b = comp as MonoBehaviour;
				if (b != null && b.awoken)
				{
					if (b.enabled && b.gameObject.activeInHierarchy) Call(b, "OnDisable");
					Call(b, "OnDestroy");
				}
				comp.destroyed = true;
				comp.gameObject?.components.Remove(comp);
				coroutines.RemoveAll(r => r.owner == comp);
				invokes.RemoveAll(i => i.owner == comp);
				return;
			}
			o.destroyed = true;
		}

		internal static Object Clone(Object o, Vector3? pos, Quaternion? rot)
		{
			GameObject src = o as GameObject ?? (o as Component)?.gameObject;
			// Objects outside the scene get a shallow memberwise copy, so reference fields such as
			// a material's colour table stay shared with the source; Unity's Instantiate makes an
			// independent copy.
			if (src == null) { Object copy = (Object)typeof(object).GetMethod("MemberwiseClone", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(o, null); return copy; }
			Dictionary<object, object> map = new Dictionary<object, object>();
			GameObject clone = CopyTree(src, null, map);
			clone.name = src.name + "(Clone)";
			if (pos.HasValue) clone.transform.position = pos.Value;
			if (rot.HasValue) clone.transform.rotation = rot.Value;
			foreach (var p in map.ToList())
			{
				Component c = p.Value as Component;
				if (c == null || c is Transform) continue;
				// The values of the engine's own components too (a collider's size...), not the lifecycle's.
				for (Type t = c.GetType(); t != typeof(MonoBehaviour) && t != typeof(Behaviour) && t != typeof(Component); t = t.BaseType)
					foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					{
						if (f.IsInitOnly && t.Assembly == typeof(Engine).Assembly) continue;
						object v = f.GetValue(p.Key);
						if (v != null && map.TryGetValue(v, out object mapped)) v = mapped;
						f.SetValue(c, v);
					}
			}
			foreach (Component c in map.Values.OfType<Component>().ToList()) if (c.gameObject.activeInHierarchy) Wake(c);
			return o is GameObject ? clone : map[o] as Object;
		}

		static GameObject CopyTree(GameObject src, Transform parent, Dictionary<object, object> map)
		{
			GameObject g = new GameObject(parent, src.name);
			g.activeSelfFlag = src.activeSelfFlag;
			g.tag = src.tag; g.layer = src.layer;
			g.transform.localPosition = src.transform.localPosition;
			g.transform.localRotation = src.transform.localRotation;
			g.transform.localScale = src.transform.localScale;
			map[src] = g; map[src.transform] = g.transform;
			foreach (Component c in src.components.Where(x => !(x is Transform)))
			{
				Component n = NewComponent(c.GetType());
				n.Attach(g);
				g.components.Add(n);
				map[c] = n;
			}
			foreach (Transform child in src.transform.children.ToList()) CopyTree(child.gameObject, g.transform, map);
			return g;
		}
	}

	public class AsyncOperation : YieldInstruction
	{
		public bool isDone { get; internal set; }
		/// <summary>
		/// Progress is only 0 or 1 because a load completes in one step; Unity reports fractions up
		/// to 0.9 before activation.
		/// </summary>
		public float progress { get { return isDone ? 1 : 0; } }
		/// <summary>
		/// Ignored: the scene activates whatever this holds, while Unity holds a load at 0.9
		/// progress until it is true.
		/// </summary>
		public bool allowSceneActivation { get; set; } = true;
	}
}
