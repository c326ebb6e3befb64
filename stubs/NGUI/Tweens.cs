/*
 * Stand-in for the NGUI widget library's tweens: UITweener moves a value from `from` to `to` over
 * `duration` seconds of simulated time (Time.deltaTime), then turns itself off and sends
 * callWhenFinished to eventReceiver. TweenPosition, TweenScale and TweenRotation move the local
 * transform, TweenAlpha the alpha of the widgets of the object; Begin starts one on an object.
 * A tween added blank (from and to unset, as a written scene would not leave it) waits to be played,
 * from and to the object's present value.
 */
using UnityEngine;

public abstract class UITweener : MonoBehaviour
{
	public float duration = 1f;
	/// <summary>Null (as a new tween has it) sends nothing.</summary>
	[System.NonSerialized] public GameObject eventReceiver;
	public string callWhenFinished = "";
	float factor, direction = 1f;

	void Update()
	{
		factor = Mathf.Clamp01(factor + (duration > 0f ? Time.deltaTime / duration : 1f) * direction);
		Sample(factor);
		if (direction > 0f ? factor < 1f : factor > 0f) return;
		enabled = false;
		if (eventReceiver != null && !string.IsNullOrEmpty(callWhenFinished))
			eventReceiver.SendMessage(callWhenFinished, this, SendMessageOptions.DontRequireReceiver);
	}

	/// <summary>Back to the start of the present direction.</summary>
	public void Reset() { factor = direction > 0f ? 0f : 1f; Sample(factor); }

	/// <summary>Plays the other way from where the tween stands.</summary>
	public void Toggle() { direction = -direction; enabled = true; }

	protected abstract void Sample(float f);

	protected static T Begin<T>(GameObject go, float duration) where T : UITweener
	{
		T t = go.GetComponent<T>();
		t.duration = duration;
		t.factor = 0f;
		t.direction = 1f;
		t.eventReceiver = null;
		t.callWhenFinished = "";
		t.enabled = true;
		return t;
	}
}

public class TweenPosition : UITweener
{
	public Vector3 from, to;
	void Awake() { if (from == Vector3.zero && to == Vector3.zero) { from = to = transform.localPosition; enabled = false; } }
	protected override void Sample(float f) { transform.localPosition = Vector3.Lerp(from, to, f); }

	public static TweenPosition Begin(GameObject go, float duration, Vector3 pos)
	{
		TweenPosition t = Begin<TweenPosition>(go, duration);
		t.from = go.transform.localPosition;
		t.to = pos;
		return t;
	}
}

public class TweenScale : UITweener
{
	public Vector3 from, to;
	void Awake() { if (from == Vector3.zero && to == Vector3.zero) { from = to = transform.localScale; enabled = false; } }
	protected override void Sample(float f) { transform.localScale = Vector3.Lerp(from, to, f); }

	public static TweenScale Begin(GameObject go, float duration, Vector3 scale)
	{
		TweenScale t = Begin<TweenScale>(go, duration);
		t.from = go.transform.localScale;
		t.to = scale;
		return t;
	}
}

public class TweenRotation : UITweener
{
	public Vector3 from, to;
	void Awake() { if (from == Vector3.zero && to == Vector3.zero) { from = to = transform.localEulerAngles; enabled = false; } }
	protected override void Sample(float f) { transform.localRotation = Quaternion.Slerp(Quaternion.Euler(from), Quaternion.Euler(to), f); }

	public static TweenRotation Begin(GameObject go, float duration, Quaternion rot)
	{
		TweenRotation t = Begin<TweenRotation>(go, duration);
		t.from = go.transform.localEulerAngles;
		t.to = rot.eulerAngles;
		return t;
	}
}

public class TweenAlpha : UITweener
{
	public float from = 1f, to = 1f;

	protected override void Sample(float f)
	{
		foreach (UIWidget w in GetComponentsInChildren<UIWidget>())
		{
			Color c = w.color;
			c.a = Mathf.Lerp(from, to, f);
			w.color = c;
		}
	}
}
