/*
 * Runs a device command named by a string. doCMD compares it with each CMD_ constant and calls the
 * matching Plugins method; an unknown string does nothing. "conn" also clears MemoryScript state
 * after connecting.
 */
using UnityEngine;

/// <summary>
/// This is a plugin wapper used to MemothreadName
/// </summary>
/// <createDate>
/// 2013-4-9
/// </createDate>
/// <version>
/// 1.0
/// </version>
public class ControllerScript
{

    #region Public Field Region

    public static string CMD_CONN = "conn";
    public static string CMD_DISCONN = "disconn";
    public static string CMD_BEARING = "bearing";
    public static string CMD_SWING = "swing";
    public static string CMD_ADDRESS = "address";
	
    #endregion

    #region Public Method Region

    /// <summary>
    /// A null cmdType throws on the first Equals call.
    /// </summary>
    public void doCMD(string cmdType)
    {
        if (cmdType.Equals(CMD_CONN))
        {
            Plugins.getConn();
				//clean the stuffs ,if any
			MemoryScript.GetInstance().clearState(false);
		
        }
        if (cmdType.Equals(CMD_DISCONN))
        {
            Plugins.getDisConn();
        }
        if (cmdType.Equals(CMD_BEARING))
        {
            Plugins.bearingAction();
        }
        if (cmdType.Equals(CMD_ADDRESS))
        {
            Plugins.addressAction();
        }
        if (cmdType.Equals(CMD_SWING))
        {
            Plugins.swingAction();
        }
    }
    #endregion

}
