/*
 * At start, reads two comma-separated point files from the Sample folder under the data path. It
 * joins them with '|' into one string and parses that into scaled vectors. Each frame then moves
 * movementObj's local position to the next point until the list runs out.
 */
using UnityEngine;
using System.Collections.Generic;
using System.IO;

public class TestControlAnimation : MonoBehaviour 
{
	public GameObject movementObj;

	List<Vector3> vertexs;

	public int localI;
	
	public float scale = 1;

	// Use this for initialization
	void Start () 
	{
		// The '|' between the files keeps the last point of the back file and the first point of
		// the down file as separate segments.
		vertexs = ParseVertexs(File.ReadAllText(Application.dataPath + "/Sample/SwingBackNew.txt")
		                       +"|"+ File.ReadAllText(Application.dataPath + "/Sample/SwingDownNew.txt"),
		                       scale);
	}
	
	// Update is called once per frame
	void Update () 
	{
		if(vertexs.Count > 0 && localI < vertexs.Count)
		{
			movementObj.transform.localPosition = vertexs[localI];
			// Stepping by 2 plays every other point, so 100 points finish in 50 frames starting
			// from localI 0.
			localI += 2;
		}
	}
	
	//ParseVertexs
	public List<Vector3> ParseVertexs(string points, float scale = 1)
	{
		List<Vector3> data = new List<Vector3>();
		
		string[] tempVertexs = points.Split(new char[]{'|'});
		foreach(string t in tempVertexs)
		{
			string[] tt = t.Split(new char[]{','});
			// Segments with fewer than three comma-separated fields, such as an empty one, are
			// skipped, and fields after the third are ignored; float.Parse throws on a non-numeric
			// field.
			if(tt.Length < 3) continue;
			Vector3 tempV = new Vector3(float.Parse(tt[0]),float.Parse(tt[1]),float.Parse(tt[2]));
			// For example, "1,2,3" with scale 2 becomes (2,4,6).
			tempV *= scale;
			
			data.Add(tempV);
		}
		return data;
	}
}
