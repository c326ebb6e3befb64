/*
 * Stand-in for the Kogarasi web view plug-in's WebViewBehavior (a native web page over the app): it
 * keeps the address, margins and visibility it is given, and on the frame after LoadURL reports to
 * its IWebViewCallback onLoadStart, then onLoadFinish, or onLoadFail for a file:// address whose file
 * is missing (file:///android_asset/ is the assets folder in Application.dataPath). No page is shown.
 */
using UnityEngine;
using Kogarasi.WebView;
using System.IO;

public class WebViewBehavior : MonoBehaviour
{
	string url, loading;
	bool visible;
	int left, top, right, bottom;
	IWebViewCallback callback;

	public void LoadURL(string url) { this.url = loading = url; }
	public void SetMargins(int left, int top, int right, int bottom) { this.left = left; this.top = top; this.right = right; this.bottom = bottom; }
	public void SetVisibility(bool visible) { this.visible = visible; }
	public void setCallback(IWebViewCallback callback) { this.callback = callback; }

	void Update()
	{
		if (loading == null) return;
		string u = loading;
		loading = null;
		if (callback == null) return;
		callback.onLoadStart(u);
		if (u.StartsWith("file://") && !File.Exists(LocalPath(u))) callback.onLoadFail(u);
		else callback.onLoadFinish(u);
	}

	static string LocalPath(string u)
	{
		string p = u.Substring("file://".Length);
		const string assets = "/android_asset/";
		return p.StartsWith(assets) ? Path.Combine(Application.dataPath, "assets", p.Substring(assets.Length)) : p;
	}
}
