/*
 * Holds one optional 64-bit team id and moves it to and from a Thrift protocol as field 1. The
 * TeamId setter is the only place that marks the field present in __isset. Read goes through that
 * setter, and Write emits field 1 only when it is marked, so an id that was never assigned is
 * absent on the wire rather than sent as 0.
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
  public partial class TeamChatSession : TBase
  {
    private long _teamId;

    public TeamChatSession() {
    }

    public long TeamId {
      get { return _teamId; }
      set { __isset.teamId = true; this._teamId = value; }
    }


    /// <summary>
    /// Presence flags: a new instance has teamId false even though _teamId already reads 0, and
    /// nothing here ever clears a flag once set.
    /// </summary>
    public Isset __isset;
    [Serializable]
    public struct Isset {
      public bool teamId;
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
            if (field.Type == TType.I64) {
              TeamId = iprot.ReadI64();
            } else { 
              // A field 1 of any type other than I64 is skipped, not failed on, and TeamId stays
              // unset.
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
      TStruct struc = new TStruct("TeamChatSession");
      oprot.WriteStructBegin(struc);
      TField field = new TField();
      if (__isset.teamId) {
        field.Name = "teamId";
        field.Type = TType.I64;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        oprot.WriteI64(TeamId);
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    public override bool Equals(object that) {
      var other = that as TeamChatSession;
      if (other == null) return false;
      if (ReferenceEquals(this, other)) return true;
      // Two instances with TeamId unset are equal whatever their stored values; a set id never
      // equals an unset one, even when both read 0.
      return ((__isset.teamId == other.__isset.teamId) && ((!__isset.teamId) || (System.Object.Equals(TeamId, other.TeamId))));
    }

    public override int GetHashCode() {
      int hashcode = 0;
      unchecked {
        // Unset contributes 0, and a set id of 0 also hashes to 0, so both collide here while
        // Equals still tells them apart.
        hashcode = (hashcode * 397) ^ (!__isset.teamId ? 0 : TeamId.GetHashCode());
      }
      return hashcode;
    }

    public override string ToString() {
      var __sb = new TStringBuilder("TeamChatSession(");
      bool __first = true;
      if (__isset.teamId) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("TeamId: ");
        __sb.Append(TeamId);
      }
      __sb.Append(")");
      return __sb.ToString();
    }

  }

}
