/*
 * Holds a prize-box purchase, made of an id string, a PrizeBoxType and a nested Price, and moves
 * it to and from a Thrift protocol stream. Every property setter raises a matching flag in
 * __isset. Read, Write, Equals, GetHashCode and ToString all consult those flags, so a field
 * counts as present only after it has been assigned or read. Write emits fields 1 to 3 in order
 * and ends with a stop marker, which is what ends Read's loop on the other side.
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
  public partial class PurchasePrizeBox : TBase
  {
    private string _id;
    private PrizeBoxType _type;
    private Price _price;

    public PurchasePrizeBox() {
    }

    public string Id {
      get { return _id; }
      // Assigning null still sets the flag. Write and ToString then leave the field out because
      // they also test for null, while Equals treats it as a present null value.
      set { __isset.id = true; this._id = value; }
    }

    public PrizeBoxType Type {
      get { return _type; }
      set { __isset.type = true; this._type = value; }
    }

    public Price Price {
      get { return _price; }
      set { __isset.price = true; this._price = value; }
    }


    public Isset __isset;
    [Serializable]
    public struct Isset {
      public bool id;
      public bool type;
      public bool price;
    }

    /// <summary>
    /// Reads fields until the stop marker, matching each by its numeric id. Fields absent from the
    /// stream keep whatever this instance held before, because nothing is cleared first.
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
            // A known id that arrives with an unexpected wire type is skipped whole, leaving both
            // the property and its flag unchanged rather than throwing.
            if (field.Type == TType.String) {
              Id = iprot.ReadString();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 2:
            if (field.Type == TType.I32) {
              Type = (PrizeBoxType)iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 3:
            if (field.Type == TType.Struct) {
              // A fresh Price is built and then fills itself from the same stream, consuming the
              // nested struct up to its own stop marker.
              Price = new Price();
              Price.Read(iprot);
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
      TStruct struc = new TStruct("PurchasePrizeBox");
      oprot.WriteStructBegin(struc);
      TField field = new TField();
      if (Id != null && __isset.id) {
        field.Name = "id";
        field.Type = TType.String;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(Id);
        oprot.WriteFieldEnd();
      }
      // Type is a value and cannot be null, so only the flag decides whether field 2 is written,
      // even at integer value 0.
      if (__isset.type) {
        field.Name = "type";
        field.Type = TType.I32;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32((int)Type);
        oprot.WriteFieldEnd();
      }
      if (Price != null && __isset.price) {
        field.Name = "price";
        field.Type = TType.Struct;
        field.ID = 3;
        oprot.WriteFieldBegin(field);
        Price.Write(oprot);
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    public override bool Equals(object that) {
      var other = that as PurchasePrizeBox;
      if (other == null) return false;
      if (ReferenceEquals(this, other)) return true;
      // Two instances are equal only when the same flags are set and each set field matches. Unset
      // fields are ignored, so differing leftover backing values do not matter.
      return ((__isset.id == other.__isset.id) && ((!__isset.id) || (System.Object.Equals(Id, other.Id))))
        && ((__isset.type == other.__isset.type) && ((!__isset.type) || (System.Object.Equals(Type, other.Type))))
        && ((__isset.price == other.__isset.price) && ((!__isset.price) || (System.Object.Equals(Price, other.Price))));
    }

    public override int GetHashCode() {
      int hashcode = 0;
      unchecked {
        // Unset fields contribute 0, which keeps the hash in line with Equals. With only Type set
        // to integer value 2, the steps give 0, then 0*397 ^ 2 = 2, then 2*397 ^ 0 = 794.
        hashcode = (hashcode * 397) ^ (!__isset.id ? 0 : Id.GetHashCode());
        hashcode = (hashcode * 397) ^ (!__isset.type ? 0 : Type.GetHashCode());
        hashcode = (hashcode * 397) ^ (!__isset.price ? 0 : Price.GetHashCode());
      }
      return hashcode;
    }

    public override string ToString() {
      var __sb = new TStringBuilder("PurchasePrizeBox(");
      bool __first = true;
      // The __first flag adds the ", " separator only before the second and later printed fields.
      // With nothing set, the result is "PurchasePrizeBox()".
      if (Id != null && __isset.id) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("Id: ");
        __sb.Append(Id);
      }
      if (__isset.type) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("Type: ");
        __sb.Append(Type);
      }
      if (Price != null && __isset.price) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("Price: ");
        __sb.Append(Price== null ? "<null>" : Price.ToString());
      }
      __sb.Append(")");
      return __sb.ToString();
    }

  }

}
