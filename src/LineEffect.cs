/*
 * Chains two scale tweens: StartEffect enables the tween on VObject, and VerticalFinish then
 * enables the one on HObject.
 */
using UnityEngine;

public class LineEffect : MonoBehaviour
{
    //主
    public GameObject HObject;

    //从
    public GameObject VObject;

    public bool CanStart = true;

	void Start ()
    {
	}
	
	
	void Update ()
    {
	}

    public void StartEffect()
    {
        // CanStart gates only the first tween; VerticalFinish runs regardless.
        if(CanStart)
        ((Behaviour)VObject.GetComponent<TweenScale>()).enabled = true;
    }

    public void VerticalFinish()
    {
        NGUIDebug.Log("Vertical Finish!!!", Color.white);
        ((Behaviour)HObject.GetComponent<TweenScale>()).enabled = true;
    }
}
