/*
 * The start's scene data for the club screens: what the written scenes hold beyond their root
 * scripts (the dialogs' parts and handlers, the form's inputs, the carousel's camera and grid).
 */
using UnityEngine;

public static partial class Player
{
	static void Scene_ClubManagement()
	{
		// The table's titles show with a set's clubs only.
		ClubManageScript clubs = Root<ClubManageScript>();
		clubs.listLabel.AddRange(new[] { clubs.label_titleName, clubs.label_titleLoft, clubs.label_titleLie, clubs.label_titleLength,
			clubs.label_titleTorqueHeadmass, clubs.LengthUnit.GetComponent<UILabel>() });
		ClubsDialog(clubs.DeleteDialogObject);
		clubs.NotAddClubFunction = "NotAddData";
	}

	static void Scene_ClubManagementEdit()
	{
		ClubManageEditor editor = Root<ClubManageEditor>();
		// The dialog's title is that of its add/rename part.
		editor.LabelTitle.transform.parent = ClubsDialog(editor.DeleteDialogObject).AddSetObject.transform;
		editor.AddReceiveFunction = "AddData";
		editor.DeleteReceiveFunction = "DeleteData";
		editor.ChangeNameFunction = "ChangeData";
		editor.NotAddReceiveFunction = "NoAddData";
		editor.NotDelReceiveFunction = "NoDeleteData";
	}

	static void Scene_AddClub()
	{
		AddClubOrEditManager form = Root<AddClubOrEditManager>();
		// The dialog's Yes deletes the club being edited.
		DeleteDialogManagement dialog = ClubsDialog(form.DeleteDialogObject);
		dialog.OP_evenReceiveObejct = form.gameObject;
		dialog.OP_evenReceiveFuncName = "OnDelClubClick";
		foreach (string input in new[] { "Input_name", "Input_Loft", "Input_Lie", "Input_Length", "Input_Torque", "Input_Head" })
			ClubsInputLabel(form.InputObject.transform.Find(input));
		// The lists' choices (the language file renames the flex ones in place).
		form.TypePopList.items.AddRange(new[] { "Wood", "Hybrid", "Iron", "Putter" });
		form.FlexPopList.items.AddRange(new[] { "Regular", "Ladies", "Senior", "Stiff", "Extra Stiff" });
		form.DeleteButtonObject.AddComponent<UISprite>().spriteName = "deleteclub";
	}

	static void Scene_NewChooseClub()
	{
		NewChooseClubManageObjectScript choose = Root<NewChooseClubManageObjectScript>();
		// The UI camera at the centre of the carousel looks ahead (+z) at the target object: the
		// club the ray hits first is the current one; each club's face is a box collider.
		GameObject camera = choose.cameraRoot.transform.Find("Camera").gameObject;
		camera.AddComponent<Camera>();
		camera.AddComponent<UICamera>();
		choose.ATargetObject.transform.localPosition = new Vector3(0f, 0f, 1f);
		choose.TempClubModel.transform.Find("item").gameObject.AddComponent<BoxCollider>().size = new Vector3(300f, 400f, 1f);
		// The clubs hang on the grid that turns; the set list is in the menu.
		choose.CycleGridObject = choose.HangClubObject.transform.Find("UIGrid").gameObject;
		choose.HangTempObject.transform.parent = choose.MemuObject.transform;
		// The dialog manager sits in the dialog's root, which is hidden until a dialog shows.
		GameObject dialogs = Root<DialogManager>().gameObject;
		dialogs.transform.parent = choose.DialogRootObject.transform;
		choose.dialogManager = dialogs;
		SensorDialogButtons(dialogs.GetComponent<DialogManager>(), choose.tryAgainButton, choose.goBackMainButtonInBTShow);
		choose.DialogRootObject.SetActive(false);
	}

	/// <summary>The delete/add/tip dialog, hidden: each mode's label and button sit in that mode's part.</summary>
	static DeleteDialogManagement ClubsDialog(GameObject g)
	{
		g.SetActive(false);
		DeleteDialogManagement d = g.AddComponent<DeleteDialogManagement>();
		d.AddSetObject.name = "AddSet";
		ClubsInputLabel(d.AddSetObject.transform.Find("InputSetName"));
		d.SaveButton.transform.parent = d.AddSetObject.transform;
		d.label_content.transform.parent = d.DeleteObject.transform;
		d.YesButton.transform.parent = d.DeleteObject.transform;
		d.label_TipContext.transform.parent = d.TipObject.transform;
		d.OkButton.transform.parent = d.TipObject.transform;
		return d;
	}

	/// <summary>An input's text label (its child).</summary>
	static void ClubsInputLabel(Transform input) { input.Find("Label").gameObject.AddComponent<UILabel>(); }
}
