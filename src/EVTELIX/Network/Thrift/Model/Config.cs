/*
 * Holds a configuration snapshot as a Thrift struct of 28 optional fields. These cover int limits
 * and counts, lists of structs and ints, enum-keyed int maps, a set of event types, a list of byte
 * arrays and several nested config structs. Every property setter raises the matching __isset
 * flag, and Read's assignments go through those setters. Read walks field headers until Stop,
 * dispatching on id and skipping anything whose id or wire type does not match. Write emits only
 * present fields in id order and closes with a Stop marker, and Equals, GetHashCode and ToString
 * all honour the same flags.
 */
using System;
using System.Collections.Generic;
using Thrift;
using Thrift.Collections;
using Thrift.Protocol;
using Thrift.Transport;

namespace EVTELIX.Network.Thrift.Model
{
  [Serializable]
  public partial class Config : TBase
  {
    /// <summary>
    /// Field 1. As a value type it has no null state, so the __isset flag alone decides whether it
    /// is sent or compared.
    /// </summary>
    private int _version;
    /// <summary>
    /// Field 2, a list of nested structs that each read and write themselves.
    /// </summary>
    private List<AchievementLevel> _achievementLevels;
    /// <summary>
    /// Field 3. Each entry is a raw byte array, carried on the wire as a binary element of String
    /// type.
    /// </summary>
    private List<byte[]> _avatarNonValidMD5Hashes;
    /// <summary>
    /// Field 4. Keys travel as their underlying int and values as int; field 5 uses the same
    /// encoding with Consumable keys.
    /// </summary>
    private Dictionary<CarBooster, int> _carBoosterLimits;
    private Dictionary<Consumable, int> _consumableLimits;
    /// <summary>
    /// Field 6, a list of nested ClanRank structs.
    /// </summary>
    private List<ClanRank> _clanRanks;
    /// <summary>
    /// Field 7. This nested struct is replaced wholesale on read, never merged.
    /// </summary>
    private CrewRacerConfig _crewRacerConfig;
    /// <summary>
    /// Fields 8 to 12 are plain ints. Like Version, each is written whenever its flag is set,
    /// including when the value is 0.
    /// </summary>
    private int _freeManagerRacesLimit;
    private int _freePromoterRacesLimit;
    private int _inventorySlots;
    private int _marketSlots;
    private int _joinTeamPopupPerRaceCount;
    /// <summary>
    /// Field 13, a nested struct.
    /// </summary>
    private MarketConfig _marketConfig;
    /// <summary>
    /// Fields 14 to 16 are lists of ints, sent element by element with no conversion.
    /// </summary>
    private List<int> _newCars;
    private List<int> _newDecals;
    private List<int> _newRims;
    /// <summary>
    /// Field 17. The property is named Notification but the wire name is notification, and its type
    /// is NotificationConfig.
    /// </summary>
    private NotificationConfig _notification;
    /// <summary>
    /// Field 18, an enum-keyed int map encoded like the two limit maps.
    /// </summary>
    private Dictionary<NotificationType, int> _notificationDelaysInSeconds;
    private PromotionConfig _promotionConfig;
    /// <summary>
    /// Field 20, a plain int with the same flag-only guard as the other ints.
    /// </summary>
    private int _refreshLeaderboardPeriodInSeconds;
    private RumbleConfig _rumbleConfig;
    private SeasonConfig _seasonConfig;
    /// <summary>
    /// Field 23. The property shares its name with the element type ServerNotification, so inside
    /// this class the bare name refers to the property.
    /// </summary>
    private List<ServerNotification> _serverNotification;
    /// <summary>
    /// Field 24, the only set in the struct. Duplicate values collapse on read because THashSet
    /// keeps one copy of each.
    /// </summary>
    private THashSet<EventType> _supportedEventTypes;
    private SuspensionTuningConfig _suspensionTuningConfig;
    private TeamConfig _teamConfig;
    /// <summary>
    /// Field 27, a plain int.
    /// </summary>
    private int _teamTournamentWinsCountThreshold;
    /// <summary>
    /// Field 28, the last id the reader recognises.
    /// </summary>
    private VideoOfferConfig _videoOfferConfig;

    public Config() {
    }

    /// <summary>
    /// Assigning any value, 0 included, marks Version present. The setter never clears the flag;
    /// only writing __isset.version directly does.
    /// </summary>
    public int Version {
      get { return _version; }
      set { __isset.version = true; this._version = value; }
    }

    public List<AchievementLevel> AchievementLevels {
      get { return _achievementLevels; }
      set { __isset.achievementLevels = true; this._achievementLevels = value; }
    }

    /// <summary>
    /// The setter stores the caller's list reference, so later changes made through that reference
    /// show up in Write, Equals and GetHashCode.
    /// </summary>
    public List<byte[]> AvatarNonValidMD5Hashes {
      get { return _avatarNonValidMD5Hashes; }
      set { __isset.avatarNonValidMD5Hashes = true; this._avatarNonValidMD5Hashes = value; }
    }

    /// <summary>
    /// Assigning null still raises the flag. Write and ToString then leave the field out, while
    /// Equals compares it as a present null.
    /// </summary>
    public Dictionary<CarBooster, int> CarBoosterLimits {
      get { return _carBoosterLimits; }
      set { __isset.carBoosterLimits = true; this._carBoosterLimits = value; }
    }

    public Dictionary<Consumable, int> ConsumableLimits {
      get { return _consumableLimits; }
      set { __isset.consumableLimits = true; this._consumableLimits = value; }
    }

    public List<ClanRank> ClanRanks {
      get { return _clanRanks; }
      set { __isset.clanRanks = true; this._clanRanks = value; }
    }

    public CrewRacerConfig CrewRacerConfig {
      get { return _crewRacerConfig; }
      set { __isset.crewRacerConfig = true; this._crewRacerConfig = value; }
    }

    public int FreeManagerRacesLimit {
      get { return _freeManagerRacesLimit; }
      set { __isset.freeManagerRacesLimit = true; this._freeManagerRacesLimit = value; }
    }

    public int FreePromoterRacesLimit {
      get { return _freePromoterRacesLimit; }
      set { __isset.freePromoterRacesLimit = true; this._freePromoterRacesLimit = value; }
    }

    public int InventorySlots {
      get { return _inventorySlots; }
      set { __isset.inventorySlots = true; this._inventorySlots = value; }
    }

    public int MarketSlots {
      get { return _marketSlots; }
      set { __isset.marketSlots = true; this._marketSlots = value; }
    }

    public int JoinTeamPopupPerRaceCount {
      get { return _joinTeamPopupPerRaceCount; }
      set { __isset.joinTeamPopupPerRaceCount = true; this._joinTeamPopupPerRaceCount = value; }
    }

    public MarketConfig MarketConfig {
      get { return _marketConfig; }
      set { __isset.marketConfig = true; this._marketConfig = value; }
    }

    public List<int> NewCars {
      get { return _newCars; }
      set { __isset.newCars = true; this._newCars = value; }
    }

    public List<int> NewDecals {
      get { return _newDecals; }
      set { __isset.newDecals = true; this._newDecals = value; }
    }

    public List<int> NewRims {
      get { return _newRims; }
      set { __isset.newRims = true; this._newRims = value; }
    }

    public NotificationConfig Notification {
      get { return _notification; }
      set { __isset.notification = true; this._notification = value; }
    }

    public Dictionary<NotificationType, int> NotificationDelaysInSeconds {
      get { return _notificationDelaysInSeconds; }
      set { __isset.notificationDelaysInSeconds = true; this._notificationDelaysInSeconds = value; }
    }

    public PromotionConfig PromotionConfig {
      get { return _promotionConfig; }
      set { __isset.promotionConfig = true; this._promotionConfig = value; }
    }

    public int RefreshLeaderboardPeriodInSeconds {
      get { return _refreshLeaderboardPeriodInSeconds; }
      set { __isset.refreshLeaderboardPeriodInSeconds = true; this._refreshLeaderboardPeriodInSeconds = value; }
    }

    public RumbleConfig RumbleConfig {
      get { return _rumbleConfig; }
      set { __isset.rumbleConfig = true; this._rumbleConfig = value; }
    }

    public SeasonConfig SeasonConfig {
      get { return _seasonConfig; }
      set { __isset.seasonConfig = true; this._seasonConfig = value; }
    }

    public List<ServerNotification> ServerNotification {
      get { return _serverNotification; }
      set { __isset.serverNotification = true; this._serverNotification = value; }
    }

    public THashSet<EventType> SupportedEventTypes {
      get { return _supportedEventTypes; }
      set { __isset.supportedEventTypes = true; this._supportedEventTypes = value; }
    }

    public SuspensionTuningConfig SuspensionTuningConfig {
      get { return _suspensionTuningConfig; }
      set { __isset.suspensionTuningConfig = true; this._suspensionTuningConfig = value; }
    }

    public TeamConfig TeamConfig {
      get { return _teamConfig; }
      set { __isset.teamConfig = true; this._teamConfig = value; }
    }

    public int TeamTournamentWinsCountThreshold {
      get { return _teamTournamentWinsCountThreshold; }
      set { __isset.teamTournamentWinsCountThreshold = true; this._teamTournamentWinsCountThreshold = value; }
    }

    public VideoOfferConfig VideoOfferConfig {
      get { return _videoOfferConfig; }
      set { __isset.videoOfferConfig = true; this._videoOfferConfig = value; }
    }


    /// <summary>
    /// One public bool per field, in declaration order. It starts with every flag false, so a new
    /// Config writes nothing but the Stop marker.
    /// </summary>
    public Isset __isset;
    [Serializable]
    public struct Isset {
      public bool version;
      public bool achievementLevels;
      public bool avatarNonValidMD5Hashes;
      public bool carBoosterLimits;
      public bool consumableLimits;
      public bool clanRanks;
      public bool crewRacerConfig;
      public bool freeManagerRacesLimit;
      public bool freePromoterRacesLimit;
      public bool inventorySlots;
      public bool marketSlots;
      public bool joinTeamPopupPerRaceCount;
      public bool marketConfig;
      public bool newCars;
      public bool newDecals;
      public bool newRims;
      public bool notification;
      public bool notificationDelaysInSeconds;
      public bool promotionConfig;
      public bool refreshLeaderboardPeriodInSeconds;
      public bool rumbleConfig;
      public bool seasonConfig;
      public bool serverNotification;
      public bool supportedEventTypes;
      public bool suspensionTuningConfig;
      public bool teamConfig;
      public bool teamTournamentWinsCountThreshold;
      public bool videoOfferConfig;
    }

    public void Read (TProtocol iprot)
    {
      iprot.ReadStructBegin();
      while (true)
      {
        // Each pass reads one field header, and the loop ends only when the Stop marker written
        // after the last field arrives.
        TField field = iprot.ReadFieldBegin();
        if (field.Type == TType.Stop) { 
          break;
        }
        // Ids 1 to 28 map to the properties below. Each case checks the wire type first and skips
        // on a mismatch, so the stream stays aligned on the next field header.
        switch (field.ID)
        {
          case 1:
            if (field.Type == TType.I32) {
              // Assignment goes through the property, so reading the value also raises
              // __isset.version.
              Version = iprot.ReadI32();
            } else { 
              // A wrong wire type under id 1 is skipped. Version and its flag then keep whatever
              // they held before this Read.
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 2:
            if (field.Type == TType.List) {
              {
                // A new list is created before the elements are read, replacing any list from an
                // earlier id 2 in the same input or from a previous use of this object.
                AchievementLevels = new List<AchievementLevel>();
                TList _list1 = iprot.ReadListBegin();
                // The loop bound comes from the list header. A count of 0 still leaves
                // AchievementLevels set, holding an empty list.
                for( int _i2 = 0; _i2 < _list1.Count; ++_i2)
                {
                  AchievementLevel _elem3;
                  _elem3 = new AchievementLevel();
                  // Each AchievementLevel reads its whole struct from the shared protocol before
                  // the next element begins.
                  _elem3.Read(iprot);
                  AchievementLevels.Add(_elem3);
                }
                iprot.ReadListEnd();
              }
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 3:
            if (field.Type == TType.List) {
              {
                AvatarNonValidMD5Hashes = new List<byte[]>();
                TList _list4 = iprot.ReadListBegin();
                for( int _i5 = 0; _i5 < _list4.Count; ++_i5)
                {
                  byte[] _elem6;
                  // Each element is taken as one binary value; no length or content check is made
                  // here.
                  _elem6 = iprot.ReadBinary();
                  AvatarNonValidMD5Hashes.Add(_elem6);
                }
                iprot.ReadListEnd();
              }
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 4:
            if (field.Type == TType.Map) {
              {
                // The map is created fresh, so entries from an earlier read are not carried over.
                CarBoosterLimits = new Dictionary<CarBooster, int>();
                TMap _map7 = iprot.ReadMapBegin();
                for( int _i8 = 0; _i8 < _map7.Count; ++_i8)
                {
                  CarBooster _key9;
                  int _val10;
                  // The int is cast straight to CarBooster, so a number with no named member is
                  // kept as that number rather than rejected.
                  _key9 = (CarBooster)iprot.ReadI32();
                  _val10 = iprot.ReadI32();
                  // Indexer assignment means a key repeated in the input overwrites the earlier
                  // value; with entries (1, 5) then (1, 8), the map ends with 1 mapped to 8.
                  CarBoosterLimits[_key9] = _val10;
                }
                iprot.ReadMapEnd();
              }
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 5:
            if (field.Type == TType.Map) {
              {
                ConsumableLimits = new Dictionary<Consumable, int>();
                TMap _map11 = iprot.ReadMapBegin();
                for( int _i12 = 0; _i12 < _map11.Count; ++_i12)
                {
                  Consumable _key13;
                  int _val14;
                  // Same decoding as field 4: the int key is cast to Consumable without a range
                  // check.
                  _key13 = (Consumable)iprot.ReadI32();
                  _val14 = iprot.ReadI32();
                  ConsumableLimits[_key13] = _val14;
                }
                iprot.ReadMapEnd();
              }
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 6:
            if (field.Type == TType.List) {
              {
                ClanRanks = new List<ClanRank>();
                TList _list15 = iprot.ReadListBegin();
                for( int _i16 = 0; _i16 < _list15.Count; ++_i16)
                {
                  ClanRank _elem17;
                  _elem17 = new ClanRank();
                  // Each ClanRank consumes its own struct before the next list element is read.
                  _elem17.Read(iprot);
                  ClanRanks.Add(_elem17);
                }
                iprot.ReadListEnd();
              }
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 7:
            if (field.Type == TType.Struct) {
              // A new nested object is created and filled in place; any earlier CrewRacerConfig
              // object is dropped.
              CrewRacerConfig = new CrewRacerConfig();
              CrewRacerConfig.Read(iprot);
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 8:
            if (field.Type == TType.I32) {
              // Fields 8 to 12 share one pattern: an I32 read through the setter, or a skip on any
              // other wire type.
              FreeManagerRacesLimit = iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 9:
            if (field.Type == TType.I32) {
              FreePromoterRacesLimit = iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 10:
            if (field.Type == TType.I32) {
              InventorySlots = iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 11:
            if (field.Type == TType.I32) {
              MarketSlots = iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 12:
            if (field.Type == TType.I32) {
              JoinTeamPopupPerRaceCount = iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 13:
            if (field.Type == TType.Struct) {
              // Same replace-then-read pattern as field 7, here for MarketConfig.
              MarketConfig = new MarketConfig();
              MarketConfig.Read(iprot);
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 14:
            if (field.Type == TType.List) {
              {
                NewCars = new List<int>();
                TList _list18 = iprot.ReadListBegin();
                for( int _i19 = 0; _i19 < _list18.Count; ++_i19)
                {
                  int _elem20;
                  // Plain ints are read directly, with no enum cast.
                  _elem20 = iprot.ReadI32();
                  NewCars.Add(_elem20);
                }
                iprot.ReadListEnd();
              }
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 15:
            if (field.Type == TType.List) {
              {
                NewDecals = new List<int>();
                TList _list21 = iprot.ReadListBegin();
                for( int _i22 = 0; _i22 < _list21.Count; ++_i22)
                {
                  int _elem23;
                  _elem23 = iprot.ReadI32();
                  NewDecals.Add(_elem23);
                }
                iprot.ReadListEnd();
              }
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 16:
            if (field.Type == TType.List) {
              {
                NewRims = new List<int>();
                TList _list24 = iprot.ReadListBegin();
                for( int _i25 = 0; _i25 < _list24.Count; ++_i25)
                {
                  int _elem26;
                  _elem26 = iprot.ReadI32();
                  NewRims.Add(_elem26);
                }
                iprot.ReadListEnd();
              }
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 17:
            if (field.Type == TType.Struct) {
              // The nested NotificationConfig is read into the Notification property.
              Notification = new NotificationConfig();
              Notification.Read(iprot);
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 18:
            if (field.Type == TType.Map) {
              {
                NotificationDelaysInSeconds = new Dictionary<NotificationType, int>();
                TMap _map27 = iprot.ReadMapBegin();
                for( int _i28 = 0; _i28 < _map27.Count; ++_i28)
                {
                  NotificationType _key29;
                  int _val30;
                  // Keys are cast to NotificationType as in the other enum maps, and a repeated
                  // key keeps the last value read.
                  _key29 = (NotificationType)iprot.ReadI32();
                  _val30 = iprot.ReadI32();
                  NotificationDelaysInSeconds[_key29] = _val30;
                }
                iprot.ReadMapEnd();
              }
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 19:
            if (field.Type == TType.Struct) {
              PromotionConfig = new PromotionConfig();
              // Fields 19, 21, 22, 25, 26 and 28 are nested structs, each created new and read in
              // place.
              PromotionConfig.Read(iprot);
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 20:
            if (field.Type == TType.I32) {
              // A wrong wire type under id 20 leaves RefreshLeaderboardPeriodInSeconds and its
              // flag untouched.
              RefreshLeaderboardPeriodInSeconds = iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 21:
            if (field.Type == TType.Struct) {
              RumbleConfig = new RumbleConfig();
              RumbleConfig.Read(iprot);
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 22:
            if (field.Type == TType.Struct) {
              SeasonConfig = new SeasonConfig();
              SeasonConfig.Read(iprot);
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 23:
            if (field.Type == TType.List) {
              {
                ServerNotification = new List<ServerNotification>();
                TList _list31 = iprot.ReadListBegin();
                for( int _i32 = 0; _i32 < _list31.Count; ++_i32)
                {
                  ServerNotification _elem33;
                  // Each list element is a new ServerNotification that reads its own struct.
                  _elem33 = new ServerNotification();
                  _elem33.Read(iprot);
                  ServerNotification.Add(_elem33);
                }
                iprot.ReadListEnd();
              }
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 24:
            if (field.Type == TType.Set) {
              {
                // The set is rebuilt from scratch, and THashSet.Add ignores a repeated value; a
                // header count of 3 carrying 7, 7 and 9 yields two members.
                SupportedEventTypes = new THashSet<EventType>();
                TSet _set34 = iprot.ReadSetBegin();
                for( int _i35 = 0; _i35 < _set34.Count; ++_i35)
                {
                  EventType _elem36;
                  // Values are cast to EventType without a range check, like the map keys above.
                  _elem36 = (EventType)iprot.ReadI32();
                  SupportedEventTypes.Add(_elem36);
                }
                iprot.ReadSetEnd();
              }
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 25:
            if (field.Type == TType.Struct) {
              SuspensionTuningConfig = new SuspensionTuningConfig();
              SuspensionTuningConfig.Read(iprot);
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 26:
            if (field.Type == TType.Struct) {
              TeamConfig = new TeamConfig();
              TeamConfig.Read(iprot);
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 27:
            if (field.Type == TType.I32) {
              // Field 27 follows the same I32 pattern as the other int fields.
              TeamTournamentWinsCountThreshold = iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 28:
            if (field.Type == TType.Struct) {
              VideoOfferConfig = new VideoOfferConfig();
              VideoOfferConfig.Read(iprot);
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          // Ids outside 1 to 28 are consumed whole by Skip, so input carrying extra fields still
          // reads to the end.
          default: 
            TProtocolUtil.Skip(iprot, field.Type);
            break;
        }
        // Called for handled and skipped fields alike, pairing each ReadFieldBegin.
        iprot.ReadFieldEnd();
      }
      iprot.ReadStructEnd();
    }

    public void Write(TProtocol oprot) {
      TStruct struc = new TStruct("Config");
      oprot.WriteStructBegin(struc);
      // One TField instance is reused. Every block below sets Name, Type and ID before
      // WriteFieldBegin, so no value leaks from one field to the next.
      TField field = new TField();
      // Ints are guarded only by their flag; the reference-typed fields further down also require
      // a non-null value.
      if (__isset.version) {
        field.Name = "version";
        field.Type = TType.I32;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(Version);
        oprot.WriteFieldEnd();
      }
      if (AchievementLevels != null && __isset.achievementLevels) {
        field.Name = "achievementLevels";
        field.Type = TType.List;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        {
          // The header holds element type Struct and the live Count. Modifying the list while this
          // loop runs makes the List enumerator throw.
          oprot.WriteListBegin(new TList(TType.Struct, AchievementLevels.Count));
          foreach (AchievementLevel _iter37 in AchievementLevels)
          {
            _iter37.Write(oprot);
          }
          oprot.WriteListEnd();
        }
        oprot.WriteFieldEnd();
      }
      if (AvatarNonValidMD5Hashes != null && __isset.avatarNonValidMD5Hashes) {
        field.Name = "avatarNonValidMD5Hashes";
        field.Type = TType.List;
        field.ID = 3;
        oprot.WriteFieldBegin(field);
        {
          // Binary elements are declared with the String wire type, which is what ReadBinary on
          // the reading side consumes.
          oprot.WriteListBegin(new TList(TType.String, AvatarNonValidMD5Hashes.Count));
          foreach (byte[] _iter38 in AvatarNonValidMD5Hashes)
          {
            oprot.WriteBinary(_iter38);
          }
          oprot.WriteListEnd();
        }
        oprot.WriteFieldEnd();
      }
      if (CarBoosterLimits != null && __isset.carBoosterLimits) {
        field.Name = "carBoosterLimits";
        field.Type = TType.Map;
        field.ID = 4;
        oprot.WriteFieldBegin(field);
        {
          // The map header carries I32 keys, I32 values and the entry count, and the pairs follow
          // in the dictionary's enumeration order. Two limits produce header (I32, I32, 2)
          // followed by four ints.
          oprot.WriteMapBegin(new TMap(TType.I32, TType.I32, CarBoosterLimits.Count));
          foreach (CarBooster _iter39 in CarBoosterLimits.Keys)
          {
            // Enum keys are written as their int value, mirroring the cast on read; the value is
            // then fetched by key from the same dictionary.
            oprot.WriteI32((int)_iter39);
            oprot.WriteI32(CarBoosterLimits[_iter39]);
          }
          oprot.WriteMapEnd();
        }
        oprot.WriteFieldEnd();
      }
      if (ConsumableLimits != null && __isset.consumableLimits) {
        field.Name = "consumableLimits";
        field.Type = TType.Map;
        field.ID = 5;
        oprot.WriteFieldBegin(field);
        {
          oprot.WriteMapBegin(new TMap(TType.I32, TType.I32, ConsumableLimits.Count));
          foreach (Consumable _iter40 in ConsumableLimits.Keys)
          {
            // Same key-then-value layout as field 4, for ConsumableLimits.
            oprot.WriteI32((int)_iter40);
            oprot.WriteI32(ConsumableLimits[_iter40]);
          }
          oprot.WriteMapEnd();
        }
        oprot.WriteFieldEnd();
      }
      if (ClanRanks != null && __isset.clanRanks) {
        field.Name = "clanRanks";
        field.Type = TType.List;
        field.ID = 6;
        oprot.WriteFieldBegin(field);
        {
          // Each ClanRank writes its own struct, including its own Stop marker, inside this list.
          oprot.WriteListBegin(new TList(TType.Struct, ClanRanks.Count));
          foreach (ClanRank _iter41 in ClanRanks)
          {
            _iter41.Write(oprot);
          }
          oprot.WriteListEnd();
        }
        oprot.WriteFieldEnd();
      }
      if (CrewRacerConfig != null && __isset.crewRacerConfig) {
        field.Name = "crewRacerConfig";
        field.Type = TType.Struct;
        field.ID = 7;
        oprot.WriteFieldBegin(field);
        // A nested struct writes its own begin, its fields and its Stop marker inside this field's
        // begin and end.
        CrewRacerConfig.Write(oprot);
        oprot.WriteFieldEnd();
      }
      // An int is sent whenever its flag is set, so an explicit 0 is written while a
      // never-assigned field is not.
      if (__isset.freeManagerRacesLimit) {
        field.Name = "freeManagerRacesLimit";
        field.Type = TType.I32;
        field.ID = 8;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(FreeManagerRacesLimit);
        oprot.WriteFieldEnd();
      }
      if (__isset.freePromoterRacesLimit) {
        field.Name = "freePromoterRacesLimit";
        field.Type = TType.I32;
        field.ID = 9;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(FreePromoterRacesLimit);
        oprot.WriteFieldEnd();
      }
      if (__isset.inventorySlots) {
        field.Name = "inventorySlots";
        field.Type = TType.I32;
        field.ID = 10;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(InventorySlots);
        oprot.WriteFieldEnd();
      }
      if (__isset.marketSlots) {
        field.Name = "marketSlots";
        field.Type = TType.I32;
        field.ID = 11;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(MarketSlots);
        oprot.WriteFieldEnd();
      }
      if (__isset.joinTeamPopupPerRaceCount) {
        field.Name = "joinTeamPopupPerRaceCount";
        field.Type = TType.I32;
        field.ID = 12;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(JoinTeamPopupPerRaceCount);
        oprot.WriteFieldEnd();
      }
      if (MarketConfig != null && __isset.marketConfig) {
        field.Name = "marketConfig";
        field.Type = TType.Struct;
        field.ID = 13;
        oprot.WriteFieldBegin(field);
        MarketConfig.Write(oprot);
        oprot.WriteFieldEnd();
      }
      if (NewCars != null && __isset.newCars) {
        field.Name = "newCars";
        field.Type = TType.List;
        field.ID = 14;
        oprot.WriteFieldBegin(field);
        {
          // The header declares I32 elements and the count; three new cars produce (I32, 3)
          // followed by three ints.
          oprot.WriteListBegin(new TList(TType.I32, NewCars.Count));
          foreach (int _iter42 in NewCars)
          {
            oprot.WriteI32(_iter42);
          }
          oprot.WriteListEnd();
        }
        oprot.WriteFieldEnd();
      }
      if (NewDecals != null && __isset.newDecals) {
        field.Name = "newDecals";
        field.Type = TType.List;
        field.ID = 15;
        oprot.WriteFieldBegin(field);
        {
          oprot.WriteListBegin(new TList(TType.I32, NewDecals.Count));
          foreach (int _iter43 in NewDecals)
          {
            oprot.WriteI32(_iter43);
          }
          oprot.WriteListEnd();
        }
        oprot.WriteFieldEnd();
      }
      if (NewRims != null && __isset.newRims) {
        field.Name = "newRims";
        field.Type = TType.List;
        field.ID = 16;
        oprot.WriteFieldBegin(field);
        {
          oprot.WriteListBegin(new TList(TType.I32, NewRims.Count));
          foreach (int _iter44 in NewRims)
          {
            oprot.WriteI32(_iter44);
          }
          oprot.WriteListEnd();
        }
        oprot.WriteFieldEnd();
      }
      if (Notification != null && __isset.notification) {
        field.Name = "notification";
        field.Type = TType.Struct;
        field.ID = 17;
        oprot.WriteFieldBegin(field);
        Notification.Write(oprot);
        oprot.WriteFieldEnd();
      }
      if (NotificationDelaysInSeconds != null && __isset.notificationDelaysInSeconds) {
        field.Name = "notificationDelaysInSeconds";
        field.Type = TType.Map;
        field.ID = 18;
        oprot.WriteFieldBegin(field);
        {
          // Same layout as the limit maps: NotificationType keys and int values as I32 pairs.
          oprot.WriteMapBegin(new TMap(TType.I32, TType.I32, NotificationDelaysInSeconds.Count));
          foreach (NotificationType _iter45 in NotificationDelaysInSeconds.Keys)
          {
            oprot.WriteI32((int)_iter45);
            oprot.WriteI32(NotificationDelaysInSeconds[_iter45]);
          }
          oprot.WriteMapEnd();
        }
        oprot.WriteFieldEnd();
      }
      if (PromotionConfig != null && __isset.promotionConfig) {
        field.Name = "promotionConfig";
        field.Type = TType.Struct;
        field.ID = 19;
        oprot.WriteFieldBegin(field);
        PromotionConfig.Write(oprot);
        oprot.WriteFieldEnd();
      }
      if (__isset.refreshLeaderboardPeriodInSeconds) {
        field.Name = "refreshLeaderboardPeriodInSeconds";
        field.Type = TType.I32;
        field.ID = 20;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(RefreshLeaderboardPeriodInSeconds);
        oprot.WriteFieldEnd();
      }
      if (RumbleConfig != null && __isset.rumbleConfig) {
        field.Name = "rumbleConfig";
        field.Type = TType.Struct;
        field.ID = 21;
        oprot.WriteFieldBegin(field);
        RumbleConfig.Write(oprot);
        oprot.WriteFieldEnd();
      }
      if (SeasonConfig != null && __isset.seasonConfig) {
        field.Name = "seasonConfig";
        field.Type = TType.Struct;
        field.ID = 22;
        oprot.WriteFieldBegin(field);
        SeasonConfig.Write(oprot);
        oprot.WriteFieldEnd();
      }
      if (ServerNotification != null && __isset.serverNotification) {
        field.Name = "serverNotification";
        field.Type = TType.List;
        field.ID = 23;
        oprot.WriteFieldBegin(field);
        {
          // The list header uses the Struct element type, and each ServerNotification writes
          // itself in list order.
          oprot.WriteListBegin(new TList(TType.Struct, ServerNotification.Count));
          foreach (ServerNotification _iter46 in ServerNotification)
          {
            _iter46.Write(oprot);
          }
          oprot.WriteListEnd();
        }
        oprot.WriteFieldEnd();
      }
      if (SupportedEventTypes != null && __isset.supportedEventTypes) {
        field.Name = "supportedEventTypes";
        field.Type = TType.Set;
        field.ID = 24;
        oprot.WriteFieldBegin(field);
        {
          // The set header declares I32 elements. The hash set's iteration order sets the wire
          // order, which the reader ignores because it rebuilds a set.
          oprot.WriteSetBegin(new TSet(TType.I32, SupportedEventTypes.Count));
          foreach (EventType _iter47 in SupportedEventTypes)
          {
            oprot.WriteI32((int)_iter47);
          }
          oprot.WriteSetEnd();
        }
        oprot.WriteFieldEnd();
      }
      if (SuspensionTuningConfig != null && __isset.suspensionTuningConfig) {
        field.Name = "suspensionTuningConfig";
        field.Type = TType.Struct;
        field.ID = 25;
        oprot.WriteFieldBegin(field);
        SuspensionTuningConfig.Write(oprot);
        oprot.WriteFieldEnd();
      }
      if (TeamConfig != null && __isset.teamConfig) {
        field.Name = "teamConfig";
        field.Type = TType.Struct;
        field.ID = 26;
        oprot.WriteFieldBegin(field);
        TeamConfig.Write(oprot);
        oprot.WriteFieldEnd();
      }
      if (__isset.teamTournamentWinsCountThreshold) {
        field.Name = "teamTournamentWinsCountThreshold";
        field.Type = TType.I32;
        field.ID = 27;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(TeamTournamentWinsCountThreshold);
        oprot.WriteFieldEnd();
      }
      // Field 28 is the last optional field written before the Stop marker.
      if (VideoOfferConfig != null && __isset.videoOfferConfig) {
        field.Name = "videoOfferConfig";
        field.Type = TType.Struct;
        field.ID = 28;
        oprot.WriteFieldBegin(field);
        VideoOfferConfig.Write(oprot);
        oprot.WriteFieldEnd();
      }
      // The Stop marker ends the reader's field loop, and it is written even when no field was
      // present.
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    public override bool Equals(object that) {
      var other = that as Config;
      if (other == null) return false;
      if (ReferenceEquals(this, other)) return true;
      // Two configs are equal only when every presence flag matches and every present value
      // matches; values behind an unset flag are ignored. Lists, maps and the set compare by
      // content through TCollections.Equals, while ints and nested structs go through
      // Object.Equals.
      return ((__isset.version == other.__isset.version) && ((!__isset.version) || (System.Object.Equals(Version, other.Version))))
        && ((__isset.achievementLevels == other.__isset.achievementLevels) && ((!__isset.achievementLevels) || (TCollections.Equals(AchievementLevels, other.AchievementLevels))))
        && ((__isset.avatarNonValidMD5Hashes == other.__isset.avatarNonValidMD5Hashes) && ((!__isset.avatarNonValidMD5Hashes) || (TCollections.Equals(AvatarNonValidMD5Hashes, other.AvatarNonValidMD5Hashes))))
        && ((__isset.carBoosterLimits == other.__isset.carBoosterLimits) && ((!__isset.carBoosterLimits) || (TCollections.Equals(CarBoosterLimits, other.CarBoosterLimits))))
        && ((__isset.consumableLimits == other.__isset.consumableLimits) && ((!__isset.consumableLimits) || (TCollections.Equals(ConsumableLimits, other.ConsumableLimits))))
        && ((__isset.clanRanks == other.__isset.clanRanks) && ((!__isset.clanRanks) || (TCollections.Equals(ClanRanks, other.ClanRanks))))
        && ((__isset.crewRacerConfig == other.__isset.crewRacerConfig) && ((!__isset.crewRacerConfig) || (System.Object.Equals(CrewRacerConfig, other.CrewRacerConfig))))
        && ((__isset.freeManagerRacesLimit == other.__isset.freeManagerRacesLimit) && ((!__isset.freeManagerRacesLimit) || (System.Object.Equals(FreeManagerRacesLimit, other.FreeManagerRacesLimit))))
        && ((__isset.freePromoterRacesLimit == other.__isset.freePromoterRacesLimit) && ((!__isset.freePromoterRacesLimit) || (System.Object.Equals(FreePromoterRacesLimit, other.FreePromoterRacesLimit))))
        && ((__isset.inventorySlots == other.__isset.inventorySlots) && ((!__isset.inventorySlots) || (System.Object.Equals(InventorySlots, other.InventorySlots))))
        && ((__isset.marketSlots == other.__isset.marketSlots) && ((!__isset.marketSlots) || (System.Object.Equals(MarketSlots, other.MarketSlots))))
        && ((__isset.joinTeamPopupPerRaceCount == other.__isset.joinTeamPopupPerRaceCount) && ((!__isset.joinTeamPopupPerRaceCount) || (System.Object.Equals(JoinTeamPopupPerRaceCount, other.JoinTeamPopupPerRaceCount))))
        && ((__isset.marketConfig == other.__isset.marketConfig) && ((!__isset.marketConfig) || (System.Object.Equals(MarketConfig, other.MarketConfig))))
        && ((__isset.newCars == other.__isset.newCars) && ((!__isset.newCars) || (TCollections.Equals(NewCars, other.NewCars))))
        && ((__isset.newDecals == other.__isset.newDecals) && ((!__isset.newDecals) || (TCollections.Equals(NewDecals, other.NewDecals))))
        && ((__isset.newRims == other.__isset.newRims) && ((!__isset.newRims) || (TCollections.Equals(NewRims, other.NewRims))))
        && ((__isset.notification == other.__isset.notification) && ((!__isset.notification) || (System.Object.Equals(Notification, other.Notification))))
        && ((__isset.notificationDelaysInSeconds == other.__isset.notificationDelaysInSeconds) && ((!__isset.notificationDelaysInSeconds) || (TCollections.Equals(NotificationDelaysInSeconds, other.NotificationDelaysInSeconds))))
        && ((__isset.promotionConfig == other.__isset.promotionConfig) && ((!__isset.promotionConfig) || (System.Object.Equals(PromotionConfig, other.PromotionConfig))))
        && ((__isset.refreshLeaderboardPeriodInSeconds == other.__isset.refreshLeaderboardPeriodInSeconds) && ((!__isset.refreshLeaderboardPeriodInSeconds) || (System.Object.Equals(RefreshLeaderboardPeriodInSeconds, other.RefreshLeaderboardPeriodInSeconds))))
        && ((__isset.rumbleConfig == other.__isset.rumbleConfig) && ((!__isset.rumbleConfig) || (System.Object.Equals(RumbleConfig, other.RumbleConfig))))
        && ((__isset.seasonConfig == other.__isset.seasonConfig) && ((!__isset.seasonConfig) || (System.Object.Equals(SeasonConfig, other.SeasonConfig))))
        && ((__isset.serverNotification == other.__isset.serverNotification) && ((!__isset.serverNotification) || (TCollections.Equals(ServerNotification, other.ServerNotification))))
        && ((__isset.supportedEventTypes == other.__isset.supportedEventTypes) && ((!__isset.supportedEventTypes) || (TCollections.Equals(SupportedEventTypes, other.SupportedEventTypes))))
        && ((__isset.suspensionTuningConfig == other.__isset.suspensionTuningConfig) && ((!__isset.suspensionTuningConfig) || (System.Object.Equals(SuspensionTuningConfig, other.SuspensionTuningConfig))))
        && ((__isset.teamConfig == other.__isset.teamConfig) && ((!__isset.teamConfig) || (System.Object.Equals(TeamConfig, other.TeamConfig))))
        && ((__isset.teamTournamentWinsCountThreshold == other.__isset.teamTournamentWinsCountThreshold) && ((!__isset.teamTournamentWinsCountThreshold) || (System.Object.Equals(TeamTournamentWinsCountThreshold, other.TeamTournamentWinsCountThreshold))))
        && ((__isset.videoOfferConfig == other.__isset.videoOfferConfig) && ((!__isset.videoOfferConfig) || (System.Object.Equals(VideoOfferConfig, other.VideoOfferConfig))));
    }

    public override int GetHashCode() {
      // Starts at 0 and, for each field in id order, multiplies by 397 then XORs in that field's
      // hash, with unset fields adding 0. The unchecked block lets the multiply wrap. With only
      // Version = 5 set, step one gives 5, step two gives 5 * 397 = 1985, and each later unset
      // field multiplies by 397 again.
      int hashcode = 0;
      unchecked {
        // An int hashes to its own value, so Version contributes exactly its number.
        hashcode = (hashcode * 397) ^ (!__isset.version ? 0 : Version.GetHashCode());
        hashcode = (hashcode * 397) ^ (!__isset.achievementLevels ? 0 : TCollections.GetHashCode(AchievementLevels));
        hashcode = (hashcode * 397) ^ (!__isset.avatarNonValidMD5Hashes ? 0 : TCollections.GetHashCode(AvatarNonValidMD5Hashes));
        hashcode = (hashcode * 397) ^ (!__isset.carBoosterLimits ? 0 : TCollections.GetHashCode(CarBoosterLimits));
        hashcode = (hashcode * 397) ^ (!__isset.consumableLimits ? 0 : TCollections.GetHashCode(ConsumableLimits));
        hashcode = (hashcode * 397) ^ (!__isset.clanRanks ? 0 : TCollections.GetHashCode(ClanRanks));
        hashcode = (hashcode * 397) ^ (!__isset.crewRacerConfig ? 0 : CrewRacerConfig.GetHashCode());
        hashcode = (hashcode * 397) ^ (!__isset.freeManagerRacesLimit ? 0 : FreeManagerRacesLimit.GetHashCode());
        hashcode = (hashcode * 397) ^ (!__isset.freePromoterRacesLimit ? 0 : FreePromoterRacesLimit.GetHashCode());
        hashcode = (hashcode * 397) ^ (!__isset.inventorySlots ? 0 : InventorySlots.GetHashCode());
        hashcode = (hashcode * 397) ^ (!__isset.marketSlots ? 0 : MarketSlots.GetHashCode());
        hashcode = (hashcode * 397) ^ (!__isset.joinTeamPopupPerRaceCount ? 0 : JoinTeamPopupPerRaceCount.GetHashCode());
        hashcode = (hashcode * 397) ^ (!__isset.marketConfig ? 0 : MarketConfig.GetHashCode());
        // Collections hash by content through TCollections, keeping the hash consistent with the
        // content comparison in Equals.
        hashcode = (hashcode * 397) ^ (!__isset.newCars ? 0 : TCollections.GetHashCode(NewCars));
        hashcode = (hashcode * 397) ^ (!__isset.newDecals ? 0 : TCollections.GetHashCode(NewDecals));
        hashcode = (hashcode * 397) ^ (!__isset.newRims ? 0 : TCollections.GetHashCode(NewRims));
        hashcode = (hashcode * 397) ^ (!__isset.notification ? 0 : Notification.GetHashCode());
        hashcode = (hashcode * 397) ^ (!__isset.notificationDelaysInSeconds ? 0 : TCollections.GetHashCode(NotificationDelaysInSeconds));
        hashcode = (hashcode * 397) ^ (!__isset.promotionConfig ? 0 : PromotionConfig.GetHashCode());
        hashcode = (hashcode * 397) ^ (!__isset.refreshLeaderboardPeriodInSeconds ? 0 : RefreshLeaderboardPeriodInSeconds.GetHashCode());
        hashcode = (hashcode * 397) ^ (!__isset.rumbleConfig ? 0 : RumbleConfig.GetHashCode());
        hashcode = (hashcode * 397) ^ (!__isset.seasonConfig ? 0 : SeasonConfig.GetHashCode());
        hashcode = (hashcode * 397) ^ (!__isset.serverNotification ? 0 : TCollections.GetHashCode(ServerNotification));
        hashcode = (hashcode * 397) ^ (!__isset.supportedEventTypes ? 0 : TCollections.GetHashCode(SupportedEventTypes));
        hashcode = (hashcode * 397) ^ (!__isset.suspensionTuningConfig ? 0 : SuspensionTuningConfig.GetHashCode());
        hashcode = (hashcode * 397) ^ (!__isset.teamConfig ? 0 : TeamConfig.GetHashCode());
        hashcode = (hashcode * 397) ^ (!__isset.teamTournamentWinsCountThreshold ? 0 : TeamTournamentWinsCountThreshold.GetHashCode());
        hashcode = (hashcode * 397) ^ (!__isset.videoOfferConfig ? 0 : VideoOfferConfig.GetHashCode());
      }
      // Field order matters: the same values placed in different fields give different hashes
      // because each step is scaled by the multiplies that follow.
      return hashcode;
    }

    public override string ToString() {
      // Output starts as "Config(" and gains one "Name: value" entry per present field, in id
      // order.
      var __sb = new TStringBuilder("Config(");
      // __first suppresses the separator before the first entry, so with Version 3 and
      // InventorySlots 10 set the text is Config(Version: 3, InventorySlots: 10).
      bool __first = true;
      // Ints print whenever their flag is set, matching the guard used by Write.
      if (__isset.version) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("Version: ");
        __sb.Append(Version);
      }
      // Collections are handed to TStringBuilder as objects; only present, non-null ones are
      // printed.
      if (AchievementLevels != null && __isset.achievementLevels) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("AchievementLevels: ");
        __sb.Append(AchievementLevels);
      }
      if (AvatarNonValidMD5Hashes != null && __isset.avatarNonValidMD5Hashes) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("AvatarNonValidMD5Hashes: ");
        __sb.Append(AvatarNonValidMD5Hashes);
      }
      if (CarBoosterLimits != null && __isset.carBoosterLimits) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("CarBoosterLimits: ");
        __sb.Append(CarBoosterLimits);
      }
      if (ConsumableLimits != null && __isset.consumableLimits) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("ConsumableLimits: ");
        __sb.Append(ConsumableLimits);
      }
      if (ClanRanks != null && __isset.clanRanks) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("ClanRanks: ");
        __sb.Append(ClanRanks);
      }
      // Nested structs print through their own ToString, so their contents appear in parentheses
      // inside this output.
      if (CrewRacerConfig != null && __isset.crewRacerConfig) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("CrewRacerConfig: ");
        __sb.Append(CrewRacerConfig== null ? "<null>" : CrewRacerConfig.ToString());
      }
      if (__isset.freeManagerRacesLimit) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("FreeManagerRacesLimit: ");
        __sb.Append(FreeManagerRacesLimit);
      }
      if (__isset.freePromoterRacesLimit) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("FreePromoterRacesLimit: ");
        __sb.Append(FreePromoterRacesLimit);
      }
      if (__isset.inventorySlots) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("InventorySlots: ");
        __sb.Append(InventorySlots);
      }
      if (__isset.marketSlots) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("MarketSlots: ");
        __sb.Append(MarketSlots);
      }
      if (__isset.joinTeamPopupPerRaceCount) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("JoinTeamPopupPerRaceCount: ");
        __sb.Append(JoinTeamPopupPerRaceCount);
      }
      if (MarketConfig != null && __isset.marketConfig) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("MarketConfig: ");
        __sb.Append(MarketConfig== null ? "<null>" : MarketConfig.ToString());
      }
      if (NewCars != null && __isset.newCars) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("NewCars: ");
        __sb.Append(NewCars);
      }
      if (NewDecals != null && __isset.newDecals) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("NewDecals: ");
        __sb.Append(NewDecals);
      }
      if (NewRims != null && __isset.newRims) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("NewRims: ");
        __sb.Append(NewRims);
      }
      if (Notification != null && __isset.notification) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("Notification: ");
        __sb.Append(Notification== null ? "<null>" : Notification.ToString());
      }
      if (NotificationDelaysInSeconds != null && __isset.notificationDelaysInSeconds) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("NotificationDelaysInSeconds: ");
        __sb.Append(NotificationDelaysInSeconds);
      }
      if (PromotionConfig != null && __isset.promotionConfig) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("PromotionConfig: ");
        __sb.Append(PromotionConfig== null ? "<null>" : PromotionConfig.ToString());
      }
      if (__isset.refreshLeaderboardPeriodInSeconds) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("RefreshLeaderboardPeriodInSeconds: ");
        __sb.Append(RefreshLeaderboardPeriodInSeconds);
      }
      if (RumbleConfig != null && __isset.rumbleConfig) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("RumbleConfig: ");
        __sb.Append(RumbleConfig== null ? "<null>" : RumbleConfig.ToString());
      }
      if (SeasonConfig != null && __isset.seasonConfig) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("SeasonConfig: ");
        __sb.Append(SeasonConfig== null ? "<null>" : SeasonConfig.ToString());
      }
      if (ServerNotification != null && __isset.serverNotification) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("ServerNotification: ");
        __sb.Append(ServerNotification);
      }
      // The set prints in the hash set's iteration order.
      if (SupportedEventTypes != null && __isset.supportedEventTypes) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("SupportedEventTypes: ");
        __sb.Append(SupportedEventTypes);
      }
      if (SuspensionTuningConfig != null && __isset.suspensionTuningConfig) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("SuspensionTuningConfig: ");
        __sb.Append(SuspensionTuningConfig== null ? "<null>" : SuspensionTuningConfig.ToString());
      }
      if (TeamConfig != null && __isset.teamConfig) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("TeamConfig: ");
        __sb.Append(TeamConfig== null ? "<null>" : TeamConfig.ToString());
      }
      if (__isset.teamTournamentWinsCountThreshold) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("TeamTournamentWinsCountThreshold: ");
        __sb.Append(TeamTournamentWinsCountThreshold);
      }
      if (VideoOfferConfig != null && __isset.videoOfferConfig) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("VideoOfferConfig: ");
        __sb.Append(VideoOfferConfig== null ? "<null>" : VideoOfferConfig.ToString());
      }
      // The closing parenthesis is always added, so a Config with nothing set prints as Config().
      __sb.Append(")");
      return __sb.ToString();
    }

  }

}
