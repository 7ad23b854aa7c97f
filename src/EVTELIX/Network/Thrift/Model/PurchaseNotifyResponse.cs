/*
 * Represents an empty reply message. Read skips all fields until Stop, and Write emits only an
 * empty struct. Every instance equals every other, hashes to 0 and prints as
 * PurchaseNotifyResponse().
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
  public partial class PurchaseNotifyResponse : TBase
  {

    public PurchaseNotifyResponse() {
    }


    public Isset __isset;
    [Serializable]
    public struct Isset {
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
          // No field IDs are recognised, so every incoming field is skipped by wire type and the
          // object always stays empty.
          default: 
            TProtocolUtil.Skip(iprot, field.Type);
            break;
        }
        iprot.ReadFieldEnd();
      }
      iprot.ReadStructEnd();
    }

    public void Write(TProtocol oprot) {
      TStruct struc = new TStruct("PurchaseNotifyResponse");
      oprot.WriteStructBegin(struc);
      TField field = new TField();
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    public override bool Equals(object that) {
      var other = that as PurchaseNotifyResponse;
      if (other == null) return false;
      if (ReferenceEquals(this, other)) return true;
      // There are no fields to compare, so any two instances of this type are equal, which is
      // consistent with the constant hash of 0.
      return true;
    }

    public override int GetHashCode() {
      int hashcode = 0;
      unchecked {
      }
      return hashcode;
    }

    public override string ToString() {
      var __sb = new TStringBuilder("PurchaseNotifyResponse(");
      bool __first = true;
      __sb.Append(")");
      return __sb.ToString();
    }

  }

}
