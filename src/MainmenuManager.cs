using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Shared state of the main menu. The menu keeps the player's profile, the settings and the
/// choices for the next run in these statics, and every other scene reads and writes them.
/// </summary>
public class MainmenuManager : MonoBehaviour {

	public static int gameMode;
	public static int adRemoved;
	public static bool musicOn = true;
	public static bool shadowOff;
	public static bool particlOff;
	public static int storyStart;

	// xpLevel divides the XP bar, so it starts at 1.
	public static int xpLevel = 1;
	public static int xpPoint;
	public static int chalengeComplete;
	public static int chalengerNumber;
	public static int cash;
	public static int coupen;
	public static int outfitNum;
	public static int helmetNum;
	public static int ffAttachNum;
	public static int motoAttachNum;
	public static int challengeLongestStoppie;
	public static int gyroValue;

	public static List<BikeObject> bikePurchaseList = new List<BikeObject>();
	public static int storyModeBike;
	public static int rentedBike;
	public static int rentedBikeCoupon;
	public static bool continueStory;
	public static bool willBackToStory;
	public static bool willBackToStoppiePage;
	public static int bikeSelected;
	public static int multiplayerMode;

	/// <summary>
	/// Score to beat for each challenger, in the order of LoderClass.challengersList.
	/// </summary>
	public static int[] challengerScores = {
		1000, 1500, 2000, 2500, 3000, 3500, 4000, 4500, 5000, 5500,
		6000, 6500, 7000, 7500, 8000, 8500, 9000, 9500, 10000
	};

	/// <summary>
	/// Score of the challenger the player faces next.
	/// </summary>
	public static int challengerScore {
		get { return challengerScores[chalengeComplete]; }
	}
}
