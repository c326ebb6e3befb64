using UnityEngine;

/// <summary>
/// Attach this script as a parent to the game object to be shown on the button.
/// </summary>

[ExecuteInEditMode]
[AddComponentMenu("NGUI/UI/Image Button")]
public class KenImageButtonScript : MonoBehaviour
{
	/// <summary>
	/// if target is set, else it is auto by component search
	/// </summary>
    public UISprite target;
	/// <summary>
	/// set image file path while button is normal status
	/// </summary>
    public string normalSprite;
	/// <summary>
	/// set image file path while button is hover status
	/// </summary>
    public string hoverSprite;
	/// <summary>
	/// set image file path while button is pressed status
	/// </summary>
    public string pressedSprite;

    // Use this for initialization
    void Start()
    {
        if (target == null)
        {
            target = GetComponentInChildren<UISprite>();
        }
    }

    void OnHover(bool isOver)
    {
        if (target != null)
        {
            target.spriteName = isOver ? hoverSprite : normalSprite;
            target.MakePixelPerfect();
        }
    }

    void OnPress(bool pressed)
    {
        if (target != null)
        {
            target.spriteName = pressed ? pressedSprite : normalSprite;
            target.MakePixelPerfect();
        }
    }
}
