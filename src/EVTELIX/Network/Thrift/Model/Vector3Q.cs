/*
 * Represents a three-component integer vector as Thrift fields 1, 2 and 3 (X, Y, Z), each optional
 * and tracked in __isset. Read sets only the components present with type I32, and Write emits
 * only the flagged components in ID order. Because the components are ints, Write and ToString
 * test only the flags, and a component that was never set reads back as 0 while staying absent
 * from the wire.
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
  public partial class Vector3Q : TBase
  {
    private int _x;
    private int _y;
    private int _z;

    public Vector3Q() {
    }

    /// <summary>
    /// The setter marks the component as present, so an explicit X = 0 is written while an
    /// untouched X is not.
    /// </summary>
    public int X {
      get { return _x; }
      set { __isset.x = true; this._x = value; }
    }

    public int Y {
      get { return _y; }
      set { __isset.y = true; this._y = value; }
    }

    public int Z {
      get { return _z; }
      set { __isset.z = true; this._z = value; }
    }


    public Isset __isset;
    [Serializable]
    public struct Isset {
      public bool x;
      public bool y;
      public bool z;
    }

    /// <summary>
    /// Fields with unknown IDs or non-I32 types are skipped, and components absent from the stream
    /// keep whatever value and flag they had before.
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
              X = iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 2:
            if (field.Type == TType.I32) {
              Y = iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 3:
            if (field.Type == TType.I32) {
              Z = iprot.ReadI32();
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
      TStruct struc = new TStruct("Vector3Q");
      oprot.WriteStructBegin(struc);
      TField field = new TField();
      // Each component is written only when its flag is set; if none is set, the struct consists
      // only of the stop marker.
      if (__isset.x) {
        field.Name = "x";
        field.Type = TType.I32;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(X);
        oprot.WriteFieldEnd();
      }
      if (__isset.y) {
        field.Name = "y";
        field.Type = TType.I32;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(Y);
        oprot.WriteFieldEnd();
      }
      if (__isset.z) {
        field.Name = "z";
        field.Type = TType.I32;
        field.ID = 3;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(Z);
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    public override bool Equals(object that) {
      var other = that as Vector3Q;
      if (other == null) return false;
      if (ReferenceEquals(this, other)) return true;
      // All three flags must match pairwise, and only the set components are compared by value.
      return ((__isset.x == other.__isset.x) && ((!__isset.x) || (System.Object.Equals(X, other.X))))
        && ((__isset.y == other.__isset.y) && ((!__isset.y) || (System.Object.Equals(Y, other.Y))))
        && ((__isset.z == other.__isset.z) && ((!__isset.z) || (System.Object.Equals(Z, other.Z))));
    }

    public override int GetHashCode() {
      int hashcode = 0;
      unchecked {
        // Each step multiplies by 397 and XORs in the component, wrapping on overflow inside
        // unchecked. For X=1, Y=2, Z=3 all set: 1, then 397^2=399, then 399*397=158403 and
        // 158403^3=158400. An unset component contributes 0 but still shifts the earlier ones.
        hashcode = (hashcode * 397) ^ (!__isset.x ? 0 : X.GetHashCode());
        hashcode = (hashcode * 397) ^ (!__isset.y ? 0 : Y.GetHashCode());
        hashcode = (hashcode * 397) ^ (!__isset.z ? 0 : Z.GetHashCode());
      }
      return hashcode;
    }

    public override string ToString() {
      var __sb = new TStringBuilder("Vector3Q(");
      bool __first = true;
      // Only set components appear; for example, with X=1 and Z=3 set the text is "Vector3Q(X: 1,
      // Z: 3)".
      if (__isset.x) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("X: ");
        __sb.Append(X);
      }
      if (__isset.y) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("Y: ");
        __sb.Append(Y);
      }
      if (__isset.z) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("Z: ");
        __sb.Append(Z);
      }
      __sb.Append(")");
      return __sb.ToString();
    }

  }

}
