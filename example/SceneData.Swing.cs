/*
 * The start's scene data for calibrating, swinging and the dashboard result, and for the master
 * choice: where the written scenes put the panels, labels and switches the scripts show and read.
 */
using UnityEngine;

public static partial class Player
{
	static void Scene_Calibration()
	{
		CalibrateManageScript cal = Root<CalibrateManageScript>();
		// The sensor's dialogs sit in the dialog root, with the hint label; the title starts at calibrate.
		DialogManager dialog = Root<DialogManager>();
		dialog.transform.parent = cal.DialogRootObject.transform;
		cal.DialogManagerObject = dialog.gameObject;
		SensorDialogButtons(dialog, cal.tryAgainButton, cal.goBackMainButtonInBT);
		cal.titleObject.GetComponent<UISprite>().spriteName = "calibrate";
		cal.chooseMasterLabel.transform.parent = cal.chooseMasterObject.transform;
		SwingRadio(cal.MenuObject.transform, "On_Mute", cal.gameObject, "Mute", "OnMuteClick", "On", "OnOpenVoiceClick");
	}

	static void Scene_Swing_Now()
	{
		SwingNowManageObjectScript now = Root<SwingNowManageObjectScript>();
		// Each panel holds its labels: the hint, the upload progress, the disconnect and the failed swing.
		SwingUnder(now.wholeHintLabel, now.label_hintLabel);
		SwingUnder(now.disconnectContent, now.label_BTHintLabel1, now.label_BTHintLabel2, now.backMainMenuButtonInDisconnect);
		SwingUnder(now.swingErrorContent, now.label_swingErrorHintLabel);
		new GameObject("BlockLoadingProcess").AddComponent<UISlider>().transform.parent = now.loadingContent.transform;
		new GameObject("ProcessHintLabel").AddComponent<UILabel>().transform.parent = now.loadingContent.transform;
		now.titleObj.name = "TitleSprite";
		now.titleObj.GetComponent<UISprite>().spriteName = "swingnow";
		SwingRadio(now.MenuObject.transform, "On_Mute", now.gameObject, "Mute", "OnMuteClick", "On", "OnOpenVoiceClick");
	}

	static void Scene_DashBoard()
	{
		DashboardManageScript d = Root<DashboardManageScript>();
		// The eight pages, small (0.49) on the center panel; each holds the parts it shows.
		string[] pages = { "Page_1_Club Head Speed", "Page_2_Swing Tempo", "Page_3_Face_Deg", "Page_4_Swing Plane",
			"Page_5_Carry&Distance", "Page_6_Launch", "Page_7_BallSpin", "Page_8_ShaftDeg" };
		GameObject[] page = { d.speedPage, d.tempoPage, d.degPage, d.planePage, d.carryPage, d.launchPage, d.spinPage, d.shaftPage };
		for (int i = 0; i < page.Length; i++)
		{
			page[i].name = pages[i];
			page[i].transform.parent = d.wholeCenterPanels.transform;
			page[i].transform.localScale = new Vector3(0.49f, 0.49f, 1);
		}
		SwingUnder(d.planePage, d.directionButtons);
		SwingUnder(d.carryPage, d.carryLabelObjects, d.deviationLabelObjects, d.measureObjs, d.carryUnitObj, d.deviationUnitObj);
		SwingUnder(d.launchPage, d.horizontalAngleSign);
		SwingUnder(d.shaftPage, d.shaftLeanObjects, d.shaftLieObjects);
		// The carry scale's nine marks, the swing plane's two line sets and its four view positions.
		for (int i = 0; i < 9; i++) new GameObject("Measure" + i).AddComponent<TextMesh>().transform.parent = d.measureObjs.transform;
		foreach (string n in new[] { "Plane", "Lines" }) new GameObject(n).transform.parent = d.planeLines.transform;
		foreach (string n in new[] { "Plane", "Left", "Front", "Right" }) new GameObject(n).transform.parent = d.linePositions.transform;
		d.directionButtons.name = "DirectionButtons";
		SwingRadio(d.directionButtons.transform, "", d.gameObject, "Front", "OnSwingPlaneClick", "Left", "OnSwingPlaneClick",
			"Plane", "OnSwingPlaneClick", "Right", "OnSwingPlaneClick");
		d.statisticsButton.SetActive(false); // shown with an enlarged page
		// The menu's switches: voice, swing-again and the default result view.
		SwingRadio(d.menuObject.transform, "On_Mute", d.gameObject, "Mute", "OnMuteClick", "On", "OnOpenVoiceClick");
		SwingRadio(d.menuObject.transform, "Auto_Manual", d.gameObject, "Manual", "OnManualSwingClick", "Auto", "OnAutoSwingClick");
		SwingRadio(d.menuObject.transform, "3DMode_Dashboard", d.gameObject, "Dashboard", "OnRadioDashboardClick", "3DMode", "OnRadio3DModeClick");
		SetAsBest(d.setAsBestBtn, "botton_saveasbest_normal", d.DeleteDialogObject, d.gameObject);
	}

	/// <summary>Save as best (its sprite the given one), and the dialog that asks before a best swing of the club is replaced.</summary>
	static void SetAsBest(UIImageButton button, string sprite, GameObject dialog, GameObject handlers)
	{
		button.normalSprite = button.hoverSprite = button.pressedSprite = sprite;
		button.gameObject.AddComponent<UISprite>().spriteName = sprite;
		DeleteDialogManagement ask = dialog.AddComponent<DeleteDialogManagement>();
		ask.OP_evenReceiveObejct = handlers;
		ask.OP_evenReceiveFuncName = "OnReplaceBestSwing";
		ask.YesButton.AddComponent<KenUIButtonMessage>();
		SwingUnder(ask.DeleteObject, ask.label_content.gameObject, ask.YesButton);
		dialog.SetActive(false);
	}

	static void Scene_DashBoard_Putting() { Scene_DashBoard(); }

	static void Scene_NewChooseMaster()
	{
		// The scene's UI camera, at the ring's centre, looks ahead (+z) at the target object: the master
		// the ray hits first is the current one; each master's face is a box collider.
		new GameObject("Camera").AddComponent<UICamera>().gameObject.AddComponent<Camera>();
		NewChooseMasterScript m = Root<NewChooseMasterScript>();
		m.ATargetObject.transform.localPosition = new Vector3(0f, 0f, 1f);
		m.TempMasterModel.transform.Find("item").gameObject.AddComponent<BoxCollider>().size = new Vector3(300f, 400f, 1f);
		// The masters hang on the grid that turns; the two lists' switches, the pro masters' on.
		m.CycleGridObject = m.HangMasterObject.transform.Find("UIGrid").gameObject;
		m.masterButton.AddComponent<UISprite>().spriteName = "master_on";
		m.userBestButton.AddComponent<UISprite>().spriteName = "bestswings_off";
	}

	static void SwingUnder(GameObject parent, params object[] parts)
	{
		foreach (object p in parts) (p is Component c ? c.transform : ((GameObject)p).transform).parent = parent.transform;
	}

	/// <summary>A radio switch: a RadioControlScript (under parent, named name; or parent itself for
	/// "") whose options are checkboxes in the given order; with handlers, each option is followed by
	/// the handler that a tap on it sends there.</summary>
	static void SwingRadio(Transform parent, string name, GameObject handlers, params string[] options)
	{
		Transform group = name == "" ? parent : new GameObject(name).transform;
		if (name != "") group.parent = parent;
		group.gameObject.AddComponent<RadioControlScript>();
		for (int i = 0; i < options.Length; i += handlers == null ? 1 : 2)
		{
			GameObject option = new GameObject(options[i]);
			option.AddComponent<UICheckbox>().transform.parent = group;
			if (handlers != null) Sends(option, handlers, options[i + 1]);
		}
	}

	/// <summary>The sensor dialogs' buttons: try again in both, back to Main in the Bluetooth one.</summary>
	static void SensorDialogButtons(DialogManager dialog, GameObject tryAgain, GameObject backToMain)
	{
		tryAgain.transform.parent = dialog.transform;
		backToMain.name = "GoBackMainButton";
		backToMain.transform.parent = dialog.Object_BTShow.transform;
		Sends(tryAgain, dialog.gameObject, "OnClickTryAgain");
		Sends(backToMain, dialog.gameObject, "GoBackToMain");
	}

	/// <summary>A button's message: a tap sends function to target.</summary>
	static void Sends(GameObject button, GameObject target, string function)
	{
		UIButtonMessage message = button.AddComponent<UIButtonMessage>();
		message.target = target;
		message.functionName = function;
	}
}
