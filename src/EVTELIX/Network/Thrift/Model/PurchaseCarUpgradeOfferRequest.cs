/*
 * Wraps a single optional upgrade offer struct as a request carried over a Thrift protocol. The
 * property setter raises the __isset flag, Read fills the field through it, and Write sends the
 * offer only when it is both flagged and non-null. Equals, GetHashCode and ToString depend on the
 * same flag.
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
  public partial class PurchaseCarUpgradeOfferRequest : TBase
  {
    /// <summary>
    /// Backing field. Set it through the property so that __isset.carUpgradeOffer is raised and
    /// Write includes it.
    /// </summary>
    private CarUpgradeOffer _carUpgradeOffer;

    public PurchaseCarUpgradeOfferRequest() {
    }

    public CarUpgradeOffer CarUpgradeOffer {
      get { return _carUpgradeOffer; }
      set { __isset.carUpgradeOffer = true; this._carUpgradeOffer = value; }
    }


    public Isset __isset;
    [Serializable]
    public struct Isset {
      public bool carUpgradeOffer;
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
            // The offer is accepted only under the Struct wire type. A fresh instance is created
            // and reads its own nested struct from the stream.
            if (field.Type == TType.Struct) {
              CarUpgradeOffer = new CarUpgradeOffer();
              CarUpgradeOffer.Read(iprot);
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
      TStruct struc = new TStruct("PurchaseCarUpgradeOfferRequest");
      oprot.WriteStructBegin(struc);
      TField field = new TField();
      // A flagged but null offer is omitted, producing a struct that holds only the Stop marker.
      if (CarUpgradeOffer != null && __isset.carUpgradeOffer) {
        field.Name = "carUpgradeOffer";
        field.Type = TType.Struct;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        CarUpgradeOffer.Write(oprot);
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    public override bool Equals(object that) {
      var other = that as PurchaseCarUpgradeOfferRequest;
      if (other == null) return false;
      if (ReferenceEquals(this, other)) return true;
      // Equal when both sides agree on presence and, if the offer is present, the offers compare
      // equal.
      return ((__isset.carUpgradeOffer == other.__isset.carUpgradeOffer) && ((!__isset.carUpgradeOffer) || (System.Object.Equals(CarUpgradeOffer, other.CarUpgradeOffer))));
    }

    public override int GetHashCode() {
      int hashcode = 0;
      unchecked {
        // With one field, the hash is 0*397 XOR the offer's hash, which is just the offer's hash,
        // or 0 when it is unset.
        hashcode = (hashcode * 397) ^ (!__isset.carUpgradeOffer ? 0 : CarUpgradeOffer.GetHashCode());
      }
      return hashcode;
    }

    public override string ToString() {
      var __sb = new TStringBuilder("PurchaseCarUpgradeOfferRequest(");
      bool __first = true;
      // Prints the offer only when it is set and non-null. Otherwise the result is
      // PurchaseCarUpgradeOfferRequest().
      if (CarUpgradeOffer != null && __isset.carUpgradeOffer) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("CarUpgradeOffer: ");
        __sb.Append(CarUpgradeOffer== null ? "<null>" : CarUpgradeOffer.ToString());
      }
      __sb.Append(")");
      return __sb.ToString();
    }

  }

}
