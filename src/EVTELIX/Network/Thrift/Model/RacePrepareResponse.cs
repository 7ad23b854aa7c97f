/*
 * Holds the server's reply before a race: opponent games, a signed race cache, a restriction
 * error, two leaderboard entries and an error code, all optional and exchanged over a Thrift
 * protocol. Property setters record presence in __isset, and Write, Equals, GetHashCode and
 * ToString act only on flagged fields. Write and ToString also require the five struct fields to
 * be non-null. Read decodes fields by id 1 to 6 until the stop marker, skipping anything it does
 * not recognise. The shortcut properties RaceCacheObject and ShortOpponentGamesList read through
 * ShortOpponentGames and RaceCacheSigned.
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
  public partial class RacePrepareResponse : TBase
  {
    private ShortOpponentGames _shortOpponentGames;
    private RaceCacheSigned _raceCacheSigned;
    private RestrictionError _eventRestrictionCheckError;
    /// <summary>
    /// The two leaderboard fields share one type and differ only by id, 4 for the player and 5 for
    /// the opponent. Swapping the ids in Read or Write would swap the entries without any type
    /// error.
    /// </summary>
    private LeaderboardEntry _playerLeaderboardEntry;
    private LeaderboardEntry _opponentLeaderboardEntry;
    /// <summary>
    /// Holds the enum value 0 until assigned, so check __isset.error before treating Error as a
    /// real code.
    /// </summary>
    private ResponseError _error;

    public RacePrepareResponse() {
    }

    public ShortOpponentGames ShortOpponentGames {
      get { return _shortOpponentGames; }
      set { __isset.shortOpponentGames = true; this._shortOpponentGames = value; }
    }

    public RaceCacheSigned RaceCacheSigned {
      get { return _raceCacheSigned; }
      set { __isset.raceCacheSigned = true; this._raceCacheSigned = value; }
    }

    public RestrictionError EventRestrictionCheckError {
      get { return _eventRestrictionCheckError; }
      set { __isset.eventRestrictionCheckError = true; this._eventRestrictionCheckError = value; }
    }

    public LeaderboardEntry PlayerLeaderboardEntry {
      get { return _playerLeaderboardEntry; }
      set { __isset.playerLeaderboardEntry = true; this._playerLeaderboardEntry = value; }
    }

    public LeaderboardEntry OpponentLeaderboardEntry {
      get { return _opponentLeaderboardEntry; }
      set { __isset.opponentLeaderboardEntry = true; this._opponentLeaderboardEntry = value; }
    }

    public ResponseError Error {
      get { return _error; }
      set { __isset.error = true; this._error = value; }
    }


    /// <summary>
    /// One flag per field, in id order 1 to 6. Raised by the setters, including when null is
    /// assigned.
    /// </summary>
    public Isset __isset;
    [Serializable]
    public struct Isset {
      public bool shortOpponentGames;
      public bool raceCacheSigned;
      public bool eventRestrictionCheckError;
      public bool playerLeaderboardEntry;
      public bool opponentLeaderboardEntry;
      public bool error;
    }

    /// <summary>
    /// Matches fields by id in whatever order they arrive. Anything not in the stream keeps its
    /// earlier value and flag.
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
        // A known id with the wrong wire type is skipped exactly like an unknown id, leaving that
        // property as it was.
        switch (field.ID)
        {
          case 1:
            if (field.Type == TType.Struct) {
              ShortOpponentGames = new ShortOpponentGames();
              ShortOpponentGames.Read(iprot);
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 2:
            if (field.Type == TType.Struct) {
              RaceCacheSigned = new RaceCacheSigned();
              RaceCacheSigned.Read(iprot);
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 3:
            if (field.Type == TType.Struct) {
              EventRestrictionCheckError = new RestrictionError();
              EventRestrictionCheckError.Read(iprot);
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 4:
            if (field.Type == TType.Struct) {
              // Each occurrence of field 4 builds a new LeaderboardEntry and reads into it, so a
              // repeated field replaces the earlier entry rather than merging with it.
              PlayerLeaderboardEntry = new LeaderboardEntry();
              PlayerLeaderboardEntry.Read(iprot);
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 5:
            if (field.Type == TType.Struct) {
              OpponentLeaderboardEntry = new LeaderboardEntry();
              OpponentLeaderboardEntry.Read(iprot);
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 6:
            if (field.Type == TType.I32) {
              // The cast accepts any 32-bit value, including numbers with no matching
              // ResponseError member.
              Error = (ResponseError)iprot.ReadI32();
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

    /// <summary>
    /// Writes fields in id order and then the stop marker. A response with nothing set is just an
    /// empty struct.
    /// </summary>
    public void Write(TProtocol oprot) {
      TStruct struc = new TStruct("RacePrepareResponse");
      oprot.WriteStructBegin(struc);
      TField field = new TField();
      // Only the error code is written on its flag alone; every struct field here also needs a
      // non-null value.
      if (ShortOpponentGames != null && __isset.shortOpponentGames) {
        field.Name = "shortOpponentGames";
        field.Type = TType.Struct;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        ShortOpponentGames.Write(oprot);
        oprot.WriteFieldEnd();
      }
      if (RaceCacheSigned != null && __isset.raceCacheSigned) {
        field.Name = "raceCacheSigned";
        field.Type = TType.Struct;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        RaceCacheSigned.Write(oprot);
        oprot.WriteFieldEnd();
      }
      if (EventRestrictionCheckError != null && __isset.eventRestrictionCheckError) {
        field.Name = "eventRestrictionCheckError";
        field.Type = TType.Struct;
        field.ID = 3;
        oprot.WriteFieldBegin(field);
        EventRestrictionCheckError.Write(oprot);
        oprot.WriteFieldEnd();
      }
      if (PlayerLeaderboardEntry != null && __isset.playerLeaderboardEntry) {
        field.Name = "playerLeaderboardEntry";
        field.Type = TType.Struct;
        field.ID = 4;
        oprot.WriteFieldBegin(field);
        PlayerLeaderboardEntry.Write(oprot);
        oprot.WriteFieldEnd();
      }
      if (OpponentLeaderboardEntry != null && __isset.opponentLeaderboardEntry) {
        field.Name = "opponentLeaderboardEntry";
        field.Type = TType.Struct;
        field.ID = 5;
        oprot.WriteFieldBegin(field);
        OpponentLeaderboardEntry.Write(oprot);
        oprot.WriteFieldEnd();
      }
      if (__isset.error) {
        field.Name = "error";
        field.Type = TType.I32;
        field.ID = 6;
        oprot.WriteFieldBegin(field);
        // The enum goes out as its underlying integer, matching the I32 form Read expects for
        // field 6.
        oprot.WriteI32((int)Error);
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    public override bool Equals(object that) {
      var other = that as RacePrepareResponse;
      if (other == null) return false;
      if (ReferenceEquals(this, other)) return true;
      // Requires identical presence flags for all six fields, then compares only present values,
      // each struct through its own Equals.
      return ((__isset.shortOpponentGames == other.__isset.shortOpponentGames) && ((!__isset.shortOpponentGames) || (System.Object.Equals(ShortOpponentGames, other.ShortOpponentGames))))
        && ((__isset.raceCacheSigned == other.__isset.raceCacheSigned) && ((!__isset.raceCacheSigned) || (System.Object.Equals(RaceCacheSigned, other.RaceCacheSigned))))
        && ((__isset.eventRestrictionCheckError == other.__isset.eventRestrictionCheckError) && ((!__isset.eventRestrictionCheckError) || (System.Object.Equals(EventRestrictionCheckError, other.EventRestrictionCheckError))))
        && ((__isset.playerLeaderboardEntry == other.__isset.playerLeaderboardEntry) && ((!__isset.playerLeaderboardEntry) || (System.Object.Equals(PlayerLeaderboardEntry, other.PlayerLeaderboardEntry))))
        && ((__isset.opponentLeaderboardEntry == other.__isset.opponentLeaderboardEntry) && ((!__isset.opponentLeaderboardEntry) || (System.Object.Equals(OpponentLeaderboardEntry, other.OpponentLeaderboardEntry))))
        && ((__isset.error == other.__isset.error) && ((!__isset.error) || (System.Object.Equals(Error, other.Error))));
    }

    /// <summary>
    /// Folds the six fields in id order: multiply by 397, XOR in the field's hash or 0 when absent,
    /// and wrap on overflow. An object with nothing set hashes to 0.
    /// </summary>
    public override int GetHashCode() {
      int hashcode = 0;
      unchecked {
        hashcode = (hashcode * 397) ^ (!__isset.shortOpponentGames ? 0 : ShortOpponentGames.GetHashCode());
        hashcode = (hashcode * 397) ^ (!__isset.raceCacheSigned ? 0 : RaceCacheSigned.GetHashCode());
        hashcode = (hashcode * 397) ^ (!__isset.eventRestrictionCheckError ? 0 : EventRestrictionCheckError.GetHashCode());
        hashcode = (hashcode * 397) ^ (!__isset.playerLeaderboardEntry ? 0 : PlayerLeaderboardEntry.GetHashCode());
        hashcode = (hashcode * 397) ^ (!__isset.opponentLeaderboardEntry ? 0 : OpponentLeaderboardEntry.GetHashCode());
        hashcode = (hashcode * 397) ^ (!__isset.error ? 0 : Error.GetHashCode());
      }
      return hashcode;
    }

    /// <summary>
    /// Present, non-null fields appear in id order, separated by a comma and space. The struct
    /// fields print through their own ToString.
    /// </summary>
    public override string ToString() {
      var __sb = new TStringBuilder("RacePrepareResponse(");
      bool __first = true;
      if (ShortOpponentGames != null && __isset.shortOpponentGames) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("ShortOpponentGames: ");
        __sb.Append(ShortOpponentGames== null ? "<null>" : ShortOpponentGames.ToString());
      }
      if (RaceCacheSigned != null && __isset.raceCacheSigned) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("RaceCacheSigned: ");
        __sb.Append(RaceCacheSigned== null ? "<null>" : RaceCacheSigned.ToString());
      }
      if (EventRestrictionCheckError != null && __isset.eventRestrictionCheckError) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("EventRestrictionCheckError: ");
        __sb.Append(EventRestrictionCheckError== null ? "<null>" : EventRestrictionCheckError.ToString());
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
      if (__isset.error) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("Error: ");
        __sb.Append(Error);
      }
      __sb.Append(")");
      return __sb.ToString();
    }

  }

}
