/*
 * Static fields visible to any script: a manager object, counters for a user speed estimate, an
 * item offset and an object list.
 */
using UnityEngine;
using System.Collections.Generic;

public class GlobeDataScript : MonoBehaviour
{
    public static GameObject objManagerObject = null;

    // User 速度估算，有多少点参与估算。
    public static int nListCount = 0;

    // User 速度估算，取值 nListCurIndex = (nListCurIndex + 1) % (nListCount)
    public static int nListCurIndex = 0;

    public static int nListItemOffset = 0;

    public static List<GameObject> ArryObject;
}
