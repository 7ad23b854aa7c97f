/*
 * Holds a request with a Price struct and an int price id, and moves it to and from a Thrift
 * protocol. Each property setter raises its flag in __isset, and Write, Equals, GetHashCode and
 * ToString all consult those flags, so a field that was never assigned is neither sent nor
 * compared. Read walks incoming fields until the stop marker and assigns through the setters, so
 * every received field becomes flagged.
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
  public partial class CrewManagerBuyPointsRequest : TBase
  {
    private Price _price;
    private int _priceId;

    public CrewManagerBuyPointsRequest() {
    }

    public Price Price {
      get { return _price; }
      set { __isset.price = true; this._price = value; }
    }

    public int PriceId {
      get { return _priceId; }
      set { __isset.priceId = true; this._priceId = value; }
    }


    /// <summary>
    /// Only the property setters raise these flags, and the flags decide what Write emits and what
    /// Equals compares.
    /// </summary>
    public Isset __isset;
    [Serializable]
    public struct Isset {
      public bool price;
      public bool priceId;
    }

    /// <summary>
    /// Read does not clear __isset first, so a field absent from the stream keeps the value and
    /// flag the object already had.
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
              // A known field ID with an unexpected wire type is skipped rather than misread,
              // which keeps the reader aligned for the next field.
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 2:
            if (field.Type == TType.I32) {
              PriceId = iprot.ReadI32();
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
      TStruct struc = new TStruct("CrewManagerBuyPointsRequest");
      oprot.WriteStructBegin(struc);
      TField field = new TField();
      // Price must be both flagged and non-null, so a flagged null is left out of the output.
      if (Price != null && __isset.price) {
        field.Name = "price";
        field.Type = TType.Struct;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        Price.Write(oprot);
        oprot.WriteFieldEnd();
      }
      if (__isset.priceId) {
        field.Name = "priceId";
        field.Type = TType.I32;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(PriceId);
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    public override bool Equals(object that) {
      var other = that as CrewManagerBuyPointsRequest;
      if (other == null) return false;
      if (ReferenceEquals(this, other)) return true;
      // Unset fields compare equal whatever their stored values, while differing flags always make
      // the requests unequal.
      return ((__isset.price == other.__isset.price) && ((!__isset.price) || (System.Object.Equals(Price, other.Price))))
        && ((__isset.priceId == other.__isset.priceId) && ((!__isset.priceId) || (System.Object.Equals(PriceId, other.PriceId))));
    }

    public override int GetHashCode() {
      int hashcode = 0;
      unchecked {
        // Each step multiplies by 397 and XORs in the next field, and unset fields add 0. The
        // unchecked block lets the product wrap on overflow. For example, with only PriceId = 2
        // set, the hash goes 0, then 0*397^2 = 2.
        hashcode = (hashcode * 397) ^ (!__isset.price ? 0 : Price.GetHashCode());
        hashcode = (hashcode * 397) ^ (!__isset.priceId ? 0 : PriceId.GetHashCode());
      }
      return hashcode;
    }

    public override string ToString() {
      var __sb = new TStringBuilder("CrewManagerBuyPointsRequest(");
      bool __first = true;
      if (Price != null && __isset.price) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("Price: ");
        __sb.Append(Price== null ? "<null>" : Price.ToString());
      }
      if (__isset.priceId) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("PriceId: ");
        __sb.Append(PriceId);
      }
      __sb.Append(")");
      return __sb.ToString();
    }

  }

}
