/*
 * Turns horizontal swipes over a list item into one-step moves of the shared
 * GlobeDataScript.nListCurIndex, and keeps the list sliding toward that index. OnPress stores the
 * press point. OnDrag sets a left or right flag once the pointer passes the threshold. The next
 * OnPress call applies the flag and clears it. On release, the item at the new index is refilled
 * from its ClubItemData, and every frame Update eases the shared manager object toward the index.
 */
using UnityEngine;

public class ItemMove : MonoBehaviour 
{	
	/// <summary>
	/// Minimum horizontal travel before a drag counts as a swipe, in screen pixels because it is
	/// compared with differences of Input.mousePosition.
	/// </summary>
	public float fTheshold = 100.0f;
	private bool isTouch = false;
	Vector3 startPos;
	Vector3 endPos;

	private Vector2 fingerOffset = Vector2.zero;
	/// <summary>
	/// Set by OnDrag and cleared at the end of OnPress, so each flag moves the index at most one
	/// step per OnPress call.
	/// </summary>
	private bool isRight = false;
	private bool isLeft = false;
	private bool isOnDrag = false;
	
	void OnDrag(Vector2 delta)
	{
		if(!isTouch)
		{
			endPos = Input.mousePosition;
			fingerOffset = endPos - startPos;
		}
		
		// With the default of 100, a pointer 150 pixels right of the press point sets isRight and
		// 150 pixels left sets isLeft; a drag that swings both ways sets both.
		if(fingerOffset.x > fTheshold)
		{
			isRight = true;
			isOnDrag = true;			
		}
		
		if(fingerOffset.x < -fTheshold)
		{
			isLeft = true;
			isOnDrag = true;
		}	
	}
	
	
	void OnPress(bool isPressed)
	{
		if(isPressed)
		{
			startPos = Input.mousePosition;
		}

		// A left swipe advances only while another item follows, keeping the index at most
		// nListCount - 1.
		if(GlobeDataScript.nListCurIndex < GlobeDataScript.nListCount - 1)
		{
			if(isLeft == true)
			{
				GlobeDataScript.nListCurIndex = GlobeDataScript.nListCurIndex + 1;	
			}
		}
		
		// A right swipe steps back unless on the first item; with both flags set the steps cancel,
		// e.g. index 0 of 3 goes to 1 and back to 0.
		if(GlobeDataScript.nListCurIndex > 0)
		{
			if(isRight == true)
			{
				GlobeDataScript.nListCurIndex = GlobeDataScript.nListCurIndex - 1;
			}
		}

		if(!isPressed)
		{

		NGUIDebug.Log("class[ItemMove] func[OnPress] nListCurIndex:" + GlobeDataScript.nListCurIndex , Color.white); 		
		int vindex			= GlobeDataScript.nListCurIndex;
		GameObject nodes 	= GlobeDataScript.ArryObject[vindex];

		GameObject objectNum1 		= nodes.transform.FindChild("ItemNum1").gameObject;
		ClubItemData mClubItemData 	= nodes.GetComponent<ClubItemData>();
		nodes.transform.FindChild("ItemClub").gameObject.GetComponent<TextMesh>().text 				= mClubItemData.strSetKey;
		nodes.transform.FindChild("ItemLength").gameObject.GetComponent<TextMesh>().text 			= mClubItemData.strClubLength;
		nodes.transform.FindChild("ItemName").gameObject.GetComponent<TextMesh>().text 				= mClubItemData.strClubName;
		nodes.transform.FindChild("ItemScale").gameObject.GetComponent<TextMesh>().text 			= mClubItemData.strClubScale;
		nodes.transform.FindChild("ItemTorqueAngle").gameObject.GetComponent<TextMesh>().text 		= mClubItemData.strTorqueAngle;

		UISprite uiItem 									= nodes.transform.FindChild("item").gameObject.GetComponent<UISprite>();
		uiItem.spriteName 									= GetBGSpriteNameByID(mClubItemData.strClubID);
		string strNum 										= GetSpriteNumByID (mClubItemData.strClubID);

		GameObject objectNum 								= nodes.transform.FindChild("ItemNum").gameObject;
		UISprite uiItemNum 									= nodes.transform.FindChild("ItemNum").gameObject.GetComponent<UISprite>();
		string strNum1 										= string.Empty;
		// A single number sprite is used when one exists; otherwise a special lookup may give two
		// names joined by '|' for ItemNum and ItemNum1, and with neither the number object is
		// hidden.
		if(strNum == string.Empty)
		{
			strNum1 										= GetSpeSpriteNumByID (mClubItemData.strClubID);
			if(strNum1 != string.Empty)
			{
				string[] arrySp = strNum1.Split('|');

				uiItemNum.spriteName 						= arrySp[0];

				objectNum1.SetActiveRecursively(true);
				UISprite uiItemNum1 						= objectNum1.GetComponent<UISprite>();
				uiItemNum1.spriteName 						= arrySp[1];
			}
			else
			{
				objectNum.SetActiveRecursively(false);
			}
		}
		else
		{
			uiItemNum.spriteName 							= strNum;
		}
		
		NGUIDebug.Log("sprite atlas is :" + uiItem.atlas.ToString(),Color.white); 	
		NGUIDebug.Log("ClubID is :" + mClubItemData.strClubID,Color.white); 

		} 

		// Cleared on both press and release so a finished swipe is not applied again.
		isTouch = false;
		isLeft = false;
		isRight = false;
	}
	
	void Update()
	{	
		if(GlobeDataScript.objManagerObject!= null)
		{
			// Targets x = -(index × spacing), e.g. index 2 with spacing 300 gives -600; Lerp by
			// Time.deltaTime closes a fraction of the gap each frame, so the motion slows near the
			// target.
			GlobeDataScript.objManagerObject.transform.localPosition = Vector3.Lerp(GlobeDataScript.objManagerObject.transform.localPosition,new Vector3( -(GlobeDataScript.nListCurIndex*GlobeDataScript.nListItemOffset),0f,0f),Time.deltaTime*1f);		
		}
	}

	/// <summary>
	/// First group gives "Bg", the second group plus lw, sw, gw and pw give "i_Bg", "p1" gives
	/// "p1", and any other ID an empty string.
	/// </summary>
	public string GetBGSpriteNameByID(string vstrClubID)
	{
		string strID 					= string.Empty;
		if(vstrClubID == "0w" || vstrClubID == "d1" || vstrClubID == "3w" || vstrClubID == "4w" || vstrClubID == "5w" ||  
			vstrClubID == "7w"|| vstrClubID == "11w"|| vstrClubID == "13w"  || vstrClubID == "s3" || vstrClubID == "9w"  
			)//木杆
		{
			strID 					= "Bg";
		}
		
		if(vstrClubID == "0i" || vstrClubID == "1i" || vstrClubID == "2i" || vstrClubID == "3i"  || vstrClubID == "4i" || 
			vstrClubID == "5i"|| vstrClubID == "6i"|| vstrClubID == "7i"|| vstrClubID == "8i" || vstrClubID == "9i"
			)//铁杆
		{
			strID 					= "i_Bg";
		}

		if(vstrClubID == "lw" || vstrClubID == "sw" || vstrClubID == "gw" || vstrClubID == "pw")
		{
			strID 					= "i_Bg";
		}
		else if(vstrClubID == "p1")
		{
			strID 					= "p1";
		}
		return strID;
	}
	
	/// <summary>
	/// Returns "i" plus a number, e.g. "s3" gives "i3"; unlisted IDs such as "sw" return empty,
	/// which sends OnPress to GetSpeSpriteNumByID.
	/// </summary>
	public string GetSpriteNumByID(string vstrClubID)
	{
		string strID 					= string.Empty;
		if(vstrClubID == "0w" || vstrClubID == "0i")
		{
			strID 						= "i0";
		}
		
		if(vstrClubID == "d1" || vstrClubID == "1i")
		{
			strID 						= "i1";
		}
		if(vstrClubID == "2i")
		{
			strID 						= "i2";
		}
			
		if(vstrClubID == "3w" || vstrClubID == "3i"  || vstrClubID == "s3")
		{
			strID 						= "i3";
		}
		
		if(vstrClubID == "4w" || vstrClubID == "4i")
		{
			strID 						="i4";
		}
		
		if(vstrClubID == "5w" || vstrClubID == "5i")
		{
			strID 						= "i5";
		}
		if(vstrClubID == "6i")
		{
			strID 						= "i6";
		}

		if(vstrClubID == "7w" || vstrClubID == "7i")
		{
			strID 						= "i7";
		}	
		if(vstrClubID == "8i")
		{
			strID 						= "i8";
		}
		
		if(vstrClubID == "9i" || vstrClubID == "9w")
		{
			strID 						= "i9";
		}

		if(vstrClubID == "11w")
		{
			strID 						= "i11";
		}
		
		if(vstrClubID == "13w")
		{
			strID 						= "i13";
		}
		return strID;
	}
	
	/// <summary>
	/// "sw" gives "S|W", which OnPress splits into "S" and "W"; other IDs return empty.
	/// </summary>
	public string GetSpeSpriteNumByID(string vstrClubID)
	{
		string strID 					= string.Empty;
		if(vstrClubID == "sw")
		{
			strID 						= "S|W";
		}
		if(vstrClubID == "lw")
		{
			strID 						="L|W";
		}
		if(vstrClubID == "gw")
		{
			strID 						= "G|W";
		}
		if(vstrClubID == "pw")
		{
			strID 						= "P|W";
		}
		return strID;
	}
}
