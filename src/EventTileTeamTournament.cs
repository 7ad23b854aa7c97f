/*
 * Drives the lobby tile for the team tournament event. UpdateTile resolves the player's event and
 * its team model, then shows the tile as locked, loading or filled in, and SetInfoLines builds the
 * day icon, the label and the team logo. SetInfoLines also arms allowReloadEvents. Update then
 * polls ShouldReloadEvent each frame and reloads events once, either ten seconds into a
 * server-side in-progress state or when the next tournament day begins.
 */
using EVTELIX.Network.Thrift.Model;
using UnityEngine;

public class EventTileTeamTournament : EventModelTile
{
    [Inject]
    private TeamsManager teamsManager;
    /// <summary>
    /// Seconds accumulated by ShouldReloadEvent while the server reports the event in progress;
    /// only SetInfoLines resets it to zero.
    /// </summary>
    private float intermediateStateRefreshTimer;
    private const float REFRESH_TIME = 10f;

    private Sprite infoIcon;
    private string infoString;
    /// <summary>
    /// Set by SetInfoLines when a reload can become due; Update clears it after one reload so
    /// ReloadEvents does not run every frame.
    /// </summary>
    private bool allowReloadEvents;

    /// <summary>
    /// GameEventModel cast to its team type. UpdateTile sets it and the other members read it, so
    /// they rely on UpdateTile having run first.
    /// </summary>
    private GameTeamEventModel model;

    /// <summary>
    /// True only when the player is in a team and the server is not mid-transition. A fake model
    /// still waits for its register response, while a real one needs a fresh race prepare response.
    /// </summary>
    protected override bool ShouldPrepareEventModel
    {
        get
        {
            return Settings.Profile.IsInTeam 
                && !model.TeamEvent.IsServerInProgress
                && (model.IsFake ? !model.UpdatedFromRegisterResponse : !GameEvent.IsRacePrepareResponseValid());
        }
    }

    public override void UpdateTile()
    {
        if (this.IsNull())
            return;

        // Injection runs on every update, so teamsManager is not set before the first UpdateTile.
        DependencyInjector.Inject(this);
        
        GameEvent = Settings.Profile.PlayerCars.CurrentCar.FindEventByType(EventType);
        GameEventModel = GameEventManager.GameEventsList.GetGameEventData(EventType);
        // The cast throws if the event data is another model type; a null model stays null and is
        // caught by the lock check below.
        model = (GameTeamEventModel)GameEventModel;

        if (!Settings.Profile.IsInTeam || GameEventModel == null || GameEventModel.IsLocked)
        {
            InitLocked();
            return;
        }

        // When preparation is needed, UpdateTileWithModel is passed to PrepareGameEvent as its
        // callback; otherwise it is called directly.
        if (ShouldPrepareEventModel)
        {
            InitLoading();
            GameEventManager.PrepareGameEvent(GameEventModel, UpdateTileWithModel);
        }
        else
        {
            UpdateTileWithModel();
        }
    }

    protected override void SetInfoLines()
    {
        infoIcon = UiAssetManager.LoadSpriteFromAtlas("Calendar");
        infoString = string.Empty;
        // Resetting the count here means each rebuild of the info lines waits a full REFRESH_TIME
        // before an in-progress reload.
        intermediateStateRefreshTimer = 0f;
        Tile.SetInfoLine(1, null, null);

        if (model.TeamEvent.IsServerInProgress)
        {
            infoString = "labelSuspIsComing".Localize();
            allowReloadEvents = true;
        }
        else
        {
            if (model.TeamEvent.IsStarted)
            {
                // The icon name carries the day number, so day 3 loads "Calendar3"; day 0 keeps
                // the plain calendar.
                if (model.TeamEvent.CurrentDay > 0)
                    infoIcon = UiAssetManager.LoadSpriteFromAtlas("Calendar" + model.TeamEvent.CurrentDay);

                // Day 0 counts as the registration phase, so the registration label goes before
                // the marker.
                infoString = model.TeamEvent.CurrentDay > 0 ? "³ " : "labelBrTeamEventRegistration".Localize() + " ³ ";
            }

            // Equality still counts as pending, so reloading stays armed up to the exact start
            // second.
            if (model.TeamEvent.NextDayStartTime >= Settings.CurrentServerTimestamp)
                allowReloadEvents = true;
        }

        Tile.SetInfoLine(0, infoIcon, infoString);

        if (Settings.Profile.IsInTeam)
        {
            // The logo is set inside the GetTeam callback, and nothing is shown if the team or its
            // logo is null.
            teamsManager.GetTeam(Settings.Profile.TeamId, team =>
                {
                    if (team != null && team.Logo != null)
                        Tile.ShowTeamLogo(team.Logo);
                });
        }
        else
        {
            Tile.ShowTeamLogo(null);
        }
    }

    protected override void OnDisabledTileClick()
    {
        // A player with no team whose team feature is unlocked gets the join-team popup instead of
        // the base locked-tile handling.
        if (!Settings.Profile.IsInTeam && Settings.Profile.Locks.IsUnlocked(UnlockableContent.TEAM))
            UiManager.Open<JoinTeamPopupController>();
        else
            base.OnDisabledTileClick();
    }

	protected override UnlockableContent CareerTickerUnlockableContent()
	{
		return UnlockableContent.EVENT_GROUP_TEAM;
	}

    protected override void OnEnabledTileClick()
    {
        UiManager.Open<EventBriefingTeamTournamentController>();
    }

    private void Update()
    {
        if (!ShouldReloadEvent())
            return;

        // Clearing the flag after the reload stops this from firing every frame until SetInfoLines
        // arms it again.
        ReloadEvents();
        allowReloadEvents = false;
    }

    protected override void InitTimer()
    {
        if (model.TeamEvent.IsServerInProgress)
            return;

        if (model.TeamEvent.NextDayStartTime >= Settings.CurrentServerTimestamp)
        {
            Tile.AttachTimerToInfoLine(0).Init(
			    infoString,
                model.TeamEvent.NextDayStartTime,
                ReloadEvents,
			    timeFormat: DateUtils.TimeFormat.TwoNumbersNoSecondsIfMinuts);
        }
    }

    private bool ShouldReloadEvent()
    {
        // Nothing is due before UpdateTile has set both the model and the event, or while
        // reloading is disarmed.
        if (!allowReloadEvents || model == null || GameEvent == null)
            return false;

        if (model.TeamEvent.IsServerInProgress)
        {
            // Frame times add up here, so the check turns true about ten seconds after
            // SetInfoLines reset the timer.
            intermediateStateRefreshTimer += Time.deltaTime;
            return intermediateStateRefreshTimer >= REFRESH_TIME;
        }

        if (model.IsFake && !model.UpdatedFromRegisterResponse)
            return false;

        // InitTimer runs on every frame that gets this far, which happens once a fake model has
        // its register response.
        InitTimer();

        if (!model.IsFake && !GameEvent.IsRacePrepareResponseValid())
            return false;

        // Example: with NextDayStartTime 1000, server time 999 returns false and 1000 returns
        // true, so the reload fires.
        return Settings.CurrentServerTimestamp >= model.TeamEvent.NextDayStartTime;
    }
}
