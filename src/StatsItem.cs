/*
 * Carries two public integers, referSwingKey and referSwingMode, per object.
 */
using UnityEngine;

public class StatsItem : MonoBehaviour {
	
	public int referSwingKey;
	public int referSwingMode;
}
