/*
 * Packs a list of LeaderboardEntry records together with one separate LeaderboardEntry for the
 * player into a Thrift struct. Read rebuilds the list entry by entry through each entry's own
 * Read, then the player entry. Write mirrors this as field 1 (a list) and field 2 (a struct), with
 * the __isset flags raised by the setters deciding what is sent. Equals and GetHashCode handle the
 * list through TCollections and the player through the entry's own overrides.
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
  public partial class SeasonLeaderboard : TBase
  {
    private List<LeaderboardEntry> _leaderboard;
    private LeaderboardEntry _player;

    public SeasonLeaderboard() {
    }

    public List<LeaderboardEntry> Leaderboard {
      get { return _leaderboard; }
      set { __isset.leaderboard = true; this._leaderboard = value; }
    }

    public LeaderboardEntry Player {
      get { return _player; }
      set { __isset.player = true; this._player = value; }
    }


    /// <summary>
    /// Presence flags for both fields; a new instance has neither set, so Write sends only the Stop
    /// marker.
    /// </summary>
    public Isset __isset;
    [Serializable]
    public struct Isset {
      public bool leaderboard;
      public bool player;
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
              // A fresh list replaces any earlier one, so entries never accumulate across reads;
              // the count in the list header fixes how many entries are read.
              Leaderboard = new List<LeaderboardEntry>();
              {
                TList _list1 = iprot.ReadListBegin();
                for(int _i2 = 0; _i2 < _list1.Count; ++_i2)
                {
                  LeaderboardEntry _elem3 = new LeaderboardEntry();
                  _elem3.Read(iprot);
                  // Entries are appended in wire order, so the list keeps the sender's order.
                  Leaderboard.Add(_elem3);
                }
                iprot.ReadListEnd();
              }
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 2:
            if (field.Type == TType.Struct) {
              Player = new LeaderboardEntry();
              Player.Read(iprot);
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
      TStruct struc = new TStruct("SeasonLeaderboard");
      oprot.WriteStructBegin(struc);
      TField field = new TField();
      // Both a set flag and a non-null list are required; a set but null list is left out of the
      // output.
      if (Leaderboard != null && __isset.leaderboard) {
        field.Name = "leaderboard";
        field.Type = TType.List;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        {
          // A set, empty list is still written as a zero-count header, and Read turns it back into
          // an empty list with the flag set, not an unset field.
          oprot.WriteListBegin(new TList(TType.Struct, Leaderboard.Count));
          foreach (LeaderboardEntry _iter4 in Leaderboard)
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
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    public override bool Equals(object that) {
      var other = that as SeasonLeaderboard;
      if (other == null) return false;
      if (ReferenceEquals(this, other)) return true;
      // Two leaderboards match only when the same fields are set; the list is compared through
      // TCollections.Equals rather than by reference, and the player through Object.Equals.
      return ((__isset.leaderboard == other.__isset.leaderboard) && ((!__isset.leaderboard) || (TCollections.Equals(Leaderboard, other.Leaderboard))))
        && ((__isset.player == other.__isset.player) && ((!__isset.player) || (System.Object.Equals(Player, other.Player))));
    }

    public override int GetHashCode() {
      int hashcode = 0;
      unchecked {
        // Unset fields contribute 0 and overflow wraps inside unchecked. A set Leaderboard or
        // Player must be non-null here, because hashing calls into it directly.
        hashcode = (hashcode * 397) ^ (!__isset.leaderboard ? 0 : TCollections.GetHashCode(Leaderboard));
        hashcode = (hashcode * 397) ^ (!__isset.player ? 0 : Player.GetHashCode());
      }
      return hashcode;
    }

    public override string ToString() {
      var __sb = new TStringBuilder("SeasonLeaderboard(");
      bool __first = true;
      if (Leaderboard != null && __isset.leaderboard) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("Leaderboard: ");
        __sb.Append(Leaderboard);
      }
      if (Player != null && __isset.player) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("Player: ");
        __sb.Append(Player== null ? "<null>" : Player.ToString());
      }
      __sb.Append(")");
      return __sb.ToString();
    }

  }

}
