/*
 * Base for event briefing screens, where the subclass supplies the event type. On start it looks
 * up the event on the current car and its model. If the event is raceable but fake, missing or
 * lacking a valid race-prepare response, it shows a loading view and asks the event manager to
 * prepare it; otherwise it continues at once. Preparation ends in OnEventPrepared, which refreshes
 * the event, sets the race button and calls the subclass's InitBriefing. OnRacePressed works
 * through a chain of blocking checks before ProcessRace loads the race scene.
 */
using EVTELIX;
using Car = EVTELIX.Cars.Car;
using EVTELIX.Network.Thrift.Model;
using PlayerCar = EVTELIX.PlayerCars.PlayerCar;
using UnityEngine;
using EventType = EVTELIX.Network.Thrift.Model.EventType;

public abstract class EventBriefingBase : NguiScreenController
{
	[Inject]
	protected ShopFilter ShopFilter;

	[Inject]
	protected CrewManager CrewManager;

	[Inject]
	protected TickersManager TickersManager;

	[Inject]
	protected CarAssetManager CarAssetManager;

	[Inject]
	protected GameEventManager GameEventManager;

	[SerializeField]
	private GameObject loadingGO;

	[SerializeField]
	private GameObject contentGO;

	[SerializeField]
	private UILabel eventNameLabel;

	[SerializeField]
	private NoBindingButton buttonRace;

	protected int LastTimerUpdate;

	protected bool NeedUpdateTimer;

	protected GameEvent GameEvent { get; private set; }

	protected GameEventModel EventModel { get; private set; }

	protected abstract EventType EventType { get; }

	protected override void OnStart()
	{
		GameEvent = settings.Profile.PlayerCars.CurrentCar.FindEventByType(EventType);
		EventModel = GameEventManager.GameEventsList.GetGameEventData(EventType, false);
		eventNameLabel.text = EventModel.EventName;
		if (EventModel.IsRaceable && (EventModel.IsFake || GameEvent == null || !GameEvent.IsRacePrepareResponseValid()))
		{
			loadingGO.SetActive(true);
			contentGO.SetActive(false);
			GameEventManager.PrepareGameEvent(EventModel, OnEventPrepared);
		}
		else
		{
			OnEventPrepared();
		}
	}

	protected override void OnShow()
	{
		// Records this event type in cross-session data each time the screen is shown.
		settings.Profile.CrossSessionData.AddEventTypeIntToOpenedEventBriefings((int)EventType);
	}

	public sealed override void OnBackPressed()
	{
		CloseScreen();
	}

	protected abstract void InitBriefing();

	private void OnEventPrepared()
	{
		// When the screen is null or inactive by the time the callback arrives, nothing is
		// touched.
		if (ObjectExtensions.IsNullOrInactive(this))
		{
			return;
		}
		loadingGO.SetActive(false);
		contentGO.SetActive(true);
		// Re-read so the briefing uses the car's event as it stands after preparation.
		GameEvent = settings.Profile.PlayerCars.CurrentCar.FindEventByType(EventType);
		GameEventModel gameEventData = GameEventManager.GameEventsList.GetGameEventData(EventType, true);
		SetRaceButtonEnabled(gameEventData != null && !gameEventData.IsLocked && !gameEventData.IsCompleted);
		InitBriefing();
	}

	protected void SetRaceButtonActivity(bool isActive)
	{
		if (buttonRace != null)
		{
			buttonRace.gameObject.SetActive(isActive);
		}
	}

	protected void SetRaceButtonEnabled(bool value)
	{
		if (buttonRace != null)
		{
			buttonRace.SetEnabled(value);
		}
	}

	protected virtual void OnRepair()
	{
	}

	/// <summary>
	/// Checks run in order and the first match wins. A blown engine opens the repair choice, and an
	/// error message shows a ticker. A realtime-bet event records itself and opens opponent search
	/// before any funds check. A bet above the player's funds opens the funds screen, and a
	/// completed team tournament shows an alert. Only raceable events reach the car checks.
	/// </summary>
	public virtual void OnRacePressed()
	{
		PlayerCar currentCar = settings.Profile.PlayerCars.CurrentCar;
		if (currentCar.EngineBlown)
		{
			uiManager.Open<RepairChoiceScreen>().Init(OnRepair, OnBackPressed);
		}
		else if (!string.IsNullOrEmpty(EventModel.ErrorMessage))
		{
			TickersManager.ShowLocalizedMessage(EventModel.ErrorMessage);
		}
		else if (EventModel.EventType == EventType.REALTIME_BET)
		{
			settings.Profile.CrossSessionData.LastPlayedEventType = (int)EventModel.EventType;
			uiManager.Open<SearchOpponentScreen>().Init();
		}
		else if (EventModel.Bet > settings.Profile.Funds)
		{
			uiManager.Open<NotEnoughFundsController>();
		}
		else if (EventModel.EventType == EventType.TEAM_TOURNAMENT && EventModel.IsCompleted)
		{
			uiManager.Alert.Message("labelTeamEventYouAreFinishedCurrentDay", "buttonLabelOk", true);
		}
		else if (EventModel.IsRaceable)
		{
			// If there is no opponent car, or the car lookup yields null, the event is dumped to
			// the log and the lobby is reloaded.
			Car car = null;
			ShortOpponentCar shortOpponentCar = GameEvent.GetOpponentCar();
			if (shortOpponentCar != null)
			{
				car = settings.Cars[shortOpponentCar.CarId];
			}
			if (car == null)
			{
				Debug.LogWarning("GameEvent opponent car is invalid. shortOpponentCar [" + shortOpponentCar + "]\n" + GameEvent.Dump());
				uiManager.LoadScene(SceneName.Lobby);
			}
			else if (!AssetsConfig.STOCK_CARS_WHITELIST.Contains(car.AssetName))
			{
				uiManager.Alert.Confirm("labelUpdateClientOrRidePlaceholder", "labelButtonUpdateNow", delegate
				{
					systemTools.OpenAppInStore();
				}, "buttonLabelRace", ProcessRace);
			}
			else if (EventModel.EventType == EventType.CAR_INTRODUCTION)
			{
				// Car-intro events close this screen first and open the roadmap popup from the
				// close callback.
				CloseScreen(delegate
				{
					RaceCarIntroPopupConfig raceCarIntroPopupConfig = new RaceCarIntroPopupConfig();
					raceCarIntroPopupConfig.EventModel = EventModel as GameCarIntroEventModel;
					raceCarIntroPopupConfig.ModelName = currentCar.ModelName;
					uiManager.Open<CarIntroRoadmapController>().Init(raceCarIntroPopupConfig);
				});
			}
			else
			{
				ProcessRace();
			}
		}
	}

	/// <summary>
	/// Checks the prepare response again at race time. An invalid response shows a sync-lost alert,
	/// and a set error shows its text. Otherwise the event type is saved as last played, and a
	/// reaction race loads for traffic-light events or a regular event race for the rest.
	/// </summary>
	private void ProcessRace()
	{
		if (!GameEvent.IsRacePrepareResponseValid())
		{
			uiManager.Alert.Message("SYNCHRONIZATION_LOST", "buttonLabelOk", true);
		}
		else if (GameEvent.RacePrepareResponse.__isset.error)
		{
			uiManager.Alert.Message(GameEvent.RacePrepareResponse.Error.ToString(), "buttonLabelOk", true);
		}
		else
		{
			settings.Profile.CrossSessionData.LastPlayedEventType = (int)EventType;
			if (GameEvent.WithTrafficLight)
			{
				uiManager.LoadRace<ReactionRace>(GameEvent.RaceTrack);
			}
			else
			{
				uiManager.LoadRace<GameEventRace>(GameEvent.RaceTrack);
			}
		}
	}
}
