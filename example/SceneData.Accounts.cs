/*
 * The start's scene data for the accounts screens: what the written scenes hold beyond their root
 * scripts (lists, names and wiring the scripts rely on).
 */
using UnityEngine;

public static partial class Player
{
	static void Scene_UserLogin()
	{
		// The language list: one label a language of Language.xml, in its order.
		LoginManagerScript login = Root<LoginManagerScript>();
		foreach (string code in new[] { "en", "ja", "de" })
		{
			GameObject item = new GameObject(code);
			item.transform.parent = login.LanguageObject.transform;
			login.International_Label.Add(item.AddComponent<UILabel>());
			item.AddComponent<LanguageItemChoose>().strLanName = code;
		}
		// The login form: its fields are the ones the remembered user is filled into.
		Transform form = login.vloginObject.transform;
		login.AutoLoginButtonObject = login.vloginObject;
		login.LabelUserName = form.Find("Login_Input_UserName/Label SN").gameObject;
		login.LabelUserPassword = form.Find("Login_Input_PW/Label PW").gameObject;
		login.LabelUserName.AddComponent<UILabel>();
		login.LabelUserPassword.AddComponent<UILabel>();
		// The login tab, told apart by its name.
		login.LoginSprite.name = "titleLoginSprite";
		// The register form's password labels start with the texts OnRegistUser takes for untouched.
		login.vregisterObject.transform.Find("Regist_Input_PW/UserPassword").gameObject.AddComponent<UILabel>().text = "Password";
		login.vregisterObject.transform.Find("Regist_Input_PWA/UserPasswordAgain").gameObject.AddComponent<UILabel>().text = "Password Again";
		// The register e-mail input: its label UserEmail; Enter has the e-mail checked.
		Transform email = login.vregisterObject.transform.Find("Register_Input_Email");
		email.Find("UserEmail").gameObject.AddComponent<UILabel>();
		UIInput emailInput = email.gameObject.AddComponent<UIInput>();
		emailInput.eventReceiver = login.gameObject;
		emailInput.functionName = "OnCheckEmailAndReset";
		// The language-code view: hidden until a locked language is chosen.
		GameObject view = new GameObject("AuthLanguageView");
		view.SetActive(false);
		AuthManageScript auth = view.AddComponent<AuthManageScript>();
		auth.cameraRoot = view.AddComponent<UIRoot>();
		login.authLanguageView = view;
	}

	static void Scene_UserSetting()
	{
		// The bottom save button opens the help after a first save; the top one goes back.
		SettingUIScript setting = Root<SettingUIScript>();
		setting.save_buttonObject.name = "Save_Button";
		setting.TopSaveButtobObject.name = "SaveButton";
		// The inputs (each shows its text in its child "Label") and the switches are the ones of the form's panels.
		Transform form = setting.PanelObject.transform, radios = setting.RadioPanelObject.transform;
		setting.InputNameObject = form.Find("Input_Name").gameObject;
		setting.InputAgeObject = form.Find("Input_Age").gameObject;
		setting.InputHeightObject = form.Find("Input_Height").gameObject;
		setting.InputWeightObject = form.Find("Input_Weight").gameObject;
		setting.InputHandicapObject = form.Find("Input_Handicap").gameObject;
		foreach (string input in new[] { "Input_Name", "Input_Age", "Input_Height", "Input_Weight", "Input_Handicap" })
			form.Find(input + "/Label").gameObject.AddComponent<UILabel>();
		// A switch shows the choice that is set: pressed (the first) is Male, Right, Metric and On.
		setting.RBGenderObject = Switch(radios, "Gender_Button", "Setting_Gender_Male", "Setting_Gender_Female");
		setting.RBHandObject = Switch(radios, "Hend_Button", "Setting_Hand_Right", "Setting_Hand_Left");
		setting.RBUnitObject = Switch(radios, "Unit_Button", "Setting_Unit_Metric", "Setting_Unit_US");
		setting.RBBPlayAudioObject = Switch(radios, "Audio_Button", "Setting_Audio_press", "Setting_Audio_normal");
		// The delete dialog, hidden until shown: its Yes button deletes the user.
		DeleteDialogManagement dialog = setting.DeleteDialogObject.AddComponent<DeleteDialogManagement>();
		dialog.OP_evenReceiveObejct = setting.gameObject;
		dialog.OP_evenReceiveFuncName = "OnDeleteUser";
		setting.DeleteDialogObject.SetActive(false);
	}

	static void Scene_Main()
	{
		// The mode buttons and the marks that cover them while no sensor is connected (art names).
		MainRootManagerScript main = Root<MainRootManagerScript>();
		main.challengeButtonObject.AddComponent<UISprite>().spriteName = "button_challenge";
		main.expertButtonObject.AddComponent<UISprite>().spriteName = "button_expert";
		main.DisableObjectCM.AddComponent<UISprite>().spriteName = "mode_disabled";
		main.DisableObjectEM.AddComponent<UISprite>().spriteName = "mode_disabled";
		// The first-time guide: a picture whose button message hands it to GuideManager.OnClick: a tap closes it.
		main.guideObject.AddComponent<UISprite>().spriteName = "guide_main";
		Sends(main.guideObject, main.gameObject.AddComponent<GuideManager>().gameObject, "OnClick");
	}

	static GameObject Switch(Transform parent, string name, string pressed, string normal)
	{
		GameObject g = parent.Find(name).gameObject;
		ImageSwtich sw = g.AddComponent<ImageSwtich>();
		sw.pressedSprite = pressed;
		sw.normalSprite = normal;
		g.GetComponent<UISprite>().spriteName = pressed;
		return g;
	}
}
