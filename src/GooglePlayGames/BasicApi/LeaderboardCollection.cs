/*
 * Leaderboard collections, numbered from one: public or social.
 */
namespace GooglePlayGames.BasicApi
{
	public enum LeaderboardCollection
    {
		Public   = 1,
		Social   = 2
    };
}
