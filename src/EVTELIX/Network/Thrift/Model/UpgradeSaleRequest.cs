/*
 * Carries an upgrade identifier, a category, a unit and a sale price as four optional fields under
 * Thrift field IDs 1 to 4. Each setter raises its own flag in __isset. That flag decides whether
 * Write emits the field, whether Equals compares it, whether it feeds GetHashCode and whether
 * ToString shows it. Read walks the incoming fields until the stop marker and accepts a field only
 * when both its ID and its wire type match. Anything else is skipped, so extra or mistyped fields
 * do not stop decoding.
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
  public partial class UpgradeSaleRequest : TBase
  {
    /// <summary>
    /// These are value types with no null state, so the __isset flags are the only record of
    /// whether a value was supplied.
    /// </summary>
    private int _upgradeId;
    private UpgradeCategory _upgradeCategory;
    private UpgradeUnit _upgradeUnit;
    private Price _salePrice;

    public UpgradeSaleRequest() {
    }

    public int UpgradeId {
      get { return _upgradeId; }
      set { __isset.upgradeId = true; this._upgradeId = value; }
    }

    public UpgradeCategory UpgradeCategory {
      get { return _upgradeCategory; }
      set { __isset.upgradeCategory = true; this._upgradeCategory = value; }
    }

    public UpgradeUnit UpgradeUnit {
      get { return _upgradeUnit; }
      set { __isset.upgradeUnit = true; this._upgradeUnit = value; }
    }

    public Price SalePrice {
      get { return _salePrice; }
      set { __isset.salePrice = true; this._salePrice = value; }
    }


    public Isset __isset;
    [Serializable]
    public struct Isset {
      public bool upgradeId;
      public bool upgradeCategory;
      public bool upgradeUnit;
      public bool salePrice;
    }

    /// <summary>
    /// Read clears nothing. A field missing from the stream keeps whatever value and flag the
    /// instance already had.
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
              UpgradeId = iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 2:
            if (field.Type == TType.I32) {
              // Enum values arrive as raw 32-bit integers. The cast accepts numbers that have no
              // named member.
              UpgradeCategory = (UpgradeCategory)iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 3:
            if (field.Type == TType.I32) {
              UpgradeUnit = (UpgradeUnit)iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 4:
            if (field.Type == TType.Struct) {
              // A new Price is created and then decodes its own nested struct from the current
              // protocol position.
              SalePrice = new Price();
              SalePrice.Read(iprot);
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          default: 
            // An unknown ID is skipped whole, nested data included, so the loop stays aligned on
            // the next field header.
            TProtocolUtil.Skip(iprot, field.Type);
            break;
        }
        iprot.ReadFieldEnd();
      }
      iprot.ReadStructEnd();
    }

    public void Write(TProtocol oprot) {
      TStruct struc = new TStruct("UpgradeSaleRequest");
      oprot.WriteStructBegin(struc);
      // One TField is reused for every field. Its Name, Type and ID are overwritten before each
      // WriteFieldBegin.
      TField field = new TField();
      // Integers and enums are written whenever they are flagged, and zero is written like any
      // other value.
      if (__isset.upgradeId) {
        field.Name = "upgradeId";
        field.Type = TType.I32;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(UpgradeId);
        oprot.WriteFieldEnd();
      }
      if (__isset.upgradeCategory) {
        field.Name = "upgradeCategory";
        field.Type = TType.I32;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32((int)UpgradeCategory);
        oprot.WriteFieldEnd();
      }
      if (__isset.upgradeUnit) {
        field.Name = "upgradeUnit";
        field.Type = TType.I32;
        field.ID = 3;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32((int)UpgradeUnit);
        oprot.WriteFieldEnd();
      }
      // The price is the only field here that also needs a null check, because its setter can flag
      // a null reference.
      if (SalePrice != null && __isset.salePrice) {
        field.Name = "salePrice";
        field.Type = TType.Struct;
        field.ID = 4;
        oprot.WriteFieldBegin(field);
        SalePrice.Write(oprot);
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    public override bool Equals(object that) {
      var other = that as UpgradeSaleRequest;
      if (other == null) return false;
      if (ReferenceEquals(this, other)) return true;
      // Each field pair must agree on presence, and values are compared only when present.
      // Differing values behind unset flags do not affect the result.
      return ((__isset.upgradeId == other.__isset.upgradeId) && ((!__isset.upgradeId) || (System.Object.Equals(UpgradeId, other.UpgradeId))))
        && ((__isset.upgradeCategory == other.__isset.upgradeCategory) && ((!__isset.upgradeCategory) || (System.Object.Equals(UpgradeCategory, other.UpgradeCategory))))
        && ((__isset.upgradeUnit == other.__isset.upgradeUnit) && ((!__isset.upgradeUnit) || (System.Object.Equals(UpgradeUnit, other.UpgradeUnit))))
        && ((__isset.salePrice == other.__isset.salePrice) && ((!__isset.salePrice) || (System.Object.Equals(SalePrice, other.SalePrice))));
    }

    public override int GetHashCode() {
      int hashcode = 0;
      unchecked {
        // An unset field adds 0 but still multiplies the running value by 397. With only UpgradeId
        // = 5 set, the steps give 5, then 1985, 788045 and 312853865 after the three unset fields.
        // The unchecked block lets larger products wrap instead of throwing.
        hashcode = (hashcode * 397) ^ (!__isset.upgradeId ? 0 : UpgradeId.GetHashCode());
        hashcode = (hashcode * 397) ^ (!__isset.upgradeCategory ? 0 : UpgradeCategory.GetHashCode());
        hashcode = (hashcode * 397) ^ (!__isset.upgradeUnit ? 0 : UpgradeUnit.GetHashCode());
        hashcode = (hashcode * 397) ^ (!__isset.salePrice ? 0 : SalePrice.GetHashCode());
      }
      return hashcode;
    }

    public override string ToString() {
      var __sb = new TStringBuilder("UpgradeSaleRequest(");
      bool __first = true;
      // __first suppresses the separator before the first printed field. With only the id set, the
      // output is "UpgradeSaleRequest(UpgradeId: 5)".
      if (__isset.upgradeId) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("UpgradeId: ");
        __sb.Append(UpgradeId);
      }
      if (__isset.upgradeCategory) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("UpgradeCategory: ");
        __sb.Append(UpgradeCategory);
      }
      if (__isset.upgradeUnit) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("UpgradeUnit: ");
        __sb.Append(UpgradeUnit);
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
