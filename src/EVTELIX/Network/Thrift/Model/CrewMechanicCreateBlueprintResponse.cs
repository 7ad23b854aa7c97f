/*
 * Response to creating a blueprint, holding two lists of InventoryItem, current and pending, as
 * Thrift list fields 1 and 2. Read builds each list from a list header that gives the count, then
 * reads that many InventoryItem structs. Write does the reverse and emits the count first. Equals
 * and GetHashCode use TCollections, so the lists compare and hash by their elements rather than by
 * reference. Every member consults the __isset flags first.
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
  public partial class CrewMechanicCreateBlueprintResponse : TBase
  {
    private List<InventoryItem> _inventoryItems;
    private List<InventoryItem> _pendingInventoryItems;

    public CrewMechanicCreateBlueprintResponse() {
    }

    public List<InventoryItem> InventoryItems {
      get { return _inventoryItems; }
      set { __isset.inventoryItems = true; this._inventoryItems = value; }
    }

    public List<InventoryItem> PendingInventoryItems {
      get { return _pendingInventoryItems; }
      set { __isset.pendingInventoryItems = true; this._pendingInventoryItems = value; }
    }


    /// <summary>
    /// A flagged list may still be null if null was assigned, which is why Write and ToString test
    /// both the flag and the reference.
    /// </summary>
    public Isset __isset;
    [Serializable]
    public struct Isset {
      public bool inventoryItems;
      public bool pendingInventoryItems;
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
                // The list is created before the header is read, so a zero count still leaves an
                // empty, flagged list rather than null.
                InventoryItems = new List<InventoryItem>();
                TList _list1 = iprot.ReadListBegin();
                // The loop trusts the count from the header. Each InventoryItem.Read must consume
                // exactly one element so the next iteration and ReadListEnd stay aligned.
                for( int _i2 = 0; _i2 < _list1.Count; ++_i2)
                {
                  InventoryItem _elem3;
                  _elem3 = new InventoryItem();
                  _elem3.Read(iprot);
                  InventoryItems.Add(_elem3);
                }
                iprot.ReadListEnd();
              }
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 2:
            if (field.Type == TType.List) {
              {
                // Field 2 follows the same pattern as field 1, with its own list. A repeated field
                // 2 replaces the earlier list rather than appending to it.
                PendingInventoryItems = new List<InventoryItem>();
                TList _list4 = iprot.ReadListBegin();
                for( int _i5 = 0; _i5 < _list4.Count; ++_i5)
                {
                  InventoryItem _elem6;
                  _elem6 = new InventoryItem();
                  _elem6.Read(iprot);
                  PendingInventoryItems.Add(_elem6);
                }
                iprot.ReadListEnd();
              }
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
      TStruct struc = new TStruct("CrewMechanicCreateBlueprintResponse");
      oprot.WriteStructBegin(struc);
      TField field = new TField();
      if (InventoryItems != null && __isset.inventoryItems) {
        field.Name = "inventoryItems";
        field.Type = TType.List;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        {
          // The header records element type Struct and the list's Count. The reader uses that
          // count as its loop bound, so exactly that many items must follow.
          oprot.WriteListBegin(new TList(TType.Struct, InventoryItems.Count));
          foreach (InventoryItem _iter7 in InventoryItems)
          {
            _iter7.Write(oprot);
          }
          oprot.WriteListEnd();
        }
        oprot.WriteFieldEnd();
      }
      if (PendingInventoryItems != null && __isset.pendingInventoryItems) {
        field.Name = "pendingInventoryItems";
        field.Type = TType.List;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        {
          oprot.WriteListBegin(new TList(TType.Struct, PendingInventoryItems.Count));
          foreach (InventoryItem _iter8 in PendingInventoryItems)
          {
            _iter8.Write(oprot);
          }
          oprot.WriteListEnd();
        }
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    public override bool Equals(object that) {
      var other = that as CrewMechanicCreateBlueprintResponse;
      if (other == null) return false;
      if (ReferenceEquals(this, other)) return true;
      // The lists are compared element by element through TCollections.Equals. Two flagged empty
      // lists are equal, while a flagged empty list and an unflagged one are not.
      return ((__isset.inventoryItems == other.__isset.inventoryItems) && ((!__isset.inventoryItems) || (TCollections.Equals(InventoryItems, other.InventoryItems))))
        && ((__isset.pendingInventoryItems == other.__isset.pendingInventoryItems) && ((!__isset.pendingInventoryItems) || (TCollections.Equals(PendingInventoryItems, other.PendingInventoryItems))));
    }

    public override int GetHashCode() {
      int hashcode = 0;
      unchecked {
        // An unflagged list adds 0, while a flagged one adds TCollections.GetHashCode. This keeps
        // the hash consistent with the element-wise Equals.
        hashcode = (hashcode * 397) ^ (!__isset.inventoryItems ? 0 : TCollections.GetHashCode(InventoryItems));
        hashcode = (hashcode * 397) ^ (!__isset.pendingInventoryItems ? 0 : TCollections.GetHashCode(PendingInventoryItems));
      }
      return hashcode;
    }

    public override string ToString() {
      var __sb = new TStringBuilder("CrewMechanicCreateBlueprintResponse(");
      bool __first = true;
      if (InventoryItems != null && __isset.inventoryItems) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("InventoryItems: ");
        // The list is passed to Append as a whole object rather than expanded item by item here.
        __sb.Append(InventoryItems);
      }
      if (PendingInventoryItems != null && __isset.pendingInventoryItems) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("PendingInventoryItems: ");
        __sb.Append(PendingInventoryItems);
      }
      __sb.Append(")");
      return __sb.ToString();
    }

  }

}
