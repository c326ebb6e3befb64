/*
 * Stand-in for the NGUI widget library's widgets and their assets: UIWidget (the base: colour and
 * depth), UILabel (text, font, line limits), UISprite and UIFilledSprite (sprite of an atlas, fill
 * amount), UITexture (material and texture), UIAtlas (a sprite sheet whose GetSprite returns a blank
 * sprite: the art is missing) and UIFont. Each keeps the values it is given; nothing is drawn.
 */
using UnityEngine;

public class UIWidget : MonoBehaviour
{
	public Color color = Color.white;
	public int depth;
	public virtual void MakePixelPerfect() { }

	/// <summary>The rectangle the widgets under root cover in root's space (a widget is its
	/// local scale in size, centred on its position), as the layouts measure their content.</summary>
	internal static Rect Bounds(Transform root)
	{
		Rect r = new Rect();
		bool any = false;
		void Walk(Transform t, Vector3 p, Vector3 s)
		{
			if (t.GetComponents<UIWidget>().Length > 0)
			{
				float w = Mathf.Abs(s.x), h = Mathf.Abs(s.y);
				if (!any) r = new Rect(p.x - w / 2f, p.y - h / 2f, w, h);
				else
				{
					r.xMin = Mathf.Min(r.xMin, p.x - w / 2f); r.xMax = Mathf.Max(r.xMax, p.x + w / 2f);
					r.yMin = Mathf.Min(r.yMin, p.y - h / 2f); r.yMax = Mathf.Max(r.yMax, p.y + h / 2f);
				}
				any = true;
			}
			foreach (Transform c in t)
				if (c.gameObject.activeSelf) Walk(c, p + Vector3.Scale(s, c.localPosition), Vector3.Scale(s, c.localScale));
		}
		Walk(root, Vector3.zero, Vector3.one);
		return r;
	}
}

public class UILabel : UIWidget
{
	string mText = "";
	/// <summary>Never null: a null text is kept as "", as NGUI does.</summary>
	public string text { get { return mText; } set { mText = value ?? ""; } }
	public UIFont font;
	public int lineWidth;
	public int maxLineCount;
}

public class UISprite : UIWidget
{
	public UIAtlas atlas = Resources.Load<UIAtlas>("atlas");
	public string spriteName = "";
	UIAtlas.Sprite mSprite;

	/// <summary>The atlas entry shown; setting it also sets spriteName.</summary>
	public UIAtlas.Sprite sprite
	{
		get { if ((mSprite == null || mSprite.name != spriteName) && atlas != null) mSprite = atlas.GetSprite(spriteName); return mSprite; }
		set { mSprite = value; spriteName = value == null ? "" : value.name; }
	}

	/// <summary>Sizes the sprite to its pixels in the atlas (a blank sprite has none to measure).</summary>
	public override void MakePixelPerfect()
	{
		UIAtlas.Sprite s = sprite;
		if (s != null && s.outer.width > 0f && s.outer.height > 0f)
			transform.localScale = new Vector3(Mathf.RoundToInt(s.outer.width), Mathf.RoundToInt(s.outer.height), 1f);
	}
}

public class UIFilledSprite : UISprite
{
	public float fillAmount = 1f;
}

public class UITexture : UIWidget
{
	public Material material;
	/// <summary>The project's NGUI: whether the widget's material is its own (kept as given).</summary>
	public bool hasDynamicMaterial;

	public Shader shader
	{
		get { return material == null ? null : material.shader; }
		set { if (material == null) material = new Material(value); else material.shader = value; }
	}

	public Texture mainTexture
	{
		get { return material == null ? null : material.mainTexture; }
		set { if (material == null) material = new Material(Shader.Find("Unlit/Transparent Colored")); material.mainTexture = value; }
	}
}

/// <summary>An atlas prefab (src takes it from a loaded GameObject with GetComponent).</summary>
public class UIAtlas : MonoBehaviour
{
	/// <summary>One entry of the sheet: its rectangles in pixels.</summary>
	public class Sprite
	{
		public string name = "";
		public Rect outer;
		public Rect inner;
	}

	/// <summary>The art is missing: every name gives a blank sprite of that name.</summary>
	public Sprite GetSprite(string name) { return new Sprite { name = name }; }
}

public class UIFont : ScriptableObject { }
