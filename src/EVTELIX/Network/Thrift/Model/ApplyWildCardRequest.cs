/*
 * Describes a request that names an inventory item by integer id, an UpgradeCategory, an
 * UpgradeUnit and a forceCreate switch, encoded as a Thrift struct. Both enums travel as 32-bit
 * integers: Read casts the received number to the enum and Write casts it back to int. Each setter
 * raises an __isset flag, and Write, Equals, GetHashCode and ToString consider only flagged
 * fields, so assigning a value is what makes it part of the message.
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
  public partial class ApplyWildCardRequest : TBase
  {
    private int _inventoryItemId;
    private UpgradeCategory _category;
    private UpgradeUnit _unit;
    /// <summary>
    /// A false value is still sent when its flag is raised, so false and unset are distinct on the
    /// wire.
    /// </summary>
    private bool _forceCreate;

    public ApplyWildCardRequest() {
    }

    public int InventoryItemId {
      get { return _inventoryItemId; }
      set { __isset.inventoryItemId = true; this._inventoryItemId = value; }
    }

    public UpgradeCategory Category {
      get { return _category; }
      set { __isset.category = true; this._category = value; }
    }

    public UpgradeUnit Unit {
      get { return _unit; }
      set { __isset.unit = true; this._unit = value; }
    }

    public bool ForceCreate {
      get { return _forceCreate; }
      set { __isset.forceCreate = true; this._forceCreate = value; }
    }


    /// <summary>
    /// Presence flags. All start false, and a field counts only once its property setter has run.
    /// </summary>
    public Isset __isset;
    [Serializable]
    public struct Isset {
      public bool inventoryItemId;
      public bool category;
      public bool unit;
      public bool forceCreate;
    }

    /// <summary>
    /// Read overwrites only the fields present in the stream; the others keep their current values
    /// and flags.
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
            if (field.Type == TType.I32) {
              InventoryItemId = iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 2:
            if (field.Type == TType.I32) {
              // The integer is cast without a range check, so a number with no named
              // UpgradeCategory member is kept as that raw value.
              Category = (UpgradeCategory)iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 3:
            if (field.Type == TType.I32) {
              Unit = (UpgradeUnit)iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 4:
            // ForceCreate expects a Bool wire type. Anything else is skipped and leaves the flag
            // down.
            if (field.Type == TType.Bool) {
              ForceCreate = iprot.ReadBool();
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
      TStruct struc = new TStruct("ApplyWildCardRequest");
      oprot.WriteStructBegin(struc);
      TField field = new TField();
      if (__isset.inventoryItemId) {
        field.Name = "inventoryItemId";
        field.Type = TType.I32;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(InventoryItemId);
        oprot.WriteFieldEnd();
      }
      if (__isset.category) {
        field.Name = "category";
        field.Type = TType.I32;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        // The enum is sent as its underlying int, which matches the cast Read applies.
        oprot.WriteI32((int)Category);
        oprot.WriteFieldEnd();
      }
      if (__isset.unit) {
        field.Name = "unit";
        field.Type = TType.I32;
        field.ID = 3;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32((int)Unit);
        oprot.WriteFieldEnd();
      }
      if (__isset.forceCreate) {
        field.Name = "forceCreate";
        field.Type = TType.Bool;
        field.ID = 4;
        oprot.WriteFieldBegin(field);
        oprot.WriteBool(ForceCreate);
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    /// <summary>
    /// Equal when every presence flag matches and every flagged value matches. The enums and the
    /// bool compare through Object.Equals on boxed values.
    /// </summary>
    public override bool Equals(object that) {
      var other = that as ApplyWildCardRequest;
      if (other == null) return false;
      if (ReferenceEquals(this, other)) return true;
      return ((__isset.inventoryItemId == other.__isset.inventoryItemId) && ((!__isset.inventoryItemId) || (System.Object.Equals(InventoryItemId, other.InventoryItemId))))
        && ((__isset.category == other.__isset.category) && ((!__isset.category) || (System.Object.Equals(Category, other.Category))))
        && ((__isset.unit == other.__isset.unit) && ((!__isset.unit) || (System.Object.Equals(Unit, other.Unit))))
        && ((__isset.forceCreate == other.__isset.forceCreate) && ((!__isset.forceCreate) || (System.Object.Equals(ForceCreate, other.ForceCreate))));
    }

    /// <summary>
    /// Folds the fields in ID order, multiplying by 397 before XOR-ing each field's hash and using
    /// 0 when a field is unset. With only InventoryItemId = 5 set, the steps give 5, then 1985,
    /// 788045 and 312853865. Unchecked lets larger values wrap.
    /// </summary>
    public override int GetHashCode() {
      int hashcode = 0;
      unchecked {
        hashcode = (hashcode * 397) ^ (!__isset.inventoryItemId ? 0 : InventoryItemId.GetHashCode());
        hashcode = (hashcode * 397) ^ (!__isset.category ? 0 : Category.GetHashCode());
        hashcode = (hashcode * 397) ^ (!__isset.unit ? 0 : Unit.GetHashCode());
        hashcode = (hashcode * 397) ^ (!__isset.forceCreate ? 0 : ForceCreate.GetHashCode());
      }
      return hashcode;
    }

    /// <summary>
    /// Lists only flagged fields in ID order, separated by commas inside
    /// "ApplyWildCardRequest(...)". An empty request prints the name and empty brackets.
    /// </summary>
    public override string ToString() {
      var __sb = new TStringBuilder("ApplyWildCardRequest(");
      bool __first = true;
      if (__isset.inventoryItemId) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("InventoryItemId: ");
        __sb.Append(InventoryItemId);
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
      if (__isset.forceCreate) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("ForceCreate: ");
        __sb.Append(ForceCreate);
      }
      __sb.Append(")");
      return __sb.ToString();
    }

  }

}
