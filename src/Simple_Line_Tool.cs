/*
 * Draws a straight segment between two points as a stretched box. DrawLineWithTwoVector copies the
 * endpoints and width into a VisualVector and calls UpdateSprite, which creates the box once and
 * then moves, turns and scales it each call.
 */
using UnityEngine;
using System;

public class SimpleDrawLineTool : MonoBehaviour
{
    GameObject objFrom;
    GameObject objTo;

    GameObject objBeam;

    public Vector3 a = Vector3.zero;
    public Vector3 b = Vector3.zero;
    public float width = 0.02f;

    /// <summary>
    /// Reused on every call, so repeated calls move one box rather than creating new ones.
    /// </summary>
    VisualVector line = new VisualVector();

    public float speed = 0.1f;


    public void DrawLineWithTwoVector(Vector3 v0, Vector3 v1, string lineName)
    {
        
        a = v0;
        b = v1;
        line.width = width;

        line.offsetFrom = a;
        line.offsetTo = b;
        line.UpdateSprite(lineName);
    }

}

[Serializable]
public class VisualVector
{
    public GameObject prototype;
    public Transform parent;
    public GameObject objFrom;
    public GameObject objTo;
    public Vector3 offsetFrom = Vector3.zero;
    public Vector3 offsetTo = Vector3.zero;
    public float width = 0.1f;

    public GameObject sprite;

    /// <summary>
    /// Endpoints are the offsets plus the local positions of objFrom and objTo when set. The box
    /// sits at their midpoint, its right axis is turned along the segment, and its x scale is the
    /// segment length. Example: (0,0,0) to (2,0,0) gives center (1,0,0), right (-1,0,0) and scale
    /// (2, width, width).
    /// </summary>
    public bool UpdateSprite(string lineName)
    {
        try
        {
            Vector3 v_0 = offsetFrom;
            v_0 += null == objFrom ? Vector3.zero : objFrom.transform.localPosition;

            Vector3 v_1 = offsetTo;
            v_1 += null == objTo ? Vector3.zero : objTo.transform.localPosition;


            Vector3 v_2 = (v_0 + v_1)/2.0f;
            

            // Created only on the first call: a copy of prototype if one is set, otherwise a cube.
            if (null == sprite)
            {
               
                if (null == prototype)
                {
                    sprite = GameObject.CreatePrimitive(PrimitiveType.Cube);
                    sprite.name = lineName;
                }
                else
                {
                    sprite = (GameObject)MonoBehaviour.Instantiate(prototype, Vector3.zero, Quaternion.identity);
                    sprite.name =lineName;
                }
                

                sprite.transform.parent = parent;

            }

            sprite.transform.localPosition = v_2;
            sprite.transform.right = (sprite.transform.localPosition - v_1).normalized;

            float distance = Vector3.Distance(v_0, v_1);
            sprite.transform.localScale = new Vector3(distance, width, width);

        }
        catch (Exception e)
        {
            // Any exception is logged and reported as false.
            NGUIDebug.Log(e.Message);
            return false;
        }

        return true;
    }
}
