/*
 * Declares internal Play Games contracts: IClientImpl builds the platform configuration and a
 * token client and fetches player stats from a native client pointer, reporting a status code and
 * stats through a callback. TokenClient returns the email and access token, plus an authorization
 * code or ID token for a given server client id.
 */
namespace GooglePlayGames
{
    using GooglePlayGames.BasicApi;
    using GooglePlayGames.BasicApi.Multiplayer;
    using GooglePlayGames.BasicApi.Nearby;
    using GooglePlayGames.OurUtils;
    using GooglePlayGames.BasicApi.Events;
    using GooglePlayGames.BasicApi.SavedGame;
    using GooglePlayGames.Native.PInvoke;
    using GooglePlayGames.Native;
    using GooglePlayGames.Native.Cwrapper;
    using System;

    internal interface IClientImpl
    {
        PlatformConfiguration CreatePlatformConfiguration();

        TokenClient CreateTokenClient();

        void GetPlayerStats(IntPtr apiClient,
            Action<CommonStatusCodes, PlayGamesLocalUser.PlayerStats> callback);
    }

    internal interface TokenClient
    {
        string GetEmail();

        string GetAccessToken();

        string GetAuthorizationCode(string serverClientId);

        string GetIdToken(string serverClientId);
    }
}
