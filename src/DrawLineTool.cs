using UnityEngine;


//////////////////////////////
///Example For Cur Tool
///	Start()
/// DrawLineTool.DrawLineAutoWithVectors(new Vector3[]{new Vector3(-2, -6, -1),new Vector3(1, -2.5f, -1),new Vector3(5, -3.5f, -1) });
//////////////////////////
public class DrawLineTool : MonoBehaviour
{

    public static VectorLine orbitLine;

    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
    }

    public static void DrawLineAutoWithVectors(Vector3[] vectors)
    {
        orbitLine = new VectorLine("OrbitLine", vectors, null, 2.0f, LineType.Continuous);

        Vector.SetColor(orbitLine, Color.red);

        Vector.DrawLine3DAuto(orbitLine);

    }
}
