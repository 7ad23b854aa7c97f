/*
 * Carries a Thrift struct with a 32-bit slot count as field 1 and a nested Price named
 * PurchasePrice as field 2. Setters mark each field in __isset; Read assigns through those setters
 * per field ID, Write sends only flagged fields, and Equals, GetHashCode and ToString all consult
 * the flags before the values. An unset SlotsQuantity is left out of the output entirely rather
 * than being sent as 0.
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
  public partial class MarketPurchaseSlotRequest : TBase
  {
    private int _slotsQuantity;
    private Price _purchasePrice;

    public MarketPurchaseSlotRequest() {
    }

    public int SlotsQuantity {
      get { return _slotsQuantity; }
      // Assigning 0 or a negative number still marks the field set and it is written unchanged; no
      // range is checked here.
      set { __isset.slotsQuantity = true; this._slotsQuantity = value; }
    }

    public Price PurchasePrice {
      get { return _purchasePrice; }
      set { __isset.purchasePrice = true; this._purchasePrice = value; }
    }


    public Isset __isset;
    [Serializable]
    public struct Isset {
      public bool slotsQuantity;
      public bool purchasePrice;
    }

    /// <summary>
    /// A slot count arriving with any type other than I32 is skipped, not converted, so
    /// SlotsQuantity keeps its earlier value and flag.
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
              SlotsQuantity = iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 2:
            if (field.Type == TType.Struct) {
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
      TStruct struc = new TStruct("MarketPurchaseSlotRequest");
      oprot.WriteStructBegin(struc);
      TField field = new TField();
      // The integer has no null state, so the flag alone decides whether it is written, unlike
      // PurchasePrice below.
      if (__isset.slotsQuantity) {
        field.Name = "slotsQuantity";
        field.Type = TType.I32;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(SlotsQuantity);
        oprot.WriteFieldEnd();
      }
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

    /// <summary>
    /// An unset SlotsQuantity equals another unset one even if one object stores 3 and the other 0,
    /// because values are compared only when flagged.
    /// </summary>
    public override bool Equals(object that) {
      var other = that as MarketPurchaseSlotRequest;
      if (other == null) return false;
      if (ReferenceEquals(this, other)) return true;
      return ((__isset.slotsQuantity == other.__isset.slotsQuantity) && ((!__isset.slotsQuantity) || (System.Object.Equals(SlotsQuantity, other.SlotsQuantity))))
        && ((__isset.purchasePrice == other.__isset.purchasePrice) && ((!__isset.purchasePrice) || (System.Object.Equals(PurchasePrice, other.PurchasePrice))));
    }

    /// <summary>
    /// Example: SlotsQuantity = 2 with PurchasePrice unset gives 0 * 397 ^ 2 = 2, then 2 * 397 ^ 0
    /// = 794.
    /// </summary>
    public override int GetHashCode() {
      int hashcode = 0;
      unchecked {
        hashcode = (hashcode * 397) ^ (!__isset.slotsQuantity ? 0 : SlotsQuantity.GetHashCode());
        hashcode = (hashcode * 397) ^ (!__isset.purchasePrice ? 0 : PurchasePrice.GetHashCode());
      }
      return hashcode;
    }

    /// <summary>
    /// Example output: MarketPurchaseSlotRequest(SlotsQuantity: 2) when only the count is set; a
    /// null PurchasePrice is omitted even if flagged.
    /// </summary>
    public override string ToString() {
      var __sb = new TStringBuilder("MarketPurchaseSlotRequest(");
      bool __first = true;
      if (__isset.slotsQuantity) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("SlotsQuantity: ");
        __sb.Append(SlotsQuantity);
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
