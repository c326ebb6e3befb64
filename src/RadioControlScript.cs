/*
 * Treats the children that carry a UICheckbox as one radio group. SelectIndex counts only those
 * children, in sibling order. Reading it gives the position of the first checked box. Writing it
 * checks the box at the given position.
 */
using UnityEngine;

public class RadioControlScript : MonoBehaviour
{
	public RadioControlScript()
	{}
	public int SelectIndex
	{
		get
		{
			GameObject tchild = null;
			UICheckbox tcheck = null;
			int index = 0;
			// Children without a UICheckbox are skipped and do not advance index: for children
			// [label, boxA, boxB checked] the result is 1, and -1 if none is checked.
			for(int i=0; i<transform.GetChildCount(); i++)
			{
				tchild = transform.GetChild(i).gameObject;
				if(tchild == null)
					return -1;
				tcheck = tchild.GetComponent<UICheckbox>();
				if(tcheck == null)
					continue;
				if (tcheck.isChecked)
				{
					return index;
				}
				else
				{
					index++;
				}
			}
			
			return -1;
		}
		set
		{
			GameObject tchild = null;
			UICheckbox tcheck = null;
			int index = 0;
			// for
			for(int i=0; i<transform.GetChildCount(); i++)
			{
				tchild = transform.GetChild(i).gameObject;
				// gameobject is null
				if(tchild == null)
					return;
				// get checkbox
				tcheck = tchild.GetComponent<UICheckbox>();
				// checkbox is null
				if(tcheck == null)
					continue;
				// A negative or out-of-range value never matches, so the loop ends without
				// checking any box.
				if(value == index)
				{
					tcheck.isChecked = true;
					return;
				}
				else
				{
					index++;
				}
			}
		}	// set value
	}
}
