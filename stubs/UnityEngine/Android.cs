/*
 * Stand-in for Unity's Android bridge (AndroidJavaClass, AndroidJavaObject): the only Java object the
 * app reaches is UnityPlayer.currentActivity, which is the activity stand-in below.
 */
using System;
using System.Reflection;

namespace UnityEngine
{
	/// <summary>
	/// Calls reach the public instance methods of the wrapped C# object by reflection; only
	/// GetStatic("currentActivity") wraps one, so objects made by class name only log and return
	/// null or default.
	/// </summary>
	public class AndroidJavaObject : IDisposable
	{
		internal object target;
		public AndroidJavaObject(string className, params object[] args) { }
		internal AndroidJavaObject(object target) { this.target = target; }
		public void Call(string method, params object[] args) { Invoke(method, args); }
		public T Call<T>(string method, params object[] args) { object r = Invoke(method, args); return r == null ? default(T) : (T)r; }
		public T GetStatic<T>(string field)
		{
			if (field == "currentActivity" && typeof(T) == typeof(AndroidJavaObject)) return (T)(object)new AndroidJavaObject(UnityPlayerActivity.Current);
			return default(T);
		}
		public void CallStatic(string method, params object[] args) { Invoke(method, args); }
		public T CallStatic<T>(string method, params object[] args) { return Call<T>(method, args); }
		object Invoke(string method, object[] args)
		{
			MethodInfo m = target == null ? null : target.GetType().GetMethod(method, BindingFlags.Public | BindingFlags.Instance);
			if (m == null) { Debug.Log("AndroidJavaObject: no method " + method); return null; }
			return m.Invoke(target, args);
		}
		public void Dispose() { }
	}

	public class AndroidJavaClass : AndroidJavaObject
	{
		public AndroidJavaClass(string className) : base(className) { }
	}
}
