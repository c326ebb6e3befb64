/*
 * Holds one entry's key, count, score and club string on a component, each read and written
 * through a paired getter and setter with no checks, so any value, including null for the club, is
 * stored as given.
 */
using UnityEngine;

public class CItem : MonoBehaviour {
	private int m_nItemKey;		//KEY
	private int m_nItemTime;		//连击数
	private int m_nItemScore;	//分数
	private string m_strItemClub;	//杆型

	public int GetItemKey(){
		return m_nItemKey;
	}
	public void SetItemKey(int nKey){
		m_nItemKey = nKey;
	}
	public int GetItemTime(){
		return m_nItemTime;
	}
	public void SetItemTime(int nTime){
		m_nItemTime = nTime;
	}
	public int GetItemScore(){
		return m_nItemScore;
	}
	public void SetItemScore(int nScore){
		m_nItemScore = nScore;
	}
	public string GetItemClub(){
		return m_strItemClub;
	}
	public void SetItemClub(string strClub){
		m_strItemClub = strClub;
	}
}
