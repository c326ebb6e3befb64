using UnityEngine;

public class HistoryItem : MonoBehaviour {

	public GameObject spriteBackGround;
	public int ItemKey=0;
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}
	public void SetItemShow(bool bshow)
	{
		spriteBackGround.SetActiveRecursively(bshow);
	}
}
