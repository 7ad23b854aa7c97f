/*
 * Keeps a per-car list of the suspension-tuning upgrade items waiting in the player's inventory,
 * plus the suspension tuning being edited for the current car. PostConstruct subscribes
 * UpdateInventory to profile-update and car-switch events and Dispose unsubscribes them, so the
 * list is rebuilt whenever either changes. Queries compare the cached car id with the current car
 * and answer empty when they differ. InitTuning fills the stock, start and current tunings, which
 * Save needs before it runs. On a successful server reply, Save makes the saved tuning the new
 * start baseline.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using EVTELIX;
using EVTELIX.Network.Thrift.Model;
using PlayerCar = EVTELIX.PlayerCars.PlayerCar;
using UnityEngine;
using Profile = EVTELIX.Profile;

public class SuspensionManager : IDisposable
{
    [Inject]
    protected Settings Settings;

    [Inject]
    private EVTELIX.Network.Client client;
    [Inject]
    private ApplicationEventDispatcher appEventDispatcher;
    [Inject]
    private UIManager uiManager;

    private const int NUM_OF_SUSPENSION_TUTORIAL_STAGES = 4;
    
    public bool SuspensionUnlocked
    {
        get
        {
            return Settings.Profile.Locks.IsUnlocked(UnlockableContent.SUSPENSION_TUNING);
        }
    }

    /// <summary>
    /// Each event picks the UpdateInventory overload whose parameter matches its handler type.
    /// Dispose removes the same method groups.
    /// </summary>
    protected virtual void PostConstruct()
    {
        appEventDispatcher.OnProfileUpdate += UpdateInventory;
        appEventDispatcher.OnCarSwitched += UpdateInventory;
    }

    /// <summary>
    /// Set to -1 when there is no current car. Queries check it against the current car's stock id
    /// to detect a list built for another car.
    /// </summary>
    private int inventoryCarId = 0;
    private List<InventoryItem> upgradeInventory = new List<InventoryItem>();

    public int UpgradeCountForCurrentCar
    {
        get
        {
            // Reports 0 rather than a stale count when the list was built for a different car.
            if (Settings.Profile.PlayerCars.CurrentCar.StockCar.Id != inventoryCarId)
            {
                return 0;
            }

            return upgradeInventory.Count;
        }
    }

    public bool SuspensionTutorialCompleted
    {
        get { return true; }
    }

    public bool SuspensionTutorialStartedAndIncompleted
    {
        get
        {
            // SuspensionTutorialCompleted returns true, so this always evaluates to false.
            return CurrentSuspensionTutorialStage >= 0 && !SuspensionTutorialCompleted;
        }
    }

    public int CurrentSuspensionTutorialStage
    {
        get
        {
            return Settings.Profile.CrossSessionData.SuspensionTutorialStage;
        }
        set
        {
            Settings.Profile.CrossSessionData.SuspensionTutorialStage = value;
        }
    }

    public bool ShouldShowSuspensionTutorial
    {
        get
        {
            return false;
        }
    }

    void UpdateInventory(PlayerCar playercar)
    {
        UpdateInventory();
    }

    void UpdateInventory(Profile profile)
    {
        UpdateInventory();
    }

    /// <summary>
    /// Rebuilds the list from scratch. An item is kept only if it is a suspension upgrade for the
    /// current car's stock id, above the active level for its type, and not already listed with the
    /// same type and level. For example, if the active level for a type is 2, items of level 2 are
    /// skipped and two items of level 3 leave one entry.
    /// </summary>
    public void UpdateInventory()
    {
        upgradeInventory.Clear();

        if (Settings.Profile.PlayerCars.CurrentCar == null)
        {
            inventoryCarId = -1;
            return;
        }

        inventoryCarId = Settings.Profile.PlayerCars.CurrentCar.StockCar.Id;

        foreach (var item in Settings.Profile.InventoryItems)
        {
            if (item.__isset.suspensionTuningUpgrade &&
                item.SuspensionTuningUpgrade.CarId == Settings.Profile.PlayerCars.CurrentCar.StockCar.Id)
            {
                var activeLevel = GetActiveLevel(item.SuspensionTuningUpgrade.Type);
                // A null active level means nothing is installed for that type, so every level of
                // it counts as pending.
                if (activeLevel != null && activeLevel >= item.SuspensionTuningUpgrade.Level)
                {
                    continue;
                }

                var prevLevel = upgradeInventory
                   .FirstOrDefault(upgrd => upgrd.SuspensionTuningUpgrade.Type == item.SuspensionTuningUpgrade.Type &&
                                            upgrd.SuspensionTuningUpgrade.Level == item.SuspensionTuningUpgrade.Level);

                if (prevLevel == null)
                {
                    upgradeInventory.Add(item);
                }
            }
        }
    }

    public int GetActiveLevelInt(SuspensionTuningType type)
    {
        var activeLevel = GetActiveLevel(type);
        // Maps a missing active upgrade to 0.
        return (int)(activeLevel != null ? activeLevel : 0);
    }

    /// <summary>
    /// Reads CurrentCar without a null check, so a current car is required here.
    /// </summary>
    public SuspensionTuningLevel? GetActiveLevel(SuspensionTuningType type)
    {
        var upgrd = Settings.Profile.PlayerCars.CurrentCar.GetActiveSuspensionUpgrade(type);
        if (upgrd != null)
        {
            return upgrd.Level;
        }
        return null;
    }

    public bool HasPendingUpgrade(SuspensionTuningType type)
    {
        if (upgradeInventory == null ||
            inventoryCarId != Settings.Profile.PlayerCars.CurrentCar.StockCar.Id)
        {
            return false;
        }
        return upgradeInventory.Any(i => i.SuspensionTuningUpgrade.Type == type);
    }

    public List<InventoryItem> GetUpgradeItems(SuspensionTuningType type)
    {
        if (upgradeInventory == null ||
            inventoryCarId != Settings.Profile.PlayerCars.CurrentCar.StockCar.Id)
        {
            return new List<InventoryItem>();
        }

        // Returns a new list sorted by ascending level, so callers can change it without touching
        // the cache.
        return upgradeInventory
            .Where(i => i.SuspensionTuningUpgrade.Type == type)
            .OrderBy(i => i.SuspensionTuningUpgrade.Level)
            .ToList();
    }
    
    public void Dispose()
    {
        appEventDispatcher.OnProfileUpdate -= UpdateInventory;
        appEventDispatcher.OnCarSwitched -= UpdateInventory;
    }

    public SuspensionTuning TuningStock { get; private set; }
    public SuspensionTuning TuningOnStart { get; protected set; }
    public SuspensionTuning TuningCurrent { get; set; }

    /// <summary>
    /// TuningStock comes from the stock car, and TuningOnStart from the car as it is now.
    /// TuningCurrent starts as a Clone of TuningOnStart, so edits do not go through the start
    /// object.
    /// </summary>
    public virtual void InitTuning()
    {
        TuningStock = Settings.Profile.PlayerCars.CurrentCar.StockCar.Details.ToSuspensionTuning();
        TuningOnStart = Settings.Profile.PlayerCars.CurrentCar.Details.ToSuspensionTuning();
        TuningCurrent = TuningOnStart.Clone();
    }

    /// <summary>
    /// After this, Save must not run until InitTuning is called again, since it reads
    /// TuningCurrent.
    /// </summary>
    public void FlushTuning()
    {
        TuningOnStart = null;
        TuningCurrent = null;
        TuningStock = null;
    }

    public void OnTutorialFinished()
    {
        // Sets the stage to the stage count, 4, which marks the tutorial as finished.
        CurrentSuspensionTutorialStage = NUM_OF_SUSPENSION_TUTORIAL_STAGES;
    }

    public virtual void Save(Action onSuccess, Action<Exception> onFailure = null)
    {
        // The same TuningCurrent object is sent as both the DRIFT and the DRAG preset and as the
        // active tuning.
        var suspTune = new SuspensionTuneRequest()
        {
            TuningPresets = new Dictionary<SuspensionTuningPreset, SuspensionTuning>()
            {
                { SuspensionTuningPreset.DRIFT, TuningCurrent },
                { SuspensionTuningPreset.DRAG, TuningCurrent },
            },
            ActiveTuning = TuningCurrent
        };

        client.Send<SuspensionTuneRequest, SuspensionTuneResponse>(Operation.PLAYER_CAR_SUSPENSION_TUNING, suspTune, (resp) =>
        {
            var sp = Settings.Profile.PlayerCars.CurrentCar.Details.ToSuspensionTuning();
            var dp = Settings.Profile.PlayerCars.CurrentCar.DriftPhysicsDetails.ToSuspensionTuning();

            // After the server accepts the request, the saved tuning becomes the baseline that
            // later edits start from. onFailure is handed to Send as given.
            TuningOnStart = TuningCurrent.Clone();
            onSuccess.Fire();
        }, onFailure);
    }

    public void ShowSuspensionPopup(Action onClose = null)
    {
        // ShouldShowSuspensionTutorial is always false, so this method always calls onClose here.
        if (!ShouldShowSuspensionTutorial)
        {
            onClose.Fire();
            return;
        }

        // Opens the events popup first. Its action callback opens the gift reward popup, and
        // closing that loads the Garage scene with VMUpgradeCategories. The caller's onClose is
        // attached only to the first popup.
        var model = new EventsPopupConfig()
        {
            Title = "labelSuspUnlockHeader".Localize(),
            Character = CharacterType.Girl,
            ActionButtonText = "buttonLabelUpgrade".Localize(),
            IsSuspensionPopup = true
        };

        Action<Action> openGiftRewardPopup = (action) =>
        {
            uiManager
                .Open<GiftRewardPopupScreen>()
                .Init("labelGiftSuspensionHeader".Localize(), "labelGiftSuspensionBody".Localize(), character: "character1", onClose: action);
        };

        uiManager.Open<GameEventsPopupScreen>().Init(model, () =>
        {
            openGiftRewardPopup.Invoke(() =>
            {
                uiManager.LoadScene<VMUpgradeCategories>(SceneName.Garage);
            });
        }, onClose);
    }
}
