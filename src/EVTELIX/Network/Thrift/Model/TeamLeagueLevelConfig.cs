/*
 * Holds three integer settings, Rating, TeamSizeLimit and PassiveBonusInPercent, as Thrift i32
 * fields 1 to 3. Each setter raises its __isset flag, and Read assigns through the setters, so
 * only fields present on the wire become set. Write, Equals, GetHashCode and ToString treat unset
 * fields as absent, whatever value is stored.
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
  public partial class TeamLeagueLevelConfig : TBase
  {
    private int _rating;
    private int _teamSizeLimit;
    private int _passiveBonusInPercent;

    public TeamLeagueLevelConfig() {
    }

    public int Rating {
      get { return _rating; }
      set { __isset.rating = true; this._rating = value; }
    }

    public int TeamSizeLimit {
      get { return _teamSizeLimit; }
      set { __isset.teamSizeLimit = true; this._teamSizeLimit = value; }
    }

    public int PassiveBonusInPercent {
      get { return _passiveBonusInPercent; }
      set { __isset.passiveBonusInPercent = true; this._passiveBonusInPercent = value; }
    }


    /// <summary>
    /// Flags start false. Because all three fields are value types, these flags alone decide
    /// presence, and a field set to 0 is still sent.
    /// </summary>
    public Isset __isset;
    [Serializable]
    public struct Isset {
      public bool rating;
      public bool teamSizeLimit;
      public bool passiveBonusInPercent;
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
        // Each ID accepts only an i32; a mismatched type is skipped and leaves that field unset.
        switch (field.ID)
        {
          case 1:
            if (field.Type == TType.I32) {
              Rating = iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 2:
            if (field.Type == TType.I32) {
              TeamSizeLimit = iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 3:
            if (field.Type == TType.I32) {
              // The value is stored as read, with no range check, so numbers below 0 or above 100
              // pass through unchanged.
              PassiveBonusInPercent = iprot.ReadI32();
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
      TStruct struc = new TStruct("TeamLeagueLevelConfig");
      oprot.WriteStructBegin(struc);
      TField field = new TField();
      // Fields are written in ID order and only when flagged, so a config with no flags set
      // serialises as an empty struct.
      if (__isset.rating) {
        field.Name = "rating";
        field.Type = TType.I32;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(Rating);
        oprot.WriteFieldEnd();
      }
      if (__isset.teamSizeLimit) {
        field.Name = "teamSizeLimit";
        field.Type = TType.I32;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(TeamSizeLimit);
        oprot.WriteFieldEnd();
      }
      if (__isset.passiveBonusInPercent) {
        field.Name = "passiveBonusInPercent";
        field.Type = TType.I32;
        field.ID = 3;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(PassiveBonusInPercent);
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    public override bool Equals(object that) {
      var other = that as TeamLeagueLevelConfig;
      if (other == null) return false;
      if (ReferenceEquals(this, other)) return true;
      // Equality needs identical flags and, for flagged fields, equal values. A config with Rating
      // set to 0 is not equal to one where Rating was never set.
      return ((__isset.rating == other.__isset.rating) && ((!__isset.rating) || (System.Object.Equals(Rating, other.Rating))))
        && ((__isset.teamSizeLimit == other.__isset.teamSizeLimit) && ((!__isset.teamSizeLimit) || (System.Object.Equals(TeamSizeLimit, other.TeamSizeLimit))))
        && ((__isset.passiveBonusInPercent == other.__isset.passiveBonusInPercent) && ((!__isset.passiveBonusInPercent) || (System.Object.Equals(PassiveBonusInPercent, other.PassiveBonusInPercent))));
    }

    public override int GetHashCode() {
      int hashcode = 0;
      unchecked {
        // With only Rating = 2 set, the value goes 2, then 2 × 397 = 794, then 794 × 397 = 315218.
        // The unchecked block lets longer chains wrap instead of throwing.
        hashcode = (hashcode * 397) ^ (!__isset.rating ? 0 : Rating.GetHashCode());
        hashcode = (hashcode * 397) ^ (!__isset.teamSizeLimit ? 0 : TeamSizeLimit.GetHashCode());
        hashcode = (hashcode * 397) ^ (!__isset.passiveBonusInPercent ? 0 : PassiveBonusInPercent.GetHashCode());
      }
      return hashcode;
    }

    public override string ToString() {
      var __sb = new TStringBuilder("TeamLeagueLevelConfig(");
      bool __first = true;
      // Only flagged fields print, separated by commas, for example TeamLeagueLevelConfig(Rating:
      // 2, PassiveBonusInPercent: 10).
      if (__isset.rating) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("Rating: ");
        __sb.Append(Rating);
      }
      if (__isset.teamSizeLimit) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("TeamSizeLimit: ");
        __sb.Append(TeamSizeLimit);
      }
      if (__isset.passiveBonusInPercent) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("PassiveBonusInPercent: ");
        __sb.Append(PassiveBonusInPercent);
      }
      __sb.Append(")");
      return __sb.ToString();
    }

  }

}
