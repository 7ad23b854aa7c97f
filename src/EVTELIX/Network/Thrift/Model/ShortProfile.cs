/*
 * Serializes a player profile summary to and from a Thrift protocol stream. It carries
 * identifiers, clan and team data, linked account IDs, best-level data, two per-car maps keyed by
 * 64-bit IDs, and VIP settings. Each property setter raises a flag in `__isset`; `Write`,
 * `Equals`, `GetHashCode` and `ToString` look only at fields whose flag is set. `Read` fills
 * fields through those setters and passes nested structs (`LeagueLevelRating`, `CarClassTier`,
 * `WinRatio`) to their own `Read` methods on the same protocol.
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
  public partial class ShortProfile : TBase
  {
    /// <summary>
    /// `Id`, `TimeCreated` and `TeamId` are 64-bit and go on the wire as I64, while the other
    /// numeric fields are 32-bit; `Read` accepts each one only under its own wire type.
    /// </summary>
    private long _id;
    private string _username;
    private int _countryId;
    private long _timeCreated;
    private License _license;
    private int _clan;
    private int _clanRank;
    private int _clanPoints;
    private long _teamId;
    private TeamPosition _teamPosition;
    private string _facebookId;
    private string _googleId;
    private string _gravatarId;
    private int _activePlayerCarsCount;
    private CarClassLevel _bestLevel;
    private LeagueLevelRating _bestLeagueLevelRating;
    private CarClassTier _highestUnlockedCarClass;
    /// <summary>
    /// Both dictionaries are keyed by a 64-bit ID. They are exposed by reference, so anything a
    /// caller adds to them after assignment is written out by `Write`.
    /// </summary>
    private Dictionary<long, int> _playerCarLikes;
    private Dictionary<long, WinRatio> _playerCarWinRatios;
    private int _vipLevel;
    private bool _vipAvatarFrameActive;

    /// <summary>
    /// The constructor sets no fields and no flags, so a new instance writes only the struct header
    /// and the stop marker.
    /// </summary>
    public ShortProfile() {
    }

    /// <summary>
    /// Like every setter here, this one marks the field as set even when the assigned value is 0,
    /// so `Id = 0` is still written as field 1.
    /// </summary>
    public long Id {
      get { return _id; }
      set { __isset.id = true; this._id = value; }
    }

    /// <summary>
    /// Assigning null still raises the `username` flag. `Write` and `ToString` then skip the field
    /// because of the null check, but `Equals` still compares the flag and the null value.
    /// </summary>
    public string Username {
      get { return _username; }
      set { __isset.username = true; this._username = value; }
    }

    public int CountryId {
      get { return _countryId; }
      set { __isset.countryId = true; this._countryId = value; }
    }

    public long TimeCreated {
      get { return _timeCreated; }
      set { __isset.timeCreated = true; this._timeCreated = value; }
    }

    public License License {
      get { return _license; }
      set { __isset.license = true; this._license = value; }
    }

    public int Clan {
      get { return _clan; }
      set { __isset.clan = true; this._clan = value; }
    }

    public int ClanRank {
      get { return _clanRank; }
      set { __isset.clanRank = true; this._clanRank = value; }
    }

    public int ClanPoints {
      get { return _clanPoints; }
      set { __isset.clanPoints = true; this._clanPoints = value; }
    }

    public long TeamId {
      get { return _teamId; }
      set { __isset.teamId = true; this._teamId = value; }
    }

    public TeamPosition TeamPosition {
      get { return _teamPosition; }
      set { __isset.teamPosition = true; this._teamPosition = value; }
    }

    public string FacebookId {
      get { return _facebookId; }
      set { __isset.facebookId = true; this._facebookId = value; }
    }

    public string GoogleId {
      get { return _googleId; }
      set { __isset.googleId = true; this._googleId = value; }
    }

    public string GravatarId {
      get { return _gravatarId; }
      set { __isset.gravatarId = true; this._gravatarId = value; }
    }

    public int ActivePlayerCarsCount {
      get { return _activePlayerCarsCount; }
      set { __isset.activePlayerCarsCount = true; this._activePlayerCarsCount = value; }
    }

    public CarClassLevel BestLevel {
      get { return _bestLevel; }
      set { __isset.bestLevel = true; this._bestLevel = value; }
    }

    public LeagueLevelRating BestLeagueLevelRating {
      get { return _bestLeagueLevelRating; }
      set { __isset.bestLeagueLevelRating = true; this._bestLeagueLevelRating = value; }
    }

    public CarClassTier HighestUnlockedCarClass {
      get { return _highestUnlockedCarClass; }
      set { __isset.highestUnlockedCarClass = true; this._highestUnlockedCarClass = value; }
    }

    public Dictionary<long, int> PlayerCarLikes {
      get { return _playerCarLikes; }
      set { __isset.playerCarLikes = true; this._playerCarLikes = value; }
    }

    public Dictionary<long, WinRatio> PlayerCarWinRatios {
      get { return _playerCarWinRatios; }
      set { __isset.playerCarWinRatios = true; this._playerCarWinRatios = value; }
    }

    public int VipLevel {
      get { return _vipLevel; }
      set { __isset.vipLevel = true; this._vipLevel = value; }
    }

    public bool VipAvatarFrameActive {
      get { return _vipAvatarFrameActive; }
      set { __isset.vipAvatarFrameActive = true; this._vipAvatarFrameActive = value; }
    }


    /// <summary>
    /// A public mutable struct: clearing a flag directly removes that field from output, equality
    /// and hashing while leaving the stored value in place.
    /// </summary>
    public Isset __isset;
    [Serializable]
    public struct Isset {
      public bool id;
      public bool username;
      public bool countryId;
      public bool timeCreated;
      public bool license;
      public bool clan;
      public bool clanRank;
      public bool clanPoints;
      public bool teamId;
      public bool teamPosition;
      public bool facebookId;
      public bool googleId;
      public bool gravatarId;
      public bool activePlayerCarsCount;
      public bool bestLevel;
      public bool bestLeagueLevelRating;
      public bool highestUnlockedCarClass;
      public bool playerCarLikes;
      public bool playerCarWinRatios;
      public bool vipLevel;
      public bool vipAvatarFrameActive;
    }

    /// <summary>
    /// Reads tagged fields until the Stop type. Earlier values are not reset, so calling `Read` on
    /// a reused instance merges new fields over old ones, and fields absent from the stream keep
    /// their previous values and flags.
    /// </summary>
    public void Read (TProtocol iprot)
    {
      iprot.ReadStructBegin();
      while (true)
      {
        TField field = iprot.ReadFieldBegin();
        if (field.Type == TType.Stop) { 
          break;
        }
        // Each case accepts only the wire type used by `Write` for that ID; any other type is
        // skipped and leaves the property unchanged.
        switch (field.ID)
        {
          case 1:
            if (field.Type == TType.I64) {
              // An ID sent as I32 instead of I64 is skipped, not widened, so `Id` and its flag
              // stay as they were.
              Id = iprot.ReadI64();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 2:
            if (field.Type == TType.String) {
              // A string field is read with `ReadString`, which is passed over as a whole if the
              // type differs.
              Username = iprot.ReadString();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 3:
            if (field.Type == TType.I32) {
              CountryId = iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 4:
            if (field.Type == TType.I64) {
              TimeCreated = iprot.ReadI64();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 5:
            if (field.Type == TType.I32) {
              // The integer is cast straight to `License`; the cast does not check the number
              // against the enum's defined members.
              License = (License)iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 6:
            if (field.Type == TType.I32) {
              Clan = iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 7:
            if (field.Type == TType.I32) {
              ClanRank = iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 8:
            if (field.Type == TType.I32) {
              ClanPoints = iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 9:
            if (field.Type == TType.I64) {
              TeamId = iprot.ReadI64();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 10:
            if (field.Type == TType.I32) {
              // `TeamPosition` is cast the same way, so an undefined number from the stream is
              // kept as is.
              TeamPosition = (TeamPosition)iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 11:
            if (field.Type == TType.String) {
              FacebookId = iprot.ReadString();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 12:
            if (field.Type == TType.String) {
              GoogleId = iprot.ReadString();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 13:
            if (field.Type == TType.String) {
              GravatarId = iprot.ReadString();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 14:
            if (field.Type == TType.I32) {
              ActivePlayerCarsCount = iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 15:
            if (field.Type == TType.I32) {
              // `BestLevel` is an enum read from I32, with the same unchecked cast.
              BestLevel = (CarClassLevel)iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 16:
            if (field.Type == TType.Struct) {
              // A new `LeagueLevelRating` is made and reads its own fields up to its stop marker,
              // leaving the stream at this struct's next field header.
              BestLeagueLevelRating = new LeagueLevelRating();
              BestLeagueLevelRating.Read(iprot);
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 17:
            if (field.Type == TType.Struct) {
              // `HighestUnlockedCarClass` is a nested struct, not an enum, even though `Read`
              // receives it as a field the same way.
              HighestUnlockedCarClass = new CarClassTier();
              HighestUnlockedCarClass.Read(iprot);
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 18:
            if (field.Type == TType.Map) {
              // A new dictionary replaces any earlier one, so entries from a previous `Read` are
              // not kept.
              PlayerCarLikes = new Dictionary<long, int>();
              {
                TMap _map1 = iprot.ReadMapBegin();
                // The loop runs for the entry count in the map header. Each entry is a 64-bit key
                // followed by a 32-bit value, read in that order.
                for(int _i2 = 0; _i2 < _map1.Count; ++_i2)
                {
                  long _key3 = iprot.ReadI64();
                  int _val4 = iprot.ReadI32();
                  // The indexer assignment means a key that appears twice in the stream does not
                  // throw; the later value wins. For example, entries (10, 3) then (10, 5) leave
                  // `PlayerCarLikes[10]` as 5.
                  PlayerCarLikes[_key3] = _val4;
                }
                iprot.ReadMapEnd();
              }
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 19:
            if (field.Type == TType.Map) {
              PlayerCarWinRatios = new Dictionary<long, WinRatio>();
              {
                TMap _map5 = iprot.ReadMapBegin();
                for(int _i6 = 0; _i6 < _map5.Count; ++_i6)
                {
                  long _key7 = iprot.ReadI64();
                  // Each value is a separate `WinRatio` struct that reads itself up to its own
                  // stop marker before the next key is read.
                  WinRatio _val8 = new WinRatio();
                  _val8.Read(iprot);
                  // Duplicate keys overwrite here as well, so the last `WinRatio` read for a key
                  // is kept.
                  PlayerCarWinRatios[_key7] = _val8;
                }
                iprot.ReadMapEnd();
              }
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 20:
            if (field.Type == TType.I32) {
              VipLevel = iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 21:
            if (field.Type == TType.Bool) {
              VipAvatarFrameActive = iprot.ReadBool();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          // Unknown IDs are skipped by their wire type, so extra fields in the stream do not stop
          // decoding.
          default: 
            TProtocolUtil.Skip(iprot, field.Type);
            break;
        }
        // `ReadFieldEnd` closes every non-stop field, whether it was read or skipped.
        iprot.ReadFieldEnd();
      }
      iprot.ReadStructEnd();
    }

    /// <summary>
    /// Writes flagged fields in ID order, 1 through 21, then the stop marker.
    /// </summary>
    public void Write(TProtocol oprot) {
      TStruct struc = new TStruct("ShortProfile");
      oprot.WriteStructBegin(struc);
      // A single `TField` is reused; each block sets Name, Type and ID before calling
      // `WriteFieldBegin`.
      TField field = new TField();
      // Value-typed fields depend only on their flag, so a set field holding 0 or false is still
      // emitted.
      if (__isset.id) {
        field.Name = "id";
        field.Type = TType.I64;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        oprot.WriteI64(Id);
        oprot.WriteFieldEnd();
      }
      // Strings, nested structs and maps also need a non-null value; a set but null reference is
      // left out, and a reader would then see that field as absent.
      if (Username != null && __isset.username) {
        field.Name = "username";
        field.Type = TType.String;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(Username);
        oprot.WriteFieldEnd();
      }
      if (__isset.countryId) {
        field.Name = "countryId";
        field.Type = TType.I32;
        field.ID = 3;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(CountryId);
        oprot.WriteFieldEnd();
      }
      if (__isset.timeCreated) {
        field.Name = "timeCreated";
        field.Type = TType.I64;
        field.ID = 4;
        oprot.WriteFieldBegin(field);
        oprot.WriteI64(TimeCreated);
        oprot.WriteFieldEnd();
      }
      if (__isset.license) {
        field.Name = "license";
        field.Type = TType.I32;
        field.ID = 5;
        oprot.WriteFieldBegin(field);
        // Enums go on the wire as their underlying integer, matching the I32 cast in `Read`.
        oprot.WriteI32((int)License);
        oprot.WriteFieldEnd();
      }
      if (__isset.clan) {
        field.Name = "clan";
        field.Type = TType.I32;
        field.ID = 6;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(Clan);
        oprot.WriteFieldEnd();
      }
      if (__isset.clanRank) {
        field.Name = "clanRank";
        field.Type = TType.I32;
        field.ID = 7;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(ClanRank);
        oprot.WriteFieldEnd();
      }
      if (__isset.clanPoints) {
        field.Name = "clanPoints";
        field.Type = TType.I32;
        field.ID = 8;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(ClanPoints);
        oprot.WriteFieldEnd();
      }
      if (__isset.teamId) {
        field.Name = "teamId";
        field.Type = TType.I64;
        field.ID = 9;
        oprot.WriteFieldBegin(field);
        oprot.WriteI64(TeamId);
        oprot.WriteFieldEnd();
      }
      if (__isset.teamPosition) {
        field.Name = "teamPosition";
        field.Type = TType.I32;
        field.ID = 10;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32((int)TeamPosition);
        oprot.WriteFieldEnd();
      }
      if (FacebookId != null && __isset.facebookId) {
        field.Name = "facebookId";
        field.Type = TType.String;
        field.ID = 11;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(FacebookId);
        oprot.WriteFieldEnd();
      }
      if (GoogleId != null && __isset.googleId) {
        field.Name = "googleId";
        field.Type = TType.String;
        field.ID = 12;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(GoogleId);
        oprot.WriteFieldEnd();
      }
      if (GravatarId != null && __isset.gravatarId) {
        field.Name = "gravatarId";
        field.Type = TType.String;
        field.ID = 13;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(GravatarId);
        oprot.WriteFieldEnd();
      }
      if (__isset.activePlayerCarsCount) {
        field.Name = "activePlayerCarsCount";
        field.Type = TType.I32;
        field.ID = 14;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(ActivePlayerCarsCount);
        oprot.WriteFieldEnd();
      }
      if (__isset.bestLevel) {
        field.Name = "bestLevel";
        field.Type = TType.I32;
        field.ID = 15;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32((int)BestLevel);
        oprot.WriteFieldEnd();
      }
      // The nested struct writes its own fields and its own stop marker between this field's begin
      // and end calls.
      if (BestLeagueLevelRating != null && __isset.bestLeagueLevelRating) {
        field.Name = "bestLeagueLevelRating";
        field.Type = TType.Struct;
        field.ID = 16;
        oprot.WriteFieldBegin(field);
        BestLeagueLevelRating.Write(oprot);
        oprot.WriteFieldEnd();
      }
      if (HighestUnlockedCarClass != null && __isset.highestUnlockedCarClass) {
        field.Name = "highestUnlockedCarClass";
        field.Type = TType.Struct;
        field.ID = 17;
        oprot.WriteFieldBegin(field);
        HighestUnlockedCarClass.Write(oprot);
        oprot.WriteFieldEnd();
      }
      if (PlayerCarLikes != null && __isset.playerCarLikes) {
        field.Name = "playerCarLikes";
        field.Type = TType.Map;
        field.ID = 18;
        oprot.WriteFieldBegin(field);
        {
          // The map header declares I64 keys, I32 values and the entry count, and the loop must
          // write exactly `Count` pairs for readers to stay in step.
          oprot.WriteMapBegin(new TMap(TType.I64, TType.I32, PlayerCarLikes.Count));
          // Entries follow the dictionary's key enumeration order, each key written before its
          // value; the reader rebuilds a dictionary, so the order is not kept as meaning.
          foreach (long _iter9 in PlayerCarLikes.Keys)
          {
            oprot.WriteI64(_iter9);
            oprot.WriteI32(PlayerCarLikes[_iter9]);
          }
          oprot.WriteMapEnd();
        }
        oprot.WriteFieldEnd();
      }
      if (PlayerCarWinRatios != null && __isset.playerCarWinRatios) {
        field.Name = "playerCarWinRatios";
        field.Type = TType.Map;
        field.ID = 19;
        oprot.WriteFieldBegin(field);
        {
          // Here the value type is declared as Struct, and each `WinRatio` writes itself right
          // after its key.
          oprot.WriteMapBegin(new TMap(TType.I64, TType.Struct, PlayerCarWinRatios.Count));
          foreach (long _iter10 in PlayerCarWinRatios.Keys)
          {
            oprot.WriteI64(_iter10);
            PlayerCarWinRatios[_iter10].Write(oprot);
          }
          oprot.WriteMapEnd();
        }
        oprot.WriteFieldEnd();
      }
      if (__isset.vipLevel) {
        field.Name = "vipLevel";
        field.Type = TType.I32;
        field.ID = 20;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(VipLevel);
        oprot.WriteFieldEnd();
      }
      if (__isset.vipAvatarFrameActive) {
        field.Name = "vipAvatarFrameActive";
        field.Type = TType.Bool;
        field.ID = 21;
        oprot.WriteFieldBegin(field);
        oprot.WriteBool(VipAvatarFrameActive);
        oprot.WriteFieldEnd();
      }
      // The stop marker ends the `Read` loop on the receiving side; without it, a reader would run
      // on into whatever data follows.
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    /// <summary>
    /// Equality requires matching set flags field by field, plus equal values wherever a flag is
    /// set. Unset fields are ignored even if their stored values differ.
    /// </summary>
    public override bool Equals(object that) {
      var other = that as ShortProfile;
      if (other == null) return false;
      if (ReferenceEquals(this, other)) return true;
      // Scalars and strings are compared with `System.Object.Equals`, the two dictionaries with
      // `TCollections.Equals`, and nested structs with their own `Equals` overrides.
      return ((__isset.id == other.__isset.id) && ((!__isset.id) || (System.Object.Equals(Id, other.Id))))
        && ((__isset.username == other.__isset.username) && ((!__isset.username) || (System.Object.Equals(Username, other.Username))))
        && ((__isset.countryId == other.__isset.countryId) && ((!__isset.countryId) || (System.Object.Equals(CountryId, other.CountryId))))
        && ((__isset.timeCreated == other.__isset.timeCreated) && ((!__isset.timeCreated) || (System.Object.Equals(TimeCreated, other.TimeCreated))))
        && ((__isset.license == other.__isset.license) && ((!__isset.license) || (System.Object.Equals(License, other.License))))
        && ((__isset.clan == other.__isset.clan) && ((!__isset.clan) || (System.Object.Equals(Clan, other.Clan))))
        && ((__isset.clanRank == other.__isset.clanRank) && ((!__isset.clanRank) || (System.Object.Equals(ClanRank, other.ClanRank))))
        && ((__isset.clanPoints == other.__isset.clanPoints) && ((!__isset.clanPoints) || (System.Object.Equals(ClanPoints, other.ClanPoints))))
        && ((__isset.teamId == other.__isset.teamId) && ((!__isset.teamId) || (System.Object.Equals(TeamId, other.TeamId))))
        && ((__isset.teamPosition == other.__isset.teamPosition) && ((!__isset.teamPosition) || (System.Object.Equals(TeamPosition, other.TeamPosition))))
        && ((__isset.facebookId == other.__isset.facebookId) && ((!__isset.facebookId) || (System.Object.Equals(FacebookId, other.FacebookId))))
        && ((__isset.googleId == other.__isset.googleId) && ((!__isset.googleId) || (System.Object.Equals(GoogleId, other.GoogleId))))
        && ((__isset.gravatarId == other.__isset.gravatarId) && ((!__isset.gravatarId) || (System.Object.Equals(GravatarId, other.GravatarId))))
        && ((__isset.activePlayerCarsCount == other.__isset.activePlayerCarsCount) && ((!__isset.activePlayerCarsCount) || (System.Object.Equals(ActivePlayerCarsCount, other.ActivePlayerCarsCount))))
        && ((__isset.bestLevel == other.__isset.bestLevel) && ((!__isset.bestLevel) || (System.Object.Equals(BestLevel, other.BestLevel))))
        && ((__isset.bestLeagueLevelRating == other.__isset.bestLeagueLevelRating) && ((!__isset.bestLeagueLevelRating) || (System.Object.Equals(BestLeagueLevelRating, other.BestLeagueLevelRating))))
        && ((__isset.highestUnlockedCarClass == other.__isset.highestUnlockedCarClass) && ((!__isset.highestUnlockedCarClass) || (System.Object.Equals(HighestUnlockedCarClass, other.HighestUnlockedCarClass))))
        && ((__isset.playerCarLikes == other.__isset.playerCarLikes) && ((!__isset.playerCarLikes) || (TCollections.Equals(PlayerCarLikes, other.PlayerCarLikes))))
        && ((__isset.playerCarWinRatios == other.__isset.playerCarWinRatios) && ((!__isset.playerCarWinRatios) || (TCollections.Equals(PlayerCarWinRatios, other.PlayerCarWinRatios))))
        && ((__isset.vipLevel == other.__isset.vipLevel) && ((!__isset.vipLevel) || (System.Object.Equals(VipLevel, other.VipLevel))))
        && ((__isset.vipAvatarFrameActive == other.__isset.vipAvatarFrameActive) && ((!__isset.vipAvatarFrameActive) || (System.Object.Equals(VipAvatarFrameActive, other.VipAvatarFrameActive))));
    }

    /// <summary>
    /// Combines the field hashes in ID order, each time multiplying by 397 and XORing in the next
    /// field's hash or 0. Because unset fields still take part in the multiply, the order of the
    /// lines changes the result.
    /// </summary>
    public override int GetHashCode() {
      int hashcode = 0;
      unchecked {
        // For example, with `Id` set to 7 and `Username` unset, the value is 7 after this line and
        // 7 × 397 = 2779 after the next; later products wrap inside `unchecked`.
        hashcode = (hashcode * 397) ^ (!__isset.id ? 0 : Id.GetHashCode());
        hashcode = (hashcode * 397) ^ (!__isset.username ? 0 : Username.GetHashCode());
        hashcode = (hashcode * 397) ^ (!__isset.countryId ? 0 : CountryId.GetHashCode());
        hashcode = (hashcode * 397) ^ (!__isset.timeCreated ? 0 : TimeCreated.GetHashCode());
        hashcode = (hashcode * 397) ^ (!__isset.license ? 0 : License.GetHashCode());
        hashcode = (hashcode * 397) ^ (!__isset.clan ? 0 : Clan.GetHashCode());
        hashcode = (hashcode * 397) ^ (!__isset.clanRank ? 0 : ClanRank.GetHashCode());
        hashcode = (hashcode * 397) ^ (!__isset.clanPoints ? 0 : ClanPoints.GetHashCode());
        hashcode = (hashcode * 397) ^ (!__isset.teamId ? 0 : TeamId.GetHashCode());
        hashcode = (hashcode * 397) ^ (!__isset.teamPosition ? 0 : TeamPosition.GetHashCode());
        hashcode = (hashcode * 397) ^ (!__isset.facebookId ? 0 : FacebookId.GetHashCode());
        hashcode = (hashcode * 397) ^ (!__isset.googleId ? 0 : GoogleId.GetHashCode());
        hashcode = (hashcode * 397) ^ (!__isset.gravatarId ? 0 : GravatarId.GetHashCode());
        hashcode = (hashcode * 397) ^ (!__isset.activePlayerCarsCount ? 0 : ActivePlayerCarsCount.GetHashCode());
        hashcode = (hashcode * 397) ^ (!__isset.bestLevel ? 0 : BestLevel.GetHashCode());
        hashcode = (hashcode * 397) ^ (!__isset.bestLeagueLevelRating ? 0 : BestLeagueLevelRating.GetHashCode());
        hashcode = (hashcode * 397) ^ (!__isset.highestUnlockedCarClass ? 0 : HighestUnlockedCarClass.GetHashCode());
        // The map hashes come from `TCollections.GetHashCode`, which matches the content-based
        // comparison used for the maps in `Equals`.
        hashcode = (hashcode * 397) ^ (!__isset.playerCarLikes ? 0 : TCollections.GetHashCode(PlayerCarLikes));
        hashcode = (hashcode * 397) ^ (!__isset.playerCarWinRatios ? 0 : TCollections.GetHashCode(PlayerCarWinRatios));
        hashcode = (hashcode * 397) ^ (!__isset.vipLevel ? 0 : VipLevel.GetHashCode());
        hashcode = (hashcode * 397) ^ (!__isset.vipAvatarFrameActive ? 0 : VipAvatarFrameActive.GetHashCode());
      }
      return hashcode;
    }

    /// <summary>
    /// Builds a "ShortProfile(...)" text that lists only set fields in ID order, separated by
    /// commas; null reference fields are left out.
    /// </summary>
    public override string ToString() {
      var __sb = new TStringBuilder("ShortProfile(");
      // `__first` decides whether a comma goes before a field, so the output has no leading comma
      // whichever field happens to be printed first.
      bool __first = true;
      if (__isset.id) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("Id: ");
        __sb.Append(Id);
      }
      if (Username != null && __isset.username) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("Username: ");
        __sb.Append(Username);
      }
      if (__isset.countryId) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("CountryId: ");
        __sb.Append(CountryId);
      }
      if (__isset.timeCreated) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("TimeCreated: ");
        __sb.Append(TimeCreated);
      }
      if (__isset.license) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("License: ");
        __sb.Append(License);
      }
      if (__isset.clan) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("Clan: ");
        __sb.Append(Clan);
      }
      if (__isset.clanRank) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("ClanRank: ");
        __sb.Append(ClanRank);
      }
      if (__isset.clanPoints) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("ClanPoints: ");
        __sb.Append(ClanPoints);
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
      if (FacebookId != null && __isset.facebookId) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("FacebookId: ");
        __sb.Append(FacebookId);
      }
      if (GoogleId != null && __isset.googleId) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("GoogleId: ");
        __sb.Append(GoogleId);
      }
      if (GravatarId != null && __isset.gravatarId) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("GravatarId: ");
        __sb.Append(GravatarId);
      }
      if (__isset.activePlayerCarsCount) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("ActivePlayerCarsCount: ");
        __sb.Append(ActivePlayerCarsCount);
      }
      if (__isset.bestLevel) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("BestLevel: ");
        __sb.Append(BestLevel);
      }
      if (BestLeagueLevelRating != null && __isset.bestLeagueLevelRating) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("BestLeagueLevelRating: ");
        __sb.Append(BestLeagueLevelRating== null ? "<null>" : BestLeagueLevelRating.ToString());
      }
      if (HighestUnlockedCarClass != null && __isset.highestUnlockedCarClass) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("HighestUnlockedCarClass: ");
        __sb.Append(HighestUnlockedCarClass== null ? "<null>" : HighestUnlockedCarClass.ToString());
      }
      if (PlayerCarLikes != null && __isset.playerCarLikes) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("PlayerCarLikes: ");
        // The dictionary is passed to `Append` as an object, so how it prints depends on that
        // overload, not on any formatting code here.
        __sb.Append(PlayerCarLikes);
      }
      if (PlayerCarWinRatios != null && __isset.playerCarWinRatios) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("PlayerCarWinRatios: ");
        __sb.Append(PlayerCarWinRatios);
      }
      if (__isset.vipLevel) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("VipLevel: ");
        __sb.Append(VipLevel);
      }
      if (__isset.vipAvatarFrameActive) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("VipAvatarFrameActive: ");
        __sb.Append(VipAvatarFrameActive);
      }
      // The closing parenthesis is always appended, so an instance with no fields set prints
      // "ShortProfile()".
      __sb.Append(")");
      return __sb.ToString();
    }

  }

}
