/*
 * Holds a drift configuration as a Thrift struct: an int Version, a nested DriftRaceConfig, and a
 * list of DriftScene structs. As elsewhere, setters flag fields in __isset, and only flagged,
 * non-null fields are written. Read rebuilds the list from a length-prefixed header, reading each
 * scene with its own Read. Write emits the same header followed by each scene, so element order is
 * preserved across a round trip.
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
  public partial class DriftConfig : TBase
  {
    private int _version;
    private DriftRaceConfig _raceConfig;
    private List<DriftScene> _scenes;

    public DriftConfig() {
    }

    public int Version {
      get { return _version; }
      set { __isset.version = true; this._version = value; }
    }

    public DriftRaceConfig RaceConfig {
      get { return _raceConfig; }
      set { __isset.raceConfig = true; this._raceConfig = value; }
    }

    /// <summary>
    /// The setter stores the given list reference itself. Later changes made through that reference
    /// show up in the next Write, Equals or GetHashCode.
    /// </summary>
    public List<DriftScene> Scenes {
      get { return _scenes; }
      set { __isset.scenes = true; this._scenes = value; }
    }


    public Isset __isset;
    [Serializable]
    public struct Isset {
      public bool version;
      public bool raceConfig;
      public bool scenes;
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
            if (field.Type == TType.I32) {
              Version = iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 2:
            if (field.Type == TType.Struct) {
              RaceConfig = new DriftRaceConfig();
              RaceConfig.Read(iprot);
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 3:
            if (field.Type == TType.List) {
              {
                // A new list replaces any earlier one, so scenes never accumulate across repeated
                // Read calls or a repeated field 3.
                Scenes = new List<DriftScene>();
                TList _list = iprot.ReadListBegin();
                // The element count comes from the list header. A header with count 0 yields an
                // empty Scenes list that is still flagged as set.
                for( int _i = 0; _i < _list.Count; ++_i)
                {
                  DriftScene _elem;
                  _elem = new DriftScene();
                  _elem.Read(iprot);
                  Scenes.Add(_elem);
                }
                // ReadListEnd closes the list before the outer ReadFieldEnd, matching the nesting
                // that Write produces.
                iprot.ReadListEnd();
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
      TStruct struc = new TStruct("DriftConfig");
      oprot.WriteStructBegin(struc);
      TField field = new TField();
      if (__isset.version) {
        field.Name = "version";
        field.Type = TType.I32;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(Version);
        oprot.WriteFieldEnd();
      }
      if (RaceConfig != null && __isset.raceConfig) {
        field.Name = "raceConfig";
        field.Type = TType.Struct;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        RaceConfig.Write(oprot);
        oprot.WriteFieldEnd();
      }
      // A null Scenes is left out even when flagged. An empty list is written as a header with
      // count 0.
      if (Scenes != null && __isset.scenes) {
        field.Name = "scenes";
        field.Type = TType.List;
        field.ID = 3;
        oprot.WriteFieldBegin(field);
        {
          // The header declares Struct elements and the current Count, which the reader uses as
          // its loop bound.
          oprot.WriteListBegin(new TList(TType.Struct, Scenes.Count));
          foreach (DriftScene _iter in Scenes)
          {
            _iter.Write(oprot);
          }
          oprot.WriteListEnd();
        }
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    public override bool Equals(object that) {
      var other = that as DriftConfig;
      if (other == null) return false;
      if (ReferenceEquals(this, other)) return true;
      // Scenes are compared element by element through TCollections rather than by list reference.
      // Two separately built lists with equal scenes in the same order therefore compare equal.
      return ((__isset.version == other.__isset.version) && ((!__isset.version) || (System.Object.Equals(Version, other.Version))))
        && ((__isset.raceConfig == other.__isset.raceConfig) && ((!__isset.raceConfig) || (System.Object.Equals(RaceConfig, other.RaceConfig))))
        && ((__isset.scenes == other.__isset.scenes) && ((!__isset.scenes) || (TCollections.Equals(Scenes, other.Scenes))));
    }

    public override int GetHashCode() {
      int hashcode = 0;
      unchecked {
        hashcode = (hashcode * 397) ^ (!__isset.version ? 0 : Version.GetHashCode());
        hashcode = (hashcode * 397) ^ (!__isset.raceConfig ? 0 : RaceConfig.GetHashCode());
        // The list hash also comes from TCollections, so it is based on the list's contents rather
        // than its identity.
        hashcode = (hashcode * 397) ^ (!__isset.scenes ? 0 : TCollections.GetHashCode(Scenes));
      }
      return hashcode;
    }

    public override string ToString() {
      var __sb = new TStringBuilder("DriftConfig(");
      bool __first = true;
      if (__isset.version) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("Version: ");
        __sb.Append(Version);
      }
      if (RaceConfig != null && __isset.raceConfig) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("RaceConfig: ");
        __sb.Append(RaceConfig== null ? "<null>" : RaceConfig.ToString());
      }
      if (Scenes != null && __isset.scenes) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("Scenes: ");
        __sb.Append(Scenes);
      }
      __sb.Append(")");
      return __sb.ToString();
    }

  }

}
