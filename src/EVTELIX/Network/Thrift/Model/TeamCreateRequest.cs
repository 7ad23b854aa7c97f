/*
 * Describes a team to create: name, description, type and style enums, and nested restriction and
 * logo structs. All of these move over a Thrift protocol as ids 1 to 6. Property setters flag
 * presence in __isset, Read assigns through those setters, and nested structs are created and
 * filled in place by their own Read. Write sends strings and structs only when both flagged and
 * non-null, and enums only when flagged, before a stop marker. Equality and hashing consider only
 * flagged fields.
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
  public partial class TeamCreateRequest : TBase
  {
    private string _name;
    private string _description;
    private TeamType _type;
    private TeamStyle _style;
    private TeamMemberRestriction _memberRestriction;
    private TeamLogo _logo;

    public TeamCreateRequest() {
    }

    public string Name {
      get { return _name; }
      // Assigning null still flags the name; Write and ToString then omit it, while Equals treats
      // it as present.
      set { __isset.name = true; this._name = value; }
    }

    public string Description {
      get { return _description; }
      set { __isset.description = true; this._description = value; }
    }

    public TeamType Type {
      get { return _type; }
      set { __isset.type = true; this._type = value; }
    }

    public TeamStyle Style {
      get { return _style; }
      set { __isset.style = true; this._style = value; }
    }

    public TeamMemberRestriction MemberRestriction {
      get { return _memberRestriction; }
      set { __isset.memberRestriction = true; this._memberRestriction = value; }
    }

    public TeamLogo Logo {
      get { return _logo; }
      set { __isset.logo = true; this._logo = value; }
    }


    public Isset __isset;
    [Serializable]
    public struct Isset {
      public bool name;
      public bool description;
      public bool type;
      public bool style;
      public bool memberRestriction;
      public bool logo;
    }

    /// <summary>
    /// Fields may arrive in any order; a repeated id overwrites the earlier value, and any field
    /// never sent stays unflagged.
    /// </summary>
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
              Name = iprot.ReadString();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 2:
            if (field.Type == TType.String) {
              Description = iprot.ReadString();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 3:
            if (field.Type == TType.I32) {
              // The i32 is cast to TeamType without checking it against the enum's named values.
              Type = (TeamType)iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 4:
            if (field.Type == TType.I32) {
              Style = (TeamStyle)iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 5:
            if (field.Type == TType.Struct) {
              // A new struct is created for each occurrence, so a repeated field 5 discards the
              // earlier restriction rather than merging into it.
              MemberRestriction = new TeamMemberRestriction();
              MemberRestriction.Read(iprot);
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 6:
            if (field.Type == TType.Struct) {
              // The logo is read the same way, consuming exactly its own nested fields up to its
              // stop marker.
              Logo = new TeamLogo();
              Logo.Read(iprot);
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          default: 
            // Unknown ids are skipped by their declared type, keeping the stream aligned for the
            // next field.
            TProtocolUtil.Skip(iprot, field.Type);
            break;
        }
        iprot.ReadFieldEnd();
      }
      iprot.ReadStructEnd();
    }

    public void Write(TProtocol oprot) {
      TStruct struc = new TStruct("TeamCreateRequest");
      oprot.WriteStructBegin(struc);
      TField field = new TField();
      // A flagged but null string is omitted, so the receiver sees the field as absent rather than
      // empty.
      if (Name != null && __isset.name) {
        field.Name = "name";
        field.Type = TType.String;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(Name);
        oprot.WriteFieldEnd();
      }
      if (Description != null && __isset.description) {
        field.Name = "description";
        field.Type = TType.String;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(Description);
        oprot.WriteFieldEnd();
      }
      // Enum fields are written as their underlying int whenever flagged, even when that int is 0.
      if (__isset.type) {
        field.Name = "type";
        field.Type = TType.I32;
        field.ID = 3;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32((int)Type);
        oprot.WriteFieldEnd();
      }
      if (__isset.style) {
        field.Name = "style";
        field.Type = TType.I32;
        field.ID = 4;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32((int)Style);
        oprot.WriteFieldEnd();
      }
      // A nested struct writes its own begin, fields, stop and end between this field's begin and
      // end calls.
      if (MemberRestriction != null && __isset.memberRestriction) {
        field.Name = "memberRestriction";
        field.Type = TType.Struct;
        field.ID = 5;
        oprot.WriteFieldBegin(field);
        MemberRestriction.Write(oprot);
        oprot.WriteFieldEnd();
      }
      if (Logo != null && __isset.logo) {
        field.Name = "logo";
        field.Type = TType.Struct;
        field.ID = 6;
        oprot.WriteFieldBegin(field);
        Logo.Write(oprot);
        oprot.WriteFieldEnd();
      }
      // Terminates the field sequence so a reader's loop can stop.
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    public override bool Equals(object that) {
      var other = that as TeamCreateRequest;
      if (other == null) return false;
      if (ReferenceEquals(this, other)) return true;
      // Presence must match on both sides before values are compared. Nested structs use
      // System.Object.Equals, which reaches their own Equals overrides.
      return ((__isset.name == other.__isset.name) && ((!__isset.name) || (System.Object.Equals(Name, other.Name))))
        && ((__isset.description == other.__isset.description) && ((!__isset.description) || (System.Object.Equals(Description, other.Description))))
        && ((__isset.type == other.__isset.type) && ((!__isset.type) || (System.Object.Equals(Type, other.Type))))
        && ((__isset.style == other.__isset.style) && ((!__isset.style) || (System.Object.Equals(Style, other.Style))))
        && ((__isset.memberRestriction == other.__isset.memberRestriction) && ((!__isset.memberRestriction) || (System.Object.Equals(MemberRestriction, other.MemberRestriction))))
        && ((__isset.logo == other.__isset.logo) && ((!__isset.logo) || (System.Object.Equals(Logo, other.Logo))));
    }

    public override int GetHashCode() {
      int hashcode = 0;
      unchecked {
        // The running value is multiplied by 397 and XORed with each flagged field's hash;
        // unflagged fields contribute 0.
        hashcode = (hashcode * 397) ^ (!__isset.name ? 0 : Name.GetHashCode());
        hashcode = (hashcode * 397) ^ (!__isset.description ? 0 : Description.GetHashCode());
        hashcode = (hashcode * 397) ^ (!__isset.type ? 0 : Type.GetHashCode());
        hashcode = (hashcode * 397) ^ (!__isset.style ? 0 : Style.GetHashCode());
        hashcode = (hashcode * 397) ^ (!__isset.memberRestriction ? 0 : MemberRestriction.GetHashCode());
        hashcode = (hashcode * 397) ^ (!__isset.logo ? 0 : Logo.GetHashCode());
      }
      return hashcode;
    }

    public override string ToString() {
      var __sb = new TStringBuilder("TeamCreateRequest(");
      bool __first = true;
      // Fields print in id order, with __first putting ", " only between printed entries.
      if (Name != null && __isset.name) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("Name: ");
        __sb.Append(Name);
      }
      if (Description != null && __isset.description) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("Description: ");
        __sb.Append(Description);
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
      if (MemberRestriction != null && __isset.memberRestriction) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("MemberRestriction: ");
        // Nested structs print through their own ToString, so their flagged fields appear inline.
        __sb.Append(MemberRestriction== null ? "<null>" : MemberRestriction.ToString());
      }
      if (Logo != null && __isset.logo) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("Logo: ");
        __sb.Append(Logo== null ? "<null>" : Logo.ToString());
      }
      __sb.Append(")");
      return __sb.ToString();
    }

  }

}
