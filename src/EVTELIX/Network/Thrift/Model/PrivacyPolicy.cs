/*
 * Wraps one 32-bit timestamp for transfer over a Thrift protocol. The __isset flag records whether
 * the timestamp was ever assigned, so an unset value is neither written nor compared, and it adds
 * nothing to the hash.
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
  public partial class PrivacyPolicy : TBase
  {
    private int _timestamp;

    public PrivacyPolicy() {
    }

    public int Timestamp {
      get { return _timestamp; }
      // Assigning any value, including 0, flags the field so Write will send it.
      set { __isset.timestamp = true; this._timestamp = value; }
    }


    public Isset __isset;
    [Serializable]
    public struct Isset {
      public bool timestamp;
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
              // A Timestamp field sent with a type other than I32 is skipped, leaving the value
              // and flag as they were.
              Timestamp = iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          default: 
            // Unknown IDs are skipped whole, so extra fields from a sender do not break the read.
            TProtocolUtil.Skip(iprot, field.Type);
            break;
        }
        iprot.ReadFieldEnd();
      }
      iprot.ReadStructEnd();
    }

    public void Write(TProtocol oprot) {
      TStruct struc = new TStruct("PrivacyPolicy");
      oprot.WriteStructBegin(struc);
      TField field = new TField();
      // When the flag is clear, only the Stop marker is written and the reader leaves its
      // Timestamp unflagged.
      if (__isset.timestamp) {
        field.Name = "timestamp";
        field.Type = TType.I32;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(Timestamp);
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    public override bool Equals(object that) {
      var other = that as PrivacyPolicy;
      if (other == null) return false;
      if (ReferenceEquals(this, other)) return true;
      // Instances match when both leave Timestamp unset, or when both set it to the same value.
      return ((__isset.timestamp == other.__isset.timestamp) && ((!__isset.timestamp) || (System.Object.Equals(Timestamp, other.Timestamp))));
    }

    public override int GetHashCode() {
      int hashcode = 0;
      unchecked {
        // Timestamp 7 set gives (0*397)^7 = 7; unset gives 0.
        hashcode = (hashcode * 397) ^ (!__isset.timestamp ? 0 : Timestamp.GetHashCode());
      }
      return hashcode;
    }

    public override string ToString() {
      var __sb = new TStringBuilder("PrivacyPolicy(");
      bool __first = true;
      // With no flag set, the text is just PrivacyPolicy().
      if (__isset.timestamp) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("Timestamp: ");
        __sb.Append(Timestamp);
      }
      __sb.Append(")");
      return __sb.ToString();
    }

  }

}
