/*
 * Wraps a Thrift struct holding a MarketItem as field 1 and a Price named
 * InventorySlotPurchasePrice as field 2, both nested structs. The setters flag each field in
 * __isset; Read fills fields through those setters by ID, Write sends only flagged non-null fields
 * followed by a Stop marker, and Equals, GetHashCode and ToString look only at flagged fields. The
 * nested MarketItem is serialised by its own Read and Write on the same protocol, so all of its
 * fields travel inside field 1.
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
  public partial class MarketPurchaseRequest : TBase
  {
    private MarketItem _marketItem;
    private Price _inventorySlotPurchasePrice;

    public MarketPurchaseRequest() {
    }

    public MarketItem MarketItem {
      get { return _marketItem; }
      set { __isset.marketItem = true; this._marketItem = value; }
    }

    public Price InventorySlotPurchasePrice {
      get { return _inventorySlotPurchasePrice; }
      set { __isset.inventorySlotPurchasePrice = true; this._inventorySlotPurchasePrice = value; }
    }


    public Isset __isset;
    [Serializable]
    public struct Isset {
      public bool marketItem;
      public bool inventorySlotPurchasePrice;
    }

    /// <summary>
    /// Reads until Stop; field 1 or 2 arriving with a non-struct type, and any other ID, is
    /// skipped, leaving that property and its flag as they were before the call.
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
            if (field.Type == TType.Struct) {
              // MarketItem.Read consumes the inner struct up to its own Stop marker, so the outer
              // loop resumes at the next outer field header.
              MarketItem = new MarketItem();
              MarketItem.Read(iprot);
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 2:
            if (field.Type == TType.Struct) {
              InventorySlotPurchasePrice = new Price();
              InventorySlotPurchasePrice.Read(iprot);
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
      TStruct struc = new TStruct("MarketPurchaseRequest");
      oprot.WriteStructBegin(struc);
      TField field = new TField();
      // Setting MarketItem to null keeps its flag true but still omits it here, so the receiver's
      // copy ends up with __isset.marketItem false.
      if (MarketItem != null && __isset.marketItem) {
        field.Name = "marketItem";
        field.Type = TType.Struct;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        MarketItem.Write(oprot);
        oprot.WriteFieldEnd();
      }
      if (InventorySlotPurchasePrice != null && __isset.inventorySlotPurchasePrice) {
        field.Name = "inventorySlotPurchasePrice";
        field.Type = TType.Struct;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        InventorySlotPurchasePrice.Write(oprot);
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    /// <summary>
    /// Presence flags must match before values are compared; with both fields unset, a request
    /// equals a new MarketPurchaseRequest whatever it stores.
    /// </summary>
    public override bool Equals(object that) {
      var other = that as MarketPurchaseRequest;
      if (other == null) return false;
      if (ReferenceEquals(this, other)) return true;
      return ((__isset.marketItem == other.__isset.marketItem) && ((!__isset.marketItem) || (System.Object.Equals(MarketItem, other.MarketItem))))
        && ((__isset.inventorySlotPurchasePrice == other.__isset.inventorySlotPurchasePrice) && ((!__isset.inventorySlotPurchasePrice) || (System.Object.Equals(InventorySlotPurchasePrice, other.InventorySlotPurchasePrice))));
    }

    /// <summary>
    /// With only MarketItem set, the result is its hash multiplied by 397, because the second step
    /// multiplies by 397 and XORs 0 for the unset price.
    /// </summary>
    public override int GetHashCode() {
      int hashcode = 0;
      unchecked {
        hashcode = (hashcode * 397) ^ (!__isset.marketItem ? 0 : MarketItem.GetHashCode());
        hashcode = (hashcode * 397) ^ (!__isset.inventorySlotPurchasePrice ? 0 : InventorySlotPurchasePrice.GetHashCode());
      }
      return hashcode;
    }

    /// <summary>
    /// Prints only set, non-null fields; with nothing set the result is MarketPurchaseRequest().
    /// </summary>
    public override string ToString() {
      var __sb = new TStringBuilder("MarketPurchaseRequest(");
      bool __first = true;
      if (MarketItem != null && __isset.marketItem) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("MarketItem: ");
        __sb.Append(MarketItem== null ? "<null>" : MarketItem.ToString());
      }
      if (InventorySlotPurchasePrice != null && __isset.inventorySlotPurchasePrice) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("InventorySlotPurchasePrice: ");
        __sb.Append(InventorySlotPurchasePrice== null ? "<null>" : InventorySlotPurchasePrice.ToString());
      }
      __sb.Append(")");
      return __sb.ToString();
    }

  }

}
