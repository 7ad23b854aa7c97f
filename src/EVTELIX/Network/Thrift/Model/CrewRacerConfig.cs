/*
 * Holds a map from each crew racer work kind to its settings, and converts it to and from a Thrift
 * protocol stream. Setting WorksConfig raises its flag in __isset. Write emits the map only when
 * that flag is set and the map is non-null, and Read fills it back by calling
 * CrewRacerWorkConfig.Read for each value. Equals, GetHashCode and ToString all consult the same
 * flag.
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
  public partial class CrewRacerConfig : TBase
  {
    private Dictionary<CrewRacerWorkType, CrewRacerWorkConfig> _worksConfig;

    public CrewRacerConfig() {
    }

    public Dictionary<CrewRacerWorkType, CrewRacerWorkConfig> WorksConfig {
      get { return _worksConfig; }
      set { __isset.worksConfig = true; this._worksConfig = value; }
    }


    /// <summary>
    /// Tracks which fields were assigned through a setter or read from a stream. A field left unset
    /// is omitted on write and ignored by Equals and GetHashCode.
    /// </summary>
    public Isset __isset;
    [Serializable]
    public struct Isset {
      public bool worksConfig;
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
              {
                // A fresh dictionary replaces any previous map. If a key repeats in the stream,
                // the later entry overwrites the earlier one, so the last value wins.
                WorksConfig = new Dictionary<CrewRacerWorkType, CrewRacerWorkConfig>();
                TMap _map1 = iprot.ReadMapBegin();
                for( int _i2 = 0; _i2 < _map1.Count; ++_i2)
                {
                  CrewRacerWorkType _key3;
                  CrewRacerWorkConfig _val4;
                  // The integer is cast to the enum without any check, so a number with no named
                  // member is still stored as a key.
                  _key3 = (CrewRacerWorkType)iprot.ReadI32();
                  _val4 = new CrewRacerWorkConfig();
                  _val4.Read(iprot);
                  WorksConfig[_key3] = _val4;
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
      TStruct struc = new TStruct("CrewRacerConfig");
      oprot.WriteStructBegin(struc);
      TField field = new TField();
      if (WorksConfig != null && __isset.worksConfig) {
        field.Name = "worksConfig";
        field.Type = TType.Map;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        {
          // The entry count is taken from the dictionary at this moment and written before the
          // entries. The map must not change while the loop enumerates it.
          oprot.WriteMapBegin(new TMap(TType.I32, TType.Struct, WorksConfig.Count));
          foreach (CrewRacerWorkType _iter5 in WorksConfig.Keys)
          {
            oprot.WriteI32((int)_iter5);
            WorksConfig[_iter5].Write(oprot);
          }
          oprot.WriteMapEnd();
        }
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    public override bool Equals(object that) {
      var other = that as CrewRacerConfig;
      if (other == null) return false;
      if (ReferenceEquals(this, other)) return true;
      return ((__isset.worksConfig == other.__isset.worksConfig) && ((!__isset.worksConfig) || (TCollections.Equals(WorksConfig, other.WorksConfig))));
    }

    public override int GetHashCode() {
      int hashcode = 0;
      unchecked {
        hashcode = (hashcode * 397) ^ (!__isset.worksConfig ? 0 : TCollections.GetHashCode(WorksConfig));
      }
      return hashcode;
    }

    public override string ToString() {
      var __sb = new TStringBuilder("CrewRacerConfig(");
      bool __first = true;
      if (WorksConfig != null && __isset.worksConfig) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("WorksConfig: ");
        __sb.Append(WorksConfig);
      }
      __sb.Append(")");
      return __sb.ToString();
    }

  }

}
