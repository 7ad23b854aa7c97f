/*
 * Holds five optional integer values, named power, grip, shift time, weight and nitro, and encodes
 * them as Thrift I32 fields 1 to 5. Each setter flags its field in __isset. Write, Equals,
 * GetHashCode and ToString all consult those flags, so a value counts only once it has been
 * assigned. Reading into a new instance leaves every field the input omits unflagged and at zero.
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
  public partial class UpgradePotential : TBase
  {
    /// <summary>
    /// All five values are plain ints with no range enforced by this class, so zero and negative
    /// numbers are stored and sent like any other.
    /// </summary>
    private int _power;
    private int _grip;
    private int _shiftTime;
    private int _weight;
    private int _nitro;

    public UpgradePotential() {
    }

    public int Power {
      get { return _power; }
      set { __isset.power = true; this._power = value; }
    }

    public int Grip {
      get { return _grip; }
      set { __isset.grip = true; this._grip = value; }
    }

    public int ShiftTime {
      get { return _shiftTime; }
      set { __isset.shiftTime = true; this._shiftTime = value; }
    }

    public int Weight {
      get { return _weight; }
      set { __isset.weight = true; this._weight = value; }
    }

    public int Nitro {
      get { return _nitro; }
      set { __isset.nitro = true; this._nitro = value; }
    }


    /// <summary>
    /// Presence flags, one per field, all false until the matching setter runs. A public field, so
    /// a flag can also be cleared by hand.
    /// </summary>
    public Isset __isset;
    [Serializable]
    public struct Isset {
      public bool power;
      public bool grip;
      public bool shiftTime;
      public bool weight;
      public bool nitro;
    }

    /// <summary>
    /// The loop ends only on a Stop field. IDs 1 to 5 map to Power, Grip, ShiftTime, Weight and
    /// Nitro in that order. Anything else is skipped, including a known ID with a non-I32 type.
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
              Power = iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 2:
            if (field.Type == TType.I32) {
              Grip = iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 3:
            if (field.Type == TType.I32) {
              ShiftTime = iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 4:
            if (field.Type == TType.I32) {
              Weight = iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 5:
            if (field.Type == TType.I32) {
              Nitro = iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          // IDs above 5 are consumed and discarded here, so a peer that sends extra fields does
          // not break decoding.
          default: 
            TProtocolUtil.Skip(iprot, field.Type);
            break;
        }
        iprot.ReadFieldEnd();
      }
      iprot.ReadStructEnd();
    }

    /// <summary>
    /// Emits flagged fields in ID order, whatever order they were assigned in, and ends with Stop.
    /// </summary>
    public void Write(TProtocol oprot) {
      TStruct struc = new TStruct("UpgradePotential");
      oprot.WriteStructBegin(struc);
      TField field = new TField();
      if (__isset.power) {
        field.Name = "power";
        field.Type = TType.I32;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(Power);
        oprot.WriteFieldEnd();
      }
      if (__isset.grip) {
        field.Name = "grip";
        field.Type = TType.I32;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(Grip);
        oprot.WriteFieldEnd();
      }
      if (__isset.shiftTime) {
        field.Name = "shiftTime";
        field.Type = TType.I32;
        field.ID = 3;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(ShiftTime);
        oprot.WriteFieldEnd();
      }
      if (__isset.weight) {
        field.Name = "weight";
        field.Type = TType.I32;
        field.ID = 4;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(Weight);
        oprot.WriteFieldEnd();
      }
      if (__isset.nitro) {
        field.Name = "nitro";
        field.Type = TType.I32;
        field.ID = 5;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(Nitro);
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    /// <summary>
    /// Values of unflagged fields never take part. Two instances that both leave Grip unflagged
    /// match on Grip even if their stored numbers differ.
    /// </summary>
    public override bool Equals(object that) {
      var other = that as UpgradePotential;
      if (other == null) return false;
      if (ReferenceEquals(this, other)) return true;
      return ((__isset.power == other.__isset.power) && ((!__isset.power) || (System.Object.Equals(Power, other.Power))))
        && ((__isset.grip == other.__isset.grip) && ((!__isset.grip) || (System.Object.Equals(Grip, other.Grip))))
        && ((__isset.shiftTime == other.__isset.shiftTime) && ((!__isset.shiftTime) || (System.Object.Equals(ShiftTime, other.ShiftTime))))
        && ((__isset.weight == other.__isset.weight) && ((!__isset.weight) || (System.Object.Equals(Weight, other.Weight))))
        && ((__isset.nitro == other.__isset.nitro) && ((!__isset.nitro) || (System.Object.Equals(Nitro, other.Nitro))));
    }

    /// <summary>
    /// Uses the same multiply-by-397 and XOR fold as the other models, with unflagged fields adding
    /// 0. With only Power = 3 flagged, the result is 3 multiplied by 397 four more times, wrapped
    /// to 32 bits by the unchecked block.
    /// </summary>
    public override int GetHashCode() {
      int hashcode = 0;
      unchecked {
        hashcode = (hashcode * 397) ^ (!__isset.power ? 0 : Power.GetHashCode());
        hashcode = (hashcode * 397) ^ (!__isset.grip ? 0 : Grip.GetHashCode());
        hashcode = (hashcode * 397) ^ (!__isset.shiftTime ? 0 : ShiftTime.GetHashCode());
        hashcode = (hashcode * 397) ^ (!__isset.weight ? 0 : Weight.GetHashCode());
        hashcode = (hashcode * 397) ^ (!__isset.nitro ? 0 : Nitro.GetHashCode());
      }
      return hashcode;
    }

    /// <summary>
    /// Prints flagged fields in ID order, for example "UpgradePotential(Power: 3, Nitro: 1)", with
    /// no comma before the first entry.
    /// </summary>
    public override string ToString() {
      var __sb = new TStringBuilder("UpgradePotential(");
      bool __first = true;
      if (__isset.power) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("Power: ");
        __sb.Append(Power);
      }
      if (__isset.grip) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("Grip: ");
        __sb.Append(Grip);
      }
      if (__isset.shiftTime) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("ShiftTime: ");
        __sb.Append(ShiftTime);
      }
      if (__isset.weight) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("Weight: ");
        __sb.Append(Weight);
      }
      if (__isset.nitro) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("Nitro: ");
        __sb.Append(Nitro);
      }
      __sb.Append(")");
      return __sb.ToString();
    }

  }

}
