using UnityEngine;

public class UIManagerPluginTest : MonoBehaviour {
    
    public Vector2 InfoPanelSize;
    float hSliderValue;
    float sliderValure;
	// Use this for initialization
	void Start () {
        
	
	}
	
	// Update is called once per frame
	void Update () {
        if (sliderValure != hSliderValue)
        {
            sliderValure = hSliderValue;
            Debug.Log("change: " + sliderValure);
        }
	}

    void OnGUI()
    {

    }
}
