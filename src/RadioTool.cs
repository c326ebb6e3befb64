/*
 * Swaps sprites on a pair of NGUI image buttons so they behave like a two-way radio choice.
 * setRadioEffect locks one option in its pressed look and the other in its normal look, and
 * LoadBackUp restores both from each button's backup sprites. Both options need a UIImageButton
 * and a child named "Background" with a UISprite.
 */
using UnityEngine;

public class RadioTool {
	public static void setRadioEffect (GameObject localRadioOption, GameObject otherRadioOption) {
		string spriteName = string.Empty;
		UIImageButton localButton = localRadioOption.GetComponent<UIImageButton> ();
		// Read before the overwrites below; the pressed sprite also becomes normal and hover, so
		// the chosen option looks pressed however the pointer moves.
		spriteName = localButton.pressedSprite;
		NGUIDebug.Log ("button1 normal:" + spriteName);
		localButton.normalSprite = spriteName;
		localButton.hoverSprite = spriteName;
		localRadioOption.transform.FindChild ("Background").gameObject.GetComponent<UISprite> ().spriteName = spriteName;
		UIImageButton otherButton = otherRadioOption.GetComponent<UIImageButton> ();
		// The other option keeps its normal sprite for every state, so hovering or pressing it
		// shows no change.
		spriteName = otherButton.normalSprite;
		NGUIDebug.Log ("button2 normal:" + spriteName);
		otherButton.hoverSprite = spriteName;
		otherButton.pressedSprite = spriteName;
		otherRadioOption.transform.FindChild ("Background").gameObject.GetComponent<UISprite> ().spriteName = spriteName;
	}

	public static void LoadBackUp (GameObject localRadioOption, GameObject otherRadioOption) {

		UIImageButton localButton = localRadioOption.GetComponent<UIImageButton> ();

		// Backup slots 0, 1 and 2 go to normal, hover and pressed, and the Background sprite is
		// reset to slot 0.
		localButton.normalSprite = localButton.getBackupSprite (0);
		localButton.hoverSprite = localButton.getBackupSprite (1);
		localButton.pressedSprite = localButton.getBackupSprite (2);
		localRadioOption.transform.FindChild ("Background").gameObject.GetComponent<UISprite> ().spriteName = localButton.getBackupSprite(0);

		UIImageButton otherButton = otherRadioOption.GetComponent<UIImageButton> ();
		otherButton.normalSprite = otherButton.getBackupSprite (0);
		otherButton.hoverSprite = otherButton.getBackupSprite (1);
		otherButton.pressedSprite = otherButton.getBackupSprite (2);
		otherRadioOption.transform.FindChild ("Background").gameObject.GetComponent<UISprite> ().spriteName = otherButton.getBackupSprite(0);
	}
}
