/*
 * The start's scene data for the history and the three statistics screens.
 */
using UnityEngine;

public static partial class Player
{
	static void Scene_History()
	{
		ItemHistoryScript h = Root<ItemHistoryScript>();
		h.HangDateObject.name = "ModeTable";
		// The list: the table hangs in the center panel, its top at the top of the panel's clip region
		// (385.65 high, centred on the panel); the panel drags up and down.
		h.HangDateObject.transform.parent = h.PanelObject.transform;
		h.HangDateObject.transform.localPosition = new Vector3(0f, 385.65f / 2f, 0f);
		h.PanelObject.AddComponent<UIDraggablePanel>().scale = new Vector3(0f, 1f, 0f);
		// Its end: the bottom detector, at the clip region's bottom edge, looks into the screen (the code takes
		// ATargetObject's position as the direction); past the rows it sees the table bottom's collider behind them.
		h.BottomDetector.transform.localPosition = new Vector3(0f, -190f, -10f);
		h.ATargetObject.transform.localPosition = new Vector3(0f, 0f, 10f);
		GameObject bottom = HistoryPart(h.tableBottom, "TableBC");
		bottom.transform.localPosition = new Vector3(0f, -190f, 10f);
		bottom.AddComponent<BoxCollider>().size = new Vector3(936f, 40f, 1f);
		// The tabs are the labels the script finds by name.
		h.label_ChallengeMode.name = "ChallengeMode";
		h.label_ExpertMode.name = "ExpertMode";
		GameObject date = h.DateItemObject;
		// A date row: its date label (a 30 font), a row to tap and drag.
		GameObject dateLabel = HistoryPart(date, "Label");
		dateLabel.AddComponent<UILabel>();
		dateLabel.transform.localScale = new Vector3(30f, 30f, 1f);
		date.AddComponent<HistoryItem>();
		HistoryRow(date, 30f);
		date.SetActive(false);
		// A date's swings: a list of 66-high rows.
		UIGrid grid = h.TableGridObject.AddComponent<UIGrid>();
		grid.arrangement = UIGrid.Arrangement.Vertical;
		grid.cellHeight = 66f;
		// A swing row: its delete mark first (edit mode shows it; it asks to delete), then its labels.
		GameObject item = h.ChildItemObject;
		GameObject del = HistoryPart(item, "DeleteSprite");
		del.AddComponent<UISprite>().spriteName = "delete";
		del.AddComponent<UIButtonMessage>().functionName = "ShowDeleteDialog";
		foreach (string n in new[] { "label_Club", "lebel_Speed", "label_Time", "label_Score" }) HistoryPart(item, n).AddComponent<UILabel>();
		item.AddComponent<HistoryItem>();
		HistoryRow(item, grid.cellHeight);
		item.SetActive(false);
		// The delete dialog: Yes sends OnItemDelClick with the delete mark; its text is the content label.
		DeleteDialogManagement dialog = h.DeleteDialogObject.AddComponent<DeleteDialogManagement>();
		dialog.OP_evenReceiveObejct = h.gameObject;
		dialog.OP_evenReceiveFuncName = "OnItemDelClick";
		dialog.label_content = dialog.Contextlabel.AddComponent<UILabel>();
		h.DeleteDialogObject.SetActive(false);
	}

	// A list row takes taps and drags over its width and height.
	static void HistoryRow(GameObject row, float height)
	{
		row.AddComponent<BoxCollider>().size = new Vector3(900f, height, 1f);
		row.AddComponent<UIDragPanelContents>();
	}

	static GameObject HistoryPart(GameObject parent, string name)
	{
		GameObject g = new GameObject(name);
		g.transform.parent = parent.transform;
		return g;
	}
}
