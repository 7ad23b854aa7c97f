/*
 * Wraps one nested EventsVersions struct as field 1 and moves it to and from a Thrift protocol,
 * handing the nested fields to the EventsVersions object's own Read and Write. The __isset flag
 * raised by the property gates what is written, compared, hashed and printed.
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
  public partial class LobbySyncRequest : TBase
  {
    private EventsVersions _eventsVersions;

    public LobbySyncRequest() {
    }

    public EventsVersions EventsVersions {
      get { return _eventsVersions; }
      // The setter keeps the given object itself, so later changes to it show up in what Write
      // sends.
      set { __isset.eventsVersions = true; this._eventsVersions = value; }
    }


    public Isset __isset;
    [Serializable]
    public struct Isset {
      public bool eventsVersions;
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
            if (field.Type == TType.Struct) {
              // A new EventsVersions is created for each field 1 read, so an object held before is
              // replaced, not overwritten.
              EventsVersions = new EventsVersions();
              EventsVersions.Read(iprot);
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
      TStruct struc = new TStruct("LobbySyncRequest");
      oprot.WriteStructBegin(struc);
      TField field = new TField();
      // Written only when flagged and non-null; a flagged null leaves the struct empty apart from
      // the stop marker.
      if (EventsVersions != null && __isset.eventsVersions) {
        field.Name = "eventsVersions";
        field.Type = TType.Struct;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        EventsVersions.Write(oprot);
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    public override bool Equals(object that) {
      var other = that as LobbySyncRequest;
      if (other == null) return false;
      if (ReferenceEquals(this, other)) return true;
      // Nested objects are compared with System.Object.Equals, which defers to the EventsVersions
      // Equals when both are non-null.
      return ((__isset.eventsVersions == other.__isset.eventsVersions) && ((!__isset.eventsVersions) || (System.Object.Equals(EventsVersions, other.EventsVersions))));
    }

    public override int GetHashCode() {
      int hashcode = 0;
      unchecked {
        // The hash is the nested object's hash when set and 0 when not.
        hashcode = (hashcode * 397) ^ (!__isset.eventsVersions ? 0 : EventsVersions.GetHashCode());
      }
      return hashcode;
    }

    public override string ToString() {
      var __sb = new TStringBuilder("LobbySyncRequest(");
      bool __first = true;
      if (EventsVersions != null && __isset.eventsVersions) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("EventsVersions: ");
        __sb.Append(EventsVersions== null ? "<null>" : EventsVersions.ToString());
      }
      __sb.Append(")");
      return __sb.ToString();
    }

  }

}
