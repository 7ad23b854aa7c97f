using System;
using System.Collections.Generic;
using System.Linq;
using EVTELIX;
using EVTELIX.Network.Thrift.Model;
using UnityEngine;
using EventType = EVTELIX.Network.Thrift.Model.EventType;

/// <summary>
/// Rating ladder briefing. The ladder comes from the profile, not from the car's events: for each
/// distance the rival to beat next, with the rival's and the player's place and time, and the
/// ladder's award. The player picks a distance and races it.
/// </summary>
public class EventBriefingRatingLadderController : NguiScreenController
{
    [Serializable]
    private struct DistanceRow
    {
        public GameObject container;

        public UISprite distanceSprite;

        public UILabel opponentNameLabel;

        public UILabel opponentPositionLabel;

        public UILabel opponentTimeLabel;

        public UILabel playerPositionLabel;

        public UILabel playerTimeLabel;

        public GameObject selectedGO;
    }

    [Inject]
    private RewardsManager rewardsManager;

    [SerializeField]
    private DistanceRow[] distanceRows;

    [SerializeField]
    private Transform awardParent;

    [SerializeField]
    private NoBindingButton buttonRace;

    [SerializeField]
    private RaceTrack raceTrack = RaceTrack.Dragstrip;

    private readonly List<Distance> distances = new List<Distance>();

    public Distance SelectedDistance { get; private set; }

    protected override void OnStart()
    {
        RatingLadder ladder = settings.Profile.RatingLadder;
        distances.Clear();
        if (ladder != null && ladder.Opponents != null)
        {
            distances.AddRange(ladder.Opponents.Keys.OrderBy(distance => distance));
        }

        // One row for each distance, shortest first; rows beyond them are hidden.
        for (int i = 0; i < distanceRows.Length; i++)
        {
            distanceRows[i].container.SetActive(i < distances.Count);
            if (i < distances.Count)
            {
                FillRow(distanceRows[i], distances[i], ladder.Opponents[distances[i]]);
            }
        }

        awardParent.DestroyChildren();
        if (ladder != null && ladder.Award != null)
        {
            rewardsManager.SpawnRewards<MiniRewardController>(ladder.Award, awardParent);
        }

        buttonRace.SetEnabled(distances.Count > 0);
        // The distance raced last stays picked while the ladder still has it.
        Distance last = settings.Profile.CrossSessionData.LastRatingLadderDistance;
        if (distances.Count > 0)
        {
            SelectDistance(distances.Contains(last) ? distances.IndexOf(last) : 0);
        }
    }

    public override void OnBackPressed()
    {
        CloseScreen();
    }

    public void SelectDistance(int index)
    {
        if (index < 0 || index >= distances.Count)
        {
            return;
        }

        SelectedDistance = distances[index];
        for (int i = 0; i < distanceRows.Length; i++)
        {
            distanceRows[i].selectedGO.SetActive(i == index);
        }
    }

    public void OnRacePressed()
    {
        if (distances.Count == 0)
        {
            return;
        }

        if (settings.Profile.PlayerCars.CurrentCar.EngineBlown)
        {
            uiManager.Open<RepairChoiceScreen>().Init();
            return;
        }

        // The race asks the server for the rival of the distance stored here.
        settings.Profile.CrossSessionData.LastRatingLadderDistance = SelectedDistance;
        settings.Profile.CrossSessionData.LastPlayedEventType = (int)EventType.RATING_LADDER;
        uiManager.LoadRace<RaceRatingLadder>(raceTrack);
    }

    private static void FillRow(DistanceRow row, Distance distance, RatingLadderOpponent opponent)
    {
        row.distanceSprite.spriteName = distance.GetSpriteName();
        LeaderboardEntry opponentEntry = opponent.OpponentLeaderboardEntry;
        LeaderboardEntry playerEntry = opponent.PlayerLeaderboardEntry;
        row.opponentNameLabel.text = opponentEntry != null ? opponentEntry.Name : opponent.OpponentGame != null && opponent.OpponentGame.Opponent != null ? opponent.OpponentGame.Opponent.Name : string.Empty;
        row.opponentPositionLabel.text = GetPosition(opponentEntry);
        row.opponentTimeLabel.text = GetTime(opponentEntry);
        row.playerPositionLabel.text = GetPosition(playerEntry);
        row.playerTimeLabel.text = GetTime(playerEntry);
    }

    // Without an entry, or an unset field, the place or time is not available.
    private static string GetPosition(LeaderboardEntry entry)
    {
        return entry != null && entry.__isset.rank ? entry.Rank.ToString() : "labelNA".Localize();
    }

    private static string GetTime(LeaderboardEntry entry)
    {
        return entry != null && entry.__isset.timeInMillis ? (entry.TimeInMillis / 1000f).ToLocalizedSec() : "labelNA".Localize();
    }
}
