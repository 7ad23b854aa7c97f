/*
 * Carries one page of a short-term leaderboard result: a list of LeaderboardEntry rows, a separate
 * entry for the player, and a total entry count, with presence tracking and Thrift serialization.
 * Entries and Player are nested structs that read and write themselves through the same protocol,
 * so this class only frames them. Fields missing from the input stay unset after Read, and Write
 * drops any field that is unset or, for Entries and Player, null.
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
  public partial class ShortTermLeaderboardResponse : TBase
  {
    private List<LeaderboardEntry> _entries;
    private LeaderboardEntry _player;
    private int _totalEntries;

    public ShortTermLeaderboardResponse() {
    }

    public List<LeaderboardEntry> Entries {
      get { return _entries; }
      // The setter keeps the list reference it is given and sets the flag even when the value is
      // null; Write then omits the field.
      set { __isset.entries = true; this._entries = value; }
    }

    public LeaderboardEntry Player {
      get { return _player; }
      set { __isset.player = true; this._player = value; }
    }

    /// <summary>
    /// Sent as an I32, and this class does not compare it with the length of Entries.
    /// </summary>
    public int TotalEntries {
      get { return _totalEntries; }
      set { __isset.totalEntries = true; this._totalEntries = value; }
    }


    public Isset __isset;
    [Serializable]
    public struct Isset {
      public bool entries;
      public bool player;
      public bool totalEntries;
    }

    /// <summary>
    /// Reads fields until the Stop marker. A mismatched wire type or an unknown ID is skipped and
    /// leaves that field unset.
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
            if (field.Type == TType.List) {
              // Each occurrence of field 1 builds a new list, so a repeated field replaces the
              // rows instead of extending them.
              Entries = new List<LeaderboardEntry>();
              {
                TList _list1 = iprot.ReadListBegin();
                // Reads as many LeaderboardEntry structs as the header count gives. A count of 0
                // yields an empty list that still counts as set.
                for(int _i2 = 0; _i2 < _list1.Count; ++_i2)
                {
                  LeaderboardEntry _elem3 = new LeaderboardEntry();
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
              // Player is decoded as a standalone LeaderboardEntry, separate from the rows in
              // Entries.
              Player = new LeaderboardEntry();
              Player.Read(iprot);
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
          default: 
            TProtocolUtil.Skip(iprot, field.Type);
            break;
        }
        iprot.ReadFieldEnd();
      }
      iprot.ReadStructEnd();
    }

    public void Write(TProtocol oprot) {
      TStruct struc = new TStruct("ShortTermLeaderboardResponse");
      oprot.WriteStructBegin(struc);
      TField field = new TField();
      if (Entries != null && __isset.entries) {
        field.Name = "entries";
        field.Type = TType.List;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        {
          // The header declares Struct as the element type along with the current count, and
          // entries are written in list order.
          oprot.WriteListBegin(new TList(TType.Struct, Entries.Count));
          foreach (LeaderboardEntry _iter4 in Entries)
          {
            _iter4.Write(oprot);
          }
          oprot.WriteListEnd();
        }
        oprot.WriteFieldEnd();
      }
      if (Player != null && __isset.player) {
        field.Name = "player";
        field.Type = TType.Struct;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        Player.Write(oprot);
        oprot.WriteFieldEnd();
      }
      if (__isset.totalEntries) {
        field.Name = "totalEntries";
        field.Type = TType.I32;
        field.ID = 3;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(TotalEntries);
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    /// <summary>
    /// Entries are compared by contents through TCollections.Equals and Player through its own
    /// Equals. Fields unset on both sides are ignored.
    /// </summary>
    public override bool Equals(object that) {
      var other = that as ShortTermLeaderboardResponse;
      if (other == null) return false;
      if (ReferenceEquals(this, other)) return true;
      return ((__isset.entries == other.__isset.entries) && ((!__isset.entries) || (TCollections.Equals(Entries, other.Entries))))
        && ((__isset.player == other.__isset.player) && ((!__isset.player) || (System.Object.Equals(Player, other.Player))))
        && ((__isset.totalEntries == other.__isset.totalEntries) && ((!__isset.totalEntries) || (System.Object.Equals(TotalEntries, other.TotalEntries))));
    }

    /// <summary>
    /// Uses the same 397 multiply-and-XOR fold over the fields that Equals checks, with unset
    /// fields contributing 0, so equal responses hash alike.
    /// </summary>
    public override int GetHashCode() {
      int hashcode = 0;
      unchecked {
        hashcode = (hashcode * 397) ^ (!__isset.entries ? 0 : TCollections.GetHashCode(Entries));
        hashcode = (hashcode * 397) ^ (!__isset.player ? 0 : Player.GetHashCode());
        hashcode = (hashcode * 397) ^ (!__isset.totalEntries ? 0 : TotalEntries.GetHashCode());
      }
      return hashcode;
    }

    /// <summary>
    /// Example: with only TotalEntries set to 0, the output is
    /// "ShortTermLeaderboardResponse(TotalEntries: 0)". Entries and Player are appended only when
    /// flagged and non-null.
    /// </summary>
    public override string ToString() {
      var __sb = new TStringBuilder("ShortTermLeaderboardResponse(");
      bool __first = true;
      if (Entries != null && __isset.entries) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("Entries: ");
        __sb.Append(Entries);
      }
      if (Player != null && __isset.player) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("Player: ");
        __sb.Append(Player== null ? "<null>" : Player.ToString());
      }
      if (__isset.totalEntries) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("TotalEntries: ");
        __sb.Append(TotalEntries);
      }
      __sb.Append(")");
      return __sb.ToString();
    }

  }

}
