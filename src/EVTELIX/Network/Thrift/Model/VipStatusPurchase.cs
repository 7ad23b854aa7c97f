/*
 * Holds a Thrift struct with one optional 32-bit Days field. Read stores it when field 1 arrives
 * with type I32, and Write sends it only when flagged. It is the element type of the purchase list
 * in VipStatusPurchaseConfig, whose Read and Write call these methods once per element.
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
  public partial class VipStatusPurchase : TBase
  {
    private int _days;

    public VipStatusPurchase() {
    }

    public int Days {
      get { return _days; }
      // Any assignment flags the field, including 0 and negative numbers, which are accepted as
      // they are.
      set { __isset.days = true; this._days = value; }
    }


    public Isset __isset;
    [Serializable]
    public struct Isset {
      public bool days;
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
              Days = iprot.ReadI32();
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
      TStruct struc = new TStruct("VipStatusPurchase");
      oprot.WriteStructBegin(struc);
      TField field = new TField();
      // An unflagged Days is left out entirely, so the receiver sees the field as absent, not as
      // 0.
      if (__isset.days) {
        field.Name = "days";
        field.Type = TType.I32;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(Days);
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    public override bool Equals(object that) {
      var other = that as VipStatusPurchase;
      if (other == null) return false;
      if (ReferenceEquals(this, other)) return true;
      // Equal when neither side has Days set, or when both have it set to the same number.
      return ((__isset.days == other.__isset.days) && ((!__isset.days) || (System.Object.Equals(Days, other.Days))));
    }

    public override int GetHashCode() {
      int hashcode = 0;
      unchecked {
        // The value is a single field, so the hash is the int itself: Days = 30 gives 0*397 ^ 30 =
        // 30, and unset gives 0.
        hashcode = (hashcode * 397) ^ (!__isset.days ? 0 : Days.GetHashCode());
      }
      return hashcode;
    }

    public override string ToString() {
      var __sb = new TStringBuilder("VipStatusPurchase(");
      bool __first = true;
      if (__isset.days) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("Days: ");
        __sb.Append(Days);
      }
      __sb.Append(")");
      return __sb.ToString();
    }

  }

}
