using System;
using System.Collections.Generic;
using EVTELIX;
using EVTELIX.Client.Thrift.Model;
using EVTELIX.Network.Thrift.Model;
using PlayerCar = EVTELIX.PlayerCars.PlayerCar;
using UnityEngine;

/// <summary>
/// Holds the gearbox tuning session for the currently selected car: the stock setup, the setup as
/// it was when tuning opened or last saved, and the one being edited.
/// </summary>
public class TuningManager
{
	[Inject]
	protected Settings Settings;
	[Inject]
	private UIManager uiManager;
	[Inject]
	private CarUpgradesManager carUpgradesManager;
	private GearboxTuning currentGearbox;

	public TuningTestRaceData LastRace { get; set; }

	public Surface SelectedSurface { get; private set; }

	public GearboxTuning StockGearbox { get; private set; }

	public GearboxTuning GearboxOnStart { get; private set; }

	public bool TuningUnlocked
	{
		get
		{
			return Settings.Profile.Locks.IsUnlocked(UnlockableContent.GEARBOX_TUNING);
		}
	}

	public bool OverRevUnlocked
	{
		get
		{
			return Settings.Profile.Locks.IsUnlocked(UnlockableContent.OVERREV_LIMITER);
		}
	}

	public bool AdvancedUnlocked
	{
		get
		{
			return Settings.Profile.Locks.IsUnlocked(UnlockableContent.GEARBOX_TUNING_ADVANCED);
		}
	}

	/// <summary>
	/// Current gearbox setup to be displayed. Always in sync with the currently selected car.
	/// </summary>
	public GearboxTuning CurrentGearbox
	{
		get
		{
			return currentGearbox;
		}
		set
		{
			// The setter always stores a copy, so later edits to the assigned object never reach
			// the edited setup and the reverse.
			currentGearbox = value != null ? value.Clone() : null;
		}
	}

	public Distance SelectedDistance
	{
		get
		{
			return Settings.Profile.CrossSessionData.LastDistance;
		}
		set
		{
			Settings.Profile.CrossSessionData.LastDistance = value;
		}
	}

	public void Init()
	{
		// Only reload data if it makes sense
		if (CurrentGearbox != null)
		{
			return;
		}
		PlayerCar currentCar = (Settings.Profile.PlayerCars).CurrentCar;

		// Set up gearboxes
		StockGearbox = currentCar.StockTuning;
		// Starts from a copy of the active tuning, falling back to the stock one, so the car's
		// saved tuning is not changed before Save.
		GearboxOnStart = ((currentCar.ActiveTuning != null)
			? currentCar.ActiveTuning.Clone()
			: currentCar.StockTuning.Clone());

		// Fix in case the two gearboxes have incompatible gear counts
		while (GearboxOnStart.Gears.Count != StockGearbox.Gears.Count)
		{
			if (StockGearbox.Gears.Count > GearboxOnStart.Gears.Count)
			{
				GearboxOnStart.Gears.Add(Mathf.Min(GearboxOnStart.Gears[GearboxOnStart.Gears.Count - 1],
					StockGearbox.Gears[GearboxOnStart.Gears.Count]));
			}
			else if (StockGearbox.Gears.Count < GearboxOnStart.Gears.Count)
			{
				GearboxOnStart.Gears.RemoveAt(GearboxOnStart.Gears.Count - 1);
			}
		}

		// Set up the current gearbox
		CurrentGearbox = GearboxOnStart.Clone();
	}

	public void Clear()
	{
		CurrentGearbox = null;
		GearboxOnStart = null;
		StockGearbox = null;
	}

	/// <summary>
	/// Start the full tuningtest track if available, load the alone test drive if not
	/// </summary>
	public void LoadTuningRace()
	{
		// The full test track needs a stored best race with an opponent game; without one the solo
		// test drive is loaded.
		if (GetBestRace(SelectedDistance, SelectedSurface) != null)
		{
			uiManager.LoadRace<RaceTuning>(
					RaceTrack.AmsterdamNight);
		}
		else
		{
			uiManager.LoadRace<RaceTuningAlone>(
					RaceTrack.AmsterdamNight);
		}
	}

	/// <summary>
	/// Return the best race for the given distance and surface, or null if it has no opponent game.
	/// </summary>
	/// <returns>The best race.</returns>
	/// <param name="distance">Distance.</param>
	/// <param name="surface">Surface.</param>
	public virtual TuningTestRaceData GetBestRace(Distance distance, Surface surface)
	{
		TuningTestRacesData raceData = Settings.Profile.GetTuningTestRaces(Settings.Profile.PlayerCars.CurrentCar.Id);
		if (raceData == null) return null;
		TuningTestRaceData best = raceData.GetBest(distance, surface);
		// A best race that has no opponent game counts as none.
		if (best == null || best.OpponentGame == null) return null;
		return best;
	}

	public virtual List<TuningTestRaceData> GetTestRaces(TuningTestdriveKey raceKey)
	{
		TuningTestRacesData raceData = Settings.Profile.GetTuningTestRaces(Settings.Profile.PlayerCars.CurrentCar.Id);
		// Null when the current car has no stored test races.
		return raceData != null ? raceData.GetRacesList(raceKey) : null;
	}

	public CarCalculator.RpmSpeed[] GetTuningGraph(GearboxTuning tuning)
	{
		CarX.CarDesc car = Settings.Profile.PlayerCars.CurrentCar.Details.ToCarDesc();

		// Slot 0 holds the idle RPM and every gear slot the over-rev limit, so the array is one
		// longer than the gear list.
		float[] limitRPM = new float[tuning.Gears.Count + 1];
		int rpmLimit = tuning.OverRevLimiter;

		limitRPM[0] = car.engine.idleRPM;
		for (int i = 1; i < limitRPM.Length; i++)
		{
			limitRPM[i] = rpmLimit;
		}

		// Ratios are stored as whole numbers scaled by 1000: 3450 becomes 3.45.
		car.gearBox.finalDrive = tuning.FinalDrive / 1000f;
		// Stops at the shorter of the two gear lists; car gears beyond the tuning keep their own
		// ratios.
		for (int i = 0; i < tuning.Gears.Count && i < car.gearBox.gears.Length; i++)
		{
			car.gearBox.gears[i] = tuning.Gears[i] / 1000f;
		}
		return CarCalculator.GearRatioVsRpmAndSpeed(car, rpmLimit, limitRPM);
	}

	public void ToggleRainSurface(bool rain)
	{
		SelectedSurface = (rain) ? Surface.WET_ASPHALT : Surface.ASPHALT;
	}

	public void Save(Action onDone = null, Action<Exception> onException = null)
	{

		carUpgradesManager.SaveTuningPresets(null, CurrentGearbox, () =>
		{
			// The new starting point is set only once the save succeeds, so a failed save keeps
			// the old one for comparison.
			GearboxOnStart = CurrentGearbox.Clone();
			onDone.Fire();
		},
																	onException);
	}

	/// <summary>
	/// Depending on what has been unlocked, select the correct popup text to display.
	/// </summary>
	public void OpenTuning()
	{
		// Later checks override earlier ones, so the highest unlocked tier picks the text:
		// over-rev, then advanced, then basic.
		UnlockableContent currentUnlock = UnlockableContent.GEARBOX_TUNING;
		string text = "labelTuningPopUpText1";
		if (AdvancedUnlocked)
		{
			currentUnlock = UnlockableContent.GEARBOX_TUNING_ADVANCED;
			text = "labelTuningPopUpText2";
		}
		if (OverRevUnlocked)
		{
			currentUnlock = UnlockableContent.OVERREV_LIMITER;
			text = "labelTuningPopUpText3";
		}

		// This is just for the onboarding experience:
		// We don't want to break the flow with two popups after the barbutton tutorial
		// after pressing the tutor button for the first time we skip this popup and show the tutorial:
		// Show special tuning stuff to players that just unlocked a tuning feature
		if (!Settings.Profile.LastTuningTutorial.HasValue && (currentUnlock == UnlockableContent.OVERREV_LIMITER))
		{
			Settings.Profile.LastTuningTutorial = UnlockableContent.OVERREV_LIMITER;
			uiManager.Open<TuningScreen>().OpenMain();
			return;
		}

		// Show Tune Popup if it hasn't been shown for the latest unlocked tuning
		if (Settings.Profile.LastTuningTutorial != currentUnlock)
		{
			EventsPopupConfig listPopupConfig = new EventsPopupConfig
			{
				Title = "labelTuningPopUpHeader".Localize(),
				Character = CharacterType.Mechanic,
				ActionButtonText = "buttonLabelTune".Localize(),
				Background = "EventTiles/Drift_Big",
				PlainText = text.Localize()
			};

			uiManager.Open<GameEventsPopupScreen>().Init(listPopupConfig, () =>
			{
				// Recorded only when the popup's action is taken, so dismissing it shows the popup
				// again next time.
				Settings.Profile.LastTuningTutorial = currentUnlock;
				uiManager.Open<TuningScreen>().OpenMain();
			});
		}
		else
		{
			// Tuning has been already shown so open the Screen directly
			uiManager.Open<TuningScreen>().OpenMain();
		}
	}
}
