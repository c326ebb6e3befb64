/*
 * Static state that SamplePlane fills on press: the last scaled drag value and a flag that it
 * changed.
 */
using UnityEngine;

/*
 	利 SamplePlane.cs 得來實現球的 Rotate
 */
public class GlobeData
{
	public static bool isChange = false;
	public static float G_fDelta;		// 儲存 yDrag 滑動之 X 座標的值
}
