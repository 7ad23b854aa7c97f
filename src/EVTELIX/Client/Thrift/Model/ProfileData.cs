/*
 * Holds one player's profile record as a Thrift struct of 29 optional fields and converts it to
 * and from a Thrift protocol stream. Each field has a private backing value, a public property
 * whose setter also raises a matching flag in the public __isset struct, and a numbered slot on
 * the wire. Read fills properties through those setters, so only fields found in the stream end up
 * flagged. Write, Equals, GetHashCode and ToString all consult the same flags, so a field that was
 * never assigned is skipped when writing, ignored when comparing and hashing, and left out of the
 * text form.
 */
using System;
using System.Collections.Generic;
using Thrift;
using Thrift.Collections;
using Thrift.Protocol;
using Thrift.Transport;

namespace EVTELIX.Client.Thrift.Model
{
  using EVTELIX.Network.Thrift.Model;

  [Serializable]
  public partial class ProfileData : TBase
  {
    /// <summary>
    /// Backing fields stay at their default (0 or null) until a property setter or Read assigns
    /// them. Code outside this class should go through the properties so that the matching __isset
    /// flag stays in step with the stored value.
    /// </summary>
    private long _id;
    /// <summary>
    /// Carried on the wire as a Thrift binary value, field 2, which shares the String type code.
    /// </summary>
    private byte[] _passwordHash;
    private Profile _profile;
    private PlayerCarsData _playerCars;
    /// <summary>
    /// List-valued members are replaced wholesale by Read and are not merged, so any reference held
    /// to an old list stops reflecting this object after a read.
    /// </summary>
    private List<TuningTestRacesData> _tuningTestRaces;
    private List<int> _newUpgrades;
    private TeamChatData _teamChat;
    private List<int> _newStorageItems;
    /// <summary>
    /// A plain int, so zero cannot be told apart from "never set" without its __isset flag.
    /// </summary>
    private int _uCPrize;
    private List<ServerNotification> _serverNotificationsFinalShown;
    private List<int> _upgradesUnlocks;
    private CarIntroStats _carIntroStats;
    private ShortTermLeaderboardStats _shortTermStats;
    private LeagueLeaderboardStats _leagueLeaderboardStats;
    private PurchaseProducts _purchaseProducts;
    private Career _career;
    private RatingLadder _ratingLadder;
    private CarSeriesData _carSeriesData;
    private CarSeriesSeriePrizeData _carSeriesSeriePrizeData;
    private HolidayQuests _holidayQuests;
    private Season _season;
    private SeasonStats _seasonReward;
    private SeasonStageStats _seasonDragStageReward;
    private SeasonStageStats _seasonDriftStageReward;
    /// <summary>
    /// An enum, not a class, so it is never null and Write gates it on its flag alone.
    /// </summary>
    private UnlockableContent _lastTuningTutorial;
    private DriftControlsConfig _driftControlsConfig;
    private DriftRealtime _driftRealtime;
    private List<Ticker> _tickers;
    private List<NotificationInfoData> _pendingNotifications;

    /// <summary>
    /// Leaves every field at its default and every __isset flag false, so a freshly built instance
    /// writes an empty struct: only the stop marker.
    /// </summary>
    public ProfileData() {
    }

    /// <summary>
    /// Every setter below follows the same pattern: it raises the field's flag first, then stores
    /// the value. Assigning null or zero still marks the field as set, and no property can clear a
    /// flag; only assigning __isset directly does that.
    /// </summary>
    public long Id {
      get { return _id; }
      set { __isset.id = true; this._id = value; }
    }

    /// <summary>
    /// Stores the array reference as given, so later changes to that array's contents show up in
    /// this object and in what Write sends.
    /// </summary>
    public byte[] PasswordHash {
      get { return _passwordHash; }
      set { __isset.passwordHash = true; this._passwordHash = value; }
    }

    public Profile Profile {
      get { return _profile; }
      set { __isset.profile = true; this._profile = value; }
    }

    public PlayerCarsData PlayerCars {
      get { return _playerCars; }
      set { __isset.playerCars = true; this._playerCars = value; }
    }

    public List<TuningTestRacesData> TuningTestRaces {
      get { return _tuningTestRaces; }
      set { __isset.tuningTestRaces = true; this._tuningTestRaces = value; }
    }

    public List<int> NewUpgrades {
      get { return _newUpgrades; }
      set { __isset.newUpgrades = true; this._newUpgrades = value; }
    }

    public TeamChatData TeamChat {
      get { return _teamChat; }
      set { __isset.teamChat = true; this._teamChat = value; }
    }

    public List<int> NewStorageItems {
      get { return _newStorageItems; }
      set { __isset.newStorageItems = true; this._newStorageItems = value; }
    }

    /// <summary>
    /// Because this is a value type, setting it to 0 still sets the flag, and Write will then send
    /// an explicit 0 rather than omitting the field.
    /// </summary>
    public int UCPrize {
      get { return _uCPrize; }
      set { __isset.uCPrize = true; this._uCPrize = value; }
    }

    public List<ServerNotification> ServerNotificationsFinalShown {
      get { return _serverNotificationsFinalShown; }
      set { __isset.serverNotificationsFinalShown = true; this._serverNotificationsFinalShown = value; }
    }

    public List<int> UpgradesUnlocks {
      get { return _upgradesUnlocks; }
      set { __isset.upgradesUnlocks = true; this._upgradesUnlocks = value; }
    }

    public CarIntroStats CarIntroStats {
      get { return _carIntroStats; }
      set { __isset.carIntroStats = true; this._carIntroStats = value; }
    }

    public ShortTermLeaderboardStats ShortTermStats {
      get { return _shortTermStats; }
      set { __isset.shortTermStats = true; this._shortTermStats = value; }
    }

    public LeagueLeaderboardStats LeagueLeaderboardStats {
      get { return _leagueLeaderboardStats; }
      set { __isset.leagueLeaderboardStats = true; this._leagueLeaderboardStats = value; }
    }

    public PurchaseProducts PurchaseProducts {
      get { return _purchaseProducts; }
      set { __isset.purchaseProducts = true; this._purchaseProducts = value; }
    }

    public Career Career {
      get { return _career; }
      set { __isset.career = true; this._career = value; }
    }

    public RatingLadder RatingLadder {
      get { return _ratingLadder; }
      set { __isset.ratingLadder = true; this._ratingLadder = value; }
    }

    public CarSeriesData CarSeriesData {
      get { return _carSeriesData; }
      set { __isset.carSeriesData = true; this._carSeriesData = value; }
    }

    public CarSeriesSeriePrizeData CarSeriesSeriePrizeData {
      get { return _carSeriesSeriePrizeData; }
      set { __isset.carSeriesSeriePrizeData = true; this._carSeriesSeriePrizeData = value; }
    }

    public HolidayQuests HolidayQuests {
      get { return _holidayQuests; }
      set { __isset.holidayQuests = true; this._holidayQuests = value; }
    }

    public Season Season {
      get { return _season; }
      set { __isset.season = true; this._season = value; }
    }

    public SeasonStats SeasonReward {
      get { return _seasonReward; }
      set { __isset.seasonReward = true; this._seasonReward = value; }
    }

    public SeasonStageStats SeasonDragStageReward {
      get { return _seasonDragStageReward; }
      set { __isset.seasonDragStageReward = true; this._seasonDragStageReward = value; }
    }

    public SeasonStageStats SeasonDriftStageReward {
      get { return _seasonDriftStageReward; }
      set { __isset.seasonDriftStageReward = true; this._seasonDriftStageReward = value; }
    }

    /// <summary>
    /// Travels as an i32 on the wire; see the casts in Read and Write.
    /// </summary>
    public UnlockableContent LastTuningTutorial {
      get { return _lastTuningTutorial; }
      set { __isset.lastTuningTutorial = true; this._lastTuningTutorial = value; }
    }

    public DriftControlsConfig DriftControlsConfig {
      get { return _driftControlsConfig; }
      set { __isset.driftControlsConfig = true; this._driftControlsConfig = value; }
    }

    public DriftRealtime DriftRealtime {
      get { return _driftRealtime; }
      set { __isset.driftRealtime = true; this._driftRealtime = value; }
    }

    public List<Ticker> Tickers {
      get { return _tickers; }
      set { __isset.tickers = true; this._tickers = value; }
    }

    /// <summary>
    /// Last of the 29 properties; its wire id is 29, matching the order of the fields above.
    /// </summary>
    public List<NotificationInfoData> PendingNotifications {
      get { return _pendingNotifications; }
      set { __isset.pendingNotifications = true; this._pendingNotifications = value; }
    }


    /// <summary>
    /// Public and mutable: clearing a flag here hides the field from Write, Equals, GetHashCode and
    /// ToString without touching the stored value. Being a struct, it is copied whenever the whole
    /// __isset value is read out, so a flag must be changed through this field, not through a copy.
    /// </summary>
    public Isset __isset;
    /// <summary>
    /// One bool per field, named after the field in lower camel case; Read never sets these
    /// directly, only through the property setters.
    /// </summary>
    [Serializable]
    public struct Isset {
      /// <summary>
      /// Set only for ids actually present in the stream or assigned by callers; a field absent
      /// from input keeps this false even though the value reads as 0.
      /// </summary>
      public bool id;
      public bool passwordHash;
      public bool profile;
      public bool playerCars;
      public bool tuningTestRaces;
      public bool newUpgrades;
      public bool teamChat;
      public bool newStorageItems;
      public bool uCPrize;
      public bool serverNotificationsFinalShown;
      public bool upgradesUnlocks;
      public bool carIntroStats;
      public bool shortTermStats;
      public bool leagueLeaderboardStats;
      public bool purchaseProducts;
      public bool career;
      public bool ratingLadder;
      public bool carSeriesData;
      public bool carSeriesSeriePrizeData;
      public bool holidayQuests;
      public bool season;
      public bool seasonReward;
      public bool seasonDragStageReward;
      public bool seasonDriftStageReward;
      public bool lastTuningTutorial;
      public bool driftControlsConfig;
      public bool driftRealtime;
      public bool tickers;
      public bool pendingNotifications;
    }

    /// <summary>
    /// Consumes one struct from the protocol: repeatedly reads a field header, dispatches on its
    /// numeric id, and stops at the Stop marker. Fields already set on this instance and absent
    /// from the stream keep their old values and flags, so reading into a reused object mixes old
    /// and new data.
    /// </summary>
    public void Read (TProtocol iprot)
    {
      // Must pair with ReadStructEnd at the bottom; some protocols track nesting depth through
      // these calls.
      iprot.ReadStructBegin();
      // There is no field count in the header, so the loop ends only when a Stop-typed field
      // arrives; a stream cut short before that point surfaces as an exception from the protocol
      // read.
      while (true)
      {
        // Returns the wire type and numeric id; the field name is not relied on, so only ids and
        // types must match between the two sides.
        TField field = iprot.ReadFieldBegin();
        // Stop is the terminator Write emits with WriteFieldStop; checking it before the switch
        // keeps the Stop header from being treated as field 0.
        if (field.Type == TType.Stop) { 
          break;
        }
        // Dispatch on id, not on position: fields may arrive in any order, and a repeated id
        // simply overwrites the earlier value.
        switch (field.ID)
        {
          // Ids 1 to 29 match the ids Write assigns; changing an id here without changing it in
          // Write breaks round-tripping with older data.
          case 1:
            // A type mismatch is not an error: the value is skipped and the property keeps
            // whatever it held, with its flag unchanged.
            if (field.Type == TType.I64) {
              Id = iprot.ReadI64();
            } else { 
              // Skip walks the value according to its declared type, so nested structs and lists
              // of the wrong type are consumed fully and the stream stays aligned.
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 2:
            if (field.Type == TType.String) {
              // ReadBinary returns a byte array; the String type code covers both strings and
              // binary in Thrift.
              PasswordHash = iprot.ReadBinary();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 3:
            if (field.Type == TType.Struct) {
              // A new instance is created before reading, so a nested struct is never partly
              // merged with a previous one; the setter raises the flag before the nested read, so
              // the flag stays true even if that read throws.
              Profile = new Profile();
              Profile.Read(iprot);
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 4:
            if (field.Type == TType.Struct) {
              PlayerCars = new PlayerCarsData();
              PlayerCars.Read(iprot);
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 5:
            if (field.Type == TType.List) {
              // A fresh list replaces any existing one; for example a stream list of 3 entries
              // leaves exactly 3 items here whatever was held before.
              TuningTestRaces = new List<TuningTestRacesData>();
              {
                // The element count comes from the list header; elements are read one by one with
                // no pre-sizing, and a count of 0 yields an empty, flagged list rather than null.
                TList _list1 = iprot.ReadListBegin();
                for(int _i2 = 0; _i2 < _list1.Count; ++_i2)
                {
                  // Each element gets its own instance, so elements are never shared across list
                  // slots.
                  TuningTestRacesData _elem3 = new TuningTestRacesData();
                  _elem3.Read(iprot);
                  TuningTestRaces.Add(_elem3);
                }
                // Must follow the last element so protocols that frame lists can close them before
                // the next field header is read.
                iprot.ReadListEnd();
              }
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 6:
            if (field.Type == TType.List) {
              // Integer lists are read as i32 values one at a time; the element type in the list
              // header is not checked against I32.
              NewUpgrades = new List<int>();
              {
                TList _list4 = iprot.ReadListBegin();
                for(int _i5 = 0; _i5 < _list4.Count; ++_i5)
                {
                  int _elem6 = iprot.ReadI32();
                  NewUpgrades.Add(_elem6);
                }
                iprot.ReadListEnd();
              }
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 7:
            if (field.Type == TType.Struct) {
              TeamChat = new TeamChatData();
              TeamChat.Read(iprot);
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 8:
            if (field.Type == TType.List) {
              NewStorageItems = new List<int>();
              {
                TList _list7 = iprot.ReadListBegin();
                for(int _i8 = 0; _i8 < _list7.Count; ++_i8)
                {
                  int _elem9 = iprot.ReadI32();
                  NewStorageItems.Add(_elem9);
                }
                iprot.ReadListEnd();
              }
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 9:
            if (field.Type == TType.I32) {
              // Only an I32-typed field is accepted; an I64 value with this id is skipped, not
              // narrowed.
              UCPrize = iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 10:
            if (field.Type == TType.List) {
              // Elements are ServerNotification structs read through their own Read methods in
              // stream order.
              ServerNotificationsFinalShown = new List<ServerNotification>();
              {
                TList _list10 = iprot.ReadListBegin();
                for(int _i11 = 0; _i11 < _list10.Count; ++_i11)
                {
                  ServerNotification _elem12 = new ServerNotification();
                  _elem12.Read(iprot);
                  ServerNotificationsFinalShown.Add(_elem12);
                }
                iprot.ReadListEnd();
              }
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 11:
            if (field.Type == TType.List) {
              UpgradesUnlocks = new List<int>();
              {
                TList _list13 = iprot.ReadListBegin();
                for(int _i14 = 0; _i14 < _list13.Count; ++_i14)
                {
                  int _elem15 = iprot.ReadI32();
                  UpgradesUnlocks.Add(_elem15);
                }
                iprot.ReadListEnd();
              }
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 12:
            if (field.Type == TType.Struct) {
              CarIntroStats = new CarIntroStats();
              CarIntroStats.Read(iprot);
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 13:
            if (field.Type == TType.Struct) {
              ShortTermStats = new ShortTermLeaderboardStats();
              ShortTermStats.Read(iprot);
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 14:
            if (field.Type == TType.Struct) {
              LeagueLeaderboardStats = new LeagueLeaderboardStats();
              LeagueLeaderboardStats.Read(iprot);
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 15:
            if (field.Type == TType.Struct) {
              PurchaseProducts = new PurchaseProducts();
              PurchaseProducts.Read(iprot);
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 16:
            if (field.Type == TType.Struct) {
              Career = new Career();
              Career.Read(iprot);
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 17:
            if (field.Type == TType.Struct) {
              RatingLadder = new RatingLadder();
              RatingLadder.Read(iprot);
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 18:
            if (field.Type == TType.Struct) {
              CarSeriesData = new CarSeriesData();
              CarSeriesData.Read(iprot);
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 19:
            if (field.Type == TType.Struct) {
              CarSeriesSeriePrizeData = new CarSeriesSeriePrizeData();
              CarSeriesSeriePrizeData.Read(iprot);
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 20:
            if (field.Type == TType.Struct) {
              HolidayQuests = new HolidayQuests();
              HolidayQuests.Read(iprot);
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 21:
            if (field.Type == TType.Struct) {
              Season = new Season();
              Season.Read(iprot);
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 22:
            if (field.Type == TType.Struct) {
              SeasonReward = new SeasonStats();
              SeasonReward.Read(iprot);
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 23:
            if (field.Type == TType.Struct) {
              SeasonDragStageReward = new SeasonStageStats();
              SeasonDragStageReward.Read(iprot);
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 24:
            if (field.Type == TType.Struct) {
              SeasonDriftStageReward = new SeasonStageStats();
              SeasonDriftStageReward.Read(iprot);
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 25:
            if (field.Type == TType.I32) {
              // The cast accepts any 32-bit number; a value with no named enum member is kept as
              // that number and raises no error here.
              LastTuningTutorial = (UnlockableContent)iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 26:
            if (field.Type == TType.Struct) {
              DriftControlsConfig = new DriftControlsConfig();
              DriftControlsConfig.Read(iprot);
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 27:
            if (field.Type == TType.Struct) {
              DriftRealtime = new DriftRealtime();
              DriftRealtime.Read(iprot);
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 28:
            if (field.Type == TType.List) {
              // Same list pattern as the earlier struct lists; an empty list on the wire still
              // marks the field as set.
              Tickers = new List<Ticker>();
              {
                TList _list16 = iprot.ReadListBegin();
                for(int _i17 = 0; _i17 < _list16.Count; ++_i17)
                {
                  Ticker _elem18 = new Ticker();
                  _elem18.Read(iprot);
                  Tickers.Add(_elem18);
                }
                iprot.ReadListEnd();
              }
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 29:
            if (field.Type == TType.List) {
              // Last known id; anything higher falls to the default branch.
              PendingNotifications = new List<NotificationInfoData>();
              {
                TList _list19 = iprot.ReadListBegin();
                for(int _i20 = 0; _i20 < _list19.Count; ++_i20)
                {
                  NotificationInfoData _elem21 = new NotificationInfoData();
                  _elem21.Read(iprot);
                  PendingNotifications.Add(_elem21);
                }
                iprot.ReadListEnd();
              }
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          // Unknown ids, for example fields added by a newer peer, are skipped so the rest of the
          // struct still reads correctly.
          default: 
            TProtocolUtil.Skip(iprot, field.Type);
            break;
        }
        // Called after every field, known or skipped, to keep the protocol's per-field bookkeeping
        // balanced.
        iprot.ReadFieldEnd();
      }
      // Reached only after the Stop marker; nothing here checks that any particular field arrived,
      // so every field is effectively optional.
      iprot.ReadStructEnd();
    }

    /// <summary>
    /// Emits the struct header, then every flagged field in ascending id order, then the Stop
    /// marker. Read does not depend on this order, but emitting in id order keeps output stable for
    /// the same contents. A field whose flag is false is omitted entirely rather than written with
    /// a default.
    /// </summary>
    public void Write(TProtocol oprot) {
      // The struct name is passed to the protocol for its header; binary-style protocols may
      // ignore it while text-style ones may print it.
      TStruct struc = new TStruct("ProfileData");
      oprot.WriteStructBegin(struc);
      // One TField instance is reused for every field; each block overwrites Name, Type and ID
      // before WriteFieldBegin, so all three must be set in every block.
      TField field = new TField();
      // Value-type fields are gated on their flag alone since they can never be null.
      if (__isset.id) {
        field.Name = "id";
        field.Type = TType.I64;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        oprot.WriteI64(Id);
        oprot.WriteFieldEnd();
      }
      // Reference fields need both a non-null value and a raised flag; a field assigned null is
      // flagged but still omitted, so after a round trip the reader sees it as unset.
      if (PasswordHash != null && __isset.passwordHash) {
        field.Name = "passwordHash";
        field.Type = TType.String;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        oprot.WriteBinary(PasswordHash);
        oprot.WriteFieldEnd();
      }
      if (Profile != null && __isset.profile) {
        field.Name = "profile";
        field.Type = TType.Struct;
        field.ID = 3;
        oprot.WriteFieldBegin(field);
        // The nested struct writes its own header, fields and stop marker inside this field's
        // begin and end calls.
        Profile.Write(oprot);
        oprot.WriteFieldEnd();
      }
      if (PlayerCars != null && __isset.playerCars) {
        field.Name = "playerCars";
        field.Type = TType.Struct;
        field.ID = 4;
        oprot.WriteFieldBegin(field);
        PlayerCars.Write(oprot);
        oprot.WriteFieldEnd();
      }
      if (TuningTestRaces != null && __isset.tuningTestRaces) {
        field.Name = "tuningTestRaces";
        field.Type = TType.List;
        field.ID = 5;
        oprot.WriteFieldBegin(field);
        {
          // The list header carries the element type and the current Count, so the list must not
          // change between this call and the end of the loop or the count on the wire will
          // disagree with the elements written.
          oprot.WriteListBegin(new TList(TType.Struct, TuningTestRaces.Count));
          foreach (TuningTestRacesData _iter22 in TuningTestRaces)
          {
            // Null entries in the list are not checked for and would fail here while writing.
            _iter22.Write(oprot);
          }
          oprot.WriteListEnd();
        }
        oprot.WriteFieldEnd();
      }
      if (NewUpgrades != null && __isset.newUpgrades) {
        field.Name = "newUpgrades";
        field.Type = TType.List;
        field.ID = 6;
        oprot.WriteFieldBegin(field);
        {
          // Integer list elements are written as i32 values, matching the I32 element type
          // declared in the header.
          oprot.WriteListBegin(new TList(TType.I32, NewUpgrades.Count));
          foreach (int _iter23 in NewUpgrades)
          {
            oprot.WriteI32(_iter23);
          }
          oprot.WriteListEnd();
        }
        oprot.WriteFieldEnd();
      }
      if (TeamChat != null && __isset.teamChat) {
        field.Name = "teamChat";
        field.Type = TType.Struct;
        field.ID = 7;
        oprot.WriteFieldBegin(field);
        TeamChat.Write(oprot);
        oprot.WriteFieldEnd();
      }
      if (NewStorageItems != null && __isset.newStorageItems) {
        field.Name = "newStorageItems";
        field.Type = TType.List;
        field.ID = 8;
        oprot.WriteFieldBegin(field);
        {
          oprot.WriteListBegin(new TList(TType.I32, NewStorageItems.Count));
          foreach (int _iter24 in NewStorageItems)
          {
            oprot.WriteI32(_iter24);
          }
          oprot.WriteListEnd();
        }
        oprot.WriteFieldEnd();
      }
      // Written whenever flagged, including a value of 0.
      if (__isset.uCPrize) {
        field.Name = "uCPrize";
        field.Type = TType.I32;
        field.ID = 9;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(UCPrize);
        oprot.WriteFieldEnd();
      }
      if (ServerNotificationsFinalShown != null && __isset.serverNotificationsFinalShown) {
        field.Name = "serverNotificationsFinalShown";
        field.Type = TType.List;
        field.ID = 10;
        oprot.WriteFieldBegin(field);
        {
          oprot.WriteListBegin(new TList(TType.Struct, ServerNotificationsFinalShown.Count));
          foreach (ServerNotification _iter25 in ServerNotificationsFinalShown)
          {
            _iter25.Write(oprot);
          }
          oprot.WriteListEnd();
        }
        oprot.WriteFieldEnd();
      }
      if (UpgradesUnlocks != null && __isset.upgradesUnlocks) {
        field.Name = "upgradesUnlocks";
        field.Type = TType.List;
        field.ID = 11;
        oprot.WriteFieldBegin(field);
        {
          oprot.WriteListBegin(new TList(TType.I32, UpgradesUnlocks.Count));
          foreach (int _iter26 in UpgradesUnlocks)
          {
            oprot.WriteI32(_iter26);
          }
          oprot.WriteListEnd();
        }
        oprot.WriteFieldEnd();
      }
      if (CarIntroStats != null && __isset.carIntroStats) {
        field.Name = "carIntroStats";
        field.Type = TType.Struct;
        field.ID = 12;
        oprot.WriteFieldBegin(field);
        CarIntroStats.Write(oprot);
        oprot.WriteFieldEnd();
      }
      if (ShortTermStats != null && __isset.shortTermStats) {
        field.Name = "shortTermStats";
        field.Type = TType.Struct;
        field.ID = 13;
        oprot.WriteFieldBegin(field);
        ShortTermStats.Write(oprot);
        oprot.WriteFieldEnd();
      }
      if (LeagueLeaderboardStats != null && __isset.leagueLeaderboardStats) {
        field.Name = "leagueLeaderboardStats";
        field.Type = TType.Struct;
        field.ID = 14;
        oprot.WriteFieldBegin(field);
        LeagueLeaderboardStats.Write(oprot);
        oprot.WriteFieldEnd();
      }
      if (PurchaseProducts != null && __isset.purchaseProducts) {
        field.Name = "purchaseProducts";
        field.Type = TType.Struct;
        field.ID = 15;
        oprot.WriteFieldBegin(field);
        PurchaseProducts.Write(oprot);
        oprot.WriteFieldEnd();
      }
      if (Career != null && __isset.career) {
        field.Name = "career";
        field.Type = TType.Struct;
        field.ID = 16;
        oprot.WriteFieldBegin(field);
        Career.Write(oprot);
        oprot.WriteFieldEnd();
      }
      if (RatingLadder != null && __isset.ratingLadder) {
        field.Name = "ratingLadder";
        field.Type = TType.Struct;
        field.ID = 17;
        oprot.WriteFieldBegin(field);
        RatingLadder.Write(oprot);
        oprot.WriteFieldEnd();
      }
      if (CarSeriesData != null && __isset.carSeriesData) {
        field.Name = "carSeriesData";
        field.Type = TType.Struct;
        field.ID = 18;
        oprot.WriteFieldBegin(field);
        CarSeriesData.Write(oprot);
        oprot.WriteFieldEnd();
      }
      if (CarSeriesSeriePrizeData != null && __isset.carSeriesSeriePrizeData) {
        field.Name = "carSeriesSeriePrizeData";
        field.Type = TType.Struct;
        field.ID = 19;
        oprot.WriteFieldBegin(field);
        CarSeriesSeriePrizeData.Write(oprot);
        oprot.WriteFieldEnd();
      }
      if (HolidayQuests != null && __isset.holidayQuests) {
        field.Name = "holidayQuests";
        field.Type = TType.Struct;
        field.ID = 20;
        oprot.WriteFieldBegin(field);
        HolidayQuests.Write(oprot);
        oprot.WriteFieldEnd();
      }
      if (Season != null && __isset.season) {
        field.Name = "season";
        field.Type = TType.Struct;
        field.ID = 21;
        oprot.WriteFieldBegin(field);
        Season.Write(oprot);
        oprot.WriteFieldEnd();
      }
      if (SeasonReward != null && __isset.seasonReward) {
        field.Name = "seasonReward";
        field.Type = TType.Struct;
        field.ID = 22;
        oprot.WriteFieldBegin(field);
        SeasonReward.Write(oprot);
        oprot.WriteFieldEnd();
      }
      if (SeasonDragStageReward != null && __isset.seasonDragStageReward) {
        field.Name = "seasonDragStageReward";
        field.Type = TType.Struct;
        field.ID = 23;
        oprot.WriteFieldBegin(field);
        SeasonDragStageReward.Write(oprot);
        oprot.WriteFieldEnd();
      }
      if (SeasonDriftStageReward != null && __isset.seasonDriftStageReward) {
        field.Name = "seasonDriftStageReward";
        field.Type = TType.Struct;
        field.ID = 24;
        oprot.WriteFieldBegin(field);
        SeasonDriftStageReward.Write(oprot);
        oprot.WriteFieldEnd();
      }
      if (__isset.lastTuningTutorial) {
        field.Name = "lastTuningTutorial";
        field.Type = TType.I32;
        field.ID = 25;
        oprot.WriteFieldBegin(field);
        // The enum is written as its underlying int, the inverse of the cast in Read.
        oprot.WriteI32((int)LastTuningTutorial);
        oprot.WriteFieldEnd();
      }
      if (DriftControlsConfig != null && __isset.driftControlsConfig) {
        field.Name = "driftControlsConfig";
        field.Type = TType.Struct;
        field.ID = 26;
        oprot.WriteFieldBegin(field);
        DriftControlsConfig.Write(oprot);
        oprot.WriteFieldEnd();
      }
      if (DriftRealtime != null && __isset.driftRealtime) {
        field.Name = "driftRealtime";
        field.Type = TType.Struct;
        field.ID = 27;
        oprot.WriteFieldBegin(field);
        DriftRealtime.Write(oprot);
        oprot.WriteFieldEnd();
      }
      if (Tickers != null && __isset.tickers) {
        field.Name = "tickers";
        field.Type = TType.List;
        field.ID = 28;
        oprot.WriteFieldBegin(field);
        {
          oprot.WriteListBegin(new TList(TType.Struct, Tickers.Count));
          foreach (Ticker _iter27 in Tickers)
          {
            _iter27.Write(oprot);
          }
          oprot.WriteListEnd();
        }
        oprot.WriteFieldEnd();
      }
      // Last field block; every block above follows the same begin, value, end sequence.
      if (PendingNotifications != null && __isset.pendingNotifications) {
        field.Name = "pendingNotifications";
        field.Type = TType.List;
        field.ID = 29;
        oprot.WriteFieldBegin(field);
        {
          oprot.WriteListBegin(new TList(TType.Struct, PendingNotifications.Count));
          foreach (NotificationInfoData _iter28 in PendingNotifications)
          {
            _iter28.Write(oprot);
          }
          oprot.WriteListEnd();
        }
        oprot.WriteFieldEnd();
      }
      // The Stop marker is what ends the loop in Read; without it a reader would go on to
      // interpret following bytes as more fields.
      oprot.WriteFieldStop();
      // Closes the header opened by WriteStructBegin, keeping nested struct writes balanced.
      oprot.WriteStructEnd();
    }

    /// <summary>
    /// Two instances are equal when, field by field, their flags match and, where set, their values
    /// match. Unset fields are ignored whatever they hold, so objects differing only in unflagged
    /// values compare equal.
    /// </summary>
    public override bool Equals(object that) {
      var other = that as ProfileData;
      // The as cast yields null for both null arguments and other types, so those return false
      // before any field is read.
      if (other == null) return false;
      // Same reference short-circuits the whole field walk.
      if (ReferenceEquals(this, other)) return true;
      // For each field: flags must agree, and if set, the values are compared, using Object.Equals
      // for scalars and structs and TCollections.Equals for lists. For example, one side with Id
      // flagged as 0 and the other with Id unflagged are not equal, even though both values read
      // 0.
      return ((__isset.id == other.__isset.id) && ((!__isset.id) || (System.Object.Equals(Id, other.Id))))
        && ((__isset.passwordHash == other.__isset.passwordHash) && ((!__isset.passwordHash) || (System.Object.Equals(PasswordHash, other.PasswordHash))))
        && ((__isset.profile == other.__isset.profile) && ((!__isset.profile) || (System.Object.Equals(Profile, other.Profile))))
        && ((__isset.playerCars == other.__isset.playerCars) && ((!__isset.playerCars) || (System.Object.Equals(PlayerCars, other.PlayerCars))))
        && ((__isset.tuningTestRaces == other.__isset.tuningTestRaces) && ((!__isset.tuningTestRaces) || (TCollections.Equals(TuningTestRaces, other.TuningTestRaces))))
        && ((__isset.newUpgrades == other.__isset.newUpgrades) && ((!__isset.newUpgrades) || (TCollections.Equals(NewUpgrades, other.NewUpgrades))))
        && ((__isset.teamChat == other.__isset.teamChat) && ((!__isset.teamChat) || (System.Object.Equals(TeamChat, other.TeamChat))))
        && ((__isset.newStorageItems == other.__isset.newStorageItems) && ((!__isset.newStorageItems) || (TCollections.Equals(NewStorageItems, other.NewStorageItems))))
        && ((__isset.uCPrize == other.__isset.uCPrize) && ((!__isset.uCPrize) || (System.Object.Equals(UCPrize, other.UCPrize))))
        && ((__isset.serverNotificationsFinalShown == other.__isset.serverNotificationsFinalShown) && ((!__isset.serverNotificationsFinalShown) || (TCollections.Equals(ServerNotificationsFinalShown, other.ServerNotificationsFinalShown))))
        && ((__isset.upgradesUnlocks == other.__isset.upgradesUnlocks) && ((!__isset.upgradesUnlocks) || (TCollections.Equals(UpgradesUnlocks, other.UpgradesUnlocks))))
        && ((__isset.carIntroStats == other.__isset.carIntroStats) && ((!__isset.carIntroStats) || (System.Object.Equals(CarIntroStats, other.CarIntroStats))))
        && ((__isset.shortTermStats == other.__isset.shortTermStats) && ((!__isset.shortTermStats) || (System.Object.Equals(ShortTermStats, other.ShortTermStats))))
        && ((__isset.leagueLeaderboardStats == other.__isset.leagueLeaderboardStats) && ((!__isset.leagueLeaderboardStats) || (System.Object.Equals(LeagueLeaderboardStats, other.LeagueLeaderboardStats))))
        && ((__isset.purchaseProducts == other.__isset.purchaseProducts) && ((!__isset.purchaseProducts) || (System.Object.Equals(PurchaseProducts, other.PurchaseProducts))))
        && ((__isset.career == other.__isset.career) && ((!__isset.career) || (System.Object.Equals(Career, other.Career))))
        && ((__isset.ratingLadder == other.__isset.ratingLadder) && ((!__isset.ratingLadder) || (System.Object.Equals(RatingLadder, other.RatingLadder))))
        && ((__isset.carSeriesData == other.__isset.carSeriesData) && ((!__isset.carSeriesData) || (System.Object.Equals(CarSeriesData, other.CarSeriesData))))
        && ((__isset.carSeriesSeriePrizeData == other.__isset.carSeriesSeriePrizeData) && ((!__isset.carSeriesSeriePrizeData) || (System.Object.Equals(CarSeriesSeriePrizeData, other.CarSeriesSeriePrizeData))))
        && ((__isset.holidayQuests == other.__isset.holidayQuests) && ((!__isset.holidayQuests) || (System.Object.Equals(HolidayQuests, other.HolidayQuests))))
        && ((__isset.season == other.__isset.season) && ((!__isset.season) || (System.Object.Equals(Season, other.Season))))
        && ((__isset.seasonReward == other.__isset.seasonReward) && ((!__isset.seasonReward) || (System.Object.Equals(SeasonReward, other.SeasonReward))))
        && ((__isset.seasonDragStageReward == other.__isset.seasonDragStageReward) && ((!__isset.seasonDragStageReward) || (System.Object.Equals(SeasonDragStageReward, other.SeasonDragStageReward))))
        && ((__isset.seasonDriftStageReward == other.__isset.seasonDriftStageReward) && ((!__isset.seasonDriftStageReward) || (System.Object.Equals(SeasonDriftStageReward, other.SeasonDriftStageReward))))
        && ((__isset.lastTuningTutorial == other.__isset.lastTuningTutorial) && ((!__isset.lastTuningTutorial) || (System.Object.Equals(LastTuningTutorial, other.LastTuningTutorial))))
        && ((__isset.driftControlsConfig == other.__isset.driftControlsConfig) && ((!__isset.driftControlsConfig) || (System.Object.Equals(DriftControlsConfig, other.DriftControlsConfig))))
        && ((__isset.driftRealtime == other.__isset.driftRealtime) && ((!__isset.driftRealtime) || (System.Object.Equals(DriftRealtime, other.DriftRealtime))))
        && ((__isset.tickers == other.__isset.tickers) && ((!__isset.tickers) || (TCollections.Equals(Tickers, other.Tickers))))
        && ((__isset.pendingNotifications == other.__isset.pendingNotifications) && ((!__isset.pendingNotifications) || (TCollections.Equals(PendingNotifications, other.PendingNotifications))));
    }

    /// <summary>
    /// Folds each field into a running value in the same order as Equals, multiplying by 397 before
    /// each XOR; unset fields contribute 0, so objects that Equals treats alike by flags hash
    /// alike. The unchecked block lets the multiplication wrap silently instead of throwing.
    /// </summary>
    public override int GetHashCode() {
      // Starting from 0, with only Id set to 5, the first step gives 5, and the next step, with
      // passwordHash unset, gives 5 * 397 = 1985.
      int hashcode = 0;
      unchecked {
        // A set field is hashed through its own GetHashCode; list fields use
        // TCollections.GetHashCode so contents, not list identity, feed the result.
        hashcode = (hashcode * 397) ^ (!__isset.id ? 0 : Id.GetHashCode());
        hashcode = (hashcode * 397) ^ (!__isset.passwordHash ? 0 : PasswordHash.GetHashCode());
        hashcode = (hashcode * 397) ^ (!__isset.profile ? 0 : Profile.GetHashCode());
        hashcode = (hashcode * 397) ^ (!__isset.playerCars ? 0 : PlayerCars.GetHashCode());
        // List fields mirror Equals, which also compares lists through TCollections, keeping the
        // two methods consistent.
        hashcode = (hashcode * 397) ^ (!__isset.tuningTestRaces ? 0 : TCollections.GetHashCode(TuningTestRaces));
        hashcode = (hashcode * 397) ^ (!__isset.newUpgrades ? 0 : TCollections.GetHashCode(NewUpgrades));
        hashcode = (hashcode * 397) ^ (!__isset.teamChat ? 0 : TeamChat.GetHashCode());
        hashcode = (hashcode * 397) ^ (!__isset.newStorageItems ? 0 : TCollections.GetHashCode(NewStorageItems));
        hashcode = (hashcode * 397) ^ (!__isset.uCPrize ? 0 : UCPrize.GetHashCode());
        hashcode = (hashcode * 397) ^ (!__isset.serverNotificationsFinalShown ? 0 : TCollections.GetHashCode(ServerNotificationsFinalShown));
        hashcode = (hashcode * 397) ^ (!__isset.upgradesUnlocks ? 0 : TCollections.GetHashCode(UpgradesUnlocks));
        hashcode = (hashcode * 397) ^ (!__isset.carIntroStats ? 0 : CarIntroStats.GetHashCode());
        hashcode = (hashcode * 397) ^ (!__isset.shortTermStats ? 0 : ShortTermStats.GetHashCode());
        hashcode = (hashcode * 397) ^ (!__isset.leagueLeaderboardStats ? 0 : LeagueLeaderboardStats.GetHashCode());
        hashcode = (hashcode * 397) ^ (!__isset.purchaseProducts ? 0 : PurchaseProducts.GetHashCode());
        hashcode = (hashcode * 397) ^ (!__isset.career ? 0 : Career.GetHashCode());
        hashcode = (hashcode * 397) ^ (!__isset.ratingLadder ? 0 : RatingLadder.GetHashCode());
        hashcode = (hashcode * 397) ^ (!__isset.carSeriesData ? 0 : CarSeriesData.GetHashCode());
        hashcode = (hashcode * 397) ^ (!__isset.carSeriesSeriePrizeData ? 0 : CarSeriesSeriePrizeData.GetHashCode());
        hashcode = (hashcode * 397) ^ (!__isset.holidayQuests ? 0 : HolidayQuests.GetHashCode());
        hashcode = (hashcode * 397) ^ (!__isset.season ? 0 : Season.GetHashCode());
        hashcode = (hashcode * 397) ^ (!__isset.seasonReward ? 0 : SeasonReward.GetHashCode());
        hashcode = (hashcode * 397) ^ (!__isset.seasonDragStageReward ? 0 : SeasonDragStageReward.GetHashCode());
        hashcode = (hashcode * 397) ^ (!__isset.seasonDriftStageReward ? 0 : SeasonDriftStageReward.GetHashCode());
        // Enum hash codes come from the underlying int value.
        hashcode = (hashcode * 397) ^ (!__isset.lastTuningTutorial ? 0 : LastTuningTutorial.GetHashCode());
        hashcode = (hashcode * 397) ^ (!__isset.driftControlsConfig ? 0 : DriftControlsConfig.GetHashCode());
        hashcode = (hashcode * 397) ^ (!__isset.driftRealtime ? 0 : DriftRealtime.GetHashCode());
        hashcode = (hashcode * 397) ^ (!__isset.tickers ? 0 : TCollections.GetHashCode(Tickers));
        hashcode = (hashcode * 397) ^ (!__isset.pendingNotifications ? 0 : TCollections.GetHashCode(PendingNotifications));
      }
      // Field order matters: moving one line changes the hashes of every instance, so any ordering
      // that depends on stored hash values would need recomputing.
      return hashcode;
    }

    /// <summary>
    /// Builds a "ProfileData(Name: value, ...)" string containing only the fields that Write would
    /// also emit, in the same order, using the same null-plus-flag gates.
    /// </summary>
    public override string ToString() {
      var __sb = new TStringBuilder("ProfileData(");
      // Tracks whether any field has been printed yet, so the ", " separator goes only between
      // entries; an instance with nothing set prints "ProfileData()".
      bool __first = true;
      if (__isset.id) {
        // Each block writes the separator before its own entry, never after, so no trailing comma
        // appears.
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("Id: ");
        // Value-type fields are appended directly, since their flag is the only gate they need.
        __sb.Append(Id);
      }
      if (PasswordHash != null && __isset.passwordHash) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("PasswordHash: ");
        __sb.Append(PasswordHash);
      }
      if (Profile != null && __isset.profile) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("Profile: ");
        // Nested structs print through their own ToString, so their output is embedded inside this
        // one.
        __sb.Append(Profile== null ? "<null>" : Profile.ToString());
      }
      if (PlayerCars != null && __isset.playerCars) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("PlayerCars: ");
        __sb.Append(PlayerCars== null ? "<null>" : PlayerCars.ToString());
      }
      if (TuningTestRaces != null && __isset.tuningTestRaces) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("TuningTestRaces: ");
        // Lists are passed to the string builder as objects, so their text depends on how
        // TStringBuilder renders collections.
        __sb.Append(TuningTestRaces);
      }
      if (NewUpgrades != null && __isset.newUpgrades) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("NewUpgrades: ");
        __sb.Append(NewUpgrades);
      }
      if (TeamChat != null && __isset.teamChat) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("TeamChat: ");
        __sb.Append(TeamChat== null ? "<null>" : TeamChat.ToString());
      }
      if (NewStorageItems != null && __isset.newStorageItems) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("NewStorageItems: ");
        __sb.Append(NewStorageItems);
      }
      // Printed whenever flagged, including 0, matching Write.
      if (__isset.uCPrize) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("UCPrize: ");
        __sb.Append(UCPrize);
      }
      if (ServerNotificationsFinalShown != null && __isset.serverNotificationsFinalShown) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("ServerNotificationsFinalShown: ");
        __sb.Append(ServerNotificationsFinalShown);
      }
      if (UpgradesUnlocks != null && __isset.upgradesUnlocks) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("UpgradesUnlocks: ");
        __sb.Append(UpgradesUnlocks);
      }
      if (CarIntroStats != null && __isset.carIntroStats) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("CarIntroStats: ");
        __sb.Append(CarIntroStats== null ? "<null>" : CarIntroStats.ToString());
      }
      if (ShortTermStats != null && __isset.shortTermStats) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("ShortTermStats: ");
        __sb.Append(ShortTermStats== null ? "<null>" : ShortTermStats.ToString());
      }
      if (LeagueLeaderboardStats != null && __isset.leagueLeaderboardStats) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("LeagueLeaderboardStats: ");
        __sb.Append(LeagueLeaderboardStats== null ? "<null>" : LeagueLeaderboardStats.ToString());
      }
      if (PurchaseProducts != null && __isset.purchaseProducts) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("PurchaseProducts: ");
        __sb.Append(PurchaseProducts== null ? "<null>" : PurchaseProducts.ToString());
      }
      if (Career != null && __isset.career) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("Career: ");
        __sb.Append(Career== null ? "<null>" : Career.ToString());
      }
      if (RatingLadder != null && __isset.ratingLadder) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("RatingLadder: ");
        __sb.Append(RatingLadder== null ? "<null>" : RatingLadder.ToString());
      }
      if (CarSeriesData != null && __isset.carSeriesData) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("CarSeriesData: ");
        __sb.Append(CarSeriesData== null ? "<null>" : CarSeriesData.ToString());
      }
      if (CarSeriesSeriePrizeData != null && __isset.carSeriesSeriePrizeData) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("CarSeriesSeriePrizeData: ");
        __sb.Append(CarSeriesSeriePrizeData== null ? "<null>" : CarSeriesSeriePrizeData.ToString());
      }
      if (HolidayQuests != null && __isset.holidayQuests) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("HolidayQuests: ");
        __sb.Append(HolidayQuests== null ? "<null>" : HolidayQuests.ToString());
      }
      if (Season != null && __isset.season) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("Season: ");
        __sb.Append(Season== null ? "<null>" : Season.ToString());
      }
      if (SeasonReward != null && __isset.seasonReward) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("SeasonReward: ");
        __sb.Append(SeasonReward== null ? "<null>" : SeasonReward.ToString());
      }
      if (SeasonDragStageReward != null && __isset.seasonDragStageReward) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("SeasonDragStageReward: ");
        __sb.Append(SeasonDragStageReward== null ? "<null>" : SeasonDragStageReward.ToString());
      }
      if (SeasonDriftStageReward != null && __isset.seasonDriftStageReward) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("SeasonDriftStageReward: ");
        __sb.Append(SeasonDriftStageReward== null ? "<null>" : SeasonDriftStageReward.ToString());
      }
      if (__isset.lastTuningTutorial) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("LastTuningTutorial: ");
        // The enum prints via its own text form, which for an undefined value is the bare number.
        __sb.Append(LastTuningTutorial);
      }
      if (DriftControlsConfig != null && __isset.driftControlsConfig) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("DriftControlsConfig: ");
        __sb.Append(DriftControlsConfig== null ? "<null>" : DriftControlsConfig.ToString());
      }
      if (DriftRealtime != null && __isset.driftRealtime) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("DriftRealtime: ");
        __sb.Append(DriftRealtime== null ? "<null>" : DriftRealtime.ToString());
      }
      if (Tickers != null && __isset.tickers) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("Tickers: ");
        __sb.Append(Tickers);
      }
      if (PendingNotifications != null && __isset.pendingNotifications) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("PendingNotifications: ");
        __sb.Append(PendingNotifications);
      }
      // The closing parenthesis is appended even when no field was printed.
      __sb.Append(")");
      // Returns the assembled text; nothing here shortens or masks any value, so every set field
      // appears in full.
      return __sb.ToString();
    }

  }

}
