/*
 * Holds five optional values, MinLevel, MinCarPotentialRank, MinPlayerLeague, MinPlayerLeagueLevel
 * and UserRank, as Thrift fields 1 to 5, all carried as i32. Each setter raises its __isset flag,
 * and Read fills only fields present with the right type. Write sends only flagged fields in ID
 * order, and Equals, GetHashCode and ToString treat unflagged fields as absent. Because every
 * field is a value type, a flag rather than a null marks whether a value was given.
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
  public partial class TeamMemberRestriction : TBase
  {
    private CarClassLevel _minLevel;
    private int _minCarPotentialRank;
    private PlayerLeague _minPlayerLeague;
    private PlayerLeagueLevel _minPlayerLeagueLevel;
    private int _userRank;

    public TeamMemberRestriction() {
    }

    public CarClassLevel MinLevel {
      get { return _minLevel; }
      set { __isset.minLevel = true; this._minLevel = value; }
    }

    public int MinCarPotentialRank {
      get { return _minCarPotentialRank; }
      set { __isset.minCarPotentialRank = true; this._minCarPotentialRank = value; }
    }

    public PlayerLeague MinPlayerLeague {
      get { return _minPlayerLeague; }
      set { __isset.minPlayerLeague = true; this._minPlayerLeague = value; }
    }

    public PlayerLeagueLevel MinPlayerLeagueLevel {
      get { return _minPlayerLeagueLevel; }
      set { __isset.minPlayerLeagueLevel = true; this._minPlayerLeagueLevel = value; }
    }

    public int UserRank {
      get { return _userRank; }
      set { __isset.userRank = true; this._userRank = value; }
    }


    /// <summary>
    /// One flag per field, all starting false. A fresh instance therefore writes only the stop
    /// marker and equals any other fresh instance.
    /// </summary>
    public Isset __isset;
    [Serializable]
    public struct Isset {
      public bool minLevel;
      public bool minCarPotentialRank;
      public bool minPlayerLeague;
      public bool minPlayerLeagueLevel;
      public bool userRank;
    }

    public void Read (TProtocol iprot)
    {
      iprot.ReadStructBegin();
      while (true)
      {
        TField field = iprot.ReadFieldBegin();
        if (field.Type == TType.Stop) { 
          break;
        }
        // IDs 1 to 5 map to the five properties. A value with the wrong wire type, or with an
        // unknown ID, is skipped with TProtocolUtil.Skip, which keeps later fields readable.
        switch (field.ID)
        {
          case 1:
            if (field.Type == TType.I32) {
              // Three of the five fields are enums sent as i32. The casts accept any integer, so
              // values outside the declared members survive a round trip unchanged.
              MinLevel = (CarClassLevel)iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 2:
            if (field.Type == TType.I32) {
              // MinCarPotentialRank and UserRank are plain integers with no range check on read.
              MinCarPotentialRank = iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 3:
            if (field.Type == TType.I32) {
              MinPlayerLeague = (PlayerLeague)iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 4:
            if (field.Type == TType.I32) {
              MinPlayerLeagueLevel = (PlayerLeagueLevel)iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 5:
            if (field.Type == TType.I32) {
              UserRank = iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          default: 
            TProtocolUtil.Skip(iprot, field.Type);
            break;
        }
        iprot.ReadFieldEnd();
      }
      iprot.ReadStructEnd();
    }

    public void Write(TProtocol oprot) {
      TStruct struc = new TStruct("TeamMemberRestriction");
      oprot.WriteStructBegin(struc);
      TField field = new TField();
      // Presence is decided by the flag alone. A value explicitly set to 0, or to an enum's zero
      // value, is still written, while one never set is omitted even though its stored value is
      // also zero.
      if (__isset.minLevel) {
        field.Name = "minLevel";
        field.Type = TType.I32;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        // Enums are written as their integer values, the inverse of the casts in Read.
        oprot.WriteI32((int)MinLevel);
        oprot.WriteFieldEnd();
      }
      if (__isset.minCarPotentialRank) {
        field.Name = "minCarPotentialRank";
        field.Type = TType.I32;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(MinCarPotentialRank);
        oprot.WriteFieldEnd();
      }
      if (__isset.minPlayerLeague) {
        field.Name = "minPlayerLeague";
        field.Type = TType.I32;
        field.ID = 3;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32((int)MinPlayerLeague);
        oprot.WriteFieldEnd();
      }
      if (__isset.minPlayerLeagueLevel) {
        field.Name = "minPlayerLeagueLevel";
        field.Type = TType.I32;
        field.ID = 4;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32((int)MinPlayerLeagueLevel);
        oprot.WriteFieldEnd();
      }
      if (__isset.userRank) {
        field.Name = "userRank";
        field.Type = TType.I32;
        field.ID = 5;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(UserRank);
        oprot.WriteFieldEnd();
      }
      // The stop marker ends the struct, and Read on the receiving side ends its field loop when
      // it sees it.
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    public override bool Equals(object that) {
      var other = that as TeamMemberRestriction;
      if (other == null) return false;
      if (ReferenceEquals(this, other)) return true;
      // Each of the five terms requires equal flags and, for a set field, equal values. Enum and
      // int values are boxed for object.Equals, which compares them by value.
      return ((__isset.minLevel == other.__isset.minLevel) && ((!__isset.minLevel) || (System.Object.Equals(MinLevel, other.MinLevel))))
        && ((__isset.minCarPotentialRank == other.__isset.minCarPotentialRank) && ((!__isset.minCarPotentialRank) || (System.Object.Equals(MinCarPotentialRank, other.MinCarPotentialRank))))
        && ((__isset.minPlayerLeague == other.__isset.minPlayerLeague) && ((!__isset.minPlayerLeague) || (System.Object.Equals(MinPlayerLeague, other.MinPlayerLeague))))
        && ((__isset.minPlayerLeagueLevel == other.__isset.minPlayerLeagueLevel) && ((!__isset.minPlayerLeagueLevel) || (System.Object.Equals(MinPlayerLeagueLevel, other.MinPlayerLeagueLevel))))
        && ((__isset.userRank == other.__isset.userRank) && ((!__isset.userRank) || (System.Object.Equals(UserRank, other.UserRank))));
    }

    public override int GetHashCode() {
      int hashcode = 0;
      unchecked {
        // Fields fold in from MinLevel to UserRank by multiplying by 397 and then XORing, with 0
        // for unset ones. With only UserRank = 1 set, the first four steps leave 0 and the last
        // gives 0 × 397 ^ 1 = 1, so which fields are set also shapes the hash.
        hashcode = (hashcode * 397) ^ (!__isset.minLevel ? 0 : MinLevel.GetHashCode());
        hashcode = (hashcode * 397) ^ (!__isset.minCarPotentialRank ? 0 : MinCarPotentialRank.GetHashCode());
        hashcode = (hashcode * 397) ^ (!__isset.minPlayerLeague ? 0 : MinPlayerLeague.GetHashCode());
        hashcode = (hashcode * 397) ^ (!__isset.minPlayerLeagueLevel ? 0 : MinPlayerLeagueLevel.GetHashCode());
        hashcode = (hashcode * 397) ^ (!__isset.userRank ? 0 : UserRank.GetHashCode());
      }
      return hashcode;
    }

    public override string ToString() {
      var __sb = new TStringBuilder("TeamMemberRestriction(");
      bool __first = true;
      // Entries appear in field order, with commas only between printed ones. With only UserRank =
      // 1 set, the output is TeamMemberRestriction(UserRank: 1).
      if (__isset.minLevel) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("MinLevel: ");
        __sb.Append(MinLevel);
      }
      if (__isset.minCarPotentialRank) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("MinCarPotentialRank: ");
        __sb.Append(MinCarPotentialRank);
      }
      if (__isset.minPlayerLeague) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("MinPlayerLeague: ");
        __sb.Append(MinPlayerLeague);
      }
      if (__isset.minPlayerLeagueLevel) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("MinPlayerLeagueLevel: ");
        __sb.Append(MinPlayerLeagueLevel);
      }
      if (__isset.userRank) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("UserRank: ");
        __sb.Append(UserRank);
      }
      __sb.Append(")");
      return __sb.ToString();
    }

  }

}
