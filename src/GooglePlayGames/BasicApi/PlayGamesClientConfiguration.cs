namespace GooglePlayGames.BasicApi
{
    /// <summary>
    /// ReadCacheOrNetwork is 0, so it is used when no source is set.
    /// </summary>
    public enum DataSource
    {
        ReadCacheOrNetwork = 0,
        ReadNetworkOnly = 1,
    }

    public enum VideoQualityLevel
    {
        /// <summary>
        /// Unknown is -1, so 0 stays a real level, SD.
        /// </summary>
        Unknown = -1,
        SD = 0,
        HD = 1,
        XHD = 2,
        FullHD = 3,
    }

    public enum VideoCaptureMode
    {
        Unknown = -1,
        File = 0,
        Stream = 1,
    }

    public enum VideoCaptureOverlayState
    {
        /// <summary>
        /// No member is 0, so the default value of this enum has no name.
        /// </summary>
        Unknown = -1,
        Shown = 1,
        Started = 2,
        Stopped = 3,
        Dismissed = 4,
    }

    public enum LeaderboardCollection
    {
        Public = 1,
        Social = 2,
    }

    // The time span for the leaderboard and statistics. Note that statistics only support a time
    // span of ALL_TIME,
    // and all other time spans are ignored for this case.
    public enum LeaderboardTimeSpan
    {
        Daily = 1,
        Weekly = 2,
        AllTime = 3,
    }

    public enum LeaderboardStart
    {
        TopScores = 1,
        PlayerCentered = 2,
    }

    public enum Gravity
    {
        /// <summary>
        /// These values match Android Gravity constants, e.g. TOP 48 and LEFT 3.
        /// </summary>
        TOP = 48, // 0x30
        BOTTOM = 80, // 0x50
        LEFT = 3, // 0x03
        RIGHT = 5, // 0x05
        CENTER_HORIZONTAL = 1, // 0x01
    }


    public delegate void InvitationReceivedDelegate(
                 GooglePlayGames.BasicApi.Multiplayer.Invitation invitation, bool shouldAutoAccept);
}
