/*
 * Holds per-launch gameplay state: the rumble selection, car series and career progress indices,
 * team name, cancelled sale item ids, cached season leaderboards per key and holiday nodes already
 * shown. Index fields use -1 to mean nothing is selected.
 */
using System.Collections.Generic;
using EVTELIX.Network.Thrift.Model;

namespace EVTELIX
{
    /// <summary>
    /// Client game session instance that doesn't live across application launches
    /// </summary>
    public class Session
    {
        public Session()
        {
        }

        public RumbleSets RumbleSets;
        public RumbleEventManager.RumbleInfo RumbleInfo;
        public int CurrentCarSeriesSetIndex = -1;
        public int CurrentCarSeriesStageIndex = -1;

        public bool CarSeriesRaceCompleted;

        public bool CareerRaceCompleted;
        public CareerStageInfo CareerPrevStage;
        public int CareerPrevStageIndex = -1;
        public int CareerPrevRaceIndex = -1;
        public string TeamName { get; set; }
        public bool TeamEventStateChangedOnLastSync;
        public readonly HashSet<int> CancelledSaleItemIds = new HashSet<int>();

        public readonly Dictionary<int, SeasonLeaderboardResponse> SeasonLeaderboards = new Dictionary<int, SeasonLeaderboardResponse>();
        public readonly HashSet<string> HolidayNodesShown = new HashSet<string>();

        /// <summary>
        /// Returns the career fields to their unset values, but CareerPrevRaceIndex keeps its
        /// value.
        /// </summary>
        public void InvalidateCareerCache()
        {
            CareerRaceCompleted = false;
            CareerPrevStage = null;
            CareerPrevStageIndex = -1;
        }
    }
}
