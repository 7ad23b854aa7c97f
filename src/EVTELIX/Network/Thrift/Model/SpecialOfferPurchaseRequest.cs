/*
 * Carries one optional SpecialOffer struct across a Thrift protocol: Read fills it from field ID 1
 * and Write emits it under the same ID. Equals, GetHashCode and ToString treat the value as absent
 * unless its __isset flag is on. The property setter is what raises that flag, so assigning
 * SpecialOffer, even to null, marks it present.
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
  public partial class SpecialOfferPurchaseRequest : TBase
  {
    private SpecialOffer _specialOffer;

    public SpecialOfferPurchaseRequest() {
    }

    public SpecialOffer SpecialOffer {
      get { return _specialOffer; }
      set { __isset.specialOffer = true; this._specialOffer = value; }
    }


    /// <summary>
    /// Public, so callers can clear the flag directly; a cleared flag hides the stored value from
    /// Write, Equals, GetHashCode and ToString without erasing it.
    /// </summary>
    public Isset __isset;
    [Serializable]
    public struct Isset {
      public bool specialOffer;
    }

    /// <summary>
    /// Read never resets __isset, so a field absent from the input keeps whatever value and flag
    /// the instance already had.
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
            // A field with ID 1 but any type other than Struct is skipped rather than failing, and
            // the property is left untouched.
            if (field.Type == TType.Struct) {
              SpecialOffer = new SpecialOffer();
              SpecialOffer.Read(iprot);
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
      TStruct struc = new TStruct("SpecialOfferPurchaseRequest");
      oprot.WriteStructBegin(struc);
      TField field = new TField();
      // Both checks are needed: a null assigned through the setter sets the flag, but nothing is
      // written for it.
      if (SpecialOffer != null && __isset.specialOffer) {
        field.Name = "specialOffer";
        field.Type = TType.Struct;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        SpecialOffer.Write(oprot);
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    public override bool Equals(object that) {
      var other = that as SpecialOfferPurchaseRequest;
      if (other == null) return false;
      if (ReferenceEquals(this, other)) return true;
      return ((__isset.specialOffer == other.__isset.specialOffer) && ((!__isset.specialOffer) || (System.Object.Equals(SpecialOffer, other.SpecialOffer))));
    }

    public override int GetHashCode() {
      int hashcode = 0;
      unchecked {
        // The running value starts at 0, so (0*397) ^ x is simply the offer's own hash, or 0 when
        // the field is unset.
        hashcode = (hashcode * 397) ^ (!__isset.specialOffer ? 0 : SpecialOffer.GetHashCode());
      }
      return hashcode;
    }

    public override string ToString() {
      var __sb = new TStringBuilder("SpecialOfferPurchaseRequest(");
      bool __first = true;
      if (SpecialOffer != null && __isset.specialOffer) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("SpecialOffer: ");
        __sb.Append(SpecialOffer== null ? "<null>" : SpecialOffer.ToString());
      }
      __sb.Append(")");
      return __sb.ToString();
    }

  }

}
