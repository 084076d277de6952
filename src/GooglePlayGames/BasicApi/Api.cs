namespace GooglePlayGames.BasicApi
{
    using GooglePlayGames.BasicApi.Multiplayer;

    /// <summary>
    /// Options that specify which data to load from the data layer.
    /// </summary>
    public enum DataSource
    {
        /// <summary>
        /// Lookup the requested data locally, if available and not stale.
        /// </summary>
        ReadCacheOrNetwork,
        /// <summary>
        /// Lookup the requested data from the network.  Error if the request cannot be satisifed.
        /// </summary>
        ReadNetworkOnly,
    };

    /// <summary>
    /// Used in defining the delegate to receive invitations from other players.
    /// </summary>
    /// <param name="invitation">The invitation received.</param>
    /// <param name="shouldAutoAccept">True if the invitation should be accepted immediately.</param>
    public delegate void InvitationReceivedDelegate(Invitation invitation, bool shouldAutoAccept);

    /// <summary>
    /// Specify which leaderboard should be loaded.
    /// </summary>
    public enum LeaderboardCollection
    {
        /// <summary>
        /// Load the public leaderboard, i.e. one shared by all players.
        /// </summary>
        Public = 1,

        /// <summary>
        /// Load the social leaderboard, i.e. one that is personalized to the player's social
        /// network.
        /// </summary>
        Social = 2
    };

    /// <summary>
    /// Specify where to center the first page of leaderboards.
    /// </summary>
    public enum LeaderboardStart
    {
        /// <summary>
        /// Start the first page at the highest scores.
        /// </summary>
        TopScores = 1,

        /// <summary>
        /// Start the first page around the current player.
        /// </summary>
        PlayerCentered = 2
    };

    /// <summary>
    /// Specify the time span over which to load leaderboard scores.
    /// </summary>
    public enum LeaderboardTimeSpan
    {
        /// <summary>
        /// Only report scores from the past day.
        /// </summary>
        Daily = 1,

        /// <summary>
        /// Only report scores from the last week.
        /// </summary>
        Weekly = 2,
        /// <summary>
        /// Report all scores for all time.
        /// </summary>
        AllTime = 3
    };
}
