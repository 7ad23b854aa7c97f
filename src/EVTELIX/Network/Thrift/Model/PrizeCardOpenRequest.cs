/*
 * Wraps one optional integer, a prize card id, encoded as Thrift field 1 of type I32. The setter
 * flags the id in __isset, and Write sends field 1 only when that flag is up, so a request built
 * without assigning PrizeCardId goes out as an empty struct.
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
  public partial class PrizeCardOpenRequest : TBase
  {
    private int _prizeCardId;

    public PrizeCardOpenRequest() {
    }

    public int PrizeCardId {
      get { return _prizeCardId; }
      set { __isset.prizeCardId = true; this._prizeCardId = value; }
    }


    public Isset __isset;
    [Serializable]
    public struct Isset {
      public bool prizeCardId;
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
              // Assigning through the property rather than the backing field is what marks the id
              // as received; without the flag, Write would drop the value on re-send.
              PrizeCardId = iprot.ReadI32();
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
      TStruct struc = new TStruct("PrizeCardOpenRequest");
      oprot.WriteStructBegin(struc);
      TField field = new TField();
      if (__isset.prizeCardId) {
        field.Name = "prizeCardId";
        field.Type = TType.I32;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(PrizeCardId);
        oprot.WriteFieldEnd();
      }
      // Always written, even when no field is, so the reader's loop has a terminator.
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    public override bool Equals(object that) {
      var other = that as PrizeCardOpenRequest;
      if (other == null) return false;
      if (ReferenceEquals(this, other)) return true;
      return ((__isset.prizeCardId == other.__isset.prizeCardId) && ((!__isset.prizeCardId) || (System.Object.Equals(PrizeCardId, other.PrizeCardId))));
    }

    public override int GetHashCode() {
      int hashcode = 0;
      unchecked {
        // A set id of 42 hashes to 42 and an unset one to 0, so an unset request and one holding
        // id 0 share a hash but are not equal.
        hashcode = (hashcode * 397) ^ (!__isset.prizeCardId ? 0 : PrizeCardId.GetHashCode());
      }
      return hashcode;
    }

    public override string ToString() {
      var __sb = new TStringBuilder("PrizeCardOpenRequest(");
      bool __first = true;
      if (__isset.prizeCardId) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("PrizeCardId: ");
        __sb.Append(PrizeCardId);
      }
      __sb.Append(")");
      return __sb.ToString();
    }

  }

}
