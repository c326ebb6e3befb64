/*
 * The start's scene data for the history and the three statistics screens.
 */
using UnityEngine;

public static partial class Player
{
	// Minimal, for the way to a swing only (the clubs helper's own scene data replaces this).
	static void Scene_NewChooseClub()
	{
		new GameObject("UICamera").AddComponent<UICamera>();
	}

	// Minimal, for the way to the statistics only (the dashboard helper's own scene data replaces this):
	// the pages' names the code tests, closed (small) as the dashboard opens; the carry panel's nine measures.
	static void Scene_DashBoard()
	{
		DashboardManageScript d = Root<DashboardManageScript>();
		d.speedPage.name = "Page_1_Club Head Speed";
		d.tempoPage.name = "Page_2_Swing Tempo";
		d.degPage.name = "Page_3_Face_Deg";
		foreach (GameObject p in new[] { d.speedPage, d.tempoPage, d.degPage }) p.transform.localScale = new Vector3(0.49f, 0.49f, 1);
		for (int i = 0; i < 9; i++) new GameObject("Measure" + i).transform.parent = d.measureObjs.transform;
		foreach (string side in new[] { "Left", "Right" }) new GameObject(side).transform.parent = d.planeLines.transform;
	}
}
