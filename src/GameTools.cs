/*
 * Defines channel indices for colour components and a constant leaderboard identifier string.
 */
using UnityEngine;

public enum ColorValues : int {
	R      	= 0,
	G 		= 1,
	B 		= 2,
	A 		= 3,
	Hue 	= 4,
	Saturation 	= 5,
	Value 	= 6
}

public static class LeaderBoardResourses
{
	public const string leaderboard_longeststoppie = "YOUR_LEADERBOARD_ID"; 
}
