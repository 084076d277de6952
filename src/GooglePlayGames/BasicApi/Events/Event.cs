#pragma warning disable
namespace GooglePlayGames.BasicApi.Events
{
    using System.Collections.Generic;
    using GooglePlayGames.BasicApi;

    /// <summary>
    /// Visibility levels for events.
    /// </summary>
    public enum EventVisibility
    {
        /// <summary>
        /// Visibility for events which should be shown to the user.
        /// </summary>
        Revealed = 2,

        /// <summary>
        /// Visibility for events which should not be revealed until some condition is satisfied.
        /// </summary>
        Hidden = 1
    }

    /// <summary>
    /// Entry point for manipulation of Google Play Game events.
    /// </summary>
    /// <remarks>
    /// Events can be incremented anywhere in the Game; event increments are only pushed to the
    /// server when the game is connected and authenticated.  Within the same application
    /// session, increments are persisted across disconnects/reconnects/restarts/upgrades.  Event
    /// quantities can be viewed when the user is connected via the UI or by fetching the event
    /// results through this API.
    /// </remarks>
    public interface IEventsClient
    {
        /// <summary>
        /// Fetches all the events which are defined for this application.  The callback will
        /// receive <seealso cref="CommonStatusCodes.Success"/> to indicate success, other status
        /// codes to indicate failure, and the list of events.
        /// </summary>
        /// <param name="source">Specifies whether to fetch from the local cache or the network.
        /// </param>
        /// <param name="callback">The callback to invoke when the events are fetched.</param>
        void FetchAllEvents(DataSource source, System.Action<ResponseStatus, List<IEvent>> callback);

        /// <summary>
        /// Fetches the event corresponding to <paramref name="eventId"/>.  The callback will
        /// receive <seealso cref="CommonStatusCodes.Success"/> to indicate success,
        /// <seealso cref="CommonStatusCodes.ResolutionRequired"/> to indicate that
        /// <see cref="Status.EventStatus.RESOLUTION_REQUIRED"/> was indicated by the server, other
        /// status codes to indicate failure, and the fetched event.
        /// </summary>
        /// <param name="source">Specifies whether to fetch from the local cache or the network, as
        /// well as whether to fetch only public or public and hidden events.</param>
        /// <param name="eventId">The identifier of the event to fetch.</param>
        /// <param name="callback">The callback to invoke when the event is fetched.</param>
        void FetchEvent(DataSource source, string eventId, System.Action<ResponseStatus, IEvent> callback);

        /// <summary>
        /// Atomically increments the number of steps for the event with the given ID.  The
        /// incrementing is resilient to application crashes; if an increment has been made on the
        /// device, it will eventually be uploaded to the server.  It may be this session or a
        /// future session.  Only in the case of uninstalling the application will pending
        /// increments be lost.  The first increment is treated as an insert with the number of
        /// steps added being the initial value of the event.  Subsequent operations are treated as
        /// an update.
        /// </summary>
        /// <param name="eventId">The identifier of the event to increment.</param>
        /// <param name="stepsToIncrement">The number of steps to increment by.</param>
        void IncrementEvent(string eventId, uint stepsToIncrement);
    }
}
#pragma warning restore
