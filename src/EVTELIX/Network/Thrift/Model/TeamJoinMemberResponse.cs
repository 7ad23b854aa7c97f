/*
 * Carries a single Team as nested Thrift struct field 1. The setter raises __isset.team, and Write
 * sends the struct only when that flag is set and the value is non-null. Read creates a fresh Team
 * and hands the stream to Team.Read for the nested fields. Unknown IDs, or a field 1 of another
 * type, are skipped, so the message still parses when extra fields are present.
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
  public partial class TeamJoinMemberResponse : TBase
  {
    private Team _team;

    public TeamJoinMemberResponse() {
    }

    public Team Team {
      get { return _team; }
      set { __isset.team = true; this._team = value; }
    }


    public Isset __isset;
    [Serializable]
    public struct Isset {
      public bool team;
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
              Team = new Team();
              Team.Read(iprot);
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          default: 
            TProtocolUtil.Skip(iprot, field.Type);
            break;
        }
        // ReadFieldEnd closes each field after its case, including skipped ones, which keeps the
        // protocol's nesting balanced before the next ReadFieldBegin.
        iprot.ReadFieldEnd();
      }
      iprot.ReadStructEnd();
    }

    public void Write(TProtocol oprot) {
      TStruct struc = new TStruct("TeamJoinMemberResponse");
      oprot.WriteStructBegin(struc);
      TField field = new TField();
      if (Team != null && __isset.team) {
        field.Name = "team";
        field.Type = TType.Struct;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        Team.Write(oprot);
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    public override bool Equals(object that) {
      var other = that as TeamJoinMemberResponse;
      if (other == null) return false;
      if (ReferenceEquals(this, other)) return true;
      // Two instances that are both unset count as equal even if one of them holds a Team, because
      // the value is compared only when the flag is raised.
      return ((__isset.team == other.__isset.team) && ((!__isset.team) || (System.Object.Equals(Team, other.Team))));
    }

    public override int GetHashCode() {
      int hashcode = 0;
      unchecked {
        hashcode = (hashcode * 397) ^ (!__isset.team ? 0 : Team.GetHashCode());
      }
      return hashcode;
    }

    public override string ToString() {
      var __sb = new TStringBuilder("TeamJoinMemberResponse(");
      bool __first = true;
      if (Team != null && __isset.team) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("Team: ");
        __sb.Append(Team== null ? "<null>" : Team.ToString());
      }
      __sb.Append(")");
      return __sb.ToString();
    }

  }

}
