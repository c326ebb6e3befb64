/*
 * Stand-in for the iTween animation library: Hash builds an argument table; MoveTo moves an object
 * along a "path" of points over "time" seconds of simulated time (with the "easetype" easeInOutSine
 * or linear), turns it along the path when "orienttopath" is set, then sends "oncomplete" to the
 * object; DrawPath draws the path in the editor's scene view, which there is none of here.
 */
using UnityEngine;
using System.Collections;

public class iTween : MonoBehaviour
{
	Vector3[] path;
	float time, elapsed;
	bool orient, easeSine;
	string onComplete;

	public static Hashtable Hash(params object[] args)
	{
		Hashtable h = new Hashtable();
		for (int i = 0; i + 1 < args.Length; i += 2) h[args[i]] = args[i + 1];
		return h;
	}

	public static void DrawPath(Vector3[] path) { }

	public static void MoveTo(GameObject target, Hashtable args)
	{
		iTween t = target.AddComponent<iTween>();
		t.path = (Vector3[])args["path"];
		t.time = args.ContainsKey("time") ? System.Convert.ToSingle(args["time"]) : 1f;
		t.orient = args.ContainsKey("orienttopath") && (bool)args["orienttopath"];
		t.easeSine = "easeInOutSine".Equals(args["easetype"]);
		t.onComplete = args["oncomplete"] as string;
	}

	void Update()
	{
		elapsed += Time.deltaTime;
		float f = time > 0f ? Mathf.Clamp01(elapsed / time) : 1f;
		if (easeSine) f = -0.5f * (Mathf.Cos(Mathf.PI * f) - 1f);
		Vector3 before = transform.position;
		transform.position = PointAt(f);
		if (orient && transform.position != before) transform.LookAt(transform.position + (transform.position - before));
		if (elapsed < time) return;
		Destroy(this);
		if (!string.IsNullOrEmpty(onComplete)) gameObject.SendMessage(onComplete, SendMessageOptions.DontRequireReceiver);
	}

	/// <summary>The point at part f of the path's length.</summary>
	Vector3 PointAt(float f)
	{
		float total = 0f;
		for (int i = 1; i < path.Length; i++) total += Vector3.Distance(path[i - 1], path[i]);
		float left = f * total;
		for (int i = 1; i < path.Length; i++)
		{
			float d = Vector3.Distance(path[i - 1], path[i]);
			if (left <= d && d > 0f) return Vector3.Lerp(path[i - 1], path[i], left / d);
			left -= d;
		}
		return path[path.Length - 1];
	}
}
