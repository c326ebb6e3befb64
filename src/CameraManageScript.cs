using UnityEngine;

public class CameraManageScript : MonoBehaviour {

	//A GUITexture to show the webcam texture on
	public GUITexture myCameraTexture;
	private WebCamTexture webCameraTexture;

	// Use this for initialization
	void Start () {
		//this part will load all webcams
		//when the number "i" is matched with a camera that is not front facing
		//it will use "i" in the array "devices" to open the camera
		for(int i = 0; i < WebCamTexture.devices.Length; i++){
			//If you want to use front camera please change "isFrontFacing == false"
			//in mac webcam it will return name FaceTime HD Camera (built-in) as front.
			if(WebCamTexture.devices[i].isFrontFacing == false){
				webCameraTexture = new WebCamTexture(WebCamTexture.devices[i].name, Screen.width, Screen.height);
				myCameraTexture.transform.localScale = new Vector3 (1f, 1f, 1f);
			}
		}
		//if no camera that is not front facing was found, use the default camera
		if(webCameraTexture == null){
			webCameraTexture = new WebCamTexture(Screen.width, Screen.height);
		}
		//this will put the webcam on the texture
		myCameraTexture.texture = webCameraTexture;
		//starts the camera
		webCameraTexture.Play ();
	}

	public void ShowCamera(){
		//This will enable the myCameraTexture and start the camera


		myCameraTexture.enabled = true;
		webCameraTexture.Play ();
	}

	public void HideCamera(){
		//When you are finished with the camera call this function the camera will stop
		//and the guitexture will be disabled.
		myCameraTexture.enabled = false;
		webCameraTexture.Stop ();
	}

	void OnGUI(){
		//Testing the script without 2 buttons here. ;)
		if(GUI.Button(new Rect (0, 0, 100, 100), "ON/OFF")){
			if(webCameraTexture.isPlaying){
				HideCamera();
			}else{
				ShowCamera();
			}
		}
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
