// Stand-in declarations for the Play Games plug-in's types that only the first commit's
// interfaces name (src/GooglePlayGames); no job calls them, so they are empty.
namespace GooglePlayGames
{
    public class TokenClient { }
}

namespace GooglePlayGames.Native.PInvoke
{
    public class PlatformConfiguration { }
}

namespace GooglePlayGames.BasicApi
{
    public class PlayGamesClientConfiguration { }
    public enum CommonStatusCodes { }
    public class PlayerStats { }
    public enum ResponseStatus { }
}

namespace GooglePlayGames.BasicApi.Multiplayer
{
    public class Invitation { }
}

namespace GooglePlayGames.BasicApi.Events
{
    public interface IEvent { }
}
