/*
 * The start's scene data for the help, tips and empty scenes.
 */
using UnityEngine;

public static partial class Player
{
	static void Scene_HelpScene_Android()
	{
		// The page's two backgrounds: the help pages and the logo tab (blank art).
		HelpManagerObject_Android help = Root<HelpManagerObject_Android>();
		help.ArryMaterial = new[] { new Material { name = "help" }, new Material { name = "logo" } };
		// The "how to connect" pages side by side on a panel that is dragged sideways.
		help.subPanelObejct.AddComponent<UIDraggablePanel>().scale = new Vector3(1, 0, 0);
		help.subPanelObejct.AddComponent<UIDragPanelContents>();
	}

	static void Scene_EmptyScene()
	{
		Root<EmptySceneManage>().backSceneName = sceneBefore;
	}
}
