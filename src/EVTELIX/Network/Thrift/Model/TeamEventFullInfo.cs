/*
 * Carries a list of TeamEventMemberFullInfo entries for a team event and moves it to and from a
 * Thrift protocol stream. Read builds a new list from the list header's count, reading each
 * element as a nested struct, and Write emits the header count followed by each element's own
 * Write. The members flag, set by the property, decides whether the list is written, compared,
 * hashed or printed, so an empty list read from the wire still counts as present.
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
  public partial class TeamEventFullInfo : TBase
  {
    private List<TeamEventMemberFullInfo> _members;

    public TeamEventFullInfo() {
    }

    public List<TeamEventMemberFullInfo> Members {
      get { return _members; }
      // Assigning any list, even an empty one, flags members present.
      set { __isset.members = true; this._members = value; }
    }


    public Isset __isset;
    [Serializable]
    public struct Isset {
      public bool members;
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
            if (field.Type == TType.List) {
              // The list is replaced, not appended to, so a repeated field 1 keeps only the last
              // list read.
              Members = new List<TeamEventMemberFullInfo>();
              {
                TList _list1 = iprot.ReadListBegin();
                // The element count comes only from the list header; with a count of 0 the loop
                // never runs and Members stays an empty but flagged list.
                for(int _i2 = 0; _i2 < _list1.Count; ++_i2)
                {
                  TeamEventMemberFullInfo _elem3 = new TeamEventMemberFullInfo();
                  _elem3.Read(iprot);
                  Members.Add(_elem3);
                }
                iprot.ReadListEnd();
              }
            } else { 
              // A field 1 that is not a List is skipped so the stream stays aligned.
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
      TStruct struc = new TStruct("TeamEventFullInfo");
      oprot.WriteStructBegin(struc);
      TField field = new TField();
      // A null list is left out even when flagged, since there is no count to write.
      if (Members != null && __isset.members) {
        field.Name = "members";
        field.Type = TType.List;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        {
          // The header count is taken from Members.Count and must equal the number of elements
          // written, because Read trusts the header.
          oprot.WriteListBegin(new TList(TType.Struct, Members.Count));
          foreach (TeamEventMemberFullInfo _iter4 in Members)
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
      var other = that as TeamEventFullInfo;
      if (other == null) return false;
      if (ReferenceEquals(this, other)) return true;
      // Lists are compared through TCollections.Equals rather than Object.Equals, so the contents,
      // not the list references, decide equality when both sides are flagged.
      return ((__isset.members == other.__isset.members) && ((!__isset.members) || (TCollections.Equals(Members, other.Members))));
    }

    public override int GetHashCode() {
      int hashcode = 0;
      unchecked {
        // With one field the result is the collection hash when flagged and 0 otherwise.
        hashcode = (hashcode * 397) ^ (!__isset.members ? 0 : TCollections.GetHashCode(Members));
      }
      return hashcode;
    }

    public override string ToString() {
      var __sb = new TStringBuilder("TeamEventFullInfo(");
      bool __first = true;
      if (Members != null && __isset.members) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("Members: ");
        __sb.Append(Members);
      }
      __sb.Append(")");
      return __sb.ToString();
    }

  }

}
