/*
 * Carries team search criteria: a size, a name, type and style enums, a nested
 * TeamMemberRestriction struct and an open-positions flag, all optional. Read dispatches by field
 * ID, casting the enum fields from ints and handing field 5 to TeamMemberRestriction.Read on the
 * same stream. Write emits only flagged fields, and it also drops the name and the restriction
 * when they are null, so a flag alone does not guarantee a field appears on the wire. Equals,
 * GetHashCode and ToString likewise consider only flagged fields, and the nested struct is
 * compared and printed through its own Equals and ToString.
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
  public partial class TeamFindRequest : TBase
  {
    private int _size;
    private string _teamName;
    private TeamType _teamType;
    private TeamStyle _teamStyle;
    private TeamMemberRestriction _memberRestriction;
    private bool _withOpenPositions;

    public TeamFindRequest() {
    }

    public int Size {
      get { return _size; }
      set { __isset.size = true; this._size = value; }
    }

    public string TeamName {
      get { return _teamName; }
      // Assigning null still raises the flag. Write and ToString skip a null name, but Equals and
      // GetHashCode still treat the field as present.
      set { __isset.teamName = true; this._teamName = value; }
    }

    public TeamType TeamType {
      get { return _teamType; }
      set { __isset.teamType = true; this._teamType = value; }
    }

    public TeamStyle TeamStyle {
      get { return _teamStyle; }
      set { __isset.teamStyle = true; this._teamStyle = value; }
    }

    public TeamMemberRestriction MemberRestriction {
      get { return _memberRestriction; }
      set { __isset.memberRestriction = true; this._memberRestriction = value; }
    }

    public bool WithOpenPositions {
      get { return _withOpenPositions; }
      set { __isset.withOpenPositions = true; this._withOpenPositions = value; }
    }


    public Isset __isset;
    [Serializable]
    public struct Isset {
      public bool size;
      public bool teamName;
      public bool teamType;
      public bool teamStyle;
      public bool memberRestriction;
      public bool withOpenPositions;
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
              // ID 1 must be I32. A mismatch is skipped and Size stays unset.
              Size = iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 2:
            if (field.Type == TType.String) {
              // The name must arrive with the String wire type, otherwise it is skipped.
              TeamName = iprot.ReadString();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 3:
            if (field.Type == TType.I32) {
              // Any int is accepted by the cast, so values without a named TeamType member are
              // kept as raw numbers.
              TeamType = (TeamType)iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 4:
            if (field.Type == TType.I32) {
              TeamStyle = (TeamStyle)iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 5:
            if (field.Type == TType.Struct) {
              // A fresh instance reads its own fields from the stream up to its Stop marker. If
              // field 5 repeats, only the last one is kept.
              MemberRestriction = new TeamMemberRestriction();
              MemberRestriction.Read(iprot);
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 6:
            if (field.Type == TType.Bool) {
              // Bool wire type only, and anything else is skipped.
              WithOpenPositions = iprot.ReadBool();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          default: 
            TProtocolUtil.Skip(iprot, field.Type);
            break;
        }
        // ReadFieldEnd follows every field, read or skipped, keeping the field framing balanced.
        iprot.ReadFieldEnd();
      }
      iprot.ReadStructEnd();
    }

    public void Write(TProtocol oprot) {
      TStruct struc = new TStruct("TeamFindRequest");
      oprot.WriteStructBegin(struc);
      TField field = new TField();
      if (__isset.size) {
        field.Name = "size";
        field.Type = TType.I32;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(Size);
        oprot.WriteFieldEnd();
      }
      // A flagged but null name is left out instead of being passed to WriteString.
      if (TeamName != null && __isset.teamName) {
        field.Name = "teamName";
        field.Type = TType.String;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(TeamName);
        oprot.WriteFieldEnd();
      }
      if (__isset.teamType) {
        field.Name = "teamType";
        field.Type = TType.I32;
        field.ID = 3;
        oprot.WriteFieldBegin(field);
        // Enums are written as their ints, matching the cast on the read side.
        oprot.WriteI32((int)TeamType);
        oprot.WriteFieldEnd();
      }
      if (__isset.teamStyle) {
        field.Name = "teamStyle";
        field.Type = TType.I32;
        field.ID = 4;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32((int)TeamStyle);
        oprot.WriteFieldEnd();
      }
      // Written only when flagged and non-null, since the nested Write runs on the instance
      // itself.
      if (MemberRestriction != null && __isset.memberRestriction) {
        field.Name = "memberRestriction";
        field.Type = TType.Struct;
        field.ID = 5;
        oprot.WriteFieldBegin(field);
        // The nested struct writes its own begin, Stop and end markers inside this field.
        MemberRestriction.Write(oprot);
        oprot.WriteFieldEnd();
      }
      if (__isset.withOpenPositions) {
        field.Name = "withOpenPositions";
        field.Type = TType.Bool;
        field.ID = 6;
        oprot.WriteFieldBegin(field);
        oprot.WriteBool(WithOpenPositions);
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    public override bool Equals(object that) {
      var other = that as TeamFindRequest;
      if (other == null) return false;
      if (ReferenceEquals(this, other)) return true;
      // Flags must match field by field. Where a field is set, Object.Equals compares the values,
      // and for MemberRestriction that calls the nested type's Equals when both sides are
      // non-null.
      return ((__isset.size == other.__isset.size) && ((!__isset.size) || (System.Object.Equals(Size, other.Size))))
        && ((__isset.teamName == other.__isset.teamName) && ((!__isset.teamName) || (System.Object.Equals(TeamName, other.TeamName))))
        && ((__isset.teamType == other.__isset.teamType) && ((!__isset.teamType) || (System.Object.Equals(TeamType, other.TeamType))))
        && ((__isset.teamStyle == other.__isset.teamStyle) && ((!__isset.teamStyle) || (System.Object.Equals(TeamStyle, other.TeamStyle))))
        && ((__isset.memberRestriction == other.__isset.memberRestriction) && ((!__isset.memberRestriction) || (System.Object.Equals(MemberRestriction, other.MemberRestriction))))
        && ((__isset.withOpenPositions == other.__isset.withOpenPositions) && ((!__isset.withOpenPositions) || (System.Object.Equals(WithOpenPositions, other.WithOpenPositions))));
    }

    public override int GetHashCode() {
      int hashcode = 0;
      unchecked {
        // Fields fold in a fixed order, each step multiplying by 397 and XORing the next field's
        // hash. With only WithOpenPositions = true set, every earlier step stays 0 and the last
        // gives 0 * 397 ^ 1 = 1. Unchecked lets larger products wrap silently.
        hashcode = (hashcode * 397) ^ (!__isset.size ? 0 : Size.GetHashCode());
        hashcode = (hashcode * 397) ^ (!__isset.teamName ? 0 : TeamName.GetHashCode());
        hashcode = (hashcode * 397) ^ (!__isset.teamType ? 0 : TeamType.GetHashCode());
        hashcode = (hashcode * 397) ^ (!__isset.teamStyle ? 0 : TeamStyle.GetHashCode());
        hashcode = (hashcode * 397) ^ (!__isset.memberRestriction ? 0 : MemberRestriction.GetHashCode());
        hashcode = (hashcode * 397) ^ (!__isset.withOpenPositions ? 0 : WithOpenPositions.GetHashCode());
      }
      return hashcode;
    }

    public override string ToString() {
      var __sb = new TStringBuilder("TeamFindRequest(");
      bool __first = true;
      if (__isset.size) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("Size: ");
        __sb.Append(Size);
      }
      // The separator check puts ", " before every printed field except the first, so gaps left by
      // unset fields produce no extra commas.
      if (TeamName != null && __isset.teamName) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("TeamName: ");
        __sb.Append(TeamName);
      }
      if (__isset.teamType) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("TeamType: ");
        __sb.Append(TeamType);
      }
      if (__isset.teamStyle) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("TeamStyle: ");
        __sb.Append(TeamStyle);
      }
      if (MemberRestriction != null && __isset.memberRestriction) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("MemberRestriction: ");
        // The nested restriction is printed through its own ToString, so its fields appear inline
        // in this output.
        __sb.Append(MemberRestriction== null ? "<null>" : MemberRestriction.ToString());
      }
      if (__isset.withOpenPositions) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("WithOpenPositions: ");
        // The last flagged field is followed only by the closing parenthesis appended below.
        __sb.Append(WithOpenPositions);
      }
      __sb.Append(")");
      return __sb.ToString();
    }

  }

}
