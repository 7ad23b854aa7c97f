/*
 * Holds one SeasonLeagueConfig for qualification plus a map from SeasonLeague to
 * SeasonLeagueConfig, and moves both over a Thrift protocol as fields 1 and 2. Each property
 * setter raises its flag in __isset, and Write, Equals, GetHashCode and ToString all consult those
 * flags, so a field counts only once it has been assigned or read. Read walks field headers until
 * the Stop marker and fills nested values through SeasonLeagueConfig.Read. Write emits the set
 * fields in ID order and ends with the Stop marker that Read's loop depends on.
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
  public partial class SeasonConfig : TBase
  {
    private SeasonLeagueConfig _qualification;
    private Dictionary<SeasonLeague, SeasonLeagueConfig> _leagueConfig;

    public SeasonConfig() {
    }

    public SeasonLeagueConfig Qualification {
      get { return _qualification; }
      // Assigning null still raises the flag; Write and ToString then skip the field because they
      // also require a non-null value, while Equals treats it as set.
      set { __isset.qualification = true; this._qualification = value; }
    }

    public Dictionary<SeasonLeague, SeasonLeagueConfig> LeagueConfig {
      get { return _leagueConfig; }
      set { __isset.leagueConfig = true; this._leagueConfig = value; }
    }


    /// <summary>
    /// One presence flag per field, defaulting to false, so a freshly constructed instance writes
    /// nothing but the Stop marker and prints as SeasonConfig().
    /// </summary>
    public Isset __isset;
    [Serializable]
    public struct Isset {
      public bool qualification;
      public bool leagueConfig;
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
        // Fields missing from the stream keep their earlier value and flag, because Read never
        // resets anything; reusing an instance can therefore carry older data forward.
        switch (field.ID)
        {
          case 1:
            if (field.Type == TType.Struct) {
              Qualification = new SeasonLeagueConfig();
              Qualification.Read(iprot);
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 2:
            if (field.Type == TType.Map) {
              // A new dictionary replaces any earlier one, so entries from a previous Read never
              // mix with the incoming ones.
              LeagueConfig = new Dictionary<SeasonLeague, SeasonLeagueConfig>();
              {
                TMap _map1 = iprot.ReadMapBegin();
                for(int _i2 = 0; _i2 < _map1.Count; ++_i2)
                {
                  // Keys travel as I32 and are cast to the enum; the cast accepts any int,
                  // including one with no named member. A repeated key overwrites the earlier
                  // entry through the indexer instead of throwing.
                  SeasonLeague _key3 = (SeasonLeague)iprot.ReadI32();
                  SeasonLeagueConfig _val4 = new SeasonLeagueConfig();
                  _val4.Read(iprot);
                  LeagueConfig[_key3] = _val4;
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
      TStruct struc = new TStruct("SeasonConfig");
      oprot.WriteStructBegin(struc);
      TField field = new TField();
      if (Qualification != null && __isset.qualification) {
        field.Name = "qualification";
        field.Type = TType.Struct;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        Qualification.Write(oprot);
        oprot.WriteFieldEnd();
      }
      if (LeagueConfig != null && __isset.leagueConfig) {
        field.Name = "leagueConfig";
        field.Type = TType.Map;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        {
          // The header carries the key type, value type and entry count, which Read uses to know
          // how many pairs follow; pairs go out in the dictionary's key enumeration order.
          oprot.WriteMapBegin(new TMap(TType.I32, TType.Struct, LeagueConfig.Count));
          foreach (SeasonLeague _iter5 in LeagueConfig.Keys)
          {
            oprot.WriteI32((int)_iter5);
            LeagueConfig[_iter5].Write(oprot);
          }
          oprot.WriteMapEnd();
        }
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    public override bool Equals(object that) {
      var other = that as SeasonConfig;
      if (other == null) return false;
      if (ReferenceEquals(this, other)) return true;
      // Both flags must agree, and values are compared only when set; the map goes through
      // TCollections.Equals rather than a reference check, and Object.Equals treats two null
      // Qualification values as equal.
      return ((__isset.qualification == other.__isset.qualification) && ((!__isset.qualification) || (System.Object.Equals(Qualification, other.Qualification))))
        && ((__isset.leagueConfig == other.__isset.leagueConfig) && ((!__isset.leagueConfig) || (TCollections.Equals(LeagueConfig, other.LeagueConfig))));
    }

    public override int GetHashCode() {
      int hashcode = 0;
      unchecked {
        // Unchecked lets the multiply by 397 wrap on overflow instead of throwing; unset fields
        // contribute 0. A set Qualification must be non-null here, because its GetHashCode is
        // called directly.
        hashcode = (hashcode * 397) ^ (!__isset.qualification ? 0 : Qualification.GetHashCode());
        hashcode = (hashcode * 397) ^ (!__isset.leagueConfig ? 0 : TCollections.GetHashCode(LeagueConfig));
      }
      return hashcode;
    }

    public override string ToString() {
      var __sb = new TStringBuilder("SeasonConfig(");
      bool __first = true;
      if (Qualification != null && __isset.qualification) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("Qualification: ");
        __sb.Append(Qualification== null ? "<null>" : Qualification.ToString());
      }
      if (LeagueConfig != null && __isset.leagueConfig) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("LeagueConfig: ");
        __sb.Append(LeagueConfig);
      }
      __sb.Append(")");
      return __sb.ToString();
    }

  }

}
