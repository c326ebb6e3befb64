/*
 * On start, clones TempButtonObject four times and passes each clone to MenuObject with a
 * separator, which adds eight grid children.
 */
using UnityEngine;

public class TestPopUpListManagement : MonoBehaviour
{
    public MenuManager MenuObject;
    public GameObject TempButtonObject;

	// Use this for initialization
	void Start () {
        TestMenuFunction();
	}

	// Update is called once per frame
	void Update () {
	
	}

    private void TestMenuFunction()
    {
        for (int i = 0; i < 4; i++)
        {
            GameObject temp  = (GameObject)Instantiate(TempButtonObject);
            MenuObject.AddItem2Menu(temp, true);
        }
    }
}
