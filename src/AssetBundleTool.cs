/*
 * Downloads an asset bundle through Unity's cache and instantiates one UIAtlas asset from it. The
 * public constructor stores the site, package name, asset name and version. It then adds a
 * component to a new GameObject, and that component hosts the StartToDownLoad coroutine.
 * GetDownObject returns null until the coroutine has found the clone.
 */
using UnityEngine;
using System.Collections;

public class AssetBundleTool : MonoBehaviour
{
	
	private  GameObject _DownLoadGameObject = null;
	
	private string _HttpWebSite;
	private string _AssetBundlePackageName;
	private string _AssetBundleName;
	
	private int _nVersion;
	
	public AssetBundleTool(string strHttpURL,string strAssetPackageName, string strAssetName, int nVer = 1)
	{
		// Any empty argument returns early, and no download is started.
		if(strHttpURL.Equals(string.Empty))
		{
			return;
		}
		_HttpWebSite = strHttpURL;
		
		if(strAssetPackageName.Equals(string.Empty))
		{
			return;
		}
		_AssetBundlePackageName = strAssetPackageName;
		
		if(strAssetName.Equals(string.Empty))
		{
			return;
		}
		_AssetBundleName = strAssetName;
		
		_nVersion = nVer;
		
		// call start looding it and
		GameObject runner = new GameObject("AssetBundleTool_" + _AssetBundleName);
		// The coroutine is built from this instance, so it reads and writes these fields. The new
		// component only runs it.
		runner.AddComponent<AssetBundleTool>().StartCoroutine(StartToDownLoad());
	}
	
	private AssetBundleTool()
	{
	}
	
	IEnumerator StartToDownLoad()
	{
		if (_DownLoadGameObject != null) 
		{
			Destroy(_DownLoadGameObject);
			yield return new WaitForSeconds(0.1f);
		}
		// combine the wetbsite str;
		string strhttpurl = null;
		strhttpurl = ConbineWebSite();
		
        // LoadFromCacheOrDownload needs the cache system to be ready, so the coroutine waits one
        // frame at a time until it is.
        while (Caching.ready == false)
            yield return null;
		
		// A cached bundle of the same version number is reused instead of being downloaded again.
		using (WWW www = WWW.LoadFromCacheOrDownload(strhttpurl, _nVersion)) 
		{
			print("This Version is:" + _nVersion);
			yield return www;
			if (www.error != null)
			{
				print("Download Error!");
				throw new System.Exception("WWW download:" + www.error);
			}
			AssetBundle assetBundle = www.assetBundle;
			print("Get AssetBunfle success");
			Instantiate(assetBundle.Load(_AssetBundleName, typeof(UIAtlas)));
			// Finds the new object by the (Clone) suffix that Instantiate adds to its name.
			_DownLoadGameObject = GameObject.Find(_AssetBundleName + "(Clone)");
			assetBundle.Unload(false);
		} // memory is freed from the web stream (www.Dispose() gets called implicitly)
		
	}
	
	/// <summary>
	/// Conbine the website.
	/// </summary>
	/// <returns>
	/// The website.
	/// </returns>
	private string ConbineWebSite()
	{
		string strWebURL = string.Empty;
		strWebURL = "http://" + _HttpWebSite + "/" + _AssetBundlePackageName + ".Asset";
		return strWebURL;
	}
	
	
	/// <summary>
	/// Gets the down object.
	/// return _DownLoadGameObject;
	/// </summary>
	/// <returns>
	/// The down object.
	/// </returns>
	public GameObject GetDownObject()
	{
		return _DownLoadGameObject;
	}
}
