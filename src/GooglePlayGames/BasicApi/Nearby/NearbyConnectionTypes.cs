/*
 * Declares a listener for messages from remote endpoints and their disconnects, a listener for
 * endpoints found or lost during discovery, and the possible outcomes of initialization.
 */
namespace GooglePlayGames.BasicApi.Nearby
{
    public interface IMessageListener
    {
        void OnMessageReceived(string remoteEndpointId, byte[] data, bool isReliableMessage);

        void OnRemoteEndpointDisconnected(string remoteEndpointId);
    }

    public interface IDiscoveryListener
    {
        void OnEndpointFound(EndpointDetails discoveredEndpoint);

        void OnEndpointLost(string lostEndpointId);
    }

    public enum InitializationStatus
    {
        Success,
        VersionUpdateRequired,
        InternalError
    }
}
