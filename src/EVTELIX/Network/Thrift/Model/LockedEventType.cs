/*
 * Wraps a single EventType enum value as a Thrift struct whose field ID 1 travels as an int32. The
 * setter marks __isset.eventType, and Write, Equals, GetHashCode and ToString include the value
 * only when that flag is set. A default-constructed instance therefore writes an empty struct and
 * compares equal to any other unset instance.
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
  public partial class LockedEventType : TBase
  {
    private EventType _eventType;

    public LockedEventType() {
    }

    public EventType EventType {
      get { return _eventType; }
      set { __isset.eventType = true; this._eventType = value; }
    }


    /// <summary>
    /// Starts all false; only the EventType setter, including its use during Read, raises the flag.
    /// </summary>
    public Isset __isset;
    [Serializable]
    public struct Isset {
      public bool eventType;
    }

    public void Read (TProtocol iprot)
    {
      iprot.ReadStructBegin();
      while (true)
      {
        TField field = iprot.ReadFieldBegin();
        // Reading stops at the Stop marker; everything before it is matched by field ID, so field
        // order on the wire does not matter.
        if (field.Type == TType.Stop) { 
          break;
        }
        switch (field.ID)
        {
          case 1:
            if (field.Type == TType.I32) {
              // The int32 is cast without a range check, so numbers with no named member still
              // arrive as enum values.
              EventType = (EventType)iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          default: 
            // Unknown field IDs are skipped, so this reader accepts structs that carry extra
            // fields.
            TProtocolUtil.Skip(iprot, field.Type);
            break;
        }
        iprot.ReadFieldEnd();
      }
      iprot.ReadStructEnd();
    }

    public void Write(TProtocol oprot) {
      TStruct struc = new TStruct("LockedEventType");
      oprot.WriteStructBegin(struc);
      TField field = new TField();
      if (__isset.eventType) {
        field.Name = "eventType";
        field.Type = TType.I32;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        // Sent as its underlying int, the mirror of the cast in Read.
        oprot.WriteI32((int)EventType);
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    public override bool Equals(object that) {
      var other = that as LockedEventType;
      if (other == null) return false;
      if (ReferenceEquals(this, other)) return true;
      return ((__isset.eventType == other.__isset.eventType) && ((!__isset.eventType) || (System.Object.Equals(EventType, other.EventType))));
    }

    public override int GetHashCode() {
      int hashcode = 0;
      unchecked {
        // Unset gives 0; a set value contributes the enum's own hash code.
        hashcode = (hashcode * 397) ^ (!__isset.eventType ? 0 : EventType.GetHashCode());
      }
      return hashcode;
    }

    public override string ToString() {
      var __sb = new TStringBuilder("LockedEventType(");
      bool __first = true;
      if (__isset.eventType) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("EventType: ");
        __sb.Append(EventType);
      }
      __sb.Append(")");
      return __sb.ToString();
    }

  }

}
