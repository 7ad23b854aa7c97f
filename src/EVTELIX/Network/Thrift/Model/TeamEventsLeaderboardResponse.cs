/*
 * Carries a leaderboard reply holding a single optional list of TeamEventLeaderboard structs. Read
 * builds the list by creating one element per header count and letting each element read itself
 * from the same stream. Write reverses this, writing the list header and then each element in
 * order. Equality and hashing depend on list content and the presence flag rather than on list
 * identity.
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
  public partial class TeamEventsLeaderboardResponse : TBase
  {
    private List<TeamEventLeaderboard> _events;

    public TeamEventsLeaderboardResponse() {
    }

    public List<TeamEventLeaderboard> Events {
      get { return _events; }
      // Assigning null still marks the list present. Write and ToString drop it because they also
      // test for null.
      set { __isset.events = true; this._events = value; }
    }


    public Isset __isset;
    [Serializable]
    public struct Isset {
      public bool events;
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
              // A new list replaces any earlier one, so a repeated field 1 leaves only its last
              // occurrence.
              Events = new List<TeamEventLeaderboard>();
              {
                TList _list1 = iprot.ReadListBegin();
                // The header count drives the loop, and each element consumes one full nested
                // struct before the next.
                for(int _i2 = 0; _i2 < _list1.Count; ++_i2)
                {
                  TeamEventLeaderboard _elem3 = new TeamEventLeaderboard();
                  _elem3.Read(iprot);
                  Events.Add(_elem3);
                }
                iprot.ReadListEnd();
              }
            } else { 
              // Field 1 arriving as a non-list type is skipped whole, and Events keeps its prior
              // value.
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
      TStruct struc = new TStruct("TeamEventsLeaderboardResponse");
      oprot.WriteStructBegin(struc);
      TField field = new TField();
      // Both the null test and the flag are required before Events.Count and the foreach can run.
      if (Events != null && __isset.events) {
        field.Name = "events";
        field.Type = TType.List;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        {
          oprot.WriteListBegin(new TList(TType.Struct, Events.Count));
          foreach (TeamEventLeaderboard _iter4 in Events)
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
      var other = that as TeamEventsLeaderboardResponse;
      if (other == null) return false;
      if (ReferenceEquals(this, other)) return true;
      // An unset list equals only another unset list. Set lists must match element by element
      // through TCollections.
      return ((__isset.events == other.__isset.events) && ((!__isset.events) || (TCollections.Equals(Events, other.Events))));
    }

    public override int GetHashCode() {
      int hashcode = 0;
      unchecked {
        // An unset list contributes 0, so an empty instance hashes to 0.
        hashcode = (hashcode * 397) ^ (!__isset.events ? 0 : TCollections.GetHashCode(Events));
      }
      return hashcode;
    }

    public override string ToString() {
      var __sb = new TStringBuilder("TeamEventsLeaderboardResponse(");
      bool __first = true;
      if (Events != null && __isset.events) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("Events: ");
        __sb.Append(Events);
      }
      __sb.Append(")");
      return __sb.ToString();
    }

  }

}
