/*
 * Holds one map from SuspensionTuningParameter to an integer and converts it to and from a Thrift
 * stream. SuspensionTuneRequest uses it both as its preset values and as its active tuning. The
 * setter flags the map in __isset, and Write, Equals, GetHashCode and ToString look at the map
 * only while that flag is set.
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
  public partial class SuspensionTuning : TBase
  {
    private Dictionary<SuspensionTuningParameter, int> _tuning;

    public SuspensionTuning() {
    }

    public Dictionary<SuspensionTuningParameter, int> Tuning {
      get { return _tuning; }
      set { __isset.tuning = true; this._tuning = value; }
    }


    public Isset __isset;
    [Serializable]
    public struct Isset {
      public bool tuning;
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
            if (field.Type == TType.Map) {
              // The map is replaced wholesale each time field 1 appears, so a second occurrence
              // drops the first one's entries. Assigning it here also flags it even when the map
              // turns out to be empty.
              Tuning = new Dictionary<SuspensionTuningParameter, int>();
              {
                TMap _map1 = iprot.ReadMapBegin();
                for(int _i2 = 0; _i2 < _map1.Count; ++_i2)
                {
                  // Keys and values are both I32 on the wire, and the key is cast to the enum
                  // unchecked. Repeated keys keep the last value: entries (3,10) then (3,12) leave
                  // 12 under key 3.
                  SuspensionTuningParameter _key3 = (SuspensionTuningParameter)iprot.ReadI32();
                  int _val4 = iprot.ReadI32();
                  Tuning[_key3] = _val4;
                }
                iprot.ReadMapEnd();
              }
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
      TStruct struc = new TStruct("SuspensionTuning");
      oprot.WriteStructBegin(struc);
      TField field = new TField();
      // A flagged but null map is left out entirely, so a freshly constructed reader ends with
      // __isset.tuning false.
      if (Tuning != null && __isset.tuning) {
        field.Name = "tuning";
        field.Type = TType.Map;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        {
          oprot.WriteMapBegin(new TMap(TType.I32, TType.I32, Tuning.Count));
          foreach (SuspensionTuningParameter _iter5 in Tuning.Keys)
          {
            oprot.WriteI32((int)_iter5);
            oprot.WriteI32(Tuning[_iter5]);
          }
          oprot.WriteMapEnd();
        }
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    public override bool Equals(object that) {
      var other = that as SuspensionTuning;
      if (other == null) return false;
      if (ReferenceEquals(this, other)) return true;
      return ((__isset.tuning == other.__isset.tuning) && ((!__isset.tuning) || (TCollections.Equals(Tuning, other.Tuning))));
    }

    public override int GetHashCode() {
      int hashcode = 0;
      unchecked {
        // With a single field the result is just the map's collection hash, or 0 when it is
        // unflagged, because 0*397 is 0.
        hashcode = (hashcode * 397) ^ (!__isset.tuning ? 0 : TCollections.GetHashCode(Tuning));
      }
      return hashcode;
    }

    public override string ToString() {
      var __sb = new TStringBuilder("SuspensionTuning(");
      bool __first = true;
      if (Tuning != null && __isset.tuning) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("Tuning: ");
        __sb.Append(Tuning);
      }
      __sb.Append(")");
      return __sb.ToString();
    }

  }

}
