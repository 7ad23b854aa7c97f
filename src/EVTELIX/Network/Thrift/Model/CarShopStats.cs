/*
 * Holds five integer statistics for a car shop listing as a Thrift struct, fields 1 to 5 in the
 * order Power, Weight, Grip, Time60mphInMillis and Time14mileInMillis. All are 32-bit integers,
 * and no units or ranges are enforced here. Setters raise __isset flags, which alone decide what
 * Write emits, what Equals and GetHashCode consider and what ToString prints. Read restores the
 * values by field ID, so the numbering must match the peer's.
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
  public partial class CarShopStats : TBase
  {
    /// <summary>
    /// Writing these backing fields directly leaves __isset false, so the value would be neither
    /// serialized nor compared.
    /// </summary>
    private int _power;
    private int _weight;
    private int _grip;
    private int _time60mphInMillis;
    private int _time14mileInMillis;

    public CarShopStats() {
    }

    public int Power {
      get { return _power; }
      set { __isset.power = true; this._power = value; }
    }

    public int Weight {
      get { return _weight; }
      set { __isset.weight = true; this._weight = value; }
    }

    public int Grip {
      get { return _grip; }
      set { __isset.grip = true; this._grip = value; }
    }

    public int Time60mphInMillis {
      get { return _time60mphInMillis; }
      set { __isset.time60mphInMillis = true; this._time60mphInMillis = value; }
    }

    public int Time14mileInMillis {
      get { return _time14mileInMillis; }
      set { __isset.time14mileInMillis = true; this._time14mileInMillis = value; }
    }


    /// <summary>
    /// Presence flags; an unset field is treated as absent everywhere, even though its backing
    /// value is 0.
    /// </summary>
    public Isset __isset;
    [Serializable]
    public struct Isset {
      public bool power;
      public bool weight;
      public bool grip;
      public bool time60mphInMillis;
      public bool time14mileInMillis;
    }

    /// <summary>
    /// Reads until the Stop marker; unknown IDs and mismatched wire types are skipped, and fields
    /// absent from the stream keep any earlier value and flag.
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
              // A Power sent as any type other than I32, such as I64, is skipped, leaving Power
              // unset rather than truncated.
              Power = iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 2:
            if (field.Type == TType.I32) {
              Weight = iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 3:
            if (field.Type == TType.I32) {
              Grip = iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 4:
            if (field.Type == TType.I32) {
              Time60mphInMillis = iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 5:
            if (field.Type == TType.I32) {
              Time14mileInMillis = iprot.ReadI32();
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
      TStruct struc = new TStruct("CarShopStats");
      oprot.WriteStructBegin(struc);
      // One TField is reused; each block overwrites name, type and ID before WriteFieldBegin.
      TField field = new TField();
      // A flagged zero is written like any other value; only an unset flag omits the field.
      if (__isset.power) {
        field.Name = "power";
        field.Type = TType.I32;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(Power);
        oprot.WriteFieldEnd();
      }
      if (__isset.weight) {
        field.Name = "weight";
        field.Type = TType.I32;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(Weight);
        oprot.WriteFieldEnd();
      }
      if (__isset.grip) {
        field.Name = "grip";
        field.Type = TType.I32;
        field.ID = 3;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(Grip);
        oprot.WriteFieldEnd();
      }
      if (__isset.time60mphInMillis) {
        field.Name = "time60mphInMillis";
        field.Type = TType.I32;
        field.ID = 4;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(Time60mphInMillis);
        oprot.WriteFieldEnd();
      }
      if (__isset.time14mileInMillis) {
        field.Name = "time14mileInMillis";
        field.Type = TType.I32;
        field.ID = 5;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(Time14mileInMillis);
        oprot.WriteFieldEnd();
      }
      // The Stop marker ends the struct and is what ends the loop in Read.
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    public override bool Equals(object that) {
      var other = that as CarShopStats;
      if (other == null) return false;
      if (ReferenceEquals(this, other)) return true;
      // Each field needs matching presence and, when present, equal value; Grip set to 0 differs
      // from Grip never set.
      return ((__isset.power == other.__isset.power) && ((!__isset.power) || (System.Object.Equals(Power, other.Power))))
        && ((__isset.weight == other.__isset.weight) && ((!__isset.weight) || (System.Object.Equals(Weight, other.Weight))))
        && ((__isset.grip == other.__isset.grip) && ((!__isset.grip) || (System.Object.Equals(Grip, other.Grip))))
        && ((__isset.time60mphInMillis == other.__isset.time60mphInMillis) && ((!__isset.time60mphInMillis) || (System.Object.Equals(Time60mphInMillis, other.Time60mphInMillis))))
        && ((__isset.time14mileInMillis == other.__isset.time14mileInMillis) && ((!__isset.time14mileInMillis) || (System.Object.Equals(Time14mileInMillis, other.Time14mileInMillis))));
    }

    public override int GetHashCode() {
      int hashcode = 0;
      unchecked {
        // Multiply-by-397 then XOR, wrapping on overflow. With only Power = 1 set: 1, 397, 157609,
        // 62570773, then 62570773*397 wraps to -929206895.
        hashcode = (hashcode * 397) ^ (!__isset.power ? 0 : Power.GetHashCode());
        hashcode = (hashcode * 397) ^ (!__isset.weight ? 0 : Weight.GetHashCode());
        hashcode = (hashcode * 397) ^ (!__isset.grip ? 0 : Grip.GetHashCode());
        hashcode = (hashcode * 397) ^ (!__isset.time60mphInMillis ? 0 : Time60mphInMillis.GetHashCode());
        hashcode = (hashcode * 397) ^ (!__isset.time14mileInMillis ? 0 : Time14mileInMillis.GetHashCode());
      }
      return hashcode;
    }

    public override string ToString() {
      var __sb = new TStringBuilder("CarShopStats(");
      bool __first = true;
      // Only flagged fields are printed, for example CarShopStats(Power: 1, Grip: 3) when Weight
      // and both times are unset.
      if (__isset.power) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("Power: ");
        __sb.Append(Power);
      }
      if (__isset.weight) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("Weight: ");
        __sb.Append(Weight);
      }
      if (__isset.grip) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("Grip: ");
        __sb.Append(Grip);
      }
      if (__isset.time60mphInMillis) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("Time60mphInMillis: ");
        __sb.Append(Time60mphInMillis);
      }
      if (__isset.time14mileInMillis) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("Time14mileInMillis: ");
        __sb.Append(Time14mileInMillis);
      }
      __sb.Append(")");
      return __sb.ToString();
    }

  }

}
