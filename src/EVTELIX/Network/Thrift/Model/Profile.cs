/*
 * Holds a player profile record and moves it to and from a Thrift protocol stream. Each property
 * setter stores its value and raises the matching flag in the public __isset struct. Write sends
 * only flagged fields, and for reference types only non-null ones, in ascending field ID order,
 * then closes with a stop marker. Read walks fields until that marker, dispatching on field ID and
 * wire type and assigning through the same setters, so the flags come back on. Equals, GetHashCode
 * and ToString also consult the flags, so an unset field never affects comparison, hashing or text
 * no matter what its backing value holds. Read clears nothing first, so an instance reused for a
 * second Read keeps any field the new stream lacks.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using Thrift;
using Thrift.Collections;
using System.Linq;
using Thrift.Protocol;
using Thrift.Transport;

namespace EVTELIX.Network.Thrift.Model {
  /// <summary>
  /// Implements TBase, so protocol code can call Read and Write on it as on any other Thrift
  /// struct. Nested values such as Achievement, CrewMember or LeagueLevelRating are read and
  /// written through their own Read and Write, so their bytes sit inline inside this struct's
  /// bytes. The Serializable attribute, also on Isset, lets .NET runtime serialization carry the
  /// flag struct along with the backing fields.
  /// </summary>
  [System.Serializable]
  public class Profile : TBase {

    /// <summary>
    /// One flag per wire field, each named after its field, recording whether a value has been
    /// assigned. A new struct has every bool false, so a fresh Profile has nothing set. Flags turn
    /// on only through the property setters or direct writes to the public __isset field. Nothing
    /// in the class turns one back off, so leaving a field out of Write after it was assigned means
    /// writing false into its flag directly.
    /// </summary>
    [System.Serializable]
    public struct Isset {
      public bool version;
      public bool username;
      public bool funds;
      public bool facebookId;
      public bool passwordSet;
      public bool email;
      public bool emailConfirmed;
      public bool unlockedContent;
      public bool clan;
      public bool license;
      public bool achievements;
      public bool premiumFunds;
      public bool crew;
      public bool managerRacesCount;
      public bool achievementPoints;
      public bool emailInvalid;
      public bool clanPoints;
      public bool clanRank;
      public bool clanChangedTime;
      public bool achievementLevel;
      public bool unlockedCars;
      public bool unlockedDecals;
      public bool inventoryPurchasedSlots;
      public bool inventoryItems;
      public bool pendingInventoryItems;
      public bool subscribedToMarketingBullshit;
      public bool lastUsedPlayerCarId;
      public bool marketItems;
      public bool achievementLevelVersion;
      public bool marketPurchasedSlots;
      public bool id;
      public bool countryId;
      public bool googleId;
      public bool facebookLiked;
      public bool teamId;
      public bool teamPosition;
      public bool teamPoints;
      public bool playerCarLikes;
      public bool teamJoinTime;
      public bool timeCreated;
      public bool playerCarWinRatios;
      public bool hiddenProfile;
      public bool highestUnlockedCarClass;
      public bool twitterFollowed;
      public bool youtubeSubscribed;
      public bool nnCommunityJoined;
      public bool prizeCards;
      public bool addPendingInventoryItems;
      public bool deletePendingInventoryItems;
      public bool tickers;
      public bool gameCenterPlayerId;
      public bool specialOffers;
      public bool premiumOffered;
      public bool promoterRacesCount;
      public bool instagramFollowed;
      public bool careerStageObsolette;
      public bool careerRaceObsolette;
      public bool coupons;
      public bool someCarTestDriven;
      public bool playerCarRatings;
      public bool bestLeagueLevelRating;
      public bool bestLevel;
      public bool subscriptions;
      public bool questProgresses;
      public bool prizeboxes;
      public bool usedVideoOffers;
      public bool gifts;
      public bool completedClientActions;
      public bool allAccessIAPPurchased;
      public bool vip;
      public bool bestRatings;
      public bool specialEventsAwards;
      public bool telegramFollowed;
      public bool privacyPolicyAgreementTimestamp;
      public bool hiddenId;
      public bool realPrizes;
    }

    /// <summary>
    /// Leaves every backing field at its default and every flag false. Write on a new instance
    /// emits only the struct begin, the stop marker and the struct end, and ToString gives
    /// "Profile()".
    /// </summary>
    public Profile() {
    }

    /// <summary>
    /// Field 1, sent as I32. Every property in the class follows the pattern shown here: a private
    /// backing field, a getter that returns it unconditionally, and a setter that raises the flag
    /// and stores the value.
    /// </summary>
    private int _version;
    public int Version {
      // The getter ignores the flag, so an unset Version reads as 0. Reading __isset.version is
      // the only way to tell "never sent" from "sent as 0".
      get {
        return _version;
      }
      set {
        // The flag goes on for any assigned value, including 0 or a negative number; the setter
        // does no range or null check of its own.
        __isset.version = true;
        this._version = value;
      }
    }

    /// <summary>
    /// Field 2, sent as String. Assigning null still raises the flag, but Write and ToString also
    /// require a non-null value, so a null Username is left off the wire and out of the text.
    /// Equals still treats it as set and compares it with Object.Equals.
    /// </summary>
    private string _username;
    public string Username {
      get {
        return _username;
      }
      set {
        __isset.username = true;
        this._username = value;
      }
    }

    /// <summary>
    /// Field 3, I32. A value type like this has no null state, so the flag alone decides whether
    /// Write includes it.
    /// </summary>
    private int _funds;
    public int Funds {
      get {
        return _funds;
      }
      set {
        __isset.funds = true;
        this._funds = value;
      }
    }

    /// <summary>
    /// Field 5, String. ID 4 has no case in Read and is skipped through the default branch. The
    /// same set-but-null rule as Username applies here.
    /// </summary>
    private string _facebookId;
    public string FacebookId {
      get {
        return _facebookId;
      }
      set {
        __isset.facebookId = true;
        this._facebookId = value;
      }
    }

    /// <summary>
    /// Field 7, Bool. A false value with its flag on is still written, so a receiver can tell an
    /// explicit false from an absent field. ID 6 is skipped by Read.
    /// </summary>
    private bool _passwordSet;
    public bool PasswordSet {
      get {
        return _passwordSet;
      }
      set {
        __isset.passwordSet = true;
        this._passwordSet = value;
      }
    }

    /// <summary>
    /// Field 8, String, handled like the other string fields: written only when the flag is on and
    /// the value is non-null.
    /// </summary>
    private string _email;
    public string Email {
      get {
        return _email;
      }
      set {
        __isset.email = true;
        this._email = value;
      }
    }

    /// <summary>
    /// Field 9, Bool. Read takes it only when the incoming field is typed Bool. Any other wire type
    /// under ID 9 is skipped and leaves both the value and the flag as they were.
    /// </summary>
    private bool _emailConfirmed;
    public bool EmailConfirmed {
      get {
        return _emailConfirmed;
      }
      set {
        __isset.emailConfirmed = true;
        this._emailConfirmed = value;
      }
    }

    /// <summary>
    /// Field 10 travels as Thrift type String but goes through ReadBinary and WriteBinary, so it
    /// holds raw bytes rather than decoded text. The setter stores the array reference it is given,
    /// so later changes to the caller's array appear here and in the next Write.
    /// </summary>
    private byte[] _unlockedContent;
    public byte[] UnlockedContent {
      get {
        return _unlockedContent;
      }
      set {
        __isset.unlockedContent = true;
        this._unlockedContent = value;
      }
    }

    /// <summary>
    /// Field 12, I32. It is declared before License, whose ID is 11, but Write follows ID order, so
    /// on the wire License comes first.
    /// </summary>
    private int _clan;
    public int Clan {
      get {
        return _clan;
      }
      set {
        __isset.clan = true;
        this._clan = value;
      }
    }

    /// <summary>
    /// Field 11, I32 on the wire, turned into License by a plain cast with no range check in this
    /// code, so any integer in the stream is kept. Write casts it back to int.
    /// </summary>
    private License _license;
    public License License {
      get {
        return _license;
      }
      set {
        __isset.license = true;
        this._license = value;
      }
    }

    /// <summary>
    /// Field 15, a Thrift Set of Achievement structs. Each occurrence in a stream replaces the
    /// whole set with a new instance, so a reference taken before Read stops reflecting the profile
    /// afterwards.
    /// </summary>
    private THashSet<Achievement> _achievements;
    public THashSet<Achievement> Achievements {
      get {
        return _achievements;
      }
      set {
        __isset.achievements = true;
        this._achievements = value;
      }
    }

    /// <summary>
    /// Field 16, I32. IDs 13, 14 and 17 have no case in Read and are skipped.
    /// </summary>
    private int _premiumFunds;
    public int PremiumFunds {
      get {
        return _premiumFunds;
      }
      set {
        __isset.premiumFunds = true;
        this._premiumFunds = value;
      }
    }

    /// <summary>
    /// Field 18, a Map whose CrewSpeciality keys go over the wire as I32 and whose values are
    /// CrewMember structs. Read fills it by indexer assignment, so a key repeated in the stream
    /// keeps its last value instead of throwing.
    /// </summary>
    private Dictionary<CrewSpeciality, CrewMember> _crew;
    public Dictionary<CrewSpeciality, CrewMember> Crew {
      get {
        return _crew;
      }
      set {
        __isset.crew = true;
        this._crew = value;
      }
    }

    /// <summary>
    /// Field 19, I32, sent whenever its flag is on, even at 0.
    /// </summary>
    private int _managerRacesCount;
    public int ManagerRacesCount {
      get {
        return _managerRacesCount;
      }
      set {
        __isset.managerRacesCount = true;
        this._managerRacesCount = value;
      }
    }

    /// <summary>
    /// Field 20, I32.
    /// </summary>
    private int _achievementPoints;
    public int AchievementPoints {
      get {
        return _achievementPoints;
      }
      set {
        __isset.achievementPoints = true;
        this._achievementPoints = value;
      }
    }

    /// <summary>
    /// Field 21, Bool, independent of EmailConfirmed: Read and Write handle each under its own ID.
    /// </summary>
    private bool _emailInvalid;
    public bool EmailInvalid {
      get {
        return _emailInvalid;
      }
      set {
        __isset.emailInvalid = true;
        this._emailInvalid = value;
      }
    }

    /// <summary>
    /// Field 22, I32.
    /// </summary>
    private int _clanPoints;
    public int ClanPoints {
      get {
        return _clanPoints;
      }
      set {
        __isset.clanPoints = true;
        this._clanPoints = value;
      }
    }

    /// <summary>
    /// Field 23, I32.
    /// </summary>
    private int _clanRank;
    public int ClanRank {
      get {
        return _clanRank;
      }
      set {
        __isset.clanRank = true;
        this._clanRank = value;
      }
    }

    /// <summary>
    /// Field 24, I32; Read and Write apply no unit or conversion to it.
    /// </summary>
    private int _clanChangedTime;
    public int ClanChangedTime {
      get {
        return _clanChangedTime;
      }
      set {
        __isset.clanChangedTime = true;
        this._clanChangedTime = value;
      }
    }

    /// <summary>
    /// Field 25, I32.
    /// </summary>
    private int _achievementLevel;
    public int AchievementLevel {
      get {
        return _achievementLevel;
      }
      set {
        __isset.achievementLevel = true;
        this._achievementLevel = value;
      }
    }

    /// <summary>
    /// Field 26, a Set of I32. Repeated numbers in the incoming set collapse because THashSet keeps
    /// one copy of each value, so Count after Read can be lower than the count in the wire header,
    /// and a later Write then declares the smaller count.
    /// </summary>
    private THashSet<int> _unlockedCars;
    public THashSet<int> UnlockedCars {
      get {
        return _unlockedCars;
      }
      set {
        __isset.unlockedCars = true;
        this._unlockedCars = value;
      }
    }

    /// <summary>
    /// Field 27, a Set of I32, read and written the same way as UnlockedCars under its own ID.
    /// </summary>
    private THashSet<int> _unlockedDecals;
    public THashSet<int> UnlockedDecals {
      get {
        return _unlockedDecals;
      }
      set {
        __isset.unlockedDecals = true;
        this._unlockedDecals = value;
      }
    }

    /// <summary>
    /// Field 29, I32. ID 28 has no case in Read.
    /// </summary>
    private int _inventoryPurchasedSlots;
    public int InventoryPurchasedSlots {
      get {
        return _inventoryPurchasedSlots;
      }
      set {
        __isset.inventoryPurchasedSlots = true;
        this._inventoryPurchasedSlots = value;
      }
    }

    /// <summary>
    /// Field 30, a List of InventoryItem structs. Unlike the sets, a list keeps order and
    /// duplicates exactly as read, and Write sends them back in that order.
    /// </summary>
    private List<InventoryItem> _inventoryItems;
    public List<InventoryItem> InventoryItems {
      get {
        return _inventoryItems;
      }
      set {
        __isset.inventoryItems = true;
        this._inventoryItems = value;
      }
    }

    /// <summary>
    /// Field 31, also a List of InventoryItem, but a separate wire field from InventoryItems and
    /// from the lists at IDs 59 and 60. Each is read, written and compared independently.
    /// </summary>
    private List<InventoryItem> _pendingInventoryItems;
    public List<InventoryItem> PendingInventoryItems {
      get {
        return _pendingInventoryItems;
      }
      set {
        __isset.pendingInventoryItems = true;
        this._pendingInventoryItems = value;
      }
    }

    /// <summary>
    /// Field 32, Bool.
    /// </summary>
    private bool _subscribedToMarketingBullshit;
    public bool SubscribedToMarketingBullshit {
      get {
        return _subscribedToMarketingBullshit;
      }
      set {
        __isset.subscribedToMarketingBullshit = true;
        this._subscribedToMarketingBullshit = value;
      }
    }

    /// <summary>
    /// Field 33, I64. Read accepts it only when the wire type is I64, so a 32-bit value under this
    /// ID is skipped rather than widened.
    /// </summary>
    private long _lastUsedPlayerCarId;
    public long LastUsedPlayerCarId {
      get {
        return _lastUsedPlayerCarId;
      }
      set {
        __isset.lastUsedPlayerCarId = true;
        this._lastUsedPlayerCarId = value;
      }
    }

    /// <summary>
    /// Field 34, a List of MarketItem structs, rebuilt from nothing each time the field appears in
    /// a stream.
    /// </summary>
    private List<MarketItem> _marketItems;
    public List<MarketItem> MarketItems {
      get {
        return _marketItems;
      }
      set {
        __isset.marketItems = true;
        this._marketItems = value;
      }
    }

    /// <summary>
    /// Field 35, I32.
    /// </summary>
    private int _achievementLevelVersion;
    public int AchievementLevelVersion {
      get {
        return _achievementLevelVersion;
      }
      set {
        __isset.achievementLevelVersion = true;
        this._achievementLevelVersion = value;
      }
    }

    /// <summary>
    /// Field 36, I32.
    /// </summary>
    private int _marketPurchasedSlots;
    public int MarketPurchasedSlots {
      get {
        return _marketPurchasedSlots;
      }
      set {
        __isset.marketPurchasedSlots = true;
        this._marketPurchasedSlots = value;
      }
    }

    /// <summary>
    /// Field 39, I64. IDs 37 and 38 are skipped by Read.
    /// </summary>
    private long _id;
    public long Id {
      get {
        return _id;
      }
      set {
        __isset.id = true;
        this._id = value;
      }
    }

    /// <summary>
    /// Field 41, I32. ID 40 is skipped by Read.
    /// </summary>
    private int _countryId;
    public int CountryId {
      get {
        return _countryId;
      }
      set {
        __isset.countryId = true;
        this._countryId = value;
      }
    }

    /// <summary>
    /// Field 42, String, subject to the same null rule as the other string fields.
    /// </summary>
    private string _googleId;
    public string GoogleId {
      get {
        return _googleId;
      }
      set {
        __isset.googleId = true;
        this._googleId = value;
      }
    }

    /// <summary>
    /// Field 43, Bool.
    /// </summary>
    private bool _facebookLiked;
    public bool FacebookLiked {
      get {
        return _facebookLiked;
      }
      set {
        __isset.facebookLiked = true;
        this._facebookLiked = value;
      }
    }

    /// <summary>
    /// Field 44, I64, the same width as Id and LastUsedPlayerCarId.
    /// </summary>
    private long _teamId;
    public long TeamId {
      get {
        return _teamId;
      }
      set {
        __isset.teamId = true;
        this._teamId = value;
      }
    }

    /// <summary>
    /// Field 45, I32, cast to TeamPosition with no range check in this code, and cast back to int
    /// in Write.
    /// </summary>
    private TeamPosition _teamPosition;
    public TeamPosition TeamPosition {
      get {
        return _teamPosition;
      }
      set {
        __isset.teamPosition = true;
        this._teamPosition = value;
      }
    }

    /// <summary>
    /// Field 46, I32.
    /// </summary>
    private int _teamPoints;
    public int TeamPoints {
      get {
        return _teamPoints;
      }
      set {
        __isset.teamPoints = true;
        this._teamPoints = value;
      }
    }

    /// <summary>
    /// Field 47, a Map from I64 keys to I32 values. Write walks Keys and looks up each value again,
    /// so the map must not change while Write runs, or the Dictionary enumeration throws.
    /// </summary>
    private Dictionary<long, int> _playerCarLikes;
    public Dictionary<long, int> PlayerCarLikes {
      get {
        return _playerCarLikes;
      }
      set {
        __isset.playerCarLikes = true;
        this._playerCarLikes = value;
      }
    }

    /// <summary>
    /// Field 48, I32.
    /// </summary>
    private int _teamJoinTime;
    public int TeamJoinTime {
      get {
        return _teamJoinTime;
      }
      set {
        __isset.teamJoinTime = true;
        this._teamJoinTime = value;
      }
    }

    /// <summary>
    /// Field 49, I32.
    /// </summary>
    private int _timeCreated;
    public int TimeCreated {
      get {
        return _timeCreated;
      }
      set {
        __isset.timeCreated = true;
        this._timeCreated = value;
      }
    }

    /// <summary>
    /// Field 52, a Map from I64 keys to WinRatio structs. IDs 50 and 51 are skipped by Read.
    /// </summary>
    private Dictionary<long, WinRatio> _playerCarWinRatios;
    public Dictionary<long, WinRatio> PlayerCarWinRatios {
      get {
        return _playerCarWinRatios;
      }
      set {
        __isset.playerCarWinRatios = true;
        this._playerCarWinRatios = value;
      }
    }

    /// <summary>
    /// Field 53, Bool.
    /// </summary>
    private bool _hiddenProfile;
    public bool HiddenProfile {
      get {
        return _hiddenProfile;
      }
      set {
        __isset.hiddenProfile = true;
        this._hiddenProfile = value;
      }
    }

    /// <summary>
    /// Field 54, a single nested CarClassTier struct. Read builds a new instance and lets it
    /// consume its own fields from the stream before control returns to this struct's loop.
    /// </summary>
    private CarClassTier _highestUnlockedCarClass;
    public CarClassTier HighestUnlockedCarClass {
      get {
        return _highestUnlockedCarClass;
      }
      set {
        __isset.highestUnlockedCarClass = true;
        this._highestUnlockedCarClass = value;
      }
    }

    /// <summary>
    /// Field 55, Bool.
    /// </summary>
    private bool _twitterFollowed;
    public bool TwitterFollowed {
      get {
        return _twitterFollowed;
      }
      set {
        __isset.twitterFollowed = true;
        this._twitterFollowed = value;
      }
    }

    /// <summary>
    /// Field 56, Bool.
    /// </summary>
    private bool _youtubeSubscribed;
    public bool YoutubeSubscribed {
      get {
        return _youtubeSubscribed;
      }
      set {
        __isset.youtubeSubscribed = true;
        this._youtubeSubscribed = value;
      }
    }

    /// <summary>
    /// Field 57, Bool.
    /// </summary>
    private bool _nnCommunityJoined;
    public bool NnCommunityJoined {
      get {
        return _nnCommunityJoined;
      }
      set {
        __isset.nnCommunityJoined = true;
        this._nnCommunityJoined = value;
      }
    }

    /// <summary>
    /// Field 58, a List of PrizeCard structs.
    /// </summary>
    private List<PrizeCard> _prizeCards;
    public List<PrizeCard> PrizeCards {
      get {
        return _prizeCards;
      }
      set {
        __isset.prizeCards = true;
        this._prizeCards = value;
      }
    }

    /// <summary>
    /// Field 59, a List of InventoryItem structs: the same element type as InventoryItems and
    /// PendingInventoryItems, but a distinct wire field with its own flag.
    /// </summary>
    private List<InventoryItem> _addPendingInventoryItems;
    public List<InventoryItem> AddPendingInventoryItems {
      get {
        return _addPendingInventoryItems;
      }
      set {
        __isset.addPendingInventoryItems = true;
        this._addPendingInventoryItems = value;
      }
    }

    /// <summary>
    /// Field 60, a List of plain I32 values rather than structs, so Read and Write move bare
    /// integers with no nested Read or Write.
    /// </summary>
    private List<int> _deletePendingInventoryItems;
    public List<int> DeletePendingInventoryItems {
      get {
        return _deletePendingInventoryItems;
      }
      set {
        __isset.deletePendingInventoryItems = true;
        this._deletePendingInventoryItems = value;
      }
    }

    /// <summary>
    /// Field 61, a List of Ticker structs.
    /// </summary>
    private List<Ticker> _tickers;
    public List<Ticker> Tickers {
      get {
        return _tickers;
      }
      set {
        __isset.tickers = true;
        this._tickers = value;
      }
    }

    /// <summary>
    /// Field 62, String.
    /// </summary>
    private string _gameCenterPlayerId;
    public string GameCenterPlayerId {
      get {
        return _gameCenterPlayerId;
      }
      set {
        __isset.gameCenterPlayerId = true;
        this._gameCenterPlayerId = value;
      }
    }

    /// <summary>
    /// Field 63, a List of SpecialOffer structs.
    /// </summary>
    private List<SpecialOffer> _specialOffers;
    public List<SpecialOffer> SpecialOffers {
      get {
        return _specialOffers;
      }
      set {
        __isset.specialOffers = true;
        this._specialOffers = value;
      }
    }

    /// <summary>
    /// Field 64, Bool.
    /// </summary>
    private bool _premiumOffered;
    public bool PremiumOffered {
      get {
        return _premiumOffered;
      }
      set {
        __isset.premiumOffered = true;
        this._premiumOffered = value;
      }
    }

    /// <summary>
    /// Field 65, I32.
    /// </summary>
    private int _promoterRacesCount;
    public int PromoterRacesCount {
      get {
        return _promoterRacesCount;
      }
      set {
        __isset.promoterRacesCount = true;
        this._promoterRacesCount = value;
      }
    }

    /// <summary>
    /// Field 66, Bool.
    /// </summary>
    private bool _instagramFollowed;
    public bool InstagramFollowed {
      get {
        return _instagramFollowed;
      }
      set {
        __isset.instagramFollowed = true;
        this._instagramFollowed = value;
      }
    }

    /// <summary>
    /// Field 67, I32. It is still read, written, compared and hashed like any other field.
    /// </summary>
    private int _careerStageObsolette;
    public int CareerStageObsolette {
      get {
        return _careerStageObsolette;
      }
      set {
        __isset.careerStageObsolette = true;
        this._careerStageObsolette = value;
      }
    }

    /// <summary>
    /// Field 68, I32, handled the same way as field 67.
    /// </summary>
    private int _careerRaceObsolette;
    public int CareerRaceObsolette {
      get {
        return _careerRaceObsolette;
      }
      set {
        __isset.careerRaceObsolette = true;
        this._careerRaceObsolette = value;
      }
    }

    /// <summary>
    /// Field 69, a Map whose Coupon keys and int values both travel as I32. The key is converted by
    /// a plain cast with no range check in this code.
    /// </summary>
    private Dictionary<Coupon, int> _coupons;
    public Dictionary<Coupon, int> Coupons {
      get {
        return _coupons;
      }
      set {
        __isset.coupons = true;
        this._coupons = value;
      }
    }

    /// <summary>
    /// Field 70, Bool.
    /// </summary>
    private bool _someCarTestDriven;
    public bool SomeCarTestDriven {
      get {
        return _someCarTestDriven;
      }
      set {
        __isset.someCarTestDriven = true;
        this._someCarTestDriven = value;
      }
    }

    /// <summary>
    /// Field 71, a Map from I64 keys to LeagueLevelRating structs.
    /// </summary>
    private Dictionary<long, LeagueLevelRating> _playerCarRatings;
    public Dictionary<long, LeagueLevelRating> PlayerCarRatings {
      get {
        return _playerCarRatings;
      }
      set {
        __isset.playerCarRatings = true;
        this._playerCarRatings = value;
      }
    }

    /// <summary>
    /// Field 72, a single LeagueLevelRating struct, the same type as the values in PlayerCarRatings
    /// and BestRatings. It needs its flag and a non-null reference to be written.
    /// </summary>
    private LeagueLevelRating _bestLeagueLevelRating;
    public LeagueLevelRating BestLeagueLevelRating {
      get {
        return _bestLeagueLevelRating;
      }
      set {
        __isset.bestLeagueLevelRating = true;
        this._bestLeagueLevelRating = value;
      }
    }

    /// <summary>
    /// Field 73, I32 cast to CarClassLevel. The same type is the key of BestRatings.
    /// </summary>
    private CarClassLevel _bestLevel;
    public CarClassLevel BestLevel {
      get {
        return _bestLevel;
      }
      set {
        __isset.bestLevel = true;
        this._bestLevel = value;
      }
    }

    /// <summary>
    /// Field 76, a List of Subscription structs. IDs 74 and 75 are skipped by Read.
    /// </summary>
    private List<Subscription> _subscriptions;
    public List<Subscription> Subscriptions {
      get {
        return _subscriptions;
      }
      set {
        __isset.subscriptions = true;
        this._subscriptions = value;
      }
    }

    /// <summary>
    /// Field 77, a List of QuestProgress structs.
    /// </summary>
    private List<QuestProgress> _questProgresses;
    public List<QuestProgress> QuestProgresses {
      get {
        return _questProgresses;
      }
      set {
        __isset.questProgresses = true;
        this._questProgresses = value;
      }
    }

    /// <summary>
    /// Field 78, a List of PrizeBox structs.
    /// </summary>
    private List<PrizeBox> _prizeboxes;
    public List<PrizeBox> Prizeboxes {
      get {
        return _prizeboxes;
      }
      set {
        __isset.prizeboxes = true;
        this._prizeboxes = value;
      }
    }

    /// <summary>
    /// Field 80, a Map from VideoOfferType, sent as I32, to VideoOffer structs. ID 79 is skipped by
    /// Read.
    /// </summary>
    private Dictionary<VideoOfferType, VideoOffer> _usedVideoOffers;
    public Dictionary<VideoOfferType, VideoOffer> UsedVideoOffers {
      get {
        return _usedVideoOffers;
      }
      set {
        __isset.usedVideoOffers = true;
        this._usedVideoOffers = value;
      }
    }

    /// <summary>
    /// Field 82, a Map from GiftType, sent as I32, to Gift structs. ID 81 is skipped by Read.
    /// </summary>
    private Dictionary<GiftType, Gift> _gifts;
    public Dictionary<GiftType, Gift> Gifts {
      get {
        return _gifts;
      }
      set {
        __isset.gifts = true;
        this._gifts = value;
      }
    }

    /// <summary>
    /// Field 83, a List whose elements go over the wire as I32 and are cast to ClientAction one by
    /// one.
    /// </summary>
    private List<ClientAction> _completedClientActions;
    public List<ClientAction> CompletedClientActions {
      get {
        return _completedClientActions;
      }
      set {
        __isset.completedClientActions = true;
        this._completedClientActions = value;
      }
    }

    /// <summary>
    /// Field 84, Bool.
    /// </summary>
    private bool _allAccessIAPPurchased;
    public bool AllAccessIAPPurchased {
      get {
        return _allAccessIAPPurchased;
      }
      set {
        __isset.allAccessIAPPurchased = true;
        this._allAccessIAPPurchased = value;
      }
    }

    /// <summary>
    /// Field 85, a nested Vip struct, read into a fresh instance like the other single-struct
    /// fields.
    /// </summary>
    private Vip _vip;
    public Vip Vip {
      get {
        return _vip;
      }
      set {
        __isset.vip = true;
        this._vip = value;
      }
    }

    /// <summary>
    /// Field 86, a Map keyed by CarClassLevel, sent as I32, with LeagueLevelRating struct values.
    /// </summary>
    private Dictionary<CarClassLevel, LeagueLevelRating> _bestRatings;
    public Dictionary<CarClassLevel, LeagueLevelRating> BestRatings {
      get {
        return _bestRatings;
      }
      set {
        __isset.bestRatings = true;
        this._bestRatings = value;
      }
    }

    /// <summary>
    /// Field 87, a Map from SpecialAppearance, sent as I32, to Price structs.
    /// </summary>
    private Dictionary<SpecialAppearance, Price> _specialEventsAwards;
    public Dictionary<SpecialAppearance, Price> SpecialEventsAwards {
      get {
        return _specialEventsAwards;
      }
      set {
        __isset.specialEventsAwards = true;
        this._specialEventsAwards = value;
      }
    }

    /// <summary>
    /// Field 88, Bool.
    /// </summary>
    private bool _telegramFollowed;
    public bool TelegramFollowed {
      get {
        return _telegramFollowed;
      }
      set {
        __isset.telegramFollowed = true;
        this._telegramFollowed = value;
      }
    }

    /// <summary>
    /// Field 89, I32; Read and Write apply no unit or conversion to it.
    /// </summary>
    private int _privacyPolicyAgreementTimestamp;
    public int PrivacyPolicyAgreementTimestamp {
      get {
        return _privacyPolicyAgreementTimestamp;
      }
      set {
        __isset.privacyPolicyAgreementTimestamp = true;
        this._privacyPolicyAgreementTimestamp = value;
      }
    }

    /// <summary>
    /// Field 90, String.
    /// </summary>
    private string _hiddenId;
    public string HiddenId {
      get {
        return _hiddenId;
      }
      set {
        __isset.hiddenId = true;
        this._hiddenId = value;
      }
    }

    /// <summary>
    /// Field 91, a List of RealPrizeInfo structs. It is the highest ID Read recognises, so any
    /// higher ID falls to the default skip.
    /// </summary>
    private List<RealPrizeInfo> _realPrizes;
    public List<RealPrizeInfo> RealPrizes {
      get {
        return _realPrizes;
      }
      set {
        __isset.realPrizes = true;
        this._realPrizes = value;
      }
    }


    /// <summary>
    /// Public and mutable, so callers can check which fields arrived from Read or force one off
    /// before Write. Isset is a struct, so copying it out, as in var f = p.__isset, gives a
    /// snapshot, and changes to the copy do not reach the Profile.
    /// </summary>
    public Isset __isset;

    /// <summary>
    /// Fills this instance from iprot, which must be positioned at the start of a Profile struct.
    /// Fields are handled one at a time in whatever order the stream sends them, each through its
    /// property setter so the matching flag turns on. Fields missing from the stream keep their
    /// current values and flags.
    /// </summary>
    public void Read (TProtocol iprot) {
      iprot.ReadStructBegin();
      while (true)
      {
        // Each field header supplies the numeric ID and the wire type used below. The header's
        // name is not used for dispatch.
        TField field = iprot.ReadFieldBegin();
        // The Stop marker that Write emits last is the only exit from this loop. Without it the
        // loop would read the following bytes as another field header.
        if (field.Type == TType.Stop) { 
          break;
        }
        // Dispatch is by numeric ID alone, so the order of the cases, such as 12 before 11, has no
        // effect on parsing.
        switch (field.ID)
        {
          // Each case checks the wire type before reading. On a mismatch TProtocolUtil.Skip
          // consumes the whole value, which keeps the stream aligned on the next field header and
          // leaves the property and its flag unchanged.
          case 1:
            if (field.Type == TType.I32) {
              Version = iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 2:
            if (field.Type == TType.String) {
              Username = iprot.ReadString();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 3:
            if (field.Type == TType.I32) {
              Funds = iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 5:
            if (field.Type == TType.String) {
              FacebookId = iprot.ReadString();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 7:
            if (field.Type == TType.Bool) {
              PasswordSet = iprot.ReadBool();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 8:
            if (field.Type == TType.String) {
              Email = iprot.ReadString();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 9:
            if (field.Type == TType.Bool) {
              EmailConfirmed = iprot.ReadBool();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          // Binary data arrives under the String wire type, which is why this case checks
          // TType.String even though the property is a byte array.
          case 10:
            if (field.Type == TType.String) {
              UnlockedContent = iprot.ReadBinary();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 12:
            if (field.Type == TType.I32) {
              Clan = iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 11:
            if (field.Type == TType.I32) {
              License = (License)iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 15:
            if (field.Type == TType.Set) {
              {
                // A fresh set is assigned before any element is read, so the flag turns on even
                // for a zero-count set. That empty set then writes back as an empty set rather
                // than being left out.
                Achievements = new THashSet<Achievement>();
                TSet _set0 = iprot.ReadSetBegin();
                // The loop runs exactly the count given in the set header. Each Achievement reads
                // its own nested fields, so the stream must hold that many complete structs.
                for( int _i1 = 0; _i1 < _set0.Count; ++_i1)
                {
                  Achievement _elem2;
                  _elem2 = new Achievement();
                  _elem2.Read(iprot);
                  Achievements.Add(_elem2);
                }
                // ReadSetEnd pairs with ReadSetBegin above and must run before ReadFieldEnd closes
                // the field.
                iprot.ReadSetEnd();
              }
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 16:
            if (field.Type == TType.I32) {
              PremiumFunds = iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 18:
            // A crew field that arrives with any type other than Map is skipped whole, leaving any
            // earlier Crew dictionary in place.
            if (field.Type == TType.Map) {
              {
                Crew = new Dictionary<CrewSpeciality, CrewMember>();
                TMap _map3 = iprot.ReadMapBegin();
                for( int _i4 = 0; _i4 < _map3.Count; ++_i4)
                {
                  CrewSpeciality _key5;
                  CrewMember _val6;
                  // Keys come before values, one pair per pass: an I32 key first, then the
                  // CrewMember struct.
                  _key5 = (CrewSpeciality)iprot.ReadI32();
                  _val6 = new CrewMember();
                  _val6.Read(iprot);
                  // Indexer assignment replaces on a duplicate key. With keys 2, 5, 2 in the
                  // stream, the map ends with two entries, and key 2 holds the second member read.
                  Crew[_key5] = _val6;
                }
                iprot.ReadMapEnd();
              }
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 19:
            if (field.Type == TType.I32) {
              ManagerRacesCount = iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 20:
            if (field.Type == TType.I32) {
              AchievementPoints = iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 21:
            if (field.Type == TType.Bool) {
              EmailInvalid = iprot.ReadBool();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 22:
            if (field.Type == TType.I32) {
              ClanPoints = iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 23:
            if (field.Type == TType.I32) {
              ClanRank = iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 24:
            if (field.Type == TType.I32) {
              ClanChangedTime = iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 25:
            if (field.Type == TType.I32) {
              AchievementLevel = iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 26:
            if (field.Type == TType.Set) {
              {
                // Elements are bare I32 values read inline, with no nested Read call.
                UnlockedCars = new THashSet<int>();
                TSet _set7 = iprot.ReadSetBegin();
                for( int _i8 = 0; _i8 < _set7.Count; ++_i8)
                {
                  int _elem9;
                  _elem9 = iprot.ReadI32();
                  UnlockedCars.Add(_elem9);
                }
                iprot.ReadSetEnd();
              }
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 27:
            if (field.Type == TType.Set) {
              {
                UnlockedDecals = new THashSet<int>();
                TSet _set10 = iprot.ReadSetBegin();
                for( int _i11 = 0; _i11 < _set10.Count; ++_i11)
                {
                  int _elem12;
                  _elem12 = iprot.ReadI32();
                  UnlockedDecals.Add(_elem12);
                }
                iprot.ReadSetEnd();
              }
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 29:
            if (field.Type == TType.I32) {
              InventoryPurchasedSlots = iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 30:
            if (field.Type == TType.List) {
              {
                // A new list replaces any earlier one, so a profile read twice holds only the
                // second InventoryItems field, not both joined together.
                InventoryItems = new List<InventoryItem>();
                TList _list13 = iprot.ReadListBegin();
                for( int _i14 = 0; _i14 < _list13.Count; ++_i14)
                {
                  InventoryItem _elem15;
                  _elem15 = new InventoryItem();
                  _elem15.Read(iprot);
                  InventoryItems.Add(_elem15);
                }
                iprot.ReadListEnd();
              }
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 31:
            if (field.Type == TType.List) {
              {
                // Pending items get their own list instance, so changes to InventoryItems after
                // Read never show up here.
                PendingInventoryItems = new List<InventoryItem>();
                TList _list16 = iprot.ReadListBegin();
                for( int _i17 = 0; _i17 < _list16.Count; ++_i17)
                {
                  InventoryItem _elem18;
                  _elem18 = new InventoryItem();
                  _elem18.Read(iprot);
                  PendingInventoryItems.Add(_elem18);
                }
                iprot.ReadListEnd();
              }
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 32:
            if (field.Type == TType.Bool) {
              SubscribedToMarketingBullshit = iprot.ReadBool();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 33:
            if (field.Type == TType.I64) {
              LastUsedPlayerCarId = iprot.ReadI64();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 34:
            if (field.Type == TType.List) {
              {
                // Each MarketItem is read in full, including its nested fields, before the next
                // one starts.
                MarketItems = new List<MarketItem>();
                TList _list19 = iprot.ReadListBegin();
                for( int _i20 = 0; _i20 < _list19.Count; ++_i20)
                {
                  MarketItem _elem21;
                  _elem21 = new MarketItem();
                  _elem21.Read(iprot);
                  MarketItems.Add(_elem21);
                }
                iprot.ReadListEnd();
              }
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 35:
            if (field.Type == TType.I32) {
              AchievementLevelVersion = iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 36:
            if (field.Type == TType.I32) {
              MarketPurchasedSlots = iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 39:
            if (field.Type == TType.I64) {
              Id = iprot.ReadI64();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 41:
            if (field.Type == TType.I32) {
              CountryId = iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 42:
            if (field.Type == TType.String) {
              GoogleId = iprot.ReadString();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 43:
            if (field.Type == TType.Bool) {
              FacebookLiked = iprot.ReadBool();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 44:
            if (field.Type == TType.I64) {
              TeamId = iprot.ReadI64();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 45:
            if (field.Type == TType.I32) {
              TeamPosition = (TeamPosition)iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 46:
            if (field.Type == TType.I32) {
              TeamPoints = iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 47:
            if (field.Type == TType.Map) {
              {
                // Both key and value are primitives here, read as ReadI64 then ReadI32 for each
                // pair. This order must match Write's WriteI64 then WriteI32.
                PlayerCarLikes = new Dictionary<long, int>();
                TMap _map22 = iprot.ReadMapBegin();
                for( int _i23 = 0; _i23 < _map22.Count; ++_i23)
                {
                  long _key24;
                  int _val25;
                  _key24 = iprot.ReadI64();
                  _val25 = iprot.ReadI32();
                  PlayerCarLikes[_key24] = _val25;
                }
                iprot.ReadMapEnd();
              }
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 48:
            if (field.Type == TType.I32) {
              TeamJoinTime = iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 49:
            if (field.Type == TType.I32) {
              TimeCreated = iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 52:
            if (field.Type == TType.Map) {
              {
                // Keys are I64 and values are WinRatio structs read in place, one pair per pass.
                PlayerCarWinRatios = new Dictionary<long, WinRatio>();
                TMap _map26 = iprot.ReadMapBegin();
                for( int _i27 = 0; _i27 < _map26.Count; ++_i27)
                {
                  long _key28;
                  WinRatio _val29;
                  _key28 = iprot.ReadI64();
                  _val29 = new WinRatio();
                  _val29.Read(iprot);
                  PlayerCarWinRatios[_key28] = _val29;
                }
                iprot.ReadMapEnd();
              }
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 53:
            if (field.Type == TType.Bool) {
              HiddenProfile = iprot.ReadBool();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 54:
            // A single nested struct must arrive with wire type Struct. Anything else is skipped
            // and leaves the previous HighestUnlockedCarClass in place.
            if (field.Type == TType.Struct) {
              // The setter runs before the nested Read, so the flag is already on by the time the
              // CarClassTier consumes its fields from the stream.
              HighestUnlockedCarClass = new CarClassTier();
              HighestUnlockedCarClass.Read(iprot);
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 55:
            if (field.Type == TType.Bool) {
              TwitterFollowed = iprot.ReadBool();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 56:
            if (field.Type == TType.Bool) {
              YoutubeSubscribed = iprot.ReadBool();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 57:
            if (field.Type == TType.Bool) {
              NnCommunityJoined = iprot.ReadBool();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 58:
            if (field.Type == TType.List) {
              {
                PrizeCards = new List<PrizeCard>();
                TList _list30 = iprot.ReadListBegin();
                for( int _i31 = 0; _i31 < _list30.Count; ++_i31)
                {
                  PrizeCard _elem32;
                  _elem32 = new PrizeCard();
                  _elem32.Read(iprot);
                  PrizeCards.Add(_elem32);
                }
                iprot.ReadListEnd();
              }
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 59:
            if (field.Type == TType.List) {
              {
                AddPendingInventoryItems = new List<InventoryItem>();
                TList _list33 = iprot.ReadListBegin();
                for( int _i34 = 0; _i34 < _list33.Count; ++_i34)
                {
                  InventoryItem _elem35;
                  _elem35 = new InventoryItem();
                  _elem35.Read(iprot);
                  AddPendingInventoryItems.Add(_elem35);
                }
                iprot.ReadListEnd();
              }
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 60:
            if (field.Type == TType.List) {
              {
                // Unlike the neighbouring lists, the elements here are plain I32 values.
                DeletePendingInventoryItems = new List<int>();
                TList _list36 = iprot.ReadListBegin();
                for( int _i37 = 0; _i37 < _list36.Count; ++_i37)
                {
                  int _elem38;
                  _elem38 = iprot.ReadI32();
                  DeletePendingInventoryItems.Add(_elem38);
                }
                iprot.ReadListEnd();
              }
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 61:
            if (field.Type == TType.List) {
              {
                Tickers = new List<Ticker>();
                TList _list39 = iprot.ReadListBegin();
                for( int _i40 = 0; _i40 < _list39.Count; ++_i40)
                {
                  Ticker _elem41;
                  _elem41 = new Ticker();
                  _elem41.Read(iprot);
                  Tickers.Add(_elem41);
                }
                iprot.ReadListEnd();
              }
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 62:
            if (field.Type == TType.String) {
              GameCenterPlayerId = iprot.ReadString();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 63:
            if (field.Type == TType.List) {
              {
                SpecialOffers = new List<SpecialOffer>();
                TList _list42 = iprot.ReadListBegin();
                for( int _i43 = 0; _i43 < _list42.Count; ++_i43)
                {
                  SpecialOffer _elem44;
                  _elem44 = new SpecialOffer();
                  _elem44.Read(iprot);
                  SpecialOffers.Add(_elem44);
                }
                iprot.ReadListEnd();
              }
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 64:
            if (field.Type == TType.Bool) {
              PremiumOffered = iprot.ReadBool();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 65:
            if (field.Type == TType.I32) {
              PromoterRacesCount = iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 66:
            if (field.Type == TType.Bool) {
              InstagramFollowed = iprot.ReadBool();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 67:
            if (field.Type == TType.I32) {
              CareerStageObsolette = iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 68:
            if (field.Type == TType.I32) {
              CareerRaceObsolette = iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 69:
            if (field.Type == TType.Map) {
              {
                // The Coupon key and the int value are both read as I32, key first.
                Coupons = new Dictionary<Coupon, int>();
                TMap _map45 = iprot.ReadMapBegin();
                for( int _i46 = 0; _i46 < _map45.Count; ++_i46)
                {
                  Coupon _key47;
                  int _val48;
                  _key47 = (Coupon)iprot.ReadI32();
                  _val48 = iprot.ReadI32();
                  Coupons[_key47] = _val48;
                }
                iprot.ReadMapEnd();
              }
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 70:
            if (field.Type == TType.Bool) {
              SomeCarTestDriven = iprot.ReadBool();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 71:
            if (field.Type == TType.Map) {
              {
                PlayerCarRatings = new Dictionary<long, LeagueLevelRating>();
                TMap _map49 = iprot.ReadMapBegin();
                for( int _i50 = 0; _i50 < _map49.Count; ++_i50)
                {
                  long _key51;
                  LeagueLevelRating _val52;
                  _key51 = iprot.ReadI64();
                  _val52 = new LeagueLevelRating();
                  _val52.Read(iprot);
                  PlayerCarRatings[_key51] = _val52;
                }
                iprot.ReadMapEnd();
              }
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 72:
            if (field.Type == TType.Struct) {
              // The new LeagueLevelRating is assigned before it is filled, the same order used for
              // the other single-struct fields.
              BestLeagueLevelRating = new LeagueLevelRating();
              BestLeagueLevelRating.Read(iprot);
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 73:
            if (field.Type == TType.I32) {
              BestLevel = (CarClassLevel)iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 76:
            if (field.Type == TType.List) {
              {
                Subscriptions = new List<Subscription>();
                TList _list53 = iprot.ReadListBegin();
                for( int _i54 = 0; _i54 < _list53.Count; ++_i54)
                {
                  Subscription _elem55;
                  _elem55 = new Subscription();
                  _elem55.Read(iprot);
                  Subscriptions.Add(_elem55);
                }
                iprot.ReadListEnd();
              }
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 77:
            if (field.Type == TType.List) {
              {
                QuestProgresses = new List<QuestProgress>();
                TList _list56 = iprot.ReadListBegin();
                for( int _i57 = 0; _i57 < _list56.Count; ++_i57)
                {
                  QuestProgress _elem58;
                  _elem58 = new QuestProgress();
                  _elem58.Read(iprot);
                  QuestProgresses.Add(_elem58);
                }
                iprot.ReadListEnd();
              }
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 78:
            if (field.Type == TType.List) {
              {
                Prizeboxes = new List<PrizeBox>();
                TList _list59 = iprot.ReadListBegin();
                for( int _i60 = 0; _i60 < _list59.Count; ++_i60)
                {
                  PrizeBox _elem61;
                  _elem61 = new PrizeBox();
                  _elem61.Read(iprot);
                  Prizeboxes.Add(_elem61);
                }
                iprot.ReadListEnd();
              }
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 80:
            if (field.Type == TType.Map) {
              {
                // Each pass reads an I32, casts it to VideoOfferType, then reads a full VideoOffer
                // struct as that key's value.
                UsedVideoOffers = new Dictionary<VideoOfferType, VideoOffer>();
                TMap _map62 = iprot.ReadMapBegin();
                for( int _i63 = 0; _i63 < _map62.Count; ++_i63)
                {
                  VideoOfferType _key64;
                  VideoOffer _val65;
                  _key64 = (VideoOfferType)iprot.ReadI32();
                  _val65 = new VideoOffer();
                  _val65.Read(iprot);
                  UsedVideoOffers[_key64] = _val65;
                }
                iprot.ReadMapEnd();
              }
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 82:
            if (field.Type == TType.Map) {
              {
                Gifts = new Dictionary<GiftType, Gift>();
                TMap _map66 = iprot.ReadMapBegin();
                for( int _i67 = 0; _i67 < _map66.Count; ++_i67)
                {
                  GiftType _key68;
                  Gift _val69;
                  _key68 = (GiftType)iprot.ReadI32();
                  _val69 = new Gift();
                  _val69.Read(iprot);
                  Gifts[_key68] = _val69;
                }
                iprot.ReadMapEnd();
              }
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 83:
            if (field.Type == TType.List) {
              {
                CompletedClientActions = new List<ClientAction>();
                TList _list70 = iprot.ReadListBegin();
                for( int _i71 = 0; _i71 < _list70.Count; ++_i71)
                {
                  ClientAction _elem72;
                  // Each I32 is cast to ClientAction with no range check.
                  _elem72 = (ClientAction)iprot.ReadI32();
                  CompletedClientActions.Add(_elem72);
                }
                iprot.ReadListEnd();
              }
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 84:
            if (field.Type == TType.Bool) {
              AllAccessIAPPurchased = iprot.ReadBool();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 85:
            if (field.Type == TType.Struct) {
              // Vip is replaced with a new instance, not merged into an existing one, so nothing
              // from an earlier Vip survives this field.
              Vip = new Vip();
              Vip.Read(iprot);
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 86:
            if (field.Type == TType.Map) {
              {
                // Keys are CarClassLevel values cast from I32, the same conversion BestLevel uses.
                BestRatings = new Dictionary<CarClassLevel, LeagueLevelRating>();
                TMap _map73 = iprot.ReadMapBegin();
                for( int _i74 = 0; _i74 < _map73.Count; ++_i74)
                {
                  CarClassLevel _key75;
                  LeagueLevelRating _val76;
                  _key75 = (CarClassLevel)iprot.ReadI32();
                  _val76 = new LeagueLevelRating();
                  _val76.Read(iprot);
                  BestRatings[_key75] = _val76;
                }
                iprot.ReadMapEnd();
              }
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 87:
            if (field.Type == TType.Map) {
              {
                SpecialEventsAwards = new Dictionary<SpecialAppearance, Price>();
                TMap _map77 = iprot.ReadMapBegin();
                for( int _i78 = 0; _i78 < _map77.Count; ++_i78)
                {
                  SpecialAppearance _key79;
                  Price _val80;
                  _key79 = (SpecialAppearance)iprot.ReadI32();
                  _val80 = new Price();
                  _val80.Read(iprot);
                  SpecialEventsAwards[_key79] = _val80;
                }
                iprot.ReadMapEnd();
              }
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 88:
            if (field.Type == TType.Bool) {
              TelegramFollowed = iprot.ReadBool();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 89:
            if (field.Type == TType.I32) {
              PrivacyPolicyAgreementTimestamp = iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 90:
            if (field.Type == TType.String) {
              HiddenId = iprot.ReadString();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 91:
            if (field.Type == TType.List) {
              {
                // The list is built the same way as the other struct lists: a count from the
                // header, then one nested Read per element.
                RealPrizes = new List<RealPrizeInfo>();
                TList _list81 = iprot.ReadListBegin();
                for( int _i82 = 0; _i82 < _list81.Count; ++_i82)
                {
                  RealPrizeInfo _elem83;
                  _elem83 = new RealPrizeInfo();
                  _elem83.Read(iprot);
                  RealPrizes.Add(_elem83);
                }
                iprot.ReadListEnd();
              }
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          // IDs with no case, such as 4, 6 or 13, or anything above 91, are skipped so the rest of
          // the struct still parses. The skipped data is not kept anywhere.
          default: 
            TProtocolUtil.Skip(iprot, field.Type);
            break;
        }
        // ReadFieldEnd runs after every field, whether it was read or skipped, so begin and end
        // calls stay paired.
        iprot.ReadFieldEnd();
      }
      iprot.ReadStructEnd();
    }

    /// <summary>
    /// Serializes to oprot in ascending field ID order. A value-type field is written when its flag
    /// is on. A reference field (string, byte array, collection or nested struct) needs both the
    /// flag and a non-null value. Collections are written with their current Count, so they must
    /// not change while Write runs.
    /// </summary>
    public void Write(TProtocol oprot) {
      // The struct name given here is "Profile". Read never checks it.
      TStruct struc = new TStruct("Profile");
      oprot.WriteStructBegin(struc);
      // One TField is reused for every field. Name, Type and ID are all overwritten before each
      // WriteFieldBegin; leaving one out in a new block would carry over the previous field's
      // value.
      TField field = new TField();
      // Only the flag is tested for a value field, so 0 is sent whenever the flag is on.
      if (__isset.version) {
        field.Name = "version";
        field.Type = TType.I32;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(Version);
        oprot.WriteFieldEnd();
      }
      // Both conditions must hold. A set-but-null string is dropped here, and the reader on the
      // other side then sees that field as absent.
      if (Username != null && __isset.username) {
        field.Name = "username";
        field.Type = TType.String;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(Username);
        oprot.WriteFieldEnd();
      }
      if (__isset.funds) {
        field.Name = "funds";
        field.Type = TType.I32;
        field.ID = 3;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(Funds);
        oprot.WriteFieldEnd();
      }
      if (FacebookId != null && __isset.facebookId) {
        field.Name = "facebookId";
        field.Type = TType.String;
        field.ID = 5;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(FacebookId);
        oprot.WriteFieldEnd();
      }
      if (__isset.passwordSet) {
        field.Name = "passwordSet";
        field.Type = TType.Bool;
        field.ID = 7;
        oprot.WriteFieldBegin(field);
        oprot.WriteBool(PasswordSet);
        oprot.WriteFieldEnd();
      }
      if (Email != null && __isset.email) {
        field.Name = "email";
        field.Type = TType.String;
        field.ID = 8;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(Email);
        oprot.WriteFieldEnd();
      }
      if (__isset.emailConfirmed) {
        field.Name = "emailConfirmed";
        field.Type = TType.Bool;
        field.ID = 9;
        oprot.WriteFieldBegin(field);
        oprot.WriteBool(EmailConfirmed);
        oprot.WriteFieldEnd();
      }
      // Sent under TType.String but with WriteBinary, matching the ReadBinary call in Read.
      if (UnlockedContent != null && __isset.unlockedContent) {
        field.Name = "unlockedContent";
        field.Type = TType.String;
        field.ID = 10;
        oprot.WriteFieldBegin(field);
        oprot.WriteBinary(UnlockedContent);
        oprot.WriteFieldEnd();
      }
      // License (ID 11) is written before Clan (ID 12), which keeps the output in ID order.
      if (__isset.license) {
        field.Name = "license";
        field.Type = TType.I32;
        field.ID = 11;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32((int)License);
        oprot.WriteFieldEnd();
      }
      if (__isset.clan) {
        field.Name = "clan";
        field.Type = TType.I32;
        field.ID = 12;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(Clan);
        oprot.WriteFieldEnd();
      }
      // An empty but non-null set with its flag on is still written, as a set header with count 0.
      if (Achievements != null && __isset.achievements) {
        field.Name = "achievements";
        field.Type = TType.Set;
        field.ID = 15;
        oprot.WriteFieldBegin(field);
        {
          // The set header declares element type Struct and the current count, and the loop must
          // then write exactly that many elements.
          oprot.WriteSetBegin(new TSet(TType.Struct, Achievements.Count));
          foreach (Achievement _iter84 in Achievements)
          {
            _iter84.Write(oprot);
          }
          oprot.WriteSetEnd();
        }
        oprot.WriteFieldEnd();
      }
      if (__isset.premiumFunds) {
        field.Name = "premiumFunds";
        field.Type = TType.I32;
        field.ID = 16;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(PremiumFunds);
        oprot.WriteFieldEnd();
      }
      // The crew map is written only when it exists and its flag is on. A null Crew with its flag
      // on produces nothing.
      if (Crew != null && __isset.crew) {
        field.Name = "crew";
        field.Type = TType.Map;
        field.ID = 18;
        oprot.WriteFieldBegin(field);
        {
          // The map header declares I32 keys and Struct values, matching what Read expects for
          // field 18.
          oprot.WriteMapBegin(new TMap(TType.I32, TType.Struct, Crew.Count));
          // Dictionary keys are not sorted, so pair order on the wire follows the map's
          // enumeration order. Read fills a dictionary and does not depend on that order.
          foreach (CrewSpeciality _iter85 in Crew.Keys)
          {
            // Key then value for each entry, the same order Read uses.
            oprot.WriteI32((int)_iter85);
            Crew[_iter85].Write(oprot);
          }
          oprot.WriteMapEnd();
        }
        oprot.WriteFieldEnd();
      }
      if (__isset.managerRacesCount) {
        field.Name = "managerRacesCount";
        field.Type = TType.I32;
        field.ID = 19;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(ManagerRacesCount);
        oprot.WriteFieldEnd();
      }
      if (__isset.achievementPoints) {
        field.Name = "achievementPoints";
        field.Type = TType.I32;
        field.ID = 20;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(AchievementPoints);
        oprot.WriteFieldEnd();
      }
      if (__isset.emailInvalid) {
        field.Name = "emailInvalid";
        field.Type = TType.Bool;
        field.ID = 21;
        oprot.WriteFieldBegin(field);
        oprot.WriteBool(EmailInvalid);
        oprot.WriteFieldEnd();
      }
      if (__isset.clanPoints) {
        field.Name = "clanPoints";
        field.Type = TType.I32;
        field.ID = 22;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(ClanPoints);
        oprot.WriteFieldEnd();
      }
      if (__isset.clanRank) {
        field.Name = "clanRank";
        field.Type = TType.I32;
        field.ID = 23;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(ClanRank);
        oprot.WriteFieldEnd();
      }
      if (__isset.clanChangedTime) {
        field.Name = "clanChangedTime";
        field.Type = TType.I32;
        field.ID = 24;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(ClanChangedTime);
        oprot.WriteFieldEnd();
      }
      if (__isset.achievementLevel) {
        field.Name = "achievementLevel";
        field.Type = TType.I32;
        field.ID = 25;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(AchievementLevel);
        oprot.WriteFieldEnd();
      }
      if (UnlockedCars != null && __isset.unlockedCars) {
        field.Name = "unlockedCars";
        field.Type = TType.Set;
        field.ID = 26;
        oprot.WriteFieldBegin(field);
        {
          // Element type I32 with the set's current count. After a Read that collapsed duplicates,
          // this count is the smaller, deduplicated one.
          oprot.WriteSetBegin(new TSet(TType.I32, UnlockedCars.Count));
          foreach (int _iter86 in UnlockedCars)
          {
            oprot.WriteI32(_iter86);
          }
          oprot.WriteSetEnd();
        }
        oprot.WriteFieldEnd();
      }
      if (UnlockedDecals != null && __isset.unlockedDecals) {
        field.Name = "unlockedDecals";
        field.Type = TType.Set;
        field.ID = 27;
        oprot.WriteFieldBegin(field);
        {
          oprot.WriteSetBegin(new TSet(TType.I32, UnlockedDecals.Count));
          foreach (int _iter87 in UnlockedDecals)
          {
            oprot.WriteI32(_iter87);
          }
          oprot.WriteSetEnd();
        }
        oprot.WriteFieldEnd();
      }
      if (__isset.inventoryPurchasedSlots) {
        field.Name = "inventoryPurchasedSlots";
        field.Type = TType.I32;
        field.ID = 29;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(InventoryPurchasedSlots);
        oprot.WriteFieldEnd();
      }
      // Lists follow the same null-and-flag rule as sets and maps.
      if (InventoryItems != null && __isset.inventoryItems) {
        field.Name = "inventoryItems";
        field.Type = TType.List;
        field.ID = 30;
        oprot.WriteFieldBegin(field);
        {
          // The list header carries the current Count, and each InventoryItem then writes itself
          // in list order.
          oprot.WriteListBegin(new TList(TType.Struct, InventoryItems.Count));
          foreach (InventoryItem _iter88 in InventoryItems)
          {
            _iter88.Write(oprot);
          }
          oprot.WriteListEnd();
        }
        oprot.WriteFieldEnd();
      }
      if (PendingInventoryItems != null && __isset.pendingInventoryItems) {
        field.Name = "pendingInventoryItems";
        field.Type = TType.List;
        field.ID = 31;
        oprot.WriteFieldBegin(field);
        {
          oprot.WriteListBegin(new TList(TType.Struct, PendingInventoryItems.Count));
          foreach (InventoryItem _iter89 in PendingInventoryItems)
          {
            _iter89.Write(oprot);
          }
          oprot.WriteListEnd();
        }
        oprot.WriteFieldEnd();
      }
      if (__isset.subscribedToMarketingBullshit) {
        field.Name = "subscribedToMarketingBullshit";
        field.Type = TType.Bool;
        field.ID = 32;
        oprot.WriteFieldBegin(field);
        oprot.WriteBool(SubscribedToMarketingBullshit);
        oprot.WriteFieldEnd();
      }
      if (__isset.lastUsedPlayerCarId) {
        field.Name = "lastUsedPlayerCarId";
        field.Type = TType.I64;
        field.ID = 33;
        oprot.WriteFieldBegin(field);
        oprot.WriteI64(LastUsedPlayerCarId);
        oprot.WriteFieldEnd();
      }
      if (MarketItems != null && __isset.marketItems) {
        field.Name = "marketItems";
        field.Type = TType.List;
        field.ID = 34;
        oprot.WriteFieldBegin(field);
        {
          oprot.WriteListBegin(new TList(TType.Struct, MarketItems.Count));
          foreach (MarketItem _iter90 in MarketItems)
          {
            _iter90.Write(oprot);
          }
          oprot.WriteListEnd();
        }
        oprot.WriteFieldEnd();
      }
      if (__isset.achievementLevelVersion) {
        field.Name = "achievementLevelVersion";
        field.Type = TType.I32;
        field.ID = 35;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(AchievementLevelVersion);
        oprot.WriteFieldEnd();
      }
      if (__isset.marketPurchasedSlots) {
        field.Name = "marketPurchasedSlots";
        field.Type = TType.I32;
        field.ID = 36;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(MarketPurchasedSlots);
        oprot.WriteFieldEnd();
      }
      if (__isset.id) {
        field.Name = "id";
        field.Type = TType.I64;
        field.ID = 39;
        oprot.WriteFieldBegin(field);
        oprot.WriteI64(Id);
        oprot.WriteFieldEnd();
      }
      if (__isset.countryId) {
        field.Name = "countryId";
        field.Type = TType.I32;
        field.ID = 41;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(CountryId);
        oprot.WriteFieldEnd();
      }
      if (GoogleId != null && __isset.googleId) {
        field.Name = "googleId";
        field.Type = TType.String;
        field.ID = 42;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(GoogleId);
        oprot.WriteFieldEnd();
      }
      if (__isset.facebookLiked) {
        field.Name = "facebookLiked";
        field.Type = TType.Bool;
        field.ID = 43;
        oprot.WriteFieldBegin(field);
        oprot.WriteBool(FacebookLiked);
        oprot.WriteFieldEnd();
      }
      if (__isset.teamId) {
        field.Name = "teamId";
        field.Type = TType.I64;
        field.ID = 44;
        oprot.WriteFieldBegin(field);
        oprot.WriteI64(TeamId);
        oprot.WriteFieldEnd();
      }
      if (__isset.teamPosition) {
        field.Name = "teamPosition";
        field.Type = TType.I32;
        field.ID = 45;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32((int)TeamPosition);
        oprot.WriteFieldEnd();
      }
      if (__isset.teamPoints) {
        field.Name = "teamPoints";
        field.Type = TType.I32;
        field.ID = 46;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(TeamPoints);
        oprot.WriteFieldEnd();
      }
      if (PlayerCarLikes != null && __isset.playerCarLikes) {
        field.Name = "playerCarLikes";
        field.Type = TType.Map;
        field.ID = 47;
        oprot.WriteFieldBegin(field);
        {
          // The header declares I64 keys and I32 values. Read takes ReadI64 then ReadI32 for each
          // pair, so the header and the pair layout must agree.
          oprot.WriteMapBegin(new TMap(TType.I64, TType.I32, PlayerCarLikes.Count));
          foreach (long _iter91 in PlayerCarLikes.Keys)
          {
            oprot.WriteI64(_iter91);
            oprot.WriteI32(PlayerCarLikes[_iter91]);
          }
          oprot.WriteMapEnd();
        }
        oprot.WriteFieldEnd();
      }
      if (__isset.teamJoinTime) {
        field.Name = "teamJoinTime";
        field.Type = TType.I32;
        field.ID = 48;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(TeamJoinTime);
        oprot.WriteFieldEnd();
      }
      if (__isset.timeCreated) {
        field.Name = "timeCreated";
        field.Type = TType.I32;
        field.ID = 49;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(TimeCreated);
        oprot.WriteFieldEnd();
      }
      if (PlayerCarWinRatios != null && __isset.playerCarWinRatios) {
        field.Name = "playerCarWinRatios";
        field.Type = TType.Map;
        field.ID = 52;
        oprot.WriteFieldBegin(field);
        {
          // Each key is written as I64, then its WinRatio writes itself as the value.
          oprot.WriteMapBegin(new TMap(TType.I64, TType.Struct, PlayerCarWinRatios.Count));
          foreach (long _iter92 in PlayerCarWinRatios.Keys)
          {
            oprot.WriteI64(_iter92);
            PlayerCarWinRatios[_iter92].Write(oprot);
          }
          oprot.WriteMapEnd();
        }
        oprot.WriteFieldEnd();
      }
      if (__isset.hiddenProfile) {
        field.Name = "hiddenProfile";
        field.Type = TType.Bool;
        field.ID = 53;
        oprot.WriteFieldBegin(field);
        oprot.WriteBool(HiddenProfile);
        oprot.WriteFieldEnd();
      }
      // The nested struct's Write runs between WriteFieldBegin and WriteFieldEnd, so its bytes sit
      // inside this field.
      if (HighestUnlockedCarClass != null && __isset.highestUnlockedCarClass) {
        field.Name = "highestUnlockedCarClass";
        field.Type = TType.Struct;
        field.ID = 54;
        oprot.WriteFieldBegin(field);
        HighestUnlockedCarClass.Write(oprot);
        oprot.WriteFieldEnd();
      }
      if (__isset.twitterFollowed) {
        field.Name = "twitterFollowed";
        field.Type = TType.Bool;
        field.ID = 55;
        oprot.WriteFieldBegin(field);
        oprot.WriteBool(TwitterFollowed);
        oprot.WriteFieldEnd();
      }
      if (__isset.youtubeSubscribed) {
        field.Name = "youtubeSubscribed";
        field.Type = TType.Bool;
        field.ID = 56;
        oprot.WriteFieldBegin(field);
        oprot.WriteBool(YoutubeSubscribed);
        oprot.WriteFieldEnd();
      }
      if (__isset.nnCommunityJoined) {
        field.Name = "nnCommunityJoined";
        field.Type = TType.Bool;
        field.ID = 57;
        oprot.WriteFieldBegin(field);
        oprot.WriteBool(NnCommunityJoined);
        oprot.WriteFieldEnd();
      }
      if (PrizeCards != null && __isset.prizeCards) {
        field.Name = "prizeCards";
        field.Type = TType.List;
        field.ID = 58;
        oprot.WriteFieldBegin(field);
        {
          oprot.WriteListBegin(new TList(TType.Struct, PrizeCards.Count));
          foreach (PrizeCard _iter93 in PrizeCards)
          {
            _iter93.Write(oprot);
          }
          oprot.WriteListEnd();
        }
        oprot.WriteFieldEnd();
      }
      if (AddPendingInventoryItems != null && __isset.addPendingInventoryItems) {
        field.Name = "addPendingInventoryItems";
        field.Type = TType.List;
        field.ID = 59;
        oprot.WriteFieldBegin(field);
        {
          oprot.WriteListBegin(new TList(TType.Struct, AddPendingInventoryItems.Count));
          foreach (InventoryItem _iter94 in AddPendingInventoryItems)
          {
            _iter94.Write(oprot);
          }
          oprot.WriteListEnd();
        }
        oprot.WriteFieldEnd();
      }
      if (DeletePendingInventoryItems != null && __isset.deletePendingInventoryItems) {
        field.Name = "deletePendingInventoryItems";
        field.Type = TType.List;
        field.ID = 60;
        oprot.WriteFieldBegin(field);
        {
          // Element type I32, not Struct, since this list holds plain ints.
          oprot.WriteListBegin(new TList(TType.I32, DeletePendingInventoryItems.Count));
          foreach (int _iter95 in DeletePendingInventoryItems)
          {
            oprot.WriteI32(_iter95);
          }
          oprot.WriteListEnd();
        }
        oprot.WriteFieldEnd();
      }
      if (Tickers != null && __isset.tickers) {
        field.Name = "tickers";
        field.Type = TType.List;
        field.ID = 61;
        oprot.WriteFieldBegin(field);
        {
          oprot.WriteListBegin(new TList(TType.Struct, Tickers.Count));
          foreach (Ticker _iter96 in Tickers)
          {
            _iter96.Write(oprot);
          }
          oprot.WriteListEnd();
        }
        oprot.WriteFieldEnd();
      }
      if (GameCenterPlayerId != null && __isset.gameCenterPlayerId) {
        field.Name = "gameCenterPlayerId";
        field.Type = TType.String;
        field.ID = 62;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(GameCenterPlayerId);
        oprot.WriteFieldEnd();
      }
      if (SpecialOffers != null && __isset.specialOffers) {
        field.Name = "specialOffers";
        field.Type = TType.List;
        field.ID = 63;
        oprot.WriteFieldBegin(field);
        {
          oprot.WriteListBegin(new TList(TType.Struct, SpecialOffers.Count));
          foreach (SpecialOffer _iter97 in SpecialOffers)
          {
            _iter97.Write(oprot);
          }
          oprot.WriteListEnd();
        }
        oprot.WriteFieldEnd();
      }
      if (__isset.premiumOffered) {
        field.Name = "premiumOffered";
        field.Type = TType.Bool;
        field.ID = 64;
        oprot.WriteFieldBegin(field);
        oprot.WriteBool(PremiumOffered);
        oprot.WriteFieldEnd();
      }
      if (__isset.promoterRacesCount) {
        field.Name = "promoterRacesCount";
        field.Type = TType.I32;
        field.ID = 65;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(PromoterRacesCount);
        oprot.WriteFieldEnd();
      }
      if (__isset.instagramFollowed) {
        field.Name = "instagramFollowed";
        field.Type = TType.Bool;
        field.ID = 66;
        oprot.WriteFieldBegin(field);
        oprot.WriteBool(InstagramFollowed);
        oprot.WriteFieldEnd();
      }
      if (__isset.careerStageObsolette) {
        field.Name = "careerStageObsolette";
        field.Type = TType.I32;
        field.ID = 67;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(CareerStageObsolette);
        oprot.WriteFieldEnd();
      }
      if (__isset.careerRaceObsolette) {
        field.Name = "careerRaceObsolette";
        field.Type = TType.I32;
        field.ID = 68;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(CareerRaceObsolette);
        oprot.WriteFieldEnd();
      }
      if (Coupons != null && __isset.coupons) {
        field.Name = "coupons";
        field.Type = TType.Map;
        field.ID = 69;
        oprot.WriteFieldBegin(field);
        {
          // Both the Coupon key, cast to int, and the count value go out as I32.
          oprot.WriteMapBegin(new TMap(TType.I32, TType.I32, Coupons.Count));
          foreach (Coupon _iter98 in Coupons.Keys)
          {
            oprot.WriteI32((int)_iter98);
            oprot.WriteI32(Coupons[_iter98]);
          }
          oprot.WriteMapEnd();
        }
        oprot.WriteFieldEnd();
      }
      if (__isset.someCarTestDriven) {
        field.Name = "someCarTestDriven";
        field.Type = TType.Bool;
        field.ID = 70;
        oprot.WriteFieldBegin(field);
        oprot.WriteBool(SomeCarTestDriven);
        oprot.WriteFieldEnd();
      }
      if (PlayerCarRatings != null && __isset.playerCarRatings) {
        field.Name = "playerCarRatings";
        field.Type = TType.Map;
        field.ID = 71;
        oprot.WriteFieldBegin(field);
        {
          oprot.WriteMapBegin(new TMap(TType.I64, TType.Struct, PlayerCarRatings.Count));
          foreach (long _iter99 in PlayerCarRatings.Keys)
          {
            oprot.WriteI64(_iter99);
            PlayerCarRatings[_iter99].Write(oprot);
          }
          oprot.WriteMapEnd();
        }
        oprot.WriteFieldEnd();
      }
      // A single struct needs a non-null reference as well as its flag, the same rule as the
      // collections.
      if (BestLeagueLevelRating != null && __isset.bestLeagueLevelRating) {
        field.Name = "bestLeagueLevelRating";
        field.Type = TType.Struct;
        field.ID = 72;
        oprot.WriteFieldBegin(field);
        BestLeagueLevelRating.Write(oprot);
        oprot.WriteFieldEnd();
      }
      if (__isset.bestLevel) {
        field.Name = "bestLevel";
        field.Type = TType.I32;
        field.ID = 73;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32((int)BestLevel);
        oprot.WriteFieldEnd();
      }
      if (Subscriptions != null && __isset.subscriptions) {
        field.Name = "subscriptions";
        field.Type = TType.List;
        field.ID = 76;
        oprot.WriteFieldBegin(field);
        {
          oprot.WriteListBegin(new TList(TType.Struct, Subscriptions.Count));
          foreach (Subscription _iter100 in Subscriptions)
          {
            _iter100.Write(oprot);
          }
          oprot.WriteListEnd();
        }
        oprot.WriteFieldEnd();
      }
      if (QuestProgresses != null && __isset.questProgresses) {
        field.Name = "questProgresses";
        field.Type = TType.List;
        field.ID = 77;
        oprot.WriteFieldBegin(field);
        {
          oprot.WriteListBegin(new TList(TType.Struct, QuestProgresses.Count));
          foreach (QuestProgress _iter101 in QuestProgresses)
          {
            _iter101.Write(oprot);
          }
          oprot.WriteListEnd();
        }
        oprot.WriteFieldEnd();
      }
      if (Prizeboxes != null && __isset.prizeboxes) {
        field.Name = "prizeboxes";
        field.Type = TType.List;
        field.ID = 78;
        oprot.WriteFieldBegin(field);
        {
          oprot.WriteListBegin(new TList(TType.Struct, Prizeboxes.Count));
          foreach (PrizeBox _iter102 in Prizeboxes)
          {
            _iter102.Write(oprot);
          }
          oprot.WriteListEnd();
        }
        oprot.WriteFieldEnd();
      }
      if (UsedVideoOffers != null && __isset.usedVideoOffers) {
        field.Name = "usedVideoOffers";
        field.Type = TType.Map;
        field.ID = 80;
        oprot.WriteFieldBegin(field);
        {
          oprot.WriteMapBegin(new TMap(TType.I32, TType.Struct, UsedVideoOffers.Count));
          foreach (VideoOfferType _iter103 in UsedVideoOffers.Keys)
          {
            oprot.WriteI32((int)_iter103);
            UsedVideoOffers[_iter103].Write(oprot);
          }
          oprot.WriteMapEnd();
        }
        oprot.WriteFieldEnd();
      }
      if (Gifts != null && __isset.gifts) {
        field.Name = "gifts";
        field.Type = TType.Map;
        field.ID = 82;
        oprot.WriteFieldBegin(field);
        {
          oprot.WriteMapBegin(new TMap(TType.I32, TType.Struct, Gifts.Count));
          foreach (GiftType _iter104 in Gifts.Keys)
          {
            oprot.WriteI32((int)_iter104);
            Gifts[_iter104].Write(oprot);
          }
          oprot.WriteMapEnd();
        }
        oprot.WriteFieldEnd();
      }
      if (CompletedClientActions != null && __isset.completedClientActions) {
        field.Name = "completedClientActions";
        field.Type = TType.List;
        field.ID = 83;
        oprot.WriteFieldBegin(field);
        {
          // ClientAction values are cast to int and declared as I32 elements.
          oprot.WriteListBegin(new TList(TType.I32, CompletedClientActions.Count));
          foreach (ClientAction _iter105 in CompletedClientActions)
          {
            oprot.WriteI32((int)_iter105);
          }
          oprot.WriteListEnd();
        }
        oprot.WriteFieldEnd();
      }
      if (__isset.allAccessIAPPurchased) {
        field.Name = "allAccessIAPPurchased";
        field.Type = TType.Bool;
        field.ID = 84;
        oprot.WriteFieldBegin(field);
        oprot.WriteBool(AllAccessIAPPurchased);
        oprot.WriteFieldEnd();
      }
      // The Vip struct writes its own fields inside this field.
      if (Vip != null && __isset.vip) {
        field.Name = "vip";
        field.Type = TType.Struct;
        field.ID = 85;
        oprot.WriteFieldBegin(field);
        Vip.Write(oprot);
        oprot.WriteFieldEnd();
      }
      if (BestRatings != null && __isset.bestRatings) {
        field.Name = "bestRatings";
        field.Type = TType.Map;
        field.ID = 86;
        oprot.WriteFieldBegin(field);
        {
          // BestRatings keys are cast to int exactly as BestLevel is above.
          oprot.WriteMapBegin(new TMap(TType.I32, TType.Struct, BestRatings.Count));
          foreach (CarClassLevel _iter106 in BestRatings.Keys)
          {
            oprot.WriteI32((int)_iter106);
            BestRatings[_iter106].Write(oprot);
          }
          oprot.WriteMapEnd();
        }
        oprot.WriteFieldEnd();
      }
      if (SpecialEventsAwards != null && __isset.specialEventsAwards) {
        field.Name = "specialEventsAwards";
        field.Type = TType.Map;
        field.ID = 87;
        oprot.WriteFieldBegin(field);
        {
          oprot.WriteMapBegin(new TMap(TType.I32, TType.Struct, SpecialEventsAwards.Count));
          foreach (SpecialAppearance _iter107 in SpecialEventsAwards.Keys)
          {
            oprot.WriteI32((int)_iter107);
            SpecialEventsAwards[_iter107].Write(oprot);
          }
          oprot.WriteMapEnd();
        }
        oprot.WriteFieldEnd();
      }
      if (__isset.telegramFollowed) {
        field.Name = "telegramFollowed";
        field.Type = TType.Bool;
        field.ID = 88;
        oprot.WriteFieldBegin(field);
        oprot.WriteBool(TelegramFollowed);
        oprot.WriteFieldEnd();
      }
      if (__isset.privacyPolicyAgreementTimestamp) {
        field.Name = "privacyPolicyAgreementTimestamp";
        field.Type = TType.I32;
        field.ID = 89;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(PrivacyPolicyAgreementTimestamp);
        oprot.WriteFieldEnd();
      }
      if (HiddenId != null && __isset.hiddenId) {
        field.Name = "hiddenId";
        field.Type = TType.String;
        field.ID = 90;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(HiddenId);
        oprot.WriteFieldEnd();
      }
      if (RealPrizes != null && __isset.realPrizes) {
        field.Name = "realPrizes";
        field.Type = TType.List;
        field.ID = 91;
        oprot.WriteFieldBegin(field);
        {
          // RealPrizes is the last field written, since it has the highest ID.
          oprot.WriteListBegin(new TList(TType.Struct, RealPrizes.Count));
          foreach (RealPrizeInfo _iter108 in RealPrizes)
          {
            _iter108.Write(oprot);
          }
          oprot.WriteListEnd();
        }
        oprot.WriteFieldEnd();
      }
      // The stop marker is what ends Read's loop on the receiving side. Without it, Read would
      // take the next bytes as another field header.
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    /// <summary>
    /// Two profiles are equal when, field by field, their flags match and, where the flag is on,
    /// their values are equal. Values behind a cleared flag are ignored, so a Profile with Funds =
    /// 5 but its funds flag forced off equals one whose Funds was never set.
    /// </summary>
    public override bool Equals(object that) {
      var other = that as Profile;
      // Null and any object that is not a Profile compare unequal, since the as-cast yields null
      // for both.
      if (other == null) return false;
      // The same reference short-circuits the field-by-field walk.
      if (ReferenceEquals(this, other)) return true;
      // Scalar, string and single-struct fields compare with Object.Equals, which defers to each
      // type's own Equals. Collections go through TCollections.Equals. The && chain stops at the
      // first mismatch in either the flags or the values.
      return ((__isset.version == other.__isset.version) && ((!__isset.version) || (System.Object.Equals(Version, other.Version))))
        && ((__isset.username == other.__isset.username) && ((!__isset.username) || (System.Object.Equals(Username, other.Username))))
        && ((__isset.funds == other.__isset.funds) && ((!__isset.funds) || (System.Object.Equals(Funds, other.Funds))))
        && ((__isset.facebookId == other.__isset.facebookId) && ((!__isset.facebookId) || (System.Object.Equals(FacebookId, other.FacebookId))))
        && ((__isset.passwordSet == other.__isset.passwordSet) && ((!__isset.passwordSet) || (System.Object.Equals(PasswordSet, other.PasswordSet))))
        && ((__isset.email == other.__isset.email) && ((!__isset.email) || (System.Object.Equals(Email, other.Email))))
        && ((__isset.emailConfirmed == other.__isset.emailConfirmed) && ((!__isset.emailConfirmed) || (System.Object.Equals(EmailConfirmed, other.EmailConfirmed))))
        && ((__isset.unlockedContent == other.__isset.unlockedContent) && ((!__isset.unlockedContent) || (System.Object.Equals(UnlockedContent, other.UnlockedContent))))
        && ((__isset.clan == other.__isset.clan) && ((!__isset.clan) || (System.Object.Equals(Clan, other.Clan))))
        && ((__isset.license == other.__isset.license) && ((!__isset.license) || (System.Object.Equals(License, other.License))))
        && ((__isset.achievements == other.__isset.achievements) && ((!__isset.achievements) || (TCollections.Equals(Achievements, other.Achievements))))
        && ((__isset.premiumFunds == other.__isset.premiumFunds) && ((!__isset.premiumFunds) || (System.Object.Equals(PremiumFunds, other.PremiumFunds))))
        && ((__isset.crew == other.__isset.crew) && ((!__isset.crew) || (TCollections.Equals(Crew, other.Crew))))
        && ((__isset.managerRacesCount == other.__isset.managerRacesCount) && ((!__isset.managerRacesCount) || (System.Object.Equals(ManagerRacesCount, other.ManagerRacesCount))))
        && ((__isset.achievementPoints == other.__isset.achievementPoints) && ((!__isset.achievementPoints) || (System.Object.Equals(AchievementPoints, other.AchievementPoints))))
        && ((__isset.emailInvalid == other.__isset.emailInvalid) && ((!__isset.emailInvalid) || (System.Object.Equals(EmailInvalid, other.EmailInvalid))))
        && ((__isset.clanPoints == other.__isset.clanPoints) && ((!__isset.clanPoints) || (System.Object.Equals(ClanPoints, other.ClanPoints))))
        && ((__isset.clanRank == other.__isset.clanRank) && ((!__isset.clanRank) || (System.Object.Equals(ClanRank, other.ClanRank))))
        && ((__isset.clanChangedTime == other.__isset.clanChangedTime) && ((!__isset.clanChangedTime) || (System.Object.Equals(ClanChangedTime, other.ClanChangedTime))))
        && ((__isset.achievementLevel == other.__isset.achievementLevel) && ((!__isset.achievementLevel) || (System.Object.Equals(AchievementLevel, other.AchievementLevel))))
        && ((__isset.unlockedCars == other.__isset.unlockedCars) && ((!__isset.unlockedCars) || (TCollections.Equals(UnlockedCars, other.UnlockedCars))))
        && ((__isset.unlockedDecals == other.__isset.unlockedDecals) && ((!__isset.unlockedDecals) || (TCollections.Equals(UnlockedDecals, other.UnlockedDecals))))
        && ((__isset.inventoryPurchasedSlots == other.__isset.inventoryPurchasedSlots) && ((!__isset.inventoryPurchasedSlots) || (System.Object.Equals(InventoryPurchasedSlots, other.InventoryPurchasedSlots))))
        && ((__isset.inventoryItems == other.__isset.inventoryItems) && ((!__isset.inventoryItems) || (TCollections.Equals(InventoryItems, other.InventoryItems))))
        && ((__isset.pendingInventoryItems == other.__isset.pendingInventoryItems) && ((!__isset.pendingInventoryItems) || (TCollections.Equals(PendingInventoryItems, other.PendingInventoryItems))))
        && ((__isset.subscribedToMarketingBullshit == other.__isset.subscribedToMarketingBullshit) && ((!__isset.subscribedToMarketingBullshit) || (System.Object.Equals(SubscribedToMarketingBullshit, other.SubscribedToMarketingBullshit))))
        && ((__isset.lastUsedPlayerCarId == other.__isset.lastUsedPlayerCarId) && ((!__isset.lastUsedPlayerCarId) || (System.Object.Equals(LastUsedPlayerCarId, other.LastUsedPlayerCarId))))
        && ((__isset.marketItems == other.__isset.marketItems) && ((!__isset.marketItems) || (TCollections.Equals(MarketItems, other.MarketItems))))
        && ((__isset.achievementLevelVersion == other.__isset.achievementLevelVersion) && ((!__isset.achievementLevelVersion) || (System.Object.Equals(AchievementLevelVersion, other.AchievementLevelVersion))))
        && ((__isset.marketPurchasedSlots == other.__isset.marketPurchasedSlots) && ((!__isset.marketPurchasedSlots) || (System.Object.Equals(MarketPurchasedSlots, other.MarketPurchasedSlots))))
        && ((__isset.id == other.__isset.id) && ((!__isset.id) || (System.Object.Equals(Id, other.Id))))
        && ((__isset.countryId == other.__isset.countryId) && ((!__isset.countryId) || (System.Object.Equals(CountryId, other.CountryId))))
        && ((__isset.googleId == other.__isset.googleId) && ((!__isset.googleId) || (System.Object.Equals(GoogleId, other.GoogleId))))
        && ((__isset.facebookLiked == other.__isset.facebookLiked) && ((!__isset.facebookLiked) || (System.Object.Equals(FacebookLiked, other.FacebookLiked))))
        && ((__isset.teamId == other.__isset.teamId) && ((!__isset.teamId) || (System.Object.Equals(TeamId, other.TeamId))))
        && ((__isset.teamPosition == other.__isset.teamPosition) && ((!__isset.teamPosition) || (System.Object.Equals(TeamPosition, other.TeamPosition))))
        && ((__isset.teamPoints == other.__isset.teamPoints) && ((!__isset.teamPoints) || (System.Object.Equals(TeamPoints, other.TeamPoints))))
        && ((__isset.playerCarLikes == other.__isset.playerCarLikes) && ((!__isset.playerCarLikes) || (TCollections.Equals(PlayerCarLikes, other.PlayerCarLikes))))
        && ((__isset.teamJoinTime == other.__isset.teamJoinTime) && ((!__isset.teamJoinTime) || (System.Object.Equals(TeamJoinTime, other.TeamJoinTime))))
        && ((__isset.timeCreated == other.__isset.timeCreated) && ((!__isset.timeCreated) || (System.Object.Equals(TimeCreated, other.TimeCreated))))
        && ((__isset.playerCarWinRatios == other.__isset.playerCarWinRatios) && ((!__isset.playerCarWinRatios) || (TCollections.Equals(PlayerCarWinRatios, other.PlayerCarWinRatios))))
        && ((__isset.hiddenProfile == other.__isset.hiddenProfile) && ((!__isset.hiddenProfile) || (System.Object.Equals(HiddenProfile, other.HiddenProfile))))
        && ((__isset.highestUnlockedCarClass == other.__isset.highestUnlockedCarClass) && ((!__isset.highestUnlockedCarClass) || (System.Object.Equals(HighestUnlockedCarClass, other.HighestUnlockedCarClass))))
        && ((__isset.twitterFollowed == other.__isset.twitterFollowed) && ((!__isset.twitterFollowed) || (System.Object.Equals(TwitterFollowed, other.TwitterFollowed))))
        && ((__isset.youtubeSubscribed == other.__isset.youtubeSubscribed) && ((!__isset.youtubeSubscribed) || (System.Object.Equals(YoutubeSubscribed, other.YoutubeSubscribed))))
        && ((__isset.nnCommunityJoined == other.__isset.nnCommunityJoined) && ((!__isset.nnCommunityJoined) || (System.Object.Equals(NnCommunityJoined, other.NnCommunityJoined))))
        && ((__isset.prizeCards == other.__isset.prizeCards) && ((!__isset.prizeCards) || (TCollections.Equals(PrizeCards, other.PrizeCards))))
        && ((__isset.addPendingInventoryItems == other.__isset.addPendingInventoryItems) && ((!__isset.addPendingInventoryItems) || (TCollections.Equals(AddPendingInventoryItems, other.AddPendingInventoryItems))))
        && ((__isset.deletePendingInventoryItems == other.__isset.deletePendingInventoryItems) && ((!__isset.deletePendingInventoryItems) || (TCollections.Equals(DeletePendingInventoryItems, other.DeletePendingInventoryItems))))
        && ((__isset.tickers == other.__isset.tickers) && ((!__isset.tickers) || (TCollections.Equals(Tickers, other.Tickers))))
        && ((__isset.gameCenterPlayerId == other.__isset.gameCenterPlayerId) && ((!__isset.gameCenterPlayerId) || (System.Object.Equals(GameCenterPlayerId, other.GameCenterPlayerId))))
        && ((__isset.specialOffers == other.__isset.specialOffers) && ((!__isset.specialOffers) || (TCollections.Equals(SpecialOffers, other.SpecialOffers))))
        && ((__isset.premiumOffered == other.__isset.premiumOffered) && ((!__isset.premiumOffered) || (System.Object.Equals(PremiumOffered, other.PremiumOffered))))
        && ((__isset.promoterRacesCount == other.__isset.promoterRacesCount) && ((!__isset.promoterRacesCount) || (System.Object.Equals(PromoterRacesCount, other.PromoterRacesCount))))
        && ((__isset.instagramFollowed == other.__isset.instagramFollowed) && ((!__isset.instagramFollowed) || (System.Object.Equals(InstagramFollowed, other.InstagramFollowed))))
        && ((__isset.careerStageObsolette == other.__isset.careerStageObsolette) && ((!__isset.careerStageObsolette) || (System.Object.Equals(CareerStageObsolette, other.CareerStageObsolette))))
        && ((__isset.careerRaceObsolette == other.__isset.careerRaceObsolette) && ((!__isset.careerRaceObsolette) || (System.Object.Equals(CareerRaceObsolette, other.CareerRaceObsolette))))
        && ((__isset.coupons == other.__isset.coupons) && ((!__isset.coupons) || (TCollections.Equals(Coupons, other.Coupons))))
        && ((__isset.someCarTestDriven == other.__isset.someCarTestDriven) && ((!__isset.someCarTestDriven) || (System.Object.Equals(SomeCarTestDriven, other.SomeCarTestDriven))))
        && ((__isset.playerCarRatings == other.__isset.playerCarRatings) && ((!__isset.playerCarRatings) || (TCollections.Equals(PlayerCarRatings, other.PlayerCarRatings))))
        && ((__isset.bestLeagueLevelRating == other.__isset.bestLeagueLevelRating) && ((!__isset.bestLeagueLevelRating) || (System.Object.Equals(BestLeagueLevelRating, other.BestLeagueLevelRating))))
        && ((__isset.bestLevel == other.__isset.bestLevel) && ((!__isset.bestLevel) || (System.Object.Equals(BestLevel, other.BestLevel))))
        && ((__isset.subscriptions == other.__isset.subscriptions) && ((!__isset.subscriptions) || (TCollections.Equals(Subscriptions, other.Subscriptions))))
        && ((__isset.questProgresses == other.__isset.questProgresses) && ((!__isset.questProgresses) || (TCollections.Equals(QuestProgresses, other.QuestProgresses))))
        && ((__isset.prizeboxes == other.__isset.prizeboxes) && ((!__isset.prizeboxes) || (TCollections.Equals(Prizeboxes, other.Prizeboxes))))
        && ((__isset.usedVideoOffers == other.__isset.usedVideoOffers) && ((!__isset.usedVideoOffers) || (TCollections.Equals(UsedVideoOffers, other.UsedVideoOffers))))
        && ((__isset.gifts == other.__isset.gifts) && ((!__isset.gifts) || (TCollections.Equals(Gifts, other.Gifts))))
        && ((__isset.completedClientActions == other.__isset.completedClientActions) && ((!__isset.completedClientActions) || (TCollections.Equals(CompletedClientActions, other.CompletedClientActions))))
        && ((__isset.allAccessIAPPurchased == other.__isset.allAccessIAPPurchased) && ((!__isset.allAccessIAPPurchased) || (System.Object.Equals(AllAccessIAPPurchased, other.AllAccessIAPPurchased))))
        && ((__isset.vip == other.__isset.vip) && ((!__isset.vip) || (System.Object.Equals(Vip, other.Vip))))
        && ((__isset.bestRatings == other.__isset.bestRatings) && ((!__isset.bestRatings) || (TCollections.Equals(BestRatings, other.BestRatings))))
        && ((__isset.specialEventsAwards == other.__isset.specialEventsAwards) && ((!__isset.specialEventsAwards) || (TCollections.Equals(SpecialEventsAwards, other.SpecialEventsAwards))))
        && ((__isset.telegramFollowed == other.__isset.telegramFollowed) && ((!__isset.telegramFollowed) || (System.Object.Equals(TelegramFollowed, other.TelegramFollowed))))
        && ((__isset.privacyPolicyAgreementTimestamp == other.__isset.privacyPolicyAgreementTimestamp) && ((!__isset.privacyPolicyAgreementTimestamp) || (System.Object.Equals(PrivacyPolicyAgreementTimestamp, other.PrivacyPolicyAgreementTimestamp))))
        && ((__isset.hiddenId == other.__isset.hiddenId) && ((!__isset.hiddenId) || (System.Object.Equals(HiddenId, other.HiddenId))))
        && ((__isset.realPrizes == other.__isset.realPrizes) && ((!__isset.realPrizes) || (TCollections.Equals(RealPrizes, other.RealPrizes))));
    }

    /// <summary>
    /// Folds each field into a running value as hash * 397 XOR fieldHash, in the same field order
    /// as Equals. An unset field contributes 0, so flags and values that Equals ignores do not
    /// affect the result either.
    /// </summary>
    public override int GetHashCode() {
      int hashcode = 0;
      // unchecked lets the multiplication wrap on overflow instead of throwing in a checked build.
      unchecked {
        // Trace with only Version = 5 set: after this line hash = 0 * 397 ^ 5 = 5. The unset
        // Username then gives 5 * 397 ^ 0 = 1985, and Funds gives 1985 * 397 = 788045. Later steps
        // wrap once the value passes the int range.
        hashcode = (hashcode * 397) ^ (__isset.version ? (Version.GetHashCode()) : 0);
        hashcode = (hashcode * 397) ^ (__isset.username ? (Username.GetHashCode()) : 0);
        hashcode = (hashcode * 397) ^ (__isset.funds ? (Funds.GetHashCode()) : 0);
        hashcode = (hashcode * 397) ^ (__isset.facebookId ? (FacebookId.GetHashCode()) : 0);
        hashcode = (hashcode * 397) ^ (__isset.passwordSet ? (PasswordSet.GetHashCode()) : 0);
        hashcode = (hashcode * 397) ^ (__isset.email ? (Email.GetHashCode()) : 0);
        hashcode = (hashcode * 397) ^ (__isset.emailConfirmed ? (EmailConfirmed.GetHashCode()) : 0);
        hashcode = (hashcode * 397) ^ (__isset.unlockedContent ? (UnlockedContent.GetHashCode()) : 0);
        hashcode = (hashcode * 397) ^ (__isset.clan ? (Clan.GetHashCode()) : 0);
        // An enum field contributes its own GetHashCode, which follows from its value.
        hashcode = (hashcode * 397) ^ (__isset.license ? (License.GetHashCode()) : 0);
        // Collections hash through TCollections.GetHashCode rather than their own GetHashCode, in
        // step with Equals' use of TCollections.Equals.
        hashcode = (hashcode * 397) ^ (__isset.achievements ? (TCollections.GetHashCode(Achievements)) : 0);
        hashcode = (hashcode * 397) ^ (__isset.premiumFunds ? (PremiumFunds.GetHashCode()) : 0);
        hashcode = (hashcode * 397) ^ (__isset.crew ? (TCollections.GetHashCode(Crew)) : 0);
        hashcode = (hashcode * 397) ^ (__isset.managerRacesCount ? (ManagerRacesCount.GetHashCode()) : 0);
        hashcode = (hashcode * 397) ^ (__isset.achievementPoints ? (AchievementPoints.GetHashCode()) : 0);
        hashcode = (hashcode * 397) ^ (__isset.emailInvalid ? (EmailInvalid.GetHashCode()) : 0);
        hashcode = (hashcode * 397) ^ (__isset.clanPoints ? (ClanPoints.GetHashCode()) : 0);
        hashcode = (hashcode * 397) ^ (__isset.clanRank ? (ClanRank.GetHashCode()) : 0);
        hashcode = (hashcode * 397) ^ (__isset.clanChangedTime ? (ClanChangedTime.GetHashCode()) : 0);
        hashcode = (hashcode * 397) ^ (__isset.achievementLevel ? (AchievementLevel.GetHashCode()) : 0);
        hashcode = (hashcode * 397) ^ (__isset.unlockedCars ? (TCollections.GetHashCode(UnlockedCars)) : 0);
        hashcode = (hashcode * 397) ^ (__isset.unlockedDecals ? (TCollections.GetHashCode(UnlockedDecals)) : 0);
        hashcode = (hashcode * 397) ^ (__isset.inventoryPurchasedSlots ? (InventoryPurchasedSlots.GetHashCode()) : 0);
        hashcode = (hashcode * 397) ^ (__isset.inventoryItems ? (TCollections.GetHashCode(InventoryItems)) : 0);
        hashcode = (hashcode * 397) ^ (__isset.pendingInventoryItems ? (TCollections.GetHashCode(PendingInventoryItems)) : 0);
        hashcode = (hashcode * 397) ^ (__isset.subscribedToMarketingBullshit ? (SubscribedToMarketingBullshit.GetHashCode()) : 0);
        hashcode = (hashcode * 397) ^ (__isset.lastUsedPlayerCarId ? (LastUsedPlayerCarId.GetHashCode()) : 0);
        hashcode = (hashcode * 397) ^ (__isset.marketItems ? (TCollections.GetHashCode(MarketItems)) : 0);
        hashcode = (hashcode * 397) ^ (__isset.achievementLevelVersion ? (AchievementLevelVersion.GetHashCode()) : 0);
        hashcode = (hashcode * 397) ^ (__isset.marketPurchasedSlots ? (MarketPurchasedSlots.GetHashCode()) : 0);
        hashcode = (hashcode * 397) ^ (__isset.id ? (Id.GetHashCode()) : 0);
        hashcode = (hashcode * 397) ^ (__isset.countryId ? (CountryId.GetHashCode()) : 0);
        hashcode = (hashcode * 397) ^ (__isset.googleId ? (GoogleId.GetHashCode()) : 0);
        hashcode = (hashcode * 397) ^ (__isset.facebookLiked ? (FacebookLiked.GetHashCode()) : 0);
        hashcode = (hashcode * 397) ^ (__isset.teamId ? (TeamId.GetHashCode()) : 0);
        hashcode = (hashcode * 397) ^ (__isset.teamPosition ? (TeamPosition.GetHashCode()) : 0);
        hashcode = (hashcode * 397) ^ (__isset.teamPoints ? (TeamPoints.GetHashCode()) : 0);
        hashcode = (hashcode * 397) ^ (__isset.playerCarLikes ? (TCollections.GetHashCode(PlayerCarLikes)) : 0);
        hashcode = (hashcode * 397) ^ (__isset.teamJoinTime ? (TeamJoinTime.GetHashCode()) : 0);
        hashcode = (hashcode * 397) ^ (__isset.timeCreated ? (TimeCreated.GetHashCode()) : 0);
        hashcode = (hashcode * 397) ^ (__isset.playerCarWinRatios ? (TCollections.GetHashCode(PlayerCarWinRatios)) : 0);
        hashcode = (hashcode * 397) ^ (__isset.hiddenProfile ? (HiddenProfile.GetHashCode()) : 0);
        // A single struct field contributes its own GetHashCode.
        hashcode = (hashcode * 397) ^ (__isset.highestUnlockedCarClass ? (HighestUnlockedCarClass.GetHashCode()) : 0);
        hashcode = (hashcode * 397) ^ (__isset.twitterFollowed ? (TwitterFollowed.GetHashCode()) : 0);
        hashcode = (hashcode * 397) ^ (__isset.youtubeSubscribed ? (YoutubeSubscribed.GetHashCode()) : 0);
        hashcode = (hashcode * 397) ^ (__isset.nnCommunityJoined ? (NnCommunityJoined.GetHashCode()) : 0);
        hashcode = (hashcode * 397) ^ (__isset.prizeCards ? (TCollections.GetHashCode(PrizeCards)) : 0);
        hashcode = (hashcode * 397) ^ (__isset.addPendingInventoryItems ? (TCollections.GetHashCode(AddPendingInventoryItems)) : 0);
        hashcode = (hashcode * 397) ^ (__isset.deletePendingInventoryItems ? (TCollections.GetHashCode(DeletePendingInventoryItems)) : 0);
        hashcode = (hashcode * 397) ^ (__isset.tickers ? (TCollections.GetHashCode(Tickers)) : 0);
        hashcode = (hashcode * 397) ^ (__isset.gameCenterPlayerId ? (GameCenterPlayerId.GetHashCode()) : 0);
        hashcode = (hashcode * 397) ^ (__isset.specialOffers ? (TCollections.GetHashCode(SpecialOffers)) : 0);
        hashcode = (hashcode * 397) ^ (__isset.premiumOffered ? (PremiumOffered.GetHashCode()) : 0);
        hashcode = (hashcode * 397) ^ (__isset.promoterRacesCount ? (PromoterRacesCount.GetHashCode()) : 0);
        hashcode = (hashcode * 397) ^ (__isset.instagramFollowed ? (InstagramFollowed.GetHashCode()) : 0);
        hashcode = (hashcode * 397) ^ (__isset.careerStageObsolette ? (CareerStageObsolette.GetHashCode()) : 0);
        hashcode = (hashcode * 397) ^ (__isset.careerRaceObsolette ? (CareerRaceObsolette.GetHashCode()) : 0);
        hashcode = (hashcode * 397) ^ (__isset.coupons ? (TCollections.GetHashCode(Coupons)) : 0);
        hashcode = (hashcode * 397) ^ (__isset.someCarTestDriven ? (SomeCarTestDriven.GetHashCode()) : 0);
        hashcode = (hashcode * 397) ^ (__isset.playerCarRatings ? (TCollections.GetHashCode(PlayerCarRatings)) : 0);
        hashcode = (hashcode * 397) ^ (__isset.bestLeagueLevelRating ? (BestLeagueLevelRating.GetHashCode()) : 0);
        hashcode = (hashcode * 397) ^ (__isset.bestLevel ? (BestLevel.GetHashCode()) : 0);
        hashcode = (hashcode * 397) ^ (__isset.subscriptions ? (TCollections.GetHashCode(Subscriptions)) : 0);
        hashcode = (hashcode * 397) ^ (__isset.questProgresses ? (TCollections.GetHashCode(QuestProgresses)) : 0);
        hashcode = (hashcode * 397) ^ (__isset.prizeboxes ? (TCollections.GetHashCode(Prizeboxes)) : 0);
        hashcode = (hashcode * 397) ^ (__isset.usedVideoOffers ? (TCollections.GetHashCode(UsedVideoOffers)) : 0);
        hashcode = (hashcode * 397) ^ (__isset.gifts ? (TCollections.GetHashCode(Gifts)) : 0);
        hashcode = (hashcode * 397) ^ (__isset.completedClientActions ? (TCollections.GetHashCode(CompletedClientActions)) : 0);
        hashcode = (hashcode * 397) ^ (__isset.allAccessIAPPurchased ? (AllAccessIAPPurchased.GetHashCode()) : 0);
        hashcode = (hashcode * 397) ^ (__isset.vip ? (Vip.GetHashCode()) : 0);
        hashcode = (hashcode * 397) ^ (__isset.bestRatings ? (TCollections.GetHashCode(BestRatings)) : 0);
        hashcode = (hashcode * 397) ^ (__isset.specialEventsAwards ? (TCollections.GetHashCode(SpecialEventsAwards)) : 0);
        hashcode = (hashcode * 397) ^ (__isset.telegramFollowed ? (TelegramFollowed.GetHashCode()) : 0);
        hashcode = (hashcode * 397) ^ (__isset.privacyPolicyAgreementTimestamp ? (PrivacyPolicyAgreementTimestamp.GetHashCode()) : 0);
        hashcode = (hashcode * 397) ^ (__isset.hiddenId ? (HiddenId.GetHashCode()) : 0);
        hashcode = (hashcode * 397) ^ (__isset.realPrizes ? (TCollections.GetHashCode(RealPrizes)) : 0);
      }
      return hashcode;
    }

    /// <summary>
    /// Builds "Profile(", then "Name: value" pairs joined by ", ", then ")". It lists only the
    /// fields Write would also send: flag on and, for reference fields, non-null. With Version = 3
    /// and Funds = 10 set, the result is "Profile(Version: 3, Funds: 10)".
    /// </summary>
    public override string ToString() {
      TStringBuilder __sb = new TStringBuilder("Profile(");
      // __first keeps a separator from appearing before the first listed field and is cleared by
      // whichever field prints first.
      bool __first = true;
      if (__isset.version) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("Version: ");
        __sb.Append(Version);
      }
      // Reference fields need a non-null value and the flag, the same test Write uses.
      if (Username != null && __isset.username) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("Username: ");
        __sb.Append(Username);
      }
      if (__isset.funds) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("Funds: ");
        __sb.Append(Funds);
      }
      if (FacebookId != null && __isset.facebookId) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("FacebookId: ");
        __sb.Append(FacebookId);
      }
      if (__isset.passwordSet) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("PasswordSet: ");
        __sb.Append(PasswordSet);
      }
      if (Email != null && __isset.email) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("Email: ");
        __sb.Append(Email);
      }
      if (__isset.emailConfirmed) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("EmailConfirmed: ");
        __sb.Append(EmailConfirmed);
      }
      if (UnlockedContent != null && __isset.unlockedContent) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("UnlockedContent: ");
        __sb.Append(UnlockedContent);
      }
      if (__isset.clan) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("Clan: ");
        __sb.Append(Clan);
      }
      if (__isset.license) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("License: ");
        __sb.Append(License);
      }
      if (Achievements != null && __isset.achievements) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("Achievements: ");
        __sb.Append(Achievements);
      }
      if (__isset.premiumFunds) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("PremiumFunds: ");
        __sb.Append(PremiumFunds);
      }
      if (Crew != null && __isset.crew) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("Crew: ");
        __sb.Append(Crew);
      }
      if (__isset.managerRacesCount) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("ManagerRacesCount: ");
        __sb.Append(ManagerRacesCount);
      }
      if (__isset.achievementPoints) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("AchievementPoints: ");
        __sb.Append(AchievementPoints);
      }
      if (__isset.emailInvalid) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("EmailInvalid: ");
        __sb.Append(EmailInvalid);
      }
      if (__isset.clanPoints) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("ClanPoints: ");
        __sb.Append(ClanPoints);
      }
      if (__isset.clanRank) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("ClanRank: ");
        __sb.Append(ClanRank);
      }
      if (__isset.clanChangedTime) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("ClanChangedTime: ");
        __sb.Append(ClanChangedTime);
      }
      if (__isset.achievementLevel) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("AchievementLevel: ");
        __sb.Append(AchievementLevel);
      }
      if (UnlockedCars != null && __isset.unlockedCars) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("UnlockedCars: ");
        __sb.Append(UnlockedCars);
      }
      if (UnlockedDecals != null && __isset.unlockedDecals) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("UnlockedDecals: ");
        __sb.Append(UnlockedDecals);
      }
      if (__isset.inventoryPurchasedSlots) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("InventoryPurchasedSlots: ");
        __sb.Append(InventoryPurchasedSlots);
      }
      if (InventoryItems != null && __isset.inventoryItems) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("InventoryItems: ");
        __sb.Append(InventoryItems);
      }
      if (PendingInventoryItems != null && __isset.pendingInventoryItems) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("PendingInventoryItems: ");
        __sb.Append(PendingInventoryItems);
      }
      if (__isset.subscribedToMarketingBullshit) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("SubscribedToMarketingBullshit: ");
        __sb.Append(SubscribedToMarketingBullshit);
      }
      if (__isset.lastUsedPlayerCarId) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("LastUsedPlayerCarId: ");
        __sb.Append(LastUsedPlayerCarId);
      }
      if (MarketItems != null && __isset.marketItems) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("MarketItems: ");
        __sb.Append(MarketItems);
      }
      if (__isset.achievementLevelVersion) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("AchievementLevelVersion: ");
        __sb.Append(AchievementLevelVersion);
      }
      if (__isset.marketPurchasedSlots) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("MarketPurchasedSlots: ");
        __sb.Append(MarketPurchasedSlots);
      }
      if (__isset.id) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("Id: ");
        __sb.Append(Id);
      }
      if (__isset.countryId) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("CountryId: ");
        __sb.Append(CountryId);
      }
      if (GoogleId != null && __isset.googleId) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("GoogleId: ");
        __sb.Append(GoogleId);
      }
      if (__isset.facebookLiked) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("FacebookLiked: ");
        __sb.Append(FacebookLiked);
      }
      if (__isset.teamId) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("TeamId: ");
        __sb.Append(TeamId);
      }
      if (__isset.teamPosition) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("TeamPosition: ");
        __sb.Append(TeamPosition);
      }
      if (__isset.teamPoints) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("TeamPoints: ");
        __sb.Append(TeamPoints);
      }
      if (PlayerCarLikes != null && __isset.playerCarLikes) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("PlayerCarLikes: ");
        __sb.Append(PlayerCarLikes);
      }
      if (__isset.teamJoinTime) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("TeamJoinTime: ");
        __sb.Append(TeamJoinTime);
      }
      if (__isset.timeCreated) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("TimeCreated: ");
        __sb.Append(TimeCreated);
      }
      if (PlayerCarWinRatios != null && __isset.playerCarWinRatios) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("PlayerCarWinRatios: ");
        __sb.Append(PlayerCarWinRatios);
      }
      if (__isset.hiddenProfile) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("HiddenProfile: ");
        __sb.Append(HiddenProfile);
      }
      if (HighestUnlockedCarClass != null && __isset.highestUnlockedCarClass) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("HighestUnlockedCarClass: ");
        // Single struct fields print through their own ToString.
        __sb.Append(HighestUnlockedCarClass== null ? "<null>" : HighestUnlockedCarClass.ToString());
      }
      if (__isset.twitterFollowed) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("TwitterFollowed: ");
        __sb.Append(TwitterFollowed);
      }
      if (__isset.youtubeSubscribed) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("YoutubeSubscribed: ");
        __sb.Append(YoutubeSubscribed);
      }
      if (__isset.nnCommunityJoined) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("NnCommunityJoined: ");
        __sb.Append(NnCommunityJoined);
      }
      if (PrizeCards != null && __isset.prizeCards) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("PrizeCards: ");
        __sb.Append(PrizeCards);
      }
      if (AddPendingInventoryItems != null && __isset.addPendingInventoryItems) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("AddPendingInventoryItems: ");
        __sb.Append(AddPendingInventoryItems);
      }
      if (DeletePendingInventoryItems != null && __isset.deletePendingInventoryItems) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("DeletePendingInventoryItems: ");
        __sb.Append(DeletePendingInventoryItems);
      }
      if (Tickers != null && __isset.tickers) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("Tickers: ");
        __sb.Append(Tickers);
      }
      if (GameCenterPlayerId != null && __isset.gameCenterPlayerId) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("GameCenterPlayerId: ");
        __sb.Append(GameCenterPlayerId);
      }
      if (SpecialOffers != null && __isset.specialOffers) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("SpecialOffers: ");
        __sb.Append(SpecialOffers);
      }
      if (__isset.premiumOffered) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("PremiumOffered: ");
        __sb.Append(PremiumOffered);
      }
      if (__isset.promoterRacesCount) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("PromoterRacesCount: ");
        __sb.Append(PromoterRacesCount);
      }
      if (__isset.instagramFollowed) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("InstagramFollowed: ");
        __sb.Append(InstagramFollowed);
      }
      if (__isset.careerStageObsolette) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("CareerStageObsolette: ");
        __sb.Append(CareerStageObsolette);
      }
      if (__isset.careerRaceObsolette) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("CareerRaceObsolette: ");
        __sb.Append(CareerRaceObsolette);
      }
      if (Coupons != null && __isset.coupons) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("Coupons: ");
        __sb.Append(Coupons);
      }
      if (__isset.someCarTestDriven) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("SomeCarTestDriven: ");
        __sb.Append(SomeCarTestDriven);
      }
      if (PlayerCarRatings != null && __isset.playerCarRatings) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("PlayerCarRatings: ");
        __sb.Append(PlayerCarRatings);
      }
      if (BestLeagueLevelRating != null && __isset.bestLeagueLevelRating) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("BestLeagueLevelRating: ");
        __sb.Append(BestLeagueLevelRating== null ? "<null>" : BestLeagueLevelRating.ToString());
      }
      if (__isset.bestLevel) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("BestLevel: ");
        __sb.Append(BestLevel);
      }
      if (Subscriptions != null && __isset.subscriptions) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("Subscriptions: ");
        __sb.Append(Subscriptions);
      }
      if (QuestProgresses != null && __isset.questProgresses) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("QuestProgresses: ");
        __sb.Append(QuestProgresses);
      }
      if (Prizeboxes != null && __isset.prizeboxes) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("Prizeboxes: ");
        __sb.Append(Prizeboxes);
      }
      if (UsedVideoOffers != null && __isset.usedVideoOffers) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("UsedVideoOffers: ");
        __sb.Append(UsedVideoOffers);
      }
      if (Gifts != null && __isset.gifts) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("Gifts: ");
        __sb.Append(Gifts);
      }
      if (CompletedClientActions != null && __isset.completedClientActions) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("CompletedClientActions: ");
        __sb.Append(CompletedClientActions);
      }
      if (__isset.allAccessIAPPurchased) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("AllAccessIAPPurchased: ");
        __sb.Append(AllAccessIAPPurchased);
      }
      if (Vip != null && __isset.vip) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("Vip: ");
        __sb.Append(Vip== null ? "<null>" : Vip.ToString());
      }
      if (BestRatings != null && __isset.bestRatings) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("BestRatings: ");
        __sb.Append(BestRatings);
      }
      if (SpecialEventsAwards != null && __isset.specialEventsAwards) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("SpecialEventsAwards: ");
        __sb.Append(SpecialEventsAwards);
      }
      if (__isset.telegramFollowed) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("TelegramFollowed: ");
        __sb.Append(TelegramFollowed);
      }
      if (__isset.privacyPolicyAgreementTimestamp) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("PrivacyPolicyAgreementTimestamp: ");
        __sb.Append(PrivacyPolicyAgreementTimestamp);
      }
      if (HiddenId != null && __isset.hiddenId) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("HiddenId: ");
        __sb.Append(HiddenId);
      }
      if (RealPrizes != null && __isset.realPrizes) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("RealPrizes: ");
        __sb.Append(RealPrizes);
      }
      // With no field set, the result is "Profile()".
      __sb.Append(")");
      return __sb.ToString();
    }

  }

}
