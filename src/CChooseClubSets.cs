/*
 * Holds one club set's key, name, focus flag and delete icon; the constructor sets the key and
 * name.
 */
using UnityEngine;


public class CChooseClubSets : MonoBehaviour
{
   public int m_nClubSetsKey;
   public string m_strClubSetName;
   public bool m_bIsFouce;

   public Texture2D DeleteIcon;
   
   public CChooseClubSets(int vSetKey,string vSetName)
   {
      m_nClubSetsKey = vSetKey;
      m_strClubSetName = vSetName;
   }
}
