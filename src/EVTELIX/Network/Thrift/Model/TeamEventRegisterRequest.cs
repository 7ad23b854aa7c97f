/*
 * Holds one optional 32-bit event identifier and moves it to and from a Thrift protocol stream. It
 * also records whether the identifier was ever assigned, so an unset value is neither written nor
 * compared. Read fills the value through the property, which sets the presence flag. Write,
 * Equals, GetHashCode and ToString all check that flag before using the value.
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
  public partial class TeamEventRegisterRequest : TBase
  {
    private int _eventId;

    public TeamEventRegisterRequest() {
    }

    public int EventId {
      get { return _eventId; }
      // Any assignment marks the field present, including the default 0, so Write will then emit
      // it.
      set { __isset.eventId = true; this._eventId = value; }
    }


    public Isset __isset;
    [Serializable]
    public struct Isset {
      public bool eventId;
    }

    public void Read (TProtocol iprot)
    {
      iprot.ReadStructBegin();
      while (true)
      {
        TField field = iprot.ReadFieldBegin();
        // The Stop marker ends the field list, and fields may arrive in any order before it.
        if (field.Type == TType.Stop) { 
          break;
        }
        switch (field.ID)
        {
          case 1:
            // A field with ID 1 but another wire type is skipped rather than misread, and EventId
            // stays unset.
            if (field.Type == TType.I32) {
              EventId = iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          // Unknown IDs are skipped whole, so the stream stays aligned on the next field header.
          default: 
            TProtocolUtil.Skip(iprot, field.Type);
            break;
        }
        iprot.ReadFieldEnd();
      }
      iprot.ReadStructEnd();
    }

    public void Write(TProtocol oprot) {
      TStruct struc = new TStruct("TeamEventRegisterRequest");
      oprot.WriteStructBegin(struc);
      TField field = new TField();
      if (__isset.eventId) {
        field.Name = "eventId";
        field.Type = TType.I32;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(EventId);
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    public override bool Equals(object that) {
      var other = that as TeamEventRegisterRequest;
      if (other == null) return false;
      if (ReferenceEquals(this, other)) return true;
      // Two instances match when both leave the field unset, whatever ints they hold, or when both
      // set it to the same value.
      return ((__isset.eventId == other.__isset.eventId) && ((!__isset.eventId) || (System.Object.Equals(EventId, other.EventId))));
    }

    public override int GetHashCode() {
      int hashcode = 0;
      unchecked {
        // An int hashes to its own value, so EventId 42 gives 42 and an unset field gives 0.
        hashcode = (hashcode * 397) ^ (!__isset.eventId ? 0 : EventId.GetHashCode());
      }
      return hashcode;
    }

    public override string ToString() {
      // EventId 7 yields "TeamEventRegisterRequest(EventId: 7)", and an unset field yields
      // "TeamEventRegisterRequest()".
      var __sb = new TStringBuilder("TeamEventRegisterRequest(");
      bool __first = true;
      if (__isset.eventId) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("EventId: ");
        __sb.Append(EventId);
      }
      __sb.Append(")");
      return __sb.ToString();
    }

  }

}
