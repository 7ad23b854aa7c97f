/*
 * Holds one decal layer as a Thrift struct of eight optional fields: integer DecalId, Color and
 * Id; double X, Y, Scale and Angle; and a bool Flipped. Each setter raises a matching flag in
 * __isset. Write sends only flagged fields, each under its fixed ID from 1 to 8, and Read fills
 * them back through the setters. A round trip therefore preserves both the values and which fields
 * were set. Equals, GetHashCode and ToString look only at flagged fields.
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
  public partial class DecalLayer : TBase
  {
    private int _decalId;
    private double _x;
    private double _y;
    private double _scale;
    private double _angle;
    private bool _flipped;
    private int _color;
    private int _id;

    public DecalLayer() {
    }

    public int DecalId {
      get { return _decalId; }
      // Setters flag the field even for a default value, so X = 0.0 is still written, compared and
      // printed.
      set { __isset.decalId = true; this._decalId = value; }
    }

    public double X {
      get { return _x; }
      set { __isset.x = true; this._x = value; }
    }

    public double Y {
      get { return _y; }
      set { __isset.y = true; this._y = value; }
    }

    public double Scale {
      get { return _scale; }
      set { __isset.scale = true; this._scale = value; }
    }

    public double Angle {
      get { return _angle; }
      set { __isset.angle = true; this._angle = value; }
    }

    public bool Flipped {
      get { return _flipped; }
      set { __isset.flipped = true; this._flipped = value; }
    }

    public int Color {
      get { return _color; }
      set { __isset.color = true; this._color = value; }
    }

    /// <summary>
    /// Id is carried under field ID 8 and DecalId under field ID 1. Both are I32, so only the ID
    /// tells them apart on the wire.
    /// </summary>
    public int Id {
      get { return _id; }
      set { __isset.id = true; this._id = value; }
    }


    /// <summary>
    /// These flags are the only record of presence, because every field here is a value type. An
    /// unset field holds 0, 0.0 or false, just like one explicitly set to that value.
    /// </summary>
    public Isset __isset;
    [Serializable]
    public struct Isset {
      public bool decalId;
      public bool x;
      public bool y;
      public bool scale;
      public bool angle;
      public bool flipped;
      public bool color;
      public bool id;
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
        // Dispatch by ID requires the matching wire type. For example, field 2 must arrive as
        // Double; an I32 under ID 2 is skipped rather than converted, leaving X unchanged.
        switch (field.ID)
        {
          case 1:
            if (field.Type == TType.I32) {
              DecalId = iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 2:
            if (field.Type == TType.Double) {
              X = iprot.ReadDouble();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 3:
            if (field.Type == TType.Double) {
              Y = iprot.ReadDouble();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 4:
            if (field.Type == TType.Double) {
              Scale = iprot.ReadDouble();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 5:
            if (field.Type == TType.Double) {
              Angle = iprot.ReadDouble();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 6:
            if (field.Type == TType.Bool) {
              Flipped = iprot.ReadBool();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 7:
            if (field.Type == TType.I32) {
              Color = iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 8:
            if (field.Type == TType.I32) {
              Id = iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          default: 
            TProtocolUtil.Skip(iprot, field.Type);
            break;
        }
        // ReadFieldEnd runs after every field, whether handled or skipped, so the protocol stays
        // positioned at the next header.
        iprot.ReadFieldEnd();
      }
      iprot.ReadStructEnd();
    }

    public void Write(TProtocol oprot) {
      TStruct struc = new TStruct("DecalLayer");
      oprot.WriteStructBegin(struc);
      TField field = new TField();
      // Fields go out in ID order from 1 to 8. Value-type fields need only their flag, since none
      // can be null.
      if (__isset.decalId) {
        field.Name = "decalId";
        field.Type = TType.I32;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(DecalId);
        oprot.WriteFieldEnd();
      }
      if (__isset.x) {
        field.Name = "x";
        field.Type = TType.Double;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        oprot.WriteDouble(X);
        oprot.WriteFieldEnd();
      }
      if (__isset.y) {
        field.Name = "y";
        field.Type = TType.Double;
        field.ID = 3;
        oprot.WriteFieldBegin(field);
        oprot.WriteDouble(Y);
        oprot.WriteFieldEnd();
      }
      if (__isset.scale) {
        field.Name = "scale";
        field.Type = TType.Double;
        field.ID = 4;
        oprot.WriteFieldBegin(field);
        oprot.WriteDouble(Scale);
        oprot.WriteFieldEnd();
      }
      if (__isset.angle) {
        field.Name = "angle";
        field.Type = TType.Double;
        field.ID = 5;
        oprot.WriteFieldBegin(field);
        oprot.WriteDouble(Angle);
        oprot.WriteFieldEnd();
      }
      if (__isset.flipped) {
        field.Name = "flipped";
        field.Type = TType.Bool;
        field.ID = 6;
        oprot.WriteFieldBegin(field);
        oprot.WriteBool(Flipped);
        oprot.WriteFieldEnd();
      }
      if (__isset.color) {
        field.Name = "color";
        field.Type = TType.I32;
        field.ID = 7;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(Color);
        oprot.WriteFieldEnd();
      }
      if (__isset.id) {
        field.Name = "id";
        field.Type = TType.I32;
        field.ID = 8;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(Id);
        oprot.WriteFieldEnd();
      }
      // Closes the field list; the reader's loop stops at this marker.
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    public override bool Equals(object that) {
      var other = that as DecalLayer;
      if (other == null) return false;
      if (ReferenceEquals(this, other)) return true;
      // Doubles are compared with Object.Equals, which boxes them and uses Double.Equals. That
      // treats NaN as equal to NaN, so two layers that both have X = NaN set compare equal.
      return ((__isset.decalId == other.__isset.decalId) && ((!__isset.decalId) || (System.Object.Equals(DecalId, other.DecalId))))
        && ((__isset.x == other.__isset.x) && ((!__isset.x) || (System.Object.Equals(X, other.X))))
        && ((__isset.y == other.__isset.y) && ((!__isset.y) || (System.Object.Equals(Y, other.Y))))
        && ((__isset.scale == other.__isset.scale) && ((!__isset.scale) || (System.Object.Equals(Scale, other.Scale))))
        && ((__isset.angle == other.__isset.angle) && ((!__isset.angle) || (System.Object.Equals(Angle, other.Angle))))
        && ((__isset.flipped == other.__isset.flipped) && ((!__isset.flipped) || (System.Object.Equals(Flipped, other.Flipped))))
        && ((__isset.color == other.__isset.color) && ((!__isset.color) || (System.Object.Equals(Color, other.Color))))
        && ((__isset.id == other.__isset.id) && ((!__isset.id) || (System.Object.Equals(Id, other.Id))));
    }

    public override int GetHashCode() {
      int hashcode = 0;
      unchecked {
        // Unset fields contribute 0 but still shift the total by a factor of 397. With only
        // DecalId = 5 set, the result is 5 multiplied by 397 seven times, wrapping in unchecked
        // int arithmetic.
        hashcode = (hashcode * 397) ^ (!__isset.decalId ? 0 : DecalId.GetHashCode());
        hashcode = (hashcode * 397) ^ (!__isset.x ? 0 : X.GetHashCode());
        hashcode = (hashcode * 397) ^ (!__isset.y ? 0 : Y.GetHashCode());
        hashcode = (hashcode * 397) ^ (!__isset.scale ? 0 : Scale.GetHashCode());
        hashcode = (hashcode * 397) ^ (!__isset.angle ? 0 : Angle.GetHashCode());
        hashcode = (hashcode * 397) ^ (!__isset.flipped ? 0 : Flipped.GetHashCode());
        hashcode = (hashcode * 397) ^ (!__isset.color ? 0 : Color.GetHashCode());
        hashcode = (hashcode * 397) ^ (!__isset.id ? 0 : Id.GetHashCode());
      }
      return hashcode;
    }

    public override string ToString() {
      var __sb = new TStringBuilder("DecalLayer(");
      // Fields print in ID order with ", " between them. With only X and Flipped set, the text
      // holds "X: " and then "Flipped: ", separated by one comma.
      bool __first = true;
      if (__isset.decalId) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("DecalId: ");
        __sb.Append(DecalId);
      }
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
      if (__isset.scale) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("Scale: ");
        __sb.Append(Scale);
      }
      if (__isset.angle) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("Angle: ");
        __sb.Append(Angle);
      }
      if (__isset.flipped) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("Flipped: ");
        __sb.Append(Flipped);
      }
      if (__isset.color) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("Color: ");
        __sb.Append(Color);
      }
      if (__isset.id) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("Id: ");
        __sb.Append(Id);
      }
      __sb.Append(")");
      return __sb.ToString();
    }

  }

}
