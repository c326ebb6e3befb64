/*
 * Tracks an open or closed flag, starting closed, through a setter and getter; the stored name is
 * never read here.
 */
using UnityEngine;

public class FatherItemData : MonoBehaviour {
	private bool thisItemIsOpen=false;
	private string strSpriteName;
	public FatherItemData(string _name)
	{
		strSpriteName = _name;
	}
	public void SetItemOpen(bool vfalge)
	{
		this.thisItemIsOpen = vfalge;
	}
	public bool GetItemOpen()
	{
		return this.thisItemIsOpen;
	}
}
