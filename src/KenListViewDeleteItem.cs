/*
 * On each click destroys the last entry of the Player-tagged objects and re-lays out the Panel
 * grid.
 */
using UnityEngine;

public class KenListViewDeleteItem : MonoBehaviour {

    private UIGrid grid;

	// Use this for initialization
	void Start () {
        grid = GameObject.Find("Panel").GetComponent<UIGrid>();
	}
	
	// Update is called once per frame
	void Update () {
	
	}

    void OnClick()
    {
        GameObject[] tmpObj = GameObject.FindGameObjectsWithTag("Player");

        // With no tagged entries nothing is destroyed and the grid is left as it is.
        if (tmpObj.Length > 0)
        {
            int nOrder = tmpObj.Length - 1;
            Destroy(tmpObj[nOrder]);

            this.grid.repositionNow = true;
        }

    }
}
