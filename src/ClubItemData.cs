/*
 * Holds one club's data on its card as display strings: identifiers, name, set key and
 * measurements. LoadClubsData fills the fields and OnClubClick reads the key and loft angle.
 */
using UnityEngine;

public class ClubItemData : MonoBehaviour
{
    public string strClubID;
    public string strClubName;
    public string strClubKey;
    public string strSetKey;
    public string strClubLength;
    public string strClubScale;
    public string strScaleCHS;
    public string strKick;
    public string strTorqueAngle;
    public string strHeadmass;
    public string strShaftLength;
    public string strLieAngle;
    public string strLoftAngle;

    public string strClubSetName;

    /// <summary>
    /// Unity creates MonoBehaviour components itself, so LoadClubsData sets these fields directly
    /// on the instantiated component rather than through this constructor.
    /// </summary>
    public ClubItemData(
        string vid, 
        string vname, 
        string vclubkey, 
        string vsetkey, 
        string vlength, 
        string vscale, 
        string scaleCHS, 
        string vkick, 
        string vTor, 
        string vhead, 
        string Slength, 
        string vlie, string vloft
        )
    {
        strClubID = vid; 
        strClubName = vname; 
        strClubKey = vclubkey; 
        strSetKey = vsetkey; 
        strClubLength = vlength;
        strClubScale = vscale;
        strScaleCHS = scaleCHS;
        strKick = vkick;
        strTorqueAngle = vTor;
        strHeadmass = vhead;
        strShaftLength = Slength;
        strLieAngle = vlie;
        strLoftAngle = vloft;
    }
}
