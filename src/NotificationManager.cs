/*
 * Schedules and cancels local push notifications from game state: team event phases, crew racer
 * reminders, timed leaderboard and car introduction events, season stages, event delay reminders
 * and gold subscription bonuses. PostConstruct attaches handlers to the events-synced, lobby-sync,
 * profile-update and last-played-event-type callbacks. Each handler computes delays in seconds as
 * a target server timestamp minus Settings.CurrentServerTimestamp. All device notifications go
 * through the virtual SendNotification and CancelNotification, whose bodies are empty here, so
 * nothing is scheduled unless a subclass overrides them. Server notifications whose finish
 * reminders were scheduled are recorded in the profile so later syncs do not schedule them again.
 */
using EVTELIX;
using EVTELIX.Network.Thrift.Model;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using UnityEngine;
using Cars = EVTELIX.Cars;
using PlayerCars = EVTELIX.PlayerCars;

/// <summary>
/// Class to handle local notification schedule process
/// </summary>
public class NotificationManager : IDisposable
{
	/// <summary>
	/// Injected dependencies. Settings supplies the profile, the config delays, the server
	/// notification list and the current server timestamp that every delay here is measured
	/// against.
	/// </summary>
	[Inject]
	protected Settings Settings;

	[Inject]
	protected ApplicationEventDispatcher EventDispatcher;

	[Inject]
	private SeasonManager seasonManager;

	[Inject]
	private TickersManager tickersManager;

	[Inject]
	private GameEventManager gameEventManager;

	[Inject]
	private LobbyRequestsManager lobbyRequestsManager;

	/// <summary>
	/// Wires the handlers: game event sync refreshes event reminders, lobby sync refreshes season
	/// ones, and profile updates refresh subscription ones. The cross-session subscription is made
	/// only when a profile already exists at construction time, and on resume the badge is reset
	/// only while the Lobby scene is current.
	/// </summary>
	protected virtual void PostConstruct()
	{
		gameEventManager.OnEventsSynced += OnGameEventsSync;

		lobbyRequestsManager.OnLobbySync += SyncSeasonNotifications;

		EventDispatcher.BeforeProfileUpdate += ProcessSubscriptionNotifications;

		if (Settings.Profile != null)
		{
			Settings.Profile.CrossSessionData.OnlastPlayedEventType += CheckEventsDelayNotifications;
		}

		EventDispatcher.OnResume += () =>
		{
			if (SceneExtensions.CurrentSceneName.Equals("Lobby"))
			{
				ResetBadgeCounter();
			}
		};
	}

	/// <summary>
	/// Detaches the game event, lobby sync and profile update handlers added in PostConstruct.
	/// </summary>
	public virtual void Dispose()
	{
		gameEventManager.OnEventsSynced -= OnGameEventsSync;
		lobbyRequestsManager.OnLobbySync -= SyncSeasonNotifications;
		EventDispatcher.BeforeProfileUpdate -= ProcessSubscriptionNotifications;
	}

	/// <summary>
	///   <para>Registeres current app instance for notifications</para>
	/// </summary>
	public virtual void Register()
	{
	}

	/// <summary>
	///   <para>Cancel any active messages without unregistering app</para>
	/// </summary>
	public virtual void ResetBadgeCounter()
	{
	}

	/// <summary>
	/// Does actions if notifications were removed at service
	/// </summary>
	public virtual void CacheAlreadyScheduled()
	{
	}

	/// <summary>
	/// Empty and virtual like the other platform hooks above, so calling it has no effect without
	/// an override.
	/// </summary>
	public virtual void PausePendingNotifications()
	{
	}

	/// <summary>
	///   <para>Cancels notification with ID</para>
	/// </summary>
	/// <param name="id">Notification ID</param>
	public virtual void CancelNotification(NotificationId id)
	{
	}

	/// <summary>
	///   <para>Sends notification after delay</para>
	/// </summary>
	/// <param name="id">Notification ID</param>
	/// <param name="text">Notitication text</param>
	/// <param name="delay">Time in seconds</param>
	public virtual void SendNotification(NotificationId id, string text, int delay)
	{
	}

	#region Team Events
	/// <summary>
	/// Maps the type to a localization key, cancels anything under the same id, then schedules at
	/// the caller's delay plus the configured delay for that type. The config is indexed without
	/// the ContainsKey check used elsewhere, so each team type passed in needs an entry in
	/// NotificationDelaysInSeconds. For example, a caller delay of 5000 and a configured 600
	/// schedule at 5600 seconds.
	/// </summary>
	private void SendTeamEventNotification(NotificationId id, NotificationType notificationType, int delay)
	{
		string content = string.Empty;
		switch (notificationType)
		{
			case NotificationType.TEAM_EVENT_OPENED:
				content = "labelTeamNotification1";
				break;
			case NotificationType.TEAM_EVENT_STARTED:
				content = "labelTeamNotification2";
				break;
			case NotificationType.TEAM_EVENT_STAGE_REMINDER:
				content = "labelTeamNotification3";
				break;
			case NotificationType.TEAM_EVENT_STAGE_STARTED:
				content = "labelTeamNotification4";
				break;
			case NotificationType.TEAM_EVENT_ENDED:
				content = "labelTeamNotification5";
				break;
		}
		CancelNotification(id);
		SendNotification(id, content.Localize(), Settings.Config.NotificationDelaysInSeconds[notificationType] + delay);
	}

	/// <summary>
	/// Cancels all team notification.
	/// </summary>
	public void CancelAllTeamNotifications()
	{
		CancelNotification(NotificationId.TeamEventOpen);
		CancelNotification(NotificationId.TeamEventEnded);
		CancelNotification(NotificationId.TeamEventStarted);
		CancelTeamEventReminders();
	}

	/// <summary>
	/// Cancels team event reminders.
	/// </summary>
	public void CancelTeamEventReminders()
	{
		CancelNotification(NotificationId.TeamEventStageStarted1);
		CancelNotification(NotificationId.TeamEventStageStarted2);
		CancelNotification(NotificationId.TeamEventStageReminder1);
		CancelNotification(NotificationId.TeamEventStageReminder2);
		CancelNotification(NotificationId.TeamEventStageReminder3);
	}

	/// <summary>
	/// Sets Notifications on team events
	/// </summary>
	/// <param name="model">Model.</param>
	/// <param name="stageCompleted">If set to <c>true</c> stage completed.</param>
	public void TeamEvent_InProgress(TeamEventInfoModel model, bool stageCompleted)
	{
		Stopwatch stopwatch = new Stopwatch();
		stopwatch.Start();

		// Cancels the reminder for the current day only; days outside 1 to 3 cancel nothing.
		switch (model.CurrentDay)
		{
			case 1:
				CancelNotification(NotificationId.TeamEventStageReminder1);
				break;
			case 2:
				CancelNotification(NotificationId.TeamEventStageReminder2);
				break;
			case 3:
				CancelNotification(NotificationId.TeamEventStageReminder3);
				break;
		}

		// Without a completed stage only the cancellation applies; next-stage notifications are
		// scheduled only once today's stage is finished.
		if (!stageCompleted)
		{
			return;
		}

		// Seconds until the next day begins, e.g. a NextDayStartTime 1000 seconds after now gives
		// 1000, to which SendTeamEventNotification adds the configured delay.
		var nextStageSeconds = model.NextDayStartTime - Settings.CurrentServerTimestamp;
		// Day 1 schedules the stage-2 start and the day-2 reminder, and day 2 the stage-3 start
		// and the day-3 reminder. There is no day 3 case, so completing day 3 schedules nothing.
		switch (model.CurrentDay)
		{
			case 1:
				SendTeamEventNotification(NotificationId.TeamEventStageStarted1, NotificationType.TEAM_EVENT_STAGE_STARTED, nextStageSeconds);
				SendTeamEventNotification(NotificationId.TeamEventStageReminder2, NotificationType.TEAM_EVENT_STAGE_REMINDER, nextStageSeconds);
				break;

			case 2:
				SendTeamEventNotification(NotificationId.TeamEventStageStarted2, NotificationType.TEAM_EVENT_STAGE_STARTED, nextStageSeconds);
				SendTeamEventNotification(NotificationId.TeamEventStageReminder3, NotificationType.TEAM_EVENT_STAGE_REMINDER, nextStageSeconds);
				break;
		}

		stopwatch.Stop();

	}

	/// <summary>
	/// Sets notification on team event registration response
	/// </summary>
	/// <param name="teamEventsResponse">Team events response.</param>
	public void TeamEvent_Registration(TeamEventRegisterResponse teamEventsResponse)
	{
		Stopwatch stopwatch = new Stopwatch();
		stopwatch.Start();

		// Seconds from the server clock until the team event starts; every notification below is
		// offset from it.
		var countdowSeconds = teamEventsResponse.StartTime - Settings.CurrentServerTimestamp;

		// A registered entry schedules the full set: the start and first-day reminder at the start
		// time, and the ended and reopened notifications after three stages.
		if (teamEventsResponse.TeamEventsRegistrationInfo.CheckAny(i => i.Registered))
		{
			// Stage length in seconds; e.g. 1440 minutes gives 86400, and a countdown of 600 then
			// puts the end at 600 + 259200 = 259800.
			int each_staege = Settings.Config.TeamConfig.TeamEventOneDayTimeInMinutes * 60;
			int teamEventEnding = countdowSeconds + each_staege * 3;

			SendTeamEventNotification(NotificationId.TeamEventStarted, NotificationType.TEAM_EVENT_STARTED, countdowSeconds);
			SendTeamEventNotification(NotificationId.TeamEventStageReminder1, NotificationType.TEAM_EVENT_STAGE_REMINDER, countdowSeconds);

			SendTeamEventNotification(NotificationId.TeamEventEnded, NotificationType.TEAM_EVENT_ENDED, teamEventEnding);
			SendTeamEventNotification(NotificationId.TeamEventOpen, NotificationType.TEAM_EVENT_OPENED, teamEventEnding);

			stopwatch.Stop();
			return;
		}

		// With no registered entry, a team that has members but no stage set yet only gets the
		// start notification.
		bool teamRegistration = teamEventsResponse.TeamEventsRegistrationInfo.CheckAny(ri => ri.TeamMembers > 0);

		if (teamRegistration && !teamEventsResponse.__isset.teamEventStage)
		{
			SendTeamEventNotification(NotificationId.TeamEventStarted, NotificationType.TEAM_EVENT_STARTED, countdowSeconds);
		}

		stopwatch.Stop();

	}

	#endregion

	/// <summary>
	/// Send notification when crew racer work is done
	/// </summary>
	/// <param name="delay">Time in seconds.</param>
	/// <param name="message">Message.</param>
	public void SendCrewRacerWorkIsDoneNotification(int delay, string message)
	{
		SendNotification(NotificationId.CrewRacerWorkIsDone, message, delay);
	}

	/// <summary>
	/// Send notification when crew racer is idle too long
	/// </summary>
	/// <param name="message">Message.</param>
	public void SendCrewRacerIdleTooLongNotification(string message)
	{
		//Cancel crew racer reminders
		CancelNotification(NotificationId.CrewRacerTakeThePrize1);
		CancelNotification(NotificationId.CrewRacerTakeThePrize2);
		CancelNotification(NotificationId.CrewRacerTakeThePrize3);

		// Fallback delay used when config has no CREW_RACER_USE_REMINDER entry. The delay counts
		// from now, not from any caller time.
		int crewRacerIdleTooLongNotif = 28800;

		if (Settings.Config.NotificationDelaysInSeconds.ContainsKey(NotificationType.CREW_RACER_USE_REMINDER))
		{
			crewRacerIdleTooLongNotif = Settings.Config.NotificationDelaysInSeconds[NotificationType.CREW_RACER_USE_REMINDER];
		}
		SendNotification(NotificationId.CrewRacerIdleTooLong, message, crewRacerIdleTooLongNotif);
	}

	/// <summary>
	/// Send reminders to take the crew racer prizes
	/// </summary>
	/// <param name="delay">Time in seconds.</param>
	/// <param name="message">Message.</param>
	public void SendCrewRacerTakeThePrizesNotification(int delay, string message)
	{
		// Same fallback as the idle reminder, used when config lacks the take-prize key.
		int crewRacerReminder = 28800;

		if (Settings.Config.NotificationDelaysInSeconds.ContainsKey(NotificationType.CREW_RACER_TAKE_PRIZE_REMINDER))
		{
			crewRacerReminder = Settings.Config.NotificationDelaysInSeconds[NotificationType.CREW_RACER_TAKE_PRIZE_REMINDER];
		}

		// The three reminders stack the interval on top of the caller's delay: with delay 100 and
		// interval 28800 they fire at 28900, 57700 and 86500 seconds.
		delay += crewRacerReminder;
		SendNotification(NotificationId.CrewRacerTakeThePrize1, message, delay);
		delay += crewRacerReminder;
		SendNotification(NotificationId.CrewRacerTakeThePrize2, message, delay);
		delay += crewRacerReminder;
		SendNotification(NotificationId.CrewRacerTakeThePrize3, message, delay);
	}

	/// <summary>
	/// Refreshes every event-related notification after a sync: leaderboard start and finish
	/// reminders first, then holiday and car introduction events, car introduction start notices,
	/// and finally event delay reminders. The sync details argument is not read.
	/// </summary>
	private void OnGameEventsSync(PlayerCars.PlayerCar car, ChallengeEventSyncDetails arg2)
	{
		Stopwatch stopwatch = new Stopwatch();
		stopwatch.Start();

		SyncShortTerm(car);
		SyncLeagueLeaderboard(car);

		SyncGameEvents(car);
		SyncCarIntroStart();
		CheckEventsDelayNotifications();

		stopwatch.Stop();

	}

	#region Short Term
	/// <summary>
	/// Collects live short-term server notifications paired with the car's short-term event, then
	/// schedules finish and pre-end reminders using the short-term keys and config type.
	/// </summary>
	private void SyncShortTerm(PlayerCars.PlayerCar car)
	{
		var eventsWithNotifs = GetActiveEventNotifs(car,
													UnlockableContent.EVENT_GROUP_SHORT_TERM,
													ServerNotificationType.SHORT_TERM_LEADERBOARD_READY,
													NotificationId.ShortTermAvailable,
													EventType.SHORT_TERM_LEADERBOARD);

		ActivateFinishReminders(eventsWithNotifs,
								NotificationId.ShortTermFinished,
								"labelWEEventFinishedPush",
								NotificationId.ShortTermOneHourLeft,
								"labelWEeventonehour",
								NotificationType.SHORT_TERM_LEADERBOARD_REMINDER);
	}
	#endregion


	#region League Leaderboard
	/// <summary>
	/// Same two-step flow as SyncShortTerm, with the league leaderboard's content lock,
	/// notification type, ids and keys.
	/// </summary>
	private void SyncLeagueLeaderboard(PlayerCars.PlayerCar car)
	{
		var eventsWithNotifs = GetActiveEventNotifs(car,
													UnlockableContent.EVENT_GROUP_LEAGUE_LEADERBOARD,
													ServerNotificationType.LEAGUE_LEADERBOARD_READY,
													NotificationId.LeagueLeaderboardAvailable,
													EventType.LEAGUE_LEADERBOARD);

		ActivateFinishReminders(eventsWithNotifs,
								NotificationId.LeagueLeaderboardFinished,
								"labelStWeeklyFinPush",
								NotificationId.LeagueLeaderboardOneHourLeft,
								"labelStWeeklyOneHourPush",
								NotificationType.LEAGUE_LEADERBOARD_REMINDER);
	}
	#endregion


	#region Events
	/// <summary>
	/// Returns the live server notifications of the given type, each paired with the car's event of
	/// eventType. As a side effect, it schedules the start notification for any that start later.
	/// An empty map comes back when the content is locked. A zero StartTime or ExpirationTime
	/// counts as unset, so it never delays or expires the notification.
	/// </summary>
	private Dictionary<ServerNotification, GameEvent> GetActiveEventNotifs(PlayerCars.PlayerCar car,
																		   UnlockableContent unlocked, 
																		   ServerNotificationType type, 
																		   NotificationId startEvent,
																		   EventType eventType)
	{
		var finalNotifs = new Dictionary<ServerNotification, GameEvent>();

		if (!Settings.Profile.Locks.IsUnlocked(unlocked))
		{
			return finalNotifs;
		}

		IEnumerable<ServerNotification> actNotifs = Settings.Config.ServerNotification.Where(notif => notif.Type == type);
		foreach (ServerNotification notif in actNotifs)
		{
			// A future start schedules the start notification with the seconds until then, e.g. a
			// start 300 seconds from now gives delay 300, and that notification is then skipped as
			// not yet live. Its text is read from Parameters[0], so such notifications need at
			// least one parameter.
			bool showStartEvent = notif.StartTime != 0 && Settings.CurrentServerTimestamp < notif.StartTime;

			if (showStartEvent)
			{
				SendNotification(startEvent,
								 notif.Parameters[0].ParseServerLocalization(),
								 notif.StartTime - Settings.CurrentServerTimestamp);
			}

			if (showStartEvent || (notif.ExpirationTime != 0 && Settings.CurrentServerTimestamp >= notif.ExpirationTime))
			{
				continue;
			}

			// Every live notification maps to the same event of this type; one without a
			// NextActivationTime has no end to remind about and is dropped.
			var activeEvent = car.Events.GetEvent(eventType);
			if (activeEvent == null || !activeEvent.NextActivationTime.HasValue)
			{
				continue;
			}

			finalNotifs[notif] = activeEvent;
		}

		return finalNotifs;
	}

	/// <summary>
	/// For each live pair, schedules a finish notification at the event's next activation time and
	/// a reminder an offset earlier, then records the server notification as shown. Pairs whose end
	/// has passed, whose event is still ASSIGNED, or that were already recorded are skipped.
	/// </summary>
	private void ActivateFinishReminders(Dictionary<ServerNotification, GameEvent> activeEvents, 
										 NotificationId finished, string finishKey, 
										 NotificationId endReminder, string reminderKey, 
										 NotificationType reminderConfigType)
	{
		foreach (KeyValuePair<ServerNotification, GameEvent> item in activeEvents)
		{
			ServerNotification notif = item.Key;
			GameEvent eventValue = item.Value;

			bool eventIsActive = eventValue.State != EventState.ASSIGNED;

			//Event ends time in seconds
			int endTimeInSeconds = eventValue.NextActivationTime.Value.ToUnixTimestamp() - Settings.CurrentServerTimestamp;
			bool showNotifs = ServerNotifAlreadyShown(notif);
			if (endTimeInSeconds < 0 || !eventIsActive || showNotifs)
			{
				continue;
			}

			SendNotification(finished, finishKey.Localize(eventValue.Name), endTimeInSeconds);

			// The offset defaults to 3600 seconds unless config has an entry for the reminder
			// type.
			int reminderTimeOffset = 3600;

			if (Settings.Config.NotificationDelaysInSeconds.ContainsKey(reminderConfigType))
			{
				reminderTimeOffset = Settings.Config.NotificationDelaysInSeconds[reminderConfigType];
			}

			// With 7200 seconds to the end and an offset of 3600, the reminder fires at 3600. With
			// 1800 to the end the result is -1800, so only the finish notification is sent.
			int eventEndReminderTime = endTimeInSeconds - reminderTimeOffset;
			if (eventEndReminderTime > 0)
			{
				SendNotification(endReminder, reminderKey.Localize(eventValue.Name), eventEndReminderTime);
			}

			// Recording only after scheduling keeps a skipped pair eligible on the next sync.
			ShowServerNotif(notif);
		}
	}


	/// <summary>
	/// Holiday events get a race-ready notification when their cooldown expires, and car
	/// introduction events get their finish and time-left reminders. A car introduction event must
	/// carry a NextActivationTime, since its Value is read unconditionally. Other event types are
	/// ignored.
	/// </summary>
	private void SyncGameEvents(PlayerCars.PlayerCar car)
	{
		//Event reminders related to event having expires time
		foreach (GameEvent gameEvent in car.Events)
		{
			if (gameEvent.Type == EventType.HOLIDAY)
			{
				if (gameEvent.RaceCooldownExpire.HasValue)
				{
					SendNotification(NotificationId.HolidayEventRaceReady, 
									 "labelXmasReadyPush".Localize(),
									 gameEvent.RaceCooldownExpire.Value.ToUnixTimestamp() - Settings.CurrentServerTimestamp);
				}
			}
			else if (gameEvent.Type == EventType.CAR_INTRODUCTION)
			{
				SyncCarIntroFinishReminders(gameEvent.NextActivationTime.Value.ToUnixTimestamp(),
										    gameEvent.Name,
											gameEvent.State == EventState.STARTED,
											gameEvent.State == EventState.COMPLETED);
			}
		}
	}
	#endregion

	/// <summary>
	/// Schedules a new-car notice for each car introduction popup whose first parameter picks an
	/// unlocked car from Settings.Cars and whose start lies ahead. Popups already started, or with
	/// StartTime 0, schedule nothing.
	/// </summary>
	private void SyncCarIntroStart()
	{
		IEnumerable<ServerNotification> actNotifs = Settings.Config.ServerNotification
																   .Where(notif => notif.Type == ServerNotificationType.CAR_INTRO_POPUP);

		foreach (ServerNotification notif in actNotifs)
		{
			Cars.Car car = Settings.Cars[notif.Parameters[0].Value_i32];
			if (car == null || !Settings.Profile.Locks.IsCarUnlocked(car))
			{
				continue;
			}

			if (notif.StartTime != 0 && Settings.CurrentServerTimestamp < notif.StartTime)
			{
				SendNotification(NotificationId.NewCarIsAvailable,
								 "labelCarIntropushID3".Localize(car.ModelName),
								 notif.StartTime - Settings.CurrentServerTimestamp);
			}
		}
	}

	/// <summary>
	/// The ended notification needs time left and a started or completed event, but the time-left
	/// reminders below are tried regardless; SendCarIntroNotification drops any whose send time has
	/// passed. Each reminder is sent only if config has its delay key.
	/// </summary>
	private void SyncCarIntroFinishReminders(int endTime, string eventName, bool isStarted, bool isCompleted)
	{
		int timeLeftUntilEvent = endTime - Settings.CurrentServerTimestamp;
		if (timeLeftUntilEvent > 0)
		{
			if (isStarted || isCompleted)
			{
				SendNotification(NotificationId.CarIntroEnded, "labelCarIntropushID6".Localize(eventName), timeLeftUntilEvent);
			}

		}

		if (Settings.Config.NotificationDelaysInSeconds == null)
		{
			return;
		}

		if (Settings.Config.NotificationDelaysInSeconds.ContainsKey(NotificationType.CAR_INTRO_COMPLETE_EVENT_FIRST))
		{
			SendCarIntroNotification(NotificationId.CarIntroTimeLeft1, 
									 Settings.Config.NotificationDelaysInSeconds[NotificationType.CAR_INTRO_COMPLETE_EVENT_FIRST],
									 endTime, eventName);
		}

		if (Settings.Config.NotificationDelaysInSeconds.ContainsKey(NotificationType.CAR_INTRO_COMPLETE_EVENT_SECOND))
		{
			SendCarIntroNotification(NotificationId.CarIntroTimeLeft2, 
									 Settings.Config.NotificationDelaysInSeconds[NotificationType.CAR_INTRO_COMPLETE_EVENT_SECOND],
									 endTime, eventName);
		}

	}

	#region Seasons
	/// <summary>
	/// Runs on lobby sync. With no season nothing is scheduled here, including the event delay
	/// reminders, which game event sync also refreshes.
	/// </summary>
	private void SyncSeasonNotifications()
	{

		if (!seasonManager.HasSeason)
		{
			return;
		}

		SyncStageStartNotification();
		SyncSeasonEndNotification();
		SyncSeasonQualificationEndNotification();
		CheckEventsDelayNotifications();
	}

	/// <summary>
	/// When the drift and speed next stages both exist and start within 5 seconds of each other,
	/// one combined notification is sent at the speed stage's time; e.g. 3600 and 3603 seconds
	/// differ by 3 and merge. Otherwise each existing stage gets its own notification under the
	/// same id.
	/// </summary>
	private void SyncStageStartNotification()
	{
		SeasonStageInfo nextDrift = seasonManager.GetNextStage(true);
		SeasonStageInfo nextSpeed = seasonManager.GetNextStage(false);

		bool sameNextStageTime = nextDrift != null && nextSpeed != null;
		if (sameNextStageTime)
		{
			int driftStartTimeLeft = nextDrift.ActiveInterval.Starts - Settings.CurrentServerTimestamp;
			int speedStartTimeLeft = nextSpeed.ActiveInterval.Starts - Settings.CurrentServerTimestamp;

			bool sameStageStarts = Mathf.Abs(driftStartTimeLeft - speedStartTimeLeft) < 5;

			if (sameStageStarts)
			{
				string driftStageName = seasonManager.GetStageName(nextDrift);
				string speedStageName = seasonManager.GetStageName(nextSpeed);
				SendNotification(NotificationId.SeasonStageStarted, "labelSStageStartAll".Localize(speedStageName, driftStageName), speedStartTimeLeft);
				return;
			}
		}

		SendNextStageNotification(nextDrift);
		SendNextStageNotification(nextSpeed);
	}

	/// <summary>
	/// Null stages are skipped, so callers can pass either lookup result directly.
	/// </summary>
	private void SendNextStageNotification(SeasonStageInfo nextStage)
	{
		if (nextStage == null)
		{
			return;
		}

		string stageName = seasonManager.GetStageName(nextStage);
		int startTimeLeft = nextStage.ActiveInterval.Starts - Settings.CurrentServerTimestamp;
		SendNotification(NotificationId.SeasonStageStarted, "labelSStageStart".Localize(stageName), startTimeLeft);
	}

	/// <summary>
	/// Only participants get the season end notice. A negative time left ends it here, while zero
	/// still schedules. The three name parts are joined with spaces into the message argument.
	/// </summary>
	private void SyncSeasonEndNotification()
	{
		if (!seasonManager.IsParticapatingInSeason)
		{
			return;
		}

		int secondsLeft = seasonManager.GetSeasonTimeLeftInSeconds(seasonManager.Season);
		if (secondsLeft < 0)
		{
			return;
		}

		string line1, line2, line3;
		seasonManager.GetSeasonNames(seasonManager.Season, out line1, out line2, out line3);
		string duration = string.Format("{0} {1} {2}", line1, line2, line3);

		string message = "labelSeasonEnd".Localize(duration);

		SendNotification(NotificationId.SeasonFinished, message, secondsLeft);
	}

	private void SyncSeasonQualificationEndNotification()
	{
		SyncSeasonQualificationEndNotification(false);
		SyncSeasonQualificationEndNotification(true);
	}

	/// <summary>
	/// Fires at the qualification stage's end, despite the variable name, and only when the
	/// player's group for that discipline has a group number set. It shares the SeasonStageStarted
	/// id with the stage start notifications.
	/// </summary>
	private void SyncSeasonQualificationEndNotification(bool drift)
	{
		SeasonStageInfo qualificationStage = seasonManager.GetQualificationStage(drift);
		if (qualificationStage == null)
		{
			return;
		}

		// If there is a qualification stage -> it is assigned for sure (checked inside GetQualificationStage)
		SeasonGroup group = seasonManager.GetSeasonGroup(drift);
		bool showMsg = (group != null && group.__isset.groupNumber);

		if (showMsg)
		{
			int startTimeLeft = qualificationStage.ActiveInterval.Ends - Settings.CurrentServerTimestamp;
			SendNotification(NotificationId.SeasonStageStarted, "labelStageQFinished".Localize(), startTimeLeft);
		}
	}
	#endregion


	#region CarIntro
	/// <summary>
	/// Schedules a time-left reminder timeBeforeEnd seconds before endTime, skipping it once that
	/// moment has passed. The wording depends on the span: 172800 gives 2 days 0 hours and the
	/// days-only key; 93600 gives 1 day 2 hours and the days-and-hours key; 7200 gives 0 days 2
	/// hours and the hours-only key. A span under one hour has Hours 0 and takes the days-only key
	/// with 0 days.
	/// </summary>
	private void SendCarIntroNotification(NotificationId id, int timeBeforeEnd, int endTime, string eventName)
	{
		// e.g. endTime 100000, timeBeforeEnd 7200 and now 50000 give 42800 seconds.
		int cooldown = endTime - timeBeforeEnd - Settings.CurrentServerTimestamp;
		if (cooldown < 0)
		{
			return;
		}

		TimeSpan t = TimeSpan.FromSeconds(timeBeforeEnd);
		if (t.Hours == 0)
		{
			SendNotification(id, "labelCarIntropushID4".Localize(eventName, t.Days), cooldown);
		}
		else if (t.Days > 0)
		{
			SendNotification(id, "labelCarIntropushID5".Localize(eventName, t.Days, t.Hours), cooldown);
		}
		else
		{
			SendNotification(id, "labelCarIntropushID7".Localize(eventName, t.Hours), cooldown);
		}

	}
	#endregion

	/// <summary>
	/// ActivateFinishReminders checks ServerNotifAlreadyShown before calling this.
	/// </summary>
	public void ShowServerNotif(ServerNotification notif)
	{
		Settings.Profile.ServerNotificationsFinalShown.Add(notif);
	}

	/// <summary>
	/// Matches by Id bytes rather than by reference, so a different instance carrying the same Id
	/// still counts as shown.
	/// </summary>
	public bool ServerNotifAlreadyShown(ServerNotification notif)
	{
		return Settings.Profile.ServerNotificationsFinalShown
							    .Any(x => ByteArrayCompare(x.Id, notif.Id));
	}

	/// <summary>
	/// Arrays of different length are unequal, and equal-length ones must match at every index.
	/// Both arrays must be non-null, since Length is read directly.
	/// </summary>
	private bool ByteArrayCompare (byte[] a1, byte[] a2)
	{
		if (a1.Length != a2.Length)
		{
			return false;
		}
		for (int i = 0; i < a1.Length; i++)
		{
			if (a1[i] != a2[i])
			{
				return false;
			}
		}
		return true;
	}

	#region Event delay notification
	/// <summary>
	/// Called with the last played event type. A reminder with an additional event fires only when
	/// that additional type was played and its main event was never played; otherwise the main type
	/// must match. Each matching reminder is cancelled and rescheduled RepeatCooldown seconds out,
	/// so playing again restarts its countdown.
	/// </summary>
	public void CheckEventsDelayNotifications(int type)
	{
		var eventType = (EventType) type;
		var allNotifs = Settings.Config.ServerNotification.Where(n => n.Type == ServerNotificationType.EVENT_DELAY_REMINDER);

		foreach (ServerNotification notif in allNotifs)
		{
			if (notif.__isset.eventAdditional)
			{
				if (notif.EventAdditional != eventType || Settings.Profile.CrossSessionData.EventsPlayedTime.Contains((int)notif.EventMain))
				{
					continue;
				}
			}
			else if (notif.EventMain != eventType)
			{
				continue;
			}

			// The server ClientId is cast directly to the local id, so the two numberings must
			// agree.
			NotificationId id = (NotificationId)notif.ClientId;
			CancelNotification(id);
			SendNotification(id, notif.Parameters[0].ParseServerLocalization(), notif.RepeatCooldown);
		}
	}

	/// <summary>
	/// Check event delay notifications that can be triggered on login
	/// </summary>
	private void CheckEventsDelayNotifications()
	{
		// Every unlocked reminder is cancelled, but only those whose main event was never played
		// are rescheduled; after a play, only the overload taking an event type schedules them.
		// Reminders without an unlock field are left alone.
		var allNotifs = Settings.Config.ServerNotification.Where(n => n.Type == ServerNotificationType.EVENT_DELAY_REMINDER);
		foreach (ServerNotification notif in allNotifs)
		{
			if (!notif.__isset.unlock || !Settings.Profile.Locks.IsUnlocked(notif.Unlock))
			{
				continue;
			}

			NotificationId id = (NotificationId)notif.ClientId;
			CancelNotification(id);

			if (!Settings.Profile.CrossSessionData.EventsPlayedTime.Contains((int)notif.EventMain))
			{
				SendNotification(id, notif.Parameters[0].ParseServerLocalization(), notif.RepeatCooldown);
			}
		}
	}
	#endregion

	#region Subscrptions
	/// <summary>
	/// Runs before a profile update is applied and only acts when the update carries subscriptions.
	/// Without an active gold pass at server time, all three subscription notifications are
	/// cancelled. Otherwise, each timestamp that is present schedules its notification.
	/// </summary>
	public void ProcessSubscriptionNotifications(EVTELIX.Profile profile, EVTELIX.Network.Thrift.Model.Profile update)
	{
		if (!update.__isset.subscriptions)
		{
			return;
		}

		var serverTimestamp = Settings.CurrentServerTimestamp;
		Subscription goldSubscription = Settings.Profile.GetActiveSubscriptionOfType(update.Subscriptions, SubscriptionType.GOLD_PASS, serverTimestamp);

		if (goldSubscription == null)
		{
			CancelNotification(NotificationId.GoldSubscriptionDailyBonus);
			CancelNotification(NotificationId.GoldSubscriptionSummaryBonus);
			CancelNotification(NotificationId.GoldSubscriptionEnding);
			return;
		}

		//One hour before the subscription ends
		if (goldSubscription.TimeExpire != -1)
		{
			// A TimeExpire of -1 skips this; otherwise, e.g., an expiry 90000 seconds from now
			// schedules at 90000 - 3600 = 86400.
			SendNotification(NotificationId.GoldSubscriptionEnding, "labelSubscMessage3".Localize(), goldSubscription.TimeExpire - serverTimestamp - 3600);
		}

		//When new day bonus is available
		if (goldSubscription.__isset.timeNextReward)
		{
			SendNotification(NotificationId.GoldSubscriptionDailyBonus, "labelSubscMessage1".Localize(), goldSubscription.TimeNextReward - serverTimestamp);
		}

		//One hour before the new day 50% loss
		if (goldSubscription.__isset.timeNextRewardLost)
		{
			// Scheduled 3600 seconds before the reward-loss time, like the ending notice.
			SendNotification(NotificationId.GoldSubscriptionSummaryBonus, "labelSubscMessage2".Localize(), goldSubscription.TimeNextRewardLost - serverTimestamp - 3600);
		}

		//Ensure we have not yet displayed this message -> we check last timestamp for reward and compare it with local stored one
		if (Settings.Profile.CrossSessionData.LastSubscriptionRewardTimestamp != goldSubscription.TimeLastReward)
		{
			// The in-game ticker shows once per reward: the stored timestamp is updated and saved
			// right after, so the same TimeLastReward does not show it again.
			tickersManager.ShowLocalizedMessage("labelSubscMessage4".Localize(goldSubscription.LastRewardedPremiumAmount));

			Settings.Profile.CrossSessionData.LastSubscriptionRewardTimestamp = goldSubscription.TimeLastReward;
			Settings.Profile.CrossSessionData.Save();
		}
	}
	#endregion
}
