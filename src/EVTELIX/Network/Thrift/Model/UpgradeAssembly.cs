/*
 * Holds one Thrift upgrade record made of six optional UpgradeAttributes structs and one optional
 * UpgradeAttribute enum value, with a flag in __isset recording which fields were assigned. Every
 * property setter raises its flag, and Read fills fields through those setters. Write, Equals,
 * GetHashCode and ToString all consult the flags, so a field never set is left out on the wire,
 * ignored when comparing and missing from the text form. Field IDs 1 to 7 tie each member to its
 * slot in the serialized struct, so both ends must agree on them.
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
  public partial class UpgradeAssembly : TBase
  {
    private UpgradeAttributes _share;
    private UpgradeAttributes _unit_1;
    private UpgradeAttributes _unit_2;
    private UpgradeAttributes _unit_3;
    private UpgradeAttributes _unit_4;
    private UpgradeAttributes _unit_5;
    /// <summary>
    /// An enum carried as a 32-bit integer on the wire; since it cannot be null, only
    /// __isset.primary decides whether it is written.
    /// </summary>
    private UpgradeAttribute _primary;

    public UpgradeAssembly() {
    }

    public UpgradeAttributes Share {
      get { return _share; }
      // Assigning through the property marks the field as set even when the value is null, though
      // Write still drops a null struct; assigning the backing field directly leaves the flag
      // false, so Write omits it.
      set { __isset.share = true; this._share = value; }
    }

    public UpgradeAttributes Unit_1 {
      get { return _unit_1; }
      set { __isset.unit_1 = true; this._unit_1 = value; }
    }

    public UpgradeAttributes Unit_2 {
      get { return _unit_2; }
      set { __isset.unit_2 = true; this._unit_2 = value; }
    }

    public UpgradeAttributes Unit_3 {
      get { return _unit_3; }
      set { __isset.unit_3 = true; this._unit_3 = value; }
    }

    public UpgradeAttributes Unit_4 {
      get { return _unit_4; }
      set { __isset.unit_4 = true; this._unit_4 = value; }
    }

    public UpgradeAttributes Unit_5 {
      get { return _unit_5; }
      set { __isset.unit_5 = true; this._unit_5 = value; }
    }

    public UpgradeAttribute Primary {
      get { return _primary; }
      set { __isset.primary = true; this._primary = value; }
    }


    /// <summary>
    /// A new instance starts with every flag false; clearing a flag directly unsets a field while
    /// its stored value stays in place.
    /// </summary>
    public Isset __isset;
    [Serializable]
    public struct Isset {
      public bool share;
      public bool unit_1;
      public bool unit_2;
      public bool unit_3;
      public bool unit_4;
      public bool unit_5;
      public bool primary;
    }

    /// <summary>
    /// Reads fields in whatever order they arrive until the stop marker. Each known ID is accepted
    /// only with its expected wire type; otherwise the value is skipped, so a mismatched type
    /// leaves the field unset instead of failing. A repeated ID replaces the earlier value.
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
            if (field.Type == TType.Struct) {
              // A fresh object is assigned before reading, so an earlier value of this field is
              // replaced rather than merged into.
              Share = new UpgradeAttributes();
              Share.Read(iprot);
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 2:
            if (field.Type == TType.Struct) {
              Unit_1 = new UpgradeAttributes();
              Unit_1.Read(iprot);
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 3:
            if (field.Type == TType.Struct) {
              Unit_2 = new UpgradeAttributes();
              Unit_2.Read(iprot);
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 4:
            if (field.Type == TType.Struct) {
              Unit_3 = new UpgradeAttributes();
              Unit_3.Read(iprot);
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 5:
            if (field.Type == TType.Struct) {
              Unit_4 = new UpgradeAttributes();
              Unit_4.Read(iprot);
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 6:
            if (field.Type == TType.Struct) {
              Unit_5 = new UpgradeAttributes();
              Unit_5.Read(iprot);
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 7:
            if (field.Type == TType.I32) {
              // The raw integer is cast without a range check, so a number outside the enum's
              // named members is kept as it is.
              Primary = (UpgradeAttribute)iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          default: 
            // Unrecognised IDs are skipped, so extra fields sent by the other side are tolerated.
            TProtocolUtil.Skip(iprot, field.Type);
            break;
        }
        iprot.ReadFieldEnd();
      }
      iprot.ReadStructEnd();
    }

    /// <summary>
    /// Writes the set fields in ascending ID order, then the stop marker. One TField is reused for
    /// every header because each header is written before its properties are overwritten.
    /// </summary>
    public void Write(TProtocol oprot) {
      TStruct struc = new TStruct("UpgradeAssembly");
      oprot.WriteStructBegin(struc);
      TField field = new TField();
      // A struct field is written only if it has both its flag and a non-null value; a field that
      // is set but null is left out entirely.
      if (Share != null && __isset.share) {
        field.Name = "share";
        field.Type = TType.Struct;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        Share.Write(oprot);
        oprot.WriteFieldEnd();
      }
      if (Unit_1 != null && __isset.unit_1) {
        field.Name = "unit_1";
        field.Type = TType.Struct;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        Unit_1.Write(oprot);
        oprot.WriteFieldEnd();
      }
      if (Unit_2 != null && __isset.unit_2) {
        field.Name = "unit_2";
        field.Type = TType.Struct;
        field.ID = 3;
        oprot.WriteFieldBegin(field);
        Unit_2.Write(oprot);
        oprot.WriteFieldEnd();
      }
      if (Unit_3 != null && __isset.unit_3) {
        field.Name = "unit_3";
        field.Type = TType.Struct;
        field.ID = 4;
        oprot.WriteFieldBegin(field);
        Unit_3.Write(oprot);
        oprot.WriteFieldEnd();
      }
      if (Unit_4 != null && __isset.unit_4) {
        field.Name = "unit_4";
        field.Type = TType.Struct;
        field.ID = 5;
        oprot.WriteFieldBegin(field);
        Unit_4.Write(oprot);
        oprot.WriteFieldEnd();
      }
      if (Unit_5 != null && __isset.unit_5) {
        field.Name = "unit_5";
        field.Type = TType.Struct;
        field.ID = 6;
        oprot.WriteFieldBegin(field);
        Unit_5.Write(oprot);
        oprot.WriteFieldEnd();
      }
      // Primary is a value type, so the flag alone decides; an unassigned Primary is never sent
      // even though it holds the enum's default.
      if (__isset.primary) {
        field.Name = "primary";
        field.Type = TType.I32;
        field.ID = 7;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32((int)Primary);
        oprot.WriteFieldEnd();
      }
      // Readers end their loop on this stop field, so it must follow the last field.
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    /// <summary>
    /// Two instances are equal when each field has the same flag on both sides and, where that flag
    /// is set, equal values; values behind cleared flags are ignored.
    /// </summary>
    public override bool Equals(object that) {
      var other = that as UpgradeAssembly;
      if (other == null) return false;
      if (ReferenceEquals(this, other)) return true;
      return ((__isset.share == other.__isset.share) && ((!__isset.share) || (System.Object.Equals(Share, other.Share))))
        && ((__isset.unit_1 == other.__isset.unit_1) && ((!__isset.unit_1) || (System.Object.Equals(Unit_1, other.Unit_1))))
        && ((__isset.unit_2 == other.__isset.unit_2) && ((!__isset.unit_2) || (System.Object.Equals(Unit_2, other.Unit_2))))
        && ((__isset.unit_3 == other.__isset.unit_3) && ((!__isset.unit_3) || (System.Object.Equals(Unit_3, other.Unit_3))))
        && ((__isset.unit_4 == other.__isset.unit_4) && ((!__isset.unit_4) || (System.Object.Equals(Unit_4, other.Unit_4))))
        && ((__isset.unit_5 == other.__isset.unit_5) && ((!__isset.unit_5) || (System.Object.Equals(Unit_5, other.Unit_5))))
        && ((__isset.primary == other.__isset.primary) && ((!__isset.primary) || (System.Object.Equals(Primary, other.Primary))));
    }

    /// <summary>
    /// Folds the fields in a fixed order as hash = hash * 397 ^ fieldHash, and unchecked makes
    /// overflow wrap instead of throwing. Unset fields add 0, which matches Equals ignoring them.
    /// With one set field of hash h the result is h, and with two it is h1 * 397 ^ h2.
    /// </summary>
    public override int GetHashCode() {
      int hashcode = 0;
      unchecked {
        hashcode = (hashcode * 397) ^ (!__isset.share ? 0 : Share.GetHashCode());
        hashcode = (hashcode * 397) ^ (!__isset.unit_1 ? 0 : Unit_1.GetHashCode());
        hashcode = (hashcode * 397) ^ (!__isset.unit_2 ? 0 : Unit_2.GetHashCode());
        hashcode = (hashcode * 397) ^ (!__isset.unit_3 ? 0 : Unit_3.GetHashCode());
        hashcode = (hashcode * 397) ^ (!__isset.unit_4 ? 0 : Unit_4.GetHashCode());
        hashcode = (hashcode * 397) ^ (!__isset.unit_5 ? 0 : Unit_5.GetHashCode());
        hashcode = (hashcode * 397) ^ (!__isset.primary ? 0 : Primary.GetHashCode());
      }
      return hashcode;
    }

    /// <summary>
    /// Lists only the set fields, with __first suppressing the comma before the first one; an
    /// instance with nothing set prints "UpgradeAssembly()".
    /// </summary>
    public override string ToString() {
      var __sb = new TStringBuilder("UpgradeAssembly(");
      bool __first = true;
      if (Share != null && __isset.share) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("Share: ");
        __sb.Append(Share== null ? "<null>" : Share.ToString());
      }
      if (Unit_1 != null && __isset.unit_1) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("Unit_1: ");
        __sb.Append(Unit_1== null ? "<null>" : Unit_1.ToString());
      }
      if (Unit_2 != null && __isset.unit_2) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("Unit_2: ");
        __sb.Append(Unit_2== null ? "<null>" : Unit_2.ToString());
      }
      if (Unit_3 != null && __isset.unit_3) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("Unit_3: ");
        __sb.Append(Unit_3== null ? "<null>" : Unit_3.ToString());
      }
      if (Unit_4 != null && __isset.unit_4) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("Unit_4: ");
        __sb.Append(Unit_4== null ? "<null>" : Unit_4.ToString());
      }
      if (Unit_5 != null && __isset.unit_5) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("Unit_5: ");
        __sb.Append(Unit_5== null ? "<null>" : Unit_5.ToString());
      }
      if (__isset.primary) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("Primary: ");
        __sb.Append(Primary);
      }
      __sb.Append(")");
      return __sb.ToString();
    }

  }

}
