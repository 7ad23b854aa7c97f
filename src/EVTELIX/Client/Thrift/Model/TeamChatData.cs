using System;
using System.Collections.Generic;
using Thrift;
using Thrift.Collections;
using Thrift.Protocol;
using Thrift.Transport;

namespace EVTELIX.Client.Thrift.Model
{
  using EVTELIX.Network.Thrift.Model;

  [Serializable]
  public partial class TeamChatData : TBase
  {
    private int _teamId;
    private long _latestMessageId;
    private long _latestNotificationId;

    public TeamChatData() {
    }

    public int TeamId {
      get { return _teamId; }
      set { __isset.teamId = true; this._teamId = value; }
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
      public bool teamId;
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
            if (field.Type == TType.I32) {
              TeamId = iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 2:
            if (field.Type == TType.I64) {
              LatestMessageId = iprot.ReadI64();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 3:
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
      TStruct struc = new TStruct("TeamChatData");
      oprot.WriteStructBegin(struc);
      TField field = new TField();
      if (__isset.teamId) {
        field.Name = "teamId";
        field.Type = TType.I32;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(TeamId);
        oprot.WriteFieldEnd();
      }
      if (__isset.latestMessageId) {
        field.Name = "latestMessageId";
        field.Type = TType.I64;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        oprot.WriteI64(LatestMessageId);
        oprot.WriteFieldEnd();
      }
      if (__isset.latestNotificationId) {
        field.Name = "latestNotificationId";
        field.Type = TType.I64;
        field.ID = 3;
        oprot.WriteFieldBegin(field);
        oprot.WriteI64(LatestNotificationId);
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    public override bool Equals(object that) {
      var other = that as TeamChatData;
      if (other == null) return false;
      if (ReferenceEquals(this, other)) return true;
      return ((__isset.teamId == other.__isset.teamId) && ((!__isset.teamId) || (System.Object.Equals(TeamId, other.TeamId))))
        && ((__isset.latestMessageId == other.__isset.latestMessageId) && ((!__isset.latestMessageId) || (System.Object.Equals(LatestMessageId, other.LatestMessageId))))
        && ((__isset.latestNotificationId == other.__isset.latestNotificationId) && ((!__isset.latestNotificationId) || (System.Object.Equals(LatestNotificationId, other.LatestNotificationId))));
    }

    public override int GetHashCode() {
      int hashcode = 0;
      unchecked {
        hashcode = (hashcode * 397) ^ (!__isset.teamId ? 0 : TeamId.GetHashCode());
        hashcode = (hashcode * 397) ^ (!__isset.latestMessageId ? 0 : LatestMessageId.GetHashCode());
        hashcode = (hashcode * 397) ^ (!__isset.latestNotificationId ? 0 : LatestNotificationId.GetHashCode());
      }
      return hashcode;
    }

    public override string ToString() {
      var __sb = new TStringBuilder("TeamChatData(");
      bool __first = true;
      if (__isset.teamId) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("TeamId: ");
        __sb.Append(TeamId);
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
