/*
 * Holds two optional 32-bit integers, clan points and a funds award, and moves them over a Thrift
 * protocol. Each property setter flips a flag in __isset, and Write, Equals, GetHashCode and
 * ToString all consult those flags. A field therefore counts as present only after it has been
 * assigned, either directly or by Read. Read fills fields with IDs 1 and 2 and skips anything
 * else, and Write sends only the flagged fields.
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
  public partial class ClanMemberStats : TBase
  {
    /// <summary>
    /// The stored number is ignored everywhere unless __isset.clanPoints is true.
    /// </summary>
    private int _clanPoints;
    private int _fundsAward;

    public ClanMemberStats() {
    }

    public int ClanPoints {
      get { return _clanPoints; }
      set { __isset.clanPoints = true; this._clanPoints = value; }
    }

    public int FundsAward {
      get { return _fundsAward; }
      set { __isset.fundsAward = true; this._fundsAward = value; }
    }


    /// <summary>
    /// Both presence flags start false. Only a property assignment or replacing the whole __isset
    /// value changes them.
    /// </summary>
    public Isset __isset;
    [Serializable]
    public struct Isset {
      public bool clanPoints;
      public bool fundsAward;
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
        switch (field.ID)
        {
          case 1:
            // A field with ID 1 but a non-I32 wire type is skipped rather than read, so ClanPoints
            // stays unset instead of failing the read.
            if (field.Type == TType.I32) {
              ClanPoints = iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 2:
            if (field.Type == TType.I32) {
              FundsAward = iprot.ReadI32();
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
      TStruct struc = new TStruct("ClanMemberStats");
      oprot.WriteStructBegin(struc);
      TField field = new TField();
      if (__isset.clanPoints) {
        field.Name = "clanPoints";
        field.Type = TType.I32;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(ClanPoints);
        oprot.WriteFieldEnd();
      }
      if (__isset.fundsAward) {
        field.Name = "fundsAward";
        field.Type = TType.I32;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(FundsAward);
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    public override bool Equals(object that) {
      var other = that as ClanMemberStats;
      if (other == null) return false;
      if (ReferenceEquals(this, other)) return true;
      // Two instances are equal when each field has the same presence and, if present, the same
      // value. The stored number of an unset field plays no part.
      return ((__isset.clanPoints == other.__isset.clanPoints) && ((!__isset.clanPoints) || (System.Object.Equals(ClanPoints, other.ClanPoints))))
        && ((__isset.fundsAward == other.__isset.fundsAward) && ((!__isset.fundsAward) || (System.Object.Equals(FundsAward, other.FundsAward))));
    }

    public override int GetHashCode() {
      int hashcode = 0;
      unchecked {
        // Multiplying by 397 before the XOR makes field order matter, and an unset field
        // contributes 0, matching Equals. For example, with only clanPoints set to 1: (0*397)^1 =
        // 1, then (1*397)^0 = 397.
        hashcode = (hashcode * 397) ^ (!__isset.clanPoints ? 0 : ClanPoints.GetHashCode());
        hashcode = (hashcode * 397) ^ (!__isset.fundsAward ? 0 : FundsAward.GetHashCode());
      }
      return hashcode;
    }

    public override string ToString() {
      var __sb = new TStringBuilder("ClanMemberStats(");
      bool __first = true;
      if (__isset.clanPoints) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("ClanPoints: ");
        __sb.Append(ClanPoints);
      }
      if (__isset.fundsAward) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("FundsAward: ");
        __sb.Append(FundsAward);
      }
      __sb.Append(")");
      return __sb.ToString();
    }

  }

}
