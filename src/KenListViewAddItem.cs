/*
 * On each click appends a new list entry, loaded from the ButtonItem resource, under the object
 * named Panel and makes that Panel's UIGrid lay its children out again.
 */
using UnityEngine;

public class KenListViewAddItem : MonoBehaviour {

    private UIGrid grid;

	// Use this for initialization
	void Start () {
        this.grid = GameObject.Find("Panel").GetComponent<UIGrid>();
	}
	
	// Update is called once per frame
	void Update () {
	
	}

    void OnClick()
    {
        GameObject newObj = (GameObject)Instantiate(Resources.Load("ButtonItem"));
        GameObject[] tmpObj = GameObject.FindGameObjectsWithTag("Player");
        // Counted before the new entry is tagged, so with three tagged entries present the new one
        // is named ButtonItem4.
        int nOrder = tmpObj.Length;

        newObj.name = "ButtonItem" + (nOrder + 1).ToString();
        newObj.transform.parent = GameObject.Find("Panel").transform;
        newObj.tag = "Player";

        GameObject tmpItem = newObj;
        tmpItem.transform.localPosition = new Vector3(0, 0, 0);
        // Each entry is placed at the Panel's origin; the grid repositioning below then moves it
        // into its slot.
        tmpItem.transform.localScale = new Vector3(174, 52, 0);

        this.grid.repositionNow = true;
    }
}
