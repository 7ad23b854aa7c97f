/*
 * Holds a rank value and a purchase price, and converts them to and from a Thrift protocol stream.
 * Each property setter also raises a flag in __isset. Write, Equals, GetHashCode and ToString all
 * check those flags, so a field counts as present only once it has been assigned, either by a
 * caller or by Read. Read needs a protocol positioned at the start of this struct, and it never
 * clears the flags of fields that are absent.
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
  public partial class CarUpgradeOffer : TBase
  {
    private int _potentialRank;
    private Price _purchasePrice;

    public CarUpgradeOffer() {
    }

    public int PotentialRank {
      get { return _potentialRank; }
      // Assigning any value, 0 included, marks the rank present so that Write emits it.
      set { __isset.potentialRank = true; this._potentialRank = value; }
    }

    public Price PurchasePrice {
      get { return _purchasePrice; }
      set { __isset.purchasePrice = true; this._purchasePrice = value; }
    }


    /// <summary>
    /// This is a public field rather than a property, so callers can change a single flag in place;
    /// a property would hand back a copy of the struct.
    /// </summary>
    public Isset __isset;
    [Serializable]
    public struct Isset {
      public bool potentialRank;
      public bool purchasePrice;
    }

    public void Read (TProtocol iprot)
    {
      iprot.ReadStructBegin();
      while (true)
      {
        TField field = iprot.ReadFieldBegin();
        // The Stop marker ends the struct. Without this break the loop would read on past its end.
        if (field.Type == TType.Stop) { 
          break;
        }
        switch (field.ID)
        {
          case 1:
            if (field.Type == TType.I32) {
              PotentialRank = iprot.ReadI32();
            } else { 
              // If field 1 arrives with another wire type, it is skipped rather than misread, and
              // both PotentialRank and its flag stay unchanged.
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 2:
            if (field.Type == TType.Struct) {
              // A fresh Price is built on every occurrence, so a repeated field 2 replaces the
              // earlier value instead of merging with it.
              PurchasePrice = new Price();
              PurchasePrice.Read(iprot);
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
      TStruct struc = new TStruct("CarUpgradeOffer");
      oprot.WriteStructBegin(struc);
      TField field = new TField();
      if (__isset.potentialRank) {
        field.Name = "potentialRank";
        field.Type = TType.I32;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(PotentialRank);
        oprot.WriteFieldEnd();
      }
      // If the flag is set but the price is null, the price is left out exactly as if it had never
      // been assigned.
      if (PurchasePrice != null && __isset.purchasePrice) {
        field.Name = "purchasePrice";
        field.Type = TType.Struct;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        PurchasePrice.Write(oprot);
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    public override bool Equals(object that) {
      var other = that as CarUpgradeOffer;
      if (other == null) return false;
      if (ReferenceEquals(this, other)) return true;
      // Offers match only when the same fields are present. The value of an absent field is
      // ignored, so an unset rank of 0 and an unset rank of 7 compare equal.
      return ((__isset.potentialRank == other.__isset.potentialRank) && ((!__isset.potentialRank) || (System.Object.Equals(PotentialRank, other.PotentialRank))))
        && ((__isset.purchasePrice == other.__isset.purchasePrice) && ((!__isset.purchasePrice) || (System.Object.Equals(PurchasePrice, other.PurchasePrice))));
    }

    public override int GetHashCode() {
      int hashcode = 0;
      unchecked {
        // Example with rank 5 and no price: 0*397 xor 5 gives 5, then 5*397 xor 0 gives 1985. The
        // unchecked block lets the multiply wrap instead of throwing.
        hashcode = (hashcode * 397) ^ (!__isset.potentialRank ? 0 : PotentialRank.GetHashCode());
        hashcode = (hashcode * 397) ^ (!__isset.purchasePrice ? 0 : PurchasePrice.GetHashCode());
      }
      return hashcode;
    }

    public override string ToString() {
      var __sb = new TStringBuilder("CarUpgradeOffer(");
      bool __first = true;
      if (__isset.potentialRank) {
        // __first puts a comma only between fields, for example CarUpgradeOffer(PotentialRank: 5).
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("PotentialRank: ");
        __sb.Append(PotentialRank);
      }
      if (PurchasePrice != null && __isset.purchasePrice) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("PurchasePrice: ");
        __sb.Append(PurchasePrice== null ? "<null>" : PurchasePrice.ToString());
      }
      __sb.Append(")");
      return __sb.ToString();
    }

  }

}
