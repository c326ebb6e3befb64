/*
 * Loads a clip from Resources and plays it on tAudioSource when GoTest is called; tAudioSource
 * must be assigned in the Inspector.
 */
using UnityEngine;

public class TestLoadDocuments : MonoBehaviour 
{
	public AudioSource tAudioSource;
	
	// Use this for initialization
	void Start () 
	{
		
	}
	
	// Update is called once per frame
	void Update () 
	{
		
	}
	
	void GoTest()
	{
		AudioClip audioClip = (AudioClip)Resources.Load("Sound/Address_ok",typeof(AudioClip));    
		tAudioSource.clip = audioClip;
    	tAudioSource.Play();
	}
}
