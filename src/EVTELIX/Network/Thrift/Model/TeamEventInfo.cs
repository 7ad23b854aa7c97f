/*
 * Carries the state of a team event: the next day's start time, the event stage, a nested
 * restrictions struct and four counts for teams, users, team members and team points. Read fills
 * each field only when it arrives with the expected wire type and assigns through the properties,
 * which set the matching __isset flags. Write emits only flagged fields, and Restrictions also
 * needs a non-null value. Equals, GetHashCode and ToString follow the same flags, so a count that
 * is explicitly 0 differs from one that was never set, and readers must check __isset to tell
 * whether a count was actually sent.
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
  public partial class TeamEventInfo : TBase
  {
    private long _nextDayStartTime;
    private TeamEventStage _teamEventStage;
    private TeamEventRestrictions _restrictions;
    private int _teams;
    private int _users;
    private int _teamMembers;
    private int _teamPoints;

    public TeamEventInfo() {
    }

    public long NextDayStartTime {
      get { return _nextDayStartTime; }
      // The setter flags the field even for 0, so an explicit 0 reaches the wire.
      set { __isset.nextDayStartTime = true; this._nextDayStartTime = value; }
    }

    public TeamEventStage TeamEventStage {
      get { return _teamEventStage; }
      set { __isset.teamEventStage = true; this._teamEventStage = value; }
    }

    public TeamEventRestrictions Restrictions {
      get { return _restrictions; }
      set { __isset.restrictions = true; this._restrictions = value; }
    }

    public int Teams {
      get { return _teams; }
      set { __isset.teams = true; this._teams = value; }
    }

    public int Users {
      get { return _users; }
      set { __isset.users = true; this._users = value; }
    }

    public int TeamMembers {
      get { return _teamMembers; }
      set { __isset.teamMembers = true; this._teamMembers = value; }
    }

    public int TeamPoints {
      get { return _teamPoints; }
      set { __isset.teamPoints = true; this._teamPoints = value; }
    }


    /// <summary>
    /// One public flag per field; it is the only record of presence, because the value-type fields
    /// hold a default of 0 either way.
    /// </summary>
    public Isset __isset;
    [Serializable]
    public struct Isset {
      public bool nextDayStartTime;
      public bool teamEventStage;
      public bool restrictions;
      public bool teams;
      public bool users;
      public bool teamMembers;
      public bool teamPoints;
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
            // Each case checks the wire type first; a mismatch is skipped so the reader stays
            // aligned with the stream.
            if (field.Type == TType.I64) {
              NextDayStartTime = iprot.ReadI64();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 2:
            if (field.Type == TType.I32) {
              // The cast keeps any int received, including stage values with no named
              // TeamEventStage member.
              TeamEventStage = (TeamEventStage)iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 3:
            if (field.Type == TType.Struct) {
              // A fresh TeamEventRestrictions is built for each occurrence, so a repeated field 3
              // replaces the earlier object.
              Restrictions = new TeamEventRestrictions();
              Restrictions.Read(iprot);
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 4:
            if (field.Type == TType.I32) {
              // Counts are read as signed 32-bit values and stored unchecked, so a negative count
              // from the peer is kept as is.
              Teams = iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 5:
            if (field.Type == TType.I32) {
              Users = iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 6:
            if (field.Type == TType.I32) {
              TeamMembers = iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 7:
            if (field.Type == TType.I32) {
              TeamPoints = iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          // Field IDs outside 1 to 7 are skipped whole, letting a newer peer add fields.
          default: 
            TProtocolUtil.Skip(iprot, field.Type);
            break;
        }
        iprot.ReadFieldEnd();
      }
      iprot.ReadStructEnd();
    }

    public void Write(TProtocol oprot) {
      TStruct struc = new TStruct("TeamEventInfo");
      oprot.WriteStructBegin(struc);
      // The single TField is reused; Name, Type and ID are overwritten before every
      // WriteFieldBegin, and each ID must match the case in Read.
      TField field = new TField();
      // Value-type fields need only their flag, since they always hold a value.
      if (__isset.nextDayStartTime) {
        field.Name = "nextDayStartTime";
        field.Type = TType.I64;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        oprot.WriteI64(NextDayStartTime);
        oprot.WriteFieldEnd();
      }
      if (__isset.teamEventStage) {
        field.Name = "teamEventStage";
        field.Type = TType.I32;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32((int)TeamEventStage);
        oprot.WriteFieldEnd();
      }
      // Restrictions needs both the flag and a non-null reference; one assigned null is flagged
      // but not written.
      if (Restrictions != null && __isset.restrictions) {
        field.Name = "restrictions";
        field.Type = TType.Struct;
        field.ID = 3;
        oprot.WriteFieldBegin(field);
        Restrictions.Write(oprot);
        oprot.WriteFieldEnd();
      }
      if (__isset.teams) {
        field.Name = "teams";
        field.Type = TType.I32;
        field.ID = 4;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(Teams);
        oprot.WriteFieldEnd();
      }
      if (__isset.users) {
        field.Name = "users";
        field.Type = TType.I32;
        field.ID = 5;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(Users);
        oprot.WriteFieldEnd();
      }
      if (__isset.teamMembers) {
        field.Name = "teamMembers";
        field.Type = TType.I32;
        field.ID = 6;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(TeamMembers);
        oprot.WriteFieldEnd();
      }
      if (__isset.teamPoints) {
        field.Name = "teamPoints";
        field.Type = TType.I32;
        field.ID = 7;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(TeamPoints);
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    public override bool Equals(object that) {
      var other = that as TeamEventInfo;
      if (other == null) return false;
      if (ReferenceEquals(this, other)) return true;
      // Fields count only where both sides flag them. Example: an object whose Teams was set to 0
      // and one never given Teams both read 0, but the flags differ, so Equals returns false.
      return ((__isset.nextDayStartTime == other.__isset.nextDayStartTime) && ((!__isset.nextDayStartTime) || (System.Object.Equals(NextDayStartTime, other.NextDayStartTime))))
        && ((__isset.teamEventStage == other.__isset.teamEventStage) && ((!__isset.teamEventStage) || (System.Object.Equals(TeamEventStage, other.TeamEventStage))))
        && ((__isset.restrictions == other.__isset.restrictions) && ((!__isset.restrictions) || (System.Object.Equals(Restrictions, other.Restrictions))))
        && ((__isset.teams == other.__isset.teams) && ((!__isset.teams) || (System.Object.Equals(Teams, other.Teams))))
        && ((__isset.users == other.__isset.users) && ((!__isset.users) || (System.Object.Equals(Users, other.Users))))
        && ((__isset.teamMembers == other.__isset.teamMembers) && ((!__isset.teamMembers) || (System.Object.Equals(TeamMembers, other.TeamMembers))))
        && ((__isset.teamPoints == other.__isset.teamPoints) && ((!__isset.teamPoints) || (System.Object.Equals(TeamPoints, other.TeamPoints))));
    }

    public override int GetHashCode() {
      int hashcode = 0;
      unchecked {
        // Each round multiplies the running value by 397 and XORs the next field's hash, 0 when
        // unset; unchecked lets the multiply wrap. Example: with only TeamPoints = 7 set, every
        // earlier round leaves 0, so the result is 7.
        hashcode = (hashcode * 397) ^ (!__isset.nextDayStartTime ? 0 : NextDayStartTime.GetHashCode());
        hashcode = (hashcode * 397) ^ (!__isset.teamEventStage ? 0 : TeamEventStage.GetHashCode());
        hashcode = (hashcode * 397) ^ (!__isset.restrictions ? 0 : Restrictions.GetHashCode());
        hashcode = (hashcode * 397) ^ (!__isset.teams ? 0 : Teams.GetHashCode());
        hashcode = (hashcode * 397) ^ (!__isset.users ? 0 : Users.GetHashCode());
        hashcode = (hashcode * 397) ^ (!__isset.teamMembers ? 0 : TeamMembers.GetHashCode());
        hashcode = (hashcode * 397) ^ (!__isset.teamPoints ? 0 : TeamPoints.GetHashCode());
      }
      return hashcode;
    }

    public override string ToString() {
      var __sb = new TStringBuilder("TeamEventInfo(");
      // __first adds a comma before each part after the first, so with Teams 3 and Users 10 the
      // text is TeamEventInfo(Teams: 3, Users: 10).
      bool __first = true;
      if (__isset.nextDayStartTime) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("NextDayStartTime: ");
        __sb.Append(NextDayStartTime);
      }
      if (__isset.teamEventStage) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("TeamEventStage: ");
        __sb.Append(TeamEventStage);
      }
      if (Restrictions != null && __isset.restrictions) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("Restrictions: ");
        __sb.Append(Restrictions== null ? "<null>" : Restrictions.ToString());
      }
      if (__isset.teams) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("Teams: ");
        __sb.Append(Teams);
      }
      if (__isset.users) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("Users: ");
        __sb.Append(Users);
      }
      if (__isset.teamMembers) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("TeamMembers: ");
        __sb.Append(TeamMembers);
      }
      if (__isset.teamPoints) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("TeamPoints: ");
        __sb.Append(TeamPoints);
      }
      __sb.Append(")");
      return __sb.ToString();
    }

  }

}
