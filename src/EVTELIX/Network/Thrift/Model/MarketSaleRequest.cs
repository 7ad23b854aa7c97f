/*
 * Holds a Thrift struct with a 32-bit InventoryItemId as field 1 and two nested Price values,
 * Price as field 2 and MarketSlotPurchasePrice as field 3. Each setter raises its __isset flag;
 * Read assigns through the setters by field ID, Write sends only flagged non-null fields in ID
 * order plus a Stop marker, and Equals, GetHashCode and ToString consider only flagged fields.
 * Both Price values are read and written by Price itself on the same protocol.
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
  public partial class MarketSaleRequest : TBase
  {
    /// <summary>
    /// The two Price fields share a type and are told apart on the wire only by their IDs, 2 and 3.
    /// </summary>
    private int _inventoryItemId;
    private Price _price;
    private Price _marketSlotPurchasePrice;

    public MarketSaleRequest() {
    }

    public int InventoryItemId {
      get { return _inventoryItemId; }
      set { __isset.inventoryItemId = true; this._inventoryItemId = value; }
    }

    public Price Price {
      get { return _price; }
      set { __isset.price = true; this._price = value; }
    }

    public Price MarketSlotPurchasePrice {
      get { return _marketSlotPurchasePrice; }
      set { __isset.marketSlotPurchasePrice = true; this._marketSlotPurchasePrice = value; }
    }


    public Isset __isset;
    [Serializable]
    public struct Isset {
      public bool inventoryItemId;
      public bool price;
      public bool marketSlotPurchasePrice;
    }

    /// <summary>
    /// Reads until Stop, routing by ID; because fields 2 and 3 both hold a Price struct, the ID
    /// alone decides which property receives it. Mistyped or unknown fields are skipped, and absent
    /// ones keep their earlier value and flag.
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
              InventoryItemId = iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 2:
            if (field.Type == TType.Struct) {
              Price = new Price();
              Price.Read(iprot);
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 3:
            if (field.Type == TType.Struct) {
              // Each occurrence builds a new Price, so a repeated field 3 replaces the earlier one
              // instead of merging with it.
              MarketSlotPurchasePrice = new Price();
              MarketSlotPurchasePrice.Read(iprot);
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
    /// Writes up to three fields in ID order, each only when flagged and, for the Price fields,
    /// non-null, then the Stop marker the reader relies on.
    /// </summary>
    public void Write(TProtocol oprot) {
      TStruct struc = new TStruct("MarketSaleRequest");
      oprot.WriteStructBegin(struc);
      TField field = new TField();
      if (__isset.inventoryItemId) {
        field.Name = "inventoryItemId";
        field.Type = TType.I32;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(InventoryItemId);
        oprot.WriteFieldEnd();
      }
      if (Price != null && __isset.price) {
        field.Name = "price";
        field.Type = TType.Struct;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        Price.Write(oprot);
        oprot.WriteFieldEnd();
      }
      if (MarketSlotPurchasePrice != null && __isset.marketSlotPurchasePrice) {
        field.Name = "marketSlotPurchasePrice";
        field.Type = TType.Struct;
        field.ID = 3;
        oprot.WriteFieldBegin(field);
        MarketSlotPurchasePrice.Write(oprot);
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    /// <summary>
    /// Equal only when all three presence flags match and every flagged value matches; the two
    /// Price fields are compared separately, so swapping their values makes the requests unequal.
    /// </summary>
    public override bool Equals(object that) {
      var other = that as MarketSaleRequest;
      if (other == null) return false;
      if (ReferenceEquals(this, other)) return true;
      return ((__isset.inventoryItemId == other.__isset.inventoryItemId) && ((!__isset.inventoryItemId) || (System.Object.Equals(InventoryItemId, other.InventoryItemId))))
        && ((__isset.price == other.__isset.price) && ((!__isset.price) || (System.Object.Equals(Price, other.Price))))
        && ((__isset.marketSlotPurchasePrice == other.__isset.marketSlotPurchasePrice) && ((!__isset.marketSlotPurchasePrice) || (System.Object.Equals(MarketSlotPurchasePrice, other.MarketSlotPurchasePrice))));
    }

    /// <summary>
    /// Example: only InventoryItemId = 1 set gives 1, then 1 * 397 = 397, then 397 * 397 = 157609,
    /// since both unset prices contribute 0.
    /// </summary>
    public override int GetHashCode() {
      int hashcode = 0;
      unchecked {
        hashcode = (hashcode * 397) ^ (!__isset.inventoryItemId ? 0 : InventoryItemId.GetHashCode());
        hashcode = (hashcode * 397) ^ (!__isset.price ? 0 : Price.GetHashCode());
        hashcode = (hashcode * 397) ^ (!__isset.marketSlotPurchasePrice ? 0 : MarketSlotPurchasePrice.GetHashCode());
      }
      return hashcode;
    }

    /// <summary>
    /// Example output: MarketSaleRequest(InventoryItemId: 1) when only the id is set; a flagged but
    /// null Price is left out, as in Write.
    /// </summary>
    public override string ToString() {
      var __sb = new TStringBuilder("MarketSaleRequest(");
      bool __first = true;
      if (__isset.inventoryItemId) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("InventoryItemId: ");
        __sb.Append(InventoryItemId);
      }
      if (Price != null && __isset.price) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("Price: ");
        __sb.Append(Price== null ? "<null>" : Price.ToString());
      }
      if (MarketSlotPurchasePrice != null && __isset.marketSlotPurchasePrice) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("MarketSlotPurchasePrice: ");
        __sb.Append(MarketSlotPurchasePrice== null ? "<null>" : MarketSlotPurchasePrice.ToString());
      }
      __sb.Append(")");
      return __sb.ToString();
    }

  }

}
