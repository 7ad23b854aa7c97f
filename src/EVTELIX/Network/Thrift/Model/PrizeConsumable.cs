/*
 * Binds a Consumable value to an integer amount and reads or writes them as Thrift struct fields 1
 * and 2. Consumable has no wire type of its own here: it is cast to and from a 32-bit integer, so
 * sender and receiver need the same numbering. Each setter raises its __isset flag, and every
 * other member checks those flags before touching a value, so unset fields are neither sent,
 * compared, hashed nor printed.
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
  public partial class PrizeConsumable : TBase
  {
    private Consumable _consumable;
    private int _amount;

    public PrizeConsumable() {
    }

    public Consumable Consumable {
      get { return _consumable; }
      set { __isset.consumable = true; this._consumable = value; }
    }

    public int Amount {
      get { return _amount; }
      set { __isset.amount = true; this._amount = value; }
    }


    /// <summary>
    /// Isset is a struct held in a field, so obj.__isset.amount = false changes this object's own
    /// flag directly; a change made on a copied Isset would not reach the object.
    /// </summary>
    public Isset __isset;
    [Serializable]
    public struct Isset {
      public bool consumable;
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
              // Whatever integer arrives is converted by the cast alone, with no check in this
              // code, and the field is flagged.
              Consumable = (Consumable)iprot.ReadI32();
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
        iprot.ReadFieldEnd();
      }
      iprot.ReadStructEnd();
    }

    public void Write(TProtocol oprot) {
      TStruct struc = new TStruct("PrizeConsumable");
      oprot.WriteStructBegin(struc);
      TField field = new TField();
      if (__isset.consumable) {
        field.Name = "consumable";
        field.Type = TType.I32;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32((int)Consumable);
        oprot.WriteFieldEnd();
      }
      // Amount 0 is still written when flagged; only an amount that was never assigned is left
      // out.
      if (__isset.amount) {
        field.Name = "amount";
        field.Type = TType.I32;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(Amount);
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    public override bool Equals(object that) {
      var other = that as PrizeConsumable;
      if (other == null) return false;
      if (ReferenceEquals(this, other)) return true;
      return ((__isset.consumable == other.__isset.consumable) && ((!__isset.consumable) || (System.Object.Equals(Consumable, other.Consumable))))
        && ((__isset.amount == other.__isset.amount) && ((!__isset.amount) || (System.Object.Equals(Amount, other.Amount))));
    }

    public override int GetHashCode() {
      int hashcode = 0;
      unchecked {
        // Each step multiplies the running hash by 397 before mixing in the next field, so
        // swapping values between fields usually changes the result; unchecked lets the product
        // wrap instead of throwing.
        hashcode = (hashcode * 397) ^ (!__isset.consumable ? 0 : Consumable.GetHashCode());
        hashcode = (hashcode * 397) ^ (!__isset.amount ? 0 : Amount.GetHashCode());
      }
      return hashcode;
    }

    public override string ToString() {
      var __sb = new TStringBuilder("PrizeConsumable(");
      bool __first = true;
      if (__isset.consumable) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("Consumable: ");
        __sb.Append(Consumable);
      }
      if (__isset.amount) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("Amount: ");
        __sb.Append(Amount);
      }
      // The closing parenthesis is added even when nothing is flagged, giving PrizeConsumable().
      __sb.Append(")");
      return __sb.ToString();
    }

  }

}
