/*
 * Holds three optional values, FundsAward, Blueprint and TeamPoints, as Thrift fields 1 to 3 and
 * moves them through a protocol. Each setter also raises a flag in __isset, and those flags, not
 * the values, decide what Write emits, what Equals and GetHashCode compare and what ToString
 * prints. Read assigns through the same setters, so afterwards the flags show which known fields
 * arrived with the expected type, plus any that were set before the call.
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
  public partial class RaceCacheCostAndAward : TBase
  {
    /// <summary>
    /// These start at 0 and false, which look the same as a received 0 or false; only the __isset
    /// flags record presence, so assign through the properties.
    /// </summary>
    private int _fundsAward;
    private bool _blueprint;
    private int _teamPoints;

    public RaceCacheCostAndAward() {
    }

    public int FundsAward {
      get { return _fundsAward; }
      // The flag goes up for any value, so setting FundsAward = 0 still makes Write emit field 1.
      set { __isset.fundsAward = true; this._fundsAward = value; }
    }

    public bool Blueprint {
      get { return _blueprint; }
      set { __isset.blueprint = true; this._blueprint = value; }
    }

    public int TeamPoints {
      get { return _teamPoints; }
      set { __isset.teamPoints = true; this._teamPoints = value; }
    }


    /// <summary>
    /// All flags start false in a new instance and Read never clears them, so a reused instance
    /// keeps earlier fields and flags whenever a later input leaves them out.
    /// </summary>
    public Isset __isset;
    [Serializable]
    public struct Isset {
      public bool fundsAward;
      public bool blueprint;
      public bool teamPoints;
    }

    public void Read (TProtocol iprot)
    {
      iprot.ReadStructBegin();
      while (true)
      {
        TField field = iprot.ReadFieldBegin();
        // The stop marker that Write ends with is the only way out of this loop.
        if (field.Type == TType.Stop) { 
          break;
        }
        switch (field.ID)
        {
          case 1:
            if (field.Type == TType.I32) {
              FundsAward = iprot.ReadI32();
            } else { 
              // A known id with an unexpected wire type is skipped rather than read, and the
              // property and its flag keep their prior state; ids not listed are skipped the same
              // way.
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 2:
            if (field.Type == TType.Bool) {
              Blueprint = iprot.ReadBool();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 3:
            if (field.Type == TType.I32) {
              TeamPoints = iprot.ReadI32();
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
      TStruct struc = new TStruct("RaceCacheCostAndAward");
      oprot.WriteStructBegin(struc);
      TField field = new TField();
      if (__isset.fundsAward) {
        field.Name = "fundsAward";
        field.Type = TType.I32;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(FundsAward);
        oprot.WriteFieldEnd();
      }
      if (__isset.blueprint) {
        field.Name = "blueprint";
        field.Type = TType.Bool;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        oprot.WriteBool(Blueprint);
        oprot.WriteFieldEnd();
      }
      if (__isset.teamPoints) {
        field.Name = "teamPoints";
        field.Type = TType.I32;
        field.ID = 3;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(TeamPoints);
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    public override bool Equals(object that) {
      var other = that as RaceCacheCostAndAward;
      if (other == null) return false;
      if (ReferenceEquals(this, other)) return true;
      // Each field must be set in both instances or in neither, and only set fields have their
      // values compared, so FundsAward 5 unset equals FundsAward 9 unset.
      return ((__isset.fundsAward == other.__isset.fundsAward) && ((!__isset.fundsAward) || (System.Object.Equals(FundsAward, other.FundsAward))))
        && ((__isset.blueprint == other.__isset.blueprint) && ((!__isset.blueprint) || (System.Object.Equals(Blueprint, other.Blueprint))))
        && ((__isset.teamPoints == other.__isset.teamPoints) && ((!__isset.teamPoints) || (System.Object.Equals(TeamPoints, other.TeamPoints))));
    }

    public override int GetHashCode() {
      int hashcode = 0;
      unchecked {
        // Unset fields add 0 but still go through the multiply. With only FundsAward = 5 set: 5,
        // then 5*397 = 1985, then 1985*397 = 788045; unchecked makes larger values wrap instead of
        // throwing.
        hashcode = (hashcode * 397) ^ (!__isset.fundsAward ? 0 : FundsAward.GetHashCode());
        hashcode = (hashcode * 397) ^ (!__isset.blueprint ? 0 : Blueprint.GetHashCode());
        hashcode = (hashcode * 397) ^ (!__isset.teamPoints ? 0 : TeamPoints.GetHashCode());
      }
      return hashcode;
    }

    public override string ToString() {
      var __sb = new TStringBuilder("RaceCacheCostAndAward(");
      // __first puts ", " only between printed fields, and with nothing set the result is
      // "RaceCacheCostAndAward()".
      bool __first = true;
      if (__isset.fundsAward) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("FundsAward: ");
        __sb.Append(FundsAward);
      }
      if (__isset.blueprint) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("Blueprint: ");
        __sb.Append(Blueprint);
      }
      if (__isset.teamPoints) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("TeamPoints: ");
        __sb.Append(TeamPoints);
      }
      __sb.Append(")");
      return __sb.ToString();
    }

  }

}
