/*
 * Holds a button object and, through its private SendDataToS, makes the KenSendData component on
 * that object send data; Start and Update do nothing.
 */
using UnityEngine;
/// <summary>
/// 发送数据的方法
/// </summary>
public class tmpSendDataManager : MonoBehaviour
{
	public GameObject SendDataButtonObject=null;
    // Use this for initialization
    private void Start() {
    }
	// Update is called once per frame
	void Update () {
	    
	}
	private void SendDataToS()
	{
		KenSendData sendData=(KenSendData)SendDataButtonObject.GetComponent(typeof(KenSendData));
		sendData.ClickButtonToSendData();
	}
}
