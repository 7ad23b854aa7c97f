/*
 * Holds three integer award counters and a map from Coupon to count, and moves them to and from a
 * Thrift protocol stream. Each property setter also raises its flag in __isset, and Read assigns
 * through those setters, so any field found on the wire counts as set. Write, Equals, GetHashCode
 * and ToString all check the same flags. A field that was never assigned is therefore left out of
 * the output, ignored when comparing and hashing, and missing from the text form, even though its
 * backing value reads as 0 or null.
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
  public partial class EventAwardStats : TBase
  {
    private int _funds;
    private int _blueprints;
    private int _wildCards;
    private Dictionary<Coupon, int> _coupons;

    public EventAwardStats() {
    }

    public int Funds {
      get { return _funds; }
      set { __isset.funds = true; this._funds = value; }
    }

    public int Blueprints {
      get { return _blueprints; }
      set { __isset.blueprints = true; this._blueprints = value; }
    }

    public int WildCards {
      get { return _wildCards; }
      set { __isset.wildCards = true; this._wildCards = value; }
    }

    public Dictionary<Coupon, int> Coupons {
      get { return _coupons; }
      set { __isset.coupons = true; this._coupons = value; }
    }


    /// <summary>
    /// Presence flags, one per field. They default to false and nothing in this class clears them,
    /// so once a property is assigned, even to 0 or null, it stays marked as set.
    /// </summary>
    public Isset __isset;
    [Serializable]
    public struct Isset {
      public bool funds;
      public bool blueprints;
      public bool wildCards;
      public bool coupons;
    }

    /// <summary>
    /// Reads fields until a Stop marker, in whatever order they arrive. Fields are not reset first,
    /// so reading into a reused instance keeps earlier values and flags for any field the stream
    /// leaves out.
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
              Funds = iprot.ReadI32();
            } else { 
              // A known ID with an unexpected wire type is skipped, which leaves the property and
              // its flag unchanged.
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 2:
            if (field.Type == TType.I32) {
              Blueprints = iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 3:
            if (field.Type == TType.I32) {
              WildCards = iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 4:
            if (field.Type == TType.Map) {
              // A fresh dictionary replaces any earlier one. Each entry is two I32 values with the
              // key cast to Coupon, and a repeated key keeps the last value read.
              Coupons = new Dictionary<Coupon, int>();
              {
                TMap _map1 = iprot.ReadMapBegin();
                for(int _i2 = 0; _i2 < _map1.Count; ++_i2)
                {
                  Coupon _key3 = (Coupon)iprot.ReadI32();
                  int _val4 = iprot.ReadI32();
                  Coupons[_key3] = _val4;
                }
                iprot.ReadMapEnd();
              }
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          // Unknown field IDs are skipped by their declared type, so a sender with extra fields
          // can still be read.
          default: 
            TProtocolUtil.Skip(iprot, field.Type);
            break;
        }
        iprot.ReadFieldEnd();
      }
      iprot.ReadStructEnd();
    }

    /// <summary>
    /// Emits only flagged fields, in ascending ID order. One TField object is reused, with its
    /// name, type and ID overwritten before each write. The closing field stop is what ends Read's
    /// loop on the other side.
    /// </summary>
    public void Write(TProtocol oprot) {
      TStruct struc = new TStruct("EventAwardStats");
      oprot.WriteStructBegin(struc);
      TField field = new TField();
      if (__isset.funds) {
        field.Name = "funds";
        field.Type = TType.I32;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(Funds);
        oprot.WriteFieldEnd();
      }
      if (__isset.blueprints) {
        field.Name = "blueprints";
        field.Type = TType.I32;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(Blueprints);
        oprot.WriteFieldEnd();
      }
      if (__isset.wildCards) {
        field.Name = "wildCards";
        field.Type = TType.I32;
        field.ID = 3;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(WildCards);
        oprot.WriteFieldEnd();
      }
      // Coupons needs both a non-null map and its flag. If the flag is set but the map is null,
      // the field is left out entirely.
      if (Coupons != null && __isset.coupons) {
        field.Name = "coupons";
        field.Type = TType.Map;
        field.ID = 4;
        oprot.WriteFieldBegin(field);
        {
          oprot.WriteMapBegin(new TMap(TType.I32, TType.I32, Coupons.Count));
          foreach (Coupon _iter5 in Coupons.Keys)
          {
            oprot.WriteI32((int)_iter5);
            oprot.WriteI32(Coupons[_iter5]);
          }
          oprot.WriteMapEnd();
        }
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    public override bool Equals(object that) {
      var other = that as EventAwardStats;
      if (other == null) return false;
      if (ReferenceEquals(this, other)) return true;
      // A field matches when both flags agree and, if set, the values are equal. Two instances
      // with nothing set compare equal whatever their backing fields hold.
      return ((__isset.funds == other.__isset.funds) && ((!__isset.funds) || (System.Object.Equals(Funds, other.Funds))))
        && ((__isset.blueprints == other.__isset.blueprints) && ((!__isset.blueprints) || (System.Object.Equals(Blueprints, other.Blueprints))))
        && ((__isset.wildCards == other.__isset.wildCards) && ((!__isset.wildCards) || (System.Object.Equals(WildCards, other.WildCards))))
        && ((__isset.coupons == other.__isset.coupons) && ((!__isset.coupons) || (TCollections.Equals(Coupons, other.Coupons))));
    }

    public override int GetHashCode() {
      // Combines the fields in order with multiply-by-397 and XOR, and unset fields contribute 0.
      // With only Funds = 5 set, an int hashes to itself, so 5 becomes 1985, then 788045, then
      // 312853865 after the last step.
      int hashcode = 0;
      unchecked {
        hashcode = (hashcode * 397) ^ (!__isset.funds ? 0 : Funds.GetHashCode());
        hashcode = (hashcode * 397) ^ (!__isset.blueprints ? 0 : Blueprints.GetHashCode());
        hashcode = (hashcode * 397) ^ (!__isset.wildCards ? 0 : WildCards.GetHashCode());
        hashcode = (hashcode * 397) ^ (!__isset.coupons ? 0 : TCollections.GetHashCode(Coupons));
      }
      return hashcode;
    }

    public override string ToString() {
      var __sb = new TStringBuilder("EventAwardStats(");
      // __first decides whether a comma goes before each present field, giving for example
      // EventAwardStats(Funds: 5, WildCards: 2).
      bool __first = true;
      if (__isset.funds) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("Funds: ");
        __sb.Append(Funds);
      }
      if (__isset.blueprints) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("Blueprints: ");
        __sb.Append(Blueprints);
      }
      if (__isset.wildCards) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("WildCards: ");
        __sb.Append(WildCards);
      }
      if (Coupons != null && __isset.coupons) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("Coupons: ");
        __sb.Append(Coupons);
      }
      __sb.Append(")");
      return __sb.ToString();
    }

  }

}
