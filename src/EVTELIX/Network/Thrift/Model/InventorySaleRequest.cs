/*
 * Carries a sale of inventory as a Thrift struct made of a list of InventoryItem structs and a
 * nested Price. Read rebuilds the list by creating one InventoryItem per announced element and
 * letting each one read itself. Write mirrors this by writing a list header and then calling Write
 * on each item. Flags in __isset, raised by the setters, decide which fields are sent, compared,
 * hashed and printed.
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
  public partial class InventorySaleRequest : TBase
  {
    private List<InventoryItem> _items;
    private Price _salePrice;

    public InventorySaleRequest() {
    }

    /// <summary>
    /// Items is held by reference, so later changes to the list show up in the next Write.
    /// </summary>
    public List<InventoryItem> Items {
      get { return _items; }
      set { __isset.items = true; this._items = value; }
    }

    public Price SalePrice {
      get { return _salePrice; }
      set { __isset.salePrice = true; this._salePrice = value; }
    }


    public Isset __isset;
    [Serializable]
    public struct Isset {
      public bool items;
      public bool salePrice;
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
            if (field.Type == TType.List) {
              {
                // A new list replaces any earlier one. The element count from ReadListBegin fixes
                // how many InventoryItem structs are read, each through its own Read.
                Items = new List<InventoryItem>();
                TList _list1 = iprot.ReadListBegin();
                for( int _i2 = 0; _i2 < _list1.Count; ++_i2)
                {
                  InventoryItem _elem3;
                  _elem3 = new InventoryItem();
                  _elem3.Read(iprot);
                  Items.Add(_elem3);
                }
                iprot.ReadListEnd();
              }
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 2:
            if (field.Type == TType.Struct) {
              SalePrice = new Price();
              SalePrice.Read(iprot);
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
      TStruct struc = new TStruct("InventorySaleRequest");
      oprot.WriteStructBegin(struc);
      TField field = new TField();
      if (Items != null && __isset.items) {
        field.Name = "items";
        field.Type = TType.List;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        {
          // The header declares Struct elements and the current count, which the reading side uses
          // to know how many items follow.
          oprot.WriteListBegin(new TList(TType.Struct, Items.Count));
          foreach (InventoryItem _iter4 in Items)
          {
            // Each item writes only its own set fields, so an item with no flags set goes out as
            // an empty struct.
            _iter4.Write(oprot);
          }
          oprot.WriteListEnd();
        }
        oprot.WriteFieldEnd();
      }
      if (SalePrice != null && __isset.salePrice) {
        field.Name = "salePrice";
        field.Type = TType.Struct;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        SalePrice.Write(oprot);
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    public override bool Equals(object that) {
      var other = that as InventorySaleRequest;
      if (other == null) return false;
      if (ReferenceEquals(this, other)) return true;
      // Items are compared through TCollections.Equals by content, and the price through
      // Object.Equals; both flags must also match.
      return ((__isset.items == other.__isset.items) && ((!__isset.items) || (TCollections.Equals(Items, other.Items))))
        && ((__isset.salePrice == other.__isset.salePrice) && ((!__isset.salePrice) || (System.Object.Equals(SalePrice, other.SalePrice))));
    }

    public override int GetHashCode() {
      int hashcode = 0;
      unchecked {
        // When the items flag is set, the list hash comes from TCollections.GetHashCode, keeping
        // it in line with the content-based comparison in Equals.
        hashcode = (hashcode * 397) ^ (!__isset.items ? 0 : TCollections.GetHashCode(Items));
        hashcode = (hashcode * 397) ^ (!__isset.salePrice ? 0 : SalePrice.GetHashCode());
      }
      return hashcode;
    }

    public override string ToString() {
      var __sb = new TStringBuilder("InventorySaleRequest(");
      bool __first = true;
      if (Items != null && __isset.items) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("Items: ");
        __sb.Append(Items);
      }
      if (SalePrice != null && __isset.salePrice) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("SalePrice: ");
        __sb.Append(SalePrice== null ? "<null>" : SalePrice.ToString());
      }
      __sb.Append(")");
      return __sb.ToString();
    }

  }

}
