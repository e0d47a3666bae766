/*
 * Declares the internal contract a platform client implements: build a TokenClient (optionally
 * reset), turn a PlayGamesClientConfiguration into a native PlatformConfiguration, and fetch
 * player stats through a raw API client pointer with a status-code callback.
 */
using System;

using GooglePlayGames.Native.PInvoke;
using GooglePlayGames.Native.Cwrapper;
using Types = GooglePlayGames.Native.Cwrapper.Types;

namespace GooglePlayGames
{
    internal delegate void ReportProgress(string id, double progress,
        Action<bool> callback);
}

namespace GooglePlayGames {
    internal interface IClientImpl {

        TokenClient CreateTokenClient(bool reset);

   
        GooglePlayGames.Native.PInvoke.PlatformConfiguration CreatePlatformConfiguration(
            GooglePlayGames.BasicApi.PlayGamesClientConfiguration clientConfig);


        void GetPlayerStats(
            System.IntPtr apiClientPtr,
            Action<GooglePlayGames.BasicApi.CommonStatusCodes, GooglePlayGames.BasicApi.PlayerStats> callback);
    }
}
