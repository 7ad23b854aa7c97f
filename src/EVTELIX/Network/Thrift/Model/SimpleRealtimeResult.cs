/*
 * Describes the outcome of a realtime race as thirteen optional fields. These are win and draw
 * booleans, a RaceAwards struct, RaceDetails for the player and the opponent, before and after
 * ratings for both sides, a RealtimeBet, before and after league scores, and a league-completed
 * flag. This is the payload that SimpleRealtimeRaceEndResponse carries as its field 1 and parses
 * by calling Read here. Every setter raises a matching __isset flag, and serialization, equality,
 * hashing and text output all consult those flags. Read and Write must keep the same mapping of
 * IDs 1 to 13.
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
  public partial class SimpleRealtimeResult : TBase
  {
    /// <summary>
    /// The before and now integer pairs are stored independently. Nothing in this class checks one
    /// against the other or derives one from the other.
    /// </summary>
    private bool _win;
    private bool _draw;
    private RaceAwards _awards;
    private RaceDetails _raceDetails;
    private RaceDetails _opponentRaceDetails;
    private int _playerRatingNow;
    private int _playerRatingBefore;
    private int _opponentRatingNow;
    private int _opponentRatingBefore;
    private RealtimeBet _betNewEntryFee;
    private int _leagueScoreBefore;
    private int _leagueScoreNow;
    private bool _leagueCompleted;

    public SimpleRealtimeResult() {
    }

    /// <summary>
    /// Win and Draw are separate values, and no rule in this class ties them together. A reader
    /// must check each flag to know whether the value was actually received.
    /// </summary>
    public bool Win {
      get { return _win; }
      set { __isset.win = true; this._win = value; }
    }

    public bool Draw {
      get { return _draw; }
      set { __isset.draw = true; this._draw = value; }
    }

    /// <summary>
    /// For the struct-typed properties, assigning null raises the flag. Write and ToString then
    /// leave the field out, while Equals still counts it as present.
    /// </summary>
    public RaceAwards Awards {
      get { return _awards; }
      set { __isset.awards = true; this._awards = value; }
    }

    public RaceDetails RaceDetails {
      get { return _raceDetails; }
      set { __isset.raceDetails = true; this._raceDetails = value; }
    }

    public RaceDetails OpponentRaceDetails {
      get { return _opponentRaceDetails; }
      set { __isset.opponentRaceDetails = true; this._opponentRaceDetails = value; }
    }

    /// <summary>
    /// The rating and score pairs are plain ints, and any change such as PlayerRatingNow minus
    /// PlayerRatingBefore is left to callers. Check both flags first: if only PlayerRatingNow =
    /// 1500 arrived, subtracting the unset before-value gives 1500 rather than a real change.
    /// </summary>
    public int PlayerRatingNow {
      get { return _playerRatingNow; }
      set { __isset.playerRatingNow = true; this._playerRatingNow = value; }
    }

    public int PlayerRatingBefore {
      get { return _playerRatingBefore; }
      set { __isset.playerRatingBefore = true; this._playerRatingBefore = value; }
    }

    public int OpponentRatingNow {
      get { return _opponentRatingNow; }
      set { __isset.opponentRatingNow = true; this._opponentRatingNow = value; }
    }

    public int OpponentRatingBefore {
      get { return _opponentRatingBefore; }
      set { __isset.opponentRatingBefore = true; this._opponentRatingBefore = value; }
    }

    /// <summary>
    /// BetNewEntryFee holds a RealtimeBet struct. Like the other struct fields, it is sent only
    /// when flagged and non-null.
    /// </summary>
    public RealtimeBet BetNewEntryFee {
      get { return _betNewEntryFee; }
      set { __isset.betNewEntryFee = true; this._betNewEntryFee = value; }
    }

    public int LeagueScoreBefore {
      get { return _leagueScoreBefore; }
      set { __isset.leagueScoreBefore = true; this._leagueScoreBefore = value; }
    }

    public int LeagueScoreNow {
      get { return _leagueScoreNow; }
      set { __isset.leagueScoreNow = true; this._leagueScoreNow = value; }
    }

    public bool LeagueCompleted {
      get { return _leagueCompleted; }
      set { __isset.leagueCompleted = true; this._leagueCompleted = value; }
    }


    /// <summary>
    /// The flags are a value-type struct held in a public field. Copying an instance's __isset
    /// copies all thirteen flags at once. Clearing one flag removes that field from Write output
    /// without touching the stored value.
    /// </summary>
    public Isset __isset;
    [Serializable]
    public struct Isset {
      public bool win;
      public bool draw;
      public bool awards;
      public bool raceDetails;
      public bool opponentRaceDetails;
      public bool playerRatingNow;
      public bool playerRatingBefore;
      public bool opponentRatingNow;
      public bool opponentRatingBefore;
      public bool betNewEntryFee;
      public bool leagueScoreBefore;
      public bool leagueScoreNow;
      public bool leagueCompleted;
    }

    /// <summary>
    /// Loops over field headers until Stop and dispatches on the ID. Each case checks the wire type
    /// first: bool for IDs 1, 2 and 13, struct for 3, 4, 5 and 10, and I32 for 6 to 9, 11 and 12. A
    /// mismatch or an unknown ID is skipped with TProtocolUtil.Skip so the remaining fields are
    /// still read. Nothing is cleared first, so reading into a reused instance keeps earlier values
    /// for fields the stream omits.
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
            if (field.Type == TType.Bool) {
              Win = iprot.ReadBool();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 2:
            if (field.Type == TType.Bool) {
              Draw = iprot.ReadBool();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 3:
            if (field.Type == TType.Struct) {
              // Each struct field gets a new instance that reads its own nested fields up to its
              // Stop marker. The outer loop then resumes at the next field header.
              Awards = new RaceAwards();
              Awards.Read(iprot);
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 4:
            if (field.Type == TType.Struct) {
              RaceDetails = new RaceDetails();
              RaceDetails.Read(iprot);
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 5:
            if (field.Type == TType.Struct) {
              // OpponentRaceDetails uses the same RaceDetails type as field 4 but is kept
              // separately under ID 5. Swapping the two case numbers would silently exchange the
              // player's and the opponent's details.
              OpponentRaceDetails = new RaceDetails();
              OpponentRaceDetails.Read(iprot);
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 6:
            if (field.Type == TType.I32) {
              PlayerRatingNow = iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 7:
            if (field.Type == TType.I32) {
              PlayerRatingBefore = iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 8:
            if (field.Type == TType.I32) {
              OpponentRatingNow = iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 9:
            if (field.Type == TType.I32) {
              OpponentRatingBefore = iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 10:
            if (field.Type == TType.Struct) {
              // The bet is parsed by RealtimeBet.Read and is kept only when ID 10 arrives with
              // struct type.
              BetNewEntryFee = new RealtimeBet();
              BetNewEntryFee.Read(iprot);
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 11:
            if (field.Type == TType.I32) {
              LeagueScoreBefore = iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 12:
            if (field.Type == TType.I32) {
              LeagueScoreNow = iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 13:
            if (field.Type == TType.Bool) {
              LeagueCompleted = iprot.ReadBool();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          default: 
            TProtocolUtil.Skip(iprot, field.Type);
            break;
        }
        // ReadFieldEnd closes every field, including skipped ones, before the next header is read.
        iprot.ReadFieldEnd();
      }
      iprot.ReadStructEnd();
    }

    /// <summary>
    /// Emits the flagged fields in ascending ID order, then the Stop marker that Read depends on.
    /// The one TField is overwritten for each field only after the previous header has been
    /// written.
    /// </summary>
    public void Write(TProtocol oprot) {
      TStruct struc = new TStruct("SimpleRealtimeResult");
      oprot.WriteStructBegin(struc);
      TField field = new TField();
      if (__isset.win) {
        field.Name = "win";
        field.Type = TType.Bool;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        oprot.WriteBool(Win);
        oprot.WriteFieldEnd();
      }
      if (__isset.draw) {
        field.Name = "draw";
        field.Type = TType.Bool;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        oprot.WriteBool(Draw);
        oprot.WriteFieldEnd();
      }
      // Struct fields need a non-null value as well as the flag, because calling Awards.Write on
      // null would throw.
      if (Awards != null && __isset.awards) {
        field.Name = "awards";
        field.Type = TType.Struct;
        field.ID = 3;
        oprot.WriteFieldBegin(field);
        Awards.Write(oprot);
        oprot.WriteFieldEnd();
      }
      if (RaceDetails != null && __isset.raceDetails) {
        field.Name = "raceDetails";
        field.Type = TType.Struct;
        field.ID = 4;
        oprot.WriteFieldBegin(field);
        RaceDetails.Write(oprot);
        oprot.WriteFieldEnd();
      }
      if (OpponentRaceDetails != null && __isset.opponentRaceDetails) {
        field.Name = "opponentRaceDetails";
        field.Type = TType.Struct;
        field.ID = 5;
        oprot.WriteFieldBegin(field);
        OpponentRaceDetails.Write(oprot);
        oprot.WriteFieldEnd();
      }
      // Integer fields are written whenever flagged, including the value 0, so a rating of 0 is
      // distinguishable from one that was never set.
      if (__isset.playerRatingNow) {
        field.Name = "playerRatingNow";
        field.Type = TType.I32;
        field.ID = 6;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(PlayerRatingNow);
        oprot.WriteFieldEnd();
      }
      if (__isset.playerRatingBefore) {
        field.Name = "playerRatingBefore";
        field.Type = TType.I32;
        field.ID = 7;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(PlayerRatingBefore);
        oprot.WriteFieldEnd();
      }
      if (__isset.opponentRatingNow) {
        field.Name = "opponentRatingNow";
        field.Type = TType.I32;
        field.ID = 8;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(OpponentRatingNow);
        oprot.WriteFieldEnd();
      }
      if (__isset.opponentRatingBefore) {
        field.Name = "opponentRatingBefore";
        field.Type = TType.I32;
        field.ID = 9;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(OpponentRatingBefore);
        oprot.WriteFieldEnd();
      }
      if (BetNewEntryFee != null && __isset.betNewEntryFee) {
        field.Name = "betNewEntryFee";
        field.Type = TType.Struct;
        field.ID = 10;
        oprot.WriteFieldBegin(field);
        BetNewEntryFee.Write(oprot);
        oprot.WriteFieldEnd();
      }
      if (__isset.leagueScoreBefore) {
        field.Name = "leagueScoreBefore";
        field.Type = TType.I32;
        field.ID = 11;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(LeagueScoreBefore);
        oprot.WriteFieldEnd();
      }
      if (__isset.leagueScoreNow) {
        field.Name = "leagueScoreNow";
        field.Type = TType.I32;
        field.ID = 12;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(LeagueScoreNow);
        oprot.WriteFieldEnd();
      }
      // The league-completed flag is written as the last field, just before the Stop marker.
      if (__isset.leagueCompleted) {
        field.Name = "leagueCompleted";
        field.Type = TType.Bool;
        field.ID = 13;
        oprot.WriteFieldBegin(field);
        oprot.WriteBool(LeagueCompleted);
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    /// <summary>
    /// Field by field, both objects must agree on each flag, and set fields must hold equal values.
    /// Struct fields go through System.Object.Equals, which defers to those types' own Equals. For
    /// example, a result with Draw assigned false does not equal one where Draw was never assigned.
    /// </summary>
    public override bool Equals(object that) {
      var other = that as SimpleRealtimeResult;
      if (other == null) return false;
      if (ReferenceEquals(this, other)) return true;
      return ((__isset.win == other.__isset.win) && ((!__isset.win) || (System.Object.Equals(Win, other.Win))))
        && ((__isset.draw == other.__isset.draw) && ((!__isset.draw) || (System.Object.Equals(Draw, other.Draw))))
        && ((__isset.awards == other.__isset.awards) && ((!__isset.awards) || (System.Object.Equals(Awards, other.Awards))))
        && ((__isset.raceDetails == other.__isset.raceDetails) && ((!__isset.raceDetails) || (System.Object.Equals(RaceDetails, other.RaceDetails))))
        && ((__isset.opponentRaceDetails == other.__isset.opponentRaceDetails) && ((!__isset.opponentRaceDetails) || (System.Object.Equals(OpponentRaceDetails, other.OpponentRaceDetails))))
        && ((__isset.playerRatingNow == other.__isset.playerRatingNow) && ((!__isset.playerRatingNow) || (System.Object.Equals(PlayerRatingNow, other.PlayerRatingNow))))
        && ((__isset.playerRatingBefore == other.__isset.playerRatingBefore) && ((!__isset.playerRatingBefore) || (System.Object.Equals(PlayerRatingBefore, other.PlayerRatingBefore))))
        && ((__isset.opponentRatingNow == other.__isset.opponentRatingNow) && ((!__isset.opponentRatingNow) || (System.Object.Equals(OpponentRatingNow, other.OpponentRatingNow))))
        && ((__isset.opponentRatingBefore == other.__isset.opponentRatingBefore) && ((!__isset.opponentRatingBefore) || (System.Object.Equals(OpponentRatingBefore, other.OpponentRatingBefore))))
        && ((__isset.betNewEntryFee == other.__isset.betNewEntryFee) && ((!__isset.betNewEntryFee) || (System.Object.Equals(BetNewEntryFee, other.BetNewEntryFee))))
        && ((__isset.leagueScoreBefore == other.__isset.leagueScoreBefore) && ((!__isset.leagueScoreBefore) || (System.Object.Equals(LeagueScoreBefore, other.LeagueScoreBefore))))
        && ((__isset.leagueScoreNow == other.__isset.leagueScoreNow) && ((!__isset.leagueScoreNow) || (System.Object.Equals(LeagueScoreNow, other.LeagueScoreNow))))
        && ((__isset.leagueCompleted == other.__isset.leagueCompleted) && ((!__isset.leagueCompleted) || (System.Object.Equals(LeagueCompleted, other.LeagueCompleted))));
    }

    /// <summary>
    /// Folds all thirteen fields in order by multiplying by 397 and XOR-ing, with unset fields
    /// contributing 0 and unchecked letting the product wrap. With only Win = true and Draw = false
    /// set, step one gives 1 because a bool's hash is 1 for true. Step two gives (1*397)^0 = 397.
    /// Each later unset field then multiplies the running value by 397 with wraparound.
    /// </summary>
    public override int GetHashCode() {
      int hashcode = 0;
      unchecked {
        hashcode = (hashcode * 397) ^ (!__isset.win ? 0 : Win.GetHashCode());
        hashcode = (hashcode * 397) ^ (!__isset.draw ? 0 : Draw.GetHashCode());
        hashcode = (hashcode * 397) ^ (!__isset.awards ? 0 : Awards.GetHashCode());
        hashcode = (hashcode * 397) ^ (!__isset.raceDetails ? 0 : RaceDetails.GetHashCode());
        hashcode = (hashcode * 397) ^ (!__isset.opponentRaceDetails ? 0 : OpponentRaceDetails.GetHashCode());
        hashcode = (hashcode * 397) ^ (!__isset.playerRatingNow ? 0 : PlayerRatingNow.GetHashCode());
        hashcode = (hashcode * 397) ^ (!__isset.playerRatingBefore ? 0 : PlayerRatingBefore.GetHashCode());
        hashcode = (hashcode * 397) ^ (!__isset.opponentRatingNow ? 0 : OpponentRatingNow.GetHashCode());
        hashcode = (hashcode * 397) ^ (!__isset.opponentRatingBefore ? 0 : OpponentRatingBefore.GetHashCode());
        hashcode = (hashcode * 397) ^ (!__isset.betNewEntryFee ? 0 : BetNewEntryFee.GetHashCode());
        hashcode = (hashcode * 397) ^ (!__isset.leagueScoreBefore ? 0 : LeagueScoreBefore.GetHashCode());
        hashcode = (hashcode * 397) ^ (!__isset.leagueScoreNow ? 0 : LeagueScoreNow.GetHashCode());
        hashcode = (hashcode * 397) ^ (!__isset.leagueCompleted ? 0 : LeagueCompleted.GetHashCode());
      }
      return hashcode;
    }

    /// <summary>
    /// Lists the flagged fields in ID order separated by commas, leaving out struct fields that are
    /// null. With nothing set, the text is SimpleRealtimeResult().
    /// </summary>
    public override string ToString() {
      var __sb = new TStringBuilder("SimpleRealtimeResult(");
      bool __first = true;
      if (__isset.win) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("Win: ");
        __sb.Append(Win);
      }
      if (__isset.draw) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("Draw: ");
        __sb.Append(Draw);
      }
      if (Awards != null && __isset.awards) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("Awards: ");
        __sb.Append(Awards== null ? "<null>" : Awards.ToString());
      }
      if (RaceDetails != null && __isset.raceDetails) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("RaceDetails: ");
        __sb.Append(RaceDetails== null ? "<null>" : RaceDetails.ToString());
      }
      if (OpponentRaceDetails != null && __isset.opponentRaceDetails) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("OpponentRaceDetails: ");
        __sb.Append(OpponentRaceDetails== null ? "<null>" : OpponentRaceDetails.ToString());
      }
      if (__isset.playerRatingNow) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("PlayerRatingNow: ");
        __sb.Append(PlayerRatingNow);
      }
      if (__isset.playerRatingBefore) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("PlayerRatingBefore: ");
        __sb.Append(PlayerRatingBefore);
      }
      if (__isset.opponentRatingNow) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("OpponentRatingNow: ");
        __sb.Append(OpponentRatingNow);
      }
      if (__isset.opponentRatingBefore) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("OpponentRatingBefore: ");
        __sb.Append(OpponentRatingBefore);
      }
      if (BetNewEntryFee != null && __isset.betNewEntryFee) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("BetNewEntryFee: ");
        __sb.Append(BetNewEntryFee== null ? "<null>" : BetNewEntryFee.ToString());
      }
      if (__isset.leagueScoreBefore) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("LeagueScoreBefore: ");
        __sb.Append(LeagueScoreBefore);
      }
      if (__isset.leagueScoreNow) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("LeagueScoreNow: ");
        __sb.Append(LeagueScoreNow);
      }
      if (__isset.leagueCompleted) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("LeagueCompleted: ");
        __sb.Append(LeagueCompleted);
      }
      __sb.Append(")");
      return __sb.ToString();
    }

  }

}
