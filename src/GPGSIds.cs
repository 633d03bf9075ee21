/// <summary>
/// The ids for the leaderboards created on the google play developer
/// console.
/// </summary>
public static class GPGSIds
{
	/// <summary>
	/// This is a const, so its value is compiled into callers. Rebuild them after changing it.
	/// </summary>
	public const string leaderboard_scoreboard_zombi = "LEADERBOARD_ID_PLACEHOLDER";
}
