/*
 * Lets the player pick car boosters before an underground challenge race and starts that race.
 * OnAwake builds one booster entry per CarBooster value with its premium price and owned count,
 * fills both car cards from the current car and the event's opponent, and hooks OnActivateBooster
 * to selection changes. Each selection toggles that booster's activated bit, but first checks that
 * premium funds cover any booster that is not owned. OnRace checks the event's prepared state,
 * passes the activated and to-be-bought boosters to the event, and loads the race. OnBackPressed
 * returns to the ready room, preparing the race first if needed.
 */
using System;
using System.Linq;
using EZData;
using EVTELIX;
using Car = EVTELIX.Cars.Car;
using EVTELIX.Network.Thrift.Model;
using UnityEngine;

public class VMUndergroundBoosters : ViewModelWithContextAbstract
{
	/// <summary>
	/// Bit meanings behind NDataCarBooster.State: 1 means the profile owns at least one, 2 means it
	/// is switched on for the next race. The code tests these with the literals 1 and 2.
	/// </summary>
	[Flags]
	private enum CarBoosterState
	{
		ABSENT = 0,
		AVAILABLE = 1,
		ACTIVATED = 2
	}

	[Inject]
	private CarAssetManager carAssetManager;

	[Inject]
	private GameEventManager gameEventManager;

	[SerializeField]
	private NorriRio.EVTELIXAnimationUCReadyRoomAttempts attemptsAnimation;

	[SerializeField]
	private UITexture playerCarIcon;

	[SerializeField]
	private UITexture opponentCarIcon;

	[SerializeField]
	private NguiLayouts.NguiLayoutFillHorizontal layout;

	/// <summary>
	/// Set on the first OnRace call so that further taps return at once.
	/// </summary>
	private bool race;

	/// <summary>
	/// Keeps OnBackPressed from starting a second race preparation while one is pending.
	/// </summary>
	private bool loading;

	private NDataUndergroundBoosters ContextBoosters
	{
		get
		{
			return base.Context as NDataUndergroundBoosters;
		}
	}

	protected override void OnAwake()
	{
		base.Context = new NDataUndergroundBoosters();
		Array values = Enum.GetValues(typeof(CarBooster));
		foreach (object item in values)
		{
			CarBooster carBooster = (CarBooster)item;
			NDataCarBooster nDataCarBooster = new NDataCarBooster();
			int premiumAmount = settings.GetPrice(network_commonConstants.CAR_BOOSTER_PRICELIST[carBooster]).PremiumAmount;
			SetCarBooster(nDataCarBooster, carBooster, settings.Profile.GetCarBooster(carBooster), premiumAmount);
			ContextBoosters.Boosters.Add(nDataCarBooster);
		}
		ContextBoosters.Boosters.OnSelectionChange += OnActivateBooster;
		EVTELIX.Profile profile = settings.Profile;
		ContextBoosters.PlayerCar.PlayerName = profile.Username;
		playerCarIcon.mainTexture = carAssetManager.GetCarThumbnail(profile.PlayerCars.CurrentCar);
		ContextBoosters.PlayerCar.CarName = (string.IsNullOrEmpty(profile.PlayerCars.CurrentCar.Name) ? profile.PlayerCars.CurrentCar.ModelName : profile.PlayerCars.CurrentCar.Name);
		ContextBoosters.PlayerCar.CarPoints = profile.PlayerCars.CurrentCar.CarRank;
		ContextBoosters.PlayerCar.BoostersActivity = new CarBooster[0];
		// Opponent data comes from the current car's underground event at its OpponentIndex. Car
		// details are looked up in settings by the opponent's CarId.
		GameEvent gameEvent = settings.Profile.PlayerCars.CurrentCar.FindEventByType(EVTELIX.Network.Thrift.Model.EventType.UNDERGROUND_CHALLENGE);
		ShortOpponentGame shortOpponentGame = gameEvent.GetShortOpponentGame(gameEvent.OpponentIndex);
		ShortOpponentCar opponentCar = gameEvent.GetOpponentCar(gameEvent.OpponentIndex);
		Car car = settings.Cars[opponentCar.CarId];
		ContextBoosters.OpponentCar.PlayerName = shortOpponentGame.Opponent.Name;
		opponentCarIcon.mainTexture = carAssetManager.GetCarThumbnail(car);
		ContextBoosters.OpponentCar.CarName = ((!string.IsNullOrEmpty(shortOpponentGame.OpponentCar.Name)) ? shortOpponentGame.OpponentCar.Name : car.ModelName);
		ContextBoosters.OpponentCar.CarPoints = opponentCar.PotentialRank;
		ContextBoosters.OpponentCar.BoostersActivity = opponentCar.CarBoosters;
		ContextBoosters.Distance = shortOpponentGame.Distance.Localize();
		// The tries counter is shown only after at least one loss. Tries left is LossCount minus
		// Loss, for example 3 minus 1 gives 2.
		ContextBoosters.TriesEnabled = gameEvent.Loss > 0;
		ContextBoosters.NumTriesLeft = gameEvent.LossCount - gameEvent.Loss;
		// Race is zero-based, so Race 0 of RaceCount 5 reads "1/5".
		ContextBoosters.NumRacesLeft = string.Format("{0}/{1}", gameEvent.Race + 1, gameEvent.RaceCount);
		attemptsAnimation.attemptsCount = (attemptsAnimation.previousAttemptsCount = gameEvent.AttemptsLeft);
		attemptsAnimation.ResetAttempts();
		layout.Execute();
	}

	public void OnActivateBooster()
	{
		// The tapped booster becomes the only one marked selected.
		foreach (NDataCarBooster item in ContextBoosters.Boosters.Items)
		{
			item.Selected = item == ContextBoosters.Boosters.SelectedItem;
		}
		// If it is not yet activated it is switched on. Otherwise it is switched off.
		if ((ContextBoosters.Boosters.SelectedItem.State & 2) == 0)
		{
			// An owned booster is switched on for free. An unowned one needs enough premium funds.
			if ((ContextBoosters.Boosters.SelectedItem.State & 1) == 0)
			{
				Price price = settings.GetPrice(network_commonConstants.CAR_BOOSTER_PRICELIST[ContextBoosters.Boosters.SelectedItem.Type]);
				// The cost is this booster's premium price plus the price of every booster already
				// activated, whether owned or not. If the funds fall short, the not-enough-premium
				// screen opens and the state stays unchanged.
				price = ContextBoosters.Boosters.Items.Where((NDataCarBooster b) => (b.State & 2) != 0).Select((NDataCarBooster b) => b.Type).Aggregate(price, (Price p, CarBooster b) =>
				{
					p.Add(settings.GetPrice(network_commonConstants.CAR_BOOSTER_PRICELIST[b]));
					return p;
				});
				if (!price.IsEnoughPremiumFunds(settings.Profile))
				{
					uiManager.Open<NotEnoughPremiumController>();
					return;
				}
			}
			ContextBoosters.Boosters.SelectedItem.State |= 2;
		}
		else
		{
			// -3 is every bit but 2, so only the activated bit is cleared and ownership is kept.
			ContextBoosters.Boosters.SelectedItem.State &= -3;
		}
		// The player's car card shows exactly the boosters that are switched on now.
		ContextBoosters.PlayerCar.BoostersActivity = from b in ContextBoosters.Boosters.Items
			where (b.State & 2) != 0
			select b.Type;
	}

	public override void OnBackPressed()
	{
		GameEvent gameEvent = settings.Profile.PlayerCars.CurrentCar.FindEventByType(EVTELIX.Network.Thrift.Model.EventType.UNDERGROUND_CHALLENGE);
		// If a valid prepare response already exists, the screen goes straight back to the ready
		// room.
		if (gameEvent.IsRacePrepareResponseValid())
		{
			CloseScreen(delegate
			{
				uiManager.Open<VMUndergroundReadyRoom>();
			});
		}
		else if (!loading)
		{
			loading = true;
			uiManager.Loading.ShowDefault(delegate
			{
				// Otherwise the race is prepared again behind the loading screen. On success the
				// player gets the ready room, in the lobby or after loading it. On failure this
				// screen closes, or the lobby is loaded.
				gameEventManager.PrepareRace(gameEvent, delegate
				{
					if (SceneExtensions.IsLobbyScene())
					{
						CloseScreen(delegate
						{
							uiManager.Open<VMUndergroundReadyRoom>();
						});
					}
					else
					{
						uiManager.LoadScene(SceneName.Lobby);
					}
				}, delegate
				{
					if (SceneExtensions.IsLobbyScene())
					{
						CloseScreen();
					}
					else
					{
						uiManager.LoadScene(SceneName.Lobby);
					}
				});
			});
		}
	}

	public void OnControlGarageReceived()
	{
		if (SceneExtensions.IsLobbyScene())
		{
			CloseScreen();
		}
		else
		{
			uiManager.LoadScene(SceneName.Lobby);
		}
	}

	public void OnRace()
	{
		if (race)
		{
			return;
		}
		race = true;
		EVTELIX.PlayerCars.PlayerCar currentCar = settings.Profile.PlayerCars.CurrentCar;
		// A blown engine stops the race and offers the garage through OnControlGarageReceived.
		if (currentCar.EngineBlown)
		{
			uiManager.Alert.Confirm("CAR_ENGINE_BLOWN", "buttonLabelGarage", OnControlGarageReceived, "labelNo");
			return;
		}
		GameEvent gameEvent = settings.Profile.PlayerCars.CurrentCar.FindEventByType(EVTELIX.Network.Thrift.Model.EventType.UNDERGROUND_CHALLENGE);
		// Checks run in this order: stale prepare response, server error, then restriction errors.
		// A restriction error whose code is INVALID_RECORD_RACE_TIME does not block the race. A
		// stale response reloads the car's events after the message is closed.
		if (!gameEvent.IsRacePrepareResponseValid())
		{
			Alert alert = uiManager.Alert.Message("SYNCHRONIZATION_LOST", "buttonLabelOk", true);
			alert.OnClosed += delegate
			{
				gameEventManager.ForceReloadEventsForCurrentCar(delegate
				{
					if (SceneExtensions.IsLobbyScene())
					{
						CloseScreen();
					}
					else
					{
						uiManager.LoadScene(SceneName.Lobby);
					}
				});
			};
		}
		else if (gameEvent.RacePrepareResponse.__isset.error)
		{
			uiManager.Alert.Message(gameEvent.RacePrepareResponse.Error.ToString(), "buttonLabelOk", true);
		}
		else if (gameEvent.FirstRestrictionError != null && gameEvent.FirstRestrictionError.ErrorCode != RestrictionErrorCode.INVALID_RECORD_RACE_TIME)
		{
			uiManager.Alert.Message(gameEventManager.GetRestrictionErrorMessage(gameEvent.FirstRestrictionError), "buttonLabelOk", true);
		}
		else if (gameEvent.RacePrepareResponse.EventRestrictionCheckError != null && gameEvent.RacePrepareResponse.EventRestrictionCheckError.ErrorCode != RestrictionErrorCode.INVALID_RECORD_RACE_TIME)
		{
			uiManager.Alert.Message(gameEventManager.GetRestrictionErrorMessage(gameEvent.RacePrepareResponse.EventRestrictionCheckError), "buttonLabelOk", true);
		}
		else
		{
			if (!gameEvent.IsRaceable)
			{
				return;
			}
			// Both booster sets are cleared first, so a race with nothing activated sends empty
			// sets.
			gameEvent.UseCarBoosters.Clear();
			gameEvent.PurchaseCarBoosters.Clear();
			CarBooster[] array = ContextBoosters.Boosters.Items.Where((NDataCarBooster b) => (b.State & 2) != 0).Select((NDataCarBooster b) => b.Type).ToArray();
			if (array.Any())
			{
				gameEvent.UseCarBoosters = new Thrift.Collections.THashSet<CarBooster>(array);
				// Boosters to buy are the activated ones that are not owned. With GRIP and NITRO
				// activated and only GRIP owned, the purchase set is {NITRO}.
				CarBooster[] array2 = ContextBoosters.Boosters.Items.Where((NDataCarBooster b) => (b.State & 1) != 0).Select((NDataCarBooster b) => b.Type).ToArray();
				gameEvent.PurchaseCarBoosters = new Thrift.Collections.THashSet<CarBooster>(array.Except(array2));
			}
			// Events with a traffic light load the reaction-race variant.
			if (gameEvent.WithTrafficLight)
			{
				uiManager.LoadRace<ReactionRace>(gameEvent.RaceTrack);
			}
			else
			{
				uiManager.LoadRace<GameEventRace>(gameEvent.RaceTrack);
			}
		}
	}

	/// <summary>
	/// Fills one booster entry. A positive count sets the owned bit and shows "x" plus the count,
	/// for example "x3". Each booster type gets its own localized text and icon sprite.
	/// </summary>
	private void SetCarBooster(NDataCarBooster booster, CarBooster type, int count, int price)
	{
		booster.Type = type;
		booster.Price = price;
		booster.State = 0;
		if (count > 0)
		{
			booster.State |= 1;
			booster.AvailableString = "x" + count;
		}
		switch (type)
		{
		case CarBooster.GRIP_BOOST:
			booster.Description = "labelBoosterShortInfоGrip".Localize();
			booster.NameString = "labelBoosterName2".Localize();
			booster.IconSpriteName = "Underground-Booster-Grip";
			break;
		case CarBooster.NITRO_BOOST:
			booster.Description = "labelBoosterShortInfoN20".Localize();
			booster.NameString = "labelBoosterName3".Localize();
			booster.IconSpriteName = "Underground-Booster-Nitro";
			break;
		case CarBooster.PERFECT_RT_BOOST:
			booster.Description = "labelBoosterShortInfoDelayBox".Localize();
			booster.NameString = "labelBoosterName4".Localize();
			booster.IconSpriteName = "Underground-Booster-Perfect";
			break;
		case CarBooster.POWER_BOOST:
			booster.Description = "labelBoosterShortInfoFuel".Localize();
			booster.NameString = "labelBoosterName1".Localize();
			booster.IconSpriteName = "Underground-Booster-Power";
			break;
		}
	}
}
