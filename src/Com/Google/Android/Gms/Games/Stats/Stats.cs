using Com.Google.Android.Gms.Games.Stats;
using Com.Google.Android.Gms.Common.Api;

namespace Com.Google.Android.Gms.Games.Stats{
	/// <summary>
	/// Player stats come back asynchronously through the returned PendingResult, not as a direct
	/// value.
	/// </summary>
	public interface Stats{

		/// <summary>
		/// Asynchronously retrives a of Player's stats.
		/// <p>
		/// Stats will not be included if no player stats
		/// are available for the currently signed-in player.
		/// </p>
		/// </summary>
		/// <returns>
		/// The player stats.
		/// </returns>
		/// <param name="arg_GoogleApiClient_1">
		/// Arg_ google API client_1.
		/// </param>
		/// <param name="arg_bool_2">
		/// If set to <c>true</c> arg_bool_2.
		/// </param>
		PendingResult<Stats_LoadPlayerStatsResultObject> loadPlayerStats (GoogleApiClient arg_GoogleApiClient_1, bool arg_bool_2);
	}

	/// <summary>
	/// This extends Result, so a status travels with the stats. Check that status before reading
	/// the stats.
	/// </summary>
	public interface Stats_LoadPlayerStatsResult : Result{

		/// <summary>
		/// Return the player stats.
		/// <p>
		/// If the status code is <c>SUCCESS</c>, this method will never return null.
		/// <p>
		/// This method should not be called without verifying that the status code is
		/// <c>SUCCESS</c>.
		/// </p>
		/// </summary>
		/// <returns>
		/// The player stats.
		/// </returns>
		PlayerStats getPlayerStats ();
	}
}
