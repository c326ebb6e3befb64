/*
 * The start's scene data for the help, tips and empty scenes.
 */
using UnityEngine;

public static partial class Player
{
	static void Scene_HelpScene_Android()
	{
		// The page's two backgrounds: the help pages and the logo tab (blank art).
		Root<HelpManagerObject_Android>().ArryMaterial = new[] { new Material { name = "help" }, new Material { name = "logo" } };
	}

	static void Scene_EmptyScene()
	{
		Root<EmptySceneManage>().backSceneName = sceneBefore;
	}
}
