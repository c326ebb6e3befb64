using UnityEngine;

public class GuideManager : MonoBehaviour
{
	// Use this for initialization
    void Start()
    {
    }
	
	// Update is called once per frame
	void Update ()
    {
	}

    public void OnClick(GameObject vobject)
    {
        if (vobject.active)
        {
            vobject.SetActiveRecursively(false);   
        }
    }
}
