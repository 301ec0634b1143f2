/*
 * CutSceneOver records story stage 2 both in the static field and in PlayerPrefs, so it survives
 * restarts, then returns to the Mainmenu scene.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class CutSceneManager : MonoBehaviour {
	// Use this for initialization
	void Start () {
	}
	
	public void CutSceneOver ()
	{
	
				MainmenuManager.storyStart =2;
				PlayerPrefs.SetInt( "storyStart",2);
				SceneManager.LoadScene ("Mainmenu");

	}

}
