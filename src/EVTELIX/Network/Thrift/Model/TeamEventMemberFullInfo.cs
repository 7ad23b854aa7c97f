/*
 * Wraps one TeamMember struct as the entry type of a team event member list and moves it to and
 * from a Thrift protocol stream. Read fills Member when field 1 arrives as a struct and assigns it
 * through the property, raising the __isset flag. Write emits the member only when flagged and
 * non-null, and Equals, GetHashCode and ToString consult the same flag, so an entry with no member
 * read differs from one that has a member.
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
  public partial class TeamEventMemberFullInfo : TBase
  {
    private TeamMember _member;

    public TeamEventMemberFullInfo() {
    }

    public TeamMember Member {
      get { return _member; }
      // Any assignment through this setter, null included, marks member present.
      set { __isset.member = true; this._member = value; }
    }


    /// <summary>
    /// Public presence flag; clearing it makes Write skip the member and Equals ignore the stored
    /// reference.
    /// </summary>
    public Isset __isset;
    [Serializable]
    public struct Isset {
      public bool member;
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
            // Field 1 is read only as a Struct; any other wire type is skipped to keep the stream
            // aligned.
            if (field.Type == TType.Struct) {
              // Each occurrence builds a new TeamMember, so a repeated field 1 keeps the last one
              // read.
              Member = new TeamMember();
              Member.Read(iprot);
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          // Unknown field IDs are skipped whole, so extra fields from a peer are tolerated.
          default: 
            TProtocolUtil.Skip(iprot, field.Type);
            break;
        }
        iprot.ReadFieldEnd();
      }
      iprot.ReadStructEnd();
    }

    public void Write(TProtocol oprot) {
      TStruct struc = new TStruct("TeamEventMemberFullInfo");
      oprot.WriteStructBegin(struc);
      TField field = new TField();
      // A flagged but null member is not written, because there is no struct body to serialize.
      if (Member != null && __isset.member) {
        field.Name = "member";
        field.Type = TType.Struct;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        Member.Write(oprot);
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    public override bool Equals(object that) {
      var other = that as TeamEventMemberFullInfo;
      if (other == null) return false;
      if (ReferenceEquals(this, other)) return true;
      // Flags must match first; when neither side has member set, the entries are equal without
      // looking at references.
      return ((__isset.member == other.__isset.member) && ((!__isset.member) || (System.Object.Equals(Member, other.Member))));
    }

    public override int GetHashCode() {
      int hashcode = 0;
      unchecked {
        // With one field the result is the member's hash code when flagged and 0 otherwise.
        hashcode = (hashcode * 397) ^ (!__isset.member ? 0 : Member.GetHashCode());
      }
      return hashcode;
    }

    public override string ToString() {
      var __sb = new TStringBuilder("TeamEventMemberFullInfo(");
      bool __first = true;
      if (Member != null && __isset.member) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("Member: ");
        __sb.Append(Member== null ? "<null>" : Member.ToString());
      }
      __sb.Append(")");
      return __sb.ToString();
    }

  }

}
