/// <summary>
/// Named values of MainmenuManager.gameMode. Quick modes are 0 to 4, career runs start at 10, and
/// 14, 17 and 18 are replays seen through the challenger camera.
/// </summary>
public static class GameMode
{
	public const int quickUnlimitedTime = 4;
	public const int career = 10;
	public const int challenges = 14;
	public const int challengesMulti = 15;
	public const int rent = 16;
	public const int quickMulti = 17;
	public const int verseMulti = 18;
}
