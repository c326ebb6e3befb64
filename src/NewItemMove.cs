/*
 * Turns horizontal drags on a list item into one-step moves of the shared GlobeDataScript index
 * and shows the newly selected item's club data. OnPress stores the pointer position when pressed;
 * OnDrag measures horizontal travel from there and sets a left or right flag once the travel
 * passes fTheshold. On release OnPress moves the index one step within bounds, rewrites the
 * current item's text meshes and sprites from its ClubItemData, and clears the flags. Update eases
 * GlobeDataScript.objManagerObject toward the position for the current index every frame.
 */
using UnityEngine;

public class NewItemMove : MonoBehaviour {

	private bool 		isTouch		 = false;
	private bool 		isRight		 = false;
	private bool 		isLeft		 = false;
	private bool		isOnDrag	 = false;
	
	private Vector3 	startPos;
    private Vector3 	endPos;
    private Vector2 	fingerOffset = Vector2.zero;
	
    /// <summary>
    /// Horizontal distance in screen pixels a drag must pass before it counts as a swipe.
    /// </summary>
    public float		fTheshold	 = 100f;
	
	
	private void OnDrag(Vector2 delta){
		
		if (isTouch == false)
        {
            endPos = Input.mousePosition;
            // Travel is measured from the press point, and the Vector3 difference converts to
            // Vector2, dropping z: a press at x = 300 dragged to x = 150 gives -150, below -100,
            // so the left flag is set.
            fingerOffset = endPos - startPos;
        }

        if (fingerOffset.x > fTheshold)
        {
            isRight = true;
            isOnDrag = true;
        }

        if (fingerOffset.x < -fTheshold)
        {
            isLeft = true;
            isOnDrag = true;
        }
	}
	
    private void OnPress(bool isPressed)
    {
       
        if (isPressed)
        {
            startPos = Input.mousePosition;
        }
		
		// OnDrag sets the flags only while pressed and each OnPress call clears them at its end,
		// so the index moves on release. A left swipe steps to the next item and a right swipe to
		// the previous one, kept within 0 to nListCount - 1.
		if( GlobeDataScript.nListCurIndex < GlobeDataScript.nListCount - 1 && isLeft == true ){
			GlobeDataScript.nListCurIndex ++ ;
		}
		if( GlobeDataScript.nListCurIndex > 0 && isRight == true ){
			GlobeDataScript.nListCurIndex -- ;
		}

        if (!isPressed)
        {

            string strNum;
			string strSpeNum;
			NGUIDebug.Log("class[ItemMove] func[OnPress] nListCurIndex:"+GlobeDataScript.nListCurIndex,Color.white);
			int nIdex = GlobeDataScript.nListCurIndex;
			// ArryObject must hold an entry for the new index, and that object needs a
			// ClubItemData and the named child objects or these lookups throw.
			GameObject obj = GlobeDataScript.ArryObject[nIdex];
			GameObject objNum1 = obj.transform.FindChild("ItemNum1").gameObject; 
			ClubItemData objData = obj.GetComponent<ClubItemData>();
            GameObject objGroup = obj.transform.FindChild("ItemClub").gameObject;
            objGroup.GetComponent<TextMesh>().text = objData.strSetKey;
            GameObject objLength = obj.transform.FindChild("ItemLength").gameObject;
            objLength.GetComponent<TextMesh>().text = objData.strClubLength;
            GameObject objName = obj.transform.FindChild("ItemName").gameObject;
            objName.GetComponent<TextMesh>().text = objData.strClubName;
            GameObject objScale = obj.transform.FindChild("ItemScale").gameObject;
            objScale.GetComponent<TextMesh>().text = objData.strClubScale;
            GameObject objTorqueAngle = obj.transform.FindChild("ItemTorqueAngle").gameObject;
            objTorqueAngle.GetComponent<TextMesh>().text = objData.strTorqueAngle;

            GameObject objItem = obj.transform.FindChild("item").gameObject;
			UISprite tItemSprite = objItem.GetComponent<UISprite>();
			tItemSprite.spriteName = GetBGSpriteNameByID(objData.strClubID);

			// A numeral sprite is tried first; for an ID with none, a two-part name such as "S|W"
			// for "sw" is split into sprites for ItemNum and ItemNum1, and when neither lookup
			// gives a name, as for "p1", ItemNum is hidden.
			strNum = GetSpriteNumByID(objData.strClubID);
			GameObject objNum		 = obj.transform.FindChild("ItemNum").gameObject;
            UISprite   objNumSprite	 = obj.transform.FindChild("ItemNum").gameObject.GetComponent<UISprite>();
			NGUIDebug.Log(strNum,Color.white);
			strSpeNum = string.Empty;
			if( strNum == string.Empty ){		
				
				strSpeNum = GetSpeSpriteNumByID(objData.strClubID);


				if( strSpeNum != string.Empty ){
					
					string[] strSpeSpliteNum = strSpeNum.Split(new char[] { '|' });
					
					objNumSprite.spriteName = strSpeSpliteNum[0];
					
					objNum1.SetActiveRecursively(true);
					UISprite objNumSprite1	 = objNum1.GetComponent<UISprite>();
					objNumSprite1.spriteName = strSpeSpliteNum[1];
				}else{
					objNum.SetActiveRecursively(false);
				}
			}else{
				objNumSprite.spriteName = strNum;
			}
			NGUIDebug.Log("sprite atlas is :"+tItemSprite.atlas.ToString(),Color.white);
			NGUIDebug.Log("ClubID is :"+objData.strClubID,Color.white);
			

        }

        isTouch = false;
        isLeft = false;
        isRight = false;

    }
	
	private void Update(){
		
		if( GlobeDataScript.objManagerObject != null ){
		
			// The container eases toward x = -(index × offset) by a Time.deltaTime fraction per
			// frame: index 2 with offset 400 targets -800, and at 60 frames per second each frame
			// covers about a sixtieth of the remaining gap.
			GlobeDataScript.objManagerObject.transform.localPosition = Vector3.Lerp(GlobeDataScript.objManagerObject.transform.localPosition, new Vector3(-(GlobeDataScript.nListCurIndex*GlobeDataScript.nListItemOffset),0,0),Time.deltaTime*1);
		}
	}
	
	public string GetBGSpriteNameByID( string vstrClubID ){
		
		string strBGSpriteName = string.Empty;		
		
		// The three ID groups do not overlap; an ID outside all of them returns an empty sprite
		// name.
		if( vstrClubID == "0w" || vstrClubID == "d1"|| vstrClubID == "3w"|| vstrClubID == "4w"
		   || vstrClubID == "5w" || vstrClubID == "7w" || vstrClubID == "11w" ||vstrClubID == "13w" 
		   || vstrClubID == "s3" || vstrClubID == "9w"){
			
			strBGSpriteName = "Bg";
		}
		
		
		if( vstrClubID == "0i" || vstrClubID == "1i"|| vstrClubID == "2i"|| vstrClubID == "3i"
		   || vstrClubID == "4i" || vstrClubID == "5i" || vstrClubID == "6i" ||vstrClubID == "7i" 
		   || vstrClubID == "8i" || vstrClubID == "9i"){
			
			strBGSpriteName = "i_Bg";
		}
		
		if( vstrClubID == "lw" || vstrClubID == "sw" || vstrClubID == "gw" || vstrClubID == "pw"){
			strBGSpriteName = "i_Bg";
		}else if(vstrClubID == "p1"){
			strBGSpriteName = "p1";
		}
		
		return strBGSpriteName;
	}
	
	
	public string GetSpriteNumByID( string vstrClubID ){
		
		string strSpriteNum = string.Empty;
		
		// These are separate ifs, but no ID is listed twice, so at most one assignment runs: "9w"
		// yields "i9", while "sw" yields an empty string and sends OnPress on to
		// GetSpeSpriteNumByID.
		if( vstrClubID == "0w" || vstrClubID == "0i" ){
			strSpriteNum = "i0";
		}if( vstrClubID == "d1" || vstrClubID == "1i" ){
			strSpriteNum = "i1";
		}if( vstrClubID == "2i" ){
			strSpriteNum = "i2";
		}if( vstrClubID == "3w" || vstrClubID == "3i" || vstrClubID == "s3" ){
			strSpriteNum = "i3";
		}if( vstrClubID == "4w" || vstrClubID == "4i" ){
			strSpriteNum = "i4";
		}if( vstrClubID == "5w" || vstrClubID == "5i" ){
			strSpriteNum = "i5";
		}if( vstrClubID == "6i" ){
			strSpriteNum = "i6";
		}if( vstrClubID == "7w" || vstrClubID == "7i" ){
			strSpriteNum = "i7";
		}if( vstrClubID == "8i" ){
			strSpriteNum = "i8";
		}if( vstrClubID == "9i" || vstrClubID == "9w" ){
			strSpriteNum = "i9";
		}if( vstrClubID == "11w" ){
			strSpriteNum = "i11";
		}if( vstrClubID == "13w" ){
			strSpriteNum = "i13";
		}
		
		return strSpriteNum;
	}
	
	public string GetSpeSpriteNumByID( string vstrClubID ){
		
		string strSpriteNum = string.Empty;
		
		// Returns two sprite names joined by '|', which OnPress splits apart; any other ID returns
		// an empty string.
		if( vstrClubID == "sw" ){
			strSpriteNum = "S|W";
		}if( vstrClubID == "lw" ){
			strSpriteNum = "L|W";
		}if( vstrClubID == "gw" ){
			strSpriteNum = "G|W";
		}if( vstrClubID == "pw" ){
			strSpriteNum = "P|W";
		}
		
		return strSpriteNum;
	}
	
}
