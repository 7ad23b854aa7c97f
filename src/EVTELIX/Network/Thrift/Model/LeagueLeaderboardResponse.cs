/*
 * Carries one page of leaderboard entries together with their event group and three integer
 * counters, and moves them to and from a Thrift protocol. Every setter raises a flag in __isset
 * that then gates what Write sends, what Equals and GetHashCode compare and what ToString prints.
 * Read rebuilds the entries list element by element from the list header's count, while Write
 * emits the list's current count followed by each entry's own Write.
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
  public partial class LeagueLeaderboardResponse : TBase
  {
    private List<LeaderboardEntry> _entries;
    private LeaderboardEventGroup _eventGroup;
    private int _totalEntries;
    private int _totalEventEntries;
    private int _transferThreshold;

    /// <summary>
    /// All flags start false, so a response built with this constructor serializes to just the stop
    /// marker.
    /// </summary>
    public LeagueLeaderboardResponse() {
    }

    public List<LeaderboardEntry> Entries {
      get { return _entries; }
      // The setter stores the given list itself and the getter hands the same list back, so adding
      // to Entries after assignment changes what Write sends without touching the flag.
      set { __isset.entries = true; this._entries = value; }
    }

    public LeaderboardEventGroup EventGroup {
      get { return _eventGroup; }
      set { __isset.eventGroup = true; this._eventGroup = value; }
    }

    public int TotalEntries {
      get { return _totalEntries; }
      set { __isset.totalEntries = true; this._totalEntries = value; }
    }

    public int TotalEventEntries {
      get { return _totalEventEntries; }
      set { __isset.totalEventEntries = true; this._totalEventEntries = value; }
    }

    public int TransferThreshold {
      get { return _transferThreshold; }
      set { __isset.transferThreshold = true; this._transferThreshold = value; }
    }


    public Isset __isset;
    [Serializable]
    public struct Isset {
      public bool entries;
      public bool eventGroup;
      public bool totalEntries;
      public bool totalEventEntries;
      public bool transferThreshold;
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
            // A count of 0 still yields an empty list flagged as set, which Write later sends as
            // an empty list rather than omitting the field.
            if (field.Type == TType.List) {
              {
                // A new list replaces any earlier one, so entries from a previous Read on the same
                // instance do not accumulate.
                Entries = new List<LeaderboardEntry>();
                TList _list1 = iprot.ReadListBegin();
                // The loop runs for the count from the list header and reads each element as a
                // LeaderboardEntry struct; ReadListEnd must follow the last element before the
                // field ends.
                for( int _i2 = 0; _i2 < _list1.Count; ++_i2)
                {
                  LeaderboardEntry _elem3;
                  _elem3 = new LeaderboardEntry();
                  _elem3.Read(iprot);
                  Entries.Add(_elem3);
                }
                iprot.ReadListEnd();
              }
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 2:
            if (field.Type == TType.Struct) {
              EventGroup = new LeaderboardEventGroup();
              EventGroup.Read(iprot);
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 3:
            if (field.Type == TType.I32) {
              TotalEntries = iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 4:
            if (field.Type == TType.I32) {
              TotalEventEntries = iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 5:
            if (field.Type == TType.I32) {
              TransferThreshold = iprot.ReadI32();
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
      TStruct struc = new TStruct("LeagueLeaderboardResponse");
      oprot.WriteStructBegin(struc);
      TField field = new TField();
      // Both a flag and a non-null list are needed; a flagged null list is left out of the output.
      if (Entries != null && __isset.entries) {
        field.Name = "entries";
        field.Type = TType.List;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        {
          // The header declares struct elements and the count at this moment; changing the list
          // while the foreach runs throws, since List enumerators reject modification.
          oprot.WriteListBegin(new TList(TType.Struct, Entries.Count));
          foreach (LeaderboardEntry _iter4 in Entries)
          {
            _iter4.Write(oprot);
          }
          oprot.WriteListEnd();
        }
        oprot.WriteFieldEnd();
      }
      if (EventGroup != null && __isset.eventGroup) {
        field.Name = "eventGroup";
        field.Type = TType.Struct;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        EventGroup.Write(oprot);
        oprot.WriteFieldEnd();
      }
      // The three integer counters go out as I32 fields 3 to 5, each only when its flag is set,
      // including an explicit 0.
      if (__isset.totalEntries) {
        field.Name = "totalEntries";
        field.Type = TType.I32;
        field.ID = 3;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(TotalEntries);
        oprot.WriteFieldEnd();
      }
      if (__isset.totalEventEntries) {
        field.Name = "totalEventEntries";
        field.Type = TType.I32;
        field.ID = 4;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(TotalEventEntries);
        oprot.WriteFieldEnd();
      }
      if (__isset.transferThreshold) {
        field.Name = "transferThreshold";
        field.Type = TType.I32;
        field.ID = 5;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(TransferThreshold);
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    public override bool Equals(object that) {
      var other = that as LeagueLeaderboardResponse;
      if (other == null) return false;
      if (ReferenceEquals(this, other)) return true;
      // Lists are compared through TCollections.Equals instead of reference equality; every field
      // follows the flag-then-value rule, so a field unset on both sides counts as equal whatever
      // it holds.
      return ((__isset.entries == other.__isset.entries) && ((!__isset.entries) || (TCollections.Equals(Entries, other.Entries))))
        && ((__isset.eventGroup == other.__isset.eventGroup) && ((!__isset.eventGroup) || (System.Object.Equals(EventGroup, other.EventGroup))))
        && ((__isset.totalEntries == other.__isset.totalEntries) && ((!__isset.totalEntries) || (System.Object.Equals(TotalEntries, other.TotalEntries))))
        && ((__isset.totalEventEntries == other.__isset.totalEventEntries) && ((!__isset.totalEventEntries) || (System.Object.Equals(TotalEventEntries, other.TotalEventEntries))))
        && ((__isset.transferThreshold == other.__isset.transferThreshold) && ((!__isset.transferThreshold) || (System.Object.Equals(TransferThreshold, other.TransferThreshold))));
    }

    public override int GetHashCode() {
      int hashcode = 0;
      unchecked {
        // Each step multiplies the running hash by 397 and XORs in the next field, with unset
        // fields adding 0. For TotalEntries = 2 alone the sequence is 0, 0, 2, 794, 315218.
        hashcode = (hashcode * 397) ^ (!__isset.entries ? 0 : TCollections.GetHashCode(Entries));
        hashcode = (hashcode * 397) ^ (!__isset.eventGroup ? 0 : EventGroup.GetHashCode());
        hashcode = (hashcode * 397) ^ (!__isset.totalEntries ? 0 : TotalEntries.GetHashCode());
        hashcode = (hashcode * 397) ^ (!__isset.totalEventEntries ? 0 : TotalEventEntries.GetHashCode());
        hashcode = (hashcode * 397) ^ (!__isset.transferThreshold ? 0 : TransferThreshold.GetHashCode());
      }
      return hashcode;
    }

    public override string ToString() {
      var __sb = new TStringBuilder("LeagueLeaderboardResponse(");
      bool __first = true;
      // Unset or null fields are left out, so a response with only TransferThreshold = 7 prints
      // LeagueLeaderboardResponse(TransferThreshold: 7).
      if (Entries != null && __isset.entries) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("Entries: ");
        __sb.Append(Entries);
      }
      if (EventGroup != null && __isset.eventGroup) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("EventGroup: ");
        __sb.Append(EventGroup== null ? "<null>" : EventGroup.ToString());
      }
      if (__isset.totalEntries) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("TotalEntries: ");
        __sb.Append(TotalEntries);
      }
      if (__isset.totalEventEntries) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("TotalEventEntries: ");
        __sb.Append(TotalEventEntries);
      }
      if (__isset.transferThreshold) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("TransferThreshold: ");
        __sb.Append(TransferThreshold);
      }
      __sb.Append(")");
      return __sb.ToString();
    }

  }

}
