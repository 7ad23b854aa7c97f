using System;
using EVTELIX;
using EVTELIX.Network.Thrift.Model;
using UnityEngine;
using EventType = EVTELIX.Network.Thrift.Model.EventType;

/// <summary>
/// Drivers battle briefing: the drivers to beat one after another, each marked won, lost or still
/// to race with the current one picked out, the stage, distance and what the next race pays.
/// </summary>
public class EventBriefingDriversBattleController : EventBriefingBase
{
    [Serializable]
    private struct OpponentRow
    {
        public GameObject container;

        public UILabel nameLabel;

        public UILabel carNameLabel;

        public GameObject winGO;

        public GameObject loseGO;

        public GameObject currentGO;
    }

    [SerializeField]
    private UILabel stageLabel;

    [SerializeField]
    private UISprite distanceSprite;

    [SerializeField]
    private OpponentRow[] opponentRows;

    [SerializeField]
    private UITexture opponentCarTexture;

    [SerializeField]
    private RewardsView rewardsView;

    protected override EventType EventType => EventType.DRIVERS_BATTLE;

    protected override void InitBriefing()
    {
        // CurrentRace is zero-based and shown one-based, as on the tile.
        stageLabel.text = "labelStage".Localize() + ": " + (EventModel.CurrentRace + 1) + "/" + EventModel.TotalStages;
        distanceSprite.spriteName = EventModel.Distance.GetSpriteName();

        // Rows follow the opponents' order; rows beyond the opponents are hidden.
        int count = EventModel.Opponents != null ? EventModel.Opponents.Count : 0;
        for (int i = 0; i < opponentRows.Length; i++)
        {
            OpponentRow row = opponentRows[i];
            row.container.SetActive(i < count);
            if (i >= count)
            {
                continue;
            }
            GameEventOpponentModel opponent = EventModel.Opponents[i];
            row.nameLabel.text = opponent.Name;
            row.carNameLabel.text = opponent.CarName;
            row.winGO.SetActive(opponent.PassedWin);
            row.loseGO.SetActive(opponent.PassedLose);
            row.currentGO.SetActive(opponent == EventModel.SelectedOpponent);
        }

        opponentCarTexture.gameObject.SetActive(EventModel.SelectedOpponent != null);
        if (EventModel.SelectedOpponent != null)
        {
            opponentCarTexture.mainTexture =
                CarAssetManager.GetCarThumbnail(settings.Cars[EventModel.SelectedOpponent.CarId]);
        }

        if (!rewardsView.IsNullOrInactive())
        {
            rewardsView.ApplyAwards(EventModel.SelectedOpponent != null ? EventModel.SelectedOpponent.Awards : null);
        }
    }
}
