/*
 * Builds a one-group season and its league configuration locally, with no server call, and neither
 * builder stores what it returns. SendSeasonStatus loads whatever season the profile already holds
 * and reports success at once.
 */
using System;
using System.Collections.Generic;
using EVTELIX.Network.Thrift.Model;

// The offline season: a week of day-long drag stages from the current time, in the bronze league.
public class OfflineSeasonManager : SeasonManager
{
    /// <summary>
    /// Day is counted in seconds, so every interval here assumes the server timestamp is in
    /// seconds.
    /// </summary>
    private const int Day = 24 * 60 * 60;
    private const int StagesCount = 7;

    public Season CreateSeason()
    {
        var now = settings.CurrentServerTimestamp;
        var season = new Season
        {
            SeasonId = 1,
            SeasonNumber = 1,
            ActiveInterval = new UnixTimeInterval { Starts = now - Day, Ends = now + StagesCount * Day },
            Stages = new List<SeasonStageInfo>(),
            PlacePrizes = new List<PlacePrize>(),
            Group = new SeasonGroup { GroupNumber = 1, League = SeasonLeague.BRONZE },
            LastModified = now
        };
        // Stage i runs from now - Day + i*Day to now + i*Day. Stage 1 (i = 0) opened a day ago and
        // ends exactly now, stage 7 (i = 6) runs from now + 5 days to now + 6 days, and the season
        // runs one day past the last stage.
        for (var i = 0; i < StagesCount; i++)
        {
            season.Stages.Add(new SeasonStageInfo
            {
                Id = i + 1,
                ActiveInterval = new UnixTimeInterval { Starts = now - Day + i * Day, Ends = now + i * Day },
                RaceTrack = RaceTrack.AmsterdamDay,
                Surface = Surface.ASPHALT,
                Distance = Distance.DISTANCE_1_4,
                Restrictions = new EVTELIX.Network.Thrift.Model.EventRestrictions()
            });
        }
        return season;
    }

    public SeasonConfig CreateSeasonConfig()
    {
        var config = new SeasonConfig
        {
            Qualification = new SeasonLeagueConfig { GroupSize = 100, TopPercent = 50 },
            LeagueConfig = new Dictionary<SeasonLeague, SeasonLeagueConfig>()
        };
        // Every league gets a group of 30. Diamond promotes nobody (TopPercent 0), bronze
        // relegates nobody (TailPercent 0), and each other league uses 10 and 20.
        foreach (SeasonLeague league in Enum.GetValues(typeof(SeasonLeague)))
        {
            config.LeagueConfig[league] = new SeasonLeagueConfig
            {
                GroupSize = 30,
                TopPercent = league == SeasonLeague.DIAMOND ? 0 : 10,
                TailPercent = league == SeasonLeague.BRONZE ? 0 : 20
            };
        }
        return config;
    }

    public override void SendSeasonStatus(Action onSuccess, Action onFailure = null)
    {
        // The season is taken from the saved profile instead of being rebuilt, and onFailure is
        // never called.
        SetSeason(settings.Profile.Season);
        onSuccess.Fire();
    }
}
