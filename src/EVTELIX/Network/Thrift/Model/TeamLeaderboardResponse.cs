/*
 * Carries one TeamLeaderboardEntry in Thrift field 1 and a list of them in field 2, read from and
 * written to a protocol. Setters raise __isset flags. Write and ToString include a field only when
 * it is both flagged and non-null, while Equals and GetHashCode look at the flags alone.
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
  public partial class TeamLeaderboardResponse : TBase
  {
    private TeamLeaderboardEntry _team;
    private List<TeamLeaderboardEntry> _teams;

    public TeamLeaderboardResponse() {
    }

    public TeamLeaderboardEntry Team {
      get { return _team; }
      set { __isset.team = true; this._team = value; }
    }

    public List<TeamLeaderboardEntry> Teams {
      get { return _teams; }
      set { __isset.teams = true; this._teams = value; }
    }


    public Isset __isset;
    [Serializable]
    public struct Isset {
      public bool team;
      public bool teams;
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
        // Field 1 must arrive as a struct and field 2 as a list. Any other wire type for those
        // IDs, and any other ID, is skipped so the stream stays aligned.
        switch (field.ID)
        {
          case 1:
            if (field.Type == TType.Struct) {
              // A fresh entry is created and then filled from the stream, so a repeated field 1
              // replaces the earlier entry.
              Team = new TeamLeaderboardEntry();
              Team.Read(iprot);
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 2:
            if (field.Type == TType.List) {
              // The list is rebuilt from scratch each time field 2 is read. The element count in
              // the list header drives the loop, so a zero count leaves Teams set but empty.
              Teams = new List<TeamLeaderboardEntry>();
              {
                TList _list1 = iprot.ReadListBegin();
                for(int _i2 = 0; _i2 < _list1.Count; ++_i2)
                {
                  TeamLeaderboardEntry _elem3 = new TeamLeaderboardEntry();
                  _elem3.Read(iprot);
                  Teams.Add(_elem3);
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
      TStruct struc = new TStruct("TeamLeaderboardResponse");
      oprot.WriteStructBegin(struc);
      TField field = new TField();
      // Team is nested inline: its own Write emits a complete struct between this field's begin
      // and end calls.
      if (Team != null && __isset.team) {
        field.Name = "team";
        field.Type = TType.Struct;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        Team.Write(oprot);
        oprot.WriteFieldEnd();
      }
      if (Teams != null && __isset.teams) {
        field.Name = "teams";
        field.Type = TType.List;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        {
          oprot.WriteListBegin(new TList(TType.Struct, Teams.Count));
          foreach (TeamLeaderboardEntry _iter4 in Teams)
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
      var other = that as TeamLeaderboardResponse;
      if (other == null) return false;
      if (ReferenceEquals(this, other)) return true;
      // Team is compared with object.Equals, which defers to TeamLeaderboardEntry.Equals, so any
      // two non-null entries match. The list goes through TCollections.Equals.
      return ((__isset.team == other.__isset.team) && ((!__isset.team) || (System.Object.Equals(Team, other.Team))))
        && ((__isset.teams == other.__isset.teams) && ((!__isset.teams) || (TCollections.Equals(Teams, other.Teams))));
    }

    public override int GetHashCode() {
      int hashcode = 0;
      unchecked {
        // The hash is built as 397 times the running value XOR the next field's hash, with 0 for
        // unset fields.
        hashcode = (hashcode * 397) ^ (!__isset.team ? 0 : Team.GetHashCode());
        hashcode = (hashcode * 397) ^ (!__isset.teams ? 0 : TCollections.GetHashCode(Teams));
      }
      return hashcode;
    }

    public override string ToString() {
      var __sb = new TStringBuilder("TeamLeaderboardResponse(");
      bool __first = true;
      if (Team != null && __isset.team) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("Team: ");
        __sb.Append(Team== null ? "<null>" : Team.ToString());
      }
      if (Teams != null && __isset.teams) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("Teams: ");
        __sb.Append(Teams);
      }
      __sb.Append(")");
      return __sb.ToString();
    }

  }

}
