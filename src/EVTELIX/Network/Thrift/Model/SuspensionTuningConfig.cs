/*
 * Carries two independent tables: an integer for each SuspensionTuningLevel and a
 * SuspensionTuningParameterConfig for each SuspensionTuningParameter. It converts both to and from
 * a Thrift stream. Each setter sets its own __isset flag, and Read fills whichever of fields 1 and
 * 2 it finds, leaving the other untouched. Parameter entries are parsed by
 * SuspensionTuningParameterConfig.Read and written by its Write. Write emits only flagged,
 * non-null maps, and nothing here checks that the two maps cover any particular keys.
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
  public partial class SuspensionTuningConfig : TBase
  {
    private Dictionary<SuspensionTuningLevel, int> _levels;
    private Dictionary<SuspensionTuningParameter, SuspensionTuningParameterConfig> _parameters;

    public SuspensionTuningConfig() {
    }

    public Dictionary<SuspensionTuningLevel, int> Levels {
      get { return _levels; }
      set { __isset.levels = true; this._levels = value; }
    }

    public Dictionary<SuspensionTuningParameter, SuspensionTuningParameterConfig> Parameters {
      get { return _parameters; }
      set { __isset.parameters = true; this._parameters = value; }
    }


    public Isset __isset;
    [Serializable]
    public struct Isset {
      public bool levels;
      public bool parameters;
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
              Levels = new Dictionary<SuspensionTuningLevel, int>();
              {
                TMap _map1 = iprot.ReadMapBegin();
                for(int _i2 = 0; _i2 < _map1.Count; ++_i2)
                {
                  // Field 1 entries are plain I32 pairs, and the key is cast to the enum
                  // unchecked. A repeated key keeps the last value, so (2,5) then (2,7) leaves
                  // Levels[2] equal to 7.
                  SuspensionTuningLevel _key3 = (SuspensionTuningLevel)iprot.ReadI32();
                  int _val4 = iprot.ReadI32();
                  Levels[_key3] = _val4;
                }
                iprot.ReadMapEnd();
              }
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 2:
            if (field.Type == TType.Map) {
              // As with Levels, the dictionary is assigned, and flagged, before its entries are
              // read, so an empty map still counts as set.
              Parameters = new Dictionary<SuspensionTuningParameter, SuspensionTuningParameterConfig>();
              {
                TMap _map5 = iprot.ReadMapBegin();
                for(int _i6 = 0; _i6 < _map5.Count; ++_i6)
                {
                  SuspensionTuningParameter _key7 = (SuspensionTuningParameter)iprot.ReadI32();
                  // Each entry gets a fresh config object, so no two keys share an instance after
                  // Read.
                  SuspensionTuningParameterConfig _val8 = new SuspensionTuningParameterConfig();
                  _val8.Read(iprot);
                  Parameters[_key7] = _val8;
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
      TStruct struc = new TStruct("SuspensionTuningConfig");
      oprot.WriteStructBegin(struc);
      TField field = new TField();
      if (Levels != null && __isset.levels) {
        field.Name = "levels";
        field.Type = TType.Map;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        {
          // The header count comes from Levels.Count and the loop writes one pair per key, so the
          // number of pairs always matches the header.
          oprot.WriteMapBegin(new TMap(TType.I32, TType.I32, Levels.Count));
          foreach (SuspensionTuningLevel _iter9 in Levels.Keys)
          {
            oprot.WriteI32((int)_iter9);
            oprot.WriteI32(Levels[_iter9]);
          }
          oprot.WriteMapEnd();
        }
        oprot.WriteFieldEnd();
      }
      if (Parameters != null && __isset.parameters) {
        field.Name = "parameters";
        field.Type = TType.Map;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        {
          oprot.WriteMapBegin(new TMap(TType.I32, TType.Struct, Parameters.Count));
          foreach (SuspensionTuningParameter _iter10 in Parameters.Keys)
          {
            oprot.WriteI32((int)_iter10);
            // Each config is written as a nested struct that ends with its own Stop marker.
            Parameters[_iter10].Write(oprot);
          }
          oprot.WriteMapEnd();
        }
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    public override bool Equals(object that) {
      var other = that as SuspensionTuningConfig;
      if (other == null) return false;
      if (ReferenceEquals(this, other)) return true;
      // Both maps must agree on their flags and, where a map is set, on TCollections.Equals. A map
      // left unset on both sides compares equal whatever its stored value is.
      return ((__isset.levels == other.__isset.levels) && ((!__isset.levels) || (TCollections.Equals(Levels, other.Levels))))
        && ((__isset.parameters == other.__isset.parameters) && ((!__isset.parameters) || (TCollections.Equals(Parameters, other.Parameters))));
    }

    public override int GetHashCode() {
      int hashcode = 0;
      unchecked {
        // With both maps set the result is L*397 ^ P, where L and P are the collection hashes.
        // When only Parameters is set, L counts as 0 and the result is just P.
        hashcode = (hashcode * 397) ^ (!__isset.levels ? 0 : TCollections.GetHashCode(Levels));
        hashcode = (hashcode * 397) ^ (!__isset.parameters ? 0 : TCollections.GetHashCode(Parameters));
      }
      return hashcode;
    }

    public override string ToString() {
      var __sb = new TStringBuilder("SuspensionTuningConfig(");
      bool __first = true;
      if (Levels != null && __isset.levels) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("Levels: ");
        __sb.Append(Levels);
      }
      // Parameters prints after Levels, with ", " between them only when both appear.
      if (Parameters != null && __isset.parameters) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("Parameters: ");
        __sb.Append(Parameters);
      }
      __sb.Append(")");
      return __sb.ToString();
    }

  }

}
