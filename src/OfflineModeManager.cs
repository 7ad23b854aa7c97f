using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using CarX;
using EVTELIX;
using EVTELIX.Client.Thrift.Model;
using EVTELIX.Network.Thrift.Model;
using UpgradeResult = EVTELIX.Upgrades.UpgradeResult;
using EVTELIX.Util;
using Thrift.Collections;
using UnityEngine;
using Random = UnityEngine.Random;
using Car = EVTELIX.Cars.Car;
using PlayerCar = EVTELIX.PlayerCars.PlayerCar;
using Profile = EVTELIX.Profile;
using Event = EVTELIX.Network.Thrift.Model.Event;
using ThriftModel = EVTELIX.Network.Thrift.Model;
using Cars = EVTELIX.Cars;
using PlayerCars = EVTELIX.PlayerCars;
using GearType = EVTELIX.Network.Thrift.Model.GearType;

/// <summary>
/// Used both by EnableOfflineMode and by callers that want single pieces of fake data. All ids come
/// from the `sequence` counter, which this instance shares with whatever resolves it through the
/// injector after EnableOfflineMode.
/// </summary>
public class OfflineModeManager
{
    [Inject]
    private Settings settings;
    [Inject]
    private DecalLibrary decalLibrary;
    [Inject]
    private CarAssetManager carAssetManager;
    [Inject]
    private GameEventManager gameEventManager;
    [Inject]
    private CustomizationManager customizationManager;
    [Inject]
    private OfflineSeasonManager offlineSeasonManager;
    [Inject]
    private OfflineDriftManager offlineDriftManager;

    /// <summary>
    /// When set, CreateThriftEvent stamps this surface on every event it builds. When null, events
    /// keep the surface their constructor gives them.
    /// </summary>
    public Surface? GameEventSurface { get; set; }

    // Use negative integers for the offline mode, so that they don't intersect with ids from the server!
    private int sequence;
    /// <summary>
    /// Post-decrement: after a reset to 0 the ids handed out are 0, -1, -2 and so on. Each read of
    /// the property uses up one value, so reading it only to inspect it still moves the counter.
    /// </summary>
    public int NextId
    {
        get { return sequence--; }
    }

    /// <summary>
    /// Asset names of the stock cars InitStockCars creates. One car is made per entry, and each
    /// name is used as both asset name and model.
    /// </summary>
    private string[] carsWhitelist = AssetsConfig.STOCK_CARS_FOR_TESTING;

    /// <summary>
    /// Customization variant given to every stock car's part and paint variants. EnableOfflineMode
    /// overwrites it on each call.
    /// </summary>
    private CustomizationVariant defaultCarVariant = CustomizationVariant.S;

    public OfflineModeManager()
    {
    }

    /// <summary>
    /// Event types that CreateEvents and CreateThriftEvents filter out after building one event per
    /// EventType value.
    /// </summary>
    private readonly List<EventType> eventTypesBlackList = new List<EventType>();

    /// <summary>
    /// Both parameters are optional. A null whitelist keeps the current list, but the variant is
    /// always replaced, so a call with no arguments resets it to S.
    /// </summary>
    public void EnableOfflineMode(string[] carsWhitelist = null, CustomizationVariant defaultCarVariant = CustomizationVariant.S)
    {
        if (carsWhitelist != null)
        {
            this.carsWhitelist = carsWhitelist;
        }
        this.defaultCarVariant = defaultCarVariant;
        // Restarting at 0 makes ids repeat between runs of offline mode in the same process.
        sequence = 0;

        DependencyInjector.ClearCache();
        // One offline mode manager for the whole start: what is injected after this draws its ids
        // from the same counter.
        DependencyInjector.ReplaceComponent(this);

        // Must come before InitOfflineSettings: that step and later ones cast `settings` to
        // OfflineSettings to add prices, and that cast only succeeds once ReplaceComponents has
        // wrapped it.
        ReplaceComponents();
        InitOfflineSettings();
        // The profile needs the stock cars that InitOfflineSettings just created: CreateProfile
        // makes one player car for each of them.
        settings.Profile = CreateProfile();
        // Runs after the profile is assigned because it writes into settings.Profile.Locks.
        AddUnlockableContent();
        // Placed after all replacements, so anything it fills into this object's [Inject] fields
        // is looked up from the components registered above.
        DependencyInjector.Inject(this);

        // The event list is refilled only now, after the offline game event manager has been
        // registered and the profile exists.
        gameEventManager.GameEventsList.RefillEvents(gameEventManager);

        carAssetManager.ClearGarageBackground();

        // Builds a season and installs it at once. Season config was set earlier by InitConfig
        // through CreateSeasonConfig.
        offlineSeasonManager.SetSeason(offlineSeasonManager.CreateSeason());
    }

    /// <summary>
    /// Each call registers a fresh offline instance of each service, so earlier offline instances
    /// are dropped when offline mode is enabled again.
    /// </summary>
    private void ReplaceComponents()
    {
        // The new OfflineSettings wraps the current settings object, and the field is switched to
        // the wrapper before it is registered. Every later `settings as OfflineSettings` cast
        // depends on this assignment.
        settings = new OfflineSettings(settings);
        DependencyInjector.ReplaceComponent(settings);

        DependencyInjector.ReplaceComponent<TimeManager>(new OfflineTimeManager());
        DependencyInjector.ReplaceComponent<TeamsManager>(new OfflineTeamsManager());
        DependencyInjector.ReplaceComponent<PlayerManager>(new OfflinePlayerManager());
        DependencyInjector.ReplaceComponent<GameEventManager>(new OfflineGameEventManager());
        DependencyInjector.ReplaceComponent<CarFactory>(new OfflineCarFactory());
        DependencyInjector.ReplaceComponent<InAppPurchaseManager>(new OfflineInAppPurchaseManager());
        DependencyInjector.ReplaceComponent<CrewManager>(new OfflineCrewManager());
        DependencyInjector.ReplaceComponent<MechanicManager>(new OfflineMechanicManager());
        DependencyInjector.ReplaceComponent<MarketManager>(new OfflineMarketManager());
        DependencyInjector.ReplaceComponent<CarPurchaseManager>(new OfflineCarPurchaseManager());
        DependencyInjector.ReplaceComponent<CustomizationManager>(new OfflineCustomizationManager());
        DependencyInjector.ReplaceComponent<CarUpgradesManager>(new OfflineCarUpgradesManager());
        DependencyInjector.ReplaceComponent<LeaderboardManager>(new OfflineLeaderboardManager());
        DependencyInjector.ReplaceComponent<ShortProfileManager>(new OfflineShortProfileManager());
        DependencyInjector.ReplaceComponent<DragRealtimeGameManager>(new OfflineDragRealtimeGameManager());
        DependencyInjector.ReplaceComponent<DragSearchOpponentManager>(new OfflineDragSearchOpponentManager());
        DependencyInjector.ReplaceComponent<LobbyRequestsManager>(new OfflineLobbyRequestsManager());
        DependencyInjector.ReplaceComponent<VideoOffersManager>(new OfflineVideoOffersManager());
        DependencyInjector.ReplaceComponent<VipManager>(new OfflineVipManager());
        DependencyInjector.ReplaceComponent<LoginManager>(new OfflineLoginManager());
        DependencyInjector.ReplaceComponent<SystemTools>(new OfflineSystemTools());
        DependencyInjector.ReplaceComponent<TuningManager>(new OfflineTuningManager());
        DependencyInjector.ReplaceComponent<HolidayManager>(new OfflineHolidayManager());
        DependencyInjector.ReplaceComponent<RumbleEventManager>(new OfflineRumbleEventManager());
        DependencyInjector.ReplaceComponent<SeasonManager>(new OfflineSeasonManager());
        DependencyInjector.ReplaceComponent<SuspensionManager>(new OfflineSuspensionManager());
        DependencyInjector.ReplaceComponent<DriftManager>(new OfflineDriftManager());
        DependencyInjector.ReplaceComponent<PrizeBoxManager>(new OfflinePrizeBoxManager());
    }


    /// <summary>
    /// The wrapper car gets its own event list from CreateEvents, with one fresh event (and fresh
    /// id) per event type, so no two player cars share event objects.
    /// </summary>
    public PlayerCar CreatePlayerCar(Car stockCar = null)
    {
        var playerCar = new PlayerCar(settings.Cars, CreateThriftPlayerCar(stockCar));
        playerCar.Events = CreateEvents();
        return playerCar;
    }

    /// <summary>
    /// Each event is first built in Thrift form with CreateThriftEvent and wrapped as a GameEvent;
    /// the blacklist filter runs afterwards. Filtered-out events have already taken ids from
    /// NextId.
    /// </summary>
    public List<GameEvent> CreateEvents()
    {
        return Enum.GetValues(typeof (EventType)).Cast<EventType>().Select(t => new GameEvent(CreateThriftEvent(t)))
            .Where(t => !eventTypesBlackList.Contains(t.Type)).ToList();
    }

    /// <summary>
    /// Same selection as CreateEvents, but returns the raw Thrift events without the GameEvent
    /// wrapper.
    /// </summary>
    public List<Event> CreateThriftEvents()
    {
        return Enum.GetValues(typeof (EventType)).Cast<EventType>().Select(CreateThriftEvent)
            .Where(t => !eventTypesBlackList.Contains(t.Type)).ToList();
    }

    /// <summary>
    /// With no car given, falls back to the first stock car; InitStockCars runs first so that list
    /// isn't empty on first use.
    /// </summary>
    public ThriftModel.PlayerCar CreateThriftPlayerCar(Car stockCar)
    {
        InitStockCars();
        if (stockCar == null)
        {
            stockCar = settings.Cars.First();
        }
        ThriftModel.PlayerCar playerCar = new ThriftModel.PlayerCar();

        playerCar.Name = stockCar.ModelName;
        playerCar.Id = NextId;
        playerCar.Version = 1;
        playerCar.CarId = stockCar.Id;
        playerCar.PotentialRank = 0;

        // All four distance records get the same best time and top speed. The dictionary gets
        // exactly four entries, keyed by Distance.
        int bestTime = 12300;
        int topSpeed = 123000;

        Dictionary<Distance, PlayerCarRecords> records = new Dictionary<Distance, PlayerCarRecords>();

        PlayerCarRecords record = new PlayerCarRecords();
        record.BestTime = bestTime;
        record.TopSpeed = topSpeed;

        // Dictionary.Add throws on a repeated key, so each distance may be added only once.
        records.Add(Distance.DISTANCE_1, record);

        bestTime = 12300;
        topSpeed = 123000;

        record = new PlayerCarRecords();
        record.BestTime = bestTime;
        record.TopSpeed = topSpeed;

        records.Add(Distance.DISTANCE_1_2, record);

        bestTime = 12300;
        topSpeed = 123000;

        record = new PlayerCarRecords();
        record.BestTime = bestTime;
        record.TopSpeed = topSpeed;

        records.Add(Distance.DISTANCE_1_4, record);

        bestTime = 12300;
        topSpeed = 123000;

        record = new PlayerCarRecords();
        record.BestTime = bestTime;
        record.TopSpeed = topSpeed;

        records.Add(Distance.DISTANCE_1_8, record);

        playerCar.Records = records;

        return playerCar;
    }

    /// <summary>
    /// The opponent car carries only a CarId. Other fields stay unset, which matters to
    /// CreateShortOpponentCar because it copies only fields that are set.
    /// </summary>
    public OpponentCar CreateOpponentCar(Car stockCar = null)
    {
        InitStockCars();
        if (stockCar == null)
        {
            stockCar = settings.Cars.First();
        }
        return new OpponentCar { CarId = stockCar.Id };
    }

    /// <summary>
    /// Starts from CreateEmptyProfile, then adds one player car per stock car that has an asset
    /// name. Each player car gets 2 likes and a win ratio of 80 wins out of 100 races. Inventory,
    /// rating ladder and car series are then built for whatever car the PlayerCars collection
    /// reports as current.
    /// </summary>
    public Profile CreateProfile()
    {
        var profile = CreateEmptyProfile();

        var carLikeMap = new Dictionary<long, int>();
        var ratioMap = new Dictionary<long, WinRatio>();
        foreach (var car in settings.Cars)
        {
            // Cars without an asset name get no player car and no entry in the like or win-ratio
            // maps.
            if (car.AssetName == null)
                continue;
            var playerCar = CreatePlayerCar(car);
            profile.PlayerCars.Add(playerCar);
            // Ids come from NextId and are unique, so Add never meets a duplicate key here.
            carLikeMap.Add(playerCar.Id, 2);
            var wr = new WinRatio();
            wr.TotalRaces = 100;
            wr.WonRaces = 80;
            ratioMap.Add(playerCar.Id, wr);
        }

        profile.Thrift.PlayerCarLikes = carLikeMap;

        profile.InventoryItems = CreateInventoryItems(profile.PlayerCars.CurrentCar);

        profile.AllAchievements = CreateAchievements();

        // This counts whole seconds since the Unix epoch, truncated to int.
        profile.TimeCreated = (int)DateTime.UtcNow.Subtract(new DateTime(1970, 1, 1)).TotalSeconds;

        profile.CarWinRatio = ratioMap;

        // The country, empty ratings map and first licence are fixed values; the purchase products
        // are rebuilt on every call.
        profile.CountryId = 10;
        profile.Thrift.PlayerCarRatings = new Dictionary<long, LeagueLevelRating>();
        profile.License = License.LICENSE_1;
        profile.PurchaseProducts = CreatePurchaseProducts();
        profile.CrossSessionData.TECRimsUnlocked = true;

        profile.Career = CreateCareer();

        profile.RatingLadder = CreateRatingLadder(profile.PlayerCars.CurrentCar);

        profile.CarSeriesData = CreateCarSeries(profile.PlayerCars.CurrentCar);

        return profile;
    }

    /// <summary>
    /// Nine stages: stage 0 is current and stages 1 to 8 are listed as uncompleted, each made by
    /// CreateStageInfo with ten races.
    /// </summary>
    public Career CreateCareer()
    {
        var career = new Career
        {
            CurrentRaceNr = 0,
            CurrentStageNr = 0,
            StagesCount = 9,
            CurrentStage = CreateStageInfo(0),
            UncompletedStages = new List<CareerStageInfo>()
        };

        for (var i = 1; i < 9; i++)
        {
            career.UncompletedStages.Add(CreateStageInfo(i));
        }

        return career;
    }

    /// <summary>
    /// The stage index is cast to CarClassLevel to pick the allowed class tiers. For example, stage
    /// 3 uses the class-tier keys of CarClassLevel value 3, so the index must stay inside that enum
    /// for the lookup to make sense.
    /// </summary>
    private CareerStageInfo CreateStageInfo(int stageIndex)
    {
        var stageInfo = new CareerStageInfo
        {
            Races = new List<CareerRaceInfo>(),
            Restrictions = new ThriftModel.EventRestrictions
            {
                PlayerLicense = License.LICENSE_2,
                CarClassTiers =
                    new THashSet<CarClassTier>(((CarClassLevel)stageIndex).ToClassTierKeysList(false))
            },
            StageAward = new Prize { Funds = 100 }
        };

        for (var i = 0; i < 10; i++)
        {
            stageInfo.Races.Add(CreateRaceInfo());
        }

        return stageInfo;
    }

    /// <summary>
    /// Every career race has a quarter-distance opponent from CreateShortOpponentGame, the same
    /// track and 100 funds.
    /// </summary>
    private CareerRaceInfo CreateRaceInfo()
    {
        return new CareerRaceInfo
        {
            Opponent = CreateShortOpponentGame(null, Distance.DISTANCE_1_4),
            RaceTrack = RaceTrack.AmsterdamNight,
            Award = new Prize { Funds = 100 }
        };
    }

    /// <summary>
    /// One opponent per drag distance, four in all. The award comes from CreatePrize, so its
    /// blueprint count is random.
    /// </summary>
    public RatingLadder CreateRatingLadder(PlayerCar car)
    {
        return new RatingLadder
        {
            Award = CreatePrize(car),
            Opponents = new Dictionary<Distance, RatingLadderOpponent>
            {
                {Distance.DISTANCE_1_8, CreateRatingLadderOpponent()},
                {Distance.DISTANCE_1_4, CreateRatingLadderOpponent()},
                {Distance.DISTANCE_1_2, CreateRatingLadderOpponent()},
                {Distance.DISTANCE_1, CreateRatingLadderOpponent()},
            }
        };
    }

    private RatingLadderOpponent CreateRatingLadderOpponent()
    {
        return new RatingLadderOpponent
        {
            OpponentGame = CreateShortOpponentGame(),
            PlayerLeaderboardEntry = new LeaderboardEntry(),
            OpponentLeaderboardEntry = new LeaderboardEntry()
        };
    }

    /// <summary>
    /// Builds 2 sets of 10 series with 30 races each: 600 races and 620 CreatePrize calls in total,
    /// each with a random number of blueprints. Series i uses the class tiers of CarClassLevel i,
    /// so i runs 0 to 9 in both sets.
    /// </summary>
    public CarSeriesData CreateCarSeries(PlayerCar car)
    {
        var carSeriesSets = new CarSeriesSets { Sets = new List<CarSeriesSet>() };
        for (int j = 0; j < 2; j++)
        {
            var carSeriesSet = new CarSeriesSet();
            carSeriesSet.Series = new List<CarSeries>();
            carSeriesSet.ResourceId = ClientResource.TILE_ICON_1;
            for (var i = 0; i < 10; i++)
            {
                var carSeries = new CarSeries
                {
                    CurrentRaceNr = 0,
                    Award = CreatePrize(car),
                    Races = new List<ThriftModel.CarSeriesRace>(),
                    ResourceId = ClientResource.SERIE_ICON_1,
                    Restrictions = new ThriftModel.EventRestrictions()
                    {
                        CarClassTiers =
                            new THashSet<CarClassTier>(
                                ((CarClassLevel) i).ToClassTierKeysList(false))
                    }
                };
                for (var k = 0; k < 30; k++)
                {
                    carSeries.Races.Add(new ThriftModel.CarSeriesRace
                    {
                        Award = CreatePrize(car),
                        Opponent = CreateShortOpponentGame(),
                        RaceTrack = RaceTrack.AmsterdamDay
                    });
                }
                carSeriesSet.Series.Add(carSeries);
            }
            carSeriesSets.Sets.Add(carSeriesSet);
        }

        return new CarSeriesData {CarSeriesSets = carSeriesSets};
    }

    /// <summary>
    /// Each array is read by position: [0] base amount, [1] bonus amount, [2] the value written to
    /// PriceInDollars, and [3] VIP points when present. The gold, access, VIP and career entries
    /// have only three values; they become no products here and are read only by
    /// GetPurchaseProductPrice.
    /// </summary>
    private static readonly Dictionary<string, int[]> packs = new Dictionary<string, int[]>
    {
        {"nno.pack.racer", new int[] {10, 0, 5, 100}},
        {"nno.pack.professional", new int[] {100, 10, 50, 250}},
        {"nno.pack.champion", new int[] {150, 10, 75, 500}},
        {"nno.pack.legend", new int[] {250, 20, 175, 1100}},
        {"nno.pack.ultimate", new int[] {1250, 120, 1175, 2100}},
        {"nno.coinspack.racer", new int[] {10, 0, 5, 100}},
        {"nno.coinspack.professional", new int[] {100, 10, 50, 250}},
        {"nno.coinspack.champion", new int[] {150, 10, 75, 500}},
        {"nno.coinspack.legend", new int[] {250, 20, 175, 1100}},
        {"nno.coinspack.ultimate", new int[] {1250, 120, 1175, 2100}},
        {"nno.gold.monthly.pass", new int[] {0, 0, 2990}},
        {"nno.gold.yearly.pass", new int[] {0, 0, 35990}},
        {"nno.gold.lifetime.pass", new int[] {0, 0, 99990}},
        {"nno.gold.lifetime.pass.discount.monthly", new int[] {0, 0, 94990}},
        {"nno.gold.lifetime.pass.discount.yearly", new int[] {0, 0, 69990}},
        {"nno.access.all", new int[] {0, 0, 999990}},
        {"nno.vip.status", new int[] {0, 0, 5990}},
        {"nno.vip.status.week", new int[] {0, 0, 1990}},
        {"nno.careeroffer2", new int[] {0, 0, 1990}},
    };

    /// <summary>
    /// Turns the "nno.pack." and "nno.coinspack." table entries into products, gives every licence
    /// a cash multiplier of 1, attaches the prize boxes, and then appends the subscription, access
    /// and career offers, whose values are written out below rather than read from the table.
    /// </summary>
    private PurchaseProducts CreatePurchaseProducts()
    {
        var p = new PurchaseProducts();
        p.Version = 1;
        p.Products = new List<PurchaseProduct>(0);

        foreach (var pack in packs)
        {
            // Only the pack and coins-pack prefixes pass; every other key in the table is skipped.
            if (!(pack.Key.StartsWith("nno.pack.") || pack.Key.StartsWith("nno.coinspack.")))
            {
                continue;
            }
            // Example: "nno.pack.legend" gives base 250 + bonus 20 = total 270, price 175, and
            // GOLD because of the "nno.pack." prefix; the matching "nno.coinspack." entry gives
            // the same numbers as CASH.
            p.Products.Add(new PurchaseProduct
            {
                Id = pack.Key,
                Sku = pack.Key,
                BaseAmount = pack.Value[0],
                BonusAmount = pack.Value[1],
                TotalAmount = pack.Value[0] + pack.Value[1],
                PriceInDollars = pack.Value[2],
                CurrencyType = pack.Key.StartsWith("nno.pack.") ? CurrencyType.GOLD : CurrencyType.CASH,
            });
            // The product just added is the last one in the list, so VIP points go onto it. For
            // "nno.pack.racer" that is 100.
            if (pack.Value.Length > 2 && pack.Value[2] != 0)
            {
                p.Products.Last().VipPoints = pack.Value[3];
            }
        }

        p.CashMultiplier = new Dictionary<License, int>(0);
        // One multiplier entry per License enum value, so a new licence value gets a multiplier of
        // 1 with no change here.
        foreach (License license in Enum.GetValues(typeof(License)))
        {
            p.CashMultiplier.Add(license, 1);
        }

        p.PrizeBoxes = CreatePrizeBoxes();

        p.Products.Add(new PurchaseProduct
        {
            Sku = "nno.gold.monthly.pass",
            PriceInDollars = 2990,
            CurrencyType = CurrencyType.GOLD,
            BaseAmount = 25,
            BonusAmount = 0,
            TotalAmount = 25,
            UseCashMultiplier = false,
            SubscriptionType = SubscriptionType.GOLD_PASS,
            SubscriptionTerm = 28,
            Id = "nno.gold.pass",
            SubscriptionSubType = SubscriptionSubType.GOLD_PASS_MONTH,
            VipPoints = 300
        });
        p.Products.Add(new PurchaseProduct
        {
            Sku = "nno.gold.yearly.pass",
            PriceInDollars = 35990,
            CurrencyType = CurrencyType.GOLD,
            BaseAmount = 35,
            BonusAmount = 0,
            TotalAmount = 35,
            UseCashMultiplier = false,
            SubscriptionType = SubscriptionType.GOLD_PASS,
            SubscriptionTerm = 365,
            Id = "nno.gold.yearly.pass",
            SubscriptionSubType = SubscriptionSubType.GOLD_PASS_YEAR,
            VipPoints = 3500
        });
        p.Products.Add(new PurchaseProduct
        {
            Sku = "nno.gold.lifetime.pass",
            PriceInDollars = 99990,
            CurrencyType = CurrencyType.GOLD,
            BaseAmount = 25,
            BonusAmount = 0,
            TotalAmount = 25,
            UseCashMultiplier = false,
            SubscriptionType = SubscriptionType.GOLD_PASS,
            SubscriptionTerm = 28,
            Id = "nno.gold.lifetime.pass",
            SubscriptionSubType = SubscriptionSubType.GOLD_PASS_LIFETIME,
            VipPoints = 10000
        });
        // The two discount products keep a zero discount percent and price and point back to the
        // lifetime pass through OriginalSku.
        p.Products.Add(new PurchaseProduct
        {
            Sku = "nno.gold.lifetime.pass.discount.monthly",
            PriceInDollars = 94990,
            CurrencyType = CurrencyType.GOLD,
            BaseAmount = 10,
            BonusAmount = 0,
            TotalAmount = 10,
            UseCashMultiplier = false,
            SubscriptionType = SubscriptionType.GOLD_PASS,
            SubscriptionTerm = 28,
            Id = "nno.gold.lifetime.pass.discount.monthly",
            DiscountInPercent = 0,
            DiscountInterval = new UnixTimeInterval
            {
                Starts = 1505298620,
                Ends = 1613423831
            },
            DiscountPriceInDollars = 0,
            SubscriptionSubType = SubscriptionSubType.GOLD_PASS_LIFETIME,
            OriginalSku = "nno.gold.lifetime.pass",
            VipPoints = 10000
        });
        p.Products.Add(new PurchaseProduct
        {
            Sku = "nno.gold.lifetime.pass.discount.yearly",
            PriceInDollars = 69990,
            CurrencyType = CurrencyType.GOLD,
            BaseAmount = 12,
            BonusAmount = 0,
            TotalAmount = 12,
            UseCashMultiplier = false,
            SubscriptionType = SubscriptionType.GOLD_PASS,
            SubscriptionTerm = 28,
            Id = "nno.gold.lifetime.pass.discount.yearly",
            DiscountInPercent = 0,
            DiscountInterval = new UnixTimeInterval
            {
                Starts = 1505298620,
                Ends = 1613423831
            },
            DiscountPriceInDollars = 0,
            SubscriptionSubType = SubscriptionSubType.GOLD_PASS_LIFETIME,
            OriginalSku = "nno.gold.lifetime.pass",
            VipPoints = 10000
        });
        p.Products.Add(new PurchaseProduct
        {
            Sku = "nno.access.all",
            PriceInDollars = 999990,
            BaseAmount = 0,
            BonusAmount = 0,
            TotalAmount = 0,
            UseCashMultiplier = false,
            Id = "nno.access.all",
            RequiredLicense = License.LICENSE_2,
            VipPoints = 555
        });
        // The career offer's prize car is the first stock car, so settings.Cars must already be
        // filled when this runs.
        p.Products.Add(new PurchaseProduct
        {
            Id = "nno.careeroffer2",
            Sku = "nno.careeroffer2",
            PriceInDollars = 10000,
            Prize = new Prize
            {
                PrizeCars = new List<PrizeCar>
                {
                    new PrizeCar
                    {
                        CarId = settings.Cars.First().Id
                    }
                },
                PremiumFunds = 1000
            },
            VipPoints = 10
        });
        return p;
    }

    /// <summary>
    /// Appends to the product list already in the current profile rather than building a new one,
    /// so each call adds two more VIP products and a second call leaves duplicates.
    /// settings.Profile must be set before calling.
    /// </summary>
    public PurchaseProducts AddVipProductsForProfile()
    {
        var p = settings.Profile.PurchaseProducts;
        p.Version = 1;
        
        p.Products.Add(new PurchaseProduct
        {
            Sku = "nno.vip.status",
            PriceInDollars = 5990,
            BaseAmount = 0,
            BonusAmount = 0,
            TotalAmount = 0,
            UseCashMultiplier = false,
            SubscriptionType = SubscriptionType.VIP_STATUS,
            SubscriptionTerm = 28,
            Id = "nno.vip.status",
            VipPoints = 450
        });
        p.Products.Add(new PurchaseProduct
        {
            Sku = "nno.vip.status.week",
            PriceInDollars = 1990,
            BaseAmount = 0,
            BonusAmount = 0,
            TotalAmount = 0,
            UseCashMultiplier = false,
            SubscriptionType = SubscriptionType.VIP_STATUS,
            SubscriptionTerm = 7,
            Id = "nno.vip.status.week",
            VipPoints = 200
        });

        return p;
    }

    /// <summary>
    /// Three boxes whose ids are the strings "0" to "2", priced 10, 50 and 100 in premium currency.
    /// </summary>
    private List<PurchasePrizeBox> CreatePrizeBoxes()
    {
        var boxes = new List<PurchasePrizeBox>
        {
            new PurchasePrizeBox
            {
                Id = "0",
                Price = new Price {PremiumAmount = 10},
                Type = PrizeBoxType.BASIC
            },
            new PurchasePrizeBox
            {
                Id = "1",
                Price = new Price {PremiumAmount = 50},
                Type = PrizeBoxType.PRO
            },
            new PurchasePrizeBox
            {
                Id = "2",
                Price = new Price {PremiumAmount = 100},
                Type = PrizeBoxType.ELITE
            }
        };

        return boxes;
    }

    /// <summary>
    /// Each gift opens at the current server time plus its delay; a delay of 60 gives an OpenTime
    /// 60 after now. The result has the same keys as the input map.
    /// </summary>
    public Dictionary<GiftType, Gift> CreateGifts(Dictionary<GiftType, int> giftDelays)
    {
        var gifts = new Dictionary<GiftType, Gift>();
        foreach (var giftDelay in giftDelays)
        {
            gifts.Add(giftDelay.Key, new Gift
            {
                OpenTime = settings.CurrentServerTimestamp + giftDelay.Value,
                Type = giftDelay.Key
            });
        }
        return gifts;
    }

    /// <summary>
    /// Reads the third value of the packs table. Unknown ids return 0. For "nno.vip.status" the
    /// result is 5990.
    /// </summary>
    public static int GetPurchaseProductPrice(string packId)
    {
        return packs.ContainsKey(packId) ? packs[packId][2] : 0;
    }

    // No race history nor achievements. For testing.
    public Profile CreateEmptyProfile()
    {
        // Only the username is set here. Crew, unlocked content, highest class and id come from
        // FillMinimalProfile.
        ThriftModel.Profile profile = new ThriftModel.Profile {Username = "OFFLINEPLAYER"};

        FillMinimalProfile(profile);
        // The PlayerCars collection starts empty even when settings.Cars has cars; CreateProfile
        // fills it.
        return new Profile(profile, new PlayerCars(settings.Cars), settings);
    }

    /// <summary>
    /// Takes one id from NextId for the profile, after any ids used by the crew.
    /// </summary>
    public void FillMinimalProfile(ThriftModel.Profile profile)
    {
        profile.Crew = CreateCrew();
        profile.UnlockedContent = CreateUnlockableContent();
        profile.HighestUnlockedCarClass = new CarClassTier { Tier = Tier.RACE, CarClass = CarClass.SUPERCAR };

        profile.Id = NextId;
    }

    /// <summary>
    /// A new array is built on each call, so a caller that changes it affects no other profile.
    /// </summary>
    public static byte[] CreateUnlockableContent() 
    {
        return new byte[] {
                255,
                255,
                255,
                255,
                255,
                255,
                255,
                255
                };
    }

    /// <summary>
    /// All four crew members come from CreateCrewMember, so each starts a 9999-second cooldown at
    /// the current time.
    /// </summary>
    public Dictionary<CrewSpeciality, CrewMember> CreateCrew()
    {
        var profileCrew = new Dictionary<CrewSpeciality, CrewMember>();

        profileCrew[CrewSpeciality.MECHANIC] = CreateCrewMember(CrewSpeciality.MECHANIC);
        profileCrew[CrewSpeciality.MANAGER] = CreateCrewMember(CrewSpeciality.MANAGER);
        profileCrew[CrewSpeciality.PROMOTER] = CreateCrewMember(CrewSpeciality.PROMOTER);
        profileCrew[CrewSpeciality.RACER] = CreateCrewMember(CrewSpeciality.RACER);

        // One CrewRacerWork object is stored under both work types, so a change made through
        // RACE_ONE also shows through RACE_TWO. InitCrewMemberRacer instead builds two separate
        // works.
        var racer = new CrewRacer();
        racer.Works = new Dictionary<CrewRacerWorkType, CrewRacerWork>();
        var work = new CrewRacerWork();
        work.FavoriteClass = CarClassTierCode.sB1;
        racer.Works[CrewRacerWorkType.RACE_ONE] = work;
        racer.Works[CrewRacerWorkType.RACE_TWO] = work;

        profileCrew[CrewSpeciality.RACER].RacerDetails = racer;
        return profileCrew;
    }

    /// <summary>
    /// A LastUseTime of 0 puts the last use at the start of the Unix epoch, so no cooldown is still
    /// running. The mechanic manager is then told to cache the new member.
    /// </summary>
    public void AvailableMechanic()
    {
        settings.Profile.Crew[CrewSpeciality.MECHANIC] =
                    new CrewMember
                    {
                        Speciality = CrewSpeciality.MECHANIC,
                        LastUseTime = 0
                    };

        DependencyInjector.Resolve<MechanicManager>().CacheMechanic();
    }

    /// <summary>
    /// Replaces the mechanic with one used just now and cooling down for the given number of
    /// seconds (10 by default). It also registers a 10-premium price for the one-hour speed-up,
    /// which needs `settings` to be an OfflineSettings.
    /// </summary>
    public void CooldownMechanic(int seconds = 10)
    {
        settings.Profile.Crew[CrewSpeciality.MECHANIC] =
                    new CrewMember
                    {
                        Speciality = CrewSpeciality.MECHANIC,
                        LastUseTime = DateUtils.ToUnixTimestamp(DateTime.Now),
                        CooldownInSeconds = seconds
                    };

        DependencyInjector.Resolve<MechanicManager>().CacheMechanic();

        (settings as OfflineSettings).AddPrice(network_crewConstants.CREW_MECHANIC_SPEED_UP_ONE_HOUR_PRICE_ID, new Price { PremiumAmount = 10 });
    }

    public CrewMember CreateCrewMember(CrewSpeciality speciality)
    {
        return new CrewMember
        {
            Speciality = speciality,
            CooldownInSeconds = 9999,
            LastUseTime = DateUtils.ToUnixTimestamp(DateTime.Now),
        };
    }

    /// <summary>
    /// Copies the car id, category, unit and plus points of the given blueprint into a new
    /// inventory item. The schema is reset to 0x1000 rather than copied.
    /// </summary>
    public InventoryItem CreateBlueprint(UpgradeBlueprint bp)
    {
        return CreateBlueprint(bp.CarId, bp.Category, bp.Unit, bp.PlusPoints);
    }

    public InventoryItem CreateBlueprint(int stockCarId, UpgradeCategory category, UpgradeUnit unit, int plusPoints)
    {
        // Schema 0x1000 matches the DefaultSchema that CreateUpgradeAttributes uses for every
        // category except NITRO.
        return new InventoryItem
        {
            Id = NextId,
            UpgradeBlueprint = new UpgradeBlueprint
            {
                CarId = stockCarId,
                Category = category,
                Unit = unit,
                Schema = 0x1000,
                PlusPoints = plusPoints
            }
        };
    }

    public UpgradeBlueprint CreateUpgradeBlueprint(int stockCarId, UpgradeCategory category, UpgradeUnit unit, int plusPoints)
    {
        return new UpgradeBlueprint
        {
            CarId = stockCarId,
            Category = category,
            Unit = unit,
            Schema = 0x1000,
            PlusPoints = plusPoints
        };
    }

    /// <summary>
    /// All fields come from one number. For random = 4: category value 4 % 7 = 4, unit value 4 % 5
    /// = 4 and plus points 4 % 3 + 1 = 2. Plus points are therefore always 1 to 3 for non-negative
    /// input.
    /// </summary>
    public UpgradeBlueprint CreateBlueprint(PlayerCar playerCar, int random = 0)
    {
        return new UpgradeBlueprint
        {
            CarId = playerCar.StockCar.Id,
            Category = (UpgradeCategory)(random % 7),
            Unit = (UpgradeUnit)(random % 5),
            Schema = 0x1000,
            PlusPoints = (random % 3) + 1
        };
    }

    /// <summary>
    /// The improver only binds a type to the player's stock car id; no inventory id is taken.
    /// </summary>
    public UpgradeBlueprintImprover CreateBlueprintImprover(PlayerCar playerCar, UpgradeBlueprintImproverType type)
    {
        return new UpgradeBlueprintImprover
        {
            CarId = playerCar.StockCar.Id,
            Type = type
        };
    }

    /// <summary>
    /// The list has one item of each Consumable value (amount 1), then three blueprints from
    /// CreateBlueprint with inputs 0, 1 and 2, then one suspension upgrade per type and level pair.
    /// Every item takes its own id from NextId.
    /// </summary>
    public List<InventoryItem> CreateInventoryItems(PlayerCar playerCar)
    {
        var inventoryItems = new List<InventoryItem>();

        foreach (Consumable consumable in Enum.GetValues(typeof(Consumable)))
        {
            var inventoryItem = new InventoryItem
            {
                Id = NextId,
                Consumable = consumable,
                Amount = 1
            };
            inventoryItems.Add(inventoryItem);
        }

        // For i = 0, 1, 2 this gives category and unit values 0, 1, 2 with plus points 1, 2, 3.
        for (var i = 0; i < 3; i++)
        {
            var blueprint =  CreateBlueprint(playerCar, i);
            InventoryItem inventoryItem = new InventoryItem { Id = NextId, UpgradeBlueprint = blueprint };
            inventoryItems.Add(inventoryItem);
        }

        // With, for example, 3 tuning types and 4 levels, this loop adds 12 items.
        foreach (SuspensionTuningType type in Enum.GetValues(typeof(SuspensionTuningType)))
        {
            foreach (SuspensionTuningLevel level in Enum.GetValues(typeof(SuspensionTuningLevel)))
            {
                var inventoryItem = new InventoryItem
                {
                    Id = NextId,
                    SuspensionTuningUpgrade = new SuspensionTuningUpgrade()
                    {
                        CarId = playerCar.StockCar.Id,
                        Level = level,
                        Type = type
                    }
                };
                inventoryItems.Add(inventoryItem);
            }
        }

        return inventoryItems;
    }

    public InventoryItem CreateBlueprintInventoryItem(PlayerCar playerCar)
    {
        var blueprint =  CreateBlueprint(playerCar, 0);
        var inventoryItem = new InventoryItem { Id = NextId, UpgradeBlueprint = blueprint };
        return inventoryItem;
    }

    /// <summary>
    /// GetBpRedrawType must return a value: `.Value` on an empty nullable throws
    /// InvalidOperationException. The same holds for the upgrade improver below.
    /// </summary>
    public InventoryItem CreateImproverRedrawForBlueprint(UpgradeBlueprint bp)
    {
        return new InventoryItem { Id = NextId, UpgradeBlueprintImprover = new UpgradeBlueprintImprover { CarId = bp.CarId, Type = bp.GetBpRedrawType().Value } };
    }

    public InventoryItem CreateImproverUpgradeForBlueprint(UpgradeBlueprint bp)
    {
        return new InventoryItem { Id = NextId, UpgradeBlueprintImprover = new UpgradeBlueprintImprover { CarId = bp.CarId, Type = bp.GetBpUpgradeType().Value } };
    }

    /// <summary>
    /// ToList runs the query at once, so ids are taken in array order. A type listed twice gives
    /// two separate items.
    /// </summary>
    public List<InventoryItem> CreateWildCards(WildCardType[] types)
    {
        return types.Select(t => new InventoryItem { Id = NextId, WildCard = new WildCard { Type = t } }).ToList();
    }


    /// <summary>
    /// Three CAR_FIRST_OF_BRAND entries differ only in Value and Progress. The CAR_FIRST_IN_GARAGE
    /// entry keeps default fields.
    /// </summary>
    public THashSet<Achievement> CreateAchievements()
    {
        THashSet<Achievement> achievements = new THashSet<Achievement>();
        Achievement achievement;
        achievement = new Achievement();
        achievement.Type = AchievementType.CAR_FIRST_OF_BRAND;
        achievement.Value = 1;
        achievement.Progress = 66;
        achievement.MaxProgress = 100;
        achievements.Add(achievement);

        achievement = new Achievement();
        achievement.Type = AchievementType.CAR_FIRST_OF_BRAND;
        achievement.Value = 5;
        achievement.Progress = 10;
        achievement.MaxProgress = 100;
        achievements.Add(achievement);

        achievement = new Achievement();
        achievement.Type = AchievementType.CAR_FIRST_OF_BRAND;
        achievement.Value = 7;
        achievement.Progress = 90;
        achievement.MaxProgress = 100;
        achievements.Add(achievement);

        achievement = new Achievement();
        achievement.Type = AchievementType.CAR_FIRST_IN_GARAGE;
        achievements.Add(achievement);

        return achievements;
    }

    /// <summary>
    /// The order matters. InitConfig must fill settings.Config before InitStockCars reads
    /// class-tier configs from it. Cars must be cleared before InitStockCars, because that method
    /// does nothing when the list already has cars.
    /// </summary>
    private void InitOfflineSettings()
    {
        settings.ClearPriceList();
        InitConfig();
        settings.Cars.Clear();
        InitStockCars();
        InitAchievementConfig();
        InitVideOfferConfig();

        settings.CareerUnlocks = new Dictionary<UnlockableContent, KeyValuePair<int, int>>();
        // Uses the offlineDriftManager already held in this object's field; this method runs
        // before EnableOfflineMode re-injects this object.
        settings.DriftConfig = offlineDriftManager.CreateDriftConfig();
    }

    public void InitConfig()
    {
        // Each part of the config is replaced with a new object, so nothing from an earlier server
        // config survives in these fields.
        settings.Config.Version = 0;

        // Clans
        settings.Config.ClanRanks = new List<ClanRank>();
        var rank0 = new ClanRank {Rank = 0, Points = 100};
        settings.Config.ClanRanks.Add(rank0);

        var rank1 = new ClanRank {Rank = 1, Points = 200};
        settings.Config.ClanRanks.Add(rank1);

        settings.Config.InventorySlots = 10;
        // End Clans
        TeamConfig teamConfig = new TeamConfig();
        // Only the BRONZE league with level ONE is configured; lookups for any other league or
        // level find no entry.
        Dictionary<TeamLeague, Dictionary<TeamLeagueLevel, TeamLeagueLevelConfig>> entries =
            new Dictionary<TeamLeague, Dictionary<TeamLeagueLevel, TeamLeagueLevelConfig>>();
        Dictionary<TeamLeagueLevel, TeamLeagueLevelConfig> levels =
            new Dictionary<TeamLeagueLevel, TeamLeagueLevelConfig>();
        TeamLeagueLevelConfig level1 = new TeamLeagueLevelConfig();
        level1.Rating = 1;
        level1.TeamSizeLimit = 30;
        level1.PassiveBonusInPercent = 10;

        levels.Add(TeamLeagueLevel.ONE, level1);

        entries.Add(TeamLeague.BRONZE, levels);
        teamConfig.Entries = entries;

        List<TeamBonus> bonuses = new List<TeamBonus>();
        TeamBonus bonus1 = new TeamBonus();
        bonus1.Active = true;
        bonus1.BonusPointsPrice = 10;
        bonus1.EffectiveTimeInSeconds = 1800;
        bonus1.ExpirationTime = 25000;
        bonus1.Id = 123;
        bonus1.Percent = 20;
        bonus1.RequiredRating = 1;
        bonus1.Type = TeamBonusType.BLUEPRINT_DROP;
        bonus1.Value = 1;

        bonuses.Add(bonus1);
        teamConfig.Bonuses = bonuses;

        teamConfig.ChatRefreshIntervalInSeconds = 2;
        teamConfig.ChatRefreshIntervalInSecondsWhileOnMap = 2;
        teamConfig.TeamJoinCooldownInSeconds = 2;
        settings.Config.TeamConfig = teamConfig;

        // The same set instance backs award cars, unlock cars and unlock decals, so changing one
        // changes all three.
        var cars = new THashSet<int>() { 0, 2, 4 };
        var level = new AchievementLevel
        {
            AwardCars = cars,
            Level = 3,
            Points = 100,
            PremiumFunds = 20,
            UnlockCars = cars,
            UnlockDecals = cars,
            Version = 2
        };
        settings.Config.AchievementLevels = new List<AchievementLevel> {level};

        // The hide price is 100 funds plus 123 premium and the unhide price is 100 funds plus 5
        // premium. Each goes through OfflineSettings.AddPrice, so `settings` must already be
        // wrapped.
        var priceFunds = new Price { Amount = 100, PremiumAmount = 123 };
        (settings as OfflineSettings).AddPrice(network_commonConstants.HIDE_PROFILE_PRICE_ID, priceFunds);
        priceFunds = new Price { Amount = 100, PremiumAmount = 5 };
        (settings as OfflineSettings).AddPrice(network_commonConstants.UNHIDE_PROFILE_PRICE_ID, priceFunds);

        settings.Config.PromotionConfig = new PromotionConfig
        {
            JoinTeamPopupPerRaceCount = 13,
            RatePopupPerRaceCountObsolette = 17
        };

        // Refresh cooldown is 5 * 60 = 300 seconds. Market prices for blueprints, improvers and
        // suspension upgrades all come from MarketPrices, so every entry costs 0.
        settings.Config.MarketConfig = new MarketConfig();
        settings.Config.MarketConfig.RefreshCooldownInSeconds = 5 * 60;
        settings.Config.MarketConfig.BlueprintMarketPrice = MarketPrices<UpgradeBlueprintType>();
        settings.Config.MarketConfig.ImproverMarketPrice = MarketPrices<UpgradeBlueprintImproverType>();
        settings.Config.MarketConfig.SuspensionUpgradeMarketPrice = MarketPrices<SuspensionTuningLevel>();
        (settings as OfflineSettings).AddPrice(network_commonConstants.MARKET_ADDITIONAL_SLOT_PRICE_ID, new Price());
        settings.Config.MarketSlots = 3;
        (settings as OfflineSettings).AddPrice(network_commonConstants.INVENTORY_ADDITIONAL_SLOT_PRICE_ID, new Price());
        (settings as OfflineSettings).AddPrice(network_commonConstants.MARKET_RECALL_PRICE_ID, new Price());
        settings.Config.NewCars = new List<int>();

        settings.Config.Notification = new NotificationConfig();
        settings.Config.Notification.ServerNotifications = new List<ServerNotification>();
        settings.Config.NotificationDelaysInSeconds = new Dictionary<NotificationType, int>();

        settings.Config.CrewRacerConfig = new CrewRacerConfig();
        settings.Config.CrewRacerConfig.WorksConfig = new Dictionary<CrewRacerWorkType, CrewRacerWorkConfig>();
        // RACE_ONE and RACE_TWO get separate configs, but only the RACE_ONE speed-up price id is
        // registered below.
        settings.Config.CrewRacerConfig.WorksConfig[CrewRacerWorkType.RACE_ONE] = new CrewRacerWorkConfig();
        settings.Config.CrewRacerConfig.WorksConfig[CrewRacerWorkType.RACE_TWO] = new CrewRacerWorkConfig();
        // The crew's prices (the works' speed-up, manager and promoter race packs, waking each member), free as the other offline prices are.
        foreach (int priceId in new[] { settings.Config.CrewRacerConfig.WorksConfig[CrewRacerWorkType.RACE_ONE].SpeedUpPriceId,
                     network_crewConstants.CREW_MANAGER_10_RACES_PRICE_ID, network_crewConstants.CREW_MANAGER_50_RACES_PRICE_ID, network_crewConstants.CREW_MANAGER_200_RACES_PRICE_ID,
                     network_crewConstants.CREW_PROMOTER_10_RACES_PRICE_ID, network_crewConstants.CREW_PROMOTER_50_RACES_PRICE_ID, network_crewConstants.CREW_PROMOTER_200_RACES_PRICE_ID }
                     .Concat(network_crewConstants.CREW_AWAKE_PRICELIST.Values))
        {
            (settings as OfflineSettings).AddPrice(priceId, new Price());
        }

        // Rumble status refresh every 3000 ms.
        settings.Config.RumbleConfig = new RumbleConfig();
        settings.Config.RumbleConfig.StatusRefreshIntervalInMillis = 3000;

        // Needs offlineSeasonManager to be present already, because InitConfig runs during
        // EnableOfflineMode before this object is re-injected.
        settings.Config.SeasonConfig = offlineSeasonManager.CreateSeasonConfig();
    }

    // Every class and tier sells each kind of item for a minimum and a maximum price of 0.
    private static Dictionary<CarClassTier, Dictionary<T, Dictionary<MarketPriceType, Price>>> MarketPrices<T>()
    {
        // One key per CarClass and Tier pair. For example, 4 classes and 3 tiers give 12 keys,
        // each mapping every value of T to a MIN and MAX price.
        var prices = new Dictionary<CarClassTier, Dictionary<T, Dictionary<MarketPriceType, Price>>>();
        foreach (CarClass carClass in Enum.GetValues(typeof(CarClass)))
        {
            foreach (Tier tier in Enum.GetValues(typeof(Tier)))
            {
                prices[new CarClassTier { CarClass = carClass, Tier = tier }] = Enum.GetValues(typeof(T)).Cast<T>().ToDictionary(t => t,
                    t => new Dictionary<MarketPriceType, Price> { { MarketPriceType.MIN, new Price() }, { MarketPriceType.MAX, new Price() } });
            }
        }
        return prices;
    }

    /// <summary>
    /// Replaces the racer crew member outright. LastUseTime and cooldown are not set on the new
    /// member. Its two works are separate objects with favourite classes rA and sC and 5-second
    /// work times.
    /// </summary>
    public void InitCrewMemberRacer()
    {
        var crewMember = new CrewMember {Speciality = CrewSpeciality.RACER};
        settings.Profile.Crew[CrewSpeciality.RACER] = crewMember;

        var racer = new CrewRacer();
        crewMember.RacerDetails = racer;
        racer.Works = new Dictionary<CrewRacerWorkType, CrewRacerWork>();
        var work = new CrewRacerWork();
        work.FavoriteClass = CarClassTierCode.rA;
        work.WorkTimeInSeconds = 5;

        racer.Works[CrewRacerWorkType.RACE_ONE] = work;
        var work1 = new CrewRacerWork();
        racer.Works[CrewRacerWorkType.RACE_TWO] = work1;
        work1.FavoriteClass = CarClassTierCode.sC;
        work1.WorkTimeInSeconds = 5;
    }

    /// <summary>
    /// Every video offer type is active and excludes no event types.
    /// </summary>
    private void InitVideOfferConfig()
    {
        settings.Config.VideoOfferConfig = new VideoOfferConfig();
        settings.Config.VideoOfferConfig.TypeConfigs = new Dictionary<VideoOfferType, VideoOfferTypeConfig>();
        foreach (VideoOfferType videoOfferType in Enum.GetValues(typeof(VideoOfferType)))
        {
            settings.Config.VideoOfferConfig.TypeConfigs[videoOfferType] = new VideoOfferTypeConfig
            {
                Active = true,
                ExcludedEventTypes = new List<EventType>()
            };
        }
    }

    /// <summary>
    /// Only two achievement types are active. Their point tables are keyed by achievement value,
    /// and the keys are listed as given.
    /// </summary>
    public void InitAchievementConfig()
    {
        settings.AchievementConfig.Version = 1;

        settings.AchievementConfig.ActiveAchievements = new THashSet<AchievementType>
        {
            AchievementType.CAR_FIRST_IN_GARAGE,
            AchievementType.CAR_FIRST_OF_BRAND
        };
        settings.AchievementConfig.SetAchievementPoints(AchievementType.CAR_FIRST_IN_GARAGE,
            new Dictionary<int, int> { { -1, 1 } });
        settings.AchievementConfig.SetAchievementPoints(AchievementType.CAR_FIRST_OF_BRAND,
            new Dictionary<int, int>
            {
                {1, 1},
                {3, 1},
                {5, 1},
                {7, 1},
                {8, 2},
                {9, 2},
                {11, 1},
                {14, 2},
                {15, 2},
                {16, 4},
                {17, 9},
                {20, 1},
                {23, 1},
                {24, 1},
                {26, 2},
                {27, 10},
                {28, 2},
                {29, 2},
                {32, 8},
                {33, 3},
                {34, 10},
                {35, 1},
                {36, 1},
                {37, 1},
                {38, 1},
                {39, 8},
                {40, 1}
            });
    }

    /// <summary>
    /// Unlocks every UnlockableContent value and then takes two back, so the drift event group and
    /// suspension tuning stay locked. It must run after settings.Profile is assigned.
    /// </summary>
    private void AddUnlockableContent()
    {
        Enum.GetValues(typeof(UnlockableContent)).Cast<UnlockableContent>()
            .ToList().ForEach(v => settings.Profile.Locks.UnlockedContent.Add(v));

        settings.Profile.Locks.UnlockedContent.Remove(UnlockableContent.EVENT_GROUP_DRIFT);
        settings.Profile.Locks.UnlockedContent.Remove(UnlockableContent.SUSPENSION_TUNING);
    }

    /// <summary>
    /// If CarXData/rd.rd exists (relative to the working directory), the race details are read from
    /// it and the built-in values are not used. The opponent car isn't read; only the event's
    /// distance is applied, and only when an event is given.
    /// </summary>
    public RaceDetails CreateRaceDetails(OpponentCar opponentCar, GameEvent gameEvent)
    {
        var rd = new RaceDetails();
        var fileName = "CarXData/rd.rd";
        if (File.Exists(fileName))
        {
            rd = Serialization.ReadCompactThrift<RaceDetails>(new FileStream(fileName, FileMode.Open));
        }
        else
        {
            // The built-in details have a start tick 10 after the race start tick, five
            // gear-change frames and six preparation frame pairs.
            rd.StartTick = 180;
            rd.RaceStartTick = 170;
            rd.GearFrames = new List<int>();
            rd.PreparationFrames = new Dictionary<int, int>();
            rd.GearFrames.Add(312);
            rd.GearFrames.Add(428);
            rd.GearFrames.Add(558);
            rd.GearFrames.Add(848);
            rd.GearFrames.Add(1364);

            rd.PreparationFrames.Add(0, 11);
            rd.PreparationFrames.Add(67, 75);
            rd.PreparationFrames.Add(117, 126);
            rd.PreparationFrames.Add(158, 165);
            rd.PreparationFrames.Add(185, 191);
            rd.PreparationFrames.Add(208, 215);
        }
        if (gameEvent != null)
        {
            rd.Distance = gameEvent.Distance;
        }

        return rd;
    }

    /// <summary>
    /// Twenty empty award entries with funds 0 and the current UTC time. The cache is serialized to
    /// compact Thrift bytes and stored in the signed wrapper.
    /// </summary>
    public RaceCacheSigned CreateRaceCacheSigned()
    {
        var raceAwards = new List<RaceCacheCostAndAward>();
        for (int i = 0; i < 20; i++)
        {
            raceAwards.Add(new RaceCacheCostAndAward());
        }
        var cache = new RaceCache
        {
            RaceAwards = raceAwards,
            Timestamp = DateUtils.ToUnixTimestamp(DateTime.UtcNow),
            FundsAward = 0
        };
        return new RaceCacheSigned {RaceCache = Serialization.WriteCompactThrift(cache)};
    }

    /// <summary>
    /// With no car given, uses CreateOpponentCar, which is the first stock car. The opponent name,
    /// rating 100 and bronze league one are fixed.
    /// </summary>
    public OpponentGame CreateOpponentGame(OpponentCar opponentCar = null, GameEvent gameEvent = null)
    {
        if (opponentCar == null)
        {
            opponentCar = CreateOpponentCar();
        }

        // Can load serialized files from emurator directory.

        var details = "CarXData/" + settings.Cars[opponentCar.CarId].AdditionalAssetName + ".cd";
        // If no file exists for the car, Details stays as it was on the given car, which is unset
        // for a car from CreateOpponentCar.
        if (File.Exists(details))
        {
            opponentCar.Details = Serialization.ReadCompactThrift<CarDetails>(new FileStream(details, FileMode.Open));
        }

        var opponentGame = new OpponentGame
        {
            Opponent = new Opponent
            {
                Name = "Opponent Racer",
                LeagueLevelRating =
                    new LeagueLevelRating
                    {
                        Rating = 100,
                        PlayerLeague = PlayerLeague.BRONZE,
                        PlayerLeagueLevel = PlayerLeagueLevel.ONE
                    }
            },
            OpponentCar = opponentCar,
            RaceDetails = CreateRaceDetails(opponentCar, gameEvent)
        };
        return opponentGame;
    }

   
    /// <summary>
    /// Copies only fields whose Thrift isset flag is on, so unset fields stay unset in the short
    /// form. A car from CreateOpponentCar has only CarId set, so only CarId is copied.
    /// </summary>
    private ShortOpponentCar CreateShortOpponentCar(OpponentCar opponentCar = null)
    {
        if (opponentCar == null)
        {
            opponentCar = CreateOpponentCar();
        }
        ShortOpponentCar car = new ShortOpponentCar();
        if (opponentCar.__isset.name)
        {
            car.Name = opponentCar.Name;
        }
        if (opponentCar.__isset.carId)
        {
            car.CarId = opponentCar.CarId;
        }
        if (opponentCar.__isset.playerCarId)
        {
            car.PlayerCarId = opponentCar.PlayerCarId;
        }
        if (opponentCar.__isset.potentialRank)
        {
            car.PotentialRank = opponentCar.PotentialRank;
        }
        if (opponentCar.__isset.carBoosters)
        {
            car.CarBoosters = opponentCar.CarBoosters;
        }
        return car;
    }

    /// <summary>
    /// A null distance becomes DISTANCE_1. The opponent gets only a name; no rating is set here.
    /// </summary>
    public ShortOpponentGame CreateShortOpponentGame(OpponentCar opponentCar = null, Distance? distance = null)
    {
        var shortOpponentGame = new ShortOpponentGame
        {
            OpponentCar = CreateShortOpponentCar(opponentCar),
            Opponent = new Opponent
            {
                Name = "Opponent Racer",
            },
            Distance = distance ?? Distance.DISTANCE_1
        };
        return shortOpponentGame;
    }

    /// <summary>
    /// Acts only when the car list is empty, which lets CreateThriftPlayerCar and CreateOpponentCar
    /// call it freely. To rebuild the cars, clear the list first, as InitOfflineSettings does.
    /// </summary>
    private void InitStockCars()
    {
        if (settings.Cars.Count != 0)
        {
            return;
        }
        settings.Cars.Version = 0;
        for (var i = 0; i < carsWhitelist.Length; i++)
        {
            settings.Cars.AddCar(CreateStockCar(carsWhitelist[i], carsWhitelist[i], defaultCarVariant));
        }

        // Every created car is marked as player-selectable by id.
        var whiteList = settings.Cars.Select(car => car.Id).ToList();
        settings.Config.SetPlayerSelectableCarsMock(whiteList);
        // Make cars affordable
        foreach (var car in settings.Cars)
        {
            // A divisor of 1 is set on the config of each car's class tier. Cars sharing a tier
            // set the same value more than once.
            var config = settings.Config.GetCarClassTierConfig(car.CarClassTier);
            config.PriceToPremiumDivisor = 1;
        }
    }

    /// <summary>
    /// Only the Id is taken from NextId. The asset name "alfa_gt_v6", or an empty or null name,
    /// gets brand 1 and COMPACT_SPORTS; any other name gets STREET_RACER.
    /// </summary>
    public Car CreateStockCar(string assetName, string model, CustomizationVariant? defaultVariant = null,
        TuningAtelier? tuningAtelier = null, bool hasCustomBuilds = false, int? brandID = null)
    {
        var thriftCar = new ThriftModel.Car();
        thriftCar.Id = NextId;

        if (assetName == "alfa_gt_v6" || string.IsNullOrEmpty(assetName))
        {
            assetName = "alfa_gt_v6";
            thriftCar.BrandId = 1;
            thriftCar.Cls = CarClass.COMPACT_SPORTS;
        }
        else
        {
            // Without an explicit brand, the brand is derived from the id. For id -45: |-45| % 40
            // = 5, plus 1 gives 6, so derived brands run from 1 to 40.
            thriftCar.BrandId = brandID == null ? (byte) ((Mathf.Abs(thriftCar.Id)%40) + 1) : brandID.Value;
            thriftCar.Cls = CarClass.STREET_RACER;
        }

        thriftCar.AssetName = assetName;
        thriftCar.Model = model;
        thriftCar.ModelShort = model;
        thriftCar.Tier = Tier.STREET;
        thriftCar.Active = true;
        thriftCar.Price = new Price();
        thriftCar.Upgrades = CreateUpgrades();
        // A null variant falls back to S. This is separate from the defaultCarVariant field, which
        // InitStockCars passes in.
        thriftCar.Customizations = CreateCustomizations(defaultVariant ?? CustomizationVariant.S);
        thriftCar.ShopStats = new CarShopStats();
        thriftCar.ShopStats.Grip = 1;
        thriftCar.ShopStats.Weight = 2;
        thriftCar.ShopStats.Power = 3;

        if (tuningAtelier != null)
        {
            thriftCar.TuningAtelier = tuningAtelier.Value;
        }

        // The custom build uses fixed values: a string id, a paint per car part, one engine
        // blueprint and fixed shop stats.
        if (hasCustomBuilds)
        {
            thriftCar.CustomBuilds = new List<CarCustomBuild>(1);
            var customBuild = new CarCustomBuild();
            thriftCar.CustomBuilds.Add(customBuild);
            customBuild.Id = "C4uoKSdKBdmoHA3VgfLv";
            customBuild.Name = thriftCar.Model + " CustomBuild";

            var paints = customBuild.Customization = new Customization();
            paints.Parts = new Dictionary<CarPart, CarPartInfo>();
            paints.Parts[CarPart.DOORS] = CreatePaintInfo(Color.red);
            paints.Parts[CarPart.FRONT_BUMPER] = CreatePaintInfo(Color.green);
            paints.Parts[CarPart.HOOD] = CreatePaintInfo(Color.blue);
            paints.Parts[CarPart.MAIN] = CreatePaintInfo(Color.cyan);
            paints.Parts[CarPart.MIRRORS] = CreatePaintInfo(Color.grey);
            paints.Parts[CarPart.REAR_BUMPER] = CreatePaintInfo(Color.magenta);
            paints.Parts[CarPart.SPOILER] = CreatePaintInfo(Color.cyan);
            paints.Parts[CarPart.TOP] = CreatePaintInfo(Color.green);
            paints.Parts[CarPart.TRUNK] = CreatePaintInfo(Color.cyan);

            customBuild.PotentialRank = 500;
            customBuild.Price = new Price {Amount = 10, PremiumAmount = 11};
            customBuild.PremiumOnly = false;
            customBuild.Active = true;
            customBuild.ActiveInterval = new UnixTimeInterval
            {
                Starts = 1492529400
            };
            customBuild.TimeCreated = 1492529285;
            customBuild.TimeModified = 1492529488;
            // The blueprint is tied to this car's own id, taken from NextId above.
            customBuild.Upgrades = new List<UpgradeBlueprint> {CreateUpgradeBlueprint(thriftCar.Id, UpgradeCategory.ENGINE, UpgradeUnit.UNIT_1, 1)};
            customBuild.ShopStats = new CarShopStats
            {
                Power = 781628,
                Weight = 1574300,
                Grip = 577809,
                Time60mphInMillis = 41,
                Time14mileInMillis = 121
            };
        }


        var car = new Car(thriftCar);
        // Loads the car's physics prefab through carAssetManager and turns its description into
        // CarDetails. This needs the asset named by AssetName to load and to carry a CARXCar
        // component.
        car.Details = CarDetailsExtension.ToCarDetails(((CarX.Car)carAssetManager.LoadPhysicsPrefab(car).GetComponent<CARXCar>()).GetCarDesc());
        // Depends on Details, set on the line above.
        car.Upgrades.Potential = CreateUpgradePotential(car);
        car.SuspensionTuningAttributes = new SuspensionTuningAttributes()
        {
            Attributes = new Dictionary<SuspensionTuningType, Dictionary<SuspensionTuningLevel, SuspensionTuningAttribute>>()
        };

        // Every tuning type and level gets an attribute with empty install and sale prices, so no
        // lookup by type and level misses.
        foreach (SuspensionTuningType type in Enum.GetValues(typeof(SuspensionTuningType)))
        {
            car.SuspensionTuningAttributes.Attributes[type] =
                new Dictionary<SuspensionTuningLevel, SuspensionTuningAttribute>();
            foreach (SuspensionTuningLevel level in Enum.GetValues(typeof(SuspensionTuningLevel)))
            {
                car.SuspensionTuningAttributes.Attributes[type][level] = new SuspensionTuningAttribute()
                {
                    Level = level,
                    InstallPrice = new Price(),
                    SalePrice = new Price()
                };
            }
        }

        return car;
    }

    /// <summary>
    /// Works on a clone, so the caller's details stay unchanged. Front and rear friction
    /// multipliers come from each axle's share of the mass. Example: mass 1200 at 55 % front gives
    /// 660 front and 540 rear.
    /// </summary>
    public CarDetails CreateDriftPhysicsDetails(CarDetails details)
    {
        details = details.Clone();
        var power = CarCalculator.CalculateMaxHorsePower(details);

        var massFront = details.Mass*details.MassFrontPercent/100f;
        var massRear = details.Mass - massFront;

        // The front uses the driving-wheel formula when the gear type is FWD or sorts after RWD in
        // the enum, and the rear when it is RWD or sorts after RWD. Otherwise each uses the passive
        // formula, so the choice depends on the enum's value order.
        var frontTyreMultiplier = (details.GearType == GearType.GEAR_FWD || details.GearType > GearType.GEAR_RWD)
            ? DrivingTyreMultiplier(power, massFront)
            : PassiveTyreMultiplier(power, massFront);
        var rearTyreMultiplier = (details.GearType == GearType.GEAR_RWD || details.GearType > GearType.GEAR_RWD)
            ? DrivingTyreMultiplier(power, massRear)
            : PassiveTyreMultiplier(power, massRear);

        // Multipliers are stored times 1000 and truncated. Continuing the example with 300 hp on a
        // rear-drive car: the front (passive) gives 1.1145 and stores 1114... for the 540-kg rear
        // axle, DrivingTyreMultiplier(300, 540) gives 0.9968 when driven, stored as 996;
        // PassiveTyreMultiplier(300, 540) gives about 1.1145, stored as 1114.
        details.TyresFrontFrictionMultiplier = (int) (1000f*(frontTyreMultiplier));
        details.TyresRearFrictionMultiplier = (int) (1000f*(rearTyreMultiplier));

        // Brake torque is ten times the mass: mass 1200 gives 12000, which has to fit in a short.
        details.BrakesMaxTorque = (short) (details.Mass*10);
        // Brake balance is set to follow the front mass share.
        details.BrakesFrontPercent = details.MassFrontPercent;

        details.TyresFrontType = 0;
        details.TyresRearType = 0;

        // The unchecked cast turns 0x8000 into -32768, the smallest short value.
        details.CutRpm = unchecked((short) 0x8000);

        return details;
    }

    private CarPartInfo CreatePaintInfo(Color c)
    {
        return new CarPartInfo
        {
            Color = c.ColorToInt(),
            FinishType = PaintFinishType.NORMAL
        };
    }

    /// <summary>
    /// Linear in the power-to-mass ratio. For 300 hp on 660 kg: (0.4545 - 0.35) * 0.44 + 1.2 =
    /// 1.246, times 0.8 gives about 0.997.
    /// </summary>
    private float DrivingTyreMultiplier(float hp, float mass)
    {
        return ((hp/mass - 0.35f)*0.44f + 1.2f)*0.8f;
    }

    private float PassiveTyreMultiplier(float hp, float mass)
    {
        // Falls as power times mass grows. For 300 hp on 540 kg: 300 * 540 * 0.12 = 19440; minus
        // 15504 gives 3936; divided by 501800 gives 0.00784; plus 0.71 gives 0.7178; 1 divided by
        // that is 1.393, times 0.8 is 1.114.
        return 1f/(((hp*mass*0.12f) - 15504f)/501800f + 0.71f)*0.8f;
    }

    /// <summary>
    /// One assembly per category with the quotas set here; each assembly's unit attributes come
    /// from CreateUpgradeAttributes.
    /// </summary>
    public ThriftModel.Upgrades CreateUpgrades()
    {
        var upgrades = new ThriftModel.Upgrades();
        upgrades.Quota = new UpgradeQuota();
        upgrades.Quota.Power = 25500;
        upgrades.Quota.NitroDurationInMillis = 20000;
        upgrades.Quota.NitroTorqueRating = 20;
        upgrades.Quota.Torque = 2;
        upgrades.Quota.Weight = 30;

        upgrades.Engine = CreateUpgradeAssembly(UpgradeCategory.ENGINE);
        upgrades.ForcedInduction = CreateUpgradeAssembly(UpgradeCategory.FORCED_INDUCTION);
        upgrades.Drivetrain = CreateUpgradeAssembly(UpgradeCategory.DRIVETRAIN);
        upgrades.Intake = CreateUpgradeAssembly(UpgradeCategory.INTAKE);
        upgrades.Tires = CreateUpgradeAssembly(UpgradeCategory.TIRES);
        upgrades.Weight = CreateUpgradeAssembly(UpgradeCategory.WEIGHT);
        upgrades.Nitro = CreateUpgradeAssembly(UpgradeCategory.NITRO);
        return upgrades;
    }

    /// <summary>
    /// Replaces the profile's whole inventory: for each player car, category and unit, three
    /// blueprints with plus points 1 to 3. UNIT_4 is skipped for NITRO and FORCED_INDUCTION. Each
    /// blueprint gets a redraw improver, and blueprints with 1 or 2 plus points also get an upgrade
    /// improver.
    /// </summary>
    public void CreateBlueprintsAndImporvers()
    {
        var profile = settings.Profile;

        var inventoryBlueprintItems = new List<InventoryItem>();

        foreach (var playerCar in settings.Profile.PlayerCars)
        {
            foreach (UpgradeCategory category in Enum.GetValues(typeof(UpgradeCategory)))
            {
                foreach (UpgradeUnit unit in Enum.GetValues(typeof(UpgradeUnit)))
                {
                    if (category == UpgradeCategory.NITRO || category == UpgradeCategory.FORCED_INDUCTION)
                    {
                        if (unit == UpgradeUnit.UNIT_4)
                        {
                            continue;
                        }
                    }
                    for (int index = 1; index < 4; index++)
                    {
                        InventoryItem inv = CreateBlueprint(playerCar.StockCar.Id, category, unit, index);
                        inventoryBlueprintItems.Add(inv);
                    }
                }
            }
        }

        var inventoryImproverItems = new List<InventoryItem>();

        foreach (var item in inventoryBlueprintItems)
        {
            var redraw = CreateImproverRedrawForBlueprint(item.UpgradeBlueprint);
            inventoryImproverItems.Add(redraw);
            // Only plus points 1 and 2 get an upgrade improver; a 3-point blueprint gets only a
            // redraw.
            if (item.UpgradeBlueprint.PlusPoints <= 2)
            {
                var upgrade = CreateImproverUpgradeForBlueprint(item.UpgradeBlueprint);
                inventoryImproverItems.Add(upgrade);
            }
        }

        // Every item already has its own NextId, so the union keeps both lists and the blueprints
        // come first.
        profile.InventoryItems = inventoryBlueprintItems.Union(inventoryImproverItems).ToList();


        // The profile object was changed in place; assigning it back passes it through the
        // Settings.Profile setter again.
        settings.Profile = profile;
    }

   
    /// <summary>
    /// Scales the computed potential of the car's full upgrade. For p.Power = 1000: Power = 1500,
    /// and Nitro = 4000 * (1000 * 0.04) = 160000. Grip is scaled by 1.6, while shift time and
    /// weight are scaled by 0.6.
    /// </summary>
    public UpgradePotential CreateUpgradePotential(Car car)
    {
        UpgradePotential p = UpgradeResult.ToUpgradePotential(UpgradeResult.For(car), true);

        var potential = new UpgradePotential
        {
            Grip = (int) (p.Grip*1.6),
            Nitro = (int) (4000.0*(p.Power*0.04)),
            Power = (int) (p.Power*1.5),
            ShiftTime = (int) (p.ShiftTime*0.6),
            Weight = (int) (p.Weight*0.6)
        };
        return potential;
    }

    /// <summary>
    /// Units 1 to 4 and Share always get attributes. Unit 5 is left unset for NITRO and
    /// FORCED_INDUCTION. Every assembly's primary attribute is POWER.
    /// </summary>
    private UpgradeAssembly CreateUpgradeAssembly(UpgradeCategory upgradeCategory)
    {
        var assembly = new UpgradeAssembly();
        assembly.Unit_1 = CreateUpgradeAttributes(upgradeCategory);
        assembly.Unit_2 = CreateUpgradeAttributes(upgradeCategory);
        assembly.Unit_3 = CreateUpgradeAttributes(upgradeCategory);
        assembly.Unit_4 = CreateUpgradeAttributes(upgradeCategory);
        if (!upgradeCategory.Equals(UpgradeCategory.NITRO) &&
            !upgradeCategory.Equals(UpgradeCategory.FORCED_INDUCTION))
            assembly.Unit_5 = CreateUpgradeAttributes(upgradeCategory);
        assembly.Primary = UpgradeAttribute.POWER;
        assembly.Share = CreateUpgradeAttributes(upgradeCategory);
        return assembly;
    }

    /// <summary>
    /// Sets one stat per category, or two for engine and forced induction. NITRO also switches the
    /// default schema to 0x2000. A category not listed keeps only the default schema and the sale
    /// price.
    /// </summary>
    private UpgradeAttributes CreateUpgradeAttributes(UpgradeCategory upgradeCategory)
    {
        var attr = new UpgradeAttributes();

        attr.DefaultSchema = 0x1000;
        switch (upgradeCategory)
        {
            case UpgradeCategory.ENGINE:
                attr.Power = 10;
                attr.Torque = 1;
                break;
            case UpgradeCategory.FORCED_INDUCTION:
                attr.Power = 10;
                attr.Torque = 1;
                break;
            case UpgradeCategory.DRIVETRAIN:
                attr.ShiftTime = 1;
                break;
            case UpgradeCategory.INTAKE:
                attr.Power = 10;
                break;
            case UpgradeCategory.TIRES:
                attr.Grip = 1;
                break;
            case UpgradeCategory.WEIGHT:
                attr.Weight = 1;
                break;
            case UpgradeCategory.NITRO:
                attr.NitroTorque = 50;
                attr.NitroDuration = 60;
                attr.DefaultSchema = 0x2000;
                break;
        }
        attr.BlueprintSalePrice = new Dictionary<UpgradeBlueprintType, Price>
        {
            {UpgradeBlueprintType.WHITE, new Price{ PremiumAmount = 1}}
        };

        return attr;
    }

    /// <summary>
    /// The prize list has ten entries, each worth 300 funds; the last five also carry a card. Each
    /// event takes one NextId.
    /// </summary>
    public Event CreateThriftEvent(EventType type)
    {
        var e = new Event
        {
            Id = NextId,
            Type = type,
            State = EventState.ASSIGNED,

            RaceCount = 2,
            ParticipationCost = new Price {Amount = 10500},
            RacePrizes = new List<Prize>
            {
                new Prize {Funds = 300},
                new Prize {Funds = 300},
                new Prize {Funds = 300},
                new Prize {Funds = 300},
                new Prize {Funds = 300},
                new Prize {Funds = 300, Cards = new List<PrizeCardType> {PrizeCardType.BLUE_CARD}},
                new Prize {Funds = 300, Cards = new List<PrizeCardType> {PrizeCardType.BLUE_CARD}},
                new Prize {Funds = 300, Cards = new List<PrizeCardType> {PrizeCardType.BLUE_CARD}},
                new Prize {Funds = 300, Cards = new List<PrizeCardType> {PrizeCardType.YELLOW_CARD}},
                new Prize {Funds = 300, Cards = new List<PrizeCardType> {PrizeCardType.BLACK_CARD}}
            },
        };

        if (GameEventSurface != null)
        {
            e.Surface = GameEventSurface.Value;
        }

        // Twenty tracks, all AmsterdamNight.
        var racesCount = 20;
        e.RaceTracks = new List<RaceTrack>(racesCount);
        for (var i = 0; i < racesCount; i++)
        {
            e.RaceTracks.Add(RaceTrack.AmsterdamNight);
        }

        // Only car introduction, team tournament and the two leaderboard types get extra fields.
        // The car introduction has ten stages, each entry numbered 1. The resync times are two
        // hours after the local time now.
        if (type == EventType.CAR_INTRODUCTION)
        {
            e.ResyncEventTimestamp = DateUtils.ToUnixTimestamp(DateTime.Now.AddHours(2));
            e.EventStagesNumbers = Enumerable.Repeat(1, 10).ToList();
            e.CarIntroInfo = new CarIntroEventInfo
            {
                Rank = 1,
                CurrentEventStage = 0,
                ParticipiantsCount = 0,
                PlayersFinishedStageCount = 0
            };
        }
        else if (type == EventType.TEAM_TOURNAMENT)
        {
            e.TeamEventInfo = new TeamEventInfo
            {
                NextDayStartTime = DateUtils.ToUnixTimestamp(DateTime.Now.AddDays(1))
            };
        } 
        else if (type == EventType.SHORT_TERM_LEADERBOARD || type == EventType.LEAGUE_LEADERBOARD)
        {
            e.ResyncEventTimestamp = DateUtils.ToUnixTimestamp(DateTime.Now.AddHours(2));
            e.LocalizedName = new Variant { Value_string =",testsWELocalizedName" };
            e.LeaderboardEventGroup = new LeaderboardEventGroup
            {
                League = LeaderboardEventLeague.BRONZE,
                CountryGroup = CountryGroup.A,
                GroupNumber = 1
            };
            e.PlacePrizes = CreatePlacePrizes();
        }

        return e;
    }

    /// <summary>
    /// Places 1 to 3 get 1000, 500 and 100 funds, with a black, yellow or blue card and the
    /// matching blueprint wild card.
    /// </summary>
    public List<PlacePrize> CreatePlacePrizes()
    {
        return new List<PlacePrize>()
        {
            new PlacePrize
            {
                Place = 1,
                Color = CarXColor.Green,
                Prize = new Prize
                {
                    Funds = 1000,
                    Cards = new List<PrizeCardType>
                    {
                        PrizeCardType.BLACK_CARD
                    },
                    WildCards = new List<WildCard>
                    {
                       new WildCard { Type = WildCardType.BLUEPRINT_BLACK }
                    }
                }
            },
            new PlacePrize
            {
                Place = 2,
                Color = CarXColor.Green,
                Prize = new Prize
                {
                    Funds = 500,
                    Cards = new List<PrizeCardType>
                    {
                        PrizeCardType.YELLOW_CARD
                    },
                    WildCards = new List<WildCard>
                    {
                        new WildCard { Type = WildCardType.BLUEPRINT_YELLOW }
                    }
                }
            },
            new PlacePrize
            {
                Place = 3,
                Color = CarXColor.Green,
                Prize = new Prize
                {
                    Funds = 100,
                    Cards = new List<PrizeCardType>
                    {
                        PrizeCardType.BLUE_CARD
                    },
                    WildCards = new List<WildCard>
                    {
                        new WildCard { Type = WildCardType.BLUEPRINT_BLUE }
                    }
                }
            }
        };
    }

    /// <summary>
    /// Has the same base fields and prizes as CreateThriftEvent, but no surface, tracks or
    /// type-specific data.
    /// </summary>
    public Event CreateSimpleEvent(EventType type, bool isReaction = false)
    {
        var e = new Event
        {
            Id = NextId,
            Type = type,
            State = EventState.ASSIGNED,

            RaceCount = 2,
            ParticipationCost = new Price {Amount = 10500},
            RacePrizes = new List<Prize>
            {
                new Prize {Funds = 300},
                new Prize {Funds = 300},
                new Prize {Funds = 300},
                new Prize {Funds = 300},
                new Prize {Funds = 300},
                new Prize {Funds = 300, Cards = new List<PrizeCardType> {PrizeCardType.BLUE_CARD}},
                new Prize {Funds = 300, Cards = new List<PrizeCardType> {PrizeCardType.BLUE_CARD}},
                new Prize {Funds = 300, Cards = new List<PrizeCardType> {PrizeCardType.BLUE_CARD}},
                new Prize {Funds = 300, Cards = new List<PrizeCardType> {PrizeCardType.YELLOW_CARD}},
                new Prize {Funds = 300, Cards = new List<PrizeCardType> {PrizeCardType.BLACK_CARD}}
            },
        };

        return e;
    }


    /// <summary>
    /// Looks up the rim id by asset name. FirstOrDefault gives a pair with key 0 when there is no
    /// match, so key 0 is treated as "not found" and the name is added under the next free id.
    /// Example: keys {0, 3} and a new name give id 4; an empty map gives id 0.
    /// </summary>
    private CustomizationAsset CreateRimAsset(string assetName)
    {
        var pair = customizationManager.RimsById.FirstOrDefault(x => x.Value == assetName);
        if (pair.Key == 0)
        {
            var index = 0;
            if (customizationManager.RimsById.Count > 0)
            {
                index = customizationManager.RimsById.Max(x => x.Key) + 1;
            }
            pair = new KeyValuePair<int, string>(index, assetName);
            customizationManager.RimsById.Add(pair.Key, pair.Value);
        }

        return new CustomizationAsset {Id = pair.Key, Price = GetDefaultPrice(), PaintPrice = GetDefaultPrice()};
    }

    /// <summary>
    /// Every customization price in this class comes from here; a subclass can override it to price
    /// all of them at once.
    /// </summary>
    protected virtual Price GetDefaultPrice()
    {
        return new Price();
    }

    private CustomizationColor CreateCustomizationColor(Color color,
        PaintFinishType? finishType = null)
    {
        // The finish type is set only when one is given, so stock tints keep the default finish.
        var color1 = new CustomizationColor {Price = GetDefaultPrice(), Color = color.ColorToInt()};
        if (finishType != null)
            color1.FinishType = finishType.Value;
        return color1;
    }

    /// <summary>
    /// Rims come from the whitelist, and adding one can register a new id in customizationManager.
    /// There are five tints and five paints in matching colours. Every car part and finish gets a
    /// default paint price, and every decal in the library is offered. Each part and the stock
    /// paint allow only the given variant.
    /// </summary>
    public Customizations CreateCustomizations(CustomizationVariant defaultVariant = CustomizationVariant.S)
    {
        var customizations = new Customizations();

        customizations.Rims = new List<CustomizationAsset>();
        foreach (var rim in AssetsConfig.RIMS_WHITELIST)
        {
            customizations.Rims.Add(CreateRimAsset(rim));
        }
        customizations.StockTints = new List<CustomizationColor>();
        customizations.StockTints.Add(CreateCustomizationColor(new Color(0.99f, 0.45f, 0.1f)));
        customizations.StockTints.Add(CreateCustomizationColor(new Color(1, 0, 0)));
        customizations.StockTints.Add(CreateCustomizationColor(new Color(0.6f, 0.6f, 0.6f)));
        customizations.StockTints.Add(CreateCustomizationColor(new Color(0.067f, 0.067f, 0.067f)));
        customizations.StockTints.Add(CreateCustomizationColor(new Color(0.34f, 0.55f, 0.74f)));

        customizations.StockPaints = new List<CustomizationColor>();
        customizations.StockPaints.Add(CreateCustomizationColor(new Color(0.99f, 0.45f, 0.1f), PaintFinishType.PEARL));
        customizations.StockPaints.Add(CreateCustomizationColor(new Color(1, 0, 0), PaintFinishType.PEARL));
        customizations.StockPaints.Add(CreateCustomizationColor(new Color(0.6f, 0.6f, 0.6f), PaintFinishType.METALLIC));
        customizations.StockPaints.Add(CreateCustomizationColor(new Color(0.067f, 0.067f, 0.067f),
            PaintFinishType.PEARL));
        customizations.StockPaints.Add(CreateCustomizationColor(new Color(0.34f, 0.55f, 0.74f),
            PaintFinishType.METALLIC));

        customizations.CustomPaints = new Dictionary<CarPart, Dictionary<PaintFinishType, Price>>();
        foreach (CarPart carPart in Enum.GetValues(typeof(CarPart)))
        {
            customizations.CustomPaints[carPart] = new Dictionary<PaintFinishType, Price>();
            foreach (PaintFinishType finishType in Enum.GetValues(typeof(PaintFinishType)))
            {
                customizations.CustomPaints[carPart][finishType] = GetDefaultPrice();
            }
        }

        customizations.Decals = new List<CustomizationAsset>();
        foreach (var pair in decalLibrary.DecalsById)
        {
            var id = new CustomizationAsset();
            id.Price = GetDefaultPrice();
            id.PaintPrice = GetDefaultPrice();
            id.Id = pair.Key;
            customizations.Decals.Add(id);
        }

        customizations.CustomParts = new Dictionary<CarPart, List<CustomizationVariant>>();
        foreach (CarPart carPart in Enum.GetValues(typeof(CarPart)))
        {
            customizations.CustomParts[carPart] = new List<CustomizationVariant>();
            customizations.CustomParts[carPart].Add(defaultVariant);
        }

        customizations.StockPaintVariants = new List<CustomizationVariant>();
        customizations.StockPaintVariants.Add(defaultVariant);

        customizations.UnderglowAsset = new UnderglowAsset {Price = new Price()};

        return customizations;
    }

    /// <summary>
    /// Four clans with ids 0 to 3; their points rise (0, 100, 300, 666) while their coefficients
    /// fall (100, 50, 25, 0).
    /// </summary>
    public ClanRaceStats CreateClanRaceStats()
    {

        var stats = new ClanRaceStats();
        stats.ClanStats = new List<ClanStats>(new ClanStats[]
        {
            new ClanStats(), new ClanStats(), new ClanStats(), new ClanStats()
        });
        stats.ClanStats[0].ClanId = 0;
        stats.ClanStats[1].ClanId = 1;
        stats.ClanStats[2].ClanId = 2;
        stats.ClanStats[3].ClanId = 3;
        stats.ClanStats[0].ClanPoints = 0;
        stats.ClanStats[1].ClanPoints = 100;
        stats.ClanStats[2].ClanPoints = 300;
        stats.ClanStats[3].ClanPoints = 666;

        stats.ClanStats[0].Coefficient = 100;
        stats.ClanStats[1].Coefficient = 50;
        stats.ClanStats[2].Coefficient = 25;
        stats.ClanStats[3].Coefficient = 0;

        stats.TimeLeftMinutes = 5000;

        return stats;
    }

    public ClanMemberStats CreateClanMemberStats()
    {
        var stats = new ClanMemberStats();
        stats.ClanPoints = 500;
        stats.FundsAward = 19999;
        return stats;
    }

    /// <summary>
    /// With no car given, uses the stock car of the profile's current car, so settings.Profile must
    /// be set. Ids 1 to 3 are fixed and not taken from NextId.
    /// </summary>
    public List<InventoryItem> CreateSellMarketItems(Car car = null)
    {
        if (car == null)
        {
            car = settings.Profile.PlayerCars.CurrentCar.StockCar;
        }
        return new List<InventoryItem>()
        {
            new InventoryItem
            {
                Amount = 2,
                Id = 1,
                Unmarketable = false,
                UpgradeBlueprint = new UpgradeBlueprint
                {
                    CarId = car.Id,
                    Category = UpgradeCategory.DRIVETRAIN,
                    PlusPoints = 0,
                    Unit = UpgradeUnit.UNIT_1,
                    Schema = 0x1000
                }
            },
            new InventoryItem
            {
                Amount = 2,
                Id = 2,
                Unmarketable = false,
                UpgradeBlueprint = new UpgradeBlueprint
                {
                    CarId = car.Id,
                    Category = UpgradeCategory.NITRO,
                    PlusPoints = 0,
                    Unit = UpgradeUnit.UNIT_1,
                    Schema = 0x1000
                }
            },
            new InventoryItem
            {
                Id = 3,
                Unmarketable = false,
                SuspensionTuningUpgrade = new SuspensionTuningUpgrade
                {
                    CarId = car.Id,
                    Level = SuspensionTuningLevel.BASIC,
                    Type = SuspensionTuningType.ANTI_ROLL_BARS
                }
            }
        };
    }

    /// <summary>
    /// Creates the install price map on first use; a later call for the same blueprint type
    /// overwrites the price.
    /// </summary>
    public static void SetPrice(UpgradeAttributes a, Price price, UpgradeBlueprintType type = UpgradeBlueprintType.WHITE)
    {
        if (a.InstallPrice == null)
        {
            a.InstallPrice = new Dictionary<UpgradeBlueprintType, Price> ();
        }
        a.InstallPrice[type] = price;
    }

    /// <summary>
    /// Replaces the blueprint market prices that InitConfig set. Every class and tier pair and
    /// every blueprint type gets MIN 10, MAX 20 and NPC 15 premium.
    /// </summary>
    public void FillBlueprintMarketPrice()
    {
        var bpPriceMap =
            new Dictionary<CarClassTier, Dictionary<UpgradeBlueprintType, Dictionary<MarketPriceType, Price>>>();
        foreach (CarClass carClass in Enum.GetValues(typeof (CarClass)))
        {
            foreach (Tier tier in Enum.GetValues(typeof (Tier)))
            {
                var type2Price = new Dictionary<UpgradeBlueprintType, Dictionary<MarketPriceType, Price>>();
                foreach (UpgradeBlueprintType upgrade in Enum.GetValues(typeof (UpgradeBlueprintType)))
                {
                    var priceRange = new Dictionary<MarketPriceType, Price>();
                    var price = new Price();
                    price.PremiumAmount = 10;
                    priceRange.Add(MarketPriceType.MIN, price);
                    price = new Price();
                    price.PremiumAmount = 20;
                    priceRange.Add(MarketPriceType.MAX, price);
                    price = new Price();
                    price.PremiumAmount = 15;
                    priceRange.Add(MarketPriceType.NPC, price);
                    type2Price.Add(upgrade, priceRange);
                }
                bpPriceMap.Add(new CarClassTier {CarClass = carClass, Tier = tier}, type2Price);
            }
        }
        settings.Config.MarketConfig.BlueprintMarketPrice = bpPriceMap;
    }

    /// <summary>
    /// Uses the `settings` parameter, not the field, for the cars and config, while
    /// CreateSellMarketItems reads the field's profile. The first player car of the parameter's
    /// profile is used; if the profile has no player cars, FirstOrDefault returns null and
    /// `.StockCar` throws.
    /// </summary>
    public Cars AddBluePrintsPrices(Settings settings)
    {
        var cars = settings.Cars;
        var car = settings.Profile.PlayerCars.FirstOrDefault().StockCar;
        var items = CreateSellMarketItems();
        foreach (var item in items)
        {
            var bp = item.UpgradeBlueprint;
            // The suspension item has no blueprint and is skipped, leaving the two blueprint
            // items.
            if (bp == null)
            {
                continue;
            }
            var price = new Price {Amount = 20};
            var upgrades = CreateUpgrades();
            SetPrice(upgrades.Drivetrain.Unit_1, price, UpgradeBlueprintType.WHITE);
            var priceRange = new Dictionary<MarketPriceType, Price>();
            var p = new Price();
            p.PremiumAmount = 10;
            priceRange.Add(MarketPriceType.MIN, p);
            p = new Price();
            p.PremiumAmount = 20;
            priceRange.Add(MarketPriceType.MAX, p);
            p = new Price();
            p.PremiumAmount = 15;
            priceRange.Add(MarketPriceType.NPC, p);
            var type2Price = new Dictionary<UpgradeBlueprintType, Dictionary<MarketPriceType, Price>>();
            // The blueprint's plus points are cast to a blueprint type; for the plus-0 sell items
            // that is value 0.
            type2Price.Add((UpgradeBlueprintType) bp.PlusPoints, priceRange);
            // The market price map gets an entry only if this class and tier has none yet, so an
            // existing range is kept.
            if (!settings.Config.MarketConfig.BlueprintMarketPrice.ContainsKey(new CarClassTier
            {
                CarClass = car.Class,
                Tier = car.Tier
            }))
                settings.Config.MarketConfig.BlueprintMarketPrice.Add(new CarClassTier
                {
                    CarClass = car.Class,
                    Tier = car.Tier
                }, type2Price);
            price = new Price {Amount = 10};
            var d = new Dictionary<UpgradeBlueprintType, Price>();
            d.Add((UpgradeBlueprintType) bp.PlusPoints, price);
            upgrades.Drivetrain.Unit_1.BlueprintSalePrice = d;
            price = new Price {Amount = 25};
            SetPrice(upgrades.Nitro.Unit_1, price);
            price = new Price {Amount = 15};
            d = new Dictionary<UpgradeBlueprintType, Price>();
            d.Add((UpgradeBlueprintType) bp.PlusPoints, price);
            upgrades.Nitro.Unit_1.BlueprintSalePrice = d;
            // Each pass builds a fresh upgrades object and assigns it, so the car ends up with the
            // upgrades from the last blueprint item.
            car.Upgrades = upgrades;
            cars.AddCar(car);
        }
        return cars;
    }

    /// <summary>
    /// Eight consumable entries with values 1 to 8 get amounts 1 to 8, because i % 8 equals i when
    /// i is below 8. Blueprint items are numbered from 0 rather than by NextId.
    /// </summary>
    public virtual RaceAwards CreateRaceAwards(PlayerCar playerCar)
    {
        var awards = new RaceAwards
        {
            ClanPoints = 1,
            OriginalFunds = 100,
            TotalFunds = 100,
            Consumables = new Dictionary<Consumable, int>()
        };

        var consumables = 8;
        for(var i = 0; i < consumables; i++)
        {
            awards.Consumables.Add((Consumable)(i + 1), (i % 8) + 1);
        }

        awards.CollectedInventoryItems = new List<InventoryItem>();
        // Random.Range with int bounds excludes the upper bound, so from 1 to 4 awards are
        // created.
        NumberOfCreatedAwards = Random.Range(1, 5);
        for (var index = 0; index < NumberOfCreatedAwards; index++)
        {
            var blueprint = CreateBlueprint(playerCar, index);
            var item = new InventoryItem { Id = index, UpgradeBlueprint = blueprint };
            awards.CollectedInventoryItems.Add(item);
        }

        return awards;
    }

    /// <summary>
    /// Has the same eight consumables as CreateRaceAwards, plus a random number of blueprints from
    /// CreateBlueprint with inputs 0, 1, 2 and so on.
    /// </summary>
    public virtual Prize CreatePrize(PlayerCar car)
    {
        var prize = new Prize
        {
            Blueprints = new List<UpgradeBlueprint>(),
            Consumables = new List<PrizeConsumable>(),
        };

        var consumables = 8;
        for (var i = 0; i < consumables; i++)
        {
            prize.Consumables.Add(new PrizeConsumable { Consumable = (Consumable)(i + 1), Amount = (i % 8) + 1 });
        }

        for (var index = 0; index < Random.Range(1, 10); index++)
        {
            prize.Blueprints.Add(CreateBlueprint(car, index));
        }

        return prize;
    }

    /// <summary>
    /// Static, so all OfflineModeManager instances share one count.
    /// </summary>
    private static int numberOfCreatedAwards;

    public int NumberOfCreatedAwards
    {
        get { return numberOfCreatedAwards; }
        // Values are clamped to 0 to 20: 25 is stored as 20 and -3 as 0.
        set { numberOfCreatedAwards = Mathf.Clamp(value, 0, 20); }
    }

    /// <summary>
    /// Two blueprint listings with fixed ids 1 and 2 and a suspension listing whose id comes from
    /// NextId.
    /// </summary>
    public List<MarketItem> CreateMarketItems(PlayerCar playerCar)
    {
        var marketItems = new List<MarketItem>();
        marketItems.Add(CreateMarketItem(playerCar.StockCar.Id, 1, 2, UpgradeCategory.INTAKE, UpgradeUnit.UNIT_1, 0, 0x1000, 100, 1, 123456L, "A very nice user #1"));
        marketItems.Add(CreateMarketItem(playerCar.StockCar.Id, 2, 3, UpgradeCategory.NITRO, UpgradeUnit.UNIT_1, 0, 0x1000, 200, 2, 123457L, "A very nice user #2"));

        marketItems.Add(new MarketItem
        {
            BidTimeInHours = 2,
            InventoryItem = new InventoryItem
            {
                Id = NextId,
                Amount = 1,
                SuspensionTuningUpgrade = new SuspensionTuningUpgrade
                {
                    Type = SuspensionTuningType.ANTI_ROLL_BARS,
                    Level = SuspensionTuningLevel.FULL,
                    CarId = playerCar.StockCar.Id
                }
            },
            Price = new Price(),
            UserId = 1,
            Username = "sample trader"
        });

        return marketItems;
    }

    /// <summary>
    /// The brand is written only when given, so a blueprint without one keeps its brand unset.
    /// </summary>
    public MarketItem CreateMarketItem(int carId, int itemId, int itemAmount, UpgradeCategory category,
        UpgradeUnit unit, int plusPoints, short schema, int priceFunds, int pricePremium, long userId,
        string userName, UpgradeBrand? brand = null)
    {
        var item = new MarketItem();
        item.BidTimeInHours = 2;
        var inv = new InventoryItem();
        inv.Amount = itemAmount;
        inv.Id = itemId;
        inv.Unmarketable = false;
        item.InventoryItem = inv;
        var bp = new UpgradeBlueprint();
        bp.CarId = carId;
        bp.Category = category;
        bp.PlusPoints = plusPoints;
        bp.Unit = unit;
        bp.Schema = schema;
        if (brand != null)
            bp.Brand = brand.Value;
        inv.UpgradeBlueprint = bp;
        var price = new Price();
        price.Amount = priceFunds;
        price.PremiumAmount = pricePremium;
        item.Price = price;
        item.UserId = userId;
        item.Username = userName;
        return item;
    }

    /// <summary>
    /// The first listing carries both an improver and a blueprint in one inventory item; the other
    /// two carry one payload each. Ids 1 to 3 are fixed.
    /// </summary>
    public List<MarketItem> CreateSaleItems(PlayerCar playerCar)
    {
        var saleItems = new List<MarketItem>();
        var item = new MarketItem
        {
            BidTimeInHours = 2,
            InventoryItem = new InventoryItem
            {
                Amount = 2,
                Id = 1,
                Unmarketable = false,
                UpgradeBlueprintImprover = new UpgradeBlueprintImprover
                {
                    CarId = playerCar.StockCar.Id,
                    Type = UpgradeBlueprintImproverType.UPGRADE_1
                },
                UpgradeBlueprint = new UpgradeBlueprint
                {
                    CarId = playerCar.StockCar.Id,
                    Category = UpgradeCategory.ENGINE,
                    PlusPoints = 3,
                    Unit = UpgradeUnit.UNIT_1,
                    Schema = 0x1000
                }
            },
            Price = new Price {Amount = 100, PremiumAmount = 1},
            UserId = 123456L,
            Username = "A very nice user"
        };
        saleItems.Add(item);
        item = new MarketItem
        {
            BidTimeInHours = 3,
            InventoryItem = new InventoryItem
            {
                Amount = 3,
                Id = 2,
                Unmarketable = false,
                UpgradeBlueprint = new UpgradeBlueprint
                {
                    CarId = playerCar.StockCar.Id,
                    Category = UpgradeCategory.WEIGHT,
                    PlusPoints = 0,
                    Unit = UpgradeUnit.UNIT_1,
                    Schema = 0x1000
                }
            },
            Price = new Price {Amount = 200, PremiumAmount = 2},
            UserId = 123456L,
            Username = "A very nice user"
        };
        saleItems.Add(item);
        item = new MarketItem
        {
            BidTimeInHours = 3,
            InventoryItem = new InventoryItem
            {
                Amount = 3,
                Id = 3,
                Unmarketable = false,
                SuspensionTuningUpgrade = new SuspensionTuningUpgrade
                {
                    CarId = playerCar.StockCar.Id,
                    Type = SuspensionTuningType.ANTI_ROLL_BARS,
                    Level = SuspensionTuningLevel.BASIC
                }
            },
            Price = new Price
            {
                Amount = 200,
                PremiumAmount = 2
            },
            UserId = 123456L,
            Username = "sampletrader"
        };
        saleItems.Add(item);
        return saleItems;
    }

    /// <summary>
    /// Same three-item shape as CreateSaleItems, with engine, drivetrain and suspension items and
    /// fixed ids 1 to 3.
    /// </summary>
    public List<MarketItem> CreateStorageItems(PlayerCar playerCar)
    {
        var storageItems = new List<MarketItem>();
        var item = new MarketItem();
        item.BidTimeInHours = 2;
        var inv = new InventoryItem();
        inv.Amount = 2;
        inv.Id = 1;
        inv.Unmarketable = false;
        item.InventoryItem = inv;
        var bp = new UpgradeBlueprint();
        bp.CarId = playerCar.StockCar.Id;
        bp.Category = UpgradeCategory.ENGINE;
        bp.PlusPoints = 0;
        bp.Unit = UpgradeUnit.UNIT_1;
        bp.Schema = 0x1000;
        inv.UpgradeBlueprint = bp;
        var price = new Price();
        price.Amount = 100;
        price.PremiumAmount = 1;
        item.Price = price;
        item.UserId = 123456L;
        item.Username = "A very nice user";
        storageItems.Add(item);
        item = new MarketItem();
        item.BidTimeInHours = 3;
        inv = new InventoryItem();
        inv.Amount = 3;
        inv.Id = 2;
        inv.Unmarketable = false;
        item.InventoryItem = inv;
        bp = new UpgradeBlueprint();
        bp.CarId = playerCar.StockCar.Id;
        bp.Category = UpgradeCategory.DRIVETRAIN;
        bp.PlusPoints = 0;
        bp.Unit = UpgradeUnit.UNIT_1;
        bp.Schema = 0x1000;
        inv.UpgradeBlueprint = bp;
        price = new Price();
        price.Amount = 200;
        price.PremiumAmount = 2;
        item.Price = price;
        item.UserId = 123456L;
        item.Username = "A very nice user";
        storageItems.Add(item);
        item = new MarketItem
        {
            BidTimeInHours = 3,
            InventoryItem = new InventoryItem
            {
                Amount = 3,
                Id = 3,
                Unmarketable = false,
                SuspensionTuningUpgrade = new SuspensionTuningUpgrade
                {
                    CarId = playerCar.StockCar.Id,
                    Type = SuspensionTuningType.ANTI_ROLL_BARS,
                    Level = SuspensionTuningLevel.BASIC
                }
            },
            Price = new Price {Amount = 200, PremiumAmount = 2},
            UserId = 123456L,
            Username = "sampletrader"
        };
        storageItems.Add(item);
        return storageItems;
    }
}
