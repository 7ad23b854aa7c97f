/*
 * Maps each VideoOfferType to its VideoOfferTypeConfig and carries that map as Thrift field 1.
 * Read decodes each key as an I32 cast to the enum and each value by calling
 * VideoOfferTypeConfig.Read, and Write reverses this by writing the key as an int and calling the
 * value's Write. The __isset flag set by the property setter decides whether the map is written,
 * compared and printed.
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
  public partial class VideoOfferConfig : TBase
  {
    /// <summary>
    /// Stays null until it is assigned; Read always creates a fresh dictionary when field 1 is
    /// present.
    /// </summary>
    private Dictionary<VideoOfferType, VideoOfferTypeConfig> _typeConfigs;

    public VideoOfferConfig() {
    }

    public Dictionary<VideoOfferType, VideoOfferTypeConfig> TypeConfigs {
      get { return _typeConfigs; }
      set { __isset.typeConfigs = true; this._typeConfigs = value; }
    }


    public Isset __isset;
    [Serializable]
    public struct Isset {
      public bool typeConfigs;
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
              // Each occurrence of field 1 replaces the whole dictionary instead of adding to the
              // earlier one.
              TypeConfigs = new Dictionary<VideoOfferType, VideoOfferTypeConfig>();
              {
                TMap _map1 = iprot.ReadMapBegin();
                for(int _i2 = 0; _i2 < _map1.Count; ++_i2)
                {
                  // Any int is cast to VideoOfferType, including values that match no declared
                  // member, so unknown keys pass through unchanged.
                  VideoOfferType _key3 = (VideoOfferType)iprot.ReadI32();
                  VideoOfferTypeConfig _val4 = new VideoOfferTypeConfig();
                  _val4.Read(iprot);
                  // The indexer overwrites duplicate keys: if the header says 3 entries but two
                  // share a key, the last value wins and Count ends up at 2.
                  TypeConfigs[_key3] = _val4;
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
      TStruct struc = new TStruct("VideoOfferConfig");
      oprot.WriteStructBegin(struc);
      TField field = new TField();
      if (TypeConfigs != null && __isset.typeConfigs) {
        field.Name = "typeConfigs";
        field.Type = TType.Map;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        {
          // The map header records the key type I32, the value type Struct and the current entry
          // count.
          oprot.WriteMapBegin(new TMap(TType.I32, TType.Struct, TypeConfigs.Count));
          // Entries are written in the dictionary's enumeration order, with each value fetched by
          // its key right after the key is written.
          foreach (VideoOfferType _iter5 in TypeConfigs.Keys)
          {
            oprot.WriteI32((int)_iter5);
            TypeConfigs[_iter5].Write(oprot);
          }
          oprot.WriteMapEnd();
        }
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    public override bool Equals(object that) {
      var other = that as VideoOfferConfig;
      if (other == null) return false;
      if (ReferenceEquals(this, other)) return true;
      // Flags must match; when both are set, the maps are compared through TCollections instead of
      // by reference.
      return ((__isset.typeConfigs == other.__isset.typeConfigs) && ((!__isset.typeConfigs) || (TCollections.Equals(TypeConfigs, other.TypeConfigs))));
    }

    public override int GetHashCode() {
      int hashcode = 0;
      unchecked {
        hashcode = (hashcode * 397) ^ (!__isset.typeConfigs ? 0 : TCollections.GetHashCode(TypeConfigs));
      }
      return hashcode;
    }

    public override string ToString() {
      var __sb = new TStringBuilder("VideoOfferConfig(");
      bool __first = true;
      if (TypeConfigs != null && __isset.typeConfigs) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("TypeConfigs: ");
        __sb.Append(TypeConfigs);
      }
      __sb.Append(")");
      return __sb.ToString();
    }

  }

}
