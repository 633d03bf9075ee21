// Stand-in declarations for the Android games services' types that only the first commit's
// interfaces name (src/Com); no job calls them, so they are empty.
namespace Com.Google.Android.Gms.Common.Api
{
    public class Status { }
    public interface PendingResult<R> { }
    public class GoogleApiClient { }
}

namespace Com.Google.Android.Gms.Games.Stats
{
    public class Stats_LoadPlayerStatsResultObject { }

    public class PlayerStats { }
}
