using System;
using System.Collections.Generic;
using Thrift;
using Thrift.Collections;
using Thrift.Protocol;
using Thrift.Transport;

namespace EVTELIX.Network.Thrift.Model
{
  [Serializable]
  public partial class TeamChatResponse : TBase
  {
    private byte[] _session;
    private byte[] _sessionSignature;
    private long _latestMessageId;
    private long _latestNotificationId;

    public TeamChatResponse() {
    }

    public byte[] Session {
      get { return _session; }
      set { __isset.session = true; this._session = value; }
    }

    public byte[] SessionSignature {
      get { return _sessionSignature; }
      set { __isset.sessionSignature = true; this._sessionSignature = value; }
    }

    public long LatestMessageId {
      get { return _latestMessageId; }
      set { __isset.latestMessageId = true; this._latestMessageId = value; }
    }

    public long LatestNotificationId {
      get { return _latestNotificationId; }
      set { __isset.latestNotificationId = true; this._latestNotificationId = value; }
    }


    public Isset __isset;
    [Serializable]
    public struct Isset {
      public bool session;
      public bool sessionSignature;
      public bool latestMessageId;
      public bool latestNotificationId;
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
            if (field.Type == TType.String) {
              Session = iprot.ReadBinary();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 2:
            if (field.Type == TType.String) {
              SessionSignature = iprot.ReadBinary();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 3:
            if (field.Type == TType.I64) {
              LatestMessageId = iprot.ReadI64();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 4:
            if (field.Type == TType.I64) {
              LatestNotificationId = iprot.ReadI64();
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
      TStruct struc = new TStruct("TeamChatResponse");
      oprot.WriteStructBegin(struc);
      TField field = new TField();
      if (Session != null && __isset.session) {
        field.Name = "session";
        field.Type = TType.String;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        oprot.WriteBinary(Session);
        oprot.WriteFieldEnd();
      }
      if (SessionSignature != null && __isset.sessionSignature) {
        field.Name = "sessionSignature";
        field.Type = TType.String;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        oprot.WriteBinary(SessionSignature);
        oprot.WriteFieldEnd();
      }
      if (__isset.latestMessageId) {
        field.Name = "latestMessageId";
        field.Type = TType.I64;
        field.ID = 3;
        oprot.WriteFieldBegin(field);
        oprot.WriteI64(LatestMessageId);
        oprot.WriteFieldEnd();
      }
      if (__isset.latestNotificationId) {
        field.Name = "latestNotificationId";
        field.Type = TType.I64;
        field.ID = 4;
        oprot.WriteFieldBegin(field);
        oprot.WriteI64(LatestNotificationId);
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    public override bool Equals(object that) {
      var other = that as TeamChatResponse;
      if (other == null) return false;
      if (ReferenceEquals(this, other)) return true;
      return ((__isset.session == other.__isset.session) && ((!__isset.session) || (System.Object.Equals(Session, other.Session))))
        && ((__isset.sessionSignature == other.__isset.sessionSignature) && ((!__isset.sessionSignature) || (System.Object.Equals(SessionSignature, other.SessionSignature))))
        && ((__isset.latestMessageId == other.__isset.latestMessageId) && ((!__isset.latestMessageId) || (System.Object.Equals(LatestMessageId, other.LatestMessageId))))
        && ((__isset.latestNotificationId == other.__isset.latestNotificationId) && ((!__isset.latestNotificationId) || (System.Object.Equals(LatestNotificationId, other.LatestNotificationId))));
    }

    public override int GetHashCode() {
      int hashcode = 0;
      unchecked {
        hashcode = (hashcode * 397) ^ (!__isset.session ? 0 : Session.GetHashCode());
        hashcode = (hashcode * 397) ^ (!__isset.sessionSignature ? 0 : SessionSignature.GetHashCode());
        hashcode = (hashcode * 397) ^ (!__isset.latestMessageId ? 0 : LatestMessageId.GetHashCode());
        hashcode = (hashcode * 397) ^ (!__isset.latestNotificationId ? 0 : LatestNotificationId.GetHashCode());
      }
      return hashcode;
    }

    public override string ToString() {
      var __sb = new TStringBuilder("TeamChatResponse(");
      bool __first = true;
      if (Session != null && __isset.session) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("Session: ");
        __sb.Append(Session);
      }
      if (SessionSignature != null && __isset.sessionSignature) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("SessionSignature: ");
        __sb.Append(SessionSignature);
      }
      if (__isset.latestMessageId) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("LatestMessageId: ");
        __sb.Append(LatestMessageId);
      }
      if (__isset.latestNotificationId) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("LatestNotificationId: ");
        __sb.Append(LatestNotificationId);
      }
      __sb.Append(")");
      return __sb.ToString();
    }

  }

}
