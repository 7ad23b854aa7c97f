/*
 * Pairs a car ID with a percentage discount as Thrift fields 1 and 2, both I32. The setters mark
 * the __isset flags, which decide what Write sends, what Equals and GetHashCode compare and what
 * ToString prints. Read sets the flags of the fields it finds.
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
  public partial class CarOfferEntry : TBase
  {
    private int _carId;
    private int _discountInPercent;

    public CarOfferEntry() {
    }

    public int CarId {
      get { return _carId; }
      set { __isset.carId = true; this._carId = value; }
    }

    /// <summary>
    /// Any i32 from the stream or a caller is stored as-is; the property places no bounds on the
    /// percentage.
    /// </summary>
    public int DiscountInPercent {
      get { return _discountInPercent; }
      set { __isset.discountInPercent = true; this._discountInPercent = value; }
    }


    public Isset __isset;
    [Serializable]
    public struct Isset {
      public bool carId;
      public bool discountInPercent;
    }

    /// <summary>
    /// Stops at the Stop marker. IDs other than 1 and 2, or either ID with a non-I32 type, are
    /// skipped, leaving that property unset.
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
              CarId = iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 2:
            if (field.Type == TType.I32) {
              DiscountInPercent = iprot.ReadI32();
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
    /// Emits only flagged fields, in ID order. An entry with just CarId set is written without
    /// field 2, and the reader then leaves DiscountInPercent unset.
    /// </summary>
    public void Write(TProtocol oprot) {
      TStruct struc = new TStruct("CarOfferEntry");
      oprot.WriteStructBegin(struc);
      TField field = new TField();
      if (__isset.carId) {
        field.Name = "carId";
        field.Type = TType.I32;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(CarId);
        oprot.WriteFieldEnd();
      }
      if (__isset.discountInPercent) {
        field.Name = "discountInPercent";
        field.Type = TType.I32;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(DiscountInPercent);
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    public override bool Equals(object that) {
      var other = that as CarOfferEntry;
      if (other == null) return false;
      if (ReferenceEquals(this, other)) return true;
      // An entry with CarId 7 and the discount unset compares unequal to one with CarId 7 and
      // discount 0, because the flags differ.
      return ((__isset.carId == other.__isset.carId) && ((!__isset.carId) || (System.Object.Equals(CarId, other.CarId))))
        && ((__isset.discountInPercent == other.__isset.discountInPercent) && ((!__isset.discountInPercent) || (System.Object.Equals(DiscountInPercent, other.DiscountInPercent))));
    }

    /// <summary>
    /// With CarId = 7 and DiscountInPercent = 10: (0 * 397) ^ 7 = 7, then 7 * 397 = 2779, and 2779
    /// ^ 10 = 2769.
    /// </summary>
    public override int GetHashCode() {
      int hashcode = 0;
      unchecked {
        hashcode = (hashcode * 397) ^ (!__isset.carId ? 0 : CarId.GetHashCode());
        hashcode = (hashcode * 397) ^ (!__isset.discountInPercent ? 0 : DiscountInPercent.GetHashCode());
      }
      return hashcode;
    }

    /// <summary>
    /// For the example above the output is CarOfferEntry(CarId: 7, DiscountInPercent: 10).
    /// Separators appear only between set fields.
    /// </summary>
    public override string ToString() {
      var __sb = new TStringBuilder("CarOfferEntry(");
      bool __first = true;
      if (__isset.carId) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("CarId: ");
        __sb.Append(CarId);
      }
      if (__isset.discountInPercent) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("DiscountInPercent: ");
        __sb.Append(DiscountInPercent);
      }
      __sb.Append(")");
      return __sb.ToString();
    }

  }

}
