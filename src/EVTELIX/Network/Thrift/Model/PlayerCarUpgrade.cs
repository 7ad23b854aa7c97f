/*
 * Holds a short schema value and an int plus-point count and moves them to and from a Thrift
 * protocol. Each property setter also raises a flag in __isset. Read fills the fields through
 * those setters, and Write sends only flagged fields. Equals, GetHashCode and ToString all treat
 * an unflagged field as absent rather than as zero.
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
  public partial class PlayerCarUpgrade : TBase
  {
    private short _schema;
    private int _plusPoints;

    public PlayerCarUpgrade() {
    }

    public short Schema {
      get { return _schema; }
      // Any assignment, even of 0, marks the field as present, so Write will send it and Equals
      // will tell it apart from an instance where it was never set.
      set { __isset.schema = true; this._schema = value; }
    }

    public int PlusPoints {
      get { return _plusPoints; }
      set { __isset.plusPoints = true; this._plusPoints = value; }
    }


    /// <summary>
    /// These flags are public and mutable, so clearing one by hand hides the field from Write,
    /// Equals, GetHashCode and ToString without changing the stored value.
    /// </summary>
    public Isset __isset;
    [Serializable]
    public struct Isset {
      public bool schema;
      public bool plusPoints;
    }

    public void Read (TProtocol iprot)
    {
      iprot.ReadStructBegin();
      // Loops until the Stop marker. Fields may arrive in any order and any may be missing, and a
      // missing field keeps its flag false.
      while (true)
      {
        TField field = iprot.ReadFieldBegin();
        if (field.Type == TType.Stop) { 
          break;
        }
        switch (field.ID)
        {
          case 1:
            if (field.Type == TType.I16) {
              Schema = iprot.ReadI16();
            } else { 
              // A known ID with an unexpected wire type is skipped, so the field keeps its
              // previous value and flag.
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 2:
            if (field.Type == TType.I32) {
              PlusPoints = iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          // Unknown field IDs are skipped whole, so a sender with extra fields can still be read.
          default: 
            TProtocolUtil.Skip(iprot, field.Type);
            break;
        }
        iprot.ReadFieldEnd();
      }
      iprot.ReadStructEnd();
    }

    public void Write(TProtocol oprot) {
      TStruct struc = new TStruct("PlayerCarUpgrade");
      oprot.WriteStructBegin(struc);
      TField field = new TField();
      if (__isset.schema) {
        field.Name = "schema";
        field.Type = TType.I16;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        oprot.WriteI16(Schema);
        oprot.WriteFieldEnd();
      }
      if (__isset.plusPoints) {
        field.Name = "plusPoints";
        field.Type = TType.I32;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(PlusPoints);
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    public override bool Equals(object that) {
      var other = that as PlayerCarUpgrade;
      if (other == null) return false;
      if (ReferenceEquals(this, other)) return true;
      // Two instances are equal only when the same fields are flagged and each flagged pair
      // matches; values behind cleared flags are ignored.
      return ((__isset.schema == other.__isset.schema) && ((!__isset.schema) || (System.Object.Equals(Schema, other.Schema))))
        && ((__isset.plusPoints == other.__isset.plusPoints) && ((!__isset.plusPoints) || (System.Object.Equals(PlusPoints, other.PlusPoints))));
    }

    public override int GetHashCode() {
      int hashcode = 0;
      unchecked {
        // An unset field contributes 0. With schema unset and PlusPoints 5 set, the steps give 0
        // and then (0*397)^5 = 5.
        hashcode = (hashcode * 397) ^ (!__isset.schema ? 0 : Schema.GetHashCode());
        hashcode = (hashcode * 397) ^ (!__isset.plusPoints ? 0 : PlusPoints.GetHashCode());
      }
      return hashcode;
    }

    public override string ToString() {
      var __sb = new TStringBuilder("PlayerCarUpgrade(");
      // __first puts ", " before every field but the first; with only PlusPoints 5 set the text is
      // PlayerCarUpgrade(PlusPoints: 5).
      bool __first = true;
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
      __sb.Append(")");
      return __sb.ToString();
    }

  }

}
