/*
 * Request to create an upgrade blueprint for a player car. It names the car, a wild-card inventory
 * item, an upgrade category and an upgrade unit. Each property setter records presence in __isset,
 * and Write emits only the flagged fields, in id order 1 to 4, with the two enums sent as their
 * I32 values. Read accepts fields in any order, matches each one on its id and expected type, and
 * skips everything else. Equals, GetHashCode and ToString walk the four fields in the same order
 * and ignore any field whose flag is off.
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
  public partial class CrewMechanicCreateBlueprintRequest : TBase
  {
    private long _playerCarId;
    private int _wildCardInventoryItemId;
    private UpgradeCategory _category;
    private UpgradeUnit _unit;

    public CrewMechanicCreateBlueprintRequest() {
    }

    public long PlayerCarId {
      get { return _playerCarId; }
      set { __isset.playerCarId = true; this._playerCarId = value; }
    }

    public int WildCardInventoryItemId {
      get { return _wildCardInventoryItemId; }
      set { __isset.wildCardInventoryItemId = true; this._wildCardInventoryItemId = value; }
    }

    public UpgradeCategory Category {
      get { return _category; }
      set { __isset.category = true; this._category = value; }
    }

    public UpgradeUnit Unit {
      get { return _unit; }
      set { __isset.unit = true; this._unit = value; }
    }


    /// <summary>
    /// Each flag pairs with the property of the same name. All of them start false, so a new
    /// request serializes to just the stop marker.
    /// </summary>
    public Isset __isset;
    [Serializable]
    public struct Isset {
      public bool playerCarId;
      public bool wildCardInventoryItemId;
      public bool category;
      public bool unit;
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
        // Dispatch is on the numeric id, not the name. Any change to these cases must keep ids 1
        // to 4 matching the ids that Write sends.
        switch (field.ID)
        {
          case 1:
            if (field.Type == TType.I64) {
              PlayerCarId = iprot.ReadI64();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 2:
            if (field.Type == TType.I32) {
              WildCardInventoryItemId = iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 3:
            if (field.Type == TType.I32) {
              // The I32 is cast to the enum without a range check. A number with no named
              // UpgradeCategory member is still stored and flagged.
              Category = (UpgradeCategory)iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 4:
            if (field.Type == TType.I32) {
              // The same unchecked cast is used for UpgradeUnit. The number round-trips unchanged
              // because Write casts it back to int.
              Unit = (UpgradeUnit)iprot.ReadI32();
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
      TStruct struc = new TStruct("CrewMechanicCreateBlueprintRequest");
      oprot.WriteStructBegin(struc);
      TField field = new TField();
      // One TField is reused for all four fields. Every block overwrites Name, Type and ID before
      // WriteFieldBegin, so none of those assignments may be dropped.
      if (__isset.playerCarId) {
        field.Name = "playerCarId";
        field.Type = TType.I64;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        oprot.WriteI64(PlayerCarId);
        oprot.WriteFieldEnd();
      }
      if (__isset.wildCardInventoryItemId) {
        field.Name = "wildCardInventoryItemId";
        field.Type = TType.I32;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(WildCardInventoryItemId);
        oprot.WriteFieldEnd();
      }
      if (__isset.category) {
        field.Name = "category";
        field.Type = TType.I32;
        field.ID = 3;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32((int)Category);
        oprot.WriteFieldEnd();
      }
      if (__isset.unit) {
        field.Name = "unit";
        field.Type = TType.I32;
        field.ID = 4;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32((int)Unit);
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    public override bool Equals(object that) {
      var other = that as CrewMechanicCreateBlueprintRequest;
      if (other == null) return false;
      if (ReferenceEquals(this, other)) return true;
      // A field counts toward equality only if it is flagged on both sides. Differing flags make
      // the requests unequal even when the backing values match.
      return ((__isset.playerCarId == other.__isset.playerCarId) && ((!__isset.playerCarId) || (System.Object.Equals(PlayerCarId, other.PlayerCarId))))
        && ((__isset.wildCardInventoryItemId == other.__isset.wildCardInventoryItemId) && ((!__isset.wildCardInventoryItemId) || (System.Object.Equals(WildCardInventoryItemId, other.WildCardInventoryItemId))))
        && ((__isset.category == other.__isset.category) && ((!__isset.category) || (System.Object.Equals(Category, other.Category))))
        && ((__isset.unit == other.__isset.unit) && ((!__isset.unit) || (System.Object.Equals(Unit, other.Unit))));
    }

    public override int GetHashCode() {
      int hashcode = 0;
      unchecked {
        // Worked example: with only PlayerCarId = 5 set, the running value goes 5, then 5*397 =
        // 1985, then 788045, then 312853865. Unset fields add 0 at each step, and unchecked lets
        // larger products wrap instead of throwing.
        hashcode = (hashcode * 397) ^ (!__isset.playerCarId ? 0 : PlayerCarId.GetHashCode());
        hashcode = (hashcode * 397) ^ (!__isset.wildCardInventoryItemId ? 0 : WildCardInventoryItemId.GetHashCode());
        hashcode = (hashcode * 397) ^ (!__isset.category ? 0 : Category.GetHashCode());
        hashcode = (hashcode * 397) ^ (!__isset.unit ? 0 : Unit.GetHashCode());
      }
      return hashcode;
    }

    public override string ToString() {
      var __sb = new TStringBuilder("CrewMechanicCreateBlueprintRequest(");
      bool __first = true;
      // __first puts a comma only between printed fields. For example, the output is (PlayerCarId:
      // 5, WildCardInventoryItemId: 9), with no leading or trailing separator.
      if (__isset.playerCarId) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("PlayerCarId: ");
        __sb.Append(PlayerCarId);
      }
      if (__isset.wildCardInventoryItemId) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("WildCardInventoryItemId: ");
        __sb.Append(WildCardInventoryItemId);
      }
      if (__isset.category) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("Category: ");
        __sb.Append(Category);
      }
      if (__isset.unit) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("Unit: ");
        __sb.Append(Unit);
      }
      __sb.Append(")");
      return __sb.ToString();
    }

  }

}
