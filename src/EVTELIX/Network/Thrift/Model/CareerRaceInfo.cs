/*
 * Describes one race setup: a track held as the RaceTrack enum, an opponent summary struct, an
 * integer bet and a Prize award. On the wire the enum is carried as an I32 and converted with
 * casts in both directions, while the two structs decode themselves. Setters raise __isset flags
 * that decide what Write sends, what Equals compares, what feeds the hash and what ToString
 * prints.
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
  public partial class CareerRaceInfo : TBase
  {
    /// <summary>
    /// The track is stored as an enum but travels as a 32-bit integer, so its underlying numbers
    /// must match what the peer uses.
    /// </summary>
    private RaceTrack _raceTrack;
    private ShortOpponentGame _opponent;
    /// <summary>
    /// The bet is a plain 32-bit integer. Nothing here checks its sign or range.
    /// </summary>
    private int _betInFunds;
    private Prize _award;

    public CareerRaceInfo() {
    }

    public RaceTrack RaceTrack {
      get { return _raceTrack; }
      set { __isset.raceTrack = true; this._raceTrack = value; }
    }

    public ShortOpponentGame Opponent {
      get { return _opponent; }
      set { __isset.opponent = true; this._opponent = value; }
    }

    public int BetInFunds {
      get { return _betInFunds; }
      set { __isset.betInFunds = true; this._betInFunds = value; }
    }

    public Prize Award {
      get { return _award; }
      set { __isset.award = true; this._award = value; }
    }


    public Isset __isset;
    [Serializable]
    public struct Isset {
      public bool raceTrack;
      public bool opponent;
      public bool betInFunds;
      public bool award;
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
            if (field.Type == TType.I32) {
              // The cast from int accepts any number, including ones with no named RaceTrack
              // member, so an unknown track code comes through Read and Write unchanged.
              RaceTrack = (RaceTrack)iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 2:
            if (field.Type == TType.Struct) {
              // A new opponent object is built for each read, so an earlier opponent is replaced,
              // never updated in place.
              Opponent = new ShortOpponentGame();
              Opponent.Read(iprot);
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 3:
            if (field.Type == TType.I32) {
              // The bet is taken only from an I32 field. A value of 0 still sets the flag.
              BetInFunds = iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 4:
            if (field.Type == TType.Struct) {
              // The award reads its own fields until its Stop marker, leaving the stream at the
              // next field of this struct.
              Award = new Prize();
              Award.Read(iprot);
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
      TStruct struc = new TStruct("CareerRaceInfo");
      oprot.WriteStructBegin(struc);
      TField field = new TField();
      // The enum is written whenever it is flagged, because as a value type it cannot be null.
      if (__isset.raceTrack) {
        field.Name = "raceTrack";
        field.Type = TType.I32;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        // The cast back to int writes the underlying number, which mirrors the cast in Read.
        oprot.WriteI32((int)RaceTrack);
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
      if (__isset.betInFunds) {
        field.Name = "betInFunds";
        field.Type = TType.I32;
        field.ID = 3;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(BetInFunds);
        oprot.WriteFieldEnd();
      }
      // A flagged null award is left out, just like the opponent above.
      if (Award != null && __isset.award) {
        field.Name = "award";
        field.Type = TType.Struct;
        field.ID = 4;
        oprot.WriteFieldBegin(field);
        Award.Write(oprot);
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    public override bool Equals(object that) {
      var other = that as CareerRaceInfo;
      if (other == null) return false;
      if (ReferenceEquals(this, other)) return true;
      // Presence must match before values count. The enum and the int are boxed by Object.Equals
      // and compared by value.
      return ((__isset.raceTrack == other.__isset.raceTrack) && ((!__isset.raceTrack) || (System.Object.Equals(RaceTrack, other.RaceTrack))))
        && ((__isset.opponent == other.__isset.opponent) && ((!__isset.opponent) || (System.Object.Equals(Opponent, other.Opponent))))
        && ((__isset.betInFunds == other.__isset.betInFunds) && ((!__isset.betInFunds) || (System.Object.Equals(BetInFunds, other.BetInFunds))))
        && ((__isset.award == other.__isset.award) && ((!__isset.award) || (System.Object.Equals(Award, other.Award))));
    }

    public override int GetHashCode() {
      int hashcode = 0;
      unchecked {
        // The enum term depends only on the track's value, so two infos with the same track and no
        // other fields hash alike.
        hashcode = (hashcode * 397) ^ (!__isset.raceTrack ? 0 : RaceTrack.GetHashCode());
        hashcode = (hashcode * 397) ^ (!__isset.opponent ? 0 : Opponent.GetHashCode());
        hashcode = (hashcode * 397) ^ (!__isset.betInFunds ? 0 : BetInFunds.GetHashCode());
        hashcode = (hashcode * 397) ^ (!__isset.award ? 0 : Award.GetHashCode());
      }
      return hashcode;
    }

    public override string ToString() {
      var __sb = new TStringBuilder("CareerRaceInfo(");
      bool __first = true;
      if (__isset.raceTrack) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("RaceTrack: ");
        // The enum is printed through its ToString, which gives the member name, or the plain
        // number for a value with no name.
        __sb.Append(RaceTrack);
      }
      if (Opponent != null && __isset.opponent) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("Opponent: ");
        __sb.Append(Opponent== null ? "<null>" : Opponent.ToString());
      }
      if (__isset.betInFunds) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("BetInFunds: ");
        __sb.Append(BetInFunds);
      }
      if (Award != null && __isset.award) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("Award: ");
        __sb.Append(Award== null ? "<null>" : Award.ToString());
      }
      __sb.Append(")");
      return __sb.ToString();
    }

  }

}
