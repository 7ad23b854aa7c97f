/*
 * Holds a Coupon value and an integer amount, both optional, and maps them to Thrift struct fields
 * 1 and 2 of type I32, with Coupon passed through an integer cast each way. Setters flag fields in
 * __isset; Write emits only flagged fields and then the stop marker, and Read accepts them in any
 * order, skipping ids it does not know or fields carrying an unexpected type.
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
  public partial class PrizeCoupon : TBase
  {
    private Coupon _coupon;
    private int _amount;

    public PrizeCoupon() {
    }

    public Coupon Coupon {
      get { return _coupon; }
      set { __isset.coupon = true; this._coupon = value; }
    }

    public int Amount {
      get { return _amount; }
      set { __isset.amount = true; this._amount = value; }
    }


    public Isset __isset;
    [Serializable]
    public struct Isset {
      public bool coupon;
      public bool amount;
    }

    /// <summary>
    /// Read leaves __isset untouched before the loop, so on a reused instance fields absent from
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
              Coupon = (Coupon)iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 2:
            if (field.Type == TType.I32) {
              // Going through the Amount setter flags the value, so a decoded amount of 0 is still
              // distinguished from one that never arrived.
              Amount = iprot.ReadI32();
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
      TStruct struc = new TStruct("PrizeCoupon");
      oprot.WriteStructBegin(struc);
      TField field = new TField();
      if (__isset.coupon) {
        field.Name = "coupon";
        field.Type = TType.I32;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32((int)Coupon);
        oprot.WriteFieldEnd();
      }
      if (__isset.amount) {
        field.Name = "amount";
        field.Type = TType.I32;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(Amount);
        oprot.WriteFieldEnd();
      }
      // Ends the struct's field list so that Read's loop can stop.
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    public override bool Equals(object that) {
      var other = that as PrizeCoupon;
      if (other == null) return false;
      if (ReferenceEquals(this, other)) return true;
      // Both flags must match before the values are looked at; set fields then need equal values,
      // while unset ones are ignored.
      return ((__isset.coupon == other.__isset.coupon) && ((!__isset.coupon) || (System.Object.Equals(Coupon, other.Coupon))))
        && ((__isset.amount == other.__isset.amount) && ((!__isset.amount) || (System.Object.Equals(Amount, other.Amount))));
    }

    public override int GetHashCode() {
      int hashcode = 0;
      unchecked {
        // With coupon unset and Amount 4, the first step leaves 0 and the second gives 0*397 ^ 4 =
        // 4.
        hashcode = (hashcode * 397) ^ (!__isset.coupon ? 0 : Coupon.GetHashCode());
        hashcode = (hashcode * 397) ^ (!__isset.amount ? 0 : Amount.GetHashCode());
      }
      return hashcode;
    }

    public override string ToString() {
      var __sb = new TStringBuilder("PrizeCoupon(");
      bool __first = true;
      if (__isset.coupon) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("Coupon: ");
        __sb.Append(Coupon);
      }
      if (__isset.amount) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("Amount: ");
        __sb.Append(Amount);
      }
      __sb.Append(")");
      return __sb.ToString();
    }

  }

}
