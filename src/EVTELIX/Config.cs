/*
 * Wraps the synced Thrift config model and adds the client rules worked out from it. Most
 * properties pass straight through to the model, and a few create empty collections on first read
 * so that callers never get null. Update swaps in a whole new model but keeps the supported event
 * types when the incoming one lacks them. The derived helpers cover achievement unlock levels,
 * atelier stock state, team size limits, per class-tier configs, surface details and the first-car
 * choice. The class-tier configs, surface config and selectable-car list live outside the model,
 * so they survive every Update.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using EVTELIX.Network.Thrift.Model;
using Thrift.Collections;
using UnityEngine;
using Car = EVTELIX.Cars.Car;
using CustomBuildOrStock = EVTELIX.Cars.CustomBuildOrStock;

namespace EVTELIX
{
    // Server game config: the synced model data plus what the client works out of it.
    public class Config
    {
        // Name colour of tuning-atelier cars, the atelier orange of the shop tiles.
        private static readonly Color AtelierNameColor = new Color(0xF6 / 255f, 0x5C / 255f, 0x01 / 255f);

        /// <summary>
        /// Keyed by the class and tier values, not by the CarClassTier object. Entries are only
        /// ever added, by GetCarClassTierConfig.
        /// </summary>
        private readonly Dictionary<KeyValuePair<CarClass, Tier>, CarClassTierConfig> carClassTierConfigs = new Dictionary<KeyValuePair<CarClass, Tier>, CarClassTierConfig>();
        /// <summary>
        /// Every pass-through property reads and writes this object. Update replaces it as a whole,
        /// so sub-objects fetched before an Update belong to the old model.
        /// </summary>
        private Network.Thrift.Model.Config data;
        private SurfaceConfig surfaceConfig;
        /// <summary>
        /// When non-null, this list decides which cars NewPlayerSelectableCars returns; when null,
        /// the list is derived from the car data.
        /// </summary>
        private List<int> playerSelectableCars;
        private bool skipCarClassTierCheckInCareer;

        public Config()
        {
            data = new Network.Thrift.Model.Config();
        }

        /// <summary>
        /// Chains to the default constructor so that Update always has a model whose isset flags it
        /// can compare against.
        /// </summary>
        public Config(Network.Thrift.Model.Config config) : this()
        {
            Update(config);
        }

        public int Version { get { return data.Version; } set { data.Version = value; } }
        public List<AchievementLevel> AchievementLevels { get { return data.AchievementLevels; } set { data.AchievementLevels = value; } }
        public List<byte[]> AvatarNonValidMD5Hashes { get { return data.AvatarNonValidMD5Hashes; } set { data.AvatarNonValidMD5Hashes = value; } }
        public Dictionary<CarBooster, int> CarBoosterLimits { get { return data.CarBoosterLimits; } set { data.CarBoosterLimits = value; } }
        public Dictionary<Consumable, int> ConsumableLimits { get { return data.ConsumableLimits; } set { data.ConsumableLimits = value; } }
        public List<ClanRank> ClanRanks { get { return data.ClanRanks; } set { data.ClanRanks = value; } }
        public CrewRacerConfig CrewRacerConfig { get { return data.CrewRacerConfig; } set { data.CrewRacerConfig = value; } }
        public int FreeManagerRacesLimit { get { return data.FreeManagerRacesLimit; } set { data.FreeManagerRacesLimit = value; } }
        public int FreePromoterRacesLimit { get { return data.FreePromoterRacesLimit; } set { data.FreePromoterRacesLimit = value; } }
        public int InventorySlots { get { return data.InventorySlots; } set { data.InventorySlots = value; } }
        public int MarketSlots { get { return data.MarketSlots; } set { data.MarketSlots = value; } }
        /// <summary>
        /// Reaches through PromotionConfig, so the getter and the setter both need that sub-config
        /// to be present in the model.
        /// </summary>
        public int JoinTeamPopupPerRaceCount { get { return data.PromotionConfig.JoinTeamPopupPerRaceCount; } set { data.PromotionConfig.JoinTeamPopupPerRaceCount = value; } }
        public MarketConfig MarketConfig { get { return data.MarketConfig; } set { data.MarketConfig = value; } }
        public List<int> NewDecals { get { return data.NewDecals; } set { data.NewDecals = value; } }
        public List<int> NewRims { get { return data.NewRims; } set { data.NewRims = value; } }
        public NotificationConfig Notification { get { return data.Notification; } set { data.Notification = value; } }
        public Dictionary<NotificationType, int> NotificationDelaysInSeconds { get { return data.NotificationDelaysInSeconds; } set { data.NotificationDelaysInSeconds = value; } }
        public PromotionConfig PromotionConfig { get { return data.PromotionConfig; } set { data.PromotionConfig = value; } }
        public int RefreshLeaderboardPeriodInSeconds { get { return data.RefreshLeaderboardPeriodInSeconds; } set { data.RefreshLeaderboardPeriodInSeconds = value; } }
        public RumbleConfig RumbleConfig { get { return data.RumbleConfig; } set { data.RumbleConfig = value; } }
        public SeasonConfig SeasonConfig { get { return data.SeasonConfig; } set { data.SeasonConfig = value; } }
        public SuspensionTuningConfig SuspensionTuningConfig { get { return data.SuspensionTuningConfig; } set { data.SuspensionTuningConfig = value; } }
        public TeamConfig TeamConfig { get { return data.TeamConfig; } set { data.TeamConfig = value; } }
        public int TeamTournamentWinsCountThreshold { get { return data.TeamTournamentWinsCountThreshold; } set { data.TeamTournamentWinsCountThreshold = value; } }
        public VideoOfferConfig VideoOfferConfig { get { return data.VideoOfferConfig; } set { data.VideoOfferConfig = value; } }

        // An unsynced config has no notifications, no new cars and supports no event types, rather than null.
        public List<int> NewCars
        {
            // The empty list is stored in the model, so items added to the returned list stay in
            // the config.
            get { return data.NewCars ?? (data.NewCars = new List<int>()); }
            set { data.NewCars = value; }
        }

        public List<ServerNotification> ServerNotification
        {
            get { return data.ServerNotification ?? (data.ServerNotification = new List<ServerNotification>()); }
            set { data.ServerNotification = value; }
        }

        /// <summary>
        /// There is no setter here; only UpdateSupportedEventTypes or Update replaces the set.
        /// </summary>
        public THashSet<EventType> SupportedEventTypes
        {
            get { return data.SupportedEventTypes ?? (data.SupportedEventTypes = new THashSet<EventType>()); }
        }

        /// <summary>
        /// Returns the live model rather than a copy, so changes made through it show up in this
        /// class's properties.
        /// </summary>
        public Network.Thrift.Model.Config GetThriftData()
        {
            return data;
        }

        // A sent config is complete for its version and replaces the old one; the supported event
        // types come in their own sync field, so they are kept when the config does not carry them.
        public void Update(Network.Thrift.Model.Config config)
        {
            if (config == null)
            {
                return;
            }
            // Example: the current model holds event types {A, B} and a newly synced config leaves
            // that field unset. The new config is given {A, B} before it replaces the model.
            if (!config.__isset.supportedEventTypes && data.__isset.supportedEventTypes)
            {
                // This writes into the caller's config object, which then becomes the model
                // itself.
                config.SupportedEventTypes = data.SupportedEventTypes;
            }
            data = config;
        }

        public void UpdateSupportedEventTypes(THashSet<EventType> eventTypes)
        {
            data.SupportedEventTypes = eventTypes;
        }

        // Car id -> achievement level that unlocks its purchase, from the levels of the given version.
        public Dictionary<int, int> CarsUnlocksByAchievementLevels(int achievementLevelVersion)
        {
            return UnlocksByAchievementLevels(achievementLevelVersion, level => level.UnlockCars);
        }

        // Customization asset id -> achievement level that unlocks its purchase.
        public Dictionary<int, int> CustomizationAssetsUnlocksByAchievementLevels(int achievementLevelVersion)
        {
            return UnlocksByAchievementLevels(achievementLevelVersion, level => level.UnlockDecals);
        }

        // An id unlocked by several levels needs the lowest of them.
        private Dictionary<int, int> UnlocksByAchievementLevels(int version, Func<AchievementLevel, THashSet<int>> unlocks)
        {
            // Example: levels 3 and 5 of version 2 both unlock id 7, and level 1 of version 1 also
            // does. The result is {7: 3}, because the other version is skipped and the lower level
            // wins.
            var levels = new Dictionary<int, int>();
            // With no levels synced, every id is simply absent from the result rather than an
            // error being raised.
            if (AchievementLevels == null)
            {
                return levels;
            }
            foreach (var level in AchievementLevels)
            {
                var ids = unlocks(level);
                // Levels of other versions and levels with no unlock set add nothing.
                if (level.Version != version || ids == null)
                {
                    continue;
                }
                foreach (var id in ids)
                {
                    int known;
                    // The first level seen for an id always writes its value, and later levels
                    // only overwrite it when they are lower. The result therefore does not depend
                    // on the order of AchievementLevels.
                    if (!levels.TryGetValue(id, out known) || level.Level < known)
                    {
                        levels[id] = level.Level;
                    }
                }
            }
            return levels;
        }

        public bool IsNew(Car car)
        {
            // Reading NewCars creates an empty list on an unsynced model, so an unsynced model
            // gives false here rather than an exception.
            return NewCars != null && NewCars.Contains(car.Id);
        }

        public bool IsTuningAtelierCar(Car car)
        {
            // A car with no atelier value and a car whose atelier is NONE both count as ordinary
            // cars.
            return car.TuningAtelier.HasValue && car.TuningAtelier.Value != TuningAtelier.NONE;
        }

        // A custom build is out of stock once it is no longer on sale; an atelier car once none of
        // its builds is.
        public bool IsOutOfStock(CustomBuildOrStock shopData)
        {
            // When the shop entry has a custom build, only that build decides the result and the
            // car's other builds are ignored.
            return shopData.CustomBuild != null ? !shopData.CustomBuild.IsActive() : IsOutOfStock(shopData.Car);
        }

        public bool IsOutOfStock(Car car)
        {
            var builds = car.CustomBuiltCars;
            // Example: an atelier car with no builds, whether the list is null or empty, is in
            // stock. An atelier car whose three builds are all inactive is out of stock. A
            // non-atelier car is never out of stock here.
            return IsTuningAtelierCar(car) && builds != null && builds.Count > 0 && !builds.Any(b => b.IsActive());
        }

        // Marked "in stock" while an atelier car sells a build for a limited time.
        public bool IsInStockMarked(Car car)
        {
            var builds = car.CustomBuiltCars;
            // At least one build must be active and have an interval with a set end. An atelier
            // car whose only active build is open-ended is not marked.
            return IsTuningAtelierCar(car) && builds != null
                && builds.Any(b => b.IsActive() && b.ActiveInterval != null && b.ActiveInterval.__isset.ends);
        }

        public Color GetCarNameColor(Car car)
        {
            return IsTuningAtelierCar(car) ? AtelierNameColor : Color.white;
        }

        public bool SkipCarClassTierCheckInCareer()
        {
            return skipCarClassTierCheckInCareer;
        }

        public int GetTeamMaxMembers(TeamLeague league, TeamLeagueLevel level)
        {
            Dictionary<TeamLeagueLevel, TeamLeagueLevelConfig> levels;
            TeamLeagueLevelConfig levelConfig;
            // A missing team config, league entry or level entry gives 0 instead of throwing.
            if (TeamConfig == null || TeamConfig.Entries == null || !TeamConfig.Entries.TryGetValue(league, out levels)
                || levels == null || !levels.TryGetValue(level, out levelConfig))
            {
                return 0;
            }
            return levelConfig.TeamSizeLimit;
        }

        // The config of a class and tier is made on first use, so it can be set up then.
        public CarClassTierConfig GetCarClassTierConfig(CarClassTier classTier)
        {
            // Two CarClassTier instances with the same class and tier map to the same entry.
            var key = new KeyValuePair<CarClass, Tier>(classTier.CarClass, classTier.Tier);
            CarClassTierConfig config;
            if (!carClassTierConfigs.TryGetValue(key, out config))
            {
                // The new config is stored before it is returned, so every later call hands back
                // this same instance and the caller's changes to it persist.
                config = new CarClassTierConfig();
                carClassTierConfigs[key] = config;
            }
            return config;
        }

        public SurfaceDetails GetSurfaceDetails(Surface surface)
        {
            SurfaceDetails details;
            // Gives null when no surface config is set, when it has no surface map, or when the
            // surface is not listed.
            if (surfaceConfig == null || surfaceConfig.Surfaces == null || !surfaceConfig.Surfaces.TryGetValue(surface, out details))
            {
                return null;
            }
            return details;
        }

        public void SetSurfaceConfigDebug(SurfaceConfig config)
        {
            // This is the only place in the class that assigns surfaceConfig, so GetSurfaceDetails
            // returns null until it is called.
            surfaceConfig = config;
        }

        public void SetPlayerSelectableCarsMock(List<int> carIds)
        {
            playerSelectableCars = carIds;
        }

        // The cars a new player picks a first car from: the set ones, or else the active cars of
        // the lowest class level that are not premium only.
        public List<Car> NewPlayerSelectableCars()
        {
            // The car list is resolved through the dependency injector on every call.
            var cars = DependencyInjector.Resolve<Settings>().Cars;
            if (playerSelectableCars != null)
            {
                // The result follows the order of the set ids, and any null the car lookup returns
                // is dropped.
                return playerSelectableCars.Select(id => cars[id]).Where(c => c != null).ToList();
            }
            // Example: active cars that are not premium-only have class levels 2, 1, 1 and 3.
            // Level 1 is the lowest, so the two cars at level 1 are returned.
            var candidates = cars.Active.Where(c => !c.PremiumOnly).ToList();
            // This guard is needed because Min throws on an empty sequence.
            if (candidates.Count == 0)
            {
                return candidates;
            }
            var lowest = candidates.Min(c => c.CarClassLevel);
            return candidates.Where(c => c.CarClassLevel == lowest).ToList();
        }
    }
}
