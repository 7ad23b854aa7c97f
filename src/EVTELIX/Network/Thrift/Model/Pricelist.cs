/*
 * Maps int keys to Price structs and also carries a list of removed int keys and an int version
 * over a Thrift protocol. Read rebuilds the map by reading a key and then a nested Price for each
 * entry, and Write emits each key followed by that Price's own Write output. Setters flag fields
 * in __isset. The map and list go out only when flagged and non-null; the version goes out on its
 * flag alone.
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
  public partial class Pricelist : TBase
  {
    private Dictionary<int, Price> _items;
    private List<int> _removedItems;
    private int _version;

    public Pricelist() {
    }

    public Dictionary<int, Price> Items {
      get { return _items; }
      // Stores the caller's dictionary reference, so later edits to it change what Write, Equals
      // and GetHashCode see.
      set { __isset.items = true; this._items = value; }
    }

    public List<int> RemovedItems {
      get { return _removedItems; }
      set { __isset.removedItems = true; this._removedItems = value; }
    }

    public int Version {
      get { return _version; }
      set { __isset.version = true; this._version = value; }
    }


    public Isset __isset;
    [Serializable]
    public struct Isset {
      public bool items;
      public bool removedItems;
      public bool version;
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
            if (field.Type == TType.Map) {
              // Creating the map before its entries are read flags Items even when the wire map is
              // empty.
              Items = new Dictionary<int, Price>();
              {
                TMap _map1 = iprot.ReadMapBegin();
                // Each entry is a key followed by a whole nested struct, so the loop must finish
                // one Price before reading the next key.
                for(int _i2 = 0; _i2 < _map1.Count; ++_i2)
                {
                  int _key3 = iprot.ReadI32();
                  // A fresh Price is made for each entry, so fields absent from that entry stay
                  // unflagged in it.
                  Price _val4 = new Price();
                  _val4.Read(iprot);
                  // The indexer keeps the last Price read for a key that appears twice, instead of
                  // throwing.
                  Items[_key3] = _val4;
                }
                iprot.ReadMapEnd();
              }
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 2:
            if (field.Type == TType.List) {
              // Removed keys are kept in wire order, duplicates included.
              RemovedItems = new List<int>();
              {
                TList _list5 = iprot.ReadListBegin();
                for(int _i6 = 0; _i6 < _list5.Count; ++_i6)
                {
                  int _elem7 = iprot.ReadI32();
                  RemovedItems.Add(_elem7);
                }
                iprot.ReadListEnd();
              }
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 3:
            if (field.Type == TType.I32) {
              Version = iprot.ReadI32();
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
      TStruct struc = new TStruct("Pricelist");
      oprot.WriteStructBegin(struc);
      TField field = new TField();
      if (Items != null && __isset.items) {
        field.Name = "items";
        field.Type = TType.Map;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        {
          // The header's I32 key type and Struct value type must match the WriteI32 and
          // Price.Write calls that follow for each entry.
          oprot.WriteMapBegin(new TMap(TType.I32, TType.Struct, Items.Count));
          // Entries go out in the dictionary's enumeration order; Read stores them by key, so that
          // order does not affect the result.
          foreach (int _iter8 in Items.Keys)
          {
            oprot.WriteI32(_iter8);
            // Every value in Items must be non-null, because each entry is written by calling
            // Write on it.
            Items[_iter8].Write(oprot);
          }
          oprot.WriteMapEnd();
        }
        oprot.WriteFieldEnd();
      }
      if (RemovedItems != null && __isset.removedItems) {
        field.Name = "removedItems";
        field.Type = TType.List;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        {
          oprot.WriteListBegin(new TList(TType.I32, RemovedItems.Count));
          foreach (int _iter9 in RemovedItems)
          {
            oprot.WriteI32(_iter9);
          }
          oprot.WriteListEnd();
        }
        oprot.WriteFieldEnd();
      }
      // Version goes out on its flag alone, since an int has no null case.
      if (__isset.version) {
        field.Name = "version";
        field.Type = TType.I32;
        field.ID = 3;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(Version);
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    public override bool Equals(object that) {
      var other = that as Pricelist;
      if (other == null) return false;
      if (ReferenceEquals(this, other)) return true;
      return ((__isset.items == other.__isset.items) && ((!__isset.items) || (TCollections.Equals(Items, other.Items))))
        && ((__isset.removedItems == other.__isset.removedItems) && ((!__isset.removedItems) || (TCollections.Equals(RemovedItems, other.RemovedItems))))
        && ((__isset.version == other.__isset.version) && ((!__isset.version) || (System.Object.Equals(Version, other.Version))));
    }

    public override int GetHashCode() {
      int hashcode = 0;
      unchecked {
        hashcode = (hashcode * 397) ^ (!__isset.items ? 0 : TCollections.GetHashCode(Items));
        hashcode = (hashcode * 397) ^ (!__isset.removedItems ? 0 : TCollections.GetHashCode(RemovedItems));
        // With only Version 3 set, the steps give 0, 0 and then 3.
        hashcode = (hashcode * 397) ^ (!__isset.version ? 0 : Version.GetHashCode());
      }
      return hashcode;
    }

    public override string ToString() {
      var __sb = new TStringBuilder("Pricelist(");
      bool __first = true;
      // The __first flag keeps the separator off the first printed field, whichever field that
      // turns out to be.
      if (Items != null && __isset.items) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("Items: ");
        __sb.Append(Items);
      }
      if (RemovedItems != null && __isset.removedItems) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("RemovedItems: ");
        __sb.Append(RemovedItems);
      }
      if (__isset.version) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("Version: ");
        __sb.Append(Version);
      }
      __sb.Append(")");
      return __sb.ToString();
    }

  }

}
