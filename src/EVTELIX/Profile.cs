/*
 * Wraps a Thrift network profile record and keeps client-side state beside it, such as owned cars,
 * tuning test races, tickers, notifications, seasons and holiday quests. Each of the three
 * constructors first calls BaseInit for default objects, then builds the profile fresh from an id,
 * restores it from saved ProfileData, or wraps an existing network record with given cars.
 * GetThriftData packs the same fields back into ProfileData, and the restoring constructor reads
 * them out again. Update merges server updates into the record, then rebuilds Locks and refreshes
 * the upgrade and storage controllers. Most properties read or write the record directly, and
 * several return defaults or create empty collections when a field is unset or null.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using EVTELIX.Client.Thrift.Model;
using EVTELIX.Network.Thrift.Model;
using EVTELIX.Util;

using Thrift.Collections;

using Career = EVTELIX.Network.Thrift.Model.Career;
using CarSeriesData = EVTELIX.Client.Thrift.Model.CarSeriesData;
using CarSeriesSeriePrizeData = EVTELIX.Client.Thrift.Model.CarSeriesSeriePrizeData;
using CrewMember = EVTELIX.Network.Thrift.Model.CrewMember;
using CrewSpeciality = EVTELIX.Network.Thrift.Model.CrewSpeciality;
using DriftControlsConfig = EVTELIX.Client.Thrift.Model.DriftControlsConfig;
using DriftRealtime = EVTELIX.Network.Thrift.Model.DriftRealtime;
using Gift = EVTELIX.Network.Thrift.Model.Gift;
using HolidayQuests = EVTELIX.Client.Thrift.Model.HolidayQuests;
using HolidayQuestNodes = EVTELIX.Client.Thrift.Model.HolidayQuestNodes;
using LeagueLeaderboardStats = EVTELIX.Network.Thrift.Model.LeagueLeaderboardStats;
using Price = EVTELIX.Network.Thrift.Model.Price;
using PrizeBox = EVTELIX.Network.Thrift.Model.PrizeBox;
using PrizeCard = EVTELIX.Network.Thrift.Model.PrizeCard;
using ProfileData = EVTELIX.Client.Thrift.Model.ProfileData;
using PurchaseProduct = EVTELIX.Network.Thrift.Model.PurchaseProduct;
using PurchaseProducts = EVTELIX.Network.Thrift.Model.PurchaseProducts;
using RatingLadder = EVTELIX.Network.Thrift.Model.RatingLadder;
using Season = EVTELIX.Network.Thrift.Model.Season;
using ServerNotification = EVTELIX.Network.Thrift.Model.ServerNotification;
using ShortTermLeaderboardStats = EVTELIX.Network.Thrift.Model.ShortTermLeaderboardStats;
using Subscription = EVTELIX.Network.Thrift.Model.Subscription;
using TuningTestRaceData = EVTELIX.Client.Thrift.Model.TuningTestRaceData;
using TuningTestRacesData = EVTELIX.Client.Thrift.Model.TuningTestRacesData;
using UnlockableContent = EVTELIX.Network.Thrift.Model.UnlockableContent;

namespace EVTELIX
{
    /// <summary>
    /// Client-side profile that pairs the network record with data that only this side keeps, and
    /// persists both through ProfileData.
    /// </summary>
    public class Profile
    {
        /// <summary>
        /// The wrapped network record. Most properties read and write it directly, so replacing it
        /// in Update changes what all of them see.
        /// </summary>
        private Network.Thrift.Model.Profile profile;

        /// <summary>
        /// Length bounds for account fields, exposed as public constants for callers.
        /// </summary>
        public const int USERNAME_MIN_LENGTH = 3;
        public const int USERNAME_MAX_LENGTH = 30;

        public const int PASSWORD_MIN_LENGTH = 3;
        public const int PASSWORD_MAX_LENGTH = 30;

        public const int EMAIL_MIN_LENGTH = 3;
        public const int EMAIL_MAX_LENGTH = 128;

        /// <summary>
        /// Stored as ints in ProfileData: the restoring constructor casts each one to
        /// UnlockableContent and appends it, and GetThriftData casts them back to int. The field is
        /// readonly, so the same list instance lasts for the whole object.
        /// </summary>
        public readonly List<UnlockableContent> UpgradesUnlocks
            = new List<UnlockableContent>();

        public int UCPrize;

        /// <summary>
        /// Built from profile.UnlockedContent in every constructor and again after each Update, so
        /// it follows the current record's unlocked content.
        /// </summary>
        public Locks Locks;

        /// <summary>
        /// One TuningTestRacesData per car id. It is filled by the restoring constructor and
        /// AddTuningRace, and saved as a plain list of its values.
        /// </summary>
        private readonly Dictionary<long, TuningTestRacesData> tuningTestRaces = new Dictionary<long, TuningTestRacesData>();

        /// <summary>
        /// BaseInit creates an empty Career, but the restoring constructor overwrites it with
        /// profileData.Career with no null fallback, unlike CarSeriesData and its prize data.
        /// </summary>
        public Career Career;

        /// <summary>
        /// The season fields are assigned only by the restoring constructor, so they stay null in
        /// profiles built by the other two constructors.
        /// </summary>
        public Season Season;
        public SeasonStats SeasonReward;
        public SeasonStageStats SeasonDragStageReward;
        public SeasonStageStats SeasonDriftStageReward;
        public PlayerCars PlayerCars;
        public RatingLadder RatingLadder;
        /// <summary>
        /// Created by BaseInit. The restoring constructor reads saved data into this instance
        /// instead of replacing it.
        /// </summary>
        public TickersController Tickers;
        public CarIntroStats CarIntroStats;
        public CarSeriesData CarSeriesData;
        public PurchaseProducts PurchaseProducts;
        public ShortTermLeaderboardStats ShortTermStats;
        public LeagueLeaderboardStats LeagueLeaderboardStats;
        public CarSeriesSeriePrizeData CarSeriesSeriePrizeData;
        public DriftRealtime DriftRealtime;

        /// <summary>
        /// Kept as NotificationInfo objects here. They are converted from their Thrift form when
        /// loaded and back through GetThriftData when saved.
        /// </summary>
        public List<NotificationInfo> PendingNotifications;

        public List<ServerNotification> ServerNotificationsFinalShown;

        /// <summary>
        /// These readonly controllers are assigned in each constructor. The restoring constructor
        /// assigns TeamChat twice, and its second, data-backed instance is the one that stays.
        /// </summary>
        public readonly TeamChat TeamChat;
        public readonly CrossSessionData CrossSessionData;
        public readonly NewUpgradesDataController NewUpgrades;
        public readonly NewStorageItemsDataController NewStorageItems;

        /// <summary>
        /// Supplies car settings, config values, server time and the profile registry that Update
        /// re-registers into.
        /// </summary>
        private readonly Settings settings;

        public DriftControlsConfig DriftControlsConfig { get; set; }

        /// <summary>
        /// Gives every constructor non-null defaults. It must run first, because the restoring
        /// constructor later replaces some of these objects with saved ones.
        /// </summary>
        private void BaseInit()
        {
            Career = new Career();
            Tickers = new TickersController();
            CarSeriesData = new CarSeriesData();
            CarSeriesSeriePrizeData = new CarSeriesSeriePrizeData();
            PurchaseProducts = new PurchaseProducts();

            PendingNotifications = new List<NotificationInfo>();
            ServerNotificationsFinalShown = new List<ServerNotification>();
            Session = new Session();

            // Holiday quests start with empty quest and progress maps. The restoring constructor
            // uses the same shape as its fallback when saved data has none.
            HolidayQuests = new HolidayQuests
            {
                Quest = new Dictionary<SpecialAppearance, HolidayQuestNodes>(),
                Progress = new Dictionary<SpecialAppearance, HolidayQuestNodes>()
            };
        }

        /// <summary>
        /// Creates a brand-new profile around an empty network record with the given id and
        /// optional password hash.
        /// </summary>
        public Profile(Settings settings, long profileId, byte[] passwordHash = null)
        {
            BaseInit();

            this.settings = settings;
            PasswordHash = passwordHash;
            profile = new Network.Thrift.Model.Profile();
            // A newly constructed Thrift record has no fields flagged as set, so this check passes
            // and profileId becomes the record's id.
            if (!profile.__isset.id)
            {
                profile.Id = profileId;
            }

            // The controllers take the record and its id. CrossSessionData is keyed by profile.Id,
            // so it must be created after the id is assigned.
            TeamChat = new TeamChat(this.settings);
            PlayerCars = new PlayerCars(settings.Cars);
            NewUpgrades = new NewUpgradesDataController(profile);
            NewStorageItems = new NewStorageItemsDataController(profile);
            CrossSessionData = new CrossSessionData(profile.Id);

            Locks = new Locks(profile.UnlockedContent, settings);
        }

        /// <summary>
        /// Restores a profile from saved ProfileData, which is the inverse of GetThriftData.
        /// </summary>
        public Profile(ProfileData profileData, Settings settings)
        {
            BaseInit();

            this.settings = settings;
            PasswordHash = profileData.PasswordHash;
            profile = profileData.Profile;
            // When the nested record has no id of its own, the outer ProfileData id is used
            // instead.
            if (!profile.__isset.id)
            {
                profile.Id = profileData.Id;
            }

            // These controllers start empty here and are filled by the Read calls further down,
            // which also receive the restored record.
            NewUpgrades = new NewUpgradesDataController();
            NewStorageItems = new NewStorageItemsDataController();
            TeamChat = new TeamChat(this.settings);
            CrossSessionData = new CrossSessionData(profile.Id);

            PlayerCars = new PlayerCars(settings.Cars, profileData.PlayerCars);
            Locks = new Locks(profile.UnlockedContent, settings);
            // The dictionary is still empty in a new instance. If two saved entries share a car
            // id, the later one wins because the indexer overwrites the earlier one.
            tuningTestRaces.Clear();
            foreach (var ttrd in profileData.TuningTestRaces)
            {
                tuningTestRaces[ttrd.CarId] = ttrd;
                // The conversion is applied to the entry just stored in the dictionary.
                tuningTestRaces[ttrd.CarId].ConvertObsoleteContainersToNew();
            }

            NewUpgrades.Read(profileData.NewUpgrades, profile);

            Tickers.Read(profileData.Tickers);

            TeamChat = new TeamChat(this.settings, profileData.TeamChat);

            NewStorageItems.Read(profileData.NewStorageItems, profile);

            UCPrize = profileData.UCPrize;
            // The saved list is taken as is, with no copy made.
            ServerNotificationsFinalShown = profileData.ServerNotificationsFinalShown;
            //NotificationInfo data conversion
            PendingNotifications = profileData.PendingNotifications.Select(a => new NotificationInfo(a)).ToList();
            UpgradesUnlocks.AddRange(profileData.UpgradesUnlocks.Select(a => (UnlockableContent)a));
            CarIntroStats = profileData.CarIntroStats;
            ShortTermStats = profileData.ShortTermStats;
            LeagueLeaderboardStats = profileData.LeagueLeaderboardStats;
            PurchaseProducts = profileData.PurchaseProducts;
            Career = profileData.Career;
            RatingLadder = profileData.RatingLadder;
            // Only these three fields get fallbacks when the saved data lacks them. Career,
            // Season, RatingLadder and the other directly assigned fields can end up null.
            CarSeriesData = profileData.CarSeriesData ?? new CarSeriesData();
            CarSeriesSeriePrizeData = profileData.CarSeriesSeriePrizeData ?? new CarSeriesSeriePrizeData();
            HolidayQuests = profileData.HolidayQuests ?? new HolidayQuests
            {
                Quest = new Dictionary<SpecialAppearance, HolidayQuestNodes>(),
                Progress = new Dictionary<SpecialAppearance, HolidayQuestNodes>()
            };
            Season = profileData.Season;
            SeasonReward = profileData.SeasonReward;
            SeasonDragStageReward = profileData.SeasonDragStageReward;
            SeasonDriftStageReward = profileData.SeasonDriftStageReward;
            // The tutorial is restored only when it was flagged as set, which mirrors
            // GetThriftData writing it only when it has a value. Otherwise it stays null.
            if (profileData.__isset.lastTuningTutorial)
            {
                LastTuningTutorial = (UnlockableContent)profileData.LastTuningTutorial;
            }

            DriftControlsConfig = profileData.DriftControlsConfig;
            DriftRealtime = profileData.DriftRealtime;
        }

        /// <summary>
        /// Wraps an existing network record and PlayerCars as given, without copying them. Tuning
        /// races stay empty, and notifications and quests keep BaseInit's defaults.
        /// </summary>
        public Profile(Network.Thrift.Model.Profile profile, PlayerCars playerCars, Settings settings)
        {
            BaseInit();

            this.profile = profile;
            PlayerCars = playerCars;
            this.settings = settings;

            TeamChat = new TeamChat(this.settings);
            NewUpgrades = new NewUpgradesDataController(this.profile);
            NewStorageItems = new NewStorageItemsDataController(this.profile);
            // Keyed by the wrapped record's id, so that record must already carry the right id.
            CrossSessionData = new CrossSessionData(this.profile.Id);

            Locks = new Locks(profile.UnlockedContent, settings);
        }

        /// <summary>
        /// Saves CrossSessionData as a side effect, then assembles a ProfileData snapshot. The
        /// network record and most objects are assigned rather than cloned, so later changes to
        /// them also show in the returned data.
        /// </summary>
        public ProfileData GetThriftData()
        {
            CrossSessionData.Save();
            var profileData = new ProfileData
            {
                Id = Id,
                PasswordHash = PasswordHash,
                Profile = profile,
                PlayerCars = PlayerCars.GetThriftData(),
                TuningTestRaces = tuningTestRaces.Values.ToList(),
                NewUpgrades = NewUpgrades.GetThriftData(),
                Tickers = Tickers.GetThriftData(),
                TeamChat = TeamChat.GetThriftData(),
                NewStorageItems = NewStorageItems.GetThriftData(),
                UCPrize = UCPrize,
                ServerNotificationsFinalShown = ServerNotificationsFinalShown,
                PendingNotifications = PendingNotifications.Select(a => a.GetThriftData()).ToList(),
                UpgradesUnlocks = UpgradesUnlocks.Select(a => (int)a).ToList(),
                CarIntroStats = CarIntroStats,
                ShortTermStats = ShortTermStats,
                LeagueLeaderboardStats = LeagueLeaderboardStats,
                PurchaseProducts = PurchaseProducts,
                Career = Career,
                RatingLadder = RatingLadder,
                CarSeriesData = CarSeriesData,
                CarSeriesSeriePrizeData = CarSeriesSeriePrizeData,
                HolidayQuests = HolidayQuests,
                Season = Season,
                SeasonReward = SeasonReward,
                SeasonDragStageReward = SeasonDragStageReward,
                SeasonDriftStageReward = SeasonDriftStageReward,
                DriftControlsConfig = DriftControlsConfig,
                DriftRealtime = DriftRealtime
            };

            // The value is written only when present, so the field's set flag stays clear and a
            // later restore leaves LastTuningTutorial null.
            if (LastTuningTutorial.HasValue)
            {
                profileData.LastTuningTutorial = LastTuningTutorial.Value;
            }

            return profileData;
        }

        /// <summary>
        /// Two profiles are equal when their ids match, whatever else they contain. This matches
        /// GetHashCode, which hashes only the id.
        /// </summary>
        public override bool Equals(object obj)
        {
            if (obj == null)
            {
                return false;
            }

            var profile = obj as Profile;
            if (profile == null)
            {
                return false;
            }

            return profile.Id == Id;
        }

        public override int GetHashCode()
        {
            return Id.GetHashCode();
        }

        /// <summary>
        /// Applies a server update. A null update is ignored.
        /// </summary>
        public void Update(Network.Thrift.Model.Profile update)
        {
            if (update == null)
            {
                return;
            }

            // Id and Version read through to the current record, so both are captured before the
            // record can be replaced below.
            long currentId = Id;
            int currentVersion = Version;
            // An update that carries an id is taken as a full record and replaces the current one
            // outright, with no merging.
            if (update.__isset.id)
            {
                profile = update;
            }
            else
            {
                // safe away what we need to maintain, as the update may not include everything, which will destroy our current data
                THashSet<Achievement> currentAchievements = profile.Achievements;

                // Inventory deltas are not applied on this path; only the merge branch below
                // handles them.
                update.CopyTo(profile);

                // restore previously saved off data, possibly updating it
                profile.Achievements = MergeAchievements(currentAchievements, update.Achievements);

                // merge pending inventory items if they exist in the update
                if (update.__isset.addPendingInventoryItems)
                {
                    // Added pending items are appended to the existing list, or the update's list
                    // is adopted when none exists yet.
                    if (profile.PendingInventoryItems != null)
                    {
                        profile.PendingInventoryItems.AddRange(update.AddPendingInventoryItems);
                    }
                    else
                    {
                        profile.PendingInventoryItems = update.AddPendingInventoryItems;
                    }
                }

                // Deletes pending items whose ids appear in the update's delete list. For example,
                // pending ids 1, 2, 3 with delete list 2 leave 1 and 3. Except also returns each
                // id only once, so pending items that share an id collapse to the first.
                if (update.__isset.deletePendingInventoryItems && profile.PendingInventoryItems != null)
                {
                    var itemsToBeDeleted = profile.PendingInventoryItems.Where(ii => update.DeletePendingInventoryItems.Contains(ii.Id));

                    profile.PendingInventoryItems =
                        profile.PendingInventoryItems.Except(itemsToBeDeleted, new InventoryItemEqualityComparer()).ToList();
                }
            }

            // Rebuilt from the current record's unlocked content, reusing the settings held by the
            // previous Locks.
            Locks = new Locks(profile.UnlockedContent, Locks.Settings);

            // Runs when a profile still at version 0 receives a version above 1. For example, 0 to
            // 2 marks every owned car as selected, while 0 to 1 does not.
            if (currentVersion == 0 && update.Version > 1)
            {
                foreach (PlayerCars.PlayerCar playerCar in PlayerCars)
                {
                    CrossSessionData.AddPlayerCarIdToSelectedList(playerCar.Id);
                }
            }

            // When the id changes, the profile is removed from the settings registry under its old
            // id and added again, so the registry follows the new id.
            if (update.__isset.id && update.Id != currentId)
            {
                settings.RemoveProfile(currentId);
                settings.AddProfile(this);
            }

            // The controllers are refreshed with the current record, which may be a different
            // object after a full replacement.
            NewUpgrades.Update(profile);
            NewStorageItems.Update(profile);
        }

        /// <summary>
        /// Exposes the live network record itself, not a copy.
        /// </summary>
        public Network.Thrift.Model.Profile Thrift
        {
            get
            {
                return profile;
            }
        }

        public Session Session { get; private set; }

        public byte[] PasswordHash { get; internal set; }

        public bool PasswordSet
        {
            get
            {
                return profile.PasswordSet;
            }
            set
            {
                profile.PasswordSet = value;
            }
        }

        public long Id
        {
            get
            {
                return profile.Id;
            }
            internal set
            {
                profile.Id = value;
            }
        }
        public string HiddenId
        {
            get
            {
                return profile.HiddenId;
            }
            internal set
            {
                profile.HiddenId = value;
            }
        }

        public int Version
        {
            get
            {
                return profile.Version;
            }
            set
            {
                profile.Version = value;
            }
        }

        public int CountryId
        {
            get
            {
                return profile.CountryId;
            }
            set
            {
                profile.CountryId = value;
            }
        }

        public string Username
        {
            get
            {
                return profile.Username;
            }
            set
            {
                profile.Username = value;
            }
        }

        public int TimeCreated
        {
            get
            {
                return profile.TimeCreated;
            }
            set
            {
                profile.TimeCreated = value;
            }
        }

        /// <summary>
        /// Reports false unless the hidden flag is marked as set. The setter marks the flag
        /// explicitly before storing the value.
        /// </summary>
        public bool IsHidden
        {
            get
            {
                return profile.__isset.hiddenProfile && profile.HiddenProfile;
            }
            set
            {
                profile.__isset.hiddenProfile = true;
                profile.HiddenProfile = value;
            }
        }

        /// <summary>
        /// A negative stored balance is reported as 0 (for example, -5 reads as 0), while the
        /// setter stores any value unchanged.
        /// </summary>
        public int Funds
        {
            get
            {
                return profile.Funds > 0 ? profile.Funds : 0;
            }
            set
            {
                profile.Funds = value;
            }
        }

        /// <summary>
        /// Reads are clamped at 0 in the same way as Funds.
        /// </summary>
        public int PremiumFunds
        {
            get
            {
                return profile.PremiumFunds > 0 ? profile.PremiumFunds : 0;
            }
            set
            {
                profile.PremiumFunds = value;
            }
        }
        public int Clan
        {
            get
            {
                return profile.Clan;
            }
            set
            {
                profile.Clan = value;
            }
        }

        public int ClanRank
        {
            get
            {
                return profile.ClanRank;
            }
            set
            {
                profile.ClanRank = value;
            }
        }

        public int ClanPoints
        {
            get
            {
                return profile.ClanPoints;
            }
            set
            {
                profile.ClanPoints = value;
            }
        }

        /// <summary>
        /// Membership follows the clan field's set flag, not its value. The setter only toggles
        /// that flag and leaves the clan number as it is.
        /// </summary>
        public bool IsClanMember
        {
            get
            {
                return profile.__isset.clan;
            }
            set
            {
                profile.__isset.clan = value;
            }
        }

        public string Email
        {
            get
            {
                return profile.Email;
            }
            set
            {
                profile.Email = value;
            }
        }

        public bool EmailConfirmed
        {
            get
            {
                return profile.EmailConfirmed;
            }
        }

        /// <summary>
        /// True only when an email is flagged as set and it is confirmed.
        /// </summary>
        public bool HaveConfirmedEmail
        {
            get
            {
                return profile.__isset.email && EmailConfirmed;
            }
        }

        /// <summary>
        /// Follows Gravatar's hashing: the MD5 of the trimmed, lower-cased email. It is null when
        /// the email is unconfirmed or empty.
        /// </summary>
        public string GravatarId
        {
            get
            {
                return EmailConfirmed && !string.IsNullOrEmpty(Email) ? Crypto.MD5(Email.ToLower().Trim()) : null;
            }
        }

        #region Car WR

        public Dictionary<long, WinRatio> CarWinRatio
        {
            get
            {
                return profile.PlayerCarWinRatios;
            }
            set
            {
                profile.PlayerCarWinRatios = value;
            }
        }

        /// <summary>
        /// Null-safe. It is true only when the test-drive flag is both set and true.
        /// </summary>
        public bool TestDriveUsed
        {
            get
            {
                return profile != null && profile.__isset.someCarTestDriven && profile.SomeCarTestDriven;
            }
        }
        #endregion

        #region Rewards

        /// <summary>
        /// Gets a list of prize boxes that the user may win after finishing races
        /// </summary>
        public List<PrizeBox> PrizeBoxes
        {
            get
            {
                // A missing list is replaced with an empty one that is stored in the record, so
                // items callers add to it persist.
                var list = profile.Prizeboxes;
                if (list == null)
                {
                    profile.Prizeboxes = list = new List<PrizeBox>(0);
                }

                return list;
            }
        }

        /// <summary>
        /// The collection of gifts to be awarded at the appropriate level
        /// </summary>
        public Dictionary<GiftType, Gift> Gifts
        {
            get
            {
                return profile.Gifts;
            }
            set
            {
                profile.Gifts = value;
            }
        }

        // Status

        /// <summary>
        /// The user's current level of VIP status
        /// </summary>
        public Vip Vip
        {
            get
            {
                return profile.Vip;
            }
        }

        /// <summary>
        /// The user's list of rewards for free to play UCs -- on the home screen
        /// </summary>
        public List<PrizeCard> UCPrizeCards
        {
            get
            {
                // The record's list is replaced with a new empty one when the field is not flagged
                // as set, even if a list object is already present.
                if (!profile.__isset.prizeCards || profile.PrizeCards == null)
                {
                    profile.PrizeCards = new List<PrizeCard>(0);
                }

                return profile.PrizeCards;
            }
        }
        #endregion

        public HolidayQuests HolidayQuests { get; private set; }

        /// <summary>
        /// Counts as connected only when the id is both flagged as set and non-empty. The Facebook
        /// and Game Center checks follow the same rule.
        /// </summary>
        public bool IsConnectedToGoogle
        {
            get
            {
                return profile.__isset.googleId && !String.IsNullOrEmpty(profile.GoogleId);
            }
        }

        public bool IsConnectedToFacebook
        {
            get
            {
                return profile.__isset.facebookId && !String.IsNullOrEmpty(profile.FacebookId);
            }
        }

        public bool IsConnectedToGameCenter
        {
            get
            {
                return profile.__isset.gameCenterPlayerId && !String.IsNullOrEmpty(profile.GameCenterPlayerId);
            }
        }

        /// <summary>
        /// The set flag follows the value, so assigning null marks the id as unset. The Facebook
        /// and Game Center setters behave the same way.
        /// </summary>
        public string GoogleId
        {
            get
            {
                return profile.GoogleId;
            }
            set
            {
                profile.GoogleId = value;
                profile.__isset.googleId = value != null;
            }
        }

        public string FacebookId
        {
            get
            {
                return profile.FacebookId;
            }
            set
            {
                profile.FacebookId = value;
                profile.__isset.facebookId = value != null;
            }
        }

        public string GameCenterId
        {
            get
            {
                return profile.GameCenterPlayerId;
            }
            set
            {
                profile.GameCenterPlayerId = value;
                profile.__isset.gameCenterPlayerId = value != null;
            }
        }

        /// <summary>
        /// Requires all four networks: Facebook, Twitter, YouTube and Instagram. The Telegram flag
        /// is read only by IsSubscribed.
        /// </summary>
        public bool IsSubscribedToAllNetworks()
        {
            return profile.FacebookLiked && profile.TwitterFollowed && profile.YoutubeSubscribed && profile.InstagramFollowed;
        }

        /// <summary>
        /// Any network without a case here reports false.
        /// </summary>
        public bool IsSubscribed(SocialNetwork socialNetwork)
        {
            switch (socialNetwork)
            {
                case SocialNetwork.FACEBOOK:
                    return profile.FacebookLiked;
                case SocialNetwork.TWITTER:
                    return profile.TwitterFollowed;
                case SocialNetwork.YOUTUBE:
                    return profile.YoutubeSubscribed;
                case SocialNetwork.INSTAGRAM:
                    return profile.InstagramFollowed;
                case SocialNetwork.TELEGRAM:
                    return profile.TelegramFollowed;
                default:
                    return false;
            }
        }
        public Dictionary<VideoOfferType, VideoOffer> VideoOffers
        {
            get
            {
                return profile.UsedVideoOffers;
            }
        }

        public List<SpecialOffer> SpecialOffers
        {
            get
            {
                // On first access an empty list is stored and flagged as set. Later calls then
                // return that same list, so callers can add to it.
                if (!profile.__isset.specialOffers)
                {
                    profile.SpecialOffers = new List<SpecialOffer>();
                    profile.__isset.specialOffers = true;
                }
                return profile.SpecialOffers;
            }
        }

        public bool IsAchievementLevel
        {
            get
            {
                return profile.__isset.achievementLevel;
            }
        }

        public THashSet<Achievement> AllAchievements
        {
            get
            {
                return profile.Achievements;
            }
            set
            {
                profile.Achievements = value;
            }
        }

        public int AchievementLevel
        {
            get
            {
                // Returns 0 when the record is null or the level is not flagged as set. The points
                // and version properties below use the same rule.
                return profile != null && profile.__isset.achievementLevel ? profile.AchievementLevel : 0;
            }
            set
            {
                profile.AchievementLevel = value;
            }

        }

        public int AchievementPoints
        {
            get
            {
                return profile != null && profile.__isset.achievementPoints ? profile.AchievementPoints : 0;
            }
            set
            {
                profile.AchievementPoints = value;
            }
        }

        public int AchievementLevelVersion
        {
            get
            {
                return profile != null && profile.__isset.achievementLevelVersion ? profile.AchievementLevelVersion : 0;
            }
            set
            {
                profile.AchievementLevelVersion = value;
            }
        }

        /// <summary>
        /// Combines achievement sets, with entries from the update taking precedence. For example,
        /// current {A-old, B} and modified {A-new, C} give A-new, C, B, because current entries are
        /// appended only when AchievementComparer matches none in modified. If one side is null,
        /// the other is returned unchanged.
        /// </summary>
        public static THashSet<Achievement> MergeAchievements(THashSet<Achievement> current, THashSet<Achievement> modified)
        {
            if (modified == null)
            {
                return current;
            }

            if (current == null)
            {
                return modified;
            }

            var union = modified.ToList();

            union.AddRange(current.Except(modified, new AchievementComparer()));

            // we want to update our current tally with whatever we got in our update
            // however, we want to keep any achievements that the update does not include
            return new THashSet<Achievement>(union);
        }

        /// <summary>
        /// Picks achievements from the update that count as newly completed. With noNewCheck, any
        /// completed one qualifies; otherwise only those that are new and completed. Ones already
        /// completed in current are then dropped, so a null update gives an empty list.
        /// </summary>
        public static List<Achievement> GetNewCompletedAchievements(THashSet<Achievement> current, THashSet<Achievement> modified, bool noNewCheck)
        {
            if (modified == null)
            {
                return new List<Achievement>();
            }

            // For example, with noNewCheck false, a completed achievement that is not flagged as
            // new is skipped even if current lacks it.
            var newAchievements = modified.Where(a => (noNewCheck && a.IsCompleted()) || a.IsNewAndCompleted()).ToList();

            if (current != null)
            {
                newAchievements = newAchievements.Except(current.Where(AchievementExtension.IsCompleted), new AchievementComparer()).ToList();
            }

            return newAchievements;
        }

        public int InventoryPurchasedSlots
        {
            get
            {
                return profile.InventoryPurchasedSlots;
            }
        }

        /// <summary>
        /// Adds purchased slots to the configured base count. For example, 5 purchased plus a base
        /// of 20 gives 25.
        /// </summary>
        public int InventorySlotsTotal
        {
            get
            {
                return profile.InventoryPurchasedSlots + settings.Config.InventorySlots;
            }
        }

        public int MarketPurchasedSlots
        {
            get
            {
                return profile.MarketPurchasedSlots;
            }
            set
            {
                profile.MarketPurchasedSlots = value;
            }
        }

        public List<MarketItem> MarketItemsOnSale
        {
            get
            {
                // A missing list yields a fresh empty list that is not stored, so items added to
                // the returned list are lost. InventoryItems below stores its empty list instead.
                return profile.MarketItems ?? new List<MarketItem>();
            }
            set
            {
                profile.MarketItems = value;
            }

        }

        public List<InventoryItem> InventoryItems
        {
            get
            {
                // The empty list is stored in the record, so later additions through this property
                // persist. PendingInventoryItems does the same.
                if (profile.InventoryItems == null)
                {
                    profile.InventoryItems = new List<InventoryItem>(0);
                }

                return profile.InventoryItems;
            }
            set
            {
                profile.InventoryItems = value;
            }
        }

        public List<InventoryItem> PendingInventoryItems
        {
            get
            {
                if (profile.PendingInventoryItems == null)
                {
                    profile.PendingInventoryItems = new List<InventoryItem>(0);
                }

                return profile.PendingInventoryItems;
            }
            set
            {
                profile.PendingInventoryItems = value;
            }
        }

        /// <summary>
        /// Linear search that returns the first item with the id, or null when none matches.
        /// </summary>
        public InventoryItem GetInventoryItem(int id)
        {
            foreach (var item in InventoryItems)
            {
                if (item.Id == id)
                {
                    return item;
                }
            }
            return null;
        }

        /// <summary>
        /// Returns the amount on the first item holding this consumable, or 0 when there are no
        /// items or none match. GetCarBooster works the same way for boosters.
        /// </summary>
        public int GetConsumable(EVTELIX.Network.Thrift.Model.Consumable consumable)
        {
            if (profile.InventoryItems == null)
            {
                return 0;
            }

            foreach (var item in profile.InventoryItems)
            {
                if (item.Consumable == consumable)
                {
                    return item.Amount;
                }
            }

            return 0;
        }

        public int GetCarBooster(CarBooster booster)
        {
            if (profile.InventoryItems == null)
            {
                return 0;
            }

            foreach (var item in profile.InventoryItems)
            {
                if (item.CarBooster == booster)
                {
                    return item.Amount;
                }
            }

            return 0;
        }

        public Dictionary<long, int> PlayerCarLikes
        {
            get
            {
                return profile.PlayerCarLikes;
            }
        }

        public int PlayerCarLikesTotal
        {
            get
            {
                // Adds up the like counts of all cars, or gives 0 when no like map exists.
                return PlayerCarLikes != null ? PlayerCarLikes.Sum(x => x.Value) : 0;
            }
        }

        public int GetLikes(PlayerCars.PlayerCar playerCar)
        {
            // Cars missing from the like map, or a missing map, give 0.
            return profile.PlayerCarLikes != null && profile.PlayerCarLikes.ContainsKey(playerCar.Id) ? profile.PlayerCarLikes[playerCar.Id] : 0;
        }

        public TuningTestRacesData GetTuningTestRaces(long carId)
        {
            // Returns null for cars with no recorded tuning races.
            return tuningTestRaces.TryGetValue(carId, out var ttrd) ? ttrd : null;
        }

        /// <summary>
        /// Creates the per-car container the first time a car gets a race, then delegates storage
        /// by distance and surface to it.
        /// </summary>
        public void AddTuningRace(long carId, Distance distance, Surface surface, TuningTestRaceData tuningTestRaceData)
        {
            if (!tuningTestRaces.ContainsKey(carId))
            {
                tuningTestRaces.Add(carId, new TuningTestRacesData
                {
                    CarId = carId,
                    TestRaces = new Dictionary<TuningTestdriveKey, List<TuningTestRaceData>>()
                });
            }
            tuningTestRaces[carId].AddRaceData(distance, surface, tuningTestRaceData);
        }

        #region crew

        public int ManagerRacesCount
        {
            get
            {
                return profile.ManagerRacesCount;
            }
            set
            {
                profile.ManagerRacesCount = value;
            }
        }

        public int PromoterRacesCount
        {
            get
            {
                return profile.PromoterRacesCount;
            }
            set
            {
                profile.PromoterRacesCount = value;
            }
        }


        /// <summary>
        /// The collection of crew member tendencies built up after races
        /// </summary>
        public Dictionary<CrewSpeciality, CrewMember> Crew
        {
            get
            {
                return profile.Crew;
            }
        }

        /// <summary>
        /// Returns null when the crew map is missing or has no member for this speciality, since
        /// TryGetValue leaves the default.
        /// </summary>
        public CrewMember GetCrewMember(CrewSpeciality spec)
        {
            if (Crew == null)
            {
                return null;
            }

            Crew.TryGetValue(spec, out var member);
            return member;
        }
        #endregion

        public CarClassLevel BestLevel
        {
            get
            {
                return profile.BestLevel;
            }
        }

        public CarClassTier HighestUnlockedCarClass
        {
            get
            {
                return profile.HighestUnlockedCarClass;
            }
        }

        public LeagueLevelRating BestLeagueLevelRating
        {
            get
            {
                return profile.BestLeagueLevelRating;
            }
        }

        public Dictionary<CarClassLevel, LeagueLevelRating> BestRatings
        {
            get
            {
                return profile.BestRatings;
            }
        }

        public License License
        {
            get
            {
                return profile.License;
            }
            set
            {
                profile.License = value;
            }
        }

        public List<int> CarsUnlockedForPurchase
        {
            get
            {
                // Returns a new list each call, so changes to it do not reach the record. It is
                // empty when the field is not flagged as set.
                return profile.__isset.unlockedCars ? profile.UnlockedCars.ToList() : new List<int>();
            }
        }

        public List<int> CustomizationAssetsUnlockedForPurchase
        {
            get
            {
                return profile.__isset.unlockedDecals ? profile.UnlockedDecals.ToList() : new List<int>();
            }
        }

        public LeagueLevelRating GetRating(PlayerCars.PlayerCar playerCar)
        {
            // Cars without a stored rating get LeagueLevelRating.Initial().
            return profile.PlayerCarRatings != null && profile.PlayerCarRatings.ContainsKey(playerCar.Id) ? profile.PlayerCarRatings[playerCar.Id] : LeagueLevelRating.Initial();
        }

        public bool UnlockAllIAPPurchased
        {
            get
            {
                return profile.AllAccessIAPPurchased;
            }
        }

        #region TEAM
        /// <summary>
        /// The team join time as a Unix timestamp. It is the reference point for both cooldown
        /// methods below.
        /// </summary>
        public int LastTeamAction
        {
            get
            {
                return profile.TeamJoinTime;
            }
        }

        public long TeamId
        {
            get
            {
                return profile.TeamId;
            }
            set
            {
                profile.TeamId = value;
            }
        }

        public bool HasTeam
        {
            get
            {
                // A team counts only when the id is both flagged as set and positive.
                return profile.__isset.teamId && profile.TeamId > 0;
            }
        }

        public bool IsInTeam
        {
            get
            {
                // Candidates have a team id but are not counted as in the team.
                return HasTeam && !IsTeamCandidate;
            }
        }

        public bool IsTeamMember
        {
            get
            {
                return HasTeam && TeamPosition == Network.Thrift.Model.TeamPosition.MEMBER;
            }
        }

        public bool IsTeamLeader
        {
            get
            {
                return HasTeam && TeamPosition == Network.Thrift.Model.TeamPosition.LEADER;
            }
        }

        public bool IsTeamCandidate
        {
            get
            {
                return HasTeam && TeamPosition == Network.Thrift.Model.TeamPosition.CANDIDATE;
            }
        }

        public Network.Thrift.Model.TeamPosition TeamPosition
        {
            get
            {
                // An unset position reads as MEMBER, so a profile with a team but no stored
                // position counts as a member.
                return profile.__isset.teamPosition
                    ? profile.TeamPosition
                    : Network.Thrift.Model.TeamPosition.MEMBER;
            }
            set
            {
                profile.TeamPosition = value;
            }
        }

        /// <summary>
        /// Returns the seconds left of the join cooldown, or 0 once it has passed. For example,
        /// with a cooldown of 3600 and 1000.4 seconds elapsed, the fraction is truncated and 2600
        /// is returned.
        /// </summary>
        public int CheckTeamCooldown()
        {
            var cooldown = settings.Config.TeamConfig.TeamJoinCooldownInSeconds;
            var diff = settings.CurrentServerTime - DateUtils.FromUnixTimestamp(LastTeamAction);
            return diff.TotalSeconds < cooldown ? cooldown - (int)diff.TotalSeconds : 0;
        }

        /// <summary>
        /// Returns the timestamp at which the cooldown ends while it is still running, otherwise 0.
        /// For example, join time 1000 and cooldown 3600 give 4600 at time 4000, and 0 from time
        /// 4600 on.
        /// </summary>
        public int TeamCooldownTimestamp()
        {
            var result = LastTeamAction + settings.Config.TeamConfig.TeamJoinCooldownInSeconds;
            return settings.CurrentServerTimestamp < result ? result : 0;
        }

        /// <summary>
        /// Only team leaders are affected. The lobby tile mark is added while join requests are
        /// pending and removed when there are none.
        /// </summary>
        public void UpdateLobbyTeamTileMark(int requestsCount)
        {
            if (!IsTeamLeader)
            {
                return;
            }

            var desktops = 4;
            if (requestsCount > 0)
            {
                CrossSessionData.AddDesktopNewTile(desktops);
            }
            else
            {
                CrossSessionData.RemoveDesktopNewTile(desktops);
            }
        }
        #endregion

        public Dictionary<Coupon, int> Coupons
        {
            get
            {
                // A missing map yields an unstored empty dictionary, so additions to the returned
                // object are lost. The CustomizationCouponsCount setter creates and stores a map
                // instead.
                return profile.Coupons ?? new Dictionary<Coupon, int>();
            }
        }

        public int CustomizationCouponsCount
        {
            get
            {
                return profile.Coupons != null && profile.Coupons.ContainsKey(Coupon.CUSTOMIZATION) ? profile.Coupons[Coupon.CUSTOMIZATION] : 0;
            }
            set
            {
                // Creates and stores the coupon map on first write, then inserts or overwrites the
                // customization entry.
                if (profile.Coupons == null)
                {
                    profile.Coupons = new Dictionary<Coupon, int>();
                }

                if (profile.Coupons.ContainsKey(Coupon.CUSTOMIZATION))
                {
                    profile.Coupons[Coupon.CUSTOMIZATION] = value;
                }
                else
                {
                    profile.Coupons.Add(Coupon.CUSTOMIZATION, value);
                }
            }
        }

        public bool Subscribed
        {
            get
            {
                return profile.SubscribedToMarketingBullshit;
            }
        }

        /// <summary>
        /// Delegates to the overload below with this profile's subscriptions and the current server
        /// timestamp.
        /// </summary>
        public EVTELIX.Network.Thrift.Model.Subscription GetActiveSubscriptionOfType(EVTELIX.Network.Thrift.Model.SubscriptionType type, int activationThresholdInSeconds = 0)
        {
            return GetActiveSubscriptionOfType(profile.Subscriptions, type, settings.CurrentServerTimestamp, activationThresholdInSeconds);
        }

        /// <summary>
        /// Returns the first subscription of the type that is active at currentTime, or null. The
        /// threshold makes a subscription count that many seconds before activation, and a
        /// TimeExpire of -1 means no expiry. For example, activation at 1000 with threshold 60
        /// already matches at 950.
        /// </summary>
        public EVTELIX.Network.Thrift.Model.Subscription GetActiveSubscriptionOfType(List<EVTELIX.Network.Thrift.Model.Subscription> subscriptions, EVTELIX.Network.Thrift.Model.SubscriptionType type, int currentTime, int threshold = 0)
        {
            if (subscriptions == null)
            {
                return null;
            }

            foreach (var sub in subscriptions)
            {
                if (sub.Type == type && currentTime >= sub.TimeActivated - threshold && (currentTime <= sub.TimeExpire || sub.TimeExpire == -1))
                {
                    return sub;
                }
            }

            return null;
        }

        /// <summary>
        /// Returns the first subscription of any type active at currentTime, with no threshold, or
        /// null when none is active.
        /// </summary>
        public Subscription GetActiveSubscription(int currentTime)
        {
            if (profile.Subscriptions == null)
            {
                return null;
            }

            foreach (var sub in profile.Subscriptions)
            {
                if (currentTime >= sub.TimeActivated && (currentTime <= sub.TimeExpire || sub.TimeExpire == -1))
                {
                    return sub;
                }
            }

            return null;
        }

        /// <summary>
        /// Inspects only the first active subscription that GetActiveSubscription returns, checking
        /// its products for the lifetime sub-type.
        /// </summary>
        public bool IsLifetimeSubBought()
        {
            var subscription = GetActiveSubscription(settings.CurrentServerTimestamp);
            return subscription != null && subscription.Products.Any(p => p.SubscriptionSubType == SubscriptionSubType.GOLD_PASS_LIFETIME);
        }

        public Dictionary<SpecialAppearance, Price> SpecialEventsAwards
        {
            get { return profile.SpecialEventsAwards; }
            set { profile.SpecialEventsAwards = value; }
        }

        public int PrivacyPolicyAgreementTimestamp
        {
            get
            {
                return profile.PrivacyPolicyAgreementTimestamp;
            }
        }

        /// <summary>
        /// Kept only on this object, not in the network record. It is persisted through ProfileData
        /// only when it has a value.
        /// </summary>
        public UnlockableContent? LastTuningTutorial { get; set; }

        public List<RealPrizeInfo> RealPrizes
        {
            get { return profile.RealPrizes; }
        }

        /// <summary>
        /// Matches inventory items by id alone. Update relies on this when it removes deleted
        /// pending items with Except.
        /// </summary>
        private class InventoryItemEqualityComparer : IEqualityComparer<InventoryItem>
        {

            public bool Equals(InventoryItem x, InventoryItem y)
            {
                return x.Id == y.Id;
            }

            public int GetHashCode(InventoryItem obj)
            {
                return obj.Id.GetHashCode();
            }
        }
    }
}
