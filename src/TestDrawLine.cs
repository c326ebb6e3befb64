/*
 * Builds two 3D vector lines, one red and one green, from point lists parsed out of strings, and
 * hands both to the Vector library to draw automatically. All of this happens once in Start, and
 * Update does nothing.
 */
using UnityEngine;
using System.Collections;

public class TestDrawLine : MonoBehaviour
{
	public VectorLine orbitLine;
	public VectorLine orbitLine2;
	ArrayList points;
	ArrayList points2;
	int tX = 890;
	int tY = 126;
	int tZ = 108;
	string vectorToEdit = "use ',' seperate X Y Z";
	
	void Start ()
	{
		string pointsStr = "";
		string pointsStr2 = "";
		
		points = getPointsWithString(pointsStr);
		points2 = getPointsWithString(pointsStr2);
		
		Vector3[] vectorsP = (Vector3[])(points.ToArray(typeof(Vector3)));
		Vector3[] vectorsP2 = (Vector3[])(points2.ToArray(typeof(Vector3)));
		
		orbitLine = new VectorLine("OrbitLine", vectorsP, null, 1.0f, LineType.Continuous);
		orbitLine2 = new VectorLine("OrbitLine2", vectorsP2, null, 1.0f, LineType.Continuous);
		
		Vector.SetColor(orbitLine, Color.red);
		Vector.SetColor(orbitLine2, Color.green);
		
		Vector.DrawLine3DAuto(orbitLine);
		Vector.DrawLine3DAuto(orbitLine2);
	}

	static int i=10;
	void Update ()
	{
	
	}
	
	private ArrayList getPointsWithString(string pointsStr)
	{
		float x=0, y=0, z=0;
		int index=0;
		
		ArrayList tempArray = new ArrayList();
		// Points are separated by '|' and each point's X, Y and Z by ','; only the first three
		// fields of a point are read.
		string[] strs1 = pointsStr.Split('|');
		
		foreach (string s1 in strs1)
		{
			string[] strs2 = s1.Split(',');
			
			for (index=0; index < 3; index++)
			{
				if (index == 0)
				{
					x = float.Parse(strs2[index])* 100;
				}
				else if (index == 1)
				{
					y = float.Parse(strs2[index])* 60;
				}
				else
				{	
					// A negative z is shifted up by 45 after scaling, so "1,0.5,-0.2" becomes
					// (100, 30, 36).
					z = float.Parse(strs2[index])* 45;
					
					if (z < 0)
					{
						z = z + 45;
					}
				}
			}
			
			tempArray.Add(new Vector3(x, y, z));
		}
		
		return tempArray;
    }

}
