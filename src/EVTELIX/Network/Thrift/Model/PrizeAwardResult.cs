/*
 * Carries a prize outcome in Thrift form, with up to two Prize structs (field IDs 1 and 2) and a
 * list of InventoryItem (ID 3), each of them optional. Every property setter raises that field's
 * flag in __isset. Read, Write, Equals, GetHashCode and ToString all check those flags, so a field
 * counts as present only once it has been assigned. Read fills the properties from a protocol
 * stream until the stop marker. Write emits only the fields that are flagged and non-null, in ID
 * order, and then the stop marker.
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
  public partial class PrizeAwardResult : TBase
  {
    private Prize _collectedPrize;
    private Prize _fullPrize;
    private List<InventoryItem> _pendingInventoryItems;

    public PrizeAwardResult() {
    }

    public Prize CollectedPrize {
      get { return _collectedPrize; }
      set { __isset.collectedPrize = true; this._collectedPrize = value; }
    }

    public Prize FullPrize {
      get { return _fullPrize; }
      set { __isset.fullPrize = true; this._fullPrize = value; }
    }

    public List<InventoryItem> PendingInventoryItems {
      get { return _pendingInventoryItems; }
      set { __isset.pendingInventoryItems = true; this._pendingInventoryItems = value; }
    }


    /// <summary>
    /// Presence flags, one per field. The property setters and Read set them, and this class never
    /// clears them, so assigning null still leaves the flag true.
    /// </summary>
    public Isset __isset;
    [Serializable]
    public struct Isset {
      public bool collectedPrize;
      public bool fullPrize;
      public bool pendingInventoryItems;
    }

    /// <summary>
    /// Consumes one struct from iprot and dispatches on field ID. A field whose wire type does not
    /// match, for example ID 1 arriving as I32, is skipped whole like any unknown ID and stays
    /// unset. Fields absent from the stream keep whatever value and flag this object already had.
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
              CollectedPrize = new Prize();
              CollectedPrize.Read(iprot);
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 2:
            if (field.Type == TType.Struct) {
              FullPrize = new Prize();
              FullPrize.Read(iprot);
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 3:
            if (field.Type == TType.List) {
              // A fresh list is built on each read, so a header with Count 0 yields an empty but
              // flagged list. Write later sends that back as an empty list rather than leaving it
              // out.
              PendingInventoryItems = new List<InventoryItem>();
              {
                TList _list1 = iprot.ReadListBegin();
                for(int _i2 = 0; _i2 < _list1.Count; ++_i2)
                {
                  InventoryItem _elem3 = new InventoryItem();
                  _elem3.Read(iprot);
                  PendingInventoryItems.Add(_elem3);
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
      TStruct struc = new TStruct("PrizeAwardResult");
      oprot.WriteStructBegin(struc);
      // One TField instance is reused for every field written; Name, Type and ID are all
      // overwritten before each WriteFieldBegin.
      TField field = new TField();
      if (CollectedPrize != null && __isset.collectedPrize) {
        field.Name = "collectedPrize";
        field.Type = TType.Struct;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        CollectedPrize.Write(oprot);
        oprot.WriteFieldEnd();
      }
      if (FullPrize != null && __isset.fullPrize) {
        field.Name = "fullPrize";
        field.Type = TType.Struct;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        FullPrize.Write(oprot);
        oprot.WriteFieldEnd();
      }
      if (PendingInventoryItems != null && __isset.pendingInventoryItems) {
        field.Name = "pendingInventoryItems";
        field.Type = TType.List;
        field.ID = 3;
        oprot.WriteFieldBegin(field);
        {
          // The list header declares element type Struct and the item count, which tells the
          // reader how many InventoryItem bodies follow.
          oprot.WriteListBegin(new TList(TType.Struct, PendingInventoryItems.Count));
          foreach (InventoryItem _iter4 in PendingInventoryItems)
          {
            _iter4.Write(oprot);
          }
          oprot.WriteListEnd();
        }
        oprot.WriteFieldEnd();
      }
      // The stop marker is what ends the field loop in Read; without it a reader would keep
      // reading past this struct.
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    public override bool Equals(object that) {
      var other = that as PrizeAwardResult;
      if (other == null) return false;
      if (ReferenceEquals(this, other)) return true;
      // The flags must match first, so an object with CollectedPrize flagged but null differs from
      // one where it was never assigned. Values are compared only when flagged, and the list is
      // compared with TCollections.Equals rather than by reference.
      return ((__isset.collectedPrize == other.__isset.collectedPrize) && ((!__isset.collectedPrize) || (System.Object.Equals(CollectedPrize, other.CollectedPrize))))
        && ((__isset.fullPrize == other.__isset.fullPrize) && ((!__isset.fullPrize) || (System.Object.Equals(FullPrize, other.FullPrize))))
        && ((__isset.pendingInventoryItems == other.__isset.pendingInventoryItems) && ((!__isset.pendingInventoryItems) || (TCollections.Equals(PendingInventoryItems, other.PendingInventoryItems))));
    }

    public override int GetHashCode() {
      int hashcode = 0;
      unchecked {
        // Each step multiplies the running value by 397 and XORs in the field's hash, or 0 when
        // the field is unflagged, so the order of the fields changes the result.
        hashcode = (hashcode * 397) ^ (!__isset.collectedPrize ? 0 : CollectedPrize.GetHashCode());
        hashcode = (hashcode * 397) ^ (!__isset.fullPrize ? 0 : FullPrize.GetHashCode());
        hashcode = (hashcode * 397) ^ (!__isset.pendingInventoryItems ? 0 : TCollections.GetHashCode(PendingInventoryItems));
      }
      return hashcode;
    }

    public override string ToString() {
      // Lists only flagged non-null fields, separated by commas, for example
      // PrizeAwardResult(FullPrize: ...), or PrizeAwardResult() when nothing is set.
      var __sb = new TStringBuilder("PrizeAwardResult(");
      bool __first = true;
      if (CollectedPrize != null && __isset.collectedPrize) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("CollectedPrize: ");
        __sb.Append(CollectedPrize== null ? "<null>" : CollectedPrize.ToString());
      }
      if (FullPrize != null && __isset.fullPrize) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("FullPrize: ");
        __sb.Append(FullPrize== null ? "<null>" : FullPrize.ToString());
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
