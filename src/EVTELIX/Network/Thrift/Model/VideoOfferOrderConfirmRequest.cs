/*
 * Asks to confirm a video offer tied to an order, using two optional fields: the offer type (field
 * 1, I32) and an order id string (field 2). Setters set the matching __isset flags, Read restores
 * values and flags for each field that arrives with the expected type, and Write emits the flagged
 * fields in ID order. Equals, GetHashCode and ToString ignore any field whose flag is clear.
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
  public partial class VideoOfferOrderConfirmRequest : TBase
  {
    /// <summary>
    /// The enum defaults to its zero value, which is not sent until Type is assigned.
    /// </summary>
    private VideoOfferType _type;
    private string _orderId;

    public VideoOfferOrderConfirmRequest() {
    }

    public VideoOfferType Type {
      get { return _type; }
      set { __isset.type = true; this._type = value; }
    }

    public string OrderId {
      get { return _orderId; }
      // Assigning null still sets the flag, but Write and ToString skip a null OrderId.
      set { __isset.orderId = true; this._orderId = value; }
    }


    public Isset __isset;
    [Serializable]
    public struct Isset {
      public bool type;
      public bool orderId;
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
              // The wire integer is cast to VideoOfferType with no range check.
              Type = (VideoOfferType)iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 2:
            if (field.Type == TType.String) {
              // A String-typed field 2 sets OrderId; a mismatched type is skipped, and OrderId
              // keeps any earlier value.
              OrderId = iprot.ReadString();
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
      TStruct struc = new TStruct("VideoOfferOrderConfirmRequest");
      oprot.WriteStructBegin(struc);
      TField field = new TField();
      // Type is written whenever it is flagged, including the enum's zero value.
      if (__isset.type) {
        field.Name = "type";
        field.Type = TType.I32;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32((int)Type);
        oprot.WriteFieldEnd();
      }
      // OrderId needs both the flag and a non-null value to be written.
      if (OrderId != null && __isset.orderId) {
        field.Name = "orderId";
        field.Type = TType.String;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(OrderId);
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    public override bool Equals(object that) {
      var other = that as VideoOfferOrderConfirmRequest;
      if (other == null) return false;
      if (ReferenceEquals(this, other)) return true;
      // Each field must have a matching flag on both sides, and the values are compared only where
      // the flags are set.
      return ((__isset.type == other.__isset.type) && ((!__isset.type) || (System.Object.Equals(Type, other.Type))))
        && ((__isset.orderId == other.__isset.orderId) && ((!__isset.orderId) || (System.Object.Equals(OrderId, other.OrderId))));
    }

    public override int GetHashCode() {
      int hashcode = 0;
      unchecked {
        // Type's hash is multiplied by 397 before the OrderId hash is XORed in, so the two fields
        // do not add to the hash symmetrically.
        hashcode = (hashcode * 397) ^ (!__isset.type ? 0 : Type.GetHashCode());
        hashcode = (hashcode * 397) ^ (!__isset.orderId ? 0 : OrderId.GetHashCode());
      }
      return hashcode;
    }

    public override string ToString() {
      var __sb = new TStringBuilder("VideoOfferOrderConfirmRequest(");
      bool __first = true;
      if (__isset.type) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("Type: ");
        __sb.Append(Type);
      }
      // The ", " separator appears only when Type was printed first, as in
      // "VideoOfferOrderConfirmRequest(Type: X, OrderId: abc)".
      if (OrderId != null && __isset.orderId) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("OrderId: ");
        __sb.Append(OrderId);
      }
      __sb.Append(")");
      return __sb.ToString();
    }

  }

}
