/*
 * Carries four optional integer amounts and moves them to and from a Thrift protocol stream. Each
 * setter raises its __isset flag, and those flags decide what Write sends, what Equals compares,
 * what GetHashCode mixes in and what ToString prints. Read accepts fields 1 to 4 only when they
 * arrive as I32 and skips anything else. A Read followed by Write therefore reproduces exactly the
 * fields that were present.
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
  public partial class RaceBonusAward : TBase
  {
    private int _teamFunds;
    private int _skillFunds;
    private int _managerFunds;
    private int _managerFundsInPercent;

    /// <summary>
    /// A new instance has all flags false, so Write on it emits an empty struct.
    /// </summary>
    public RaceBonusAward() {
    }

    public int TeamFunds {
      get { return _teamFunds; }
      set { __isset.teamFunds = true; this._teamFunds = value; }
    }

    public int SkillFunds {
      get { return _skillFunds; }
      set { __isset.skillFunds = true; this._skillFunds = value; }
    }

    public int ManagerFunds {
      get { return _managerFunds; }
      set { __isset.managerFunds = true; this._managerFunds = value; }
    }

    public int ManagerFundsInPercent {
      get { return _managerFundsInPercent; }
      // As with the other setters, assigning 0 still marks the field present.
      set { __isset.managerFundsInPercent = true; this._managerFundsInPercent = value; }
    }


    /// <summary>
    /// Presence flags, all false at first; within this class only the setters raise them.
    /// </summary>
    public Isset __isset;
    [Serializable]
    public struct Isset {
      public bool teamFunds;
      public bool skillFunds;
      public bool managerFunds;
      public bool managerFundsInPercent;
    }

    /// <summary>
    /// Reads until the stop marker. Any other ID, or a known ID with a non-I32 type, is skipped.
    /// Fields not in the stream keep their current values and flags, and a repeated ID overwrites
    /// the earlier value.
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
              TeamFunds = iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 2:
            if (field.Type == TType.I32) {
              SkillFunds = iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 3:
            if (field.Type == TType.I32) {
              ManagerFunds = iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 4:
            if (field.Type == TType.I32) {
              ManagerFundsInPercent = iprot.ReadI32();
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
    /// Every field is a value type, so the presence flag is the only gate; fields go out in ID
    /// order and end with the stop marker that Read waits for.
    /// </summary>
    public void Write(TProtocol oprot) {
      TStruct struc = new TStruct("RaceBonusAward");
      oprot.WriteStructBegin(struc);
      TField field = new TField();
      if (__isset.teamFunds) {
        field.Name = "teamFunds";
        field.Type = TType.I32;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(TeamFunds);
        oprot.WriteFieldEnd();
      }
      if (__isset.skillFunds) {
        field.Name = "skillFunds";
        field.Type = TType.I32;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(SkillFunds);
        oprot.WriteFieldEnd();
      }
      if (__isset.managerFunds) {
        field.Name = "managerFunds";
        field.Type = TType.I32;
        field.ID = 3;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(ManagerFunds);
        oprot.WriteFieldEnd();
      }
      if (__isset.managerFundsInPercent) {
        field.Name = "managerFundsInPercent";
        field.Type = TType.I32;
        field.ID = 4;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(ManagerFundsInPercent);
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    /// <summary>
    /// Equal when all four flags match and every set field has the same value; unset values are
    /// ignored even if they differ.
    /// </summary>
    public override bool Equals(object that) {
      var other = that as RaceBonusAward;
      if (other == null) return false;
      if (ReferenceEquals(this, other)) return true;
      return ((__isset.teamFunds == other.__isset.teamFunds) && ((!__isset.teamFunds) || (System.Object.Equals(TeamFunds, other.TeamFunds))))
        && ((__isset.skillFunds == other.__isset.skillFunds) && ((!__isset.skillFunds) || (System.Object.Equals(SkillFunds, other.SkillFunds))))
        && ((__isset.managerFunds == other.__isset.managerFunds) && ((!__isset.managerFunds) || (System.Object.Equals(ManagerFunds, other.ManagerFunds))))
        && ((__isset.managerFundsInPercent == other.__isset.managerFundsInPercent) && ((!__isset.managerFundsInPercent) || (System.Object.Equals(ManagerFundsInPercent, other.ManagerFundsInPercent))));
    }

    /// <summary>
    /// Example with only TeamFunds = 5 set, since an int hashes to itself: 5, then 5*397 = 1985,
    /// then 1985*397 = 788045, then 788045*397 = 312853865. Unchecked lets larger values wrap
    /// rather than throw.
    /// </summary>
    public override int GetHashCode() {
      int hashcode = 0;
      unchecked {
        hashcode = (hashcode * 397) ^ (!__isset.teamFunds ? 0 : TeamFunds.GetHashCode());
        hashcode = (hashcode * 397) ^ (!__isset.skillFunds ? 0 : SkillFunds.GetHashCode());
        hashcode = (hashcode * 397) ^ (!__isset.managerFunds ? 0 : ManagerFunds.GetHashCode());
        hashcode = (hashcode * 397) ^ (!__isset.managerFundsInPercent ? 0 : ManagerFundsInPercent.GetHashCode());
      }
      return hashcode;
    }

    /// <summary>
    /// Example: with SkillFunds = 20 and ManagerFunds = 4 set, the result is
    /// "RaceBonusAward(SkillFunds: 20, ManagerFunds: 4)".
    /// </summary>
    public override string ToString() {
      var __sb = new TStringBuilder("RaceBonusAward(");
      bool __first = true;
      if (__isset.teamFunds) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("TeamFunds: ");
        __sb.Append(TeamFunds);
      }
      if (__isset.skillFunds) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("SkillFunds: ");
        __sb.Append(SkillFunds);
      }
      if (__isset.managerFunds) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("ManagerFunds: ");
        __sb.Append(ManagerFunds);
      }
      if (__isset.managerFundsInPercent) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("ManagerFundsInPercent: ");
        __sb.Append(ManagerFundsInPercent);
      }
      __sb.Append(")");
      return __sb.ToString();
    }

  }

}
