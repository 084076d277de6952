/*
 * Stand-in declarations of the Play Games plugin types that the game's own Play Games files name
 * (and the namespaces their usings name); nothing calls members of them.
 */
namespace GooglePlayGames.BasicApi
{
    public enum CommonStatusCodes { Success = 0 }
    public enum ResponseStatus { Success = 1 }
}

namespace GooglePlayGames.BasicApi.Events
{
    public interface IEvent { }
}

namespace GooglePlayGames.BasicApi.Multiplayer
{
    public class TurnBasedMatch { }
}

namespace GooglePlayGames.BasicApi.Nearby
{
    public class EndpointDetails { }
}

namespace GooglePlayGames.BasicApi.SavedGame
{
    public interface ISavedGameClient { }
}

namespace GooglePlayGames.OurUtils
{
    public static class Utils { }
}

namespace GooglePlayGames.Native
{
    public class NativeClient { }
}

namespace GooglePlayGames.Native.Cwrapper
{
    public static class Types { }
}

namespace GooglePlayGames.Native.PInvoke
{
    public class NativeHandle { }
}

namespace Com.Google.Android.Gms.Common.Api
{
    public class Status { }
    public class GoogleApiClient { }
    public class PendingResult<R> { }
}

namespace Com.Google.Android.Gms.Games.Stats
{
    public class PlayerStats { }
    public class Stats_LoadPlayerStatsResultObject { }
}
