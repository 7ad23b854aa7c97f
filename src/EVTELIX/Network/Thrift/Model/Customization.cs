/*
 * Holds a car's look: a stock paint variant, a map from each CarPart to its CarPartInfo, and a
 * Rims struct, exchanged over Thrift. Setters raise bits in __isset. Write sends the paint variant
 * on its flag alone but sends the map and rims only when they are flagged and non-null. Read
 * rebuilds the nested values through CarPartInfo.Read and Rims.Read, and Equals and GetHashCode
 * look only at flagged fields.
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
  public partial class Customization : TBase
  {
    /// <summary>
    /// Stored as the raw integer from the wire, cast to the enum whether or not it names a member.
    /// </summary>
    private CustomizationVariant _stockPaintVariant;
    private Dictionary<CarPart, CarPartInfo> _parts;
    private Rims _rims;

    public Customization() {
    }

    public CustomizationVariant StockPaintVariant {
      get { return _stockPaintVariant; }
      set { __isset.stockPaintVariant = true; this._stockPaintVariant = value; }
    }

    public Dictionary<CarPart, CarPartInfo> Parts {
      get { return _parts; }
      set { __isset.parts = true; this._parts = value; }
    }

    public Rims Rims {
      get { return _rims; }
      set { __isset.rims = true; this._rims = value; }
    }


    public Isset __isset;
    [Serializable]
    public struct Isset {
      public bool stockPaintVariant;
      public bool parts;
      public bool rims;
    }

    public void Read (TProtocol iprot)
    {
      iprot.ReadStructBegin();
      while (true)
      {
        // Fields are consumed until the stop marker. An ID that arrives with the wrong wire type
        // is skipped whole, leaving its property as it was.
        TField field = iprot.ReadFieldBegin();
        if (field.Type == TType.Stop) { 
          break;
        }
        switch (field.ID)
        {
          case 1:
            if (field.Type == TType.I32) {
              StockPaintVariant = (CustomizationVariant)iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 2:
            if (field.Type == TType.Map) {
              {
                // A new map replaces the old one. Each value is a fresh CarPartInfo filled
                // straight from the stream, and a repeated part key keeps the last one read.
                Parts = new Dictionary<CarPart, CarPartInfo>();
                TMap _map1 = iprot.ReadMapBegin();
                for( int _i2 = 0; _i2 < _map1.Count; ++_i2)
                {
                  CarPart _key3;
                  CarPartInfo _val4;
                  _key3 = (CarPart)iprot.ReadI32();
                  _val4 = new CarPartInfo();
                  _val4.Read(iprot);
                  Parts[_key3] = _val4;
                }
                iprot.ReadMapEnd();
              }
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 3:
            if (field.Type == TType.Struct) {
              // A new Rims replaces any earlier reference before its own Read consumes the nested
              // struct.
              Rims = new Rims();
              Rims.Read(iprot);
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
      TStruct struc = new TStruct("Customization");
      oprot.WriteStructBegin(struc);
      TField field = new TField();
      if (__isset.stockPaintVariant) {
        field.Name = "stockPaintVariant";
        field.Type = TType.I32;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32((int)StockPaintVariant);
        oprot.WriteFieldEnd();
      }
      if (Parts != null && __isset.parts) {
        field.Name = "parts";
        field.Type = TType.Map;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        {
          // The header comes first, giving I32 keys, struct values and the entry count. Then each
          // part number is written, followed by its CarPartInfo through that object's own Write.
          oprot.WriteMapBegin(new TMap(TType.I32, TType.Struct, Parts.Count));
          foreach (CarPart _iter5 in Parts.Keys)
          {
            oprot.WriteI32((int)_iter5);
            Parts[_iter5].Write(oprot);
          }
          oprot.WriteMapEnd();
        }
        oprot.WriteFieldEnd();
      }
      // Rims, like Parts, is left out when null even if its flag is set.
      if (Rims != null && __isset.rims) {
        field.Name = "rims";
        field.Type = TType.Struct;
        field.ID = 3;
        oprot.WriteFieldBegin(field);
        Rims.Write(oprot);
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    public override bool Equals(object that) {
      var other = that as Customization;
      if (other == null) return false;
      if (ReferenceEquals(this, other)) return true;
      // The parts map is compared through TCollections.Equals and the rims through Rims' own
      // Equals, each only when both sides flag it.
      return ((__isset.stockPaintVariant == other.__isset.stockPaintVariant) && ((!__isset.stockPaintVariant) || (System.Object.Equals(StockPaintVariant, other.StockPaintVariant))))
        && ((__isset.parts == other.__isset.parts) && ((!__isset.parts) || (TCollections.Equals(Parts, other.Parts))))
        && ((__isset.rims == other.__isset.rims) && ((!__isset.rims) || (System.Object.Equals(Rims, other.Rims))));
    }

    public override int GetHashCode() {
      int hashcode = 0;
      unchecked {
        // With only StockPaintVariant flagged, at underlying value 2, the steps give 2, then 794,
        // then 315218 after the two unset fields.
        hashcode = (hashcode * 397) ^ (!__isset.stockPaintVariant ? 0 : StockPaintVariant.GetHashCode());
        hashcode = (hashcode * 397) ^ (!__isset.parts ? 0 : TCollections.GetHashCode(Parts));
        hashcode = (hashcode * 397) ^ (!__isset.rims ? 0 : Rims.GetHashCode());
      }
      return hashcode;
    }

    public override string ToString() {
      var __sb = new TStringBuilder("Customization(");
      bool __first = true;
      if (__isset.stockPaintVariant) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("StockPaintVariant: ");
        __sb.Append(StockPaintVariant);
      }
      // Parts is appended as a dictionary object, so its text comes from how TStringBuilder
      // handles that object.
      if (Parts != null && __isset.parts) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("Parts: ");
        __sb.Append(Parts);
      }
      // Printed only when flagged and non-null, matching the rule Write uses for field 3.
      if (Rims != null && __isset.rims) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("Rims: ");
        __sb.Append(Rims== null ? "<null>" : Rims.ToString());
      }
      __sb.Append(")");
      return __sb.ToString();
    }

  }

}
