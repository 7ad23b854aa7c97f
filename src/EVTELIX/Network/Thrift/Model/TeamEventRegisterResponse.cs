/*
 * Carries a registration reply made of a start time, a stage enum, a list of nested
 * TeamEventRegistrationInfo records and a boolean, each optional and tracked in __isset. Read
 * walks the fields by ID and hands each list element to TeamEventRegistrationInfo.Read, so nested
 * structs are consumed in place from the same stream. Write mirrors this by calling each element's
 * Write between the list begin and end markers. Equals, GetHashCode and ToString look only at
 * fields whose flag is set. The list is compared element by element through TCollections rather
 * than by reference.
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
  public partial class TeamEventRegisterResponse : TBase
  {
    private int _startTime;
    /// <summary>
    /// Stored as an enum but carried on the wire as its underlying int.
    /// </summary>
    private TeamEventStage _teamEventStage;
    private List<TeamEventRegistrationInfo> _teamEventsRegistrationInfo;
    private bool _teamTournamentInIntermediateState;

    public TeamEventRegisterResponse() {
    }

    public int StartTime {
      get { return _startTime; }
      set { __isset.startTime = true; this._startTime = value; }
    }

    public TeamEventStage TeamEventStage {
      get { return _teamEventStage; }
      set { __isset.teamEventStage = true; this._teamEventStage = value; }
    }

    public List<TeamEventRegistrationInfo> TeamEventsRegistrationInfo {
      get { return _teamEventsRegistrationInfo; }
      // Assigning null still raises the flag. Write and ToString then leave the list out because
      // they also test for null.
      set { __isset.teamEventsRegistrationInfo = true; this._teamEventsRegistrationInfo = value; }
    }

    public bool TeamTournamentInIntermediateState {
      get { return _teamTournamentInIntermediateState; }
      set { __isset.teamTournamentInIntermediateState = true; this._teamTournamentInIntermediateState = value; }
    }


    public Isset __isset;
    [Serializable]
    public struct Isset {
      public bool startTime;
      public bool teamEventStage;
      public bool teamEventsRegistrationInfo;
      public bool teamTournamentInIntermediateState;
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
              StartTime = iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 2:
            if (field.Type == TType.I32) {
              // The cast accepts any int, so a stage number with no named member is kept as a raw
              // value instead of being rejected.
              TeamEventStage = (TeamEventStage)iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 3:
            if (field.Type == TType.List) {
              // A fresh list replaces any earlier one, so if field 3 appears twice only its last
              // occurrence survives.
              TeamEventsRegistrationInfo = new List<TeamEventRegistrationInfo>();
              {
                TList _list1 = iprot.ReadListBegin();
                // The loop bound comes from the list header, and each pass consumes one complete
                // nested struct. It must run exactly Count times to leave the stream at the list
                // end marker.
                for(int _i2 = 0; _i2 < _list1.Count; ++_i2)
                {
                  TeamEventRegistrationInfo _elem3 = new TeamEventRegistrationInfo();
                  _elem3.Read(iprot);
                  TeamEventsRegistrationInfo.Add(_elem3);
                }
                iprot.ReadListEnd();
              }
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 4:
            // The wire type must be Bool. A mismatch is skipped and leaves the flag false, so the
            // property keeps its default.
            if (field.Type == TType.Bool) {
              TeamTournamentInIntermediateState = iprot.ReadBool();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          default: 
            TProtocolUtil.Skip(iprot, field.Type);
            break;
        }
        // ReadFieldEnd runs after every field, read or skipped, which keeps the protocol's field
        // framing balanced.
        iprot.ReadFieldEnd();
      }
      iprot.ReadStructEnd();
    }

    public void Write(TProtocol oprot) {
      TStruct struc = new TStruct("TeamEventRegisterResponse");
      oprot.WriteStructBegin(struc);
      TField field = new TField();
      if (__isset.startTime) {
        field.Name = "startTime";
        field.Type = TType.I32;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(StartTime);
        oprot.WriteFieldEnd();
      }
      if (__isset.teamEventStage) {
        field.Name = "teamEventStage";
        field.Type = TType.I32;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        // The enum goes back out as its int, matching the cast used on the read side.
        oprot.WriteI32((int)TeamEventStage);
        oprot.WriteFieldEnd();
      }
      // Both checks are needed. A flagged but null list is omitted, which keeps Count and the
      // foreach from running on null.
      if (TeamEventsRegistrationInfo != null && __isset.teamEventsRegistrationInfo) {
        field.Name = "teamEventsRegistrationInfo";
        field.Type = TType.List;
        field.ID = 3;
        oprot.WriteFieldBegin(field);
        {
          // The header declares the element type as Struct along with the count, and the reader
          // uses that count as its loop bound.
          oprot.WriteListBegin(new TList(TType.Struct, TeamEventsRegistrationInfo.Count));
          foreach (TeamEventRegistrationInfo _iter4 in TeamEventsRegistrationInfo)
          {
            _iter4.Write(oprot);
          }
          oprot.WriteListEnd();
        }
        oprot.WriteFieldEnd();
      }
      if (__isset.teamTournamentInIntermediateState) {
        field.Name = "teamTournamentInIntermediateState";
        field.Type = TType.Bool;
        field.ID = 4;
        oprot.WriteFieldBegin(field);
        oprot.WriteBool(TeamTournamentInIntermediateState);
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    public override bool Equals(object that) {
      var other = that as TeamEventRegisterResponse;
      if (other == null) return false;
      if (ReferenceEquals(this, other)) return true;
      // For each field the flags must match first, and the values matter only where the field is
      // set, so unset fields holding stale data never cause a mismatch.
      return ((__isset.startTime == other.__isset.startTime) && ((!__isset.startTime) || (System.Object.Equals(StartTime, other.StartTime))))
        && ((__isset.teamEventStage == other.__isset.teamEventStage) && ((!__isset.teamEventStage) || (System.Object.Equals(TeamEventStage, other.TeamEventStage))))
        && ((__isset.teamEventsRegistrationInfo == other.__isset.teamEventsRegistrationInfo) && ((!__isset.teamEventsRegistrationInfo) || (TCollections.Equals(TeamEventsRegistrationInfo, other.TeamEventsRegistrationInfo))))
        && ((__isset.teamTournamentInIntermediateState == other.__isset.teamTournamentInIntermediateState) && ((!__isset.teamTournamentInIntermediateState) || (System.Object.Equals(TeamTournamentInIntermediateState, other.TeamTournamentInIntermediateState))));
    }

    public override int GetHashCode() {
      int hashcode = 0;
      unchecked {
        // Each step multiplies the running value by 397 before the XOR, so field order affects the
        // hash. For example, with only StartTime = 10 set, the three later steps multiply by 397
        // and XOR 0, giving 10 * 397^3 = 625707730. Unchecked lets larger products wrap instead of
        // throwing.
        hashcode = (hashcode * 397) ^ (!__isset.startTime ? 0 : StartTime.GetHashCode());
        hashcode = (hashcode * 397) ^ (!__isset.teamEventStage ? 0 : TeamEventStage.GetHashCode());
        hashcode = (hashcode * 397) ^ (!__isset.teamEventsRegistrationInfo ? 0 : TCollections.GetHashCode(TeamEventsRegistrationInfo));
        hashcode = (hashcode * 397) ^ (!__isset.teamTournamentInIntermediateState ? 0 : TeamTournamentInIntermediateState.GetHashCode());
      }
      return hashcode;
    }

    public override string ToString() {
      var __sb = new TStringBuilder("TeamEventRegisterResponse(");
      bool __first = true;
      if (__isset.startTime) {
        // ", " is written only before the second and later printed fields, so unset fields leave
        // no stray separators.
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("StartTime: ");
        __sb.Append(StartTime);
      }
      if (__isset.teamEventStage) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("TeamEventStage: ");
        __sb.Append(TeamEventStage);
      }
      if (TeamEventsRegistrationInfo != null && __isset.teamEventsRegistrationInfo) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("TeamEventsRegistrationInfo: ");
        __sb.Append(TeamEventsRegistrationInfo);
      }
      if (__isset.teamTournamentInIntermediateState) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("TeamTournamentInIntermediateState: ");
        __sb.Append(TeamTournamentInIntermediateState);
      }
      __sb.Append(")");
      return __sb.ToString();
    }

  }

}
