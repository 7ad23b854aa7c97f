/*
 * Carries a leaderboard reply: an ordered list of LeaderboardEntry structs plus a separate entry
 * for the requesting player, encoded as Thrift fields 1 and 2. Read and Write delegate each entry
 * to LeaderboardEntry's own Read and Write, nested inside this struct's framing. The __isset flags
 * raised by the property setters decide which fields are written, compared, hashed and printed.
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
  public partial class CarIntroLeaderboardResponse : TBase
  {
    private List<LeaderboardEntry> _leaderboard;
    private LeaderboardEntry _playerEntry;

    public CarIntroLeaderboardResponse() {
    }

    public List<LeaderboardEntry> Leaderboard {
      get { return _leaderboard; }
      set { __isset.leaderboard = true; this._leaderboard = value; }
    }

    public LeaderboardEntry PlayerEntry {
      get { return _playerEntry; }
      set { __isset.playerEntry = true; this._playerEntry = value; }
    }


    /// <summary>
    /// A null assigned through a setter still raises the flag, yet Write and ToString skip that
    /// field because they also require a non-null reference.
    /// </summary>
    public Isset __isset;
    [Serializable]
    public struct Isset {
      public bool leaderboard;
      public bool playerEntry;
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
          // A fresh list replaces any earlier one, then exactly the count announced by the list
          // header is read, each element decoding itself. A header Count of 0 yields an empty but
          // set Leaderboard.
          case 1:
            if (field.Type == TType.List) {
              {
                Leaderboard = new List<LeaderboardEntry>();
                TList _list1 = iprot.ReadListBegin();
                for( int _i2 = 0; _i2 < _list1.Count; ++_i2)
                {
                  LeaderboardEntry _elem3;
                  _elem3 = new LeaderboardEntry();
                  _elem3.Read(iprot);
                  Leaderboard.Add(_elem3);
                }
                iprot.ReadListEnd();
              }
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          // A new LeaderboardEntry is created before reading, so values from an earlier Read are
          // never merged into it.
          case 2:
            if (field.Type == TType.Struct) {
              PlayerEntry = new LeaderboardEntry();
              PlayerEntry.Read(iprot);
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
      TStruct struc = new TStruct("CarIntroLeaderboardResponse");
      oprot.WriteStructBegin(struc);
      TField field = new TField();
      if (Leaderboard != null && __isset.leaderboard) {
        field.Name = "leaderboard";
        field.Type = TType.List;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        {
          // The header announces element type Struct and the current Count before any element. The
          // list must not change while the loop writes it, or the reader's count will disagree
          // with what follows.
          oprot.WriteListBegin(new TList(TType.Struct, Leaderboard.Count));
          foreach (LeaderboardEntry _iter4 in Leaderboard)
          {
            _iter4.Write(oprot);
          }
          oprot.WriteListEnd();
        }
        oprot.WriteFieldEnd();
      }
      if (PlayerEntry != null && __isset.playerEntry) {
        field.Name = "playerEntry";
        field.Type = TType.Struct;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        PlayerEntry.Write(oprot);
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    public override bool Equals(object that) {
      var other = that as CarIntroLeaderboardResponse;
      if (other == null) return false;
      if (ReferenceEquals(this, other)) return true;
      // The lists are compared on their contents with TCollections.Equals rather than by
      // reference. The player entry goes through Object.Equals and so through LeaderboardEntry's
      // own Equals.
      return ((__isset.leaderboard == other.__isset.leaderboard) && ((!__isset.leaderboard) || (TCollections.Equals(Leaderboard, other.Leaderboard))))
        && ((__isset.playerEntry == other.__isset.playerEntry) && ((!__isset.playerEntry) || (System.Object.Equals(PlayerEntry, other.PlayerEntry))));
    }

    public override int GetHashCode() {
      int hashcode = 0;
      unchecked {
        // Same 397 multiply-and-xor scheme and field order as Equals. TCollections.GetHashCode
        // folds the list's contents, matching the content-based equality.
        hashcode = (hashcode * 397) ^ (!__isset.leaderboard ? 0 : TCollections.GetHashCode(Leaderboard));
        hashcode = (hashcode * 397) ^ (!__isset.playerEntry ? 0 : PlayerEntry.GetHashCode());
      }
      return hashcode;
    }

    public override string ToString() {
      var __sb = new TStringBuilder("CarIntroLeaderboardResponse(");
      bool __first = true;
      if (Leaderboard != null && __isset.leaderboard) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("Leaderboard: ");
        __sb.Append(Leaderboard);
      }
      if (PlayerEntry != null && __isset.playerEntry) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("PlayerEntry: ");
        __sb.Append(PlayerEntry== null ? "<null>" : PlayerEntry.ToString());
      }
      __sb.Append(")");
      return __sb.ToString();
    }

  }

}
