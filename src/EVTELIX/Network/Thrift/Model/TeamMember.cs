/*
 * Links a user ID (Thrift i64 field 1) to a TeamPosition (sent as an i32 in field 2), with setters
 * that raise __isset flags. Read assigns only fields whose ID and wire type match, and Write emits
 * flagged fields in ID order. Equals, GetHashCode and ToString ignore unset fields.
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
  public partial class TeamMember : TBase
  {
    private long _userId;
    private TeamPosition _teamPosition;

    public TeamMember() {
    }

    public long UserId {
      get { return _userId; }
      set { __isset.userId = true; this._userId = value; }
    }

    public TeamPosition TeamPosition {
      get { return _teamPosition; }
      set { __isset.teamPosition = true; this._teamPosition = value; }
    }


    public Isset __isset;
    [Serializable]
    public struct Isset {
      public bool userId;
      public bool teamPosition;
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
            // UserId must arrive as an i64; an i32 or any other type for field 1 is skipped,
            // leaving UserId unset.
            if (field.Type == TType.I64) {
              UserId = iprot.ReadI64();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 2:
            if (field.Type == TType.I32) {
              // The integer is cast to TeamPosition without checking that it names a member, so
              // unknown positions are kept as raw values.
              TeamPosition = (TeamPosition)iprot.ReadI32();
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
      TStruct struc = new TStruct("TeamMember");
      oprot.WriteStructBegin(struc);
      TField field = new TField();
      if (__isset.userId) {
        field.Name = "userId";
        field.Type = TType.I64;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        oprot.WriteI64(UserId);
        oprot.WriteFieldEnd();
      }
      if (__isset.teamPosition) {
        field.Name = "teamPosition";
        field.Type = TType.I32;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        // The enum goes back out as its integer value, the inverse of the cast in Read.
        oprot.WriteI32((int)TeamPosition);
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    public override bool Equals(object that) {
      var other = that as TeamMember;
      if (other == null) return false;
      if (ReferenceEquals(this, other)) return true;
      // Both flags and, where set, both values must agree. Two members with the same UserId, where
      // one lacks a TeamPosition, are not equal.
      return ((__isset.userId == other.__isset.userId) && ((!__isset.userId) || (System.Object.Equals(UserId, other.UserId))))
        && ((__isset.teamPosition == other.__isset.teamPosition) && ((!__isset.teamPosition) || (System.Object.Equals(TeamPosition, other.TeamPosition))));
    }

    public override int GetHashCode() {
      int hashcode = 0;
      unchecked {
        // A long's hash folds its high and low 32 bits together. With only UserId = 5 set the
        // result is 5, then 5 × 397 = 1985 after the unset position.
        hashcode = (hashcode * 397) ^ (!__isset.userId ? 0 : UserId.GetHashCode());
        hashcode = (hashcode * 397) ^ (!__isset.teamPosition ? 0 : TeamPosition.GetHashCode());
      }
      return hashcode;
    }

    public override string ToString() {
      var __sb = new TStringBuilder("TeamMember(");
      bool __first = true;
      // With UserId = 5 and TeamPosition unset, this prints TeamMember(UserId: 5).
      if (__isset.userId) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("UserId: ");
        __sb.Append(UserId);
      }
      if (__isset.teamPosition) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("TeamPosition: ");
        __sb.Append(TeamPosition);
      }
      __sb.Append(")");
      return __sb.ToString();
    }

  }

}
