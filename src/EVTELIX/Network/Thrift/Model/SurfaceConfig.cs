/*
 * Maps each Surface enum value to a SurfaceDetails struct and carries that map as Thrift field 1.
 * Read fills a new Dictionary by reading an I32 key and then a SurfaceDetails value for each
 * entry. Write emits the same pairs after a map header giving I32 keys, Struct values and the
 * entry count. The Surfaces setter raises __isset.surfaces, and every other method treats the map
 * as absent without that flag.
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
  public partial class SurfaceConfig : TBase
  {
    /// <summary>
    /// The setter stores the caller's dictionary as given, so later edits to it change what Write
    /// sends.
    /// </summary>
    private Dictionary<Surface, SurfaceDetails> _surfaces;

    public SurfaceConfig() {
    }

    public Dictionary<Surface, SurfaceDetails> Surfaces {
      get { return _surfaces; }
      set { __isset.surfaces = true; this._surfaces = value; }
    }


    public Isset __isset;
    [Serializable]
    public struct Isset {
      public bool surfaces;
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
              Surfaces = new Dictionary<Surface, SurfaceDetails>();
              {
                TMap _map1 = iprot.ReadMapBegin();
                for(int _i2 = 0; _i2 < _map1.Count; ++_i2)
                {
                  // Each entry is read key first, then value, the same order Write uses.
                  Surface _key3 = (Surface)iprot.ReadI32();
                  SurfaceDetails _val4 = new SurfaceDetails();
                  _val4.Read(iprot);
                  // The indexer overwrites, so if a key repeats in the input, the last value wins
                  // and the map ends with fewer entries than the header count.
                  Surfaces[_key3] = _val4;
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
      TStruct struc = new TStruct("SurfaceConfig");
      oprot.WriteStructBegin(struc);
      TField field = new TField();
      if (Surfaces != null && __isset.surfaces) {
        field.Name = "surfaces";
        field.Type = TType.Map;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        {
          oprot.WriteMapBegin(new TMap(TType.I32, TType.Struct, Surfaces.Count));
          // Entries go out in the dictionary's own key enumeration order; each key is followed by
          // its value, looked up again through the indexer.
          foreach (Surface _iter5 in Surfaces.Keys)
          {
            oprot.WriteI32((int)_iter5);
            Surfaces[_iter5].Write(oprot);
          }
          oprot.WriteMapEnd();
        }
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    public override bool Equals(object that) {
      var other = that as SurfaceConfig;
      if (other == null) return false;
      if (ReferenceEquals(this, other)) return true;
      // Maps are compared with TCollections.Equals, and a map unset on both sides counts as equal.
      return ((__isset.surfaces == other.__isset.surfaces) && ((!__isset.surfaces) || (TCollections.Equals(Surfaces, other.Surfaces))));
    }

    public override int GetHashCode() {
      int hashcode = 0;
      unchecked {
        hashcode = (hashcode * 397) ^ (!__isset.surfaces ? 0 : TCollections.GetHashCode(Surfaces));
      }
      return hashcode;
    }

    public override string ToString() {
      var __sb = new TStringBuilder("SurfaceConfig(");
      bool __first = true;
      if (Surfaces != null && __isset.surfaces) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("Surfaces: ");
        __sb.Append(Surfaces);
      }
      __sb.Append(")");
      return __sb.ToString();
    }

  }

}
