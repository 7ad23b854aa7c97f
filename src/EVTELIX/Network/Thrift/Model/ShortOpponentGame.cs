/*
 * Serializes one opponent game entry (an opponent, the opponent's car, a distance, three flags and
 * a complexity level) to and from a Thrift protocol stream. Every property setter also raises a
 * matching flag in `__isset`, and those flags decide which fields `Write` emits and which ones
 * `Equals`, `GetHashCode` and `ToString` take into account. `Read` fills the properties through
 * those same setters, so a decoded instance marks as set exactly the fields that came off the wire
 * with the expected type. Nested structs are handed to their own `Read` and `Write` methods on the
 * same protocol, so this struct's bytes and theirs are interleaved in one stream.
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
  public partial class ShortOpponentGame : TBase
  {
    /// <summary>
    /// Backing values for the seven wire fields. A value-type field that was never assigned keeps
    /// its default (false, or the enum's zero value), so only the `__isset` flag tells a default
    /// that was never set apart from one that was.
    /// </summary>
    private Opponent _opponent;
    private ShortOpponentCar _opponentCar;
    private Distance _distance;
    private bool _used;
    private bool _win;
    private bool _withTrafficLight;
    private OpponentComplexity _opponentComplexity;

    /// <summary>
    /// The constructor sets nothing, so all flags start false; writing a fresh instance emits only
    /// the struct header and the stop marker.
    /// </summary>
    public ShortOpponentGame() {
    }

    /// <summary>
    /// Assigning through any setter marks the field as set even when the value is null or a
    /// default. For example, `Win = false` still sets `__isset.win`, so `Write` emits field 5 with
    /// false.
    /// </summary>
    public Opponent Opponent {
      get { return _opponent; }
      set { __isset.opponent = true; this._opponent = value; }
    }

    public ShortOpponentCar OpponentCar {
      get { return _opponentCar; }
      set { __isset.opponentCar = true; this._opponentCar = value; }
    }

    public Distance Distance {
      get { return _distance; }
      set { __isset.distance = true; this._distance = value; }
    }

    public bool Used {
      get { return _used; }
      set { __isset.used = true; this._used = value; }
    }

    public bool Win {
      get { return _win; }
      set { __isset.win = true; this._win = value; }
    }

    public bool WithTrafficLight {
      get { return _withTrafficLight; }
      set { __isset.withTrafficLight = true; this._withTrafficLight = value; }
    }

    public OpponentComplexity OpponentComplexity {
      get { return _opponentComplexity; }
      set { __isset.opponentComplexity = true; this._opponentComplexity = value; }
    }


    /// <summary>
    /// This is a public mutable struct field, so callers can clear a flag directly; that drops the
    /// field from `Write`, `Equals`, `GetHashCode` and `ToString` without changing the stored
    /// value.
    /// </summary>
    public Isset __isset;
    [Serializable]
    public struct Isset {
      public bool opponent;
      public bool opponentCar;
      public bool distance;
      public bool used;
      public bool win;
      public bool withTrafficLight;
      public bool opponentComplexity;
    }

    /// <summary>
    /// Reads fields until the protocol reports a Stop type. It does not clear existing values or
    /// flags first, so on a reused instance a field missing from the stream keeps its earlier value
    /// and flag.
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
        // A field is taken only when both its ID and its wire type match; a known ID with an
        // unexpected type is skipped, and that property is left as it was.
        switch (field.ID)
        {
          case 1:
            if (field.Type == TType.Struct) {
              // A new nested instance is created for every occurrence, so a repeated field 1
              // replaces the earlier opponent instead of merging into it.
              Opponent = new Opponent();
              Opponent.Read(iprot);
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 2:
            if (field.Type == TType.Struct) {
              OpponentCar = new ShortOpponentCar();
              OpponentCar.Read(iprot);
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 3:
            if (field.Type == TType.I32) {
              // The cast from the 32-bit integer does not check that the number is a defined
              // `Distance` member, so any integer from the stream is stored.
              Distance = (Distance)iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 4:
            if (field.Type == TType.Bool) {
              Used = iprot.ReadBool();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 5:
            if (field.Type == TType.Bool) {
              Win = iprot.ReadBool();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 6:
            if (field.Type == TType.Bool) {
              WithTrafficLight = iprot.ReadBool();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 7:
            if (field.Type == TType.I32) {
              OpponentComplexity = (OpponentComplexity)iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          // Unknown field IDs are skipped by type, so a stream holding extra fields still decodes
          // the fields this struct knows about.
          default: 
            TProtocolUtil.Skip(iprot, field.Type);
            break;
        }
        // `ReadFieldEnd` is called for every field that was not the stop marker, including the
        // ones that were skipped.
        iprot.ReadFieldEnd();
      }
      iprot.ReadStructEnd();
    }

    /// <summary>
    /// Emits the set fields in ID order, 1 through 7, then the stop marker that ends the loop in
    /// `Read`.
    /// </summary>
    public void Write(TProtocol oprot) {
      TStruct struc = new TStruct("ShortOpponentGame");
      oprot.WriteStructBegin(struc);
      // One `TField` instance is reused; each block overwrites Name, Type and ID before
      // `WriteFieldBegin`, so the order of those assignments within a block does not matter.
      TField field = new TField();
      // Reference-typed fields need both a non-null value and a raised flag; a set but null
      // `Opponent` is left out of the output altogether.
      if (Opponent != null && __isset.opponent) {
        field.Name = "opponent";
        field.Type = TType.Struct;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        Opponent.Write(oprot);
        oprot.WriteFieldEnd();
      }
      if (OpponentCar != null && __isset.opponentCar) {
        field.Name = "opponentCar";
        field.Type = TType.Struct;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        OpponentCar.Write(oprot);
        oprot.WriteFieldEnd();
      }
      if (__isset.distance) {
        field.Name = "distance";
        field.Type = TType.I32;
        field.ID = 3;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32((int)Distance);
        oprot.WriteFieldEnd();
      }
      if (__isset.used) {
        field.Name = "used";
        field.Type = TType.Bool;
        field.ID = 4;
        oprot.WriteFieldBegin(field);
        oprot.WriteBool(Used);
        oprot.WriteFieldEnd();
      }
      if (__isset.win) {
        field.Name = "win";
        field.Type = TType.Bool;
        field.ID = 5;
        oprot.WriteFieldBegin(field);
        oprot.WriteBool(Win);
        oprot.WriteFieldEnd();
      }
      if (__isset.withTrafficLight) {
        field.Name = "withTrafficLight";
        field.Type = TType.Bool;
        field.ID = 6;
        oprot.WriteFieldBegin(field);
        oprot.WriteBool(WithTrafficLight);
        oprot.WriteFieldEnd();
      }
      if (__isset.opponentComplexity) {
        field.Name = "opponentComplexity";
        field.Type = TType.I32;
        field.ID = 7;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32((int)OpponentComplexity);
        oprot.WriteFieldEnd();
      }
      // Without this stop marker, a reader looping on `ReadFieldBegin` would run on into whatever
      // data follows.
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    /// <summary>
    /// Two instances are equal only if every field has the same set flag and, where it is set, an
    /// equal value. For example, one with `Win` unset and one with `Win` set to false are not
    /// equal, even though both store false.
    /// </summary>
    public override bool Equals(object that) {
      var other = that as ShortOpponentGame;
      if (other == null) return false;
      if (ReferenceEquals(this, other)) return true;
      return ((__isset.opponent == other.__isset.opponent) && ((!__isset.opponent) || (System.Object.Equals(Opponent, other.Opponent))))
        && ((__isset.opponentCar == other.__isset.opponentCar) && ((!__isset.opponentCar) || (System.Object.Equals(OpponentCar, other.OpponentCar))))
        && ((__isset.distance == other.__isset.distance) && ((!__isset.distance) || (System.Object.Equals(Distance, other.Distance))))
        && ((__isset.used == other.__isset.used) && ((!__isset.used) || (System.Object.Equals(Used, other.Used))))
        && ((__isset.win == other.__isset.win) && ((!__isset.win) || (System.Object.Equals(Win, other.Win))))
        && ((__isset.withTrafficLight == other.__isset.withTrafficLight) && ((!__isset.withTrafficLight) || (System.Object.Equals(WithTrafficLight, other.WithTrafficLight))))
        && ((__isset.opponentComplexity == other.__isset.opponentComplexity) && ((!__isset.opponentComplexity) || (System.Object.Equals(OpponentComplexity, other.OpponentComplexity))));
    }

    /// <summary>
    /// Hashes fields in ID order. Each step multiplies by 397 and XORs in the field's hash, or 0 if
    /// the field is unset. The `unchecked` block lets the product wrap instead of throwing. For
    /// example, with only `Used` and `Win` set to true, the steps yield 0, 0, 0, 1, 396, 157212 and
    /// finally 62413164.
    /// </summary>
    public override int GetHashCode() {
      int hashcode = 0;
      unchecked {
        hashcode = (hashcode * 397) ^ (!__isset.opponent ? 0 : Opponent.GetHashCode());
        hashcode = (hashcode * 397) ^ (!__isset.opponentCar ? 0 : OpponentCar.GetHashCode());
        hashcode = (hashcode * 397) ^ (!__isset.distance ? 0 : Distance.GetHashCode());
        hashcode = (hashcode * 397) ^ (!__isset.used ? 0 : Used.GetHashCode());
        hashcode = (hashcode * 397) ^ (!__isset.win ? 0 : Win.GetHashCode());
        hashcode = (hashcode * 397) ^ (!__isset.withTrafficLight ? 0 : WithTrafficLight.GetHashCode());
        hashcode = (hashcode * 397) ^ (!__isset.opponentComplexity ? 0 : OpponentComplexity.GetHashCode());
      }
      return hashcode;
    }

    public override string ToString() {
      var __sb = new TStringBuilder("ShortOpponentGame(");
      // `__first` keeps a comma from going before the first printed field; unset fields, and null
      // reference fields, are not printed at all.
      bool __first = true;
      if (Opponent != null && __isset.opponent) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("Opponent: ");
        __sb.Append(Opponent== null ? "<null>" : Opponent.ToString());
      }
      if (OpponentCar != null && __isset.opponentCar) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("OpponentCar: ");
        __sb.Append(OpponentCar== null ? "<null>" : OpponentCar.ToString());
      }
      if (__isset.distance) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("Distance: ");
        __sb.Append(Distance);
      }
      if (__isset.used) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("Used: ");
        __sb.Append(Used);
      }
      if (__isset.win) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("Win: ");
        __sb.Append(Win);
      }
      if (__isset.withTrafficLight) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("WithTrafficLight: ");
        __sb.Append(WithTrafficLight);
      }
      if (__isset.opponentComplexity) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("OpponentComplexity: ");
        __sb.Append(OpponentComplexity);
      }
      __sb.Append(")");
      return __sb.ToString();
    }

  }

}
