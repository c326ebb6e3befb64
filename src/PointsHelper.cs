/*
 * Static helpers that turn pipe-and-comma point strings such as "5,2,3|6,3,6" into Vector3 lists
 * and then reshape those lists. The string parsers split the input on '|' into points and each
 * point on ',' into coordinates. Each list helper builds and returns a new list and leaves its
 * input list unchanged, so calls can be chained, for example parse, then scale, then swap axes. A
 * few helpers reduce a list to one vector or filter it. No state is kept between calls.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class PointsHelper  {

	/// <summary>
	/// Exact float comparison: -0 counts as zero, but any tiny nonzero component such as 1e-7 makes
	/// the vector non-empty.
	/// </summary>
	public static bool  checkVector3IsEmpty (Vector3 vector) {
			bool isEmpty = false;
			if (vector.x == 0.0F && vector.y == 0.0F && vector.z == 0.0F) {
					isEmpty = true;
			} else {
					isEmpty = false;
			}
			return  isEmpty;
	}

	/// <summary>
	/// Compares components exactly, unlike Unity's Vector3 ==, which allows a small tolerance; a
	/// NaN component makes the result false.
	/// </summary>
	public static bool checkVector3IsSame(Vector3 vector0, Vector3 vector1) {
			bool isSame = false;
			if (vector0.x == vector1.x && vector0.y == vector1.y && vector0.z == vector1.z) {
					isSame = true;
			} else {
					isSame = false;
			}
			return isSame;
	}
		
		 // get vector3 from string 5,2,3|6,3,6...
	public static List<Vector3> getPointsWithString (string pointsStr) {
			float x = 0.0f;
			float y = 0.0f;
			float z = 0.0f;	
			int count = 0;
			List<Vector3> listPoints = new List<Vector3> ();
			// There is no empty check here: an empty string splits into one empty entry,
			// float.Parse("") throws FormatException, and an empty list comes back.
			string[] pp = pointsStr.Split ('|');
			// A bad or short entry ends the loop: points parsed before it are kept, it and later
			// entries are dropped, and the error is only logged. E.g. "1,2,3|4,5|7,8,9" returns
			// just (1,2,3), because reading the third field of "4,5" throws
			// IndexOutOfRangeException.
			try {
				foreach (string a in pp) {
					string[] point = a.Split (',');
					count = 0;
					// Reads exactly the first three fields and ignores any further ones;
					// float.Parse follows the current culture's number format.
					while (count < 3) {
						if (count == 0) {
							x = float.Parse (point [count]);
						} else if (count == 1) {
							y = float.Parse (point [count]);
						} else {
							z = float.Parse (point [count]);
						}
						count ++;
					}

					Vector3 v = new Vector3 (x, y, z);
					listPoints.Add (v);
					
				}
			} catch (Exception e) when (e is FormatException || e is IndexOutOfRangeException) {
				UnityEngine.Debug.Log ("Get format exception:" + e.Message);
			}
			return listPoints;
	}

		
	/// <summary>
	/// Same parsing as getPointsWithString, but an empty string returns null, and each point's x
	/// and y are divided by its own z, which is kept: "4,6,2" gives (2,3,2).
	/// </summary>
	public static List<Vector3> getSpecial2DPointsIn3D (string pointsStr) {
			if (string.Empty.Equals (pointsStr)) {
					 return null;
			}
			float x = 0.0f;
			float y = 0.0f;
			float z = 0.0f;	
			int count = 0;
			List<Vector3> listPoints = new List<Vector3> ();
			string[] pp = pointsStr.Split ('|');
			try {
					foreach (string a in pp) {				
							string[] point = a.Split (',');				
							count = 0;
							while (count < 3) {
									if (count == 0) {
											x = float.Parse (point [count]);
									} else if (count == 1) {
											y = float.Parse (point [count]);
									} else {
											z = float.Parse (point [count]);
									}
									count ++;
							}
							
							// Float division does not throw, so a z of 0 gives infinite or NaN x
							// and y rather than an exception.
							Vector3 v = new Vector3 (x/z, y/z, z);
							listPoints.Add (v);			
					}
			} catch (Exception e) when (e is FormatException || e is IndexOutOfRangeException) {
					UnityEngine.Debug.Log ("Get format exception:" + e.Message);
			}
			return listPoints;
	}
		
	/// <summary>
	/// Scales only the axis chosen by axisIndex (0 = x, 1 = y, 2 = z); any other index leaves the
	/// points unscaled. E.g. "1,2,3" with axisIndex 1 and scale 10 gives (1,20,3). Empty input
	/// returns null.
	/// </summary>
	public static List<Vector3> getPointsWithTargetAxisScale (string pointsStr, int axisIndex, float scale) {
			if (string.Empty.Equals (pointsStr)) {
					 return null;
			}
			float x = 0.0f;
			float y = 0.0f;
			float z = 0.0f;	
			int count = 0;
			List<Vector3> listPoints = new List<Vector3> ();
			string[] pp = pointsStr.Split ('|');
			try {
					foreach (string a in pp) {				
							string[] point = a.Split (',');							
							// Built fresh for each entry and added only after all three fields
							// parse, so a failing entry never leaves a partial point in the list.
							Vector3 tmp_v = new Vector3 (0.0f, 0.0f, 0.0f);
							count = 0;
							while (count < 3) {
									if (count == 0) {
											x = float.Parse (point [count]);
									tmp_v.x = axisIndex == 0 ? x * scale : x;
									} else if (count == 1) {
											y = float.Parse (point [count]);
									tmp_v.y = axisIndex == 1 ? y * scale : y;
									} else {
											z = float.Parse (point [count]);
									tmp_v.z = axisIndex == 2 ? z * scale : z;
									}
									count ++;
							}
							listPoints.Add (tmp_v);			
					}
			} catch (Exception e) when (e is FormatException || e is IndexOutOfRangeException) {
					UnityEngine.Debug.Log ("Get format exception:" + e.Message);
			}
			return listPoints;
	}
		
	/// <summary>
	/// Multiplies all three coordinates by scale: "1,2,3" with scale 2 gives (2,4,6). Empty input
	/// returns null, and parse errors stop at the bad entry, as in the other parsers.
	/// </summary>
	public static List<Vector3> getPointsWithScale (string pointsStr, float scale) {
		
			if (string.Empty.Equals (pointsStr)) {
					 return null;
			}
			float x = 0.0f;
			float y = 0.0f;
			float z = 0.0f;	
			int count = 0;
			List<Vector3> listPoints = new List<Vector3> ();
			string[] pp = pointsStr.Split ('|');
			try {
					foreach (string a in pp) {				
							string[] point = a.Split (',');				
							count = 0;
							while (count < 3) {
									if (count == 0) {
											x = float.Parse (point [count]);
									} else if (count == 1) {
											y = float.Parse (point [count]);
									} else {
											z = float.Parse (point [count]);
									}
									count ++;
							}
							
							Vector3 v = new Vector3(x * scale, y * scale, z * scale);
					listPoints.Add (v);

					}
			} catch (Exception e) when (e is FormatException || e is IndexOutOfRangeException) {
					UnityEngine.Debug.Log ("Get format exception:" + e.Message);
			}
			return listPoints;
	}

	/// <summary>
	/// The *InList scalers multiply only the named axes and copy the rest;
	/// getPointsWithScaleXZInList on (1,2,3) with 2 gives (2,2,6).
	/// </summary>
	public static List<Vector3> getPointsWithScaleXInList (List<Vector3> pointsList, float xScale) {
		List<Vector3> scalePointsList = new List<Vector3> ();
		foreach (Vector3 v in pointsList) {
			scalePointsList.Add (new Vector3(v.x * xScale, v.y, v.z));
		}
		return scalePointsList;
	}

	public static List<Vector3> getPointsWithScaleYInList (List<Vector3> pointsList, float yScale) {
		List<Vector3> scalePointsList = new List<Vector3> ();
		foreach (Vector3 v in pointsList) {
			scalePointsList.Add (new Vector3(v.x, v.y * yScale, v.z));
		}
		return scalePointsList;
	}

	public static List<Vector3> getPointsWithScaleXYInList (List<Vector3> pointsList, float xyScale) {
		List<Vector3> scalePointsList = new List<Vector3> ();
		foreach (Vector3 v in pointsList) {
			scalePointsList.Add (new Vector3(v.x * xyScale, v.y * xyScale, v.z));
		}
		return scalePointsList;
	}

	public static List<Vector3> getPointsWithScaleXZInList (List<Vector3> pointsList, float xzScale) {
		List<Vector3> scalePointsList = new List<Vector3> ();
		foreach (Vector3 v in pointsList) {
			scalePointsList.Add (new Vector3(v.x * xzScale, v.y, v.z * xzScale));
		}
		return scalePointsList;
	}

	public static List<Vector3> getPointsWithScaleInList (List<Vector3> pointsList, float scale) {
		
		List<Vector3> scalePointsList = new List<Vector3> ();
		foreach (Vector3 v in pointsList) {
			scalePointsList.Add (new Vector3(v.x * scale, v.y * scale, v.z * scale));
		}
		UnityEngine.Debug.Log ("Scale::" + scale);
		return scalePointsList;
	}
		
	/// <summary>
	/// Swaps y and z, so (1,2,3) becomes (1,3,2); applying it twice restores the original points.
	/// </summary>
	public static List<Vector3> changeYZAxis (List<Vector3> pointsList) {
		List<Vector3> changedPointsList = new List<Vector3> ();
		foreach (Vector3 v in pointsList) {
			changedPointsList.Add (new Vector3(v.x, v.z, v.y));
		}
		return changedPointsList;
	}

	/// <summary>
	/// The turn*Axis helpers negate one coordinate, mirroring the points across the plane of the
	/// other two axes: turnXAxis maps (1,2,3) to (-1,2,3).
	/// </summary>
	public static List<Vector3> turnXAxis (List<Vector3> pointsList) {
		List<Vector3> changedPointsList = new List<Vector3> ();
		foreach (Vector3 v in pointsList) {
			changedPointsList.Add (new Vector3(-v.x, v.y, v.z));
		}
		return changedPointsList;
	}

	public static List<Vector3> turnYAxis (List<Vector3> pointsList) {
		List<Vector3> changedPointsList = new List<Vector3> ();
		foreach (Vector3 v in pointsList) {
			changedPointsList.Add (new Vector3(v.x, -v.y, v.z));
		}
		return changedPointsList;
	}

	public static List<Vector3> turnZAxis (List<Vector3> pointsList) {
		List<Vector3> changedPointsList = new List<Vector3> ();
		foreach (Vector3 v in pointsList) {
			changedPointsList.Add (new Vector3(v.x, v.y, -v.z));
		}
		return changedPointsList;
	}

	/// <summary>
	/// The reset*Axis helpers overwrite one coordinate of every point with the given value,
	/// flattening the points onto that plane.
	/// </summary>
	public static List<Vector3> resetXAxis (List<Vector3> pointsList, float resetXV) {

		List<Vector3> changedPointsList = new List<Vector3> ();
		foreach (Vector3 v in pointsList) {
			changedPointsList.Add (new Vector3(resetXV, v.y, v.z));
		}
		return changedPointsList;
	}

	public static List<Vector3> resetYAxis (List<Vector3> pointsList, float resetYV) {
		
		List<Vector3> changedPointsList = new List<Vector3> ();
		foreach (Vector3 v in pointsList) {
			changedPointsList.Add (new Vector3(v.x, resetYV, v.z));
		}
		return changedPointsList;
	}

	public static List<Vector3> resetZAxis (List<Vector3> pointsList, float resetZV) {
		List<Vector3> changedPointsList = new List<Vector3> ();
		foreach (Vector3 v in pointsList) {
			changedPointsList.Add (new Vector3(v.x, v.y, resetZV));
		}
		return changedPointsList;
	}

	/// <summary>
	/// Shifts every point by fixed offsets: y down by 3 and z down by 0.6, with x unchanged.
	/// </summary>
	public static List<Vector3> compactAxisFromWorldVector (List<Vector3> pointsList) {
		List<Vector3> changedPointsList = new List<Vector3> ();
		foreach (Vector3 v in pointsList) {
			changedPointsList.Add (new Vector3(v.x, v.y - 3.0f, v.z - 0.6f));
		}
		return changedPointsList;
	}

	/// <summary>
	/// Picks the point with the largest |x| and returns it with x made positive: [(-5,1,2),(3,0,0)]
	/// gives (5,1,2). The search starts at 0 and uses a strict &gt;, so ties keep the earliest
	/// point, and an empty list or one whose x values are all 0 gives (0,0,0).
	/// </summary>
	public static Vector3 getHighXABSValueVector (List<Vector3> pointsList) {
		float absX = 0.0f;
		Vector3 returnVector = new Vector3 ();
		foreach (Vector3 p in pointsList) {
			if (Mathf.Abs (p.x) > absX) {
				returnVector = p;
				returnVector.x = Mathf.Abs (p.x);
				absX = Mathf.Abs (p.x);
			}
		}
		return returnVector;
	}

	/// <summary>
	/// Starts below every finite x, so the first point with a finite x is taken at once. Ties keep
	/// the earliest point, an empty list returns (0,0,0), and a NaN x never wins.
	/// </summary>
	public static Vector3 getHighXValueVector (List<Vector3> pointsList) {
		float absX = float.NegativeInfinity;
		Vector3 returnVector = new Vector3 ();
		foreach (Vector3 p in pointsList) {
			if (p.x > absX) {
				returnVector = p;
				absX = p.x;
			}
		}
		return returnVector;
	}

	/// <summary>
	/// Same search as getHighXValueVector, but on y.
	/// </summary>
	public static Vector3 getHighYValueVector (List<Vector3> pointsList) {
		float absY = float.NegativeInfinity;
		Vector3 returnVector = new Vector3 ();
		foreach (Vector3 p in pointsList) {
			if (p.y > absY) {
				returnVector = p;
				absY = p.y;
			}
		}
		return returnVector;
	}

	/// <summary>
	/// Keeps the points whose |y| is strictly below threshold, in their original order; a threshold
	/// of 0 or less keeps none.
	/// </summary>
	public static List<Vector3> cutPointsWithY (List<Vector3> pointsList, float threshold) {
		List<Vector3> cutV = new List<Vector3> ();
		foreach (Vector3 v in pointsList) {
			if (Mathf.Abs (v.y) < threshold) {
				cutV.Add (new Vector3 (v.x, v.y, v.z));
			}
		}
		return cutV;
	}

	/// <summary>
	/// Treats each vector's x and y as screen pixels and z as the distance in front of the main
	/// camera.
	/// </summary>
	public static List<Vector3> convertToWorldVector (List<Vector3> pointsList) {
		List<Vector3> scalePointsList = new List<Vector3> ();
		foreach (Vector3 v in pointsList) {
			scalePointsList.Add (Camera.mainCamera.ScreenToWorldPoint(v));
		}
		return scalePointsList;
	}
		
		
		
	/// <summary>
	/// Unlike the parsers above, null also returns null, entries with fewer than three fields are
	/// skipped rather than ending the parse, and a bad number throws to the caller. Each point has
	/// z negated before the whole vector is scaled: "1,2,3" with scale 2 gives (2,4,-6).
	/// </summary>
	public static List<Vector3> ParseVertexs(string points, float scale = 1.0f)
	{
		if (points == null || string.Empty.Equals (points)) {
			return null;
		}

		List<Vector3> listVertexs = new List<Vector3>();
			
		string[] aPoint = points.Split('|');

		foreach (string strSingleV in aPoint)
		{
			string[] sSinV = strSingleV.Split(',');
				
			if (sSinV.Length < 3)
				continue;
				
			Vector3 vSinV = new Vector3(float.Parse( sSinV[0]),
			                            float.Parse( sSinV[1]),
			                            float.Parse( sSinV[2]));
				
			 vSinV.z = -vSinV.z;
				
			vSinV *= scale;
				
			listVertexs.Add (vSinV);
		}
		return listVertexs;
	}

	/// <summary>
	/// Planar distance from the two deltas: (0,0) to (3,4) gives sqrt(9+16) = 5.
	/// </summary>
	public static float calculateTwoPointsDistance(float point1x, float point1y, float point2x, float point2y) {
		float xLength = point2x - point1x;
		float yLength = point2y - point1y;
		float resultLength = Mathf.Sqrt (Mathf.Pow (xLength, 2f) + Mathf.Pow (yLength, 2f));
		return resultLength;
	}

	/// <summary>
	/// Multiplies every coordinate by 0.9144, so (10,0,2) becomes (9.144,0,1.8288).
	/// </summary>
	public static List<Vector3> changeToMetricUnit (List<Vector3> pointsList) {
		List<Vector3> changedPointsList = new List<Vector3> ();
		foreach (Vector3 v in pointsList) {
			changedPointsList.Add (new Vector3(v.x*0.9144f, v.y*0.9144f, v.z*0.9144f));
		}
		return changedPointsList;
	}
	
	
}
