/*
 * Declares a stats service whose loadPlayerStats takes a GoogleApiClient and a bool and returns a
 * PendingResult, plus a Result subtype that adds getPlayerStats.
 */
namespace Com.Google.Android.Gms.Games.Stats {
    using global::System;

    public interface Stats {
        global::Com.Google.Android.Gms.Common.Api.PendingResult<global::Com.Google.Android.Gms.Games.Stats.Stats_LoadPlayerStatsResultObject> loadPlayerStats(global::Com.Google.Android.Gms.Common.Api.GoogleApiClient arg_GoogleApiClient_1, bool arg_bool_2);
    }

    public interface Stats_LoadPlayerStatsResult : global::Com.Google.Android.Gms.Common.Api.Result {
        global::Com.Google.Android.Gms.Games.Stats.PlayerStats getPlayerStats();
    }
}
