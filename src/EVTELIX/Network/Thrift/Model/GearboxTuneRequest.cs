/*
 * Carries an optional GearboxTuning, a map from GearboxTuningPreset to GearboxTuning, and a set of
 * GearboxTuningPreset values, serialized as Thrift fields 1 to 3. Read builds each nested
 * GearboxTuning by calling its own Read on the same protocol. Write likewise calls each nested
 * Write, so the nested struct's layout sits inside this one's stream. Property setters raise
 * __isset flags, and only flagged, non-null members are written or printed. Equals and GetHashCode
 * compare and hash only flagged members.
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
  public partial class GearboxTuneRequest : TBase
  {
    private GearboxTuning _activeTuning;
    private Dictionary<GearboxTuningPreset, GearboxTuning> _tuningPresets;
    private THashSet<GearboxTuningPreset> _deleteTuningPresets;

    public GearboxTuneRequest() {
    }

    public GearboxTuning ActiveTuning {
      get { return _activeTuning; }
      set { __isset.activeTuning = true; this._activeTuning = value; }
    }

    public Dictionary<GearboxTuningPreset, GearboxTuning> TuningPresets {
      get { return _tuningPresets; }
      set { __isset.tuningPresets = true; this._tuningPresets = value; }
    }

    public THashSet<GearboxTuningPreset> DeleteTuningPresets {
      get { return _deleteTuningPresets; }
      set { __isset.deleteTuningPresets = true; this._deleteTuningPresets = value; }
    }


    public Isset __isset;
    [Serializable]
    public struct Isset {
      public bool activeTuning;
      public bool tuningPresets;
      public bool deleteTuningPresets;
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
            if (field.Type == TType.Struct) {
              // A fresh GearboxTuning is created before reading, so no flags or values carry over
              // from an earlier ActiveTuning. The nested Read consumes everything up to and
              // including its own stop marker.
              ActiveTuning = new GearboxTuning();
              ActiveTuning.Read(iprot);
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 2:
            if (field.Type == TType.Map) {
              {
                // The map is rebuilt from scratch. Within one map, a repeated key keeps the last
                // tuning: keys [1, 1] leave a single entry holding the second value.
                TuningPresets = new Dictionary<GearboxTuningPreset, GearboxTuning>();
                TMap _map1 = iprot.ReadMapBegin();
                for( int _i2 = 0; _i2 < _map1.Count; ++_i2)
                {
                  GearboxTuningPreset _key3;
                  GearboxTuning _val4;
                  // Keys travel as 32-bit integers and are cast straight to GearboxTuningPreset.
                  // The cast accepts any integer, including ones that match no named member.
                  _key3 = (GearboxTuningPreset)iprot.ReadI32();
                  _val4 = new GearboxTuning();
                  _val4.Read(iprot);
                  TuningPresets[_key3] = _val4;
                }
                iprot.ReadMapEnd();
              }
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 3:
            if (field.Type == TType.Set) {
              {
                // A fresh set is created. Duplicate elements collapse into one, so a header
                // counting 3 with elements 2, 2, 5 yields two entries.
                DeleteTuningPresets = new THashSet<GearboxTuningPreset>();
                TSet _set5 = iprot.ReadSetBegin();
                for( int _i6 = 0; _i6 < _set5.Count; ++_i6)
                {
                  GearboxTuningPreset _elem7;
                  _elem7 = (GearboxTuningPreset)iprot.ReadI32();
                  DeleteTuningPresets.Add(_elem7);
                }
                iprot.ReadSetEnd();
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
      TStruct struc = new TStruct("GearboxTuneRequest");
      oprot.WriteStructBegin(struc);
      TField field = new TField();
      // Each member needs both its flag and a non-null reference to be written.
      if (ActiveTuning != null && __isset.activeTuning) {
        field.Name = "activeTuning";
        field.Type = TType.Struct;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        ActiveTuning.Write(oprot);
        oprot.WriteFieldEnd();
      }
      if (TuningPresets != null && __isset.tuningPresets) {
        field.Name = "tuningPresets";
        field.Type = TType.Map;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        {
          // The header declares I32 keys, Struct values and the current Count. Each key is written
          // as its integer value, immediately followed by that key's tuning, which is the
          // key-then-value order Read expects.
          oprot.WriteMapBegin(new TMap(TType.I32, TType.Struct, TuningPresets.Count));
          foreach (GearboxTuningPreset _iter8 in TuningPresets.Keys)
          {
            oprot.WriteI32((int)_iter8);
            TuningPresets[_iter8].Write(oprot);
          }
          oprot.WriteMapEnd();
        }
        oprot.WriteFieldEnd();
      }
      if (DeleteTuningPresets != null && __isset.deleteTuningPresets) {
        field.Name = "deleteTuningPresets";
        field.Type = TType.Set;
        field.ID = 3;
        oprot.WriteFieldBegin(field);
        {
          // Each preset is written as its integer value; the header count is taken from the set's
          // current size.
          oprot.WriteSetBegin(new TSet(TType.I32, DeleteTuningPresets.Count));
          foreach (GearboxTuningPreset _iter9 in DeleteTuningPresets)
          {
            oprot.WriteI32((int)_iter9);
          }
          oprot.WriteSetEnd();
        }
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    /// <summary>
    /// Compares flags first, then ActiveTuning through GearboxTuning.Equals, and the map and set
    /// with TCollections.Equals. Unset members are ignored.
    /// </summary>
    public override bool Equals(object that) {
      var other = that as GearboxTuneRequest;
      if (other == null) return false;
      if (ReferenceEquals(this, other)) return true;
      return ((__isset.activeTuning == other.__isset.activeTuning) && ((!__isset.activeTuning) || (System.Object.Equals(ActiveTuning, other.ActiveTuning))))
        && ((__isset.tuningPresets == other.__isset.tuningPresets) && ((!__isset.tuningPresets) || (TCollections.Equals(TuningPresets, other.TuningPresets))))
        && ((__isset.deleteTuningPresets == other.__isset.deleteTuningPresets) && ((!__isset.deleteTuningPresets) || (TCollections.Equals(DeleteTuningPresets, other.DeleteTuningPresets))));
    }

    public override int GetHashCode() {
      int hashcode = 0;
      unchecked {
        // Nested values are hashed through GearboxTuning.GetHashCode and TCollections.GetHashCode,
        // so the result follows their contents. Changing a member after the object is used as a
        // dictionary or set key changes its hash.
        hashcode = (hashcode * 397) ^ (!__isset.activeTuning ? 0 : ActiveTuning.GetHashCode());
        hashcode = (hashcode * 397) ^ (!__isset.tuningPresets ? 0 : TCollections.GetHashCode(TuningPresets));
        hashcode = (hashcode * 397) ^ (!__isset.deleteTuningPresets ? 0 : TCollections.GetHashCode(DeleteTuningPresets));
      }
      return hashcode;
    }

    /// <summary>
    /// Prints only flagged, non-null members, separated by ", ". An instance with nothing set
    /// prints GearboxTuneRequest().
    /// </summary>
    public override string ToString() {
      var __sb = new TStringBuilder("GearboxTuneRequest(");
      bool __first = true;
      if (ActiveTuning != null && __isset.activeTuning) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("ActiveTuning: ");
        __sb.Append(ActiveTuning== null ? "<null>" : ActiveTuning.ToString());
      }
      if (TuningPresets != null && __isset.tuningPresets) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("TuningPresets: ");
        __sb.Append(TuningPresets);
      }
      if (DeleteTuningPresets != null && __isset.deleteTuningPresets) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("DeleteTuningPresets: ");
        __sb.Append(DeleteTuningPresets);
      }
      __sb.Append(")");
      return __sb.ToString();
    }

  }

}
