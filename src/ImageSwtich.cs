using UnityEngine;

/// <summary>
/// Swtich button by image
/// </summary>
public class ImageSwtich : MonoBehaviour {

	public string normalSprite; // button image file path if button in normal status
	public string pressedSprite; // button image file path if button in pressed status
	private bool bfalge = true;

	// Use this for initialization
	void Start () {

	}
	
	// Update is called once per frame
	void Update () {
	
	}

	void OnPress (bool bpass) {

		if (!bpass) return;

		UISprite uiSprite = this.gameObject.GetComponent<UISprite>();

		if (!bfalge) {
			uiSprite.spriteName = pressedSprite;
		} else {
			uiSprite.spriteName = normalSprite;
		}

		bfalge = bfalge ? false : true;

	}

    public int GetCurButtonValue() {

        int nValue = 0;

        UISprite uiSprite = this.gameObject.GetComponent<UISprite>();

        nValue = (uiSprite.spriteName == pressedSprite) ? 0 : 1;

        return nValue;
    }

    public void SetCurButton(int n) {
        UISprite uiSprite = this.gameObject.GetComponent<UISprite>();

        switch (n) {
            case 0:
                uiSprite.spriteName = pressedSprite;
                bfalge = true;
                break;
            case 1:
                uiSprite.spriteName = normalSprite;
                bfalge = false;
                break;
        }
    }
}
