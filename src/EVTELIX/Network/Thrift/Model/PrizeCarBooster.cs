/*
 * Pairs a CarBooster value with an integer amount and reads or writes the pair as a Thrift struct.
 * CarBooster travels as a plain I32: Read casts the incoming integer to CarBooster and Write casts
 * it back, so both ends must agree on the numeric values. Setters mark __isset, and those flags
 * gate serialization, equality, hashing and the text form, so a field that was never assigned is
 * left off the wire entirely.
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
  public partial class PrizeCarBooster : TBase
  {
    private CarBooster _carBooster;
    private int _amount;

    public PrizeCarBooster() {
    }

    public CarBooster CarBooster {
      get { return _carBooster; }
      set { __isset.carBooster = true; this._carBooster = value; }
    }

    public int Amount {
      get { return _amount; }
      set { __isset.amount = true; this._amount = value; }
    }


    public Isset __isset;
    [Serializable]
    public struct Isset {
      public bool carBooster;
      public bool amount;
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
              // The integer is cast as received and this code does no range check, so an
              // unrecognised number still lands in CarBooster and is flagged as set.
              CarBooster = (CarBooster)iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 2:
            if (field.Type == TType.I32) {
              Amount = iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          default: 
            TProtocolUtil.Skip(iprot, field.Type);
            break;
        }
        // Called after every field, including skipped ones, so the protocol sees each field closed
        // before the next header is read.
        iprot.ReadFieldEnd();
      }
      iprot.ReadStructEnd();
    }

    public void Write(TProtocol oprot) {
      TStruct struc = new TStruct("PrizeCarBooster");
      oprot.WriteStructBegin(struc);
      TField field = new TField();
      if (__isset.carBooster) {
        field.Name = "carBooster";
        field.Type = TType.I32;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32((int)CarBooster);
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
      // The stop marker ends the field list, and Read's loop breaks on it; without it a reader
      // would keep consuming past the struct.
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    public override bool Equals(object that) {
      var other = that as PrizeCarBooster;
      if (other == null) return false;
      if (ReferenceEquals(this, other)) return true;
      // An unflagged field is ignored in the comparison, so two instances with no fields set are
      // equal even if their stored values differ.
      return ((__isset.carBooster == other.__isset.carBooster) && ((!__isset.carBooster) || (System.Object.Equals(CarBooster, other.CarBooster))))
        && ((__isset.amount == other.__isset.amount) && ((!__isset.amount) || (System.Object.Equals(Amount, other.Amount))));
    }

    public override int GetHashCode() {
      int hashcode = 0;
      unchecked {
        hashcode = (hashcode * 397) ^ (!__isset.carBooster ? 0 : CarBooster.GetHashCode());
        hashcode = (hashcode * 397) ^ (!__isset.amount ? 0 : Amount.GetHashCode());
      }
      return hashcode;
    }

    public override string ToString() {
      var __sb = new TStringBuilder("PrizeCarBooster(");
      bool __first = true;
      if (__isset.carBooster) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("CarBooster: ");
        __sb.Append(CarBooster);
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
