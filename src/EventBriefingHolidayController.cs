using EVTELIX;
using EVTELIX.Network.Thrift.Model;
using UnityEngine;
using EventType = EVTELIX.Network.Thrift.Model.EventType;

/// <summary>
/// Holiday event briefing: the race out of the event's races, distance, next opponent and what the
/// race pays. After a race the next one waits for a cooldown, counted down while racing is off.
/// </summary>
public class EventBriefingHolidayController : EventBriefingBase
{
    [SerializeField]
    private UILabel stageLabel;

    [SerializeField]
    private UISprite distanceSprite;

    [SerializeField]
    private UIRect opponentRect;

    [SerializeField]
    private UILabel opponentNameLabel;

    [SerializeField]
    private UILabel opponentTeamLabel;

    [SerializeField]
    private UITexture opponentCarTexture;

    [SerializeField]
    private RewardsView rewardsView;

    [SerializeField]
    private GameObject cooldownGO;

    [SerializeField]
    private UILabel cooldownLabel;

    protected override EventType EventType => EventType.HOLIDAY;

    protected override void InitBriefing()
    {
        // Race index 0 of 3 reads "1/3", as on the tile.
        stageLabel.text = (EventModel.CurrentRace + 1) + "/" + EventModel.TotalStages;
        distanceSprite.spriteName = EventModel.Distance.GetSpriteName();

        if (EventModel.SelectedOpponent != null)
        {
            UIRectVisibilityHelper.SetVisibility(opponentRect, true);
            opponentNameLabel.text = EventModel.SelectedOpponent.Name;
            opponentTeamLabel.text = EventModel.SelectedOpponent.TeamName;
            opponentCarTexture.mainTexture =
                CarAssetManager.GetCarThumbnail(settings.Cars[EventModel.SelectedOpponent.CarId]);
        }
        else
        {
            UIRectVisibilityHelper.SetVisibility(opponentRect, false);
        }

        if (!rewardsView.IsNullOrInactive())
        {
            rewardsView.ApplyAwards(EventModel.SelectedOpponent != null ? EventModel.SelectedOpponent.Awards : null);
        }

        NeedUpdateTimer = IsCoolingDown();
        cooldownGO.SetActive(NeedUpdateTimer);
        if (NeedUpdateTimer)
        {
            SetRaceButtonEnabled(false);
        }
    }

    private bool IsCoolingDown()
    {
        return EventModel.RaceCooldownExpire.HasValue && EventModel.RaceCooldownExpire.Value > settings.CurrentServerTime;
    }

    private void Update()
    {
        if (!Shown || !NeedUpdateTimer || LastTimerUpdate == settings.CurrentServerTime.Second)
        {
            return;
        }

        LastTimerUpdate = settings.CurrentServerTime.Second;
        cooldownLabel.text = DateUtils.GetTimeLeft(DateUtils.ToUnixTimestamp(EventModel.RaceCooldownExpire.Value),
            settings.CurrentServerTimestamp, DateUtils.TimeFormat.DHMS);

        // Once the cooldown is over racing opens again, as far as the event allows it.
        if (!IsCoolingDown())
        {
            NeedUpdateTimer = false;
            cooldownGO.SetActive(false);
            SetRaceButtonEnabled(!EventModel.IsLocked && !EventModel.IsCompleted);
        }
    }
}
