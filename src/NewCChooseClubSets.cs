/*
 * Holds one club set's key and name, a focus flag and a delete icon; the key stays -1 until set.
 */
using UnityEngine;

//整表信息
public class NewCChooseClubSets : MonoBehaviour
{
    public int m_nClubSetsKey = -1;
    public string m_strClubSetName = null;
    public bool m_bIsFouce = false;
    public Texture2D DeleteIcon;
   
    public NewCChooseClubSets(int vSetKey, string vSetName)
    {
        m_nClubSetsKey = vSetKey;
        m_strClubSetName = vSetName;
    }
}
