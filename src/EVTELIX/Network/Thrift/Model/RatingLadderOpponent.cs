/*
 * Moves three nested structs (a ShortOpponentGame and two LeaderboardEntry values) through a
 * Thrift protocol and records which of them have been assigned. Each property setter raises its
 * flag in __isset. Write, Equals, GetHashCode and ToString all read those flags, so a field counts
 * only after code or Read has assigned it. Read walks incoming fields by numeric ID and hands each
 * nested struct to that struct's own Read. Write emits fields in ID order 1 to 3, then a stop
 * marker.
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
  public partial class RatingLadderOpponent : TBase
  {
    /// <summary>
    /// Assign these only through the properties so that __isset stays in step. A direct assignment
    /// leaves the flag false, and Write and Equals then ignore the value.
    /// </summary>
    private ShortOpponentGame _opponentGame;
    private LeaderboardEntry _playerLeaderboardEntry;
    private LeaderboardEntry _opponentLeaderboardEntry;

    public RatingLadderOpponent() {
    }

    public ShortOpponentGame OpponentGame {
      get { return _opponentGame; }
      set { __isset.opponentGame = true; this._opponentGame = value; }
    }

    public LeaderboardEntry PlayerLeaderboardEntry {
      get { return _playerLeaderboardEntry; }
      set { __isset.playerLeaderboardEntry = true; this._playerLeaderboardEntry = value; }
    }

    public LeaderboardEntry OpponentLeaderboardEntry {
      get { return _opponentLeaderboardEntry; }
      set { __isset.opponentLeaderboardEntry = true; this._opponentLeaderboardEntry = value; }
    }


    /// <summary>
    /// Every flag is false on a new instance. Read does not clear flags, so reading into an
    /// instance that already holds values keeps any field the incoming data leaves out.
    /// </summary>
    public Isset __isset;
    [Serializable]
    public struct Isset {
      public bool opponentGame;
      public bool playerLeaderboardEntry;
      public bool opponentLeaderboardEntry;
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
            // A new instance is assigned before its Read so that the setter marks the field. A
            // field with ID 1 but a non-struct wire type is skipped rather than raising an error.
            if (field.Type == TType.Struct) {
              OpponentGame = new ShortOpponentGame();
              OpponentGame.Read(iprot);
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 2:
            if (field.Type == TType.Struct) {
              PlayerLeaderboardEntry = new LeaderboardEntry();
              PlayerLeaderboardEntry.Read(iprot);
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 3:
            if (field.Type == TType.Struct) {
              OpponentLeaderboardEntry = new LeaderboardEntry();
              OpponentLeaderboardEntry.Read(iprot);
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          // Unknown IDs are skipped whole, so data that carries extra fields still reads.
          default: 
            TProtocolUtil.Skip(iprot, field.Type);
            break;
        }
        iprot.ReadFieldEnd();
      }
      iprot.ReadStructEnd();
    }

    public void Write(TProtocol oprot) {
      TStruct struc = new TStruct("RatingLadderOpponent");
      oprot.WriteStructBegin(struc);
      // One TField is reused for every field, and each WriteFieldBegin sees the name, type and ID
      // set just before it.
      TField field = new TField();
      // Writing needs both the flag and a non-null value. A property set to null is flagged but
      // not written, so a reader of the output sees that field as unset.
      if (OpponentGame != null && __isset.opponentGame) {
        field.Name = "opponentGame";
        field.Type = TType.Struct;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        OpponentGame.Write(oprot);
        oprot.WriteFieldEnd();
      }
      if (PlayerLeaderboardEntry != null && __isset.playerLeaderboardEntry) {
        field.Name = "playerLeaderboardEntry";
        field.Type = TType.Struct;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        PlayerLeaderboardEntry.Write(oprot);
        oprot.WriteFieldEnd();
      }
      if (OpponentLeaderboardEntry != null && __isset.opponentLeaderboardEntry) {
        field.Name = "opponentLeaderboardEntry";
        field.Type = TType.Struct;
        field.ID = 3;
        oprot.WriteFieldBegin(field);
        OpponentLeaderboardEntry.Write(oprot);
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    public override bool Equals(object that) {
      var other = that as RatingLadderOpponent;
      if (other == null) return false;
      if (ReferenceEquals(this, other)) return true;
      // Both sides must agree on which fields are set. Values are compared only for set fields, so
      // two instances with the same field unset are equal whatever their backing fields hold.
      return ((__isset.opponentGame == other.__isset.opponentGame) && ((!__isset.opponentGame) || (System.Object.Equals(OpponentGame, other.OpponentGame))))
        && ((__isset.playerLeaderboardEntry == other.__isset.playerLeaderboardEntry) && ((!__isset.playerLeaderboardEntry) || (System.Object.Equals(PlayerLeaderboardEntry, other.PlayerLeaderboardEntry))))
        && ((__isset.opponentLeaderboardEntry == other.__isset.opponentLeaderboardEntry) && ((!__isset.opponentLeaderboardEntry) || (System.Object.Equals(OpponentLeaderboardEntry, other.OpponentLeaderboardEntry))));
    }

    public override int GetHashCode() {
      int hashcode = 0;
      unchecked {
        // Each step multiplies the running value by 397 and XORs in the next field's hash, using 0
        // for an unset field, so position matters. With only the second field set and hashing to
        // 5, the steps give 0, 5, then 5*397 = 1985. The unchecked block lets large products wrap
        // instead of throwing.
        hashcode = (hashcode * 397) ^ (!__isset.opponentGame ? 0 : OpponentGame.GetHashCode());
        hashcode = (hashcode * 397) ^ (!__isset.playerLeaderboardEntry ? 0 : PlayerLeaderboardEntry.GetHashCode());
        hashcode = (hashcode * 397) ^ (!__isset.opponentLeaderboardEntry ? 0 : OpponentLeaderboardEntry.GetHashCode());
      }
      return hashcode;
    }

    public override string ToString() {
      // Only set, non-null fields appear, with ", " between them after the first. With nothing set
      // the result is "RatingLadderOpponent()".
      var __sb = new TStringBuilder("RatingLadderOpponent(");
      bool __first = true;
      if (OpponentGame != null && __isset.opponentGame) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("OpponentGame: ");
        __sb.Append(OpponentGame== null ? "<null>" : OpponentGame.ToString());
      }
      if (PlayerLeaderboardEntry != null && __isset.playerLeaderboardEntry) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("PlayerLeaderboardEntry: ");
        __sb.Append(PlayerLeaderboardEntry== null ? "<null>" : PlayerLeaderboardEntry.ToString());
      }
      if (OpponentLeaderboardEntry != null && __isset.opponentLeaderboardEntry) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("OpponentLeaderboardEntry: ");
        __sb.Append(OpponentLeaderboardEntry== null ? "<null>" : OpponentLeaderboardEntry.ToString());
      }
      __sb.Append(")");
      return __sb.ToString();
    }

  }

}
