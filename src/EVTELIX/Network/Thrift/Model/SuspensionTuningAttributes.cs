/*
 * Holds a two-level lookup from SuspensionTuningType to SuspensionTuningLevel to
 * SuspensionTuningAttribute and converts it to and from a Thrift stream. Read builds each inner
 * dictionary completely, parsing each attribute with SuspensionTuningAttribute.Read, before
 * storing it under its outer key. Write walks the same nesting and hands each attribute to
 * SuspensionTuningAttribute.Write. The single Attributes setter flags presence, and Equals,
 * GetHashCode and ToString check that flag.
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
  public partial class SuspensionTuningAttributes : TBase
  {
    private Dictionary<SuspensionTuningType, Dictionary<SuspensionTuningLevel, SuspensionTuningAttribute>> _attributes;

    public SuspensionTuningAttributes() {
    }

    public Dictionary<SuspensionTuningType, Dictionary<SuspensionTuningLevel, SuspensionTuningAttribute>> Attributes {
      get { return _attributes; }
      set { __isset.attributes = true; this._attributes = value; }
    }


    public Isset __isset;
    [Serializable]
    public struct Isset {
      public bool attributes;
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
              // A new outer dictionary replaces any earlier one and is flagged before entries are
              // read, so an empty map on the wire still counts as set.
              Attributes = new Dictionary<SuspensionTuningType, Dictionary<SuspensionTuningLevel, SuspensionTuningAttribute>>();
              {
                TMap _map1 = iprot.ReadMapBegin();
                for(int _i2 = 0; _i2 < _map1.Count; ++_i2)
                {
                  SuspensionTuningType _key3 = (SuspensionTuningType)iprot.ReadI32();
                  // Each outer value is itself a map written inline, so its header is read
                  // directly after the outer key and its entries are read before the next outer
                  // key.
                  Dictionary<SuspensionTuningLevel, SuspensionTuningAttribute> _val4 = new Dictionary<SuspensionTuningLevel, SuspensionTuningAttribute>();
                  {
                    TMap _map5 = iprot.ReadMapBegin();
                    for(int _i6 = 0; _i6 < _map5.Count; ++_i6)
                    {
                      SuspensionTuningLevel _key7 = (SuspensionTuningLevel)iprot.ReadI32();
                      SuspensionTuningAttribute _val8 = new SuspensionTuningAttribute();
                      _val8.Read(iprot);
                      // A repeated level within one type keeps the last attribute read. A repeated
                      // type key replaces the whole inner dictionary stored for that type.
                      _val4[_key7] = _val8;
                    }
                    iprot.ReadMapEnd();
                  }
                  Attributes[_key3] = _val4;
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
      TStruct struc = new TStruct("SuspensionTuningAttributes");
      oprot.WriteStructBegin(struc);
      TField field = new TField();
      if (Attributes != null && __isset.attributes) {
        field.Name = "attributes";
        field.Type = TType.Map;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        {
          // The outer header declares I32 keys with map values, and each inner header declares I32
          // keys with struct values and its own count. For example, two types holding 3 and 1
          // levels write an outer count of 2, followed by inner counts of 3 and 1.
          oprot.WriteMapBegin(new TMap(TType.I32, TType.Map, Attributes.Count));
          foreach (SuspensionTuningType _iter9 in Attributes.Keys)
          {
            oprot.WriteI32((int)_iter9);
            {
              oprot.WriteMapBegin(new TMap(TType.I32, TType.Struct, Attributes[_iter9].Count));
              foreach (SuspensionTuningLevel _iter10 in Attributes[_iter9].Keys)
              {
                oprot.WriteI32((int)_iter10);
                // Each attribute is written as a nested struct that ends with its own Stop marker.
                Attributes[_iter9][_iter10].Write(oprot);
              }
              oprot.WriteMapEnd();
            }
          }
          oprot.WriteMapEnd();
        }
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    public override bool Equals(object that) {
      var other = that as SuspensionTuningAttributes;
      if (other == null) return false;
      if (ReferenceEquals(this, other)) return true;
      // Equality needs matching flags and, when the map is set, a match under TCollections.Equals
      // on the outer dictionaries.
      return ((__isset.attributes == other.__isset.attributes) && ((!__isset.attributes) || (TCollections.Equals(Attributes, other.Attributes))));
    }

    public override int GetHashCode() {
      int hashcode = 0;
      unchecked {
        hashcode = (hashcode * 397) ^ (!__isset.attributes ? 0 : TCollections.GetHashCode(Attributes));
      }
      return hashcode;
    }

    public override string ToString() {
      var __sb = new TStringBuilder("SuspensionTuningAttributes(");
      bool __first = true;
      if (Attributes != null && __isset.attributes) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("Attributes: ");
        __sb.Append(Attributes);
      }
      __sb.Append(")");
      return __sb.ToString();
    }

  }

}
