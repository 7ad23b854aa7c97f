/*
 * Holds the properties of one Surface and carries them as Thrift fields 1 to 3, all I32: the
 * surface enum and two integer friction values, FrictionMultiplier and WheelRollFriction. Setters
 * raise __isset flags, and Read fills fields by ID, skipping anything unknown or mistyped. Write,
 * Equals, GetHashCode and ToString consider only flagged fields. Instances are the values stored
 * in SurfaceConfig.Surfaces, where each is read and written right after its map key.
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
  public partial class SurfaceDetails : TBase
  {
    private Surface _surface;
    /// <summary>
    /// Stored and sent as a plain int; this class applies no scaling.
    /// </summary>
    private int _frictionMultiplier;
    private int _wheelRollFriction;

    public SurfaceDetails() {
    }

    public Surface Surface {
      get { return _surface; }
      set { __isset.surface = true; this._surface = value; }
    }

    public int FrictionMultiplier {
      get { return _frictionMultiplier; }
      set { __isset.frictionMultiplier = true; this._frictionMultiplier = value; }
    }

    public int WheelRollFriction {
      get { return _wheelRollFriction; }
      set { __isset.wheelRollFriction = true; this._wheelRollFriction = value; }
    }


    /// <summary>
    /// All three fields are value types, so the flags are the only way to tell an assigned 0 from
    /// an absent field.
    /// </summary>
    public Isset __isset;
    [Serializable]
    public struct Isset {
      public bool surface;
      public bool frictionMultiplier;
      public bool wheelRollFriction;
    }

    /// <summary>
    /// Reading into an existing instance keeps any fields the input lacks, since flags and values
    /// are never reset here.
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
              // The cast accepts any int, so the stored Surface may be a number that no member
              // names.
              Surface = (Surface)iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 2:
            if (field.Type == TType.I32) {
              FrictionMultiplier = iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 3:
            if (field.Type == TType.I32) {
              WheelRollFriction = iprot.ReadI32();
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
      TStruct struc = new TStruct("SurfaceDetails");
      oprot.WriteStructBegin(struc);
      TField field = new TField();
      // Each field is written only when flagged; there is no null case because every field is a
      // value type.
      if (__isset.surface) {
        field.Name = "surface";
        field.Type = TType.I32;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32((int)Surface);
        oprot.WriteFieldEnd();
      }
      if (__isset.frictionMultiplier) {
        field.Name = "frictionMultiplier";
        field.Type = TType.I32;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(FrictionMultiplier);
        oprot.WriteFieldEnd();
      }
      if (__isset.wheelRollFriction) {
        field.Name = "wheelRollFriction";
        field.Type = TType.I32;
        field.ID = 3;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(WheelRollFriction);
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    public override bool Equals(object that) {
      var other = that as SurfaceDetails;
      if (other == null) return false;
      if (ReferenceEquals(this, other)) return true;
      // A field set on one side only makes the objects unequal; a field unset on both sides is
      // ignored, whatever values are stored.
      return ((__isset.surface == other.__isset.surface) && ((!__isset.surface) || (System.Object.Equals(Surface, other.Surface))))
        && ((__isset.frictionMultiplier == other.__isset.frictionMultiplier) && ((!__isset.frictionMultiplier) || (System.Object.Equals(FrictionMultiplier, other.FrictionMultiplier))))
        && ((__isset.wheelRollFriction == other.__isset.wheelRollFriction) && ((!__isset.wheelRollFriction) || (System.Object.Equals(WheelRollFriction, other.WheelRollFriction))));
    }

    /// <summary>
    /// An int hashes to its own value. Example with only FrictionMultiplier = 2 set: the steps give
    /// 0, then 2, then 2*397 ^ 0 = 794; unchecked lets larger values wrap instead of throwing.
    /// </summary>
    public override int GetHashCode() {
      int hashcode = 0;
      unchecked {
        hashcode = (hashcode * 397) ^ (!__isset.surface ? 0 : Surface.GetHashCode());
        hashcode = (hashcode * 397) ^ (!__isset.frictionMultiplier ? 0 : FrictionMultiplier.GetHashCode());
        hashcode = (hashcode * 397) ^ (!__isset.wheelRollFriction ? 0 : WheelRollFriction.GetHashCode());
      }
      return hashcode;
    }

    /// <summary>
    /// An empty instance prints SurfaceDetails(); otherwise flagged fields follow in ID order,
    /// separated by comma and space.
    /// </summary>
    public override string ToString() {
      var __sb = new TStringBuilder("SurfaceDetails(");
      bool __first = true;
      if (__isset.surface) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("Surface: ");
        __sb.Append(Surface);
      }
      if (__isset.frictionMultiplier) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("FrictionMultiplier: ");
        __sb.Append(FrictionMultiplier);
      }
      if (__isset.wheelRollFriction) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("WheelRollFriction: ");
        __sb.Append(WheelRollFriction);
      }
      __sb.Append(")");
      return __sb.ToString();
    }

  }

}
