/*
 * Holds a single integer color for an underglow and serializes it as Thrift field 1. The Color
 * setter raises __isset.color, and that flag controls whether the value is kept by Read, sent by
 * Write, compared, hashed and printed.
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
  public partial class Underglow : TBase
  {
    private int _color;

    public Underglow() {
    }

    /// <summary>
    /// Stored and sent as an opaque signed 32-bit int; this type splits it into no parts.
    /// </summary>
    public int Color {
      get { return _color; }
      set { __isset.color = true; this._color = value; }
    }


    public Isset __isset;
    [Serializable]
    public struct Isset {
      public bool color;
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
            // A non-I32 field under ID 1 is skipped, so any earlier Color stays in place.
            if (field.Type == TType.I32) {
              Color = iprot.ReadI32();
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
      TStruct struc = new TStruct("Underglow");
      oprot.WriteStructBegin(struc);
      TField field = new TField();
      // When Color was never assigned, Write sends only the stop marker.
      if (__isset.color) {
        field.Name = "color";
        field.Type = TType.I32;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(Color);
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    public override bool Equals(object that) {
      var other = that as Underglow;
      if (other == null) return false;
      if (ReferenceEquals(this, other)) return true;
      return ((__isset.color == other.__isset.color) && ((!__isset.color) || (System.Object.Equals(Color, other.Color))));
    }

    public override int GetHashCode() {
      int hashcode = 0;
      unchecked {
        // With Color = 5 set the result is (0 * 397) ^ 5 = 5; with it unset the result is 0.
        hashcode = (hashcode * 397) ^ (!__isset.color ? 0 : Color.GetHashCode());
      }
      return hashcode;
    }

    public override string ToString() {
      var __sb = new TStringBuilder("Underglow(");
      bool __first = true;
      // Gives "Underglow(Color: 5)" when set and "Underglow()" when not.
      if (__isset.color) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("Color: ");
        __sb.Append(Color);
      }
      __sb.Append(")");
      return __sb.ToString();
    }

  }

}
