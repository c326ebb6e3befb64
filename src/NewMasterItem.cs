/*
 * Holds one carousel entry's master key, name, description, image string and index; the chooser
 * fills them after instantiating each item and reads them on click.
 */
using UnityEngine;

public class NewMasterItem : MonoBehaviour {

    public string strMasterImg;
    public string strMasterName;
    public string strMasterDesc;
    public string strMasterKey;
    /// <summary>
    /// Zero-based position in the loaded master list, returned by the chooser's centre raycast as
    /// the current item.
    /// </summary>
    public int nMasterNumber;



    public NewMasterItem(string mKey, string mName, string mDesc ,string mImg)
    {
        strMasterImg = mImg;
        strMasterName = mName;
        strMasterDesc = mDesc;
        strMasterKey = mKey;
    }


}
