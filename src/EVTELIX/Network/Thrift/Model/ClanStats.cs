/*
 * Represents one clan's standing as three optional I32 fields: points, coefficient and clan ID,
 * with Thrift IDs 1 to 3. It is the element type of the ClanRaceStats list, whose Read and Write
 * call this class's Read and Write once per entry. Each element therefore carries its own field
 * headers and stop marker. Property setters record presence in __isset, and those flags drive
 * Write, Equals, GetHashCode and ToString.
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
  public partial class ClanStats : TBase
  {
    private int _clanPoints;
    private int _coefficient;
    private int _clanId;

    public ClanStats() {
    }

    public int ClanPoints {
      get { return _clanPoints; }
      set { __isset.clanPoints = true; this._clanPoints = value; }
    }

    public int Coefficient {
      get { return _coefficient; }
      set { __isset.coefficient = true; this._coefficient = value; }
    }

    public int ClanId {
      get { return _clanId; }
      set { __isset.clanId = true; this._clanId = value; }
    }


    /// <summary>
    /// The flags default to false, so an element decoded from a list can lack any of the three
    /// values if the sender left them out.
    /// </summary>
    public Isset __isset;
    [Serializable]
    public struct Isset {
      public bool clanPoints;
      public bool coefficient;
      public bool clanId;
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
        // Dispatch is by field ID, so the sender may write the three fields in any order and each
        // still lands in the right property.
        switch (field.ID)
        {
          case 1:
            if (field.Type == TType.I32) {
              ClanPoints = iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 2:
            if (field.Type == TType.I32) {
              Coefficient = iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          // If ID 3 appears twice in the stream, the later value simply overwrites ClanId.
          case 3:
            if (field.Type == TType.I32) {
              ClanId = iprot.ReadI32();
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
      TStruct struc = new TStruct("ClanStats");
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
      if (__isset.coefficient) {
        field.Name = "coefficient";
        field.Type = TType.I32;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(Coefficient);
        oprot.WriteFieldEnd();
      }
      // Each field is written only when flagged. An unset ClanId is therefore absent on the wire,
      // and a reader leaves its flag false rather than seeing 0.
      if (__isset.clanId) {
        field.Name = "clanId";
        field.Type = TType.I32;
        field.ID = 3;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(ClanId);
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    public override bool Equals(object that) {
      var other = that as ClanStats;
      if (other == null) return false;
      if (ReferenceEquals(this, other)) return true;
      // Equality needs matching presence for all three fields, so a ClanId explicitly set to 0
      // differs from an unset ClanId.
      return ((__isset.clanPoints == other.__isset.clanPoints) && ((!__isset.clanPoints) || (System.Object.Equals(ClanPoints, other.ClanPoints))))
        && ((__isset.coefficient == other.__isset.coefficient) && ((!__isset.coefficient) || (System.Object.Equals(Coefficient, other.Coefficient))))
        && ((__isset.clanId == other.__isset.clanId) && ((!__isset.clanId) || (System.Object.Equals(ClanId, other.ClanId))));
    }

    public override int GetHashCode() {
      int hashcode = 0;
      unchecked {
        // There are three rounds of multiply-by-397 and XOR. For example, with points 2 and the
        // other fields unset: the first step gives 2, the second 2*397 = 794, and the third
        // 794*397 = 315218.
        hashcode = (hashcode * 397) ^ (!__isset.clanPoints ? 0 : ClanPoints.GetHashCode());
        hashcode = (hashcode * 397) ^ (!__isset.coefficient ? 0 : Coefficient.GetHashCode());
        hashcode = (hashcode * 397) ^ (!__isset.clanId ? 0 : ClanId.GetHashCode());
      }
      return hashcode;
    }

    public override string ToString() {
      var __sb = new TStringBuilder("ClanStats(");
      bool __first = true;
      if (__isset.clanPoints) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("ClanPoints: ");
        __sb.Append(ClanPoints);
      }
      if (__isset.coefficient) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("Coefficient: ");
        __sb.Append(Coefficient);
      }
      // Fields print in ID order with ", " only between present ones, for example
      // "ClanStats(ClanPoints: 2, ClanId: 7)".
      if (__isset.clanId) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("ClanId: ");
        __sb.Append(ClanId);
      }
      __sb.Append(")");
      return __sb.ToString();
    }

  }

}
