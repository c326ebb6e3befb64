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

	// Minimal, for the way to the statistics only (the dashboard helper's own scene data replaces this):
	// the pages' names the code tests, closed (small) on the center panel as the dashboard opens; the
	// carry panel's nine measures; the swing plane's two line sets.
	static void Scene_DashBoard()
	{
		DashboardManageScript d = Root<DashboardManageScript>();
		d.speedPage.name = "Page_1_Club Head Speed";
		d.tempoPage.name = "Page_2_Swing Tempo";
		d.degPage.name = "Page_3_Face_Deg";
		foreach (GameObject p in new[] { d.speedPage, d.tempoPage, d.degPage })
		{
			p.transform.parent = d.wholeCenterPanels.transform;
			p.transform.localScale = new Vector3(0.49f, 0.49f, 1);
		}
		for (int i = 0; i < 9; i++) new GameObject("Measure" + i).transform.parent = d.measureObjs.transform;
		foreach (string side in new[] { "Left", "Right" }) new GameObject(side).transform.parent = d.planeLines.transform;
	}

	static void Scene_DashBoard_Putting() { Scene_DashBoard(); }
}
