/*
 * Holds the persisted client settings: client state, config, cars, profiles keyed by id, a
 * pricelist and the achievement, VIP, localization and drift configs. Load gets an instance from
 * SettingsLoader or falls back to defaults, then subscribes it to resume, suspend and car-switch
 * events; Suspend persists everything by converting to SettingsData. Update merges a SyncResponse
 * one field at a time, touching only fields the response marks as set, and RequestReSync resets
 * stored versions to 0. Each profile add, remove or clear rewrites the profiles backup through the
 * static loader, which is assigned in Load.
 */
using EVTELIX.Client.Thrift.Model;
using EVTELIX.Network.Thrift.Model;
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace EVTELIX
{
    /// <summary>
    /// Client game settings that lives across application launches
    /// </summary>
    public class Settings
    {
        /// <summary>
        /// Both injected fields are filled by DependencyInjector.Inject at the start of each
        /// constructor; CurrentServerTime and the Profile setter read them.
        /// </summary>
        [Inject] private TimeManager timeManager;
        [Inject] private ApplicationEventDispatcher applicationEventDispatcher;
        /// <summary>
        /// Maps each unlockable item to its (stage index, race index) pair; stays null until a sync
        /// response carries career unlocks.
        /// </summary>
        public System.Collections.Generic.Dictionary<UnlockableContent, System.Collections.Generic.KeyValuePair<int, int>> CareerUnlocks;
        /// <summary>
        /// Reset to 2 whenever the active profile is assigned.
        /// </summary>
        public int LastLobbyPageIndex = 2;

        /// <summary>
        /// Keyed by item id. The data constructor replaces this with the deserialized dictionary
        /// itself, and GetThriftData hands that same instance back for saving.
        /// </summary>
        protected readonly Dictionary<int, Price> Pricelist = new Dictionary<int, Price>();
        private readonly Dictionary<long, Profile> profiles;
        private readonly AchievementConfig achievementConfig;

        private Cars cars;
        private Config config;

        private Profile activeProfile;
        private VipConfig vipConfig;
        private LocalizationConfig localizationConfig;
        /// <summary>
        /// Shared by every Settings instance and created only in Load, so Persist and
        /// UpdateProfilesBackup depend on Load having run first.
        /// </summary>
        private static SettingsLoader loader;

        /// <summary>
        /// Defaults for a first launch or unreadable files: empty state, no profiles, no active
        /// profile, and null VIP and drift configs.
        /// </summary>
        public Settings()
        {
            DependencyInjector.Inject(this);
            ClientState = new State();
            cars = new Cars();
            config = new Config();
            profiles = new Dictionary<long, Profile>();
            achievementConfig = new AchievementConfig();
            vipConfig = null;
            DriftConfig = null;
        }

        /// <summary>
        /// Rebuilds settings from saved Thrift data. Each profile gets a reference back to this
        /// instance. The matching active profile is assigned through the Profile setter, so the
        /// profile-switched event fires and the profiles backup is written during construction. If
        /// no id matches ActiveProfileId, Profile stays null and SettingsLoader.Load treats the
        /// file as unusable.
        /// </summary>
        public Settings(SettingsData settings)
        {
            DependencyInjector.Inject(this);
            ClientState = new State(settings.ClientState);
            config = new Config(settings.Config);
            cars = new Cars(settings.Cars);
            profiles = new Dictionary<long, Profile>();
            settings.Profiles.ForEach(p =>
            {
                profiles[p.Id] = new Profile(p, this);
                if (p.Id == settings.ActiveProfileId)
                {
                    Profile = profiles[p.Id];
                }
            });
            PriceListVersion = settings.PricelistVersion;
            Pricelist = settings.Pricelist;
            ClientVersionCode = settings.ClientVersionCode;
            achievementConfig = new AchievementConfig(settings.AchievementConfig);
            vipConfig = settings.VipConfig;
            localizationConfig = settings.LocalizationConfig;
            DriftConfig = settings.DriftConfig;
        }

        public State ClientState { get; private set; }

        /// <summary>
        /// Current server time (UTC) corrected with sync response times
        /// </summary>
        public virtual DateTime CurrentServerTime
        {
            // Comes from TimeManager rather than the device clock.
            get { return timeManager.Time; }
        }

        /// <summary>
        /// TeamChat compares ticker creation times against this value, so both must use the same
        /// seconds-based scale.
        /// </summary>
        public virtual int CurrentServerTimestamp { get { return CurrentServerTime.ToUnixTimestamp(); } }
        public int PriceListVersion { get; private set; }
        public long UsersOnline { get; set; }
        public int ClientVersionCode { get; set; }
        public PrivacyPolicy PrivacyPolicy { get; set; }

        public Cars Cars
        {
            get { return cars; }
            set { cars = value; }
        }

        public VipConfig VipConfig
        {
            get { return vipConfig; }
            set { this.vipConfig = value; }
        }

        public Config Config
        {
            get { return config; }
        }

        public int ProfilesCount
        {
            get { return profiles.Count; }
        }

        public IEnumerable<Profile> Profiles
        {
            get { return profiles.Values; }
        }

        public AchievementConfig AchievementConfig
        {
            get { return this.achievementConfig; }
        }

        /// <summary>
        /// These version getters report 0 when their config is absent, including after
        /// RequestReSync clears localization.
        /// </summary>
        public int LocalizationVersion { get { return localizationConfig == null ? 0 : localizationConfig.Version; } }
        public int VipConfigLastModified { get { return VipConfig == null ? 0 : VipConfig.LastModified; } }
        public DriftConfig DriftConfig { get; set; }
        public int DriftConfigVersion { get { return DriftConfig == null ? 0 : DriftConfig.Version; } }

        /// <summary>
        /// Currently active profile in use
        /// </summary>
        public Profile Profile
        {
            get { return activeProfile; }
            // Stores the new profile, adds it to the dictionary (AddProfile ignores null), resets
            // the lobby page and fires the switch event. The event fires even when the value is
            // null.
            set
            {
                activeProfile = value;
                AddProfile(value);
                LastLobbyPageIndex = 2;
                applicationEventDispatcher.FireOnProfileSwitched (value);
            }
        }

        /// <summary>
        /// Snapshot used by Persist; ActiveProfileId is written as 0 when there is no active
        /// profile.
        /// </summary>
        private SettingsData GetThriftData()
        {
            return new SettingsData
            {
                ActiveProfileId = Profile == null ? 0 : Profile.Id,
                ClientState = ClientState.GetThriftData(),
                Config = config.GetThriftData(),
                Cars = cars.GetThriftData(),
                Profiles = profiles.Select(a => a.Value.GetThriftData()).ToList(),
                PricelistVersion = PriceListVersion,
                Pricelist = Pricelist,
                ClientVersionCode = ClientVersionCode,
                AchievementConfig = achievementConfig.GetThriftData(),
                VipConfig = vipConfig,
                LocalizationConfig = localizationConfig,
                DriftConfig = DriftConfig
            };
        }

        /// <summary>
        /// Restores profiles that hold only an id and password hash. The one matching the backup's
        /// active id becomes the active profile through the setter. Entries are written with the
        /// indexer, so a repeated id keeps the last entry.
        /// </summary>
        public void SetProfilesList(ProfilesBackupData profilesBackup)
        {
            profilesBackup.Profiles.ForEach(p =>
            {
                profiles[p.Id] = new Profile(this, p.Id, p.PasswordHash);
                if(p.Id == profilesBackup.ActiveProfileId)
                {
                    Profile = profiles[p.Id];
                }
            });
        }

        /// <summary>
        /// Creates the shared loader on first use. A null result from the loader gives default
        /// settings. Each call adds the event handlers again, so calling it twice subscribes twice.
        /// </summary>
        internal static Settings Load()
        {
            Log.ReleaseInfo("Load");

            if (loader == null)
                loader = new SettingsLoader();

            Settings settings = loader.Load();
            if (settings == null)
            {
                Log.ReleaseInfo("Using default Settings");
                settings = new Settings();
            }

            ApplicationEventDispatcher del = DependencyInjector.Resolve<ApplicationEventDispatcher>();
            del.OnResume += settings.Resume;
            del.OnSuspend += settings.Suspend;
            del.OnCarSwitched += settings.OnCurrentProfileCarSwitched;
            return settings;
        }

        /// <summary>
        /// Writes the full snapshot through the shared loader, which keeps the previous file as a
        /// .backup.
        /// </summary>
        internal virtual void Persist()
        {
            Log.ReleaseInfo("Persist");
            loader.Persist(GetThriftData());
        }

        internal void Suspend()
        {
            Persist();
        }

        internal void Resume()
        {
        }

        /// <summary>
        /// Returns a clone so that callers editing the price do not change the cached entry, and
        /// null for an unknown id.
        /// </summary>
        public virtual Price GetPrice(int id)
        {
            return Pricelist.ContainsKey(id) ? Pricelist[id].Clone() : null;
        }

        public void ClearPriceList()
        {
            Pricelist.Clear();
        }

        /// <summary>
        /// Each block runs only when the response flags that field as set, so omitted fields keep
        /// their current values. VIP, localization and drift configs are replaced whole, while
        /// config, cars and achievements merge through their own Update methods.
        /// </summary>
        public void Update(SyncResponse response)
        {
            if (response.__isset.config)
            {
                config.Update(response.Config);
            }
            if (response.__isset.cars)
            {
                cars.Update(response.Cars);
            }
            if (response.__isset.pricelist)
            {
                // Additions are applied before removals, so an id sent in both Items and
                // RemovedItems ends up removed; for example, item 7 in both lists leaves no entry
                // for 7.
                foreach (var a in response.Pricelist.Items)
                {
                    Pricelist[a.Key] = a.Value;
                }
                if (response.Pricelist.__isset.removedItems)
                {
                    foreach (var item in response.Pricelist.RemovedItems)
                    {
                        if (Pricelist.ContainsKey(item))
                        {
                            Pricelist.Remove(item);
                        }
                    }
                }
                // The version is taken only when a pricelist arrives, even if it only removed
                // items.
                PriceListVersion = response.Pricelist.Version;
            }
            if (response.__isset.achievementConfig)
            {
                achievementConfig.Update(response.AchievementConfig);
            }
            if (response.__isset.supportedEventTypes)
            {
                config.UpdateSupportedEventTypes(response.SupportedEventTypes);
            }
            // Rebuilds CareerUnlocks from scratch whenever this field is present.
            if (response.__isset.careerUnlocksObsolette)
            {
                UpdateUnlocks(response);
            }

            if (response.__isset.vipConfig)
            {
                this.vipConfig = response.VipConfig;
            }
            if (response.__isset.localization)
            {
                this.localizationConfig = response.Localization;
            }
            if (response.__isset.driftConfig)
            {
                DriftConfig = response.DriftConfig;
            }
        }

        /// <summary>
        /// Resets every stored version and timestamp to 0, including those of each profile and its
        /// purchases, cars and car-series sets. Localization is dropped entirely, so
        /// LocalizationVersion reports 0 and lookups fall back to keys until a new config arrives.
        /// VIP and drift configs are only reset when present.
        /// </summary>
        public void RequestReSync()
        {
            config.Version = 0;
            cars.Version = 0;
            PriceListVersion = 0;
            foreach (Profile p in profiles.Values)
            {
                p.Version = 0;
                p.PurchaseProducts.Version = 0;
                p.PlayerCars.Version = 0;

                if (p.CarSeriesData != null && p.CarSeriesData.CarSeriesSets != null)
                {
                    p.CarSeriesData.CarSeriesSets.LastModified = 0;
                }
            }
            achievementConfig.Version = 0;
            if (vipConfig != null)
            {
                vipConfig.LastModified = 0;
            }
            localizationConfig = null;

            if(DriftConfig != null)
            {
                DriftConfig.Version = 0;
            }
        }

        /// <summary>
        /// Returns null when no profile with this id is stored.
        /// </summary>
        public Profile GetProfile(long userId)
        {
            Profile profile = null;
            profiles.TryGetValue(userId, out profile);
            return profile;
        }

        /// <summary>
        /// Ignores null; a profile with an existing id replaces the old entry. The credentials
        /// backup is rewritten after every change.
        /// </summary>
        public void AddProfile(Profile profile)
        {
            if (profile == null)
            {
                return;
            }

            profiles[profile.Id] = profile;
            UpdateProfilesBackup();
        }

        /// <summary>
        /// The active profile is not cleared here, even if it is the one removed.
        /// </summary>
        public void RemoveProfile(long id)
        {
            this.profiles.Remove(id);
            UpdateProfilesBackup();
        }

        /// <summary>
        /// Clears the active profile directly without going through the setter, so no
        /// profile-switched event fires.
        /// </summary>
        public void ClearProfiles()
        {
            this.profiles.Clear();
            this.activeProfile = null;
            UpdateProfilesBackup();
        }

        /// <summary>
        /// Assumes an active profile exists; a car switch with no active profile would throw on
        /// this.Profile.
        /// </summary>
        internal void OnCurrentProfileCarSwitched(PlayerCars.PlayerCar playerCar)
        {
            this.Profile.CrossSessionData.AddPlayerCarIdToSelectedList(playerCar.Id);
            this.Profile.CrossSessionData.UpdateMyCarsDesktopNewTileFromPlayerCars(this.Profile.PlayerCars);
        }

        /// <summary>
        /// A list position is a stage index and a dictionary key is a race index. For example, an
        /// unlockable at list position 1 under key 3 is stored as (1, 3). Dictionary.Add throws
        /// ArgumentException if the same unlockable appears twice.
        /// </summary>
        private void UpdateUnlocks(SyncResponse resp)
        {
            CareerUnlocks = new Dictionary<UnlockableContent, KeyValuePair<int, int>>();  
            for (int stageIndex = 0; stageIndex < resp.CareerUnlocksObsolette.Count; stageIndex++)
            {
                Dictionary<int, List<UnlockableContent>> currentStageUnlocks = resp.CareerUnlocksObsolette[stageIndex];
                foreach (KeyValuePair<int, List<UnlockableContent>> currentRaceUnlocksKvp in currentStageUnlocks)
                {
                    int raceIndex = currentRaceUnlocksKvp.Key;
                    foreach (UnlockableContent unlockableContent in currentRaceUnlocksKvp.Value)
                        CareerUnlocks.Add(unlockableContent, new KeyValuePair<int, int>(stageIndex, raceIndex));
                }
            }
        }

        /// <summary>
        /// Writes only ids and password hashes, so logins can be restored if the main settings file
        /// is lost.
        /// </summary>
        public void UpdateProfilesBackup()
        {
            loader.PersistProfilesBackup(this);
        }

        /// <summary>
        /// True only when the key has a translation for this language.
        /// </summary>
        public bool ContainsLocalization(Language lang, string key)
        {
            string val;
            return TryGetLocalization(lang, key, out val);
        }

        /// <summary>
        /// When localization or the key is missing, val is set to the key itself and the method
        /// returns false. When the key exists but the language does not, Dictionary.TryGetValue
        /// leaves val as null instead.
        /// </summary>
        public bool TryGetLocalization(Language lang, string key, out string val)
        {
            if (localizationConfig != null && localizationConfig.Localizations != null)
            {
                // This instance is replaced by the out argument of the following TryGetValue.
                Dictionary<Language, string> translations = new Dictionary<Language, string>();
                if (localizationConfig.Localizations.TryGetValue (key, out translations))
                {
                    return translations.TryGetValue (lang, out val);
                }
            }
            val = key;
            return false;
        }
    }
}
