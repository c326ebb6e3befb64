/*
 * Chooses between a Facebook and a Twitter login screen from the shared scene state, which Start
 * reads once, and then rewrites the title sprite, caption and login button sprites to match. The
 * back handler returns to the previous level through the same shared MemoryScript instance.
 */
using UnityEngine;

public class FbAndTwManagerScript : MonoBehaviour 
{
	public GameObject titleObject;
	public GameObject titleObjectInfo;
	public GameObject LoginbuttonObject;
	public UIRoot cameraRoot;
	private bool isFaceBookLogin = false;
	void Awake()
	{
		
	}
	void Start () 
	{
		// The starting 7 is overwritten at once by the enum cast; the value 6 selects the Facebook
		// layout and any other value selects Twitter.
		int Temp = 7;
		MemoryScript.SceenState i = MemoryScript.GetInstance().GetSceenState();
		Temp = (int)i;
		isFaceBookLogin = Temp==6?true:false;
		NGUIDebug.Log("class[FbAndTwManagerScript] func[Start] isFaceBookLogin:" + isFaceBookLogin, Color.white);
		InitLoginInterFace();
	}
	/***
	 * 设置界面显示
	 */
	public void InitLoginInterFace()
	{
		// Each missing reference ends the method quietly and leaves the screen as it was authored,
		// so later fields are checked only when earlier ones exist.
		if(titleObject == null )
		{
			return;
		}
		UISprite TitleSprite = titleObject.gameObject.GetComponent<UISprite>();
		if(TitleSprite == null )
		{
			return;
		}
		if(titleObjectInfo == null )
		{
			return;
		}
		TextMesh titleInfoText =titleObjectInfo.gameObject.GetComponent<TextMesh>();
		if(titleInfoText == null )
		{
			return;
		}
		
		if(LoginbuttonObject == null )
		{
			return;
		}
		UIImageButton buttonImageButton = LoginbuttonObject.gameObject.GetComponent<UIImageButton>();
		
		if(isFaceBookLogin == true)
		{
			TitleSprite.spriteName = "title_facebook";
			titleInfoText.text = "log in to use your Facebook account";
			buttonImageButton.normalSprite ="button_facebook_login_normal";
			buttonImageButton.hoverSprite ="button_facebook_login_normal";
			buttonImageButton.pressedSprite = "button_facebook_login_press";
			// The Background child sprite is set by name here as well as the button's sprite
			// names.
			buttonImageButton.transform.FindChild("Background").gameObject.GetComponent<UISprite>().spriteName = "button_facebook_login_normal";
		}else
		{
			TitleSprite.spriteName = "title_twitter";
			titleInfoText.text = "log in to use your twitter account";
			buttonImageButton.normalSprite ="button_twitter_login_normal";
			buttonImageButton.hoverSprite ="button_twitter_login_normal";
			buttonImageButton.pressedSprite = "button_twitter_login_press";
			buttonImageButton.transform.FindChild("Background").gameObject.GetComponent<UISprite>().spriteName = "button_twitter_login_normal";
		}

	}
	
	/* on back click
	 * return main page */
	public void OnBackClick(GameObject vobject)
	{
		MemoryScript.GetInstance().LoadPreviousLevel(false);
	}
}
