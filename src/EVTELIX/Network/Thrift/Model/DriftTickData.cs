/*
 * Carries one per-tick sample: the tick number, four control inputs as doubles, position and Euler
 * angles as Vector3Q structs, and the current and total score, under field IDs 1 to 9. Assigning a
 * property flags it in __isset. Write sends only flagged fields, skipping the two struct fields
 * when they are null. Read restores fields by ID and wire type until the Stop marker. Equals and
 * GetHashCode combine flags with values, so two samples holding the same numbers but different
 * flags differ.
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
  public partial class DriftTickData : TBase
  {
    /// <summary>
    /// Tick is sent as I32 and read back only when the wire type is I32. This class enforces no
    /// ordering or range between successive ticks.
    /// </summary>
    private int _tick;
    /// <summary>
    /// The four inputs are doubles with no clamping here, so whatever range the sender uses is kept
    /// exactly.
    /// </summary>
    private double _acceleration;
    private double _brake;
    private double _handBrake;
    private double _steering;
    /// <summary>
    /// Position and EulerAngles are references that Read replaces with new instances. A caller
    /// still holding the old object will not see the new values.
    /// </summary>
    private Vector3Q _position;
    private Vector3Q _eulerAngles;
    private int _score;
    private int _totalScore;

    public DriftTickData() {
    }

    /// <summary>
    /// Apart from direct writes to __isset, the setters are the only way to raise a flag. Reading
    /// an unset property returns its default of 0, 0.0 or null.
    /// </summary>
    public int Tick {
      get { return _tick; }
      set { __isset.tick = true; this._tick = value; }
    }

    public double Acceleration {
      get { return _acceleration; }
      set { __isset.acceleration = true; this._acceleration = value; }
    }

    public double Brake {
      get { return _brake; }
      set { __isset.brake = true; this._brake = value; }
    }

    public double HandBrake {
      get { return _handBrake; }
      set { __isset.handBrake = true; this._handBrake = value; }
    }

    public double Steering {
      get { return _steering; }
      set { __isset.steering = true; this._steering = value; }
    }

    public Vector3Q Position {
      get { return _position; }
      set { __isset.position = true; this._position = value; }
    }

    public Vector3Q EulerAngles {
      get { return _eulerAngles; }
      set { __isset.eulerAngles = true; this._eulerAngles = value; }
    }

    public int Score {
      get { return _score; }
      set { __isset.score = true; this._score = value; }
    }

    public int TotalScore {
      get { return _totalScore; }
      set { __isset.totalScore = true; this._totalScore = value; }
    }


    /// <summary>
    /// All nine flags are false on a new instance, so an empty DriftTickData writes only the Stop
    /// marker.
    /// </summary>
    public Isset __isset;
    [Serializable]
    public struct Isset {
      public bool tick;
      public bool acceleration;
      public bool brake;
      public bool handBrake;
      public bool steering;
      public bool position;
      public bool eulerAngles;
      public bool score;
      public bool totalScore;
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
        // IDs 1 to 9 map one to one onto the properties. Any other ID, or a right ID with the
        // wrong type, is skipped, and that property and its flag stay as they were.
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
            // The double fields require TType.Double. A sender that encodes an input as I32 has it
            // skipped, not converted.
            if (field.Type == TType.Double) {
              Acceleration = iprot.ReadDouble();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 3:
            if (field.Type == TType.Double) {
              Brake = iprot.ReadDouble();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 4:
            if (field.Type == TType.Double) {
              HandBrake = iprot.ReadDouble();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 5:
            if (field.Type == TType.Double) {
              Steering = iprot.ReadDouble();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 6:
            if (field.Type == TType.Struct) {
              // The nested struct reads itself from the same protocol, consuming its own fields
              // and Stop marker before control returns to this loop.
              Position = new Vector3Q();
              Position.Read(iprot);
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 7:
            if (field.Type == TType.Struct) {
              EulerAngles = new Vector3Q();
              EulerAngles.Read(iprot);
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 8:
            if (field.Type == TType.I32) {
              // Score and TotalScore are read as separate ints, and nothing here checks that one
              // tracks the other.
              Score = iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 9:
            if (field.Type == TType.I32) {
              TotalScore = iprot.ReadI32();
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
      TStruct struc = new TStruct("DriftTickData");
      oprot.WriteStructBegin(struc);
      // One TField object is reused for every field. Each block overwrites Name, Type and ID
      // before WriteFieldBegin, so a block that skipped an assignment would carry the previous
      // field's value.
      TField field = new TField();
      // Fields are written in ID order 1 to 9, each behind its flag, so which bytes appear depends
      // on which properties were assigned, not on their values.
      if (__isset.tick) {
        field.Name = "tick";
        field.Type = TType.I32;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(Tick);
        oprot.WriteFieldEnd();
      }
      if (__isset.acceleration) {
        field.Name = "acceleration";
        field.Type = TType.Double;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        oprot.WriteDouble(Acceleration);
        oprot.WriteFieldEnd();
      }
      if (__isset.brake) {
        field.Name = "brake";
        field.Type = TType.Double;
        field.ID = 3;
        oprot.WriteFieldBegin(field);
        oprot.WriteDouble(Brake);
        oprot.WriteFieldEnd();
      }
      if (__isset.handBrake) {
        field.Name = "handBrake";
        field.Type = TType.Double;
        field.ID = 4;
        oprot.WriteFieldBegin(field);
        oprot.WriteDouble(HandBrake);
        oprot.WriteFieldEnd();
      }
      if (__isset.steering) {
        field.Name = "steering";
        field.Type = TType.Double;
        field.ID = 5;
        oprot.WriteFieldBegin(field);
        oprot.WriteDouble(Steering);
        oprot.WriteFieldEnd();
      }
      // The struct fields also need a non-null value. A flagged null Position is left out of the
      // output.
      if (Position != null && __isset.position) {
        field.Name = "position";
        field.Type = TType.Struct;
        field.ID = 6;
        oprot.WriteFieldBegin(field);
        Position.Write(oprot);
        oprot.WriteFieldEnd();
      }
      if (EulerAngles != null && __isset.eulerAngles) {
        field.Name = "eulerAngles";
        field.Type = TType.Struct;
        field.ID = 7;
        oprot.WriteFieldBegin(field);
        EulerAngles.Write(oprot);
        oprot.WriteFieldEnd();
      }
      if (__isset.score) {
        field.Name = "score";
        field.Type = TType.I32;
        field.ID = 8;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(Score);
        oprot.WriteFieldEnd();
      }
      if (__isset.totalScore) {
        field.Name = "totalScore";
        field.Type = TType.I32;
        field.ID = 9;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(TotalScore);
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    public override bool Equals(object that) {
      var other = that as DriftTickData;
      if (other == null) return false;
      if (ReferenceEquals(this, other)) return true;
      // Doubles compare through boxed Equals, under which NaN equals NaN, so two samples that both
      // hold NaN steering still match.
      return ((__isset.tick == other.__isset.tick) && ((!__isset.tick) || (System.Object.Equals(Tick, other.Tick))))
        && ((__isset.acceleration == other.__isset.acceleration) && ((!__isset.acceleration) || (System.Object.Equals(Acceleration, other.Acceleration))))
        && ((__isset.brake == other.__isset.brake) && ((!__isset.brake) || (System.Object.Equals(Brake, other.Brake))))
        && ((__isset.handBrake == other.__isset.handBrake) && ((!__isset.handBrake) || (System.Object.Equals(HandBrake, other.HandBrake))))
        && ((__isset.steering == other.__isset.steering) && ((!__isset.steering) || (System.Object.Equals(Steering, other.Steering))))
        && ((__isset.position == other.__isset.position) && ((!__isset.position) || (System.Object.Equals(Position, other.Position))))
        && ((__isset.eulerAngles == other.__isset.eulerAngles) && ((!__isset.eulerAngles) || (System.Object.Equals(EulerAngles, other.EulerAngles))))
        && ((__isset.score == other.__isset.score) && ((!__isset.score) || (System.Object.Equals(Score, other.Score))))
        && ((__isset.totalScore == other.__isset.totalScore) && ((!__isset.totalScore) || (System.Object.Equals(TotalScore, other.TotalScore))));
    }

    public override int GetHashCode() {
      int hashcode = 0;
      unchecked {
        // The hash runs nine rounds of multiply-by-397 then XOR. Example with only Tick = 5 set:
        // 5, then 5*397 = 1985, then 1985*397 = 788045, and so on through the six remaining
        // rounds, wrapping silently once the product leaves int range.
        hashcode = (hashcode * 397) ^ (!__isset.tick ? 0 : Tick.GetHashCode());
        hashcode = (hashcode * 397) ^ (!__isset.acceleration ? 0 : Acceleration.GetHashCode());
        hashcode = (hashcode * 397) ^ (!__isset.brake ? 0 : Brake.GetHashCode());
        hashcode = (hashcode * 397) ^ (!__isset.handBrake ? 0 : HandBrake.GetHashCode());
        hashcode = (hashcode * 397) ^ (!__isset.steering ? 0 : Steering.GetHashCode());
        hashcode = (hashcode * 397) ^ (!__isset.position ? 0 : Position.GetHashCode());
        hashcode = (hashcode * 397) ^ (!__isset.eulerAngles ? 0 : EulerAngles.GetHashCode());
        hashcode = (hashcode * 397) ^ (!__isset.score ? 0 : Score.GetHashCode());
        hashcode = (hashcode * 397) ^ (!__isset.totalScore ? 0 : TotalScore.GetHashCode());
      }
      return hashcode;
    }

    public override string ToString() {
      var __sb = new TStringBuilder("DriftTickData(");
      bool __first = true;
      // Only the first printed field lacks the ", " prefix. For example, Tick 5 and Score 10 alone
      // give "DriftTickData(Tick: 5, Score: 10)".
      if (__isset.tick) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("Tick: ");
        __sb.Append(Tick);
      }
      if (__isset.acceleration) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("Acceleration: ");
        __sb.Append(Acceleration);
      }
      if (__isset.brake) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("Brake: ");
        __sb.Append(Brake);
      }
      if (__isset.handBrake) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("HandBrake: ");
        __sb.Append(HandBrake);
      }
      if (__isset.steering) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("Steering: ");
        __sb.Append(Steering);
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
      if (__isset.score) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("Score: ");
        __sb.Append(Score);
      }
      if (__isset.totalScore) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("TotalScore: ");
        __sb.Append(TotalScore);
      }
      // The closing parenthesis is appended even when nothing is set, giving "DriftTickData()".
      __sb.Append(")");
      return __sb.ToString();
    }

  }

}
