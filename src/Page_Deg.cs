/*
 * Shows a face angle and a path angle on child text meshes. Each child line sprite is rotated by
 * its angle around this object's position, and the sign of the angle picks a red or green arrow
 * sprite. A negative path also hides a separate child sprite together with its children.
 */
using UnityEngine;

public class Page_Deg : MonoBehaviour
{
	UISprite Sprite;
	TextMesh textMesh;
	
	GameObject obj;
	GameObject obj2;
	GameObject obj3;
	
	void Start ()
	{
	}
	
	void Update ()
	{
	}

    private void FaceOpen(float face)
	{
		obj = transform.FindChild("Text1").gameObject;
		if (obj == null)
			return;
		textMesh = obj.GetComponent<TextMesh>();

		obj2 = transform.FindChild("FaceLine").gameObject;
		Sprite = obj2.GetComponent<UISprite>();

		textMesh.text = face.ToString();

		// RotateAround adds to the current rotation rather than setting it, so calling twice with
		// 10 leaves the line turned 20 degrees.
		obj2.transform.RotateAround(transform.position, Vector3.back, face);
		// Zero counts as non-negative and gets the green arrow.
		if (face < 0)
		{
			Sprite.spriteName = "arrow1_red";
		}
		else
		{
			Sprite.spriteName = "arrow1_green";
		}
	}

    private void PathOut(float path)
	{	
		obj = transform.FindChild ("Text2").gameObject;
		if (obj == null)
			return;
		textMesh = obj.GetComponent<TextMesh>();
		textMesh.text = path.ToString();

		obj2 = transform.FindChild("Sprite (deg_path out in)").gameObject;
		obj3 = transform.FindChild("PathLine").gameObject;

		// Like the face line, this rotation accumulates across calls.
		obj3.transform.RotateAround(transform.position, Vector3.back, path);

		Sprite = obj3.GetComponent<UISprite>();
		// A negative path hides the in/out sprite and everything under it; zero or a positive path
		// shows it again.
		if (path < 0)
		{
			obj2.SetActiveRecursively(false);
			Sprite.spriteName = "arrow2_red";
		}
		else
		{
			obj2.SetActiveRecursively(true);
			Sprite.spriteName = "arrow2_green";
		}
	}
}
