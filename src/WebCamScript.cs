/*
 * Asks for webcam permission and, only if it is granted and at least one camera exists, streams
 * the first device onto this object's material.
 */
using UnityEngine;
using System.Collections;

public class WebCamScript : MonoBehaviour {
	
	public string deviceName;
	private WebCamTexture tex;
	
    IEnumerator Start() {
        yield return Application.RequestUserAuthorization(UserAuthorization.WebCam);
        if (Application.HasUserAuthorization(UserAuthorization.WebCam)) {
            WebCamDevice[] devices = WebCamTexture.devices;
            if (devices.Length == 0)
                yield break;
            deviceName = devices[0].name;
            // Requests 400×300 at 12 fps from the device; after Play the texture refreshes the
            // material each frame.
            tex = new WebCamTexture(deviceName, 400, 300, 12);
            renderer.material.mainTexture = tex;
            tex.Play();
        }
    }

    void OnDestroy() {
        if (tex != null)
            tex.Stop();
    }
}
