/*
 * Stand-in for the NGUI widget library's controls: UIButtonMessage (sends a message on click),
 * UIImageButton (swaps its sprite on hover and press; refresh and getBackupSprite are the
 * project's own), UICheckbox (radio groups: checking one unchecks its siblings), UIInput (typed
 * text shown by its label, with the caret while selected; Enter sends functionName to
 * eventReceiver), UIPopupList (items and selection), UISlider (value and the project's
 * press/release flags), UIButtonTween (plays the tweens of a target on click) and UIDragObject.
 */
using UnityEngine;
using System.Collections.Generic;

public class UIButtonMessage : MonoBehaviour
{
	/// <summary>Null (as a new button has it) sends to this object.</summary>
	[System.NonSerialized] public GameObject target;
	public string functionName = "";

	void OnClick()
	{
		if (!string.IsNullOrEmpty(functionName))
			(target != null ? target : gameObject).SendMessage(functionName, gameObject, SendMessageOptions.DontRequireReceiver);
	}
}

public class UIImageButton : MonoBehaviour
{
	public string normalSprite = "";
	public string hoverSprite = "";
	public string pressedSprite = "";
	string[] backup;
	UISprite mTarget;

	/// <summary>The sprite the button swaps: the first UISprite in the button.</summary>
	public UISprite target { get { if (mTarget == null) mTarget = GetComponentInChildren<UISprite>(); return mTarget; } }

	void Start() { getBackupSprite(0); }
	void OnHover(bool isOver) { target.spriteName = isOver ? hoverSprite : normalSprite; }
	void OnPress(bool pressed) { target.spriteName = pressed ? pressedSprite : normalSprite; }

	/// <summary>Shows the normal sprite again after the sprite names were changed.</summary>
	public void refresh() { target.spriteName = normalSprite; target.MakePixelPerfect(); }

	/// <summary>The sprite names the button started with: 0 normal, 1 hover, 2 pressed.</summary>
	public string getBackupSprite(int index)
	{
		if (backup == null) backup = new[] { normalSprite, hoverSprite, pressedSprite };
		return backup[index];
	}
}

public class UICheckbox : MonoBehaviour
{
	bool mChecked;

	/// <summary>The options of one radio group are the checkboxes under the same parent.</summary>
	public bool isChecked
	{
		get { return mChecked; }
		set
		{
			mChecked = value;
			if (!value || transform.parent == null) return;
			foreach (Transform t in transform.parent)
				if (t != transform) foreach (UICheckbox other in t.GetComponents<UICheckbox>()) other.mChecked = false;
		}
	}

	/// <summary>A click checks this option (an option of a group is not unchecked by a click).</summary>
	void OnClick() { if (enabled) isChecked = transform.parent != null || !mChecked; }
}

public class UIInput : MonoBehaviour
{
	/// <summary>Null (as a new input has it) sends to this object.</summary>
	[System.NonSerialized] public GameObject eventReceiver;
	public string functionName = "OnSubmit";
	string mText = "";
	bool mSelected;
	UILabel mLabel;

	/// <summary>The label that shows the text (the scene's reference): the first UILabel in the input, shown or hidden.</summary>
	public UILabel label
	{
		get
		{
			if (mLabel == null) { UILabel[] l = GetComponentsInChildren<UILabel>(true); mLabel = l.Length > 0 ? l[0] : GetComponent<UILabel>(); }
			return mLabel;
		}
	}

	public string text
	{
		get { return mText; }
		set { mText = value ?? ""; label.text = mSelected ? mText + "|" : mText; }
	}

	/// <summary>While selected the label shows the text followed by the caret '|'.</summary>
	public bool selected
	{
		get { return mSelected; }
		set { mSelected = value; text = mText; }
	}

	/// <summary>Enter: sends functionName with the text to eventReceiver while still selected, then deselects.</summary>
	public void Submit()
	{
		(eventReceiver != null ? eventReceiver : gameObject).SendMessage(functionName, mText, SendMessageOptions.DontRequireReceiver);
		selected = false;
	}
}

public class UIPopupList : MonoBehaviour
{
	public List<string> items = new List<string>();
	public UIFont font;
	public string selection = "";

	void Start() { if (string.IsNullOrEmpty(selection) && items.Count > 0) selection = items[0]; }
}

public class UISlider : MonoBehaviour
{
	public float sliderValue = 1f;
	public Transform thumb;
	/// <summary>The project's NGUI: true while the slider is held; ReleaseStatus is set when it is let go and cleared by the reader.</summary>
	public bool PressStatus, ReleaseStatus;

	void OnPress(bool pressed) { PressStatus = pressed; if (!pressed) ReleaseStatus = true; }
}

public class UIButtonTween : MonoBehaviour
{
	/// <summary>Null (as a new button has it) plays the tweens of this object.</summary>
	[System.NonSerialized] public GameObject tweenTarget;

	/// <summary>Each click plays the target's tweens the other way.</summary>
	void OnClick()
	{
		foreach (UITweener t in (tweenTarget != null ? tweenTarget : gameObject).GetComponents<UITweener>()) t.Toggle();
	}
}

/// <summary>Moves the object by the drag; src only turns it off.</summary>
public class UIDragObject : MonoBehaviour
{
	void OnDrag(Vector2 delta) { transform.localPosition += new Vector3(delta.x, delta.y, 0f); }
}
