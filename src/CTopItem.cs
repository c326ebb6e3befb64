/*
 * Keeps one integer key on a component behind a getter and setter.
 */
using UnityEngine;

public class CTopItem : MonoBehaviour {

	private int m_nTopItemKey;		//KEY

	public int GetTopItemKey(){
		return m_nTopItemKey;
	}
	public void SetTopItemKey(int nkey){
		m_nTopItemKey = nkey;
	}
}
