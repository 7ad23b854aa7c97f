/*
 * Holds one realtime race as an Apache Thrift struct: a token, an opponent, a distance, a track,
 * the player's car details and a bot flag. Each property setter also sets that field's flag in
 * __isset, and Write, Equals, GetHashCode and ToString all check those flags, so a field counts as
 * present only after it has been assigned or read from the wire. Read fills the object field by
 * field until the stop marker. Write emits only the present fields, in ID order, and then a stop
 * marker, so the two methods round-trip each other.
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
  public partial class RealtimeRace : TBase
  {
    /// <summary>
    /// Backing fields hold only the values; whether a value counts as present is tracked separately
    /// in __isset, so a default such as 0 or false can still be sent when it was set explicitly.
    /// </summary>
    private string _token;
    private OpponentGame _opponent;
    private Distance _distance;
    private RaceTrack _raceTrack;
    private CarDetails _playerCarDetails;
    private bool _bot;

    /// <summary>
    /// The constructor leaves every flag false, so a fresh instance writes as an empty struct and
    /// compares equal to any other fresh instance.
    /// </summary>
    public RealtimeRace() {
    }

    public string Token {
      get { return _token; }
      // Assigning null still sets the flag. Write and ToString then skip the field because they
      // also require a non-null reference, while Equals treats two set-to-null values as equal.
      set { __isset.token = true; this._token = value; }
    }

    public OpponentGame Opponent {
      get { return _opponent; }
      set { __isset.opponent = true; this._opponent = value; }
    }

    public Distance Distance {
      get { return _distance; }
      set { __isset.distance = true; this._distance = value; }
    }

    public RaceTrack RaceTrack {
      get { return _raceTrack; }
      set { __isset.raceTrack = true; this._raceTrack = value; }
    }

    public CarDetails PlayerCarDetails {
      get { return _playerCarDetails; }
      set { __isset.playerCarDetails = true; this._playerCarDetails = value; }
    }

    public bool Bot {
      get { return _bot; }
      // Because a bool cannot be null, assigning false is the only way to send an explicit false;
      // leaving Bot unassigned omits field 6 entirely.
      set { __isset.bot = true; this._bot = value; }
    }


    /// <summary>
    /// This field is public and mutable, so a caller can clear a flag directly to drop a field from
    /// Write output without changing the stored value.
    /// </summary>
    public Isset __isset;
    [Serializable]
    public struct Isset {
      public bool token;
      public bool opponent;
      public bool distance;
      public bool raceTrack;
      public bool playerCarDetails;
      public bool bot;
    }

    public void Read (TProtocol iprot)
    {
      iprot.ReadStructBegin();
      while (true)
      {
        // ReadFieldBegin returns the next field header. A Stop type ends the struct, and that is
        // the loop's only exit.
        TField field = iprot.ReadFieldBegin();
        if (field.Type == TType.Stop) { 
          break;
        }
        // Fields are matched by numeric ID, not by name, so IDs 1 to 6 here and in Write form the
        // wire contract with the peer.
        switch (field.ID)
        {
          case 1:
            if (field.Type == TType.String) {
              Token = iprot.ReadString();
            } else { 
              // When a known ID arrives with an unexpected wire type, the field is skipped rather
              // than treated as an error, and that property stays unset.
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 2:
            if (field.Type == TType.Struct) {
              // A new OpponentGame is created on every read, so any previous Opponent is replaced
              // rather than merged.
              Opponent = new OpponentGame();
              Opponent.Read(iprot);
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 3:
            if (field.Type == TType.I32) {
              // The wire carries a plain 32-bit integer, which is cast to Distance as it stands.
              Distance = (Distance)iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 4:
            if (field.Type == TType.I32) {
              RaceTrack = (RaceTrack)iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 5:
            if (field.Type == TType.Struct) {
              PlayerCarDetails = new CarDetails();
              PlayerCarDetails.Read(iprot);
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 6:
            if (field.Type == TType.Bool) {
              Bot = iprot.ReadBool();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          default: 
            // Unknown IDs are skipped, so this reader accepts messages that carry fields it does
            // not define.
            TProtocolUtil.Skip(iprot, field.Type);
            break;
        }
        // ReadFieldEnd runs after every handled or skipped field so the protocol stays aligned for
        // the next header.
        iprot.ReadFieldEnd();
      }
      iprot.ReadStructEnd();
    }

    public void Write(TProtocol oprot) {
      TStruct struc = new TStruct("RealtimeRace");
      oprot.WriteStructBegin(struc);
      // One TField instance is reused for every field; each block overwrites Name, Type and ID
      // before calling WriteFieldBegin.
      TField field = new TField();
      if (Token != null && __isset.token) {
        field.Name = "token";
        field.Type = TType.String;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(Token);
        oprot.WriteFieldEnd();
      }
      if (Opponent != null && __isset.opponent) {
        field.Name = "opponent";
        field.Type = TType.Struct;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        Opponent.Write(oprot);
        oprot.WriteFieldEnd();
      }
      // Enum and value-type fields check only the flag, since they cannot be null; the cast writes
      // the enum's underlying integer.
      if (__isset.distance) {
        field.Name = "distance";
        field.Type = TType.I32;
        field.ID = 3;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32((int)Distance);
        oprot.WriteFieldEnd();
      }
      if (__isset.raceTrack) {
        field.Name = "raceTrack";
        field.Type = TType.I32;
        field.ID = 4;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32((int)RaceTrack);
        oprot.WriteFieldEnd();
      }
      if (PlayerCarDetails != null && __isset.playerCarDetails) {
        field.Name = "playerCarDetails";
        field.Type = TType.Struct;
        field.ID = 5;
        oprot.WriteFieldBegin(field);
        PlayerCarDetails.Write(oprot);
        oprot.WriteFieldEnd();
      }
      if (__isset.bot) {
        field.Name = "bot";
        field.Type = TType.Bool;
        field.ID = 6;
        oprot.WriteFieldBegin(field);
        oprot.WriteBool(Bot);
        oprot.WriteFieldEnd();
      }
      // The stop marker is what Read's loop waits for. Without it, a reader would consume the data
      // that follows as more fields.
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    public override bool Equals(object that) {
      var other = that as RealtimeRace;
      if (other == null) return false;
      if (ReferenceEquals(this, other)) return true;
      // Two instances are equal when each field is either unset on both sides, or set on both with
      // equal values. A field set on only one side makes them differ, even if its value equals the
      // default.
      return ((__isset.token == other.__isset.token) && ((!__isset.token) || (System.Object.Equals(Token, other.Token))))
        && ((__isset.opponent == other.__isset.opponent) && ((!__isset.opponent) || (System.Object.Equals(Opponent, other.Opponent))))
        && ((__isset.distance == other.__isset.distance) && ((!__isset.distance) || (System.Object.Equals(Distance, other.Distance))))
        && ((__isset.raceTrack == other.__isset.raceTrack) && ((!__isset.raceTrack) || (System.Object.Equals(RaceTrack, other.RaceTrack))))
        && ((__isset.playerCarDetails == other.__isset.playerCarDetails) && ((!__isset.playerCarDetails) || (System.Object.Equals(PlayerCarDetails, other.PlayerCarDetails))))
        && ((__isset.bot == other.__isset.bot) && ((!__isset.bot) || (System.Object.Equals(Bot, other.Bot))));
    }

    public override int GetHashCode() {
      int hashcode = 0;
      unchecked {
        // Each step multiplies the running value by 397 and XORs in the field's hash, or 0 when
        // the field is unset. For example, if only Bot is set to true, the first five steps leave
        // 0 and the last gives (0*397)^1 = 1. The unchecked block lets the multiplication wrap on
        // overflow instead of throwing.
        hashcode = (hashcode * 397) ^ (!__isset.token ? 0 : Token.GetHashCode());
        hashcode = (hashcode * 397) ^ (!__isset.opponent ? 0 : Opponent.GetHashCode());
        hashcode = (hashcode * 397) ^ (!__isset.distance ? 0 : Distance.GetHashCode());
        hashcode = (hashcode * 397) ^ (!__isset.raceTrack ? 0 : RaceTrack.GetHashCode());
        hashcode = (hashcode * 397) ^ (!__isset.playerCarDetails ? 0 : PlayerCarDetails.GetHashCode());
        hashcode = (hashcode * 397) ^ (!__isset.bot ? 0 : Bot.GetHashCode());
      }
      return hashcode;
    }

    public override string ToString() {
      var __sb = new TStringBuilder("RealtimeRace(");
      bool __first = true;
      // __first suppresses the separator before the first printed field; unset or null fields are
      // left out of the text entirely.
      if (Token != null && __isset.token) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("Token: ");
        __sb.Append(Token);
      }
      if (Opponent != null && __isset.opponent) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("Opponent: ");
        __sb.Append(Opponent== null ? "<null>" : Opponent.ToString());
      }
      if (__isset.distance) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("Distance: ");
        __sb.Append(Distance);
      }
      if (__isset.raceTrack) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("RaceTrack: ");
        __sb.Append(RaceTrack);
      }
      if (PlayerCarDetails != null && __isset.playerCarDetails) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("PlayerCarDetails: ");
        __sb.Append(PlayerCarDetails== null ? "<null>" : PlayerCarDetails.ToString());
      }
      if (__isset.bot) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("Bot: ");
        __sb.Append(Bot);
      }
      __sb.Append(")");
      return __sb.ToString();
    }

  }

}
