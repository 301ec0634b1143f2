using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// Story progress: runs made, and how many garage items the story has unlocked so far.
/// </summary>
public class StoryModeScript : MonoBehaviour {

	public static int runNo;
	public static int unlockListCount;

	/// <summary>
	/// Garage buttons under GarageController.upDown, in the order the story unlocks them.
	/// </summary>
	public static List<string> unlockItemes = new List<string> {
		"TANK", "RADIATOR", "FRAME", "12sBar9", "SUBCAGESIC", "TIRE",
		"RADIATOR_PAINT", "MID FAIRING_PAINT", "FRAME11", "FRAME12", "FRAME13", "FRAME14"
	};

	/// <summary>
	/// Back to the story page of the main menu.
	/// </summary>
	public static void Story()
	{
		MainmenuManager.willBackToStory = true;
		SceneManager.LoadScene("Mainmenu");
	}
}
