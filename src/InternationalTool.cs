/*
 * Swaps NGUI atlases and texture materials on UI objects so they show the artwork for a language
 * chosen from "en", "ja" and "de". The language code is read from PlayerPrefs once, when the
 * instance is constructed, and every overload except the two that receive a ready language atlas
 * object branches on it. Atlas overloads either retarget every given object outright, or retarget
 * one object only when its current atlas name matches an English atlas and then rescale the sprite
 * to its entry in the new atlas. Material overloads pick a material, or a Resources path, per
 * language and fall back to the "en" entry when the language entry is null.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

public class InternationalTool : MonoBehaviour {
    static Dictionary<string, int> tmpZnSpriteDic;

    static Dictionary<string, int> tmpCnSpriteDic;
    static Dictionary<string, int> tmpTwSpriteDic;

    static Dictionary<string, int> tmpJaSpriteDic;
    static Dictionary<string, int> tmpEnSpriteDic;
    static Dictionary<string, int> tmpKoSpriteDic;
    static Dictionary<string, int> tmpDeSpriteDic;
    static Dictionary<string, int> tmpFrSpriteDic;

    /// <summary>
    /// Language code used by the switches below; it stays "en" unless a non-empty "language"
    /// preference exists. Codes other than "ja" and "de" are handled like "en" by most overloads.
    /// </summary>
    private string configLanguage = "en";

    /// <summary>
    /// The preference is read only here, so a language changed after construction is not seen by
    /// this instance.
    /// </summary>
    public InternationalTool()
    {
        initConfig();
    }

    private void initConfig()
    {
        // PlayerPrefs.GetString returns an empty string for a missing key, which the check below
        // rejects, so the default "en" is kept.
        string currentLanguage = PlayerPrefs.GetString("language");

        if (currentLanguage != null && !string.Empty.Equals(currentLanguage))
        {
            configLanguage = currentLanguage;
        }
    }

    /// <summary>
    /// Retargets every found object of the given type without looking at its current atlas.
    /// Dictionary indexing throws for an absent key, so atlasDic must contain "en", and also "ja"
    /// or "de" when that is the active code.
    /// </summary>
    public void toInternationalShow(Type type, Dictionary<string, GameObject> atlasDic)
    {
        // FindObjectsOfType returns only active loaded objects; an empty result ends the method
        // before any atlas is read.
        UnityEngine.Object[] objs = GameObject.FindObjectsOfType(type);

        if (atlasDic == null || atlasDic["en"] == null || objs.Length == 0)
        {
            return;
        }

        UIAtlas normalAtlas = atlasDic["en"].GetComponent<UIAtlas>();
        UIAtlas targetAtlas = normalAtlas;

        // Example: with configLanguage "fr" neither case matches, so the "en" atlas is applied.
        switch (configLanguage)
        {
            case "ja":
                targetAtlas = atlasDic["ja"].GetComponent<UIAtlas>();
                break;
            case "de":
                targetAtlas = atlasDic["de"].GetComponent<UIAtlas>();
                break;
        }

        // loop sprite
        foreach (UnityEngine.Object obj in objs)
        {
            // For a button it is the atlas of its target sprite that changes; objects of any other
            // type pass through the loop unchanged.
            if (type == typeof(UIImageButton))
            {
                // button sprite
                UIImageButton tmpbutton = (UIImageButton)obj;
                tmpbutton.target.atlas = targetAtlas;
            }
            else if (type == typeof(UISprite))
            {
                UISprite tmpbutton = (UISprite)obj;
                tmpbutton.atlas = targetAtlas;
            }
        }
    }

    /// <summary>
    /// Same as the overload above, but works on the array the caller supplies instead of searching
    /// the scene; an empty array simply changes nothing.
    /// </summary>
    public void toInternationalShow(UnityEngine.Object[] typeObjs, Type type, Dictionary<string, GameObject> atlasDic)
    {
        if (atlasDic == null || atlasDic["en"] == null)
        {
            return;
        }

        UIAtlas normalAtlas = atlasDic["en"].GetComponent<UIAtlas>();
        UIAtlas targetAtlas = normalAtlas;

        switch (configLanguage)
        {
            case "ja":
                targetAtlas = atlasDic["ja"].GetComponent<UIAtlas>();
                break;
            case "de":
                targetAtlas = atlasDic["de"].GetComponent<UIAtlas>();
                break;
        }

        // loop sprite
        foreach (UnityEngine.Object obj in typeObjs)
        {
            if (type == typeof(UIImageButton))
            {
                // button sprite
                UIImageButton tmpbutton = (UIImageButton)obj;
                tmpbutton.target.atlas = targetAtlas;
            }
            else if (type == typeof(UISprite))
            {
                UISprite tmpbutton = (UISprite)obj;
                tmpbutton.atlas = targetAtlas;
            }
        }
    }

    /// <summary>
    /// Retargets a single object only when its current atlas has the same name as the "en" atlas,
    /// so an object already moved to a language atlas with a different name is left alone on a
    /// repeat call. After the swap the sprite is rescaled to its size in the new atlas.
    /// </summary>
    public void toInternationalShow(UnityEngine.Object obj, Type type, Dictionary<string, GameObject> atlasDic)
    {
        if (atlasDic == null || atlasDic["en"] == null)
        {
            return;
        }

        UIAtlas normalAtlas = atlasDic["en"].GetComponent<UIAtlas>();
        UIAtlas targetAtlas = atlasDic["en"].GetComponent<UIAtlas>();

        switch (configLanguage)
        {
            case "ja":
                targetAtlas = atlasDic["ja"].GetComponent<UIAtlas>();
                normalAtlas = atlasDic["en"].GetComponent<UIAtlas>();
                break;
            case "de":
                targetAtlas = atlasDic["de"].GetComponent<UIAtlas>();
                normalAtlas = atlasDic["en"].GetComponent<UIAtlas>();
                break;
        }

        if (type == typeof(UIImageButton))
        {
            // button sprite
            UIImageButton tmpbutton = (UIImageButton)obj;

            // The test compares names, not references. With "en" active the target is the English
            // atlas itself, so a match just reapplies it and resets the scale.
            if (tmpbutton.target.atlas.name==normalAtlas.name)
            {
                // The size is taken from the button's first child, which must carry a UISprite
                // whose name is looked up in the new atlas. Example: an outer rect of 120 by 40
                // gives a local scale of (120, 40, 1).
                tmpbutton.target.atlas = targetAtlas;
               
                
                //Target UIsprite
                UISprite sp=tmpbutton.gameObject.transform.GetChild(0).GetComponent<UISprite>();
                
                //Get UIAtlas Sprite source
                UIAtlas.Sprite sprite = targetAtlas.GetSprite(sp.spriteName);

                //Set the scale by the sprite source
                sp.transform.localScale = new Vector3(sprite.outer.width, sprite.outer.height, 1);
            }
        }
        else if (type == typeof(UISprite))
        {
            UISprite tmpbutton = (UISprite)obj;

            // A plain sprite gets the same name test; on a match the sprite itself is rescaled
            // from its entry in the new atlas.
            if (tmpbutton.atlas.name == normalAtlas.name)
            {
                tmpbutton.atlas = targetAtlas;

                //Get UIAtlas Sprite source
                UIAtlas.Sprite sprite = targetAtlas.GetSprite(tmpbutton.spriteName);

                //Set the scale by the sprite source
                tmpbutton.transform.localScale = new Vector3(sprite.outer.width, sprite.outer.height, 1);
            }
        }
    
    }

	/// <summary>
	/// Handles two atlas families: the object is moved within whichever family's "en" atlas it
	/// currently uses. Both dictionaries need an "en" entry, plus the active code's key when that
	/// is "ja" or "de".
	/// </summary>
	public void toInternationalShow(UnityEngine.Object obj, Type type, Dictionary<string, GameObject> atlasDic, Dictionary<string, GameObject> atlasDic2)
	{
		if (atlasDic == null || atlasDic["en"] == null)
        {
            return;
        }
		
		// Returning here leaves the object untouched even when it uses the first family.
		if (atlasDic2 == null || atlasDic2["en"] == null)
        {
            return;
        }

		UIAtlas normalAtlasFrom = atlasDic["en"].GetComponent<UIAtlas>();
		UIAtlas normalAtlasTo = atlasDic["en"].GetComponent<UIAtlas>();
		
        UIAtlas localAtlasFrom = atlasDic2["en"].GetComponent<UIAtlas>();
        UIAtlas localAtlasTo = atlasDic2["en"].GetComponent<UIAtlas>();

        switch (configLanguage)
        {
            case "ja":
                normalAtlasTo = atlasDic["ja"].GetComponent<UIAtlas>();
                normalAtlasFrom = atlasDic["en"].GetComponent<UIAtlas>();
				
				localAtlasTo = atlasDic2["ja"].GetComponent<UIAtlas>();
                localAtlasFrom = atlasDic2["en"].GetComponent<UIAtlas>();
				break;
            case "de":
			    normalAtlasTo = atlasDic["de"].GetComponent<UIAtlas>();
                normalAtlasFrom = atlasDic["en"].GetComponent<UIAtlas>();
				
				localAtlasTo = atlasDic2["de"].GetComponent<UIAtlas>();
                localAtlasFrom = atlasDic2["en"].GetComponent<UIAtlas>();
                break;
        }

        if (type == typeof(UIImageButton))
        {
            // button sprite
            UIImageButton tmpbutton = (UIImageButton)obj;

            // The first family is tested first, so if both "en" atlases share a name the second
            // branch is never reached for that object.
            if (tmpbutton.target.atlas.name==normalAtlasFrom.name)
            {
                tmpbutton.target.atlas = normalAtlasTo;
                
                //Target UIsprite
                UISprite sp=tmpbutton.gameObject.transform.GetChild(0).GetComponent<UISprite>();

                //Get UIAtlas Sprite source
                UIAtlas.Sprite sprite = normalAtlasTo.GetSprite(sp.spriteName);

                //Set the scale by the sprite source
                sp.transform.localScale = new Vector3(sprite.outer.width, sprite.outer.height, 1);
            }else if (tmpbutton.target.atlas.name==localAtlasFrom.name)
			{
				// Same resize as the branch above, but the sprite entry comes from the second
				// family's language atlas.
				tmpbutton.target.atlas = localAtlasTo;
                
                //Target UIsprite
                UISprite sp=tmpbutton.gameObject.transform.GetChild(0).GetComponent<UISprite>();

                //Get UIAtlas Sprite source
                UIAtlas.Sprite sprite = localAtlasTo.GetSprite(sp.spriteName);

                //Set the scale by the sprite source
                sp.transform.localScale = new Vector3(sprite.outer.width, sprite.outer.height, 1);
			}
        }
        else if (type == typeof(UISprite))
        {
            UISprite tmpbutton = (UISprite)obj;

            // A plain sprite follows the same two-family test; an atlas matching neither "en" name
            // is left unchanged.
            if (tmpbutton.atlas.name == normalAtlasFrom.name)
            {
                tmpbutton.atlas = normalAtlasTo;

                //Get UIAtlas Sprite source
                UIAtlas.Sprite sprite = normalAtlasTo.GetSprite(tmpbutton.spriteName);

                //Set the scale by the sprite source
                tmpbutton.transform.localScale = new Vector3(sprite.outer.width, sprite.outer.height, 1);
            }else if (tmpbutton.atlas.name == localAtlasFrom.name)
			{
				tmpbutton.atlas = localAtlasTo;

                //Get UIAtlas Sprite source
                UIAtlas.Sprite sprite = localAtlasTo.GetSprite(tmpbutton.spriteName);

                //Set the scale by the sprite source
                tmpbutton.transform.localScale = new Vector3(sprite.outer.width, sprite.outer.height, 1);
			}
        }
    
    }

    /// <summary>
    /// Picks the material for the language, falling back to "en" when that entry's value is null,
    /// and applies it to the object's UITexture. An absent key, as opposed to a null value, throws
    /// instead of falling back.
    /// </summary>
    public void toInternationalShow(GameObject gameobj, Dictionary<string, Material> materialDic)
    {
        if (materialDic == null || materialDic["en"] == null)
        {
            return;
        }

        Material targetmaterial = materialDic["en"];
		
        switch (configLanguage)
        {
            case "ja":
                targetmaterial = materialDic["ja"] == null ? materialDic["en"] : materialDic["ja"];
                break;
            case "de":
                targetmaterial = materialDic["de"] == null ? materialDic["en"] : materialDic["de"];
                break;
        }
		
        // Objects without a UITexture are skipped without error, after the dictionary lookups have
        // already run.
        UITexture textureobj = gameobj.GetComponent<UITexture>();

        if (textureobj != null)
        {
            textureobj.material = targetmaterial;
        }

    }

    /// <summary>
    /// Same selection as the GameObject overload, but takes the UITexture directly; the null check
    /// on it comes after the dictionary has been read, so key errors still surface.
    /// </summary>
    public void toInternationalShow(UITexture textureObj, Dictionary<string, Material> materialDic)
    {
        if (materialDic == null || materialDic["en"] == null)
        {
            return;
        }

        Material targetmaterial = materialDic["en"];
		
        switch (configLanguage)
        {
            case "ja":
                targetmaterial = materialDic["ja"] == null ? materialDic["en"] : materialDic["ja"];
                break;
            case "de":
                targetmaterial = materialDic["de"] == null ? materialDic["en"] : materialDic["de"];
                break;
        }

        if (textureObj != null)
        {
            textureObj.material = targetmaterial;
        }

    }

    /// <summary>
    /// Here the language atlas comes from MemoryScript's CurrentLanguageObject instead of
    /// configLanguage, and atlasDic only acts as a gate: the method returns unless it contains the
    /// key "en". The object is swapped only when its current atlas name equals englishAtlasName.
    /// </summary>
    public void toInternationalShow(UnityEngine.Object obj, Type type, Dictionary<string, string> atlasDic, string englishAtlasName)
    {
        if (atlasDic == null || !atlasDic.ContainsKey("en"))
        {
            return;
        }

        UIAtlas targetAtlas = null;

		// With no current language object nothing is swapped.
		if(MemoryScript.GetInstance().CurrentLanguageObject == null)
			return;
		
		targetAtlas = MemoryScript.GetInstance().CurrentLanguageObject.GetComponent<UIAtlas>();

        if (type == typeof(UIImageButton))
        {
            // button sprite
            UIImageButton tmpbutton = (UIImageButton)obj;

            if (tmpbutton.target.atlas.name == englishAtlasName)
            {
                tmpbutton.target.atlas = targetAtlas;

                //Target UIsprite
                UISprite sp = tmpbutton.gameObject.transform.GetChild(0).GetComponent<UISprite>();

                //Get UIAtlas Sprite source
                UIAtlas.Sprite sprite = targetAtlas.GetSprite(sp.spriteName);

                //Set the scale by the sprite source
                sp.transform.localScale = new Vector3(sprite.outer.width, sprite.outer.height, 1);
            }
        }
        else if (type == typeof(UISprite))
        {
            UISprite tmpbutton = (UISprite)obj;

            if (tmpbutton.atlas.name == englishAtlasName)
            {
                tmpbutton.atlas = targetAtlas;

                //Get UIAtlas Sprite source
                UIAtlas.Sprite sprite = targetAtlas.GetSprite(tmpbutton.spriteName);

                //Set the scale by the sprite source
                tmpbutton.transform.localScale = new Vector3(sprite.outer.width, sprite.outer.height, 1);
            }
        }
    }

    /// <summary>
    /// Works like the overload above, except that the language atlas object is passed in as
    /// languageObj rather than taken from MemoryScript.
    /// </summary>
    public void toInternationalShow_Test(UnityEngine.Object obj, Type type, Dictionary<string, string> atlasDic, string englishAtlasName,GameObject languageObj)
    {
        if (atlasDic == null || !atlasDic.ContainsKey("en"))
        {
            return;
        }

        UIAtlas targetAtlas = null;

		if(languageObj == null)
			return;
		
		targetAtlas = languageObj.GetComponent<UIAtlas>();

        if (type == typeof(UIImageButton))
        {
            // button sprite
            UIImageButton tmpbutton = (UIImageButton)obj;

            if (tmpbutton.target.atlas.name == englishAtlasName)
            {
                tmpbutton.target.atlas = targetAtlas;

                //Target UIsprite
                UISprite sp = tmpbutton.gameObject.transform.GetChild(0).GetComponent<UISprite>();

                //Get UIAtlas Sprite source
                UIAtlas.Sprite sprite = targetAtlas.GetSprite(sp.spriteName);

                //Set the scale by the sprite source
                sp.transform.localScale = new Vector3(sprite.outer.width, sprite.outer.height, 1);
            }
        }
        else if (type == typeof(UISprite))
        {
            UISprite tmpbutton = (UISprite)obj;

            if (tmpbutton.atlas.name == englishAtlasName)
            {
                tmpbutton.atlas = targetAtlas;

                //Get UIAtlas Sprite source
                UIAtlas.Sprite sprite = targetAtlas.GetSprite(tmpbutton.spriteName);

                //Set the scale by the sprite source
                tmpbutton.transform.localScale = new Vector3(sprite.outer.width, sprite.outer.height, 1);
            }
        }
    }

    /// <summary>
    /// Loads the language atlases from Resources by path on each call, then moves the object off
    /// whichever source atlas name it matches. Only "ja" and "de" do anything; with "en" or any
    /// other code the method returns before touching the object.
    /// </summary>
    public void toInternationalShow(UnityEngine.Object obj, Type type, Dictionary<string, string> atlasDic, string sourceAtlasPath, Dictionary<string, string> atlasDic2, string sourceAtlasPath2)
    {
        if (atlasDic == null || !atlasDic.ContainsKey("en"))
        {
            return;
        }
        if (atlasDic2 == null || !atlasDic2.ContainsKey("en"))
        {
            return;
        }

        UIAtlas normalAtlas = null;
        UIAtlas localAtlas = null;

        switch (configLanguage)
        {
            case "ja":
                // The dictionary values are Resources paths, and both prefabs are loaded before
                // the object's type or atlas is checked, so each call pays for the loads even when
                // nothing matches.
                GameObject targetAtlasObject = (GameObject)Resources.Load(atlasDic["ja"], typeof(GameObject));
                normalAtlas = targetAtlasObject.GetComponent<UIAtlas>();

                GameObject targetAtlasObject2 = (GameObject)Resources.Load(atlasDic2["ja"], typeof(GameObject));
                localAtlas = targetAtlasObject2.GetComponent<UIAtlas>();
                break;
            case "de":
                GameObject targetAtlasObject3 = (GameObject)Resources.Load(atlasDic["de"], typeof(GameObject));
                normalAtlas = targetAtlasObject3.GetComponent<UIAtlas>();

                GameObject targetAtlasObject4 = (GameObject)Resources.Load(atlasDic2["de"], typeof(GameObject));
                localAtlas = targetAtlasObject4.GetComponent<UIAtlas>();
                break;
            default:
                return;
        }
        
        if (type == typeof(UIImageButton))
        {
            // button sprite
            UIImageButton tmpbutton = (UIImageButton)obj;
            // The current atlas's name is compared with sourceAtlasPath as given, so that string
            // has to equal the atlas object's name for a match.
            if (tmpbutton.target.atlas.name == sourceAtlasPath)
            {
                tmpbutton.target.atlas = normalAtlas;

                //Target UIsprite
                UISprite sp = tmpbutton.gameObject.transform.GetChild(0).GetComponent<UISprite>();

                //Get UIAtlas Sprite source
                UIAtlas.Sprite sprite = normalAtlas.GetSprite(sp.spriteName);

                //Set the scale by the sprite source
                sp.transform.localScale = new Vector3(sprite.outer.width, sprite.outer.height, 1);
            }
            else if (tmpbutton.target.atlas.name == sourceAtlasPath2)
            {
                tmpbutton.target.atlas = localAtlas;

                //Target UIsprite
                UISprite sp = tmpbutton.gameObject.transform.GetChild(0).GetComponent<UISprite>();

                //Get UIAtlas Sprite source
                UIAtlas.Sprite sprite = localAtlas.GetSprite(sp.spriteName);

                //Set the scale by the sprite source
                sp.transform.localScale = new Vector3(sprite.outer.width, sprite.outer.height, 1);
            }
        }
        else if (type == typeof(UISprite))
        {
            UISprite tmpbutton = (UISprite)obj;

            // As in the button branch, the first matching source name wins and a sprite matching
            // neither is left unchanged.
            if (tmpbutton.atlas.name == sourceAtlasPath)
            {
                tmpbutton.atlas = normalAtlas;

                //Get UIAtlas Sprite source
                UIAtlas.Sprite sprite = normalAtlas.GetSprite(tmpbutton.spriteName);

                //Set the scale by the sprite source
                tmpbutton.transform.localScale = new Vector3(sprite.outer.width, sprite.outer.height, 1);
            }
            else if (tmpbutton.atlas.name == sourceAtlasPath2)
            {
                tmpbutton.atlas = localAtlas;

                //Get UIAtlas Sprite source
                UIAtlas.Sprite sprite = localAtlas.GetSprite(tmpbutton.spriteName);

                //Set the scale by the sprite source
                tmpbutton.transform.localScale = new Vector3(sprite.outer.width, sprite.outer.height, 1);
            }
        }

    }

    /// <summary>
    /// Resolves a Resources path for the language and loads the material at that path onto
    /// textureObj. The "en" key is read for "en" and as the fallback when the "ja" or "de" value is
    /// null; any other code leaves the texture unchanged.
    /// </summary>
    public void toInternationalShow_withMaterialPath(UITexture textureObj, Dictionary<string, string> materialDic)
    {
        if (materialDic == null)
        {
            return;
        }

        String targetPath = String.Empty;

        switch (configLanguage)
        {
            case "en":
                targetPath = materialDic["en"];
                break;
            case "ja":
                targetPath = materialDic["ja"] == null ? materialDic["en"] : materialDic["ja"];
                break;
            case "de":
                targetPath = materialDic["de"] == null ? materialDic["en"] : materialDic["de"];
                break;
            default:
                return;
        }

        if (textureObj != null)
        {
            // The material is loaded on every call; when nothing exists at the path,
            // Resources.Load yields null and the texture's material is set to null.
            textureObj.material = (Material)Resources.Load(targetPath, typeof(Material));
        }

    }
}
