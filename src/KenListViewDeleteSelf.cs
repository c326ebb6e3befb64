using UnityEngine;

public class KenListViewDeleteSelf : MonoBehaviour {

    private UIGrid grid;
    public string RootItemName;

	// Use this for initialization
	void Start () {
        this.grid = GameObject.Find("Panel").GetComponent<UIGrid>();
	}
	
	// Update is called once per frame
	void Update () {
	
	}

    void OnClick()
    {
        //The root item is kept, please don't delete it.
        string strItemName = this.gameObject.name;

        if (strItemName != this.RootItemName)
        {
            Destroy(this.gameObject);
        }

        this.grid.repositionNow = true;
    }
}
