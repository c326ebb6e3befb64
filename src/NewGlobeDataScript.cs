/*
 * Static list state shared by every instance: manager object, item count, current index, item
 * offset, objects.
 */
using UnityEngine;
using System.Collections.Generic;

public class NewGlobeDataScript : MonoBehaviour {
	
	public static GameObject objManagerObject ;
	public static int		nListCount			= 0;
	public static int		nListCurIndex		= 0;
	public static int		nListItemOffset		= 0;
	
	public static List<GameObject> ArryObject ;
	
}
