/*
 * Declares C# counterparts of Android games-service result types: Result exposes a Status,
 * ResultCallback takes a result constrained to Result, and Stats loads player stats as a pending
 * result whose payload is read through getPlayerStats.
 */
namespace Com.Google.Android.Gms.Common.Api
{
    using System;
    using UnityEngine;

    public interface Result
    {
        Status getStatus();
    }

	// Parent interface for all callback interfaces passed to await* methods in
    // the G+ APIs.
    public interface ResultCallback<R>
        where R : Result
    {
        void onResult(R result);
    }
}

namespace Com.Google.Android.Gms.Games.Stats
{
    public interface Stats
    {
        Com.Google.Android.Gms.Common.Api.PendingResult<Stats_LoadPlayerStatsResultObject> loadPlayerStats(Com.Google.Android.Gms.Common.Api.GoogleApiClient client, bool forceRefresh);
    }

    public interface Stats_LoadPlayerStatsResult : Com.Google.Android.Gms.Common.Api.Result
    {
        PlayerStats getPlayerStats();
    }
}
