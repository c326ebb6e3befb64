/*
 * Shows a loading object whose chrysanthemumObject spins in place, turned by fTime degrees about
 * the back axis each frame. Load only activates this object. loadAsyncScene starts loading a scene
 * asynchronously, keeping the AsyncOperation in async, and waits until it completes.
 */
using UnityEngine;

public class LoadingManager : MonoBehaviour
{
    private AsyncOperation async;

	void Start ()
    {
       
    }
	
    System.Collections.IEnumerator loadAsyncScene(string SceneName)
    {
        NGUIDebug.Log("Async load scene", Color.white);
        async = Application.LoadLevelAsync(SceneName);
        yield return async;
    }

	void Update ()
    {
        chrysanthemumObject.transform.RotateAround(chrysanthemumObject.transform.position, Vector3.back, fTime);
    }

    public void Load(string SceneName)
    {
        NGUIDebug.Log("load active true",Color.white);
        if (!gameObject.active)
            gameObject.active = true;
    }

    public void CallFlower()
    {
        // A single one-degree turn, independent of the per-frame spin.
        chrysanthemumObject.transform.RotateAround(chrysanthemumObject.transform.position, Vector3.back, 1f);
    }

    public GameObject chrysanthemumObject;

    public float fTime;

    private int nProcess;
}
