/*
 * Holds six optional values for an upgrade blueprint and reads and writes them through a Thrift
 * protocol. Each property setter raises a matching flag in __isset. Those flags, not the values,
 * decide what Write emits, what Equals compares, what GetHashCode mixes in and what ToString
 * prints. Read assigns through the same setters, so a decoded instance is flagged for every field
 * that arrived plus any flagged before. A caller who wants a field sent must assign it, even when
 * the value is zero.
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
  public partial class UpgradeBlueprint : TBase
  {
    /// <summary>
    /// Backing values start at zero, or at the enum's zero value for the enum fields; until the
    /// matching flag is raised, every method here treats that value as absent.
    /// </summary>
    private int _carId;
    private UpgradeCategory _category;
    private UpgradeUnit _unit;
    private short _schema;
    private int _plusPoints;
    private UpgradeBrand _brand;

    public UpgradeBlueprint() {
    }

    public int CarId {
      get { return _carId; }
      set { __isset.carId = true; this._carId = value; }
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
    /// Schema is a 16-bit value, so Read accepts field 4 only when it is tagged I16, and Write
    /// always tags it I16.
    /// </summary>
    public short Schema {
      get { return _schema; }
      set { __isset.schema = true; this._schema = value; }
    }

    public int PlusPoints {
      get { return _plusPoints; }
      set { __isset.plusPoints = true; this._plusPoints = value; }
    }

    public UpgradeBrand Brand {
      get { return _brand; }
      set { __isset.brand = true; this._brand = value; }
    }


    /// <summary>
    /// Presence flags, one per field, all false on a new instance. Because this is a public field,
    /// a flag can be cleared directly. That drops the field from Write, Equals, GetHashCode and
    /// ToString while its stored value stays.
    /// </summary>
    public Isset __isset;
    [Serializable]
    public struct Isset {
      public bool carId;
      public bool category;
      public bool unit;
      public bool schema;
      public bool plusPoints;
      public bool brand;
    }

    /// <summary>
    /// Reads fields until a Stop marker and dispatches on field ID. An unknown ID, or a known ID
    /// whose wire type differs from the expected one, is skipped whole so the stream stays aligned.
    /// Flags are never cleared here, so a reused instance keeps fields the new input lacks, and a
    /// repeated ID overwrites the earlier value.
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
              CarId = iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 2:
            if (field.Type == TType.I32) {
              // The cast accepts any 32-bit integer, so a number with no named UpgradeCategory
              // member is stored unchanged; the same holds for Unit and Brand below.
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
            if (field.Type == TType.I16) {
              Schema = iprot.ReadI16();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 5:
            if (field.Type == TType.I32) {
              PlusPoints = iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 6:
            if (field.Type == TType.I32) {
              Brand = (UpgradeBrand)iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          default: 
            TProtocolUtil.Skip(iprot, field.Type);
            break;
        }
        // Runs after every field, whether it was read or skipped, so the protocol's per-field
        // framing stays balanced.
        iprot.ReadFieldEnd();
      }
      iprot.ReadStructEnd();
    }

    /// <summary>
    /// Writes only flagged fields, in ID order, then the Stop marker that Read's loop waits for.
    /// One TField is reused, because each WriteFieldBegin consumes it before the next block changes
    /// it.
    /// </summary>
    public void Write(TProtocol oprot) {
      TStruct struc = new TStruct("UpgradeBlueprint");
      oprot.WriteStructBegin(struc);
      TField field = new TField();
      if (__isset.carId) {
        field.Name = "carId";
        field.Type = TType.I32;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(CarId);
        oprot.WriteFieldEnd();
      }
      if (__isset.category) {
        field.Name = "category";
        field.Type = TType.I32;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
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
      if (__isset.schema) {
        field.Name = "schema";
        field.Type = TType.I16;
        field.ID = 4;
        oprot.WriteFieldBegin(field);
        oprot.WriteI16(Schema);
        oprot.WriteFieldEnd();
      }
      if (__isset.plusPoints) {
        field.Name = "plusPoints";
        field.Type = TType.I32;
        field.ID = 5;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(PlusPoints);
        oprot.WriteFieldEnd();
      }
      if (__isset.brand) {
        field.Name = "brand";
        field.Type = TType.I32;
        field.ID = 6;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32((int)Brand);
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    /// <summary>
    /// Two instances are equal when every field has the same flag on both sides and, where flagged,
    /// the same value; the value of an unflagged field is ignored. So CarId set to 0 is not equal
    /// to CarId never set.
    /// </summary>
    public override bool Equals(object that) {
      var other = that as UpgradeBlueprint;
      if (other == null) return false;
      if (ReferenceEquals(this, other)) return true;
      return ((__isset.carId == other.__isset.carId) && ((!__isset.carId) || (System.Object.Equals(CarId, other.CarId))))
        && ((__isset.category == other.__isset.category) && ((!__isset.category) || (System.Object.Equals(Category, other.Category))))
        && ((__isset.unit == other.__isset.unit) && ((!__isset.unit) || (System.Object.Equals(Unit, other.Unit))))
        && ((__isset.schema == other.__isset.schema) && ((!__isset.schema) || (System.Object.Equals(Schema, other.Schema))))
        && ((__isset.plusPoints == other.__isset.plusPoints) && ((!__isset.plusPoints) || (System.Object.Equals(PlusPoints, other.PlusPoints))))
        && ((__isset.brand == other.__isset.brand) && ((!__isset.brand) || (System.Object.Equals(Brand, other.Brand))));
    }

    /// <summary>
    /// Folds each field in as hash * 397 XOR fieldHash, and an unflagged field adds 0, which keeps
    /// the hash consistent with Equals. The unchecked block lets the multiplication wrap on
    /// overflow instead of throwing.
    /// </summary>
    public override int GetHashCode() {
      int hashcode = 0;
      unchecked {
        hashcode = (hashcode * 397) ^ (!__isset.carId ? 0 : CarId.GetHashCode());
        hashcode = (hashcode * 397) ^ (!__isset.category ? 0 : Category.GetHashCode());
        hashcode = (hashcode * 397) ^ (!__isset.unit ? 0 : Unit.GetHashCode());
        hashcode = (hashcode * 397) ^ (!__isset.schema ? 0 : Schema.GetHashCode());
        hashcode = (hashcode * 397) ^ (!__isset.plusPoints ? 0 : PlusPoints.GetHashCode());
        hashcode = (hashcode * 397) ^ (!__isset.brand ? 0 : Brand.GetHashCode());
      }
      return hashcode;
    }

    /// <summary>
    /// Lists only flagged fields, for example "UpgradeBlueprint(CarId: 7, Schema: 2)". __first
    /// suppresses the comma before the first entry, and an instance with nothing flagged prints
    /// "UpgradeBlueprint()".
    /// </summary>
    public override string ToString() {
      var __sb = new TStringBuilder("UpgradeBlueprint(");
      bool __first = true;
      if (__isset.carId) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("CarId: ");
        __sb.Append(CarId);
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
      if (__isset.schema) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("Schema: ");
        __sb.Append(Schema);
      }
      if (__isset.plusPoints) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("PlusPoints: ");
        __sb.Append(PlusPoints);
      }
      if (__isset.brand) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("Brand: ");
        __sb.Append(Brand);
      }
      __sb.Append(")");
      return __sb.ToString();
    }

  }

}
