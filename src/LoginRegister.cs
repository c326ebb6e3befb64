/*
 * Toggles between the login and register pages on each click, swapping this object's sprite
 * between normalSprite and pressedSprite. bfalge starts false, so the first click shows the
 * register page with the pressed sprite.
 */
using UnityEngine;

public class LoginRegister : MonoBehaviour
{
    bool bfalge;

    public GameObject LoginObjectPage;

    public GameObject RegisterObjectPage;

	void Start ()
    {
       
	}
	
	// Update is called once per frame
	void Update ()
    {

	}

    // 点击时在登录和注册页面之间切换
    public void OnClick()
    {
        UISprite sprite = gameObject.GetComponent<UISprite>();

        // Without a UISprite, a click changes nothing, not even the page.
        if (sprite != null)
        {
            sprite.spriteName = (bfalge ? normalSprite : pressedSprite);

            if (!bfalge)
            {
                RegisterObjectPage.SetActiveRecursively(true);
                LoginObjectPage.SetActiveRecursively(false);
            }
            else
            {
                RegisterObjectPage.SetActiveRecursively(false);
                LoginObjectPage.SetActiveRecursively(true);
            }

            // Flips the flag so the next click takes the other branch.
            bfalge = !bfalge ? true : false;
          
        }
    }

   public string normalSprite;

   public string pressedSprite;
}
