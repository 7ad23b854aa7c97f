/*
 * Holds a request that names an inventory item by an int id and a player car by a long id, and
 * moves it to and from a Thrift protocol. Each setter flags its field in __isset, Write emits only
 * flagged fields, and Equals, GetHashCode and ToString ignore unflagged ones. Read consumes fields
 * until the stop marker, dispatches on field ID, and checks the wire type before assigning.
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
  public partial class CrewMechanicAnalyzeBlueprintRequest : TBase
  {
    private int _inventoryItemId;
    private long _playerCarId;

    public CrewMechanicAnalyzeBlueprintRequest() {
    }

    public int InventoryItemId {
      get { return _inventoryItemId; }
      set { __isset.inventoryItemId = true; this._inventoryItemId = value; }
    }

    public long PlayerCarId {
      get { return _playerCarId; }
      set { __isset.playerCarId = true; this._playerCarId = value; }
    }


    public Isset __isset;
    [Serializable]
    public struct Isset {
      public bool inventoryItemId;
      public bool playerCarId;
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
            if (field.Type == TType.I32) {
              InventoryItemId = iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 2:
            // Field 2 must arrive as I64. A car id sent as I32 is skipped rather than widened, and
            // PlayerCarId then stays unset.
            if (field.Type == TType.I64) {
              PlayerCarId = iprot.ReadI64();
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
      TStruct struc = new TStruct("CrewMechanicAnalyzeBlueprintRequest");
      oprot.WriteStructBegin(struc);
      TField field = new TField();
      // These value-type fields need no null check, so the flag alone decides whether each one is
      // written.
      if (__isset.inventoryItemId) {
        field.Name = "inventoryItemId";
        field.Type = TType.I32;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(InventoryItemId);
        oprot.WriteFieldEnd();
      }
      if (__isset.playerCarId) {
        field.Name = "playerCarId";
        field.Type = TType.I64;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        oprot.WriteI64(PlayerCarId);
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    public override bool Equals(object that) {
      var other = that as CrewMechanicAnalyzeBlueprintRequest;
      if (other == null) return false;
      if (ReferenceEquals(this, other)) return true;
      // Each field matches when both flags agree and, if set, the values are equal. A request with
      // only InventoryItemId = 5 therefore differs from one with the same id plus PlayerCarId set.
      return ((__isset.inventoryItemId == other.__isset.inventoryItemId) && ((!__isset.inventoryItemId) || (System.Object.Equals(InventoryItemId, other.InventoryItemId))))
        && ((__isset.playerCarId == other.__isset.playerCarId) && ((!__isset.playerCarId) || (System.Object.Equals(PlayerCarId, other.PlayerCarId))));
    }

    public override int GetHashCode() {
      int hashcode = 0;
      unchecked {
        hashcode = (hashcode * 397) ^ (!__isset.inventoryItemId ? 0 : InventoryItemId.GetHashCode());
        // long.GetHashCode folds the 64-bit id into an int before mixing. For InventoryItemId = 1
        // and PlayerCarId = 2, the hash is (0*397^1)*397^2 = 397^2 = 399.
        hashcode = (hashcode * 397) ^ (!__isset.playerCarId ? 0 : PlayerCarId.GetHashCode());
      }
      return hashcode;
    }

    public override string ToString() {
      var __sb = new TStringBuilder("CrewMechanicAnalyzeBlueprintRequest(");
      bool __first = true;
      // A comma is added only before the second and later printed fields, giving for example
      // CrewMechanicAnalyzeBlueprintRequest(InventoryItemId: 1, PlayerCarId: 2).
      if (__isset.inventoryItemId) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("InventoryItemId: ");
        __sb.Append(InventoryItemId);
      }
      if (__isset.playerCarId) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("PlayerCarId: ");
        __sb.Append(PlayerCarId);
      }
      __sb.Append(")");
      return __sb.ToString();
    }

  }

}
