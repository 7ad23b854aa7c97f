/*
 * Holds a car's point in a drift race (a point ID plus a Vector3Q position and Euler angles) and
 * serializes it over a Thrift protocol. Each setter flags its field in __isset. Write sends only
 * flagged fields, and the two Vector3Q fields must also be non-null. Read builds a new Vector3Q
 * for each struct field and lets it read its own nested struct from the current stream position.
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
  public partial class DriftRaceCarPoint : TBase
  {
    private DriftRacePointId _id;
    private Vector3Q _position;
    private Vector3Q _eulerAngles;

    public DriftRaceCarPoint() {
    }

    public DriftRacePointId Id {
      get { return _id; }
      set { __isset.id = true; this._id = value; }
    }

    public Vector3Q Position {
      get { return _position; }
      set { __isset.position = true; this._position = value; }
    }

    public Vector3Q EulerAngles {
      get { return _eulerAngles; }
      set { __isset.eulerAngles = true; this._eulerAngles = value; }
    }


    /// <summary>
    /// Flags start false. Assigning null to Position still flags it, and Write then omits it.
    /// </summary>
    public Isset __isset;
    [Serializable]
    public struct Isset {
      public bool id;
      public bool position;
      public bool eulerAngles;
    }

    /// <summary>
    /// Loops until the Stop marker, skipping unknown IDs and mismatched wire types. Fields missing
    /// from the stream keep their previous values.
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
              Id = (DriftRacePointId)iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 2:
            if (field.Type == TType.Struct) {
              // Position is assigned before its Read, so the field is flagged and the new object
              // is filled in place.
              Position = new Vector3Q();
              Position.Read(iprot);
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 3:
            if (field.Type == TType.Struct) {
              EulerAngles = new Vector3Q();
              EulerAngles.Read(iprot);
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
      TStruct struc = new TStruct("DriftRaceCarPoint");
      oprot.WriteStructBegin(struc);
      // One TField is reused; its name, type and ID are overwritten before each header is written.
      TField field = new TField();
      if (__isset.id) {
        field.Name = "id";
        field.Type = TType.I32;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32((int)Id);
        oprot.WriteFieldEnd();
      }
      // Needs both the flag and a value. With Position flagged but null, no field 2 goes out and
      // the reader sees position as unset.
      if (Position != null && __isset.position) {
        field.Name = "position";
        field.Type = TType.Struct;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        Position.Write(oprot);
        oprot.WriteFieldEnd();
      }
      if (EulerAngles != null && __isset.eulerAngles) {
        field.Name = "eulerAngles";
        field.Type = TType.Struct;
        field.ID = 3;
        oprot.WriteFieldBegin(field);
        EulerAngles.Write(oprot);
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    public override bool Equals(object that) {
      var other = that as DriftRaceCarPoint;
      if (other == null) return false;
      if (ReferenceEquals(this, other)) return true;
      // Vector3Q values are compared through Object.Equals, so they match by that type's own
      // Equals; unflagged fields are ignored.
      return ((__isset.id == other.__isset.id) && ((!__isset.id) || (System.Object.Equals(Id, other.Id))))
        && ((__isset.position == other.__isset.position) && ((!__isset.position) || (System.Object.Equals(Position, other.Position))))
        && ((__isset.eulerAngles == other.__isset.eulerAngles) && ((!__isset.eulerAngles) || (System.Object.Equals(EulerAngles, other.EulerAngles))));
    }

    public override int GetHashCode() {
      int hashcode = 0;
      unchecked {
        // Unflagged fields add 0, keeping the hash in step with Equals, which also ignores them.
        hashcode = (hashcode * 397) ^ (!__isset.id ? 0 : Id.GetHashCode());
        hashcode = (hashcode * 397) ^ (!__isset.position ? 0 : Position.GetHashCode());
        hashcode = (hashcode * 397) ^ (!__isset.eulerAngles ? 0 : EulerAngles.GetHashCode());
      }
      return hashcode;
    }

    public override string ToString() {
      var __sb = new TStringBuilder("DriftRaceCarPoint(");
      bool __first = true;
      // Fields are joined with ", " only after the first one written, for example
      // DriftRaceCarPoint(Id: 3).
      if (__isset.id) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("Id: ");
        __sb.Append(Id);
      }
      if (Position != null && __isset.position) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("Position: ");
        __sb.Append(Position== null ? "<null>" : Position.ToString());
      }
      if (EulerAngles != null && __isset.eulerAngles) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("EulerAngles: ");
        __sb.Append(EulerAngles== null ? "<null>" : EulerAngles.ToString());
      }
      __sb.Append(")");
      return __sb.ToString();
    }

  }

}
