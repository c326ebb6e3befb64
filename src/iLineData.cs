/*
 * Samples a parabola, rotated by the fixed sine and cosine values, at 285 evenly spaced steps and
 * returns the points as text. getLineData first fills the parameter list and then derives x, y and
 * z from it, so the order of those calls matters. Each call appends to the same lists, so repeated
 * calls make them grow while only the first 285 entries are read. The z coordinate is a constant,
 * the y curve, or its negation, chosen by deformScope.
 */
using System.IO;
using UnityEngine;
using System.Collections.Generic;

public class iLineData : MonoBehaviour
{
    List<float> xValues;
    List<float> yValues;
    List<float> zValues;
    List<float> tValues;
    
    float sinV = -0.5f;
    float cosV = 0.866f;
    

    int pointCount = 285;

    public iLineData()
    {
        xValues = new List<float>();
        yValues = new List<float>();
        zValues = new List<float>();
        tValues = new List<float>();
    }

    private void initValues()
    {
        this.tValues = this.getTValues();
        this.xValues = this.getXValue();
        this.yValues = this.getYValue();
        this.zValues = this.getZValue();
    }

    public string getLineData()
    {
        this.initValues();

        System.Text.StringBuilder sb = new System.Text.StringBuilder();

        for (int i = 0; i < this.pointCount; i++)
        {
            // Each point is written as x,y,z followed by ",|", so the pipe separates points and
            // every field ends with a comma.
            sb.Append(xValues[i] + "," + yValues[i] + "," + zValues[i] + ",|");
        }

        // Removes only the final pipe; one point (1,2,3) gives "1,2,3,".
        return sb.ToString().Substring(0, sb.ToString().Length - 1);
    }

    public string getTestLineData()
    {
        return File.ReadAllText(Application.dataPath + "/Sample/FlightPoints0.txt");
    }

    List<float> getXValue()
    {
        for (int i = 0; i < this.pointCount; i++)
        {
            // At t=2 the squared term is zero, so x = 0.866*2 + (-0.5)*(-2) = 2.732.
            xValues.Add(cosV * tValues[i] + sinV * (0.5f * Mathf.Pow(tValues[i] - 2, 2) - 2));
        }

        return xValues;
    }

    List<float> getYValue()
    {
        for (int i = 0; i < this.pointCount; i++)
        {
            yValues.Add(sinV * tValues[i] - cosV * (0.5f * Mathf.Pow(tValues[i] - 2, 2) - 2));
        }

        return yValues;
    }

    List<float> getZValue()
    {
        for (int i = 0; i < this.pointCount; i++)
        {           
            if (this.deformScope == DEFORM_SCOPE.MIDDLE_SCOPE)
            {
                zValues.Add(1);
            }
            else if (this.deformScope == DEFORM_SCOPE.LEFT_SCOPE)
            {
                zValues.Add(sinV * tValues[i] - cosV * (0.5f * Mathf.Pow(tValues[i] - 2, 2) - 2));

            }
            else
            {
                float z = sinV * tValues[i] - cosV * (0.5f * Mathf.Pow(tValues[i] - 2, 2) - 2);
                zValues.Add(-z);
            }
        }

        return zValues;
    }

    List<float> getTValues()
    {
        for (int i = 0; i < this.pointCount; i++)
        {
            // Steps of 0.01 give t from 0 to 2.84 over the 285 points.
            tValues.Add(i * 0.01f);
        }

        return tValues;
    }

    public enum DEFORM_SCOPE
    {
        MIDDLE_SCOPE,
        LEFT_SCOPE,
        RIGHT_SCOPE
    }
    public DEFORM_SCOPE deformScope = DEFORM_SCOPE.MIDDLE_SCOPE;
}
