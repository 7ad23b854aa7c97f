/*
 * Holds an optional list of EventType values and moves it to and from a Thrift protocol stream.
 * The property setter marks the list present in __isset. Read fills the list as field 1 arrives
 * and stops at the stop marker. Write emits the list only when it is both flagged and non-null.
 * Equals, GetHashCode and ToString check the same flag, so an unset list is ignored by comparison,
 * hashing and printing.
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
  public partial class UpgradeResponse : TBase
  {
    /// <summary>
    /// Backing list. It stays null until the property is assigned or Read meets field 1 with the
    /// list wire type.
    /// </summary>
    private List<EventType> _resetRacePrepareCacheForEventTypes;

    public UpgradeResponse() {
    }

    public List<EventType> ResetRacePrepareCacheForEventTypes {
      get { return _resetRacePrepareCacheForEventTypes; }
      // Any assignment raises the presence flag, including an assignment of null. Clearing the
      // flag takes a direct write to __isset.
      set { __isset.resetRacePrepareCacheForEventTypes = true; this._resetRacePrepareCacheForEventTypes = value; }
    }


    /// <summary>
    /// A public struct field, so a new instance starts with every flag false.
    /// </summary>
    public Isset __isset;
    [Serializable]
    public struct Isset {
      public bool resetRacePrepareCacheForEventTypes;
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
            if (field.Type == TType.List) {
              // The property is assigned before any elements are added. So an incoming list with
              // zero items still flags the field, and any earlier list is replaced rather than
              // appended to.
              ResetRacePrepareCacheForEventTypes = new List<EventType>();
              {
                TList _list1 = iprot.ReadListBegin();
                for(int _i2 = 0; _i2 < _list1.Count; ++_i2)
                {
                  // A plain enum cast does not validate, so an integer with no matching EventType
                  // member is kept as that raw number.
                  EventType _elem3 = (EventType)iprot.ReadI32();
                  ResetRacePrepareCacheForEventTypes.Add(_elem3);
                }
                iprot.ReadListEnd();
              }
            } else { 
              // A field 1 of another wire type is consumed and dropped, and the property keeps its
              // previous value.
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
      TStruct struc = new TStruct("UpgradeResponse");
      oprot.WriteStructBegin(struc);
      TField field = new TField();
      if (ResetRacePrepareCacheForEventTypes != null && __isset.resetRacePrepareCacheForEventTypes) {
        field.Name = "resetRacePrepareCacheForEventTypes";
        field.Type = TType.List;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        {
          // The header records I32 as the element type, plus the count. Each enum is then written
          // as its integer value, the same form Read casts back.
          oprot.WriteListBegin(new TList(TType.I32, ResetRacePrepareCacheForEventTypes.Count));
          foreach (EventType _iter4 in ResetRacePrepareCacheForEventTypes)
          {
            oprot.WriteI32((int)_iter4);
          }
          oprot.WriteListEnd();
        }
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    public override bool Equals(object that) {
      var other = that as UpgradeResponse;
      if (other == null) return false;
      if (ReferenceEquals(this, other)) return true;
      // Two instances match when their flags agree and, if the flag is set, the lists compare
      // element by element through TCollections. Two instances with nothing set are equal.
      return ((__isset.resetRacePrepareCacheForEventTypes == other.__isset.resetRacePrepareCacheForEventTypes) && ((!__isset.resetRacePrepareCacheForEventTypes) || (TCollections.Equals(ResetRacePrepareCacheForEventTypes, other.ResetRacePrepareCacheForEventTypes))));
    }

    public override int GetHashCode() {
      int hashcode = 0;
      unchecked {
        // With a single field the result is 0*397 xor the list hash, which is the list hash when
        // set and 0 when not.
        hashcode = (hashcode * 397) ^ (!__isset.resetRacePrepareCacheForEventTypes ? 0 : TCollections.GetHashCode(ResetRacePrepareCacheForEventTypes));
      }
      return hashcode;
    }

    public override string ToString() {
      var __sb = new TStringBuilder("UpgradeResponse(");
      bool __first = true;
      if (ResetRacePrepareCacheForEventTypes != null && __isset.resetRacePrepareCacheForEventTypes) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("ResetRacePrepareCacheForEventTypes: ");
        __sb.Append(ResetRacePrepareCacheForEventTypes);
      }
      __sb.Append(")");
      return __sb.ToString();
    }

  }

}
