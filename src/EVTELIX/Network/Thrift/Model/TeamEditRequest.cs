/*
 * Carries a request to change a team: the team id, its type and style enums, a description string
 * and a member-restriction struct, each optional. Read fills whichever fields arrive with the
 * expected wire type, and every property setter raises the matching __isset flag, which is the
 * only record of presence. Write emits just the flagged fields, with description and
 * memberRestriction also needing a non-null value, so a sender can change only some attributes.
 * Equals, GetHashCode and ToString follow the same flags, so a field set to its default value is
 * not the same as an absent one.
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
  public partial class TeamEditRequest : TBase
  {
    private long _teamId;
    private TeamType _type;
    private TeamStyle _style;
    private string _description;
    private TeamMemberRestriction _memberRestriction;

    public TeamEditRequest() {
    }

    public long TeamId {
      get { return _teamId; }
      // Setting TeamId to 0 still flags it present, so an explicit 0 is sent while an untouched
      // TeamId is not.
      set { __isset.teamId = true; this._teamId = value; }
    }

    public TeamType Type {
      get { return _type; }
      set { __isset.type = true; this._type = value; }
    }

    public TeamStyle Style {
      get { return _style; }
      set { __isset.style = true; this._style = value; }
    }

    public string Description {
      get { return _description; }
      set { __isset.description = true; this._description = value; }
    }

    public TeamMemberRestriction MemberRestriction {
      get { return _memberRestriction; }
      set { __isset.memberRestriction = true; this._memberRestriction = value; }
    }


    /// <summary>
    /// Public flags, one per field; they decide presence for every method below and can be cleared
    /// directly to drop a field from Write.
    /// </summary>
    public Isset __isset;
    [Serializable]
    public struct Isset {
      public bool teamId;
      public bool type;
      public bool style;
      public bool description;
      public bool memberRestriction;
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
            // Each case checks the wire type before reading; a mismatched type is skipped so the
            // next field is read from the right position.
            if (field.Type == TType.I64) {
              TeamId = iprot.ReadI64();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 2:
            if (field.Type == TType.I32) {
              // The cast accepts any int the peer sends, including values with no named TeamType
              // member.
              Type = (TeamType)iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 3:
            if (field.Type == TType.I32) {
              Style = (TeamStyle)iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 4:
            if (field.Type == TType.String) {
              // An empty string read here still counts as present, unlike an unset Description.
              Description = iprot.ReadString();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 5:
            if (field.Type == TType.Struct) {
              // A new TeamMemberRestriction is built for each occurrence, so a repeated field 5
              // replaces the earlier one.
              MemberRestriction = new TeamMemberRestriction();
              MemberRestriction.Read(iprot);
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          // Field IDs outside 1 to 5 are skipped whole, so extra fields from a newer peer do not
          // break the read.
          default: 
            TProtocolUtil.Skip(iprot, field.Type);
            break;
        }
        iprot.ReadFieldEnd();
      }
      iprot.ReadStructEnd();
    }

    public void Write(TProtocol oprot) {
      TStruct struc = new TStruct("TeamEditRequest");
      oprot.WriteStructBegin(struc);
      // One TField is reused for every field; Name, Type and ID are overwritten before each
      // WriteFieldBegin, and the IDs must match those Read switches on.
      TField field = new TField();
      // Value-type fields need only their flag, because they always hold some value.
      if (__isset.teamId) {
        field.Name = "teamId";
        field.Type = TType.I64;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        oprot.WriteI64(TeamId);
        oprot.WriteFieldEnd();
      }
      if (__isset.type) {
        field.Name = "type";
        field.Type = TType.I32;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32((int)Type);
        oprot.WriteFieldEnd();
      }
      if (__isset.style) {
        field.Name = "style";
        field.Type = TType.I32;
        field.ID = 3;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32((int)Style);
        oprot.WriteFieldEnd();
      }
      // Reference fields need the flag and a non-null value; a Description assigned null is
      // flagged yet left out of the output.
      if (Description != null && __isset.description) {
        field.Name = "description";
        field.Type = TType.String;
        field.ID = 4;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(Description);
        oprot.WriteFieldEnd();
      }
      if (MemberRestriction != null && __isset.memberRestriction) {
        field.Name = "memberRestriction";
        field.Type = TType.Struct;
        field.ID = 5;
        oprot.WriteFieldBegin(field);
        MemberRestriction.Write(oprot);
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    public override bool Equals(object that) {
      var other = that as TeamEditRequest;
      if (other == null) return false;
      if (ReferenceEquals(this, other)) return true;
      // Each field is compared only when both sides flag it. Example: one request with TeamId set
      // to 0 and one never given TeamId both return 0 from the getter, yet the flags differ, so
      // they are not equal.
      return ((__isset.teamId == other.__isset.teamId) && ((!__isset.teamId) || (System.Object.Equals(TeamId, other.TeamId))))
        && ((__isset.type == other.__isset.type) && ((!__isset.type) || (System.Object.Equals(Type, other.Type))))
        && ((__isset.style == other.__isset.style) && ((!__isset.style) || (System.Object.Equals(Style, other.Style))))
        && ((__isset.description == other.__isset.description) && ((!__isset.description) || (System.Object.Equals(Description, other.Description))))
        && ((__isset.memberRestriction == other.__isset.memberRestriction) && ((!__isset.memberRestriction) || (System.Object.Equals(MemberRestriction, other.MemberRestriction))));
    }

    public override int GetHashCode() {
      int hashcode = 0;
      unchecked {
        // Unset fields add 0, but each later round still multiplies by 397 inside unchecked, so
        // overflow wraps instead of throwing. Example: only TeamId = 5 set gives 5 × 397⁴ =
        // 124202984405, which wraps to -351067179.
        hashcode = (hashcode * 397) ^ (!__isset.teamId ? 0 : TeamId.GetHashCode());
        hashcode = (hashcode * 397) ^ (!__isset.type ? 0 : Type.GetHashCode());
        hashcode = (hashcode * 397) ^ (!__isset.style ? 0 : Style.GetHashCode());
        hashcode = (hashcode * 397) ^ (!__isset.description ? 0 : Description.GetHashCode());
        hashcode = (hashcode * 397) ^ (!__isset.memberRestriction ? 0 : MemberRestriction.GetHashCode());
      }
      return hashcode;
    }

    public override string ToString() {
      var __sb = new TStringBuilder("TeamEditRequest(");
      // __first puts a comma before every part except the first, so with TeamId 5 and Style set
      // the output reads TeamEditRequest(TeamId: 5, Style: …).
      bool __first = true;
      if (__isset.teamId) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("TeamId: ");
        __sb.Append(TeamId);
      }
      if (__isset.type) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("Type: ");
        __sb.Append(Type);
      }
      if (__isset.style) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("Style: ");
        __sb.Append(Style);
      }
      if (Description != null && __isset.description) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("Description: ");
        __sb.Append(Description);
      }
      if (MemberRestriction != null && __isset.memberRestriction) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("MemberRestriction: ");
        __sb.Append(MemberRestriction== null ? "<null>" : MemberRestriction.ToString());
      }
      __sb.Append(")");
      return __sb.ToString();
    }

  }

}
