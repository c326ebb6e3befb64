/*
 * Callbacks a web view raises when a page load starts, finishes or fails.
 */
namespace Kogarasi.WebView{
	
	public interface IWebViewCallback {
		void onLoadStart(string url);
		void onLoadFinish(string url);
		void onLoadFail(string url);
	}
}
