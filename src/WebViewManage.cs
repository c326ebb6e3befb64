/*
 * Prepares the in-app help web page screen. Start loads language-specific atlases from a
 * language-code-to-resource-path table, and MemoryScript swaps the panel's graphics to match. It
 * then creates a WebViewPlayer object under the UI root that carries the web-view components.
 * OnBackClick hides the web view and goes back to the previous scene.
 */
using UnityEngine;
using System.Collections.Generic;



public class WebViewManage : MonoBehaviour {
	public GameObject targetPanel;
	public GameObject loadingPanel;
 
	public UIRoot cameraRoot;
 

	void Awake()
	{

	}

	// Use this for initialization
	void Start () {
		// Keys are language codes. Adding a language needs an entry here, and a repeated key makes
		// Add throw.
		Dictionary<string , string> atlasPathGameobjects = new Dictionary<string , string>();
		
		//atlas path
		atlasPathGameobjects.Add ("en","Atlas/UserSetting/UserSettingView" );
		atlasPathGameobjects.Add ("ja","Japan_Atlas/UserSettings/UserSettingView_Japan" );
		atlasPathGameobjects.Add ("de","German_Atlas/UserSettings/UserSettingView_German" );
		MemoryScript.GetInstance ().LoadResource4Language (atlasPathGameobjects);  
		
		MemoryScript.GetInstance ().updateToInternational (targetPanel , atlasPathGameobjects, "UserSettingView" );




 

		GameObject newGr = new GameObject("WebViewPlayer");
		newGr.transform.localPosition = Vector3.zero;
		newGr.transform.localScale = Vector3.one;
		// Assigning parent keeps the world position and scale, so the zero position and unit scale
		// set above stay as world values, not local ones under the root.
		newGr.transform.parent = cameraRoot.gameObject.transform;
 
		newGr.AddComponent<WebViewMaker>();
		newGr.AddComponent<WebViewBehavior>();

 
	}
	 
	// Update is called once per frame
	void Update () {
 
	}

	public void OnBackClick()
	{
		// The native web view is hidden before the loading panel is set and the previous scene is
		// requested.
		Plugins.HideWebView();
		// 設置Load播放物件
		MemoryScript.GetInstance().SetLoadPanel(loadingPanel);		
		// 返回Load前一個場景
		MemoryScript.GetInstance().LoadPreviousLevel( true );	
		

	}

	/// <summary>
	/// Walks the hierarchy depth-first from targetRoot. Each object's UISprite, or failing that its
	/// UIImageButton, goes to InternationalTool, then each child is handled the same way. An object
	/// with both components only has its sprite converted.
	/// </summary>
	public void updateToInternational (GameObject targetRoot , Dictionary<string, string> atlasPathGameobjects , string englishAtlasName ){ 
		InternationalTool changeAtlas = new InternationalTool ();
		UISprite sprite = (UISprite) targetRoot.transform.GetComponent ("UISprite");
		UIImageButton imageButton = (UIImageButton) targetRoot.transform.GetComponent ("UIImageButton");
		if (sprite != null) {
			changeAtlas.toInternationalShow(sprite ,typeof(UISprite) , atlasPathGameobjects , englishAtlasName );
		}else if(imageButton != null){
			changeAtlas.toInternationalShow(imageButton ,typeof(UIImageButton) , atlasPathGameobjects , englishAtlasName );

		}
		for (int i = 0; i < targetRoot.transform.childCount; i++) {
			Transform childTransform = targetRoot.transform.GetChild(i);
			GameObject childGameObject =childTransform.gameObject;
			updateToInternational(childGameObject , atlasPathGameobjects , englishAtlasName );
		}
	}
}
