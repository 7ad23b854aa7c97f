/*
 * Holds one market listing as a Thrift struct: a user id, a username, a hidden-profile flag, a
 * nested InventoryItem, a nested Price and a bid time in hours. Each property setter raises a
 * matching flag in __isset, and that flag, not the stored value, decides what Write sends, what
 * Equals compares, what GetHashCode mixes in and what ToString prints. Read walks the incoming
 * fields by numeric ID and assigns them through the setters, so a field counts as set only if it
 * arrived. Nested structs are handled by calling their own Read and Write on the same protocol,
 * inside this struct's field sequence.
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
  public partial class MarketItem : TBase
  {
    /// <summary>
    /// Backing fields should be assigned only through the properties, because writing one directly
    /// leaves its __isset flag false, and Write, Equals and GetHashCode then treat the value as
    /// absent.
    /// </summary>
    private long _userId;
    private string _username;
    private bool _hiddenProfile;
    private InventoryItem _inventoryItem;
    private Price _price;
    private int _bidTimeInHours;

    public MarketItem() {
    }

    public long UserId {
      get { return _userId; }
      // Any assignment, including 0, marks the field set, so a UserId of 0 is still written;
      // nothing in this class ever clears the flag again.
      set { __isset.userId = true; this._userId = value; }
    }

    public string Username {
      get { return _username; }
      // Assigning null still sets the flag; Write and ToString then leave the field out because
      // they also test for null, while Equals still counts it as present.
      set { __isset.username = true; this._username = value; }
    }

    public bool HiddenProfile {
      get { return _hiddenProfile; }
      set { __isset.hiddenProfile = true; this._hiddenProfile = value; }
    }

    public InventoryItem InventoryItem {
      get { return _inventoryItem; }
      set { __isset.inventoryItem = true; this._inventoryItem = value; }
    }

    public Price Price {
      get { return _price; }
      set { __isset.price = true; this._price = value; }
    }

    public int BidTimeInHours {
      get { return _bidTimeInHours; }
      set { __isset.bidTimeInHours = true; this._bidTimeInHours = value; }
    }


    /// <summary>
    /// One presence flag per field; a new instance has every flag false, so an untouched object
    /// writes no fields at all. It is a public struct field, so callers can also set or clear a
    /// flag without touching the value.
    /// </summary>
    public Isset __isset;
    [Serializable]
    public struct Isset {
      public bool userId;
      public bool username;
      public bool hiddenProfile;
      public bool inventoryItem;
      public bool price;
      public bool bidTimeInHours;
    }

    /// <summary>
    /// Fills this instance from the protocol until the Stop marker. A known ID arriving with an
    /// unexpected wire type, or an unknown ID, is passed to TProtocolUtil.Skip rather than raising
    /// an error. Fields missing from the input keep whatever value and flag this object already
    /// had, since nothing is reset before the loop.
    /// </summary>
    public void Read (TProtocol iprot)
    {
      iprot.ReadStructBegin();
      while (true)
      {
        TField field = iprot.ReadFieldBegin();
        // Stop ends this struct's field list; it carries no ID or body, so the loop must leave
        // before the switch.
        if (field.Type == TType.Stop) { 
          break;
        }
        switch (field.ID)
        {
          case 1:
            if (field.Type == TType.I64) {
              UserId = iprot.ReadI64();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 2:
            if (field.Type == TType.String) {
              Username = iprot.ReadString();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 3:
            if (field.Type == TType.Bool) {
              HiddenProfile = iprot.ReadBool();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 4:
            if (field.Type == TType.Struct) {
              // A fresh InventoryItem is created before reading, so the previously held object is
              // replaced rather than refilled, and its Read consumes the nested struct through its
              // own Stop marker.
              InventoryItem = new InventoryItem();
              InventoryItem.Read(iprot);
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 5:
            if (field.Type == TType.Struct) {
              Price = new Price();
              Price.Read(iprot);
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 6:
            if (field.Type == TType.I32) {
              BidTimeInHours = iprot.ReadI32();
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
    /// Emits only flagged fields, in ascending ID order, and finishes with the Stop marker that
    /// Read needs to end its loop. One TField is reused for every header, which works because each
    /// header is written before the next field changes it.
    /// </summary>
    public void Write(TProtocol oprot) {
      TStruct struc = new TStruct("MarketItem");
      oprot.WriteStructBegin(struc);
      TField field = new TField();
      if (__isset.userId) {
        field.Name = "userId";
        field.Type = TType.I64;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        oprot.WriteI64(UserId);
        oprot.WriteFieldEnd();
      }
      // Reference-typed fields need both tests: a field set to null is still left out, so the
      // receiving side sees it as unset.
      if (Username != null && __isset.username) {
        field.Name = "username";
        field.Type = TType.String;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(Username);
        oprot.WriteFieldEnd();
      }
      if (__isset.hiddenProfile) {
        field.Name = "hiddenProfile";
        field.Type = TType.Bool;
        field.ID = 3;
        oprot.WriteFieldBegin(field);
        oprot.WriteBool(HiddenProfile);
        oprot.WriteFieldEnd();
      }
      if (InventoryItem != null && __isset.inventoryItem) {
        field.Name = "inventoryItem";
        field.Type = TType.Struct;
        field.ID = 4;
        oprot.WriteFieldBegin(field);
        InventoryItem.Write(oprot);
        oprot.WriteFieldEnd();
      }
      if (Price != null && __isset.price) {
        field.Name = "price";
        field.Type = TType.Struct;
        field.ID = 5;
        oprot.WriteFieldBegin(field);
        Price.Write(oprot);
        oprot.WriteFieldEnd();
      }
      if (__isset.bidTimeInHours) {
        field.Name = "bidTimeInHours";
        field.Type = TType.I32;
        field.ID = 6;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(BidTimeInHours);
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    /// <summary>
    /// Two items are equal when every field has the same presence flag and, where set, the same
    /// value; unset fields are ignored even if their stored values differ. InventoryItem and Price
    /// are compared with System.Object.Equals, which dispatches to their own Equals overrides.
    /// </summary>
    public override bool Equals(object that) {
      var other = that as MarketItem;
      if (other == null) return false;
      if (ReferenceEquals(this, other)) return true;
      return ((__isset.userId == other.__isset.userId) && ((!__isset.userId) || (System.Object.Equals(UserId, other.UserId))))
        && ((__isset.username == other.__isset.username) && ((!__isset.username) || (System.Object.Equals(Username, other.Username))))
        && ((__isset.hiddenProfile == other.__isset.hiddenProfile) && ((!__isset.hiddenProfile) || (System.Object.Equals(HiddenProfile, other.HiddenProfile))))
        && ((__isset.inventoryItem == other.__isset.inventoryItem) && ((!__isset.inventoryItem) || (System.Object.Equals(InventoryItem, other.InventoryItem))))
        && ((__isset.price == other.__isset.price) && ((!__isset.price) || (System.Object.Equals(Price, other.Price))))
        && ((__isset.bidTimeInHours == other.__isset.bidTimeInHours) && ((!__isset.bidTimeInHours) || (System.Object.Equals(BidTimeInHours, other.BidTimeInHours))));
    }

    /// <summary>
    /// Folds the fields in ID order as hash * 397 XOR fieldHash, using 0 for an unset field so that
    /// objects equal under Equals hash alike; unchecked lets the multiplication wrap. Example: with
    /// only UserId = 5 set, the first step gives 5, the second 5 * 397 = 1985, and each remaining
    /// field multiplies by 397 again.
    /// </summary>
    public override int GetHashCode() {
      int hashcode = 0;
      unchecked {
        hashcode = (hashcode * 397) ^ (!__isset.userId ? 0 : UserId.GetHashCode());
        hashcode = (hashcode * 397) ^ (!__isset.username ? 0 : Username.GetHashCode());
        hashcode = (hashcode * 397) ^ (!__isset.hiddenProfile ? 0 : HiddenProfile.GetHashCode());
        hashcode = (hashcode * 397) ^ (!__isset.inventoryItem ? 0 : InventoryItem.GetHashCode());
        hashcode = (hashcode * 397) ^ (!__isset.price ? 0 : Price.GetHashCode());
        hashcode = (hashcode * 397) ^ (!__isset.bidTimeInHours ? 0 : BidTimeInHours.GetHashCode());
      }
      return hashcode;
    }

    /// <summary>
    /// Lists only set fields (and, for reference types, non-null ones) in ID order, for example
    /// MarketItem(UserId: 5, BidTimeInHours: 24); __first suppresses the separator before the first
    /// entry, and an object with nothing set prints MarketItem().
    /// </summary>
    public override string ToString() {
      var __sb = new TStringBuilder("MarketItem(");
      bool __first = true;
      if (__isset.userId) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("UserId: ");
        __sb.Append(UserId);
      }
      if (Username != null && __isset.username) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("Username: ");
        __sb.Append(Username);
      }
      if (__isset.hiddenProfile) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("HiddenProfile: ");
        __sb.Append(HiddenProfile);
      }
      if (InventoryItem != null && __isset.inventoryItem) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("InventoryItem: ");
        __sb.Append(InventoryItem== null ? "<null>" : InventoryItem.ToString());
      }
      if (Price != null && __isset.price) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("Price: ");
        __sb.Append(Price== null ? "<null>" : Price.ToString());
      }
      if (__isset.bidTimeInHours) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("BidTimeInHours: ");
        __sb.Append(BidTimeInHours);
      }
      __sb.Append(")");
      return __sb.ToString();
    }

  }

}
