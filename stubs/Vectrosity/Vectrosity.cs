/*
 * Stand-in for the Vectrosity line library (its early form, whose types are global; src's LineType
 * and Joins are its enums): VectorLine keeps a line's name, points, colours, width and type; Vector
 * colours, auto-draws and destroys lines; VectorManager keeps the lines whose drawing follows an
 * object's visibility, by index. Nothing is drawn.
 */
using UnityEngine;
using System.Collections.Generic;

namespace Vectrosity { }

public class VectorLine
{
	public string name;
	public Vector3[] points3;
	public Color[] colors;
	public float lineWidth;
	public LineType lineType;
	public bool active = true;

	public VectorLine(string name, Vector3[] points, Color[] colors, float width, LineType lineType)
	{
		this.name = name;
		points3 = points;
		this.colors = colors;
		lineWidth = width;
		this.lineType = lineType;
	}

	/// <summary>Segments: each pair of neighbours for a continuous line, each pair of points for a discrete one.</summary>
	internal int segments { get { return lineType == LineType.Continuous ? Mathf.Max(points3.Length - 1, 0) : points3.Length / 2; } }
}

public static class Vector
{
	/// <summary>The lines redrawn every frame (as the camera moves).</summary>
	static readonly List<VectorLine> autoLines = new List<VectorLine>();

	public static void SetColor(VectorLine line, Color color)
	{
		line.colors = new Color[line.segments];
		for (int i = 0; i < line.colors.Length; i++) line.colors[i] = color;
	}

	public static void DrawLine3DAuto(VectorLine line) { if (!autoLines.Contains(line)) autoLines.Add(line); }

	public static void DestroyLine(ref VectorLine line)
	{
		if (line == null) return;
		autoLines.Remove(line);
		line.active = false;
		line = null;
	}
}

public static class VectorManager
{
	static readonly List<Transform> objects = new List<Transform>();
	static readonly List<VectorLine> lines = new List<VectorLine>();
	static readonly List<RefInt> numbers = new List<RefInt>();

	/// <summary>Gives the object a mesh over the line's points, whose visibility stands for the line's.</summary>
	public static void SetupBoundsMesh(GameObject go, VectorLine line) { go.GetComponent<MeshFilter>().mesh = new Mesh { vertices = line.points3 }; }

	/// <summary>Registers the line with the object; objectNumber is its index, kept right as others are removed.</summary>
	public static void VisibilitySetup(Transform thisTransform, VectorLine line, out RefInt objectNumber)
	{
		objectNumber = new RefInt(lines.Count);
		objects.Add(thisTransform);
		lines.Add(line);
		numbers.Add(objectNumber);
	}

	/// <summary>Draws line i where its object stands: it is shown while active.</summary>
	public static void DrawArrayLine2(int i) { lines[i].active = objects[i] != null && objects[i].gameObject.activeInHierarchy && lines[i].active; }

	public static void VisibilityRemove(int i)
	{
		if (i < 0 || i >= lines.Count) return;
		objects.RemoveAt(i);
		lines.RemoveAt(i);
		numbers.RemoveAt(i);
		for (int j = i; j < numbers.Count; j++) numbers[j].i = j;
	}
}
