#pragma warning disable
namespace GooglePlayGames.BasicApi.Nearby
{
    /// <summary>
    /// This interface allows listening for the discovery of nearby endpoints. Note that
    /// the reception of a discovery event does not guarantee the ability to connect
    /// to this endpoint.
    /// </summary>
    public interface IDiscoveryListener
    {
        /// <summary>
        /// Called when an endpoint has been discovered and available for connection.
        /// </summary>
        void OnEndpointFound(EndpointDetails discoveredEndpoint);

        /// <summary>
        /// Called when an endpoint is lost or no longer available for connection.
        /// </summary>
        void OnEndpointLost(string lostEndpointId);
    }

    /// <summary>
    /// Listener for all message events.
    /// </summary>
    public interface IMessageListener
    {
        /// <summary>
        /// Called when a message has been received from an endpoint. Messages can be
        /// sent via reliable or unreliable communication channel, which can be
        /// distinguished via the isReliableMessage parameter. Unreliable messages
        /// can be delivered in any order (or not delivered at all, but this is
        /// unlikely), whereas reliable messages will be delivered in the same order
        /// they are sent, and guaranteed to arrive or the connection will be dropped.
        ///
        /// Reliable messages should be used when you must transmit a critical bit of
        /// information. Unreliable messages should be used when speed is of the
        /// essence and you do not care if some packets are lost in the process.
        /// </summary>
        ///
        /// <param name="remoteEndpointId">Identifier for the remote endpoint that sent the message.</param>
        /// <param name="data">Data that was received from remote endpoint.</param>
        /// <param name="isReliableMessage">True if and only if the message was sent
        ///     via a reliable communication channel.</param>
        void OnMessageReceived(string remoteEndpointId, byte[] data, bool isReliableMessage);

        /// <summary>
        /// Called when a remote endpoint is disconnected.
        /// </summary>
        ///
        /// <param name="remoteEndpointId">Identifier for remote endpoint that was disconnected.</param>
        void OnRemoteEndpointDisconnected(string remoteEndpointId);
    }
}
#pragma warning restore
