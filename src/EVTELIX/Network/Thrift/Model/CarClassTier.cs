/*
 * Pairs a CarClass with a Tier and serializes both as I32 fields over a Thrift protocol. Setters
 * mark __isset flags, and Read assigns through those setters. The flags then gate Write, Equals,
 * GetHashCode and ToString, so an enum left at its default value is not treated as sent.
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
  public partial class CarClassTier : TBase
  {
    private CarClass _carClass;
    private Tier _tier;

    public CarClassTier() {
    }

    public CarClass CarClass {
      get { return _carClass; }
      set { __isset.carClass = true; this._carClass = value; }
    }

    public Tier Tier {
      get { return _tier; }
      set { __isset.tier = true; this._tier = value; }
    }


    public Isset __isset;
    [Serializable]
    public struct Isset {
      public bool carClass;
      public bool tier;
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
            if (field.Type == TType.I32) {
              // The cast accepts any 32-bit integer, so a number with no named CarClass member is
              // kept as is rather than rejected.
              CarClass = (CarClass)iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 2:
            if (field.Type == TType.I32) {
              // Tier is filled the same way, by a plain cast of the I32 read from the stream.
              Tier = (Tier)iprot.ReadI32();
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

    /// <summary>
    /// Both fields are value types, so only the __isset flags decide whether they are written. Each
    /// enum goes out as its integer value, matching the casts in Read.
    /// </summary>
    public void Write(TProtocol oprot) {
      TStruct struc = new TStruct("CarClassTier");
      oprot.WriteStructBegin(struc);
      TField field = new TField();
      if (__isset.carClass) {
        field.Name = "carClass";
        field.Type = TType.I32;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32((int)CarClass);
        oprot.WriteFieldEnd();
      }
      if (__isset.tier) {
        field.Name = "tier";
        field.Type = TType.I32;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32((int)Tier);
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    /// <summary>
    /// Equal when each field is unset on both sides or set on both with the same value. A field set
    /// on only one side makes them unequal.
    /// </summary>
    public override bool Equals(object that) {
      var other = that as CarClassTier;
      if (other == null) return false;
      if (ReferenceEquals(this, other)) return true;
      return ((__isset.carClass == other.__isset.carClass) && ((!__isset.carClass) || (System.Object.Equals(CarClass, other.CarClass))))
        && ((__isset.tier == other.__isset.tier) && ((!__isset.tier) || (System.Object.Equals(Tier, other.Tier))));
    }

    /// <summary>
    /// Example: CarClass = STREET_RACER (1) with Tier unset gives 0*397 ^ 1 = 1, then 1*397 ^ 0 =
    /// 397. With nothing set the result is 0.
    /// </summary>
    public override int GetHashCode() {
      int hashcode = 0;
      unchecked {
        hashcode = (hashcode * 397) ^ (!__isset.carClass ? 0 : CarClass.GetHashCode());
        hashcode = (hashcode * 397) ^ (!__isset.tier ? 0 : Tier.GetHashCode());
      }
      return hashcode;
    }

    /// <summary>
    /// Only flagged fields appear, separated by commas under control of __first. With neither set
    /// the text is CarClassTier().
    /// </summary>
    public override string ToString() {
      var __sb = new TStringBuilder("CarClassTier(");
      bool __first = true;
      if (__isset.carClass) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("CarClass: ");
        __sb.Append(CarClass);
      }
      if (__isset.tier) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("Tier: ");
        __sb.Append(Tier);
      }
      __sb.Append(")");
      return __sb.ToString();
    }

  }

}
