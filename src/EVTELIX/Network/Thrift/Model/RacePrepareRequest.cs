/*
 * Carries the request sent before a race: an event id, an opponent distance code and a
 * participation price, each optional and read from or written to a Thrift protocol. Setters mark
 * fields present in __isset, and Write, Equals, GetHashCode and ToString consider only marked
 * fields. The price also needs a non-null value to be written or printed. Read accepts fields 1 to
 * 3 in any order, skipping unknown ids and mismatched types, until the stop marker that Write
 * always ends with.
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
  public partial class RacePrepareRequest : TBase
  {
    private int _eventId;
    private Distance _opponentDistance;
    private Price _eventParticipationCost;

    public RacePrepareRequest() {
    }

    public int EventId {
      get { return _eventId; }
      set { __isset.eventId = true; this._eventId = value; }
    }

    public Distance OpponentDistance {
      get { return _opponentDistance; }
      set { __isset.opponentDistance = true; this._opponentDistance = value; }
    }

    public Price EventParticipationCost {
      get { return _eventParticipationCost; }
      set { __isset.eventParticipationCost = true; this._eventParticipationCost = value; }
    }


    /// <summary>
    /// Flags start false. Only the property setters and Read, through those setters, raise them.
    /// </summary>
    public Isset __isset;
    [Serializable]
    public struct Isset {
      public bool eventId;
      public bool opponentDistance;
      public bool eventParticipationCost;
    }

    /// <summary>
    /// Leaves untouched any field that is not in the stream, so absent fields keep their prior
    /// value and flag.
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
            if (field.Type == TType.I32) {
              EventId = iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 2:
            if (field.Type == TType.I32) {
              // The integer is cast to Distance without a range check, so any 32-bit value is
              // accepted and kept as is.
              OpponentDistance = (Distance)iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 3:
            if (field.Type == TType.Struct) {
              EventParticipationCost = new Price();
              EventParticipationCost.Read(iprot);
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
      TStruct struc = new TStruct("RacePrepareRequest");
      oprot.WriteStructBegin(struc);
      TField field = new TField();
      if (__isset.eventId) {
        field.Name = "eventId";
        field.Type = TType.I32;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(EventId);
        oprot.WriteFieldEnd();
      }
      if (__isset.opponentDistance) {
        field.Name = "opponentDistance";
        field.Type = TType.I32;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        // Distance goes out as its underlying integer, the same form Read expects for field 2.
        oprot.WriteI32((int)OpponentDistance);
        oprot.WriteFieldEnd();
      }
      // The price struct is written only when it is both flagged and non-null; a flagged null is
      // silently left out.
      if (EventParticipationCost != null && __isset.eventParticipationCost) {
        field.Name = "eventParticipationCost";
        field.Type = TType.Struct;
        field.ID = 3;
        oprot.WriteFieldBegin(field);
        EventParticipationCost.Write(oprot);
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    public override bool Equals(object that) {
      var other = that as RacePrepareRequest;
      if (other == null) return false;
      if (ReferenceEquals(this, other)) return true;
      // Two requests are equal when the same fields are present and those fields match. The price
      // is compared through Price's own Equals.
      return ((__isset.eventId == other.__isset.eventId) && ((!__isset.eventId) || (System.Object.Equals(EventId, other.EventId))))
        && ((__isset.opponentDistance == other.__isset.opponentDistance) && ((!__isset.opponentDistance) || (System.Object.Equals(OpponentDistance, other.OpponentDistance))))
        && ((__isset.eventParticipationCost == other.__isset.eventParticipationCost) && ((!__isset.eventParticipationCost) || (System.Object.Equals(EventParticipationCost, other.EventParticipationCost))));
    }

    /// <summary>
    /// Folds the three fields in id order with multiply-by-397 and XOR, using 0 for absent fields.
    /// With only EventId = 5 set, the steps give 5, then 1985, and finally 788045.
    /// </summary>
    public override int GetHashCode() {
      int hashcode = 0;
      unchecked {
        hashcode = (hashcode * 397) ^ (!__isset.eventId ? 0 : EventId.GetHashCode());
        hashcode = (hashcode * 397) ^ (!__isset.opponentDistance ? 0 : OpponentDistance.GetHashCode());
        hashcode = (hashcode * 397) ^ (!__isset.eventParticipationCost ? 0 : EventParticipationCost.GetHashCode());
      }
      return hashcode;
    }

    /// <summary>
    /// With EventId = 3 and no other field set, the result is RacePrepareRequest(EventId: 3).
    /// </summary>
    public override string ToString() {
      var __sb = new TStringBuilder("RacePrepareRequest(");
      bool __first = true;
      if (__isset.eventId) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("EventId: ");
        __sb.Append(EventId);
      }
      if (__isset.opponentDistance) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("OpponentDistance: ");
        __sb.Append(OpponentDistance);
      }
      if (EventParticipationCost != null && __isset.eventParticipationCost) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("EventParticipationCost: ");
        __sb.Append(EventParticipationCost== null ? "<null>" : EventParticipationCost.ToString());
      }
      __sb.Append(")");
      return __sb.ToString();
    }

  }

}
