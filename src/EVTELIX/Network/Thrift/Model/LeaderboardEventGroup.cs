/*
 * Holds a leaderboard group made of a league, a country group and a group number, and moves it to
 * and from a Thrift protocol. Each property setter also raises its flag in __isset. Write, Equals,
 * GetHashCode and ToString all check those flags, so a field counts once it has been assigned,
 * even if it was assigned its default value. Read walks the incoming fields by ID and goes through
 * the same setters, so fields that arrive become set and all others keep whatever value and flag
 * they had before.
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
  public partial class LeaderboardEventGroup : TBase
  {
    /// <summary>
    /// These backing fields hold values only; whether a field counts is tracked in __isset, so a
    /// zero here may mean either unset or an explicit zero.
    /// </summary>
    private LeaderboardEventLeague _league;
    private CountryGroup _countryGroup;
    private int _groupNumber;

    public LeaderboardEventGroup() {
    }

    public LeaderboardEventLeague League {
      get { return _league; }
      set { __isset.league = true; this._league = value; }
    }

    public CountryGroup CountryGroup {
      get { return _countryGroup; }
      set { __isset.countryGroup = true; this._countryGroup = value; }
    }

    public int GroupNumber {
      get { return _groupNumber; }
      set { __isset.groupNumber = true; this._groupNumber = value; }
    }


    /// <summary>
    /// The flags are public and mutable. Clearing one by hand drops that field from Write, Equals,
    /// GetHashCode and ToString without touching the stored value.
    /// </summary>
    public Isset __isset;
    [Serializable]
    public struct Isset {
      public bool league;
      public bool countryGroup;
      public bool groupNumber;
    }

    /// <summary>
    /// Reads fields until the Stop marker. An unknown ID, or a known ID with an unexpected wire
    /// type, is skipped rather than failing, and a repeated ID overwrites the earlier value.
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
        switch (field.ID)
        {
          case 1:
            if (field.Type == TType.I32) {
              // The int is cast to the enum without a range check, so a number with no named
              // member is stored as it is.
              League = (LeaderboardEventLeague)iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 2:
            if (field.Type == TType.I32) {
              CountryGroup = (CountryGroup)iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 3:
            if (field.Type == TType.I32) {
              GroupNumber = iprot.ReadI32();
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

    /// <summary>
    /// Writes only the fields whose flag is set, each with its fixed ID, then the Stop marker that
    /// ends Read's loop. The single TField is refilled before each field.
    /// </summary>
    public void Write(TProtocol oprot) {
      TStruct struc = new TStruct("LeaderboardEventGroup");
      oprot.WriteStructBegin(struc);
      TField field = new TField();
      if (__isset.league) {
        field.Name = "league";
        field.Type = TType.I32;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32((int)League);
        oprot.WriteFieldEnd();
      }
      if (__isset.countryGroup) {
        field.Name = "countryGroup";
        field.Type = TType.I32;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32((int)CountryGroup);
        oprot.WriteFieldEnd();
      }
      if (__isset.groupNumber) {
        field.Name = "groupNumber";
        field.Type = TType.I32;
        field.ID = 3;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(GroupNumber);
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    public override bool Equals(object that) {
      var other = that as LeaderboardEventGroup;
      if (other == null) return false;
      if (ReferenceEquals(this, other)) return true;
      // Two groups are equal when the same fields are set and those set fields match. Values of
      // unset fields are ignored, so a field set to 0 differs from one never set.
      return ((__isset.league == other.__isset.league) && ((!__isset.league) || (System.Object.Equals(League, other.League))))
        && ((__isset.countryGroup == other.__isset.countryGroup) && ((!__isset.countryGroup) || (System.Object.Equals(CountryGroup, other.CountryGroup))))
        && ((__isset.groupNumber == other.__isset.groupNumber) && ((!__isset.groupNumber) || (System.Object.Equals(GroupNumber, other.GroupNumber))));
    }

    public override int GetHashCode() {
      int hashcode = 0;
      unchecked {
        // Folds each field as hash*397 XOR value, using 0 for unset fields and wrapping on
        // overflow. With only GroupNumber = 5 set, the result is ((0*397^0)*397^0)*397^5 = 5.
        hashcode = (hashcode * 397) ^ (!__isset.league ? 0 : League.GetHashCode());
        hashcode = (hashcode * 397) ^ (!__isset.countryGroup ? 0 : CountryGroup.GetHashCode());
        hashcode = (hashcode * 397) ^ (!__isset.groupNumber ? 0 : GroupNumber.GetHashCode());
      }
      return hashcode;
    }

    public override string ToString() {
      var __sb = new TStringBuilder("LeaderboardEventGroup(");
      // __first suppresses the separator before the first printed field, so with only GroupNumber
      // = 3 set the output is LeaderboardEventGroup(GroupNumber: 3).
      bool __first = true;
      if (__isset.league) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("League: ");
        __sb.Append(League);
      }
      if (__isset.countryGroup) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("CountryGroup: ");
        __sb.Append(CountryGroup);
      }
      if (__isset.groupNumber) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("GroupNumber: ");
        __sb.Append(GroupNumber);
      }
      __sb.Append(")");
      return __sb.ToString();
    }

  }

}
