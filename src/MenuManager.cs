/*
 * Puts given objects under an NGUI UIGrid, optionally each followed by a copy of a separator
 * prefab, and asks the grid to lay them out again. It can also log the name of the last object the
 * UI camera hit.
 */
using UnityEngine;

public class MenuManager : MonoBehaviour {

    public string functionName = "OnActivate";
    public GameObject LineObject;

    public UIGrid GridObejct;
    public GameObject eventReceiver;

    public bool bNeedClick = false;

    private bool bMenuOpen = false;

    // Use this for initialization
    void Start()
    {
        // Only logs the missing grid; nothing else stops later calls.
        if (GridObejct == null)
        {
            Debug.LogError("Menu need a UITable!");
        }
        
    }

    // Update is called once per frame
    void Update()
    {

    }

    /// <summary>
    /// grindChildCount starts at the grid's current child count, so each item and its separator
    /// get their own numbered names.
    /// </summary>
    public void AddItem2Menu(GameObject vObject, bool bNeedLine = false)
    {
        GameObject lineObject = null;
        Vector3 tempLineScale = Vector3.zero;
        int grindChildCount = GridObejct.transform.childCount;

        vObject.transform.parent = GridObejct.transform;
        vObject.transform.localPosition = Vector3.zero;
        vObject.transform.localScale = Vector3.one;
        vObject.name = string.Format("{0}_Line",grindChildCount);

        grindChildCount++;

        if (bNeedLine)
        {
            lineObject = (GameObject)Instantiate(LineObject);
            lineObject.name = string.Format("{0}_Line", grindChildCount);
            // The prefab's own scale is reapplied after reparenting, so the separator keeps its
            // size under the grid.
            tempLineScale = LineObject.transform.localScale;
            lineObject.transform.parent = GridObejct.transform;
            lineObject.transform.localPosition = Vector3.zero;
            lineObject.transform.localScale = tempLineScale;
            grindChildCount++;
        }

        // Sets the grid to lay out its children again on its next update.
        GridObejct.repositionNow = true;
    }
    #region Player PC InPut
    void OnMenuOtherClick()
    {
        if (bNeedClick)
        {
            // Reads whatever the UI camera last hit when bNeedClick is set.
            GameObject detectedObject = UICamera.lastHit.transform.gameObject;
            Debug.Log("Hitting the Object:" + detectedObject.name);
        }
    }
    #endregion 
}
