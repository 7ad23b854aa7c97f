/*
 * Holds a map from SuspensionTuningPreset to SuspensionTuning plus one active SuspensionTuning,
 * and converts them to and from a Thrift protocol stream. Each property setter sets the matching
 * __isset flag, and Read, Write, Equals, GetHashCode and ToString all check those flags, so a
 * field counts only once it has been assigned. Read fills fields 1 and 2 through the setters and
 * hands every nested value to SuspensionTuning.Read. Write emits only fields that are both flagged
 * and non-null, and hands each nested value to SuspensionTuning.Write.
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
  public partial class SuspensionTuneRequest : TBase
  {
    private Dictionary<SuspensionTuningPreset, SuspensionTuning> _tuningPresets;
    private SuspensionTuning _activeTuning;

    public SuspensionTuneRequest() {
    }

    public Dictionary<SuspensionTuningPreset, SuspensionTuning> TuningPresets {
      get { return _tuningPresets; }
      // Assigning null still sets the flag. Write and ToString then leave the field out, but
      // Equals treats it as present.
      set { __isset.tuningPresets = true; this._tuningPresets = value; }
    }

    public SuspensionTuning ActiveTuning {
      get { return _activeTuning; }
      set { __isset.activeTuning = true; this._activeTuning = value; }
    }


    public Isset __isset;
    [Serializable]
    public struct Isset {
      public bool tuningPresets;
      public bool activeTuning;
    }

    public void Read (TProtocol iprot)
    {
      iprot.ReadStructBegin();
      // Fields may arrive in any order, and the loop ends only at the Stop marker. Fields that
      // never appear keep the value and flag this instance already had.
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
              // The dictionary is assigned, and so flagged, before any entry is read, so an empty
              // map on the wire still counts as set.
              TuningPresets = new Dictionary<SuspensionTuningPreset, SuspensionTuning>();
              {
                TMap _map1 = iprot.ReadMapBegin();
                for(int _i2 = 0; _i2 < _map1.Count; ++_i2)
                {
                  // The integer is cast to the enum without checking that it is a defined member.
                  // A repeated key overwrites the earlier entry, so the last one in the stream
                  // wins.
                  SuspensionTuningPreset _key3 = (SuspensionTuningPreset)iprot.ReadI32();
                  SuspensionTuning _val4 = new SuspensionTuning();
                  _val4.Read(iprot);
                  TuningPresets[_key3] = _val4;
                }
                iprot.ReadMapEnd();
              }
            } else { 
              // A field 1 of any type other than map is consumed and discarded instead of failing,
              // which keeps the stream aligned for the next field.
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 2:
            if (field.Type == TType.Struct) {
              ActiveTuning = new SuspensionTuning();
              ActiveTuning.Read(iprot);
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
      TStruct struc = new TStruct("SuspensionTuneRequest");
      oprot.WriteStructBegin(struc);
      TField field = new TField();
      if (TuningPresets != null && __isset.tuningPresets) {
        field.Name = "tuningPresets";
        field.Type = TType.Map;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        {
          // The header announces Count entries. Each key is then written as an I32 followed by its
          // struct, in the dictionary's enumeration order, and a single TField is reused for every
          // field header.
          oprot.WriteMapBegin(new TMap(TType.I32, TType.Struct, TuningPresets.Count));
          foreach (SuspensionTuningPreset _iter5 in TuningPresets.Keys)
          {
            oprot.WriteI32((int)_iter5);
            TuningPresets[_iter5].Write(oprot);
          }
          oprot.WriteMapEnd();
        }
        oprot.WriteFieldEnd();
      }
      if (ActiveTuning != null && __isset.activeTuning) {
        field.Name = "activeTuning";
        field.Type = TType.Struct;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        ActiveTuning.Write(oprot);
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    public override bool Equals(object that) {
      var other = that as SuspensionTuneRequest;
      if (other == null) return false;
      if (ReferenceEquals(this, other)) return true;
      // Each field must be flagged on both sides or on neither, and flagged values must match. The
      // presets are compared through TCollections.Equals.
      return ((__isset.tuningPresets == other.__isset.tuningPresets) && ((!__isset.tuningPresets) || (TCollections.Equals(TuningPresets, other.TuningPresets))))
        && ((__isset.activeTuning == other.__isset.activeTuning) && ((!__isset.activeTuning) || (System.Object.Equals(ActiveTuning, other.ActiveTuning))));
    }

    public override int GetHashCode() {
      int hashcode = 0;
      unchecked {
        // Each step multiplies the running value by 397 and XORs in the next field's hash, with an
        // unflagged field contributing 0. Inside unchecked the product wraps instead of throwing,
        // so field hashes a and b give a*397 ^ b.
        hashcode = (hashcode * 397) ^ (!__isset.tuningPresets ? 0 : TCollections.GetHashCode(TuningPresets));
        hashcode = (hashcode * 397) ^ (!__isset.activeTuning ? 0 : ActiveTuning.GetHashCode());
      }
      return hashcode;
    }

    public override string ToString() {
      var __sb = new TStringBuilder("SuspensionTuneRequest(");
      bool __first = true;
      if (TuningPresets != null && __isset.tuningPresets) {
        // __first keeps the separator off the first printed field, giving
        // SuspensionTuneRequest(TuningPresets: ..., ActiveTuning: ...).
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("TuningPresets: ");
        __sb.Append(TuningPresets);
      }
      if (ActiveTuning != null && __isset.activeTuning) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("ActiveTuning: ");
        __sb.Append(ActiveTuning== null ? "<null>" : ActiveTuning.ToString());
      }
      __sb.Append(")");
      return __sb.ToString();
    }

  }

}
