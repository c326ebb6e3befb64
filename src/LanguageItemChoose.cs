using UnityEngine;
using Vectrosity;
 

/// <summary>
/// Item button event for languege WinScreen.
/// </summary>
public class LanguageItemChoose : MonoBehaviour
{
	/// <summary>
	/// Ischoose.
	/// </summary>
	public bool isChoose;
	/// <summary>
	/// Xml file name.
	/// </summary>
	public string xmlFileName = string.Empty;
	/// <summary>
	/// Item string name.
	/// </summary>
	public string strLanName = string.Empty;
}
