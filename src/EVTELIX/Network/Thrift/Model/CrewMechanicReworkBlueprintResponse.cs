/*
 * Wraps one optional InventoryItem struct as field 1 of a Thrift struct. Read builds a new
 * InventoryItem and lets it read its own nested fields from the same protocol. Write passes the
 * protocol to InventoryItem.Write between the field begin and end markers. Presence is tracked by
 * __isset.inventoryItem, which turns on through the property setter or by direct assignment to the
 * flag.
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
  public partial class CrewMechanicReworkBlueprintResponse : TBase
  {
    private InventoryItem _inventoryItem;

    public CrewMechanicReworkBlueprintResponse() {
    }

    public InventoryItem InventoryItem {
      get { return _inventoryItem; }
      set { __isset.inventoryItem = true; this._inventoryItem = value; }
    }


    public Isset __isset;
    [Serializable]
    public struct Isset {
      public bool inventoryItem;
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
            if (field.Type == TType.Struct) {
              // The property is assigned before the nested Read runs, so the flag is already on
              // even if that read throws partway through.
              InventoryItem = new InventoryItem();
              InventoryItem.Read(iprot);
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
      TStruct struc = new TStruct("CrewMechanicReworkBlueprintResponse");
      oprot.WriteStructBegin(struc);
      TField field = new TField();
      // A null item is omitted even when flagged, so the receiving side sees the field as absent.
      if (InventoryItem != null && __isset.inventoryItem) {
        field.Name = "inventoryItem";
        field.Type = TType.Struct;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        InventoryItem.Write(oprot);
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    public override bool Equals(object that) {
      var other = that as CrewMechanicReworkBlueprintResponse;
      if (other == null) return false;
      if (ReferenceEquals(this, other)) return true;
      // When both sides have the field set, the result comes from InventoryItem's own Equals via
      // Object.Equals.
      return ((__isset.inventoryItem == other.__isset.inventoryItem) && ((!__isset.inventoryItem) || (System.Object.Equals(InventoryItem, other.InventoryItem))));
    }

    public override int GetHashCode() {
      int hashcode = 0;
      unchecked {
        // Single field: the hash is the item's hash, or 0 when the field is unset.
        hashcode = (hashcode * 397) ^ (!__isset.inventoryItem ? 0 : InventoryItem.GetHashCode());
      }
      return hashcode;
    }

    public override string ToString() {
      var __sb = new TStringBuilder("CrewMechanicReworkBlueprintResponse(");
      bool __first = true;
      if (InventoryItem != null && __isset.inventoryItem) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("InventoryItem: ");
        // Only a non-null, flagged item reaches this point, so the text shows the item's own
        // ToString output.
        __sb.Append(InventoryItem== null ? "<null>" : InventoryItem.ToString());
      }
      __sb.Append(")");
      return __sb.ToString();
    }

  }

}
