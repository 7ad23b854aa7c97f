/*
 * Shows the clan tournament briefing in one of two layouts. When EventModel.IsRaceable is true, it
 * fills the stage, distance, opponent and rewards and enables the race button. Otherwise it turns
 * on a countdown that Update refreshes. When the countdown reaches the next activation time,
 * Update reloads the current car's events and closes the screen. InitBriefing sets
 * NeedUpdateTimer, and Update reads it and clears it once the countdown ends or cannot run.
 */
using EVTELIX;
using EVTELIX.Network.Thrift.Model;
using UnityEngine;
using EventType = EVTELIX.Network.Thrift.Model.EventType;

/// <summary>
/// Clan tournament briefing: while raceable, the stage, distance, next opponent and what the race
/// pays; otherwise the time until the tournament opens again.
/// </summary>
public class EventBriefingClanTournamentController : EventBriefingBase
{
    [SerializeField]
    private GameObject raceableGO;

    [SerializeField]
    private GameObject notRaceableGO;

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
    private UILabel timeLeftLabel;

    protected override EventType EventType => EventType.CLAN_TOURNAMENT;

    protected override void InitBriefing()
    {
        // The two layout roots and the race button always follow IsRaceable together, so only one
        // layout is visible.
        raceableGO.SetActive(EventModel.IsRaceable);
        notRaceableGO.SetActive(!EventModel.IsRaceable);
        SetRaceButtonActivity(EventModel.IsRaceable);

        if (!EventModel.IsRaceable)
        {
            NeedUpdateTimer = true;
            // Update is called at once so the countdown label is filled before the next frame.
            Update();
            return;
        }

        stageLabel.text = EventModel.StageTempString;
        distanceSprite.spriteName = EventModel.Distance.GetSpriteName();

        if (EventModel.SelectedOpponent != null)
        {
            UIRectVisibilityHelper.SetVisibility(opponentRect, true);
            opponentNameLabel.text = EventModel.SelectedOpponent.Name;
            opponentTeamLabel.text = EventModel.SelectedOpponent.TeamName;
            // The opponent's CarId indexes settings.Cars for the thumbnail.
            opponentCarTexture.mainTexture =
                CarAssetManager.GetCarThumbnail(settings.Cars[EventModel.SelectedOpponent.CarId]);
        }
        else
        {
            UIRectVisibilityHelper.SetVisibility(opponentRect, false);
        }

        if (!rewardsView.IsNullOrInactive())
        {
            // Without a selected opponent, ApplyAwards receives null.
            rewardsView.ApplyAwards(EventModel.SelectedOpponent != null ? EventModel.SelectedOpponent.Awards : null);
        }
    }

    private void Update()
    {
        if (!Shown || !NeedUpdateTimer)
        {
            return;
        }

        // Without a next activation time the tournament opens "soon"; when the time comes the
        // events are reloaded once and the screen closes.
        if (!EventModel.NextActivationTime.HasValue)
        {
            timeLeftLabel.text = "labelWEsoon".Localize();
            NeedUpdateTimer = false;
            return;
        }

        // The label is refreshed at most once per change in the server clock's seconds value.
        if (LastTimerUpdate == settings.CurrentServerTime.Second)
        {
            return;
        }

        LastTimerUpdate = settings.CurrentServerTime.Second;
        int activation = DateUtils.ToUnixTimestamp(EventModel.NextActivationTime.Value);
        // The countdown is the gap between the activation Unix time and the current server
        // timestamp, shown in days, hours, minutes and seconds. For example, with activation 1000
        // and now 995, five seconds are left.
        timeLeftLabel.text = DateUtils.GetTimeLeft(activation, settings.CurrentServerTimestamp, DateUtils.TimeFormat.DHMS);
        // NeedUpdateTimer is cleared before the reload, so the reload and CloseScreen start only
        // once even if more frames run meanwhile.
        if (settings.CurrentServerTimestamp >= activation)
        {
            NeedUpdateTimer = false;
            GameEventManager.ForceReloadEventsForCurrentCar(CloseScreen);
        }
    }
}
