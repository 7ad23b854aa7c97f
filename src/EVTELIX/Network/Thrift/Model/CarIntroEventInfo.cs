/*
 * Holds four optional 32-bit integers and moves them to and from a Thrift protocol stream. Each
 * property setter flips a matching flag in __isset. Those flags decide which fields Write emits,
 * which fields Equals and GetHashCode compare, and which fields ToString prints. Read walks the
 * incoming fields by numeric ID until the stop marker and assigns through the setters, so every
 * field it receives becomes marked as set. A value stored straight into a backing field stays
 * unmarked and is ignored by the other four methods.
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
  public partial class CarIntroEventInfo : TBase
  {
    /// <summary>
    /// Backing fields default to 0, so a 0 here looks the same as an unset field except through
    /// __isset.
    /// </summary>
    private int _currentEventStage;
    private int _participiantsCount;
    private int _playersFinishedStageCount;
    private int _rank;

    public CarIntroEventInfo() {
    }

    public int CurrentEventStage {
      get { return _currentEventStage; }
      // The setter marks the field present even when the value is 0, so Write will emit it.
      set { __isset.currentEventStage = true; this._currentEventStage = value; }
    }

    public int ParticipiantsCount {
      get { return _participiantsCount; }
      set { __isset.participiantsCount = true; this._participiantsCount = value; }
    }

    public int PlayersFinishedStageCount {
      get { return _playersFinishedStageCount; }
      set { __isset.playersFinishedStageCount = true; this._playersFinishedStageCount = value; }
    }

    public int Rank {
      get { return _rank; }
      set { __isset.rank = true; this._rank = value; }
    }


    /// <summary>
    /// Presence flags are public and mutable. Clearing one drops that field from Write, Equals,
    /// GetHashCode and ToString without changing the stored value.
    /// </summary>
    public Isset __isset;
    [Serializable]
    public struct Isset {
      public bool currentEventStage;
      public bool participiantsCount;
      public bool playersFinishedStageCount;
      public bool rank;
    }

    public void Read (TProtocol iprot)
    {
      iprot.ReadStructBegin();
      while (true)
      {
        // Each pass of the loop consumes one field header, and the loop ends only at a Stop-typed
        // header.
        TField field = iprot.ReadFieldBegin();
        if (field.Type == TType.Stop) { 
          break;
        }
        switch (field.ID)
        {
          case 1:
            // A field with the right ID but the wrong wire type is skipped instead of failing,
            // which leaves the property and its flag untouched.
            if (field.Type == TType.I32) {
              CurrentEventStage = iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 2:
            if (field.Type == TType.I32) {
              ParticipiantsCount = iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 3:
            if (field.Type == TType.I32) {
              PlayersFinishedStageCount = iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 4:
            if (field.Type == TType.I32) {
              Rank = iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          // Unknown IDs are skipped, so data from a sender that writes extra fields still parses.
          default: 
            TProtocolUtil.Skip(iprot, field.Type);
            break;
        }
        iprot.ReadFieldEnd();
      }
      iprot.ReadStructEnd();
    }

    public void Write(TProtocol oprot) {
      TStruct struc = new TStruct("CarIntroEventInfo");
      oprot.WriteStructBegin(struc);
      // One TField instance is reused for every field, with its name, type and ID overwritten
      // before each WriteFieldBegin.
      TField field = new TField();
      // Unset fields are left out entirely, so a reader sees them as absent rather than as 0.
      if (__isset.currentEventStage) {
        field.Name = "currentEventStage";
        field.Type = TType.I32;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(CurrentEventStage);
        oprot.WriteFieldEnd();
      }
      if (__isset.participiantsCount) {
        field.Name = "participiantsCount";
        field.Type = TType.I32;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(ParticipiantsCount);
        oprot.WriteFieldEnd();
      }
      if (__isset.playersFinishedStageCount) {
        field.Name = "playersFinishedStageCount";
        field.Type = TType.I32;
        field.ID = 3;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(PlayersFinishedStageCount);
        oprot.WriteFieldEnd();
      }
      if (__isset.rank) {
        field.Name = "rank";
        field.Type = TType.I32;
        field.ID = 4;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(Rank);
        oprot.WriteFieldEnd();
      }
      // The stop marker ends the struct, and Read's loop needs it to exit.
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    public override bool Equals(object that) {
      var other = that as CarIntroEventInfo;
      if (other == null) return false;
      if (ReferenceEquals(this, other)) return true;
      // Two instances match when each field has the same flag and, if set, the same value. Unset
      // values are not compared, so an unset 5 equals an unset 0.
      return ((__isset.currentEventStage == other.__isset.currentEventStage) && ((!__isset.currentEventStage) || (System.Object.Equals(CurrentEventStage, other.CurrentEventStage))))
        && ((__isset.participiantsCount == other.__isset.participiantsCount) && ((!__isset.participiantsCount) || (System.Object.Equals(ParticipiantsCount, other.ParticipiantsCount))))
        && ((__isset.playersFinishedStageCount == other.__isset.playersFinishedStageCount) && ((!__isset.playersFinishedStageCount) || (System.Object.Equals(PlayersFinishedStageCount, other.PlayersFinishedStageCount))))
        && ((__isset.rank == other.__isset.rank) && ((!__isset.rank) || (System.Object.Equals(Rank, other.Rank))));
    }

    public override int GetHashCode() {
      int hashcode = 0;
      unchecked {
        // Unset fields add 0, which keeps the hash consistent with Equals ignoring their values.
        // For example, with only Rank set to 2, the first three steps leave 0 and the last gives
        // (0*397)^2 = 2.
        hashcode = (hashcode * 397) ^ (!__isset.currentEventStage ? 0 : CurrentEventStage.GetHashCode());
        hashcode = (hashcode * 397) ^ (!__isset.participiantsCount ? 0 : ParticipiantsCount.GetHashCode());
        hashcode = (hashcode * 397) ^ (!__isset.playersFinishedStageCount ? 0 : PlayersFinishedStageCount.GetHashCode());
        hashcode = (hashcode * 397) ^ (!__isset.rank ? 0 : Rank.GetHashCode());
      }
      return hashcode;
    }

    public override string ToString() {
      var __sb = new TStringBuilder("CarIntroEventInfo(");
      // Tracks whether a separator is needed, so the output reads like "CarIntroEventInfo(Rank:
      // 2)", with commas only between set fields.
      bool __first = true;
      if (__isset.currentEventStage) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("CurrentEventStage: ");
        __sb.Append(CurrentEventStage);
      }
      if (__isset.participiantsCount) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("ParticipiantsCount: ");
        __sb.Append(ParticipiantsCount);
      }
      if (__isset.playersFinishedStageCount) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("PlayersFinishedStageCount: ");
        __sb.Append(PlayersFinishedStageCount);
      }
      if (__isset.rank) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("Rank: ");
        __sb.Append(Rank);
      }
      __sb.Append(")");
      return __sb.ToString();
    }

  }

}
