/*
 * Logs the result of shallow-copying a one-field class and of running XMLTool's screen-direct
 * queries twice on a small XML string. It also holds two logging helpers, one of them a coroutine.
 * Start sizes the NGUI debug area before it logs. OnClick works only on a string it builds itself.
 * GoHereToTest keeps its loop count in the field i, which carries over between runs.
 */
using UnityEngine;
using System.Collections;

public class TestClassA
{	                 
	public double testT;
	
	/// <summary>
	/// MemberwiseClone makes a shallow copy, and testT is a double, so changing the copy's value
	/// leaves the source unchanged.
	/// </summary>
	public object clone()
    { 
    	return this.MemberwiseClone();
    }  
      
}

public class TestCortinuousScript : MonoBehaviour {
	// Use this for initialization
	private int i=0;

	void Start () {
		
		NGUIDebug.SetScrollViewArea(900,300);
		TestClassA tA=new TestClassA();
		TestClassA tB=new TestClassA();
	    // 32.3f is a float literal widened to double, so the logged value can show extra digits
	    // beyond 32.3.
	    tA.testT=32.3f;
	    tB=(TestClassA)tA.clone();
	    NGUIDebug.Log("b.testT::"+tB.testT);
	    tB.testT=23.4f;
	    tA=(TestClassA)tB.clone();
	    NGUIDebug.Log("a.testT::"+tA.testT);
	}
	// Update is called once per frame
	void Update () {
	}
	
	void OnClick(){

		string xmlDoc = " <iTrainer><screens></screens></iTrainer>";
		NGUIDebug.Log("After create xml:"+xmlDoc);
		XMLTool.getScreenDirectInXML(ref xmlDoc,"Main",true,false);
		
		// The call just above gets the same arguments and its return value is dropped, so this
		// test sees xmlDoc as that call left it through the ref parameter.
		if(XMLTool.getScreenDirectInXML(ref xmlDoc,"Main",true,false) == 0)
		{
			NGUIDebug.Log("Show direct now!!!!!!!");
			XMLTool.cancelScreenDirectInXML(ref xmlDoc,"Main",false);
		}
		else
			NGUIDebug.Log("Don't need to show direct!!!");
			
		XMLTool.getScreenDirectInXML(ref xmlDoc,"Main",true,false);
		
		if(XMLTool.getScreenDirectInXML(ref xmlDoc,"Main",true,false) == 0)
		{
			NGUIDebug.Log("Show direct now!!!!!!!");
			XMLTool.cancelScreenDirectInXML(ref xmlDoc,"Main",false);
		}
		else
			NGUIDebug.Log("Don't need to show direct!!!");
}
	
	public IEnumerator GoHereToTest()
	{
		// Logs once every 3 seconds while the field i is below 10, which gives ten lines over
		// about 30 s on the first run; i is never reset, so a later run logs nothing.
		while(i<10)
		{			
			NGUIDebug.Log("GO TO HERE NOW",Color.white);
			yield return new WaitForSeconds(3);
			i=i+1;
		}
		yield break;
	}
	
	public void GoHereToTest2(int a)
	{
		NGUIDebug.Log("Get value a:"+a,Color.white);
		// This loop's i is local and leaves the field i unchanged.
		for(int i=0;i<10;++i)
		{			
			NGUIDebug.Log("GO TO HERE NOW",Color.white);
		}
		return;
	}	
}
