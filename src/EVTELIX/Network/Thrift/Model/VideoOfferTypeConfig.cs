/*
 * Holds a Thrift struct with three optional fields (an active flag, a list of excluded event types
 * and a race award percentage) and moves it to and from any TProtocol. Each property setter
 * records its field in __isset, and Read, Write, Equals, GetHashCode and ToString all consult
 * those flags, so a field counts as present only after it was assigned or read off the wire. Read
 * fills fields by numeric ID and skips anything it does not recognise. Write emits only flagged
 * fields, each under the same ID and wire type that Read expects, and then a stop marker.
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
  public partial class VideoOfferTypeConfig : TBase
  {
    /// <summary>
    /// Backing fields keep their defaults (false, null and 0) until set. Only __isset tells a
    /// default apart from a value that was really assigned.
    /// </summary>
    private bool _active;
    private List<EventType> _excludedEventTypes;
    private int _raceAwardInPercent;

    public VideoOfferTypeConfig() {
    }

    public bool Active {
      get { return _active; }
      // Assigning any value marks the field present, even the default false, so Write will then
      // send it.
      set { __isset.active = true; this._active = value; }
    }

    public List<EventType> ExcludedEventTypes {
      get { return _excludedEventTypes; }
      set { __isset.excludedEventTypes = true; this._excludedEventTypes = value; }
    }

    public int RaceAwardInPercent {
      get { return _raceAwardInPercent; }
      set { __isset.raceAwardInPercent = true; this._raceAwardInPercent = value; }
    }


    /// <summary>
    /// The flags are public, so a caller can clear one to drop a field from Write, Equals and the
    /// hash while the stored value stays in place.
    /// </summary>
    public Isset __isset;
    [Serializable]
    public struct Isset {
      public bool active;
      public bool excludedEventTypes;
      public bool raceAwardInPercent;
    }

    public void Read (TProtocol iprot)
    {
      iprot.ReadStructBegin();
      // Fields may arrive in any order, and the loop ends only at the stop marker. If an ID
      // appears twice, the later value overwrites the earlier one.
      while (true)
      {
        TField field = iprot.ReadFieldBegin();
        if (field.Type == TType.Stop) { 
          break;
        }
        switch (field.ID)
        {
          case 1:
            // When the wire type does not match the declared one, the value is skipped instead of
            // raising an error, and the field stays unset.
            if (field.Type == TType.Bool) {
              Active = iprot.ReadBool();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 2:
            if (field.Type == TType.List) {
              // A fresh list replaces any earlier one, so a second occurrence of field 2 discards
              // the first list instead of merging with it.
              ExcludedEventTypes = new List<EventType>();
              {
                TList _list1 = iprot.ReadListBegin();
                for(int _i2 = 0; _i2 < _list1.Count; ++_i2)
                {
                  // Each element is read as a 32-bit integer and cast without a range check. A
                  // number with no matching EventType member is kept as an unnamed enum value.
                  EventType _elem3 = (EventType)iprot.ReadI32();
                  ExcludedEventTypes.Add(_elem3);
                }
                iprot.ReadListEnd();
              }
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 3:
            if (field.Type == TType.I32) {
              RaceAwardInPercent = iprot.ReadI32();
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
      TStruct struc = new TStruct("VideoOfferTypeConfig");
      oprot.WriteStructBegin(struc);
      TField field = new TField();
      if (__isset.active) {
        field.Name = "active";
        field.Type = TType.Bool;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        oprot.WriteBool(Active);
        oprot.WriteFieldEnd();
      }
      // The list is written only when it is both flagged and non-null. Setting the property to
      // null keeps the flag but leaves the field out.
      if (ExcludedEventTypes != null && __isset.excludedEventTypes) {
        field.Name = "excludedEventTypes";
        field.Type = TType.List;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        {
          // The header declares I32 elements and the element count, which matches the ReadI32
          // calls in Read.
          oprot.WriteListBegin(new TList(TType.I32, ExcludedEventTypes.Count));
          foreach (EventType _iter4 in ExcludedEventTypes)
          {
            oprot.WriteI32((int)_iter4);
          }
          oprot.WriteListEnd();
        }
        oprot.WriteFieldEnd();
      }
      if (__isset.raceAwardInPercent) {
        field.Name = "raceAwardInPercent";
        field.Type = TType.I32;
        field.ID = 3;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(RaceAwardInPercent);
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    public override bool Equals(object that) {
      var other = that as VideoOfferTypeConfig;
      if (other == null) return false;
      if (ReferenceEquals(this, other)) return true;
      // Two fields match when both are unflagged, or when both are flagged and hold equal values.
      // Values of unflagged fields are ignored. For example, two objects whose Active is false are
      // unequal if only one of them has it flagged.
      return ((__isset.active == other.__isset.active) && ((!__isset.active) || (System.Object.Equals(Active, other.Active))))
        && ((__isset.excludedEventTypes == other.__isset.excludedEventTypes) && ((!__isset.excludedEventTypes) || (TCollections.Equals(ExcludedEventTypes, other.ExcludedEventTypes))))
        && ((__isset.raceAwardInPercent == other.__isset.raceAwardInPercent) && ((!__isset.raceAwardInPercent) || (System.Object.Equals(RaceAwardInPercent, other.RaceAwardInPercent))));
    }

    public override int GetHashCode() {
      int hashcode = 0;
      unchecked {
        // Each step multiplies by 397 and XORs in the next field. An unset field contributes 0,
        // which keeps the hash consistent with Equals. With only RaceAwardInPercent = 5 set, the
        // result is 0, then 0, then 0*397 ^ 5 = 5.
        hashcode = (hashcode * 397) ^ (!__isset.active ? 0 : Active.GetHashCode());
        hashcode = (hashcode * 397) ^ (!__isset.excludedEventTypes ? 0 : TCollections.GetHashCode(ExcludedEventTypes));
        hashcode = (hashcode * 397) ^ (!__isset.raceAwardInPercent ? 0 : RaceAwardInPercent.GetHashCode());
      }
      return hashcode;
    }

    public override string ToString() {
      var __sb = new TStringBuilder("VideoOfferTypeConfig(");
      bool __first = true;
      // Only flagged fields are printed, and a comma goes before every field except the first.
      if (__isset.active) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("Active: ");
        __sb.Append(Active);
      }
      if (ExcludedEventTypes != null && __isset.excludedEventTypes) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("ExcludedEventTypes: ");
        __sb.Append(ExcludedEventTypes);
      }
      if (__isset.raceAwardInPercent) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("RaceAwardInPercent: ");
        __sb.Append(RaceAwardInPercent);
      }
      __sb.Append(")");
      return __sb.ToString();
    }

  }

}
