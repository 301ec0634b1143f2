/*
 * Turns off the GUI animation system's automatic animation, then has a coroutine move a named
 * panel in, wait three seconds, move it out, wait half the given delay and load the next scene.
 */
using UnityEngine;
using System.Collections;

public class GA_FREE_Demo00 : MonoBehaviour {
	
	
	void Awake()
	{
		// Awake runs before Start, so automatic animation is off before ShowText starts.
		if( enabled )
		{
			GUIAnimSystemFREE.Instance.m_AutoAnimation = false;
		}
	}
	
	// Use this for initialization
	void Start () {
	
		StartCoroutine(ShowText(1));

	}
	
	// Update is called once per frame
	void Update () {
	
		

	
	}
	
	
	System.Collections.IEnumerator ShowText(float Delay)
	{	

		GameObject o = GameObject.Find("Panel (Middle Center)");
		
		if( o )
			GUIAnimSystemFREE.Instance.MoveIn(o.transform, true);
	
		yield return new WaitForSeconds(3f);
		
	
		if( o )
			GUIAnimSystemFREE.Instance.MoveOut(o.transform, true);
		
			
		// With the Delay of 1 passed from Start, this waits 0.5 seconds before the scene changes.
		yield return new WaitForSeconds(Delay/2);
				
		Application.LoadLevel("GA FREE - Demo01 (960x600px)");

	}

}
