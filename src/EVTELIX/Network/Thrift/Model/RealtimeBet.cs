/*
 * Carries two 32-bit amounts, Cash and Gold, and reads and writes them as Thrift fields 1 and 2.
 * Each property setter marks its __isset flag, and those flags gate serialization, equality,
 * hashing and the text form. So an assigned zero is not the same as an amount never assigned. The
 * response and league messages in this namespace embed it as a nested struct for their various
 * amounts.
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
  public partial class RealtimeBet : TBase
  {
    private int _cash;
    private int _gold;

    public RealtimeBet() {
    }

    public int Cash {
      get { return _cash; }
      set { __isset.cash = true; this._cash = value; }
    }

    public int Gold {
      get { return _gold; }
      set { __isset.gold = true; this._gold = value; }
    }


    public Isset __isset;
    [Serializable]
    public struct Isset {
      public bool cash;
      public bool gold;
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
        // A known ID whose wire type is not I32 is skipped rather than cast, and its flag stays
        // false.
        switch (field.ID)
        {
          case 1:
            if (field.Type == TType.I32) {
              Cash = iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 2:
            if (field.Type == TType.I32) {
              Gold = iprot.ReadI32();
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
      TStruct struc = new TStruct("RealtimeBet");
      oprot.WriteStructBegin(struc);
      // One TField is reused for both fields, with Name, Type and ID overwritten before each
      // WriteFieldBegin.
      TField field = new TField();
      if (__isset.cash) {
        field.Name = "cash";
        field.Type = TType.I32;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(Cash);
        oprot.WriteFieldEnd();
      }
      if (__isset.gold) {
        field.Name = "gold";
        field.Type = TType.I32;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(Gold);
        oprot.WriteFieldEnd();
      }
      // The stop marker ends the field list, and Read's loop relies on it to exit.
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    public override bool Equals(object that) {
      var other = that as RealtimeBet;
      if (other == null) return false;
      if (ReferenceEquals(this, other)) return true;
      return ((__isset.cash == other.__isset.cash) && ((!__isset.cash) || (System.Object.Equals(Cash, other.Cash))))
        && ((__isset.gold == other.__isset.gold) && ((!__isset.gold) || (System.Object.Equals(Gold, other.Gold))));
    }

    public override int GetHashCode() {
      int hashcode = 0;
      unchecked {
        // Each step multiplies the running hash by 397 before the XOR, so field order matters.
        // Cash=1, Gold=2 gives (1*397)^2 = 399, while Cash=2, Gold=1 gives 794^1 = 795. The
        // unchecked block lets large values wrap instead of throwing.
        hashcode = (hashcode * 397) ^ (!__isset.cash ? 0 : Cash.GetHashCode());
        hashcode = (hashcode * 397) ^ (!__isset.gold ? 0 : Gold.GetHashCode());
      }
      return hashcode;
    }

    public override string ToString() {
      var __sb = new TStringBuilder("RealtimeBet(");
      bool __first = true;
      // __first keeps the separator off the first printed field. Unset fields are omitted, so an
      // empty instance prints as RealtimeBet().
      if (__isset.cash) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("Cash: ");
        __sb.Append(Cash);
      }
      if (__isset.gold) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("Gold: ");
        __sb.Append(Gold);
      }
      __sb.Append(")");
      return __sb.ToString();
    }

  }

}
