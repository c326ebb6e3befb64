/*
 * Stand-in for the NGUI widget library's layout parts: UIGrid and UITable (lay out their active
 * children in cells or rows), UIPanel (its clip range), UIDraggablePanel (scrolls its content to a
 * relative place in the clip range, or by a drag), UIDragPanelContents (hands a drag on a list's
 * row to the draggable panel above it), SpringPanel (at rest: turns itself off), UIRoot, UIAnchor
 * and UIStretch (the root of a screen, its anchoring offsets and stretch sizes, which they keep:
 * there is no screen to place against).
 */
using UnityEngine;
using System.Collections.Generic;
using System.Linq;

public class UIGrid : MonoBehaviour
{
	public enum Arrangement { Horizontal, Vertical }
	public Arrangement arrangement = Arrangement.Horizontal;
	public int maxPerLine;
	public float cellWidth = 200f, cellHeight = 200f;
	public bool sorted, repositionNow;

	void Start() { Reposition(); }
	void Update() { if (repositionNow) { repositionNow = false; Reposition(); } }

	public void Reposition()
	{
		int x = 0, y = 0;
		foreach (Transform t in UITable.Active(transform, sorted))
		{
			float z = t.localPosition.z;
			t.localPosition = arrangement == Arrangement.Horizontal ? new Vector3(cellWidth * x, -cellHeight * y, z) : new Vector3(cellWidth * y, -cellHeight * x, z);
			if (++x >= maxPerLine && maxPerLine > 0) { x = 0; ++y; }
		}
	}
}

public class UITable : MonoBehaviour
{
	/// <summary>Children a row (the app's tables are lists: one).</summary>
	public int columns = 1;
	public Vector2 padding;
	public bool sorted, repositionNow;

	/// <summary>The active children in layout order.</summary>
	public List<Transform> children { get { return Active(transform, sorted); } }

	internal static List<Transform> Active(Transform parent, bool sorted)
	{
		List<Transform> list = parent.Cast<Transform>().Where(t => t.gameObject.activeSelf).ToList();
		return sorted ? list.OrderBy(t => t.name, System.StringComparer.Ordinal).ToList() : list;
	}

	void Start() { Reposition(); }
	void LateUpdate() { if (repositionNow) { repositionNow = false; Reposition(); } }

	/// <summary>Rows from the top down, each child as large as the widgets it holds.</summary>
	public void Reposition()
	{
		float x = 0f, y = 0f, rowHeight = 0f;
		int i = 0;
		foreach (Transform t in children)
		{
			Rect b = UIWidget.Bounds(t);
			Vector3 s = t.localScale;
			b = new Rect(b.x * s.x, b.y * s.y, b.width * Mathf.Abs(s.x), b.height * Mathf.Abs(s.y));
			t.localPosition = new Vector3(x - b.xMin + padding.x, -y - b.yMax - padding.y, t.localPosition.z);
			x += b.width + padding.x * 2f;
			rowHeight = Mathf.Max(rowHeight, b.height + padding.y * 2f);
			if (columns > 0 && ++i % columns == 0) { x = 0f; y += rowHeight; rowHeight = 0f; }
		}
	}
}

public class UIPanel : MonoBehaviour
{
	/// <summary>Centre x, y and size z, w of the clip region.</summary>
	public Vector4 clipRange;
}

public class UIDraggablePanel : MonoBehaviour
{
	/// <summary>The axes the content may move along (0 locks one).</summary>
	public Vector3 scale = Vector3.one;

	/// <summary>Scrolls so the clip range shows the content at relative place x, y (0 top left, 1 bottom right).</summary>
	public void SetDragAmount(float x, float y, bool updateScrollbars)
	{
		UIPanel panel = GetComponent<UIPanel>();
		Rect b = UIWidget.Bounds(transform);
		if (b.width == 0f || b.height == 0f) return;
		Vector4 cr = panel.clipRange;
		float ox = Mathf.Lerp(b.xMin + cr.z * 0.5f, b.xMax - cr.z * 0.5f, x);
		float oy = Mathf.Lerp(b.yMax - cr.w * 0.5f, b.yMin + cr.w * 0.5f, y);
		if (!updateScrollbars)
		{
			Vector3 pos = transform.localPosition;
			if (scale.x != 0f) pos.x += cr.x - ox;
			if (scale.y != 0f) pos.y += cr.y - oy;
			transform.localPosition = pos;
		}
		cr.x = ox;
		cr.y = oy;
		panel.clipRange = cr;
	}

	/// <summary>Moves the content by a drag's delta (screen pixels, a unit each) along the axes it may move:
	/// the panel moves and its clip range the other way, so the clipped region stays where it is.</summary>
	public void Drag(Vector2 delta)
	{
		if (!enabled) return;
		Vector3 d = Vector3.Scale(new Vector3(delta.x, delta.y, 0f), scale);
		transform.localPosition += d;
		UIPanel panel = GetComponent<UIPanel>();
		Vector4 cr = panel.clipRange;
		cr.x -= d.x;
		cr.y -= d.y;
		panel.clipRange = cr;
	}
}

/// <summary>On a list's row: a drag on the row drags the nearest draggable panel above it.</summary>
public class UIDragPanelContents : MonoBehaviour
{
	void OnDrag(Vector2 delta)
	{
		for (Transform t = transform; t != null; t = t.parent)
			foreach (UIDraggablePanel p in t.GetComponents<UIDraggablePanel>()) { p.Drag(delta); return; }
	}
}

/// <summary>Springs a panel to where NGUI's drag code sends it. No drag code sends it anywhere
/// here, so it is at rest, and turns itself off, on its first frame.</summary>
public class SpringPanel : MonoBehaviour
{
	void Update() { enabled = false; }
}

public class UIRoot : MonoBehaviour { }

public class UIAnchor : MonoBehaviour
{
	/// <summary>Offset from the anchored side, in parts of the screen.</summary>
	public Vector2 relativeOffset;
}

public class UIStretch : MonoBehaviour
{
	/// <summary>Size in parts of the screen.</summary>
	public Vector2 relativeSize = Vector2.one;
}
