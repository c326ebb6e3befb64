/*
 * Makes the object drift around its starting spot by retargeting its TweenPosition at random
 * offsets. Start records the local position and scale, then StartEffect either schedules
 * RandomEffect every fRunTime seconds or cancels invokes. Each tween is given half the interval,
 * so it finishes before the next target is set.
 */
using UnityEngine;

public class EffectScript : MonoBehaviour
{
    Vector3 curPos = Vector3.zero;

    Vector3 curScale = Vector3.zero;

    public float fRunTime;

    public bool bStartEffect = true;

	void Start ()
    {
        // Must run before the first RandomEffect, because offsets are added to this recorded
        // position rather than the current one, which keeps the object inside a fixed box.
        BackUpCurPos();
        StartEffect(bStartEffect);
	}
	
	
	void Update ()
    {
	    
	}

    void BackUpCurPos()
    {
        curPos = gameObject.transform.localPosition;
        curScale = gameObject.transform.localScale;
        
    }

    void ReSetPos()
    {
        NGUIDebug.Log("ReSet position!", Color.white);

        gameObject.transform.localPosition = curPos;
        gameObject.transform.localScale = curScale;
    }

    public void StartEffect(bool bswitch)
    {
        // CancelInvoke with no name stops every pending Invoke on this script, not only
        // RandomEffect.
        if (bswitch)
            InvokeRepeating("RandomEffect", 0, fRunTime);
        else
            CancelInvoke();
    }

    public void RandomEffect()
    {
        RandomPos();
    }

    void RandomPos()
    {
        // Integer Random.Range excludes the upper bound, so each offset is 1 to 19; a start of
        // (0,0) gives targets from (1,1) to (19,19).
        int nX = Random.Range(1, 20);
        int nY = Random.Range(1, 20);

        // Z is set to -80 whatever the recorded z was.
        Vector3 newPos = new Vector3(curPos.x + nX, curPos.y + nY, -80);

        // The cast expects a TweenPosition on this same object.
        TweenPosition vTween = (TweenPosition)gameObject.GetComponent(typeof(TweenPosition));

        vTween.duration = fRunTime / 2;
        vTween.to = newPos;
                     
        if (!vTween.gameObject.active)
            vTween.gameObject.SetActiveRecursively(true);
    }

    void RandomScale()
    {
        // luckyNum is 0 or 1 and max is always 1, so nScale below is either 0 or 1.
        int luckyNum = Random.Range(0, 2);
        int max = Random.Range(1, 2);


        float nScale = luckyNum * 1.0f / max;

        Vector3 newScale = new Vector3(curScale.x + nScale, curScale.y + nScale, 1);

        TweenScale vTween = gameObject.GetComponent(typeof(TweenScale)) as TweenScale;

        NGUIDebug.Log("this gameobject name:" + gameObject.name, Color.white);

        if (vTween == null)
        {
            NGUIDebug.Log("vtweenscale is null");
            return;
        }

        vTween.to = newScale;

        if (!vTween.gameObject.active)
            vTween.gameObject.SetActiveRecursively(true);
    }

    System.Collections.IEnumerable DelayTime()
    {
        yield return new WaitForSeconds(2);

        NGUIDebug.Log("Delay~", Color.white);

        ReSetPos();
    }
}
