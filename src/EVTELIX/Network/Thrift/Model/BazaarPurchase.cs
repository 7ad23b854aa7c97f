/*
 * Packages a store purchase for a Thrift call: a product identifier, a PurchaseSource enum, order
 * id, purchase token, signature, the original JSON text and a nested SpecialOffer struct. Setters
 * raise per-field __isset flags. Read fills fields from the stream and hands field 7 to
 * SpecialOffer's own Read. Write emits fields 1 to 7 in order and hands the nested struct to
 * SpecialOffer.Write. Equals, GetHashCode and ToString treat only flagged fields as present, so an
 * unset field and one set to its default are distinguished.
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
  public partial class BazaarPurchase : TBase
  {
    /// <summary>
    /// String and struct fields can hold null even when flagged, and Write and ToString then leave
    /// them out.
    /// </summary>
    private string _productIdentifier;
    private PurchaseSource _source;
    private string _orderId;
    private string _purchaseToken;
    private string _signature;
    private string _originalJson;
    private SpecialOffer _specialOffer;

    public BazaarPurchase() {
    }

    public string ProductIdentifier {
      get { return _productIdentifier; }
      set { __isset.productIdentifier = true; this._productIdentifier = value; }
    }

    /// <summary>
    /// Source is a value type, so Write sends it whenever it is flagged, including the enum's zero
    /// value.
    /// </summary>
    public PurchaseSource Source {
      get { return _source; }
      set { __isset.source = true; this._source = value; }
    }

    public string OrderId {
      get { return _orderId; }
      set { __isset.orderId = true; this._orderId = value; }
    }

    public string PurchaseToken {
      get { return _purchaseToken; }
      set { __isset.purchaseToken = true; this._purchaseToken = value; }
    }

    public string Signature {
      get { return _signature; }
      set { __isset.signature = true; this._signature = value; }
    }

    public string OriginalJson {
      get { return _originalJson; }
      set { __isset.originalJson = true; this._originalJson = value; }
    }

    public SpecialOffer SpecialOffer {
      get { return _specialOffer; }
      set { __isset.specialOffer = true; this._specialOffer = value; }
    }


    /// <summary>
    /// Presence flags. Because Isset is a struct, all flags are false until the matching setter
    /// runs or a copy with raised flags is assigned.
    /// </summary>
    public Isset __isset;
    [Serializable]
    public struct Isset {
      public bool productIdentifier;
      public bool source;
      public bool orderId;
      public bool purchaseToken;
      public bool signature;
      public bool originalJson;
      public bool specialOffer;
    }

    /// <summary>
    /// Read never clears fields. Anything not in the stream keeps its previous value and flag, so
    /// reading into a reused instance can mix old and new data.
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
            if (field.Type == TType.String) {
              ProductIdentifier = iprot.ReadString();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 2:
            if (field.Type == TType.I32) {
              // The received integer becomes a PurchaseSource without a range check, so unknown
              // numbers are kept as raw values.
              Source = (PurchaseSource)iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 3:
            if (field.Type == TType.String) {
              OrderId = iprot.ReadString();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 4:
            if (field.Type == TType.String) {
              PurchaseToken = iprot.ReadString();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 5:
            if (field.Type == TType.String) {
              Signature = iprot.ReadString();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 6:
            if (field.Type == TType.String) {
              OriginalJson = iprot.ReadString();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 7:
            if (field.Type == TType.Struct) {
              // A fresh SpecialOffer replaces any earlier one and reads the nested struct from the
              // same protocol. This loop resumes with the next field header once that Read
              // returns.
              SpecialOffer = new SpecialOffer();
              SpecialOffer.Read(iprot);
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          // Unknown IDs are skipped whole, including nested structs and collections, so a newer
          // sender can add fields without breaking the read.
          default: 
            TProtocolUtil.Skip(iprot, field.Type);
            break;
        }
        iprot.ReadFieldEnd();
      }
      iprot.ReadStructEnd();
    }

    public void Write(TProtocol oprot) {
      TStruct struc = new TStruct("BazaarPurchase");
      oprot.WriteStructBegin(struc);
      // The same TField is reused, and its Name, Type and ID are overwritten before each
      // WriteFieldBegin.
      TField field = new TField();
      if (ProductIdentifier != null && __isset.productIdentifier) {
        field.Name = "productIdentifier";
        field.Type = TType.String;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(ProductIdentifier);
        oprot.WriteFieldEnd();
      }
      if (__isset.source) {
        field.Name = "source";
        field.Type = TType.I32;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32((int)Source);
        oprot.WriteFieldEnd();
      }
      if (OrderId != null && __isset.orderId) {
        field.Name = "orderId";
        field.Type = TType.String;
        field.ID = 3;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(OrderId);
        oprot.WriteFieldEnd();
      }
      if (PurchaseToken != null && __isset.purchaseToken) {
        field.Name = "purchaseToken";
        field.Type = TType.String;
        field.ID = 4;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(PurchaseToken);
        oprot.WriteFieldEnd();
      }
      if (Signature != null && __isset.signature) {
        field.Name = "signature";
        field.Type = TType.String;
        field.ID = 5;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(Signature);
        oprot.WriteFieldEnd();
      }
      if (OriginalJson != null && __isset.originalJson) {
        field.Name = "originalJson";
        field.Type = TType.String;
        field.ID = 6;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(OriginalJson);
        oprot.WriteFieldEnd();
      }
      // SpecialOffer.Write runs between this field's begin and end calls, mirroring how Read hands
      // field 7 to SpecialOffer.Read.
      if (SpecialOffer != null && __isset.specialOffer) {
        field.Name = "specialOffer";
        field.Type = TType.Struct;
        field.ID = 7;
        oprot.WriteFieldBegin(field);
        SpecialOffer.Write(oprot);
        oprot.WriteFieldEnd();
      }
      // The stop marker is what ends the field loop in Read.
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    /// <summary>
    /// Equal only when all seven presence flags match and each flagged value matches. Strings
    /// compare by value, and the nested offer goes through Object.Equals, which calls
    /// SpecialOffer's Equals when both sides are non-null.
    /// </summary>
    public override bool Equals(object that) {
      var other = that as BazaarPurchase;
      if (other == null) return false;
      if (ReferenceEquals(this, other)) return true;
      return ((__isset.productIdentifier == other.__isset.productIdentifier) && ((!__isset.productIdentifier) || (System.Object.Equals(ProductIdentifier, other.ProductIdentifier))))
        && ((__isset.source == other.__isset.source) && ((!__isset.source) || (System.Object.Equals(Source, other.Source))))
        && ((__isset.orderId == other.__isset.orderId) && ((!__isset.orderId) || (System.Object.Equals(OrderId, other.OrderId))))
        && ((__isset.purchaseToken == other.__isset.purchaseToken) && ((!__isset.purchaseToken) || (System.Object.Equals(PurchaseToken, other.PurchaseToken))))
        && ((__isset.signature == other.__isset.signature) && ((!__isset.signature) || (System.Object.Equals(Signature, other.Signature))))
        && ((__isset.originalJson == other.__isset.originalJson) && ((!__isset.originalJson) || (System.Object.Equals(OriginalJson, other.OriginalJson))))
        && ((__isset.specialOffer == other.__isset.specialOffer) && ((!__isset.specialOffer) || (System.Object.Equals(SpecialOffer, other.SpecialOffer))));
    }

    /// <summary>
    /// Folds the seven fields in ID order by multiplying by 397 and XOR-ing each hash, with 0 for
    /// unset fields and unchecked arithmetic that wraps on overflow. Order matters: earlier fields
    /// are multiplied by 397 more times, so swapping two fields' values changes the result.
    /// </summary>
    public override int GetHashCode() {
      int hashcode = 0;
      unchecked {
        hashcode = (hashcode * 397) ^ (!__isset.productIdentifier ? 0 : ProductIdentifier.GetHashCode());
        hashcode = (hashcode * 397) ^ (!__isset.source ? 0 : Source.GetHashCode());
        hashcode = (hashcode * 397) ^ (!__isset.orderId ? 0 : OrderId.GetHashCode());
        hashcode = (hashcode * 397) ^ (!__isset.purchaseToken ? 0 : PurchaseToken.GetHashCode());
        hashcode = (hashcode * 397) ^ (!__isset.signature ? 0 : Signature.GetHashCode());
        hashcode = (hashcode * 397) ^ (!__isset.originalJson ? 0 : OriginalJson.GetHashCode());
        hashcode = (hashcode * 397) ^ (!__isset.specialOffer ? 0 : SpecialOffer.GetHashCode());
      }
      return hashcode;
    }

    /// <summary>
    /// Prints flagged, non-null fields in ID order, separated by commas, and renders the nested
    /// offer through its own ToString.
    /// </summary>
    public override string ToString() {
      var __sb = new TStringBuilder("BazaarPurchase(");
      bool __first = true;
      if (ProductIdentifier != null && __isset.productIdentifier) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("ProductIdentifier: ");
        __sb.Append(ProductIdentifier);
      }
      if (__isset.source) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("Source: ");
        __sb.Append(Source);
      }
      if (OrderId != null && __isset.orderId) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("OrderId: ");
        __sb.Append(OrderId);
      }
      if (PurchaseToken != null && __isset.purchaseToken) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("PurchaseToken: ");
        __sb.Append(PurchaseToken);
      }
      if (Signature != null && __isset.signature) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("Signature: ");
        __sb.Append(Signature);
      }
      if (OriginalJson != null && __isset.originalJson) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("OriginalJson: ");
        __sb.Append(OriginalJson);
      }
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
