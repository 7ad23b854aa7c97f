/*
 * Represents a Thrift struct holding one optional list of ServerNotification under field ID 1.
 * Assigning ServerNotifications raises its isset flag. That flag, and not the value alone, decides
 * what Write emits, what Equals compares and what GetHashCode mixes in. Read rebuilds the list one
 * element at a time and hands each element to ServerNotification.Read.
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
  public partial class NotificationConfig : TBase
  {
    private List<ServerNotification> _serverNotifications;

    public NotificationConfig() {
    }

    public List<ServerNotification> ServerNotifications {
      get { return _serverNotifications; }
      // Assigning null still marks the field as set. Write then omits it because it also checks
      // for null, but Equals still treats the field as present.
      set { __isset.serverNotifications = true; this._serverNotifications = value; }
    }


    public Isset __isset;
    [Serializable]
    public struct Isset {
      public bool serverNotifications;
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
          // Field 1 is accepted only when it is tagged as a list. Any other wire type is skipped
          // so that the reader stays aligned with the stream.
          case 1:
            if (field.Type == TType.List) {
              {
                // A fresh list replaces any earlier one, so reading into a reused instance never
                // appends to old entries.
                ServerNotifications = new List<ServerNotification>();
                TList _list1 = iprot.ReadListBegin();
                for( int _i2 = 0; _i2 < _list1.Count; ++_i2)
                {
                  ServerNotification _elem3;
                  _elem3 = new ServerNotification();
                  _elem3.Read(iprot);
                  ServerNotifications.Add(_elem3);
                }
                iprot.ReadListEnd();
              }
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
      TStruct struc = new TStruct("NotificationConfig");
      oprot.WriteStructBegin(struc);
      TField field = new TField();
      // Both checks matter here. A field that was never set and a field set to null are both left
      // out of the output.
      if (ServerNotifications != null && __isset.serverNotifications) {
        field.Name = "serverNotifications";
        field.Type = TType.List;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        {
          // The list header carries element type Struct and the count. The reader uses the count
          // to know how many nested structs to read.
          oprot.WriteListBegin(new TList(TType.Struct, ServerNotifications.Count));
          foreach (ServerNotification _iter4 in ServerNotifications)
          {
            _iter4.Write(oprot);
          }
          oprot.WriteListEnd();
        }
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    public override bool Equals(object that) {
      var other = that as NotificationConfig;
      if (other == null) return false;
      if (ReferenceEquals(this, other)) return true;
      // Two configs are equal when both lack the field, or when both have it and the lists match
      // element by element through TCollections.Equals.
      return ((__isset.serverNotifications == other.__isset.serverNotifications) && ((!__isset.serverNotifications) || (TCollections.Equals(ServerNotifications, other.ServerNotifications))));
    }

    public override int GetHashCode() {
      int hashcode = 0;
      unchecked {
        hashcode = (hashcode * 397) ^ (!__isset.serverNotifications ? 0 : TCollections.GetHashCode(ServerNotifications));
      }
      return hashcode;
    }

    public override string ToString() {
      var __sb = new TStringBuilder("NotificationConfig(");
      bool __first = true;
      if (ServerNotifications != null && __isset.serverNotifications) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("ServerNotifications: ");
        __sb.Append(ServerNotifications);
      }
      __sb.Append(")");
      return __sb.ToString();
    }

  }

}
