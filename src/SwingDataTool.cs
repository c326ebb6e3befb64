/*
 * Scores a local swing against a master swing on six metrics, each out of 100, using the records
 * in MemoryScript. The constructor copies six values from each record into two parallel lists in a
 * fixed order (backMs, downMs, face angle, path angle, impMph, ballSpeed) and then calls
 * calculateScore at once, so the scores reflect the records as they were at construction.
 * calculateScore, getScoreWithIndex and the score fields all share that index order, and
 * getTotalScore averages the six.
 */
using System.Collections.Generic;
using UnityEngine;

public class SwingDataTool  {

	private int _backMsScore;
	private int _downMsScore;
	private int _impFaceAngleScore;
	private int _impPathAngleScore;
	private int _impMphScore;
	private int _ballSpeedScore;

	private List<double> userInfos = new List<double>();
	private List<double> masterInfos = new List<double>();

	public SwingDataTool () {
		userInfos.Add (MemoryScript.locSwingRecord.backMs);
		userInfos.Add (MemoryScript.locSwingRecord.downMs);
		userInfos.Add ((float)MemoryScript.locSwingRecord.impFaceAngle);
		userInfos.Add ((float)MemoryScript.locSwingRecord.impPathAngle);
		// Speeds are stored as magnitudes, so a negative reading scores the same as a positive
		// one.
		userInfos.Add (Mathf.Abs((float)MemoryScript.locSwingRecord.impMph));
		userInfos.Add (Mathf.Abs((float)MemoryScript.locSwingRecord.ballSpeed));

		masterInfos.Add (MemoryScript.masterSwingRecord.backMs);
		masterInfos.Add (MemoryScript.masterSwingRecord.downMs);
		masterInfos.Add ((float)MemoryScript.masterSwingRecord.impFaceAngle);
		masterInfos.Add ((float)MemoryScript.masterSwingRecord.impPathAngle);
		masterInfos.Add (Mathf.Abs((float)MemoryScript.masterSwingRecord.impMph));
		masterInfos.Add (Mathf.Abs((float)MemoryScript.masterSwingRecord.ballSpeed));

		calculateScore ();

	}


	public int backMsScore {
		get {
			return _backMsScore;
		}
		set {
			_backMsScore = value;
		}
	}


	public int downMsScore {
		get {
			return _downMsScore;
		}
		set {
			_downMsScore = value;
		}
	}


	public int impFaceAngleScore {
		get {
			return _impFaceAngleScore;
		}
		set {
			_impFaceAngleScore = value;
		}
	}


	public int impPathAngleScore {
		get {
			return _impPathAngleScore;
		}
		set {
			_impPathAngleScore = value;
		}
	}

	public int impMphScore {
		get {
			return _impMphScore;
		}
		set {
			_impMphScore = value;
		}
	}

	public int ballSpeedScore {
		get {
			return _ballSpeedScore;
		}
		set {
			_ballSpeedScore = value;
		}
	}


	public void calculateScore () {

		for (int i = 0; i < 6; i ++) {

			// Smaller value over larger, times 100, truncated: user 800 and master 1000 give 80,
			// equal values give 100, and a zero on one side against a nonzero other gives 0.
			// Indexes 2 and 3 ignore this ratio and use the angle-difference scores instead.
			int calResult = (int)(100 * ((userInfos[i] < masterInfos[i] ? userInfos[i] / masterInfos[i] : masterInfos[i] / userInfos[i])));
			switch (i) {
			case 0:_backMsScore = calResult; break;
			case 1:_downMsScore = calResult; break;
			case 2:_impFaceAngleScore = getFaceAngleScore((float)masterInfos[i], (float)userInfos[i]); break;
			case 3:_impPathAngleScore = getPathAngleScore((float)masterInfos[i], (float)userInfos[i]); break;
			case 4:_impMphScore = calResult; break;
			case 5:_ballSpeedScore = calResult; break;
			}
		}
	}

	/// <summary>
	/// Index order matches the constructor's lists; any other index returns 0.
	/// </summary>
	public int getScoreWithIndex (int i) {
		switch (i) {
		case 0:return _backMsScore;
		case 1:return _downMsScore;
		case 2:return _impFaceAngleScore;
		case 3:return _impPathAngleScore;
		case 4:return _impMphScore;
		case 5:return _ballSpeedScore;
		default:return 0;
		}
	}

	public int getTotalScore () {
		int totalScore = _backMsScore + _downMsScore + _impFaceAngleScore + _impPathAngleScore + _impMphScore + _ballSpeedScore;
		// Integer division truncates, so a sum of 457 gives 76.
		return totalScore / 6;
	}

	/// <summary>
	/// Values arrive in radians and are compared in degrees. Each degree of difference costs 10
	/// points, reaching 0 at 10 degrees or more, so a 2.5-degree gap gives 75.
	/// </summary>
	public int getPathAngleScore(float masterValue, float userValue) {
		UnityEngine.Debug.Log ("get master path angle:" + masterValue + ",user path angle:" + userValue);
		int score = 0;
		float diff = Mathf.Abs (radToDeg (userValue) - radToDeg (masterValue));
		if (diff < 10.0f) {
			score = (int)((10f - diff) * 10f);
		} else {
			score = 0;
		}
		return score;
	}
	
	/// <summary>
	/// Stricter than the path score: each degree costs 20 points and 5 degrees or more scores 0, so
	/// a 1.2-degree gap gives 76.
	/// </summary>
	public int getFaceAngleScore (float masterValue, float userValue) {
		UnityEngine.Debug.Log ("get master face angle:" + masterValue + ",user face angle:" + userValue);
		int score = 0;
		float diff = Mathf.Abs (radToDeg (userValue) - radToDeg (masterValue));
		if (diff < 5.0f) {
			score = (int)((5f - diff) * 20f);
		} else {
			score = 0;
		}
		
		return score;
	}

	public static float radToDeg (float radValue) {
		return radValue * 180.0f / Mathf.PI;
	}

	public static float degToRad (float degValue) {
		return degValue * Mathf.PI / 180.0f;
	}

	/// <summary>
	/// Multiplies by 1.609344 km per mile; kmhToMph divides by the same factor, so the two methods
	/// invert each other.
	/// </summary>
	public static float mphToKmh (float mphValue) {
		return 1.609344f * mphValue;
	}

	public static float kmhToMph (float kmhValue) {
		return kmhValue / 1.609344f;
	}

	/// <summary>
	/// Multiplies by 0.44704, the number of metres per second in one mph.
	/// </summary>
	public static float mphToMs (float mphValue) {
		return 0.44704f * mphValue;
	}
}
