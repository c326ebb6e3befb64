/*
 * A Unity component with no behaviour, holding only public string fields for a club's name, keys
 * and measurements.
 */
using UnityEngine;
public class ClubItem : MonoBehaviour {

	public	string		mClubName;
	public	string		mClubLength;
	public  string		mtorqueAngle;
	public  string		mheadmass;
	public  string		mshaftLength;
	public  string 		mlieAngle;
	public  string		mloftAngle;
	public	string		mClubID;
	public	string		mClubKey;
}
