/*
 * Downloads a versioned asset package from a host typed into NGUI inputs, instantiates a UIAtlas
 * from it and shows it on vSprite. The button starts the coroutine, which first destroys the atlas
 * object from the previous run, builds the URL and waits for the cache. It then loads the package,
 * unpacks the named asset and hands the result to LoadTheObject.
 */
using UnityEngine;
using System.Collections;

public class DemoDownloadInEditor : MonoBehaviour {
	private GameObject Obj;
	public string stringAssetPackageName;
	public string AssetName;
	
	public UISprite vSprite;
	
	public UIInput HttpSite;
	public UIInput InputAssetPackageName;
	public UIInput InputAssetName;
	public UIInput InputVersion;
	
	public UILabel ErrorLabel;
	
	public bool bDownLoad;
	public bool bDeleteAssetInMemory;
	
	private GameObject vTmpObject;
	
	private int nVersion;
	
	/// 下載按鈕
	public void OnButtonClick(){
		// Starting the coroutine by name lets StopCoroutine("StartToDownLoad") stop it.
		StartCoroutine("StartToDownLoad");
	}
	
	/// 開始下載
	IEnumerator StartToDownLoad() {
	
		if( vTmpObject != null )
		{
			Destroy(vTmpObject);

			yield return new WaitForSeconds(0.1f);
		}
		
		if( !ErrorLabel.text.Equals(string.Empty) )
			ErrorLabel.text = string.Empty;
		
		string vstrWebSite = HttpSite.label.text;
		
		stringAssetPackageName = InputAssetPackageName.label.text;
		AssetName = InputAssetName.label.text;
		
		try{
			// An empty, non-numeric or overflowing version text throws, and the catch falls back
			// to 1.
			nVersion = int.Parse(InputVersion.label.text);
		}catch{
			nVersion = 1;
		}

			string httpUrl ="http://"+vstrWebSite+"/"+stringAssetPackageName+".Asset"; 
       
        Debug.Log(httpUrl);

		// LoadFromCacheOrDownload needs the cache to be ready first.
		while (!Caching.ready)
			yield return null;

		// The same URL with the same version is served from the cache, while a different version
		// number downloads again.
		using(WWW www = WWW.LoadFromCacheOrDownload(httpUrl,nVersion))
		{		
			Debug.Log("The Version is:"+nVersion);
		
	        while (!www.isDone)
	        {
				print(string.Empty + www.progress);
				yield return 1;
			}
	       
				if (www.error != null)
				{
					ErrorLabel.text = "Download Error!";
					// The exception ends the coroutine; the label is set first so the user sees
					// the failure.
					throw new global::System.Exception("WWW download:" + www.error);
				}
	
	        // 取得AssetBundle object
			AssetBundle assetBundle = www.assetBundle; 

			Debug.Log("Get AssetBunfle success");

	 				
	                // With bDownLoad set, the asset is loaded but nothing is instantiated, so
	                // vTmpObject stays destroyed and LoadTheObject changes nothing.
	                if(bDownLoad)
					    assetBundle.Load( AssetName );
					else 
					{
						Instantiate( assetBundle.Load( AssetName,typeof(UIAtlas)) );
						// Instantiate appends "(Clone)" to the name, which is the name this lookup
						// expects.
						vTmpObject = GameObject.Find(AssetName+"(Clone)");
					}
					// 後面的參數設定為true，是連 Unity 網路緩存一起就UnloadAssetBundle.
					assetBundle.Unload(false);
					
					LoadTheObject();

			
		}
    }
    
    void LoadTheObject(){
    	
    	if(vTmpObject!=null){
    	    // The atlas must contain a sprite named "editclub".
    	    vSprite.atlas = vTmpObject.gameObject.GetComponent<UIAtlas>();
    	    vSprite.spriteName = "editclub";
    		}
    }
    
    void OnCleanClick() {
		// Only detaches the atlas; the instantiated object stays alive.
		vSprite.atlas = null;
	}
}
