/*
 * The app's variant of NGUI's UIButtonMessage: on click it sends functionName to target (its own
 * object when none is set) with ParameterObject as the argument, so one handler can tell which
 * list item or dialog button was pressed.
 */
using UnityEngine;

public class KenUIButtonMessage : MonoBehaviour {

	public GameObject target;
	public string functionName;
	public GameObject ParameterObject;

	void OnClick () {
		if (!enabled || string.IsNullOrEmpty(functionName)) return;
		GameObject receiver = (target != null) ? target : gameObject;
		receiver.SendMessage(functionName, ParameterObject, SendMessageOptions.DontRequireReceiver);
	}
}
