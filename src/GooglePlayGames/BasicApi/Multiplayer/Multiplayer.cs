#pragma warning disable
namespace GooglePlayGames.BasicApi.Multiplayer
{
    /// <summary>
    /// Used in receiving notification of changes to a turn-based match.
    /// </summary>
    public delegate void MatchDelegate(TurnBasedMatch match, bool shouldAutoLaunch);
}
#pragma warning restore
