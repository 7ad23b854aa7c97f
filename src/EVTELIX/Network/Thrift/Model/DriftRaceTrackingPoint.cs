/*
 * Holds one sample along a car's drift-race path (a tick count with a Vector3Q position and
 * heading) and serializes it over a Thrift protocol. Setters flag fields in __isset, and those
 * flags govern what Write sends and what Equals, GetHashCode and ToString look at. The two
 * Vector3Q fields are nested structs that read and write themselves inside this struct's fields 2
 * and 3.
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
  public partial class DriftRaceTrackingPoint : TBase
  {
    private int _tick;
    private Vector3Q _position;
    private Vector3Q _heading;

    public DriftRaceTrackingPoint() {
    }

    public int Tick {
      get { return _tick; }
      set { __isset.tick = true; this._tick = value; }
    }

    public Vector3Q Position {
      get { return _position; }
      set { __isset.position = true; this._position = value; }
    }

    public Vector3Q Heading {
      get { return _heading; }
      set { __isset.heading = true; this._heading = value; }
    }


    /// <summary>
    /// Flags start false. Tick = 0 still flags tick, so field 1 is written with value 0 rather than
    /// omitted.
    /// </summary>
    public Isset __isset;
    [Serializable]
    public struct Isset {
      public bool tick;
      public bool position;
      public bool heading;
    }

    /// <summary>
    /// Reads until the Stop marker, skipping unknown IDs and mismatched types. Fields absent from
    /// the stream keep their prior values and flags.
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
              Tick = iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 2:
            if (field.Type == TType.Struct) {
              // A new Vector3Q replaces any earlier one before reading, so a reused instance does
              // not mix old and new coordinates.
              Position = new Vector3Q();
              Position.Read(iprot);
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 3:
            if (field.Type == TType.Struct) {
              Heading = new Vector3Q();
              Heading.Read(iprot);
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
      TStruct struc = new TStruct("DriftRaceTrackingPoint");
      oprot.WriteStructBegin(struc);
      TField field = new TField();
      // Tick is an int, so only its flag decides; the Vector3Q fields below also need a non-null
      // value.
      if (__isset.tick) {
        field.Name = "tick";
        field.Type = TType.I32;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(Tick);
        oprot.WriteFieldEnd();
      }
      if (Position != null && __isset.position) {
        field.Name = "position";
        field.Type = TType.Struct;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        Position.Write(oprot);
        oprot.WriteFieldEnd();
      }
      if (Heading != null && __isset.heading) {
        field.Name = "heading";
        field.Type = TType.Struct;
        field.ID = 3;
        oprot.WriteFieldBegin(field);
        Heading.Write(oprot);
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    public override bool Equals(object that) {
      var other = that as DriftRaceTrackingPoint;
      if (other == null) return false;
      if (ReferenceEquals(this, other)) return true;
      // Each field matches only if both flags agree and, when set, the values are equal. Position
      // and Heading use Vector3Q's own Equals.
      return ((__isset.tick == other.__isset.tick) && ((!__isset.tick) || (System.Object.Equals(Tick, other.Tick))))
        && ((__isset.position == other.__isset.position) && ((!__isset.position) || (System.Object.Equals(Position, other.Position))))
        && ((__isset.heading == other.__isset.heading) && ((!__isset.heading) || (System.Object.Equals(Heading, other.Heading))));
    }

    public override int GetHashCode() {
      int hashcode = 0;
      unchecked {
        // Example: with only Tick = 2 set, the steps give 0*397 ^ 2 = 2, then 2*397 = 794, then
        // 794*397 = 315218.
        hashcode = (hashcode * 397) ^ (!__isset.tick ? 0 : Tick.GetHashCode());
        hashcode = (hashcode * 397) ^ (!__isset.position ? 0 : Position.GetHashCode());
        hashcode = (hashcode * 397) ^ (!__isset.heading ? 0 : Heading.GetHashCode());
      }
      return hashcode;
    }

    public override string ToString() {
      var __sb = new TStringBuilder("DriftRaceTrackingPoint(");
      bool __first = true;
      // __first adds ", " only before the second and later fields, giving for example
      // DriftRaceTrackingPoint(Tick: 2).
      if (__isset.tick) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("Tick: ");
        __sb.Append(Tick);
      }
      if (Position != null && __isset.position) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("Position: ");
        __sb.Append(Position== null ? "<null>" : Position.ToString());
      }
      if (Heading != null && __isset.heading) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("Heading: ");
        __sb.Append(Heading== null ? "<null>" : Heading.ToString());
      }
      __sb.Append(")");
      return __sb.ToString();
    }

  }

}
