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
		// The tabs are the labels the script finds by name.
		h.label_ChallengeMode.name = "ChallengeMode";
		h.label_ExpertMode.name = "ExpertMode";
		// A date row: its date label.
		GameObject date = h.DateItemObject;
		HistoryPart(date, "Label").AddComponent<UILabel>();
		date.AddComponent<HistoryItem>();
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
		item.SetActive(false);
		// The delete dialog: Yes sends OnItemDelClick with the delete mark; its text is the content label.
		DeleteDialogManagement dialog = h.DeleteDialogObject.AddComponent<DeleteDialogManagement>();
		dialog.OP_evenReceiveObejct = h.gameObject;
		dialog.OP_evenReceiveFuncName = "OnItemDelClick";
		dialog.label_content = dialog.Contextlabel.AddComponent<UILabel>();
		h.DeleteDialogObject.SetActive(false);
	}

	static GameObject HistoryPart(GameObject parent, string name)
	{
		GameObject g = new GameObject(name);
		g.transform.parent = parent.transform;
		return g;
	}
}
