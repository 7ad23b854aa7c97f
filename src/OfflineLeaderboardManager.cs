/*
 * Builds every leaderboard reply locally from fixed patterns and the player's profile, with no
 * request sent. Bot user ids come from OfflineModeManager.NextId. League boards go through
 * GenerateLeagueLeaderboard with offset 0. The season board puts the player inside its list of
 * bots.
 */
using System;
using System.Collections.Generic;
using EVTELIX.Network.Thrift.Model;

public class OfflineLeaderboardManager : LeaderboardManager
{
    [Inject]
    private OfflineModeManager offlineModeManager;

    public override void GetLeaderboard(Distance distance, List<CarClassTier> classAndTiers, int? carId, Action<LeaderboardResponse> onSuccess, Action<Exception> onFailure)
    {
        var response = new LeaderboardResponse
        {
            Leaderboard = new List<LeaderboardEntry>()
        };

        // Ten bots ranked 0 to 9, named User_1 to User_10, all on the player's stock car, with
        // times from 1000 to 2800 ms in steps of 200.
        for (var i = 0; i < 10; i++)
        {
            var playerEntry = new LeaderboardEntry
            {
                Rank = i,
                Name = "User_" + (i + 1),
                CarId = settings.Profile.PlayerCars.CurrentCar.StockCar.Id,
                TimeInMillis = 1000 + i * 200,
            };

            response.Leaderboard.Add(playerEntry);
        }

        // The player's own entry sits apart at rank 1000.
        response.PlayerEntry = new LeaderboardEntry
        {
            Rank = 1000,
            Name = settings.Profile.Username,
            CarId = settings.Profile.PlayerCars.CurrentCar.StockCar.Id,
            TimeInMillis = 1000
        };

        onSuccess.Invoke(response);
    }

    public override void GetCarIntroLeaderboard(int eventId, int offset, int size, Action<CarIntroLeaderboardResponse> onSuccess)
    {
        // Replies with an empty car intro board.
        onSuccess.Invoke(new CarIntroLeaderboardResponse());
    }

    public override void GetLeagueLeaderboard(int eventId, int leaderboardSize, LeaderboardEventGroup eventGroup, Action<LeagueLeaderboardResponse> onSuccess, Action<Exception> onFailure = null)
    {
        var leagueLeaderboardRequest = new LeagueLeaderboardRequest
        {
            EventId = eventId,
            Offset = 0,
            Size = leaderboardSize,
            EventGroup = eventGroup
        };

        onSuccess(GenerateLeagueLeaderboard(leagueLeaderboardRequest));
    }

    /// <summary>
    /// Ranks run from offset + 1 for size entries. E.g. offset 0 and size 20 give ranks 1 to 20, a
    /// transfer threshold of 10, 20 total entries and 60 event entries. Size 0 gives no entries.
    /// </summary>
    LeagueLeaderboardResponse GenerateLeagueLeaderboard(LeagueLeaderboardRequest request)
    {
        var lbResponse = new LeagueLeaderboardResponse
        {
            Entries = new List<LeaderboardEntry>(),
            EventGroup = request.EventGroup,
            TransferThreshold = request.Offset + (request.Size / 2)
        };

        for (var i = request.Offset + 1; i < request.Offset + 1 + request.Size; ++i)
        {
            lbResponse.Entries.Add(new LeaderboardEntry { Rank = i, Name = "Bot_" + i, UserId = offlineModeManager.NextId });
        }

        lbResponse.TotalEntries = lbResponse.Entries.Count;
        lbResponse.TotalEventEntries = lbResponse.Entries.Count * 3;
        return lbResponse;
    }

    protected override void GetSeasonLeaderboard(int? seasonId, SeasonLeague? seasonLeague, bool isDrift, Action<SeasonLeaderboardResponse> onSuccess, Action onFailure, bool withUILock)
    {
        // The player's rank; the bot at this rank is later replaced by the player's entry.
        var id = 60;
        // Season 5, which ran from two days (172800 s) to one day (86400 s) before server time.
        var seasonLeaderboardResponse = new SeasonLeaderboardResponse
        {
            Leaderboard = new SeasonLeaderboard
            {
                Player = new LeaderboardEntry
                {
                    Rank = id,
                    Name = this.settings.Profile.Username,
                    UserId = this.settings.Profile.Id,
                    CountryId = this.settings.Profile.CountryId,
                    CarId = 0,
                    TimeInMillis = 999,
                    DriftPoints = 777
                },
                Leaderboard = new List<LeaderboardEntry>(100)
            },
            PlacePrizes = this.settings.Profile.Season.PlacePrizes,
            SeasonNumber = 5,
            ActiveInterval = new UnixTimeInterval()
            {
                Starts = this.settings.CurrentServerTimestamp - 172800,
                Ends = this.settings.CurrentServerTimestamp - 86400
            }
        };
        var rnd = new System.Random();
        // A list created with capacity 100 keeps that capacity while 100 entries are added, so the
        // loop makes 100 bots.
        for (var i = 0; i < seasonLeaderboardResponse.Leaderboard.Leaderboard.Capacity; ++i)
        {
            var userId = this.offlineModeManager.NextId;
            // A bot id equal to the player's id is skipped once.
            if (userId == seasonLeaderboardResponse.Leaderboard.Player.UserId)
            {
                userId = this.offlineModeManager.NextId;
            }

            var leaderboardEntry = new LeaderboardEntry
            {
                Rank = i + 1,
                Name = "Name_" + i,
                UserId = userId,
                CountryId = i + 1,
                CarId = 0,
                SeasonPoints = rnd.Next(10, 1000)
            };

            if (isDrift)
            {
                leaderboardEntry.DriftPoints = i * 23;
            }
            else
            {
                leaderboardEntry.TimeInMillis = i * 987;
            }

            // 0 sets false, 1 sets true, and 2 leaves RankImproved unset.
            var rankImprovedDegree = rnd.Next(0, 3);
            if (rankImprovedDegree == 0)
            {
                leaderboardEntry.RankImproved = false;
            }
            else if (rankImprovedDegree == 1)
            {
                leaderboardEntry.RankImproved = true;
            }

            seasonLeaderboardResponse.Leaderboard.Leaderboard.Add(leaderboardEntry);
        }

        // With id 60, the bot at index 59 (rank 60) becomes the player's entry and the separate
        // player field is cleared.
        if (id > 0 && id <= seasonLeaderboardResponse.Leaderboard.Leaderboard.Count)
        {
            seasonLeaderboardResponse.Leaderboard.Leaderboard[id-1] = seasonLeaderboardResponse.Leaderboard.Player;
            seasonLeaderboardResponse.Leaderboard.Player = null;
        }

        onSuccess.Fire(seasonLeaderboardResponse);
    }
}
