/*
 * Holds an opponent, their car, race details, a special appearance number and a traffic-light
 * flag, and moves them to and from a Thrift protocol stream. Each property setter raises a
 * matching flag in __isset. Those flags, not the values, decide which fields Write emits, which
 * ones Equals and GetHashCode compare, and which ones ToString lists. Read walks the incoming
 * field headers until the stop marker, fills matching properties through their setters and skips
 * anything it does not recognise. Write followed by Read on a new instance therefore restores the
 * same flagged fields. Reference-typed fields also need a non-null value to be written.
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
  public partial class OpponentGame : TBase
  {
    private Opponent _opponent;
    private OpponentCar _opponentCar;
    private RaceDetails _raceDetails;
    private SpecialAppearance _specialAppearance;
    private bool _withTrafficLight;

    public OpponentGame() {
    }

    /// <summary>
    /// Each setter marks its field as set even when the value is null or a default such as false.
    /// So WithTrafficLight = false is sent, while a WithTrafficLight that was never assigned is
    /// not.
    /// </summary>
    public Opponent Opponent {
      get { return _opponent; }
      set { __isset.opponent = true; this._opponent = value; }
    }

    public OpponentCar OpponentCar {
      get { return _opponentCar; }
      set { __isset.opponentCar = true; this._opponentCar = value; }
    }

    public RaceDetails RaceDetails {
      get { return _raceDetails; }
      set { __isset.raceDetails = true; this._raceDetails = value; }
    }

    public SpecialAppearance SpecialAppearance {
      get { return _specialAppearance; }
      set { __isset.specialAppearance = true; this._specialAppearance = value; }
    }

    public bool WithTrafficLight {
      get { return _withTrafficLight; }
      set { __isset.withTrafficLight = true; this._withTrafficLight = value; }
    }


    /// <summary>
    /// This struct is public and mutable. Clearing a flag here hides the field from Write, Equals,
    /// GetHashCode and ToString, while the stored value stays in place.
    /// </summary>
    public Isset __isset;
    [Serializable]
    public struct Isset {
      public bool opponent;
      public bool opponentCar;
      public bool raceDetails;
      public bool specialAppearance;
      public bool withTrafficLight;
    }

    /// <summary>
    /// Fields may arrive in any order, and each one is applied through its setter. Fields absent
    /// from the input keep whatever this instance held before, so reading into a new instance is
    /// what makes them come out unset.
    /// </summary>
    public void Read (TProtocol iprot)
    {
      iprot.ReadStructBegin();
      while (true)
      {
        TField field = iprot.ReadFieldBegin();
        // The stop marker that Write emits ends the struct; without this check the loop would read
        // past the struct's last field.
        if (field.Type == TType.Stop) { 
          break;
        }
        switch (field.ID)
        {
          // A known ID is used only when its wire type matches. A mismatched value is skipped so
          // the stream stays aligned, and the field keeps its previous state.
          case 1:
            if (field.Type == TType.Struct) {
              // A new Opponent is created for every occurrence, so the nested read never merges
              // into an object held from earlier.
              Opponent = new Opponent();
              Opponent.Read(iprot);
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 2:
            if (field.Type == TType.Struct) {
              OpponentCar = new OpponentCar();
              OpponentCar.Read(iprot);
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 3:
            if (field.Type == TType.Struct) {
              RaceDetails = new RaceDetails();
              RaceDetails.Read(iprot);
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 4:
            if (field.Type == TType.I32) {
              // The number read is cast without a range check, so a value with no named
              // SpecialAppearance member is still stored and flagged.
              SpecialAppearance = (SpecialAppearance)iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 5:
            if (field.Type == TType.Bool) {
              WithTrafficLight = iprot.ReadBool();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          // Unknown IDs are consumed by their type and ignored, so the reader accepts fields it
          // has no property for.
          default: 
            TProtocolUtil.Skip(iprot, field.Type);
            break;
        }
        iprot.ReadFieldEnd();
      }
      iprot.ReadStructEnd();
    }

    public void Write(TProtocol oprot) {
      TStruct struc = new TStruct("OpponentGame");
      oprot.WriteStructBegin(struc);
      // One TField is reused for every field, because each block sets Name, Type and ID before
      // writing its header.
      TField field = new TField();
      // Reference fields need both the flag and a non-null value. One set to null is left out, so
      // a reader of this output sees it as unset.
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
      if (RaceDetails != null && __isset.raceDetails) {
        field.Name = "raceDetails";
        field.Type = TType.Struct;
        field.ID = 3;
        oprot.WriteFieldBegin(field);
        RaceDetails.Write(oprot);
        oprot.WriteFieldEnd();
      }
      // Value fields have no null check; once flagged they are written, even when their value is
      // 0.
      if (__isset.specialAppearance) {
        field.Name = "specialAppearance";
        field.Type = TType.I32;
        field.ID = 4;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32((int)SpecialAppearance);
        oprot.WriteFieldEnd();
      }
      if (__isset.withTrafficLight) {
        field.Name = "withTrafficLight";
        field.Type = TType.Bool;
        field.ID = 5;
        oprot.WriteFieldBegin(field);
        oprot.WriteBool(WithTrafficLight);
        oprot.WriteFieldEnd();
      }
      // Fields go out in ascending ID order and are closed by the stop marker that Read's loop
      // waits for.
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    /// <summary>
    /// Two instances match only when the same fields are flagged and each flagged pair is equal.
    /// For example, one with WithTrafficLight set to false and one that never set it are unequal.
    /// </summary>
    public override bool Equals(object that) {
      var other = that as OpponentGame;
      if (other == null) return false;
      if (ReferenceEquals(this, other)) return true;
      return ((__isset.opponent == other.__isset.opponent) && ((!__isset.opponent) || (System.Object.Equals(Opponent, other.Opponent))))
        && ((__isset.opponentCar == other.__isset.opponentCar) && ((!__isset.opponentCar) || (System.Object.Equals(OpponentCar, other.OpponentCar))))
        && ((__isset.raceDetails == other.__isset.raceDetails) && ((!__isset.raceDetails) || (System.Object.Equals(RaceDetails, other.RaceDetails))))
        && ((__isset.specialAppearance == other.__isset.specialAppearance) && ((!__isset.specialAppearance) || (System.Object.Equals(SpecialAppearance, other.SpecialAppearance))))
        && ((__isset.withTrafficLight == other.__isset.withTrafficLight) && ((!__isset.withTrafficLight) || (System.Object.Equals(WithTrafficLight, other.WithTrafficLight))));
    }

    /// <summary>
    /// Each field is folded in as hash * 397 XOR fieldHash, with 0 for an unflagged field. With
    /// only WithTrafficLight set to true, the first four steps stay 0 and the result is 0 ^ 1 = 1.
    /// </summary>
    public override int GetHashCode() {
      int hashcode = 0;
      unchecked {
        hashcode = (hashcode * 397) ^ (!__isset.opponent ? 0 : Opponent.GetHashCode());
        hashcode = (hashcode * 397) ^ (!__isset.opponentCar ? 0 : OpponentCar.GetHashCode());
        hashcode = (hashcode * 397) ^ (!__isset.raceDetails ? 0 : RaceDetails.GetHashCode());
        hashcode = (hashcode * 397) ^ (!__isset.specialAppearance ? 0 : SpecialAppearance.GetHashCode());
        hashcode = (hashcode * 397) ^ (!__isset.withTrafficLight ? 0 : WithTrafficLight.GetHashCode());
      }
      return hashcode;
    }

    /// <summary>
    /// Only flagged fields are listed. __first keeps the separator off the first entry, so an
    /// instance with nothing set prints just the type name and empty parentheses.
    /// </summary>
    public override string ToString() {
      var __sb = new TStringBuilder("OpponentGame(");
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
      if (RaceDetails != null && __isset.raceDetails) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("RaceDetails: ");
        __sb.Append(RaceDetails== null ? "<null>" : RaceDetails.ToString());
      }
      if (__isset.specialAppearance) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("SpecialAppearance: ");
        __sb.Append(SpecialAppearance);
      }
      if (__isset.withTrafficLight) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("WithTrafficLight: ");
        __sb.Append(WithTrafficLight);
      }
      __sb.Append(")");
      return __sb.ToString();
    }

  }

}
