/*
 * Internal contract for platform-specific client work: building a platform configuration from
 * client settings, setting popup gravity on a native API client, creating a token client and
 * fetching player stats through a callback.
 */
using System;
using GooglePlayGames.BasicApi;
using GooglePlayGames.Native.PInvoke;

namespace GooglePlayGames
{
    internal interface IClientImpl
    {
        PlatformConfiguration CreatePlatformConfiguration(
            PlayGamesClientConfiguration clientConfig);

        void SetGravityForPopups(IntPtr apiClient, Gravity gravity);

        TokenClient CreateTokenClient(bool reset);

        void GetPlayerStats(IntPtr apiClientPtr,
                                   Action<CommonStatusCodes, PlayerStats> callback);
    }
}
