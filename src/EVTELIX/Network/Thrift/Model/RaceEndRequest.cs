/*
 * Carries the request that closes a race: an event id, two nested structs and two flags, each
 * optional and moved to and from a Thrift protocol stream. Each property setter stores its value
 * and raises a flag in the public __isset struct. Those flags, not the stored values, decide what
 * Write emits, what Equals compares, what feeds GetHashCode and what ToString prints. Read walks
 * the incoming fields until the stop marker and fills matching properties through the same
 * setters, so a decoded object reports exactly the fields the sender included with the expected
 * type.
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
  public partial class RaceEndRequest : TBase
  {
    /// <summary>
    /// A stored value means nothing on its own: 0, false or null is also what an unset field holds,
    /// so presence must be read from __isset.
    /// </summary>
    private int _eventId;
    private RaceCacheSigned _raceCacheSigned;
    private RaceDetails _raceDetails;
    private bool _disqualified;
    private bool _cheatWin;

    public RaceEndRequest() {
    }

    public int EventId {
      get { return _eventId; }
      // Every setter raises its presence flag even when the new value is the default, so EventId =
      // 0 is still written, compared and printed.
      set { __isset.eventId = true; this._eventId = value; }
    }

    public RaceCacheSigned RaceCacheSigned {
      get { return _raceCacheSigned; }
      // Assigning null still marks the field present. Write and ToString add their own null check
      // and leave it out, while Equals treats two present nulls as equal.
      set { __isset.raceCacheSigned = true; this._raceCacheSigned = value; }
    }

    public RaceDetails RaceDetails {
      get { return _raceDetails; }
      set { __isset.raceDetails = true; this._raceDetails = value; }
    }

    public bool Disqualified {
      get { return _disqualified; }
      set { __isset.disqualified = true; this._disqualified = value; }
    }

    public bool CheatWin {
      get { return _cheatWin; }
      set { __isset.cheatWin = true; this._cheatWin = value; }
    }


    /// <summary>
    /// Public and mutable, so a caller can clear a flag directly to drop a field from Write,
    /// Equals, GetHashCode and ToString without touching its stored value.
    /// </summary>
    public Isset __isset;
    [Serializable]
    public struct Isset {
      public bool eventId;
      public bool raceCacheSigned;
      public bool raceDetails;
      public bool disqualified;
      public bool cheatWin;
    }

    /// <summary>
    /// Only fields found in the stream are assigned. Anything set on this object before the call
    /// keeps its value and flag, so a reused instance can mix old and new data.
    /// </summary>
    public void Read (TProtocol iprot)
    {
      iprot.ReadStructBegin();
      while (true)
      {
        TField field = iprot.ReadFieldBegin();
        // The stop marker that Write appends ends the struct; without it the loop would keep
        // reading the following bytes as fields.
        if (field.Type == TType.Stop) { 
          break;
        }
        // Ids without a case, and known ids whose wire type does not match, are skipped rather
        // than rejected, so a sender with extra or retyped fields can still be read.
        switch (field.ID)
        {
          case 1:
            if (field.Type == TType.I32) {
              EventId = iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 2:
            if (field.Type == TType.Struct) {
              // A fresh instance is created before the nested Read, which consumes the nested
              // struct's fields and its own stop marker from the same protocol.
              RaceCacheSigned = new RaceCacheSigned();
              RaceCacheSigned.Read(iprot);
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 3:
            if (field.Type == TType.Struct) {
              RaceDetails = new RaceDetails();
              RaceDetails.Read(iprot);
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 4:
            if (field.Type == TType.Bool) {
              Disqualified = iprot.ReadBool();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 5:
            if (field.Type == TType.Bool) {
              CheatWin = iprot.ReadBool();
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
    /// Fields go out in id order from 1 to 5, each wrapped in WriteFieldBegin and WriteFieldEnd. An
    /// object with no flags set produces a struct holding only the stop marker.
    /// </summary>
    public void Write(TProtocol oprot) {
      TStruct struc = new TStruct("RaceEndRequest");
      oprot.WriteStructBegin(struc);
      // One TField is reused for every field, with its name, type and id overwritten before each
      // WriteFieldBegin.
      TField field = new TField();
      if (__isset.eventId) {
        field.Name = "eventId";
        field.Type = TType.I32;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(EventId);
        oprot.WriteFieldEnd();
      }
      // Struct fields need both a set flag and a non-null value; the int and bool fields need only
      // the flag.
      if (RaceCacheSigned != null && __isset.raceCacheSigned) {
        field.Name = "raceCacheSigned";
        field.Type = TType.Struct;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        RaceCacheSigned.Write(oprot);
        oprot.WriteFieldEnd();
      }
      if (RaceDetails != null && __isset.raceDetails) {
        field.Name = "raceDetails";
        field.Type = TType.Struct;
        field.ID = 3;
        oprot.WriteFieldBegin(field);
        RaceDetails.Write(oprot);
        oprot.WriteFieldEnd();
      }
      if (__isset.disqualified) {
        field.Name = "disqualified";
        field.Type = TType.Bool;
        field.ID = 4;
        oprot.WriteFieldBegin(field);
        oprot.WriteBool(Disqualified);
        oprot.WriteFieldEnd();
      }
      if (__isset.cheatWin) {
        field.Name = "cheatWin";
        field.Type = TType.Bool;
        field.ID = 5;
        oprot.WriteFieldBegin(field);
        oprot.WriteBool(CheatWin);
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    public override bool Equals(object that) {
      var other = that as RaceEndRequest;
      if (other == null) return false;
      if (ReferenceEquals(this, other)) return true;
      // Each field must have the same presence flag on both sides, and only present fields are
      // then compared by value. An unset EventId of 0 therefore differs from a set EventId of 0.
      return ((__isset.eventId == other.__isset.eventId) && ((!__isset.eventId) || (System.Object.Equals(EventId, other.EventId))))
        && ((__isset.raceCacheSigned == other.__isset.raceCacheSigned) && ((!__isset.raceCacheSigned) || (System.Object.Equals(RaceCacheSigned, other.RaceCacheSigned))))
        && ((__isset.raceDetails == other.__isset.raceDetails) && ((!__isset.raceDetails) || (System.Object.Equals(RaceDetails, other.RaceDetails))))
        && ((__isset.disqualified == other.__isset.disqualified) && ((!__isset.disqualified) || (System.Object.Equals(Disqualified, other.Disqualified))))
        && ((__isset.cheatWin == other.__isset.cheatWin) && ((!__isset.cheatWin) || (System.Object.Equals(CheatWin, other.CheatWin))));
    }

    /// <summary>
    /// Starts at 0, and for each field in id order multiplies by 397 and XORs in the field's hash,
    /// or 0 if absent. The unchecked block makes overflow wrap. With only EventId = 5 set, the
    /// steps are 5, 1985, 788045 and 312853865, then 124202984405 wraps to -351067179.
    /// </summary>
    public override int GetHashCode() {
      int hashcode = 0;
      unchecked {
        hashcode = (hashcode * 397) ^ (!__isset.eventId ? 0 : EventId.GetHashCode());
        hashcode = (hashcode * 397) ^ (!__isset.raceCacheSigned ? 0 : RaceCacheSigned.GetHashCode());
        hashcode = (hashcode * 397) ^ (!__isset.raceDetails ? 0 : RaceDetails.GetHashCode());
        hashcode = (hashcode * 397) ^ (!__isset.disqualified ? 0 : Disqualified.GetHashCode());
        hashcode = (hashcode * 397) ^ (!__isset.cheatWin ? 0 : CheatWin.GetHashCode());
      }
      return hashcode;
    }

    /// <summary>
    /// Lists only present fields in id order, inserting a comma and space before every field after
    /// the first. With only EventId = 7 set, the text is RaceEndRequest(EventId: 7); with none set,
    /// it is RaceEndRequest().
    /// </summary>
    public override string ToString() {
      var __sb = new TStringBuilder("RaceEndRequest(");
      bool __first = true;
      if (__isset.eventId) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("EventId: ");
        __sb.Append(EventId);
      }
      if (RaceCacheSigned != null && __isset.raceCacheSigned) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("RaceCacheSigned: ");
        __sb.Append(RaceCacheSigned== null ? "<null>" : RaceCacheSigned.ToString());
      }
      if (RaceDetails != null && __isset.raceDetails) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("RaceDetails: ");
        __sb.Append(RaceDetails== null ? "<null>" : RaceDetails.ToString());
      }
      if (__isset.disqualified) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("Disqualified: ");
        __sb.Append(Disqualified);
      }
      if (__isset.cheatWin) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("CheatWin: ");
        __sb.Append(CheatWin);
      }
      __sb.Append(")");
      return __sb.ToString();
    }

  }

}
