using UnityEngine;

/// <summary>
/// This is a script element wapper,for decorator Club Data MethodId! 
/// </summary>
/// <createDate>
/// 2013-4-18
/// </createDate>
/// <version>
/// 1.0
/// </version>
public class ClubSetItem : MonoBehaviour
{

    public string ClubSetKey;
    public string ClubSetName;

}
