/*
 * Describes one upgrade request: a category, a unit, a schema, a nested Price, an upgrade id, and
 * two 64-bit ids for a blueprint and a suspension upgrade inventory item, sent as Thrift fields 1
 * to 7. As in the other models, each setter flags its field in __isset, and the flags govern
 * Write, Equals, GetHashCode and ToString. Unlike them, it holds a reference, UpgradePrice. Read
 * builds a fresh Price and decodes it in place, and Write sends it only when it is both flagged
 * and non-null.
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
  public partial class UpgradeRequest : TBase
  {
    private UpgradeCategory _upgradeCategory;
    /// <summary>
    /// The only reference-typed field. It starts null and stays null until it is assigned or read
    /// from field 2.
    /// </summary>
    private Price _upgradePrice;
    private UpgradeUnit _upgradeUnit;
    /// <summary>
    /// Carried as an I32 here, while UpgradeBlueprint carries its schema as an I16.
    /// </summary>
    private int _upgradeSchema;
    private int _upgradeId;
    /// <summary>
    /// Both ids are 64-bit and are read only when tagged I64; an I32 value under IDs 6 or 7 is
    /// skipped, not widened.
    /// </summary>
    private long _blueprintId;
    private long _suspensionUpgradeInventoryId;

    public UpgradeRequest() {
    }

    public UpgradeCategory UpgradeCategory {
      get { return _upgradeCategory; }
      set { __isset.upgradeCategory = true; this._upgradeCategory = value; }
    }

    /// <summary>
    /// Assigning null still raises the upgradePrice flag.
    /// </summary>
    public Price UpgradePrice {
      get { return _upgradePrice; }
      set { __isset.upgradePrice = true; this._upgradePrice = value; }
    }

    public UpgradeUnit UpgradeUnit {
      get { return _upgradeUnit; }
      set { __isset.upgradeUnit = true; this._upgradeUnit = value; }
    }

    public int UpgradeSchema {
      get { return _upgradeSchema; }
      set { __isset.upgradeSchema = true; this._upgradeSchema = value; }
    }

    public int UpgradeId {
      get { return _upgradeId; }
      set { __isset.upgradeId = true; this._upgradeId = value; }
    }

    public long BlueprintId {
      get { return _blueprintId; }
      set { __isset.blueprintId = true; this._blueprintId = value; }
    }

    public long SuspensionUpgradeInventoryId {
      get { return _suspensionUpgradeInventoryId; }
      set { __isset.suspensionUpgradeInventoryId = true; this._suspensionUpgradeInventoryId = value; }
    }


    public Isset __isset;
    [Serializable]
    public struct Isset {
      public bool upgradeCategory;
      public bool upgradePrice;
      public bool upgradeUnit;
      public bool upgradeSchema;
      public bool upgradeId;
      public bool blueprintId;
      public bool suspensionUpgradeInventoryId;
    }

    /// <summary>
    /// Loops until Stop and routes IDs 1 to 7 by wire type. Enums are cast from I32 unchecked, the
    /// price is decoded as a nested struct, and the two ids are read as I64. Mismatched types and
    /// unknown IDs are skipped. Flags already raised are never cleared.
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
              UpgradeCategory = (UpgradeCategory)iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 2:
            // A new Price is created for every occurrence of field 2, so a repeated field replaces
            // the earlier object rather than merging into it. Price.Read must consume the nested
            // struct through its end before this loop reads the next header.
            if (field.Type == TType.Struct) {
              UpgradePrice = new Price();
              UpgradePrice.Read(iprot);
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
            if (field.Type == TType.I32) {
              UpgradeSchema = iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 5:
            if (field.Type == TType.I32) {
              UpgradeId = iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 6:
            if (field.Type == TType.I64) {
              BlueprintId = iprot.ReadI64();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 7:
            if (field.Type == TType.I64) {
              SuspensionUpgradeInventoryId = iprot.ReadI64();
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
    /// Writes flagged fields in ID order and then Stop. The nested Price is framed as a Struct
    /// field and writes its own contents between WriteFieldBegin and WriteFieldEnd.
    /// </summary>
    public void Write(TProtocol oprot) {
      TStruct struc = new TStruct("UpgradeRequest");
      oprot.WriteStructBegin(struc);
      TField field = new TField();
      if (__isset.upgradeCategory) {
        field.Name = "upgradeCategory";
        field.Type = TType.I32;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32((int)UpgradeCategory);
        oprot.WriteFieldEnd();
      }
      // Both checks are needed: a flagged null price is omitted entirely, and a non-null price
      // whose flag was cleared is omitted too.
      if (UpgradePrice != null && __isset.upgradePrice) {
        field.Name = "upgradePrice";
        field.Type = TType.Struct;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        UpgradePrice.Write(oprot);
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
      if (__isset.upgradeSchema) {
        field.Name = "upgradeSchema";
        field.Type = TType.I32;
        field.ID = 4;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(UpgradeSchema);
        oprot.WriteFieldEnd();
      }
      if (__isset.upgradeId) {
        field.Name = "upgradeId";
        field.Type = TType.I32;
        field.ID = 5;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(UpgradeId);
        oprot.WriteFieldEnd();
      }
      if (__isset.blueprintId) {
        field.Name = "blueprintId";
        field.Type = TType.I64;
        field.ID = 6;
        oprot.WriteFieldBegin(field);
        oprot.WriteI64(BlueprintId);
        oprot.WriteFieldEnd();
      }
      if (__isset.suspensionUpgradeInventoryId) {
        field.Name = "suspensionUpgradeInventoryId";
        field.Type = TType.I64;
        field.ID = 7;
        oprot.WriteFieldBegin(field);
        oprot.WriteI64(SuspensionUpgradeInventoryId);
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    /// <summary>
    /// Presence must match field by field. The price comparison goes through Object.Equals, which
    /// treats two nulls as equal and otherwise defers to Price's own Equals.
    /// </summary>
    public override bool Equals(object that) {
      var other = that as UpgradeRequest;
      if (other == null) return false;
      if (ReferenceEquals(this, other)) return true;
      return ((__isset.upgradeCategory == other.__isset.upgradeCategory) && ((!__isset.upgradeCategory) || (System.Object.Equals(UpgradeCategory, other.UpgradeCategory))))
        && ((__isset.upgradePrice == other.__isset.upgradePrice) && ((!__isset.upgradePrice) || (System.Object.Equals(UpgradePrice, other.UpgradePrice))))
        && ((__isset.upgradeUnit == other.__isset.upgradeUnit) && ((!__isset.upgradeUnit) || (System.Object.Equals(UpgradeUnit, other.UpgradeUnit))))
        && ((__isset.upgradeSchema == other.__isset.upgradeSchema) && ((!__isset.upgradeSchema) || (System.Object.Equals(UpgradeSchema, other.UpgradeSchema))))
        && ((__isset.upgradeId == other.__isset.upgradeId) && ((!__isset.upgradeId) || (System.Object.Equals(UpgradeId, other.UpgradeId))))
        && ((__isset.blueprintId == other.__isset.blueprintId) && ((!__isset.blueprintId) || (System.Object.Equals(BlueprintId, other.BlueprintId))))
        && ((__isset.suspensionUpgradeInventoryId == other.__isset.suspensionUpgradeInventoryId) && ((!__isset.suspensionUpgradeInventoryId) || (System.Object.Equals(SuspensionUpgradeInventoryId, other.SuspensionUpgradeInventoryId))));
    }

    /// <summary>
    /// Uses the same 397-multiply XOR fold over the seven fields, with 0 for unflagged ones. The
    /// flagged price contributes its own GetHashCode, and the long ids contribute theirs.
    /// </summary>
    public override int GetHashCode() {
      int hashcode = 0;
      unchecked {
        hashcode = (hashcode * 397) ^ (!__isset.upgradeCategory ? 0 : UpgradeCategory.GetHashCode());
        hashcode = (hashcode * 397) ^ (!__isset.upgradePrice ? 0 : UpgradePrice.GetHashCode());
        hashcode = (hashcode * 397) ^ (!__isset.upgradeUnit ? 0 : UpgradeUnit.GetHashCode());
        hashcode = (hashcode * 397) ^ (!__isset.upgradeSchema ? 0 : UpgradeSchema.GetHashCode());
        hashcode = (hashcode * 397) ^ (!__isset.upgradeId ? 0 : UpgradeId.GetHashCode());
        hashcode = (hashcode * 397) ^ (!__isset.blueprintId ? 0 : BlueprintId.GetHashCode());
        hashcode = (hashcode * 397) ^ (!__isset.suspensionUpgradeInventoryId ? 0 : SuspensionUpgradeInventoryId.GetHashCode());
      }
      return hashcode;
    }

    /// <summary>
    /// Prints flagged fields in ID order, for example "UpgradeRequest(UpgradeId: 4, BlueprintId:
    /// 9)". The price is printed through Price.ToString and appears only when it is flagged and
    /// non-null.
    /// </summary>
    public override string ToString() {
      var __sb = new TStringBuilder("UpgradeRequest(");
      bool __first = true;
      if (__isset.upgradeCategory) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("UpgradeCategory: ");
        __sb.Append(UpgradeCategory);
      }
      if (UpgradePrice != null && __isset.upgradePrice) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("UpgradePrice: ");
        __sb.Append(UpgradePrice== null ? "<null>" : UpgradePrice.ToString());
      }
      if (__isset.upgradeUnit) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("UpgradeUnit: ");
        __sb.Append(UpgradeUnit);
      }
      if (__isset.upgradeSchema) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("UpgradeSchema: ");
        __sb.Append(UpgradeSchema);
      }
      if (__isset.upgradeId) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("UpgradeId: ");
        __sb.Append(UpgradeId);
      }
      if (__isset.blueprintId) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("BlueprintId: ");
        __sb.Append(BlueprintId);
      }
      if (__isset.suspensionUpgradeInventoryId) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("SuspensionUpgradeInventoryId: ");
        __sb.Append(SuspensionUpgradeInventoryId);
      }
      __sb.Append(")");
      return __sb.ToString();
    }

  }

}
