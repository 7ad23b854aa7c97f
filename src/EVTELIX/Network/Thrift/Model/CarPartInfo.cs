/*
 * Holds one car part's paint color, finish type and customization variant, and moves it to and
 * from a Thrift protocol stream. Each property setter raises a matching flag in __isset, and those
 * flags drive every other member. Read assigns through the setters, so received fields become
 * flagged. Write, Equals, GetHashCode and ToString ignore unflagged values. A fresh instance has
 * no flags and serializes as an empty struct.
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
  public partial class CarPartInfo : TBase
  {
    private int _color;
    private PaintFinishType _finishType;
    private CustomizationVariant _carPartVariant;

    public CarPartInfo() {
    }

    public int Color {
      get { return _color; }
      set { __isset.color = true; this._color = value; }
    }

    public PaintFinishType FinishType {
      get { return _finishType; }
      set { __isset.finishType = true; this._finishType = value; }
    }

    public CustomizationVariant CarPartVariant {
      get { return _carPartVariant; }
      set { __isset.carPartVariant = true; this._carPartVariant = value; }
    }


    /// <summary>
    /// Presence flags, one per field. A field counts as absent while its flag is false, even if its
    /// backing value is nonzero, and clearing a flag by hand hides the field from Write, Equals and
    /// ToString.
    /// </summary>
    public Isset __isset;
    [Serializable]
    public struct Isset {
      public bool color;
      public bool finishType;
      public bool carPartVariant;
    }

    /// <summary>
    /// Reads fields until the Stop marker, dispatching on field ID. An unknown ID, or a known ID
    /// whose type is not I32, is skipped, which keeps the stream aligned and leaves that property
    /// unflagged.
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
            if (field.Type == TType.I32) {
              Color = iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 2:
            if (field.Type == TType.I32) {
              // The integer is cast to the enum without a range check, so a number with no named
              // member is stored as is.
              FinishType = (PaintFinishType)iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 3:
            if (field.Type == TType.I32) {
              CarPartVariant = (CustomizationVariant)iprot.ReadI32();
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
    /// Unflagged fields are omitted rather than written as zero. The closing Stop marker is what
    /// ends the loop in Read.
    /// </summary>
    public void Write(TProtocol oprot) {
      TStruct struc = new TStruct("CarPartInfo");
      oprot.WriteStructBegin(struc);
      TField field = new TField();
      if (__isset.color) {
        field.Name = "color";
        field.Type = TType.I32;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(Color);
        oprot.WriteFieldEnd();
      }
      if (__isset.finishType) {
        field.Name = "finishType";
        field.Type = TType.I32;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32((int)FinishType);
        oprot.WriteFieldEnd();
      }
      if (__isset.carPartVariant) {
        field.Name = "carPartVariant";
        field.Type = TType.I32;
        field.ID = 3;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32((int)CarPartVariant);
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    public override bool Equals(object that) {
      var other = that as CarPartInfo;
      if (other == null) return false;
      if (ReferenceEquals(this, other)) return true;
      // Equal only when the same fields are flagged and each flagged value matches. An unflagged
      // Color of 0 and a flagged Color of 0 are therefore not equal.
      return ((__isset.color == other.__isset.color) && ((!__isset.color) || (System.Object.Equals(Color, other.Color))))
        && ((__isset.finishType == other.__isset.finishType) && ((!__isset.finishType) || (System.Object.Equals(FinishType, other.FinishType))))
        && ((__isset.carPartVariant == other.__isset.carPartVariant) && ((!__isset.carPartVariant) || (System.Object.Equals(CarPartVariant, other.CarPartVariant))));
    }

    public override int GetHashCode() {
      int hashcode = 0;
      unchecked {
        // Each step multiplies the running hash by 397, wrapping on overflow, then XORs in the
        // field's hash, or 0 if the field is unflagged. With only Color set to 5 the steps give 5,
        // then 1985, then 788045.
        hashcode = (hashcode * 397) ^ (!__isset.color ? 0 : Color.GetHashCode());
        hashcode = (hashcode * 397) ^ (!__isset.finishType ? 0 : FinishType.GetHashCode());
        hashcode = (hashcode * 397) ^ (!__isset.carPartVariant ? 0 : CarPartVariant.GetHashCode());
      }
      return hashcode;
    }

    public override string ToString() {
      var __sb = new TStringBuilder("CarPartInfo(");
      // __first keeps the separator off the first printed field. With only Color set to 3 the
      // result is CarPartInfo(Color: 3), and with nothing set it is CarPartInfo().
      bool __first = true;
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
      if (__isset.carPartVariant) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("CarPartVariant: ");
        __sb.Append(CarPartVariant);
      }
      __sb.Append(")");
      return __sb.ToString();
    }

  }

}
