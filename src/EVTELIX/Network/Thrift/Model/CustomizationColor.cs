/*
 * Carries a price, an integer color and a finish type, and converts them to and from a Thrift
 * struct with fields 1 to 3. Setters raise __isset flags that Write, Equals, GetHashCode and
 * ToString consult. Read assigns through the same setters, so decoded fields become flagged.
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
  public partial class CustomizationColor : TBase
  {
    private Price _price;
    private int _color;
    /// <summary>
    /// This enum is kept as an enum in memory but carried on the wire as a plain I32.
    /// </summary>
    private PaintFinishType _finishType;

    public CustomizationColor() {
    }

    public Price Price {
      get { return _price; }
      set { __isset.price = true; this._price = value; }
    }

    public int Color {
      get { return _color; }
      set { __isset.color = true; this._color = value; }
    }

    public PaintFinishType FinishType {
      get { return _finishType; }
      set { __isset.finishType = true; this._finishType = value; }
    }


    /// <summary>
    /// These flags, not the field values, decide whether a field takes part in serialization and
    /// comparison.
    /// </summary>
    public Isset __isset;
    [Serializable]
    public struct Isset {
      public bool price;
      public bool color;
      public bool finishType;
    }

    /// <summary>
    /// Field 1 must arrive as a struct, and fields 2 and 3 as I32. Anything else, and any other ID,
    /// is skipped, so unexpected data does not stop decoding.
    /// </summary>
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
              Price = new Price();
              Price.Read(iprot);
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 2:
            if (field.Type == TType.I32) {
              Color = iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 3:
            if (field.Type == TType.I32) {
              // The cast accepts any integer, so a number with no named PaintFinishType member is
              // kept as it is rather than rejected.
              FinishType = (PaintFinishType)iprot.ReadI32();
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

    /// <summary>
    /// Emits flagged fields in ID order and ends with the Stop marker. Price also has to be
    /// non-null, while Color and FinishType are written whenever flagged, even when they are 0.
    /// </summary>
    public void Write(TProtocol oprot) {
      TStruct struc = new TStruct("CustomizationColor");
      oprot.WriteStructBegin(struc);
      TField field = new TField();
      if (Price != null && __isset.price) {
        field.Name = "price";
        field.Type = TType.Struct;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        Price.Write(oprot);
        oprot.WriteFieldEnd();
      }
      if (__isset.color) {
        field.Name = "color";
        field.Type = TType.I32;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(Color);
        oprot.WriteFieldEnd();
      }
      if (__isset.finishType) {
        field.Name = "finishType";
        field.Type = TType.I32;
        field.ID = 3;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32((int)FinishType);
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    /// <summary>
    /// Flags must match pairwise. Values are compared only for fields flagged on this side, which
    /// by that point are flagged on both sides.
    /// </summary>
    public override bool Equals(object that) {
      var other = that as CustomizationColor;
      if (other == null) return false;
      if (ReferenceEquals(this, other)) return true;
      return ((__isset.price == other.__isset.price) && ((!__isset.price) || (System.Object.Equals(Price, other.Price))))
        && ((__isset.color == other.__isset.color) && ((!__isset.color) || (System.Object.Equals(Color, other.Color))))
        && ((__isset.finishType == other.__isset.finishType) && ((!__isset.finishType) || (System.Object.Equals(FinishType, other.FinishType))));
    }

    /// <summary>
    /// Example with only Color = 2 set: price adds 0, giving 0 * 397 ^ 2 = 2, and then the unset
    /// finish type gives 2 * 397 ^ 0 = 794.
    /// </summary>
    public override int GetHashCode() {
      int hashcode = 0;
      unchecked {
        hashcode = (hashcode * 397) ^ (!__isset.price ? 0 : Price.GetHashCode());
        hashcode = (hashcode * 397) ^ (!__isset.color ? 0 : Color.GetHashCode());
        hashcode = (hashcode * 397) ^ (!__isset.finishType ? 0 : FinishType.GetHashCode());
      }
      return hashcode;
    }

    /// <summary>
    /// Lists the flagged fields as Name: value inside CustomizationColor(...), separated by commas;
    /// an object with no flags prints CustomizationColor().
    /// </summary>
    public override string ToString() {
      var __sb = new TStringBuilder("CustomizationColor(");
      bool __first = true;
      if (Price != null && __isset.price) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("Price: ");
        __sb.Append(Price== null ? "<null>" : Price.ToString());
      }
      if (__isset.color) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("Color: ");
        __sb.Append(Color);
      }
      if (__isset.finishType) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("FinishType: ");
        __sb.Append(FinishType);
      }
      __sb.Append(")");
      return __sb.ToString();
    }

  }

}
