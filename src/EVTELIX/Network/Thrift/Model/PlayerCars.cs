/*
 * Carries a list of PlayerCar structs, a list of 64-bit removed IDs, a 64-bit version and a flush
 * boolean across a Thrift protocol. Read rebuilds each list element by element, handing every car
 * to PlayerCar.Read on the same protocol, and Write mirrors that with PlayerCar.Write. Setters
 * record presence in __isset. The two list fields are written or printed only when they are both
 * flagged and non-null, while Version and Flush depend on their flags alone.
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
  public partial class PlayerCars : TBase
  {
    private List<PlayerCar> _items;
    private List<long> _removedItems;
    private long _version;
    private bool _flush;

    public PlayerCars() {
    }

    public List<PlayerCar> Items {
      get { return _items; }
      // Stores the caller's list reference as is, so later changes to that list show up in Write,
      // Equals and GetHashCode.
      set { __isset.items = true; this._items = value; }
    }

    public List<long> RemovedItems {
      get { return _removedItems; }
      set { __isset.removedItems = true; this._removedItems = value; }
    }

    public long Version {
      get { return _version; }
      set { __isset.version = true; this._version = value; }
    }

    public bool Flush {
      get { return _flush; }
      // Assigning false still flags the field, so false is then sent as an explicit value instead
      // of being left out.
      set { __isset.flush = true; this._flush = value; }
    }


    public Isset __isset;
    [Serializable]
    public struct Isset {
      public bool items;
      public bool removedItems;
      public bool version;
      public bool flush;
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
              // The list is created and flagged before any element is read, so an empty list on
              // the wire leaves Items flagged and non-null with Count 0.
              Items = new List<PlayerCar>();
              {
                TList _list1 = iprot.ReadListBegin();
                // Exactly _list1.Count elements are consumed. Each PlayerCar reads its own nested
                // struct through to its own Stop marker before the next one begins.
                for(int _i2 = 0; _i2 < _list1.Count; ++_i2)
                {
                  PlayerCar _elem3 = new PlayerCar();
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
            if (field.Type == TType.List) {
              // Removed IDs are read as plain i64 values and kept in wire order, duplicates
              // included.
              RemovedItems = new List<long>();
              {
                TList _list4 = iprot.ReadListBegin();
                for(int _i5 = 0; _i5 < _list4.Count; ++_i5)
                {
                  long _elem6 = iprot.ReadI64();
                  RemovedItems.Add(_elem6);
                }
                iprot.ReadListEnd();
              }
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 3:
            if (field.Type == TType.I64) {
              Version = iprot.ReadI64();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 4:
            if (field.Type == TType.Bool) {
              Flush = iprot.ReadBool();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          default: 
            TProtocolUtil.Skip(iprot, field.Type);
            break;
        }
        // Runs after every field, whether it was read, skipped for a type mismatch or skipped as
        // unknown, so the protocol stays aligned for the next field header.
        iprot.ReadFieldEnd();
      }
      iprot.ReadStructEnd();
    }

    public void Write(TProtocol oprot) {
      TStruct struc = new TStruct("PlayerCars");
      oprot.WriteStructBegin(struc);
      // One TField is reused for every field; each WriteFieldBegin consumes it before the next
      // block overwrites its name, type and ID.
      TField field = new TField();
      // A list that is flagged but null is left out entirely rather than written as empty.
      if (Items != null && __isset.items) {
        field.Name = "items";
        field.Type = TType.List;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        {
          // The header announces Items.Count up front, so the list must not change during this
          // write or the announced count and the elements written would disagree.
          oprot.WriteListBegin(new TList(TType.Struct, Items.Count));
          foreach (PlayerCar _iter7 in Items)
          {
            _iter7.Write(oprot);
          }
          oprot.WriteListEnd();
        }
        oprot.WriteFieldEnd();
      }
      if (RemovedItems != null && __isset.removedItems) {
        field.Name = "removedItems";
        field.Type = TType.List;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        {
          // Element type I64 in the header must match the WriteI64 calls below, because the reader
          // decodes the elements by that declared type.
          oprot.WriteListBegin(new TList(TType.I64, RemovedItems.Count));
          foreach (long _iter8 in RemovedItems)
          {
            oprot.WriteI64(_iter8);
          }
          oprot.WriteListEnd();
        }
        oprot.WriteFieldEnd();
      }
      // Version has no null case, so its flag alone decides whether it is written.
      if (__isset.version) {
        field.Name = "version";
        field.Type = TType.I64;
        field.ID = 3;
        oprot.WriteFieldBegin(field);
        oprot.WriteI64(Version);
        oprot.WriteFieldEnd();
      }
      if (__isset.flush) {
        field.Name = "flush";
        field.Type = TType.Bool;
        field.ID = 4;
        oprot.WriteFieldBegin(field);
        oprot.WriteBool(Flush);
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    public override bool Equals(object that) {
      var other = that as PlayerCars;
      if (other == null) return false;
      if (ReferenceEquals(this, other)) return true;
      // Lists are compared with TCollections.Equals, and scalars with System.Object.Equals once
      // their flags agree.
      return ((__isset.items == other.__isset.items) && ((!__isset.items) || (TCollections.Equals(Items, other.Items))))
        && ((__isset.removedItems == other.__isset.removedItems) && ((!__isset.removedItems) || (TCollections.Equals(RemovedItems, other.RemovedItems))))
        && ((__isset.version == other.__isset.version) && ((!__isset.version) || (System.Object.Equals(Version, other.Version))))
        && ((__isset.flush == other.__isset.flush) && ((!__isset.flush) || (System.Object.Equals(Flush, other.Flush))));
    }

    public override int GetHashCode() {
      int hashcode = 0;
      unchecked {
        hashcode = (hashcode * 397) ^ (!__isset.items ? 0 : TCollections.GetHashCode(Items));
        hashcode = (hashcode * 397) ^ (!__isset.removedItems ? 0 : TCollections.GetHashCode(RemovedItems));
        // With only Version 7 and Flush true set, the steps give 0, 0, 7 and then 7*397 = 2779,
        // and 2779^1 = 2778, since a true bool hashes to 1.
        hashcode = (hashcode * 397) ^ (!__isset.version ? 0 : Version.GetHashCode());
        hashcode = (hashcode * 397) ^ (!__isset.flush ? 0 : Flush.GetHashCode());
      }
      return hashcode;
    }

    public override string ToString() {
      var __sb = new TStringBuilder("PlayerCars(");
      bool __first = true;
      // The null check here means a flagged null list prints nothing rather than a label with no
      // value.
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
      if (__isset.flush) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("Flush: ");
        __sb.Append(Flush);
      }
      __sb.Append(")");
      return __sb.ToString();
    }

  }

}
