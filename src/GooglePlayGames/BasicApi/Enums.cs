using GooglePlayGames.BasicApi.Multiplayer;

namespace GooglePlayGames.BasicApi
{
    /// <summary>
    /// Source of data to use when calling a method to load a leaderboard or
    /// achievements
    /// </summary>
    public enum DataSource
    {
        /// <summary>
        /// Unnumbered, so ReadCacheOrNetwork is 0 and ReadNetworkOnly 1. Inserting a member above
        /// shifts these values.
        /// </summary>
        ReadCacheOrNetwork,
        ReadNetworkOnly,
    }

    public delegate void InvitationReceivedDelegate(
        Invitation invitation,
        bool shouldAutoAccept);

    /// <summary>Collection to use for social leaderboard data.</summary>
    public enum LeaderboardCollection
    {
        /// <summary>
        /// Numbering starts at 1, so the default value 0 matches no member.
        /// </summary>
        Public = 1,
        Social = 2,
    }

    /// <summary>Whether to anchor a loaded leaderboard at the top.</summary>
    public enum LeaderboardStart
    {
        TopScores = 1,
        PlayerCentered = 2,
    }

    /// <summary>Timespan to use for leaderboard data.</summary>
    public enum LeaderboardTimeSpan
    {
        Daily = 1,
        Weekly = 2,
        AllTime = 3,
    }

    /// <summary>Capture mode.</summary>
    public enum VideoCaptureMode
    {
        /// <summary>
        /// Unknown is -1, which leaves 0 for File, a real mode.
        /// </summary>
        Unknown = -1,
        File = 0,
        Stream = 1,
    }

    /// <summary>Capture overlay state.</summary>
    public enum VideoCaptureOverlayState
    {
        Unknown = -1,
        /// <summary>
        /// No member is 0, so the default value matches none of them.
        /// </summary>
        Shown = 1,
        Started = 2,
        Stopped = 3,
        Dismissed = 4
    }

    /// <summary>Video quality levels. </summary>
    public enum VideoQualityLevel
    {
        Unknown = -1,
        SD = 0,
        HD = 1,
        XHD = 2,
        FullHD = 3,
    }
}
