/*
 * A Thrift struct holding an optional distance and an optional surface, each carried as a 32-bit
 * enum value. Every property setter records in __isset that its field was assigned. Read fills
 * fields by field ID, and Write emits only the assigned ones. Equals, GetHashCode and ToString
 * also follow the flags, so presence counts as part of the value, which lets the type serve as a
 * dictionary key.
 */
using System;
using System.Collections.Generic;
using Thrift;
using Thrift.Collections;
using Thrift.Protocol;
using Thrift.Transport;

namespace EVTELIX.Client.Thrift.Model
{
  using EVTELIX.Network.Thrift.Model;

  [Serializable]
  public partial class TuningTestdriveKey : TBase
  {
    private Distance _distance;
    private Surface _surface;

    public TuningTestdriveKey() {
    }

    public Distance Distance {
      get { return _distance; }
      set { __isset.distance = true; this._distance = value; }
    }

    public Surface Surface {
      get { return _surface; }
      set { __isset.surface = true; this._surface = value; }
    }


    public Isset __isset;
    [Serializable]
    public struct Isset {
      public bool distance;
      public bool surface;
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
            // A field whose wire type isn't I32 is skipped and stays unset. An I32 is cast to the
            // enum without checking that the value is a named member.
            if (field.Type == TType.I32) {
              Distance = (Distance)iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 2:
            if (field.Type == TType.I32) {
              Surface = (Surface)iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          // Unknown field IDs are skipped, so extra fields from a newer writer don't break
          // reading.
          default: 
            TProtocolUtil.Skip(iprot, field.Type);
            break;
        }
        iprot.ReadFieldEnd();
      }
      iprot.ReadStructEnd();
    }

    public void Write(TProtocol oprot) {
      TStruct struc = new TStruct("TuningTestdriveKey");
      oprot.WriteStructBegin(struc);
      TField field = new TField();
      // Unset fields are left out entirely rather than written as zero.
      if (__isset.distance) {
        field.Name = "distance";
        field.Type = TType.I32;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32((int)Distance);
        oprot.WriteFieldEnd();
      }
      if (__isset.surface) {
        field.Name = "surface";
        field.Type = TType.I32;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32((int)Surface);
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    public override bool Equals(object that) {
      var other = that as TuningTestdriveKey;
      if (other == null) return false;
      if (ReferenceEquals(this, other)) return true;
      // An unset field equals only an unset field, so a key whose Distance was assigned its
      // default value differs from a key whose Distance was never assigned.
      return ((__isset.distance == other.__isset.distance) && ((!__isset.distance) || (System.Object.Equals(Distance, other.Distance))))
        && ((__isset.surface == other.__isset.surface) && ((!__isset.surface) || (System.Object.Equals(Surface, other.Surface))));
    }

    public override int GetHashCode() {
      int hashcode = 0;
      unchecked {
        // Unset fields contribute 0. With both fields set the result is (hash of Distance * 397) ^
        // hash of Surface, wrapping on overflow.
        hashcode = (hashcode * 397) ^ (!__isset.distance ? 0 : Distance.GetHashCode());
        hashcode = (hashcode * 397) ^ (!__isset.surface ? 0 : Surface.GetHashCode());
      }
      return hashcode;
    }

    public override string ToString() {
      var __sb = new TStringBuilder("TuningTestdriveKey(");
      bool __first = true;
      if (__isset.distance) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("Distance: ");
        __sb.Append(Distance);
      }
      if (__isset.surface) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("Surface: ");
        __sb.Append(Surface);
      }
      __sb.Append(")");
      return __sb.ToString();
    }

  }

}
