/*
 * A Thrift struct for a pair of doubles, X and Y, each optional. Setters record each assignment in
 * __isset. Read fills fields by ID 1 and 2, and Write sends only the assigned ones followed by a
 * Stop marker. Equals, GetHashCode and ToString consider only assigned fields, so presence is part
 * of an instance's value.
 */
using System;
using System.Collections.Generic;
using Thrift;
using Thrift.Collections;
using Thrift.Protocol;
using Thrift.Transport;

namespace EVTELIX.Client.Thrift.Model
{
  [Serializable]
  public partial class Vector2F : TBase
  {
    private double _x;
    private double _y;

    public Vector2F() {
    }

    public double X {
      get { return _x; }
      // Assigning any value, including 0.0, marks the field present.
      set { __isset.x = true; this._x = value; }
    }

    public double Y {
      get { return _y; }
      set { __isset.y = true; this._y = value; }
    }


    public Isset __isset;
    [Serializable]
    public struct Isset {
      public bool x;
      public bool y;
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
            // A field with another wire type is skipped, and X stays as it was.
            if (field.Type == TType.Double) {
              X = iprot.ReadDouble();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 2:
            if (field.Type == TType.Double) {
              Y = iprot.ReadDouble();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          // Unknown IDs are skipped, so extra fields don't break reading.
          default: 
            TProtocolUtil.Skip(iprot, field.Type);
            break;
        }
        iprot.ReadFieldEnd();
      }
      iprot.ReadStructEnd();
    }

    public void Write(TProtocol oprot) {
      TStruct struc = new TStruct("Vector2F");
      oprot.WriteStructBegin(struc);
      TField field = new TField();
      // An unassigned X is left out of the output rather than written as 0.
      if (__isset.x) {
        field.Name = "x";
        field.Type = TType.Double;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        oprot.WriteDouble(X);
        oprot.WriteFieldEnd();
      }
      if (__isset.y) {
        field.Name = "y";
        field.Type = TType.Double;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        oprot.WriteDouble(Y);
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    public override bool Equals(object that) {
      var other = that as Vector2F;
      if (other == null) return false;
      if (ReferenceEquals(this, other)) return true;
      // A vector with only X = 1 set differs from one with X = 1 and Y = 0, because the Y flags
      // don't match.
      return ((__isset.x == other.__isset.x) && ((!__isset.x) || (System.Object.Equals(X, other.X))))
        && ((__isset.y == other.__isset.y) && ((!__isset.y) || (System.Object.Equals(Y, other.Y))));
    }

    public override int GetHashCode() {
      int hashcode = 0;
      unchecked {
        // With both set, the result is (hash of X * 397) ^ hash of Y, wrapping inside unchecked.
        // An unset coordinate contributes 0.
        hashcode = (hashcode * 397) ^ (!__isset.x ? 0 : X.GetHashCode());
        hashcode = (hashcode * 397) ^ (!__isset.y ? 0 : Y.GetHashCode());
      }
      return hashcode;
    }

    public override string ToString() {
      var __sb = new TStringBuilder("Vector2F(");
      bool __first = true;
      // An empty instance prints as Vector2F().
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
      __sb.Append(")");
      return __sb.ToString();
    }

  }

}
