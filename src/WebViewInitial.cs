/*
 * Opens a local tips page in a web view when the scene starts, choosing the page by the saved
 * language and placing it below a header margin. The callback class only logs when a page starts
 * loading, finishes or fails.
 */
using System;
using Kogarasi.WebView;
using UnityEngine;

class WebViewCallbackTest : IWebViewCallback	
{
		public void onLoadStart (string url)
		{
				Debug.Log("call onLoadStart : " + url);
		}

		public void onLoadFinish (string url)
		{							
				Debug.Log("call onLoadFinish : " + url);

		}

		public void onLoadFail (string url)
		{							
				Debug.Log("call onLoadFail : " + url);
		}
}
	
public class WebViewMaker : MonoBehaviour {

		private WebViewCallbackTest m_callback;
		
		void Start()
		{

				m_callback = new WebViewCallbackTest();

				WebViewBehavior webview = GetComponent<WebViewBehavior> ();
			
				if (webview != null) {

						// GetString returns an empty string for a missing key, so a missing
						// language falls through to the default page; only "ja" and "de" select
						// other pages.
						string language = PlayerPrefs.GetString ("language");
						if ("ja".Equals (language)) {
								webview.LoadURL ("file:///android_asset/1_tips/index.html");	
						}else if ("de".Equals(language)) {
					webview.LoadURL ("file:///android_asset/2_tips/index.html");
				}
						else {
								webview.LoadURL ("file:///android_asset/0_tips/index.html");
						}

						// Header height as a share of a 1440-unit height; the fallback margin is
						// 720 times this share, which is 75 before the int cast.
						float webViewHeightPercent = 150.0f / 1440.0f;
						
						print ("header Percent is:" + webViewHeightPercent);

						AndroidGeneration model = AndroidDeviceHelper.getCurrentAndroidDevice ();

						// The one recognised device model gets a fixed top margin of 108.
						if (model == AndroidGeneration.Android_19201080) {
								print ("Catch Android 19201080");
								webview.SetMargins (0, 108, 0, 0);
						} else {
								webview.SetMargins (0, (int)(720f * webViewHeightPercent), 0, 0);
						}
					
						webview.SetVisibility (true);					
						webview.setCallback(m_callback);	
				}
		}

}
