/*
 * Holds the details of one purchase and moves them over a Thrift protocol under field IDs 1
 * through 5: product and transaction identifiers, a base64 receipt string, a PurchaseSource and an
 * optional SpecialOffer. Each property setter raises a matching __isset flag, and Read, Write,
 * Equals, GetHashCode and ToString all consult those flags. A field therefore counts as present
 * only after it was assigned or read. Write and Read must agree on each ID and wire type, because
 * Read skips any field whose type does not match.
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
  public partial class StoreKitTransaction : TBase
  {
    private string _productIdentifier;
    private string _transactionIdentifier;
    private string _base64EncodedTransactionReceipt;
    /// <summary>
    /// A value-type enum, so unlike the string and struct fields it can never be null; only
    /// __isset.source decides whether it is sent.
    /// </summary>
    private PurchaseSource _source;
    private SpecialOffer _specialOffer;

    public StoreKitTransaction() {
    }

    public string ProductIdentifier {
      get { return _productIdentifier; }
      set { __isset.productIdentifier = true; this._productIdentifier = value; }
    }

    public string TransactionIdentifier {
      get { return _transactionIdentifier; }
      set { __isset.transactionIdentifier = true; this._transactionIdentifier = value; }
    }

    public string Base64EncodedTransactionReceipt {
      get { return _base64EncodedTransactionReceipt; }
      set { __isset.base64EncodedTransactionReceipt = true; this._base64EncodedTransactionReceipt = value; }
    }

    public PurchaseSource Source {
      get { return _source; }
      set { __isset.source = true; this._source = value; }
    }

    public SpecialOffer SpecialOffer {
      get { return _specialOffer; }
      set { __isset.specialOffer = true; this._specialOffer = value; }
    }


    /// <summary>
    /// One flag per field. Setters raise them and nothing in this class clears them, so once set, a
    /// field stays present until a caller resets the flag.
    /// </summary>
    public Isset __isset;
    [Serializable]
    public struct Isset {
      public bool productIdentifier;
      public bool transactionIdentifier;
      public bool base64EncodedTransactionReceipt;
      public bool source;
      public bool specialOffer;
    }

    /// <summary>
    /// Fields may arrive in any order and each is matched by ID. A missing field leaves the
    /// existing value and flag as they were, because nothing here resets them first.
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
            if (field.Type == TType.String) {
              TransactionIdentifier = iprot.ReadString();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 3:
            if (field.Type == TType.String) {
              Base64EncodedTransactionReceipt = iprot.ReadString();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 4:
            if (field.Type == TType.I32) {
              // The I32 is cast straight to PurchaseSource, so a number that no enum member names
              // is still stored and flagged as set.
              Source = (PurchaseSource)iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 5:
            if (field.Type == TType.Struct) {
              // A fresh SpecialOffer is created on each read, so a previously held offer object is
              // replaced rather than updated.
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
      TStruct struc = new TStruct("StoreKitTransaction");
      oprot.WriteStructBegin(struc);
      TField field = new TField();
      // String fields need the null check as well as the flag: assigning null through the setter
      // marks the field set, but nothing is written for it.
      if (ProductIdentifier != null && __isset.productIdentifier) {
        field.Name = "productIdentifier";
        field.Type = TType.String;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(ProductIdentifier);
        oprot.WriteFieldEnd();
      }
      if (TransactionIdentifier != null && __isset.transactionIdentifier) {
        field.Name = "transactionIdentifier";
        field.Type = TType.String;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(TransactionIdentifier);
        oprot.WriteFieldEnd();
      }
      if (Base64EncodedTransactionReceipt != null && __isset.base64EncodedTransactionReceipt) {
        field.Name = "base64EncodedTransactionReceipt";
        field.Type = TType.String;
        field.ID = 3;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(Base64EncodedTransactionReceipt);
        oprot.WriteFieldEnd();
      }
      // The enum is sent as its underlying int; Read reverses this with its cast.
      if (__isset.source) {
        field.Name = "source";
        field.Type = TType.I32;
        field.ID = 4;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32((int)Source);
        oprot.WriteFieldEnd();
      }
      if (SpecialOffer != null && __isset.specialOffer) {
        field.Name = "specialOffer";
        field.Type = TType.Struct;
        field.ID = 5;
        oprot.WriteFieldBegin(field);
        SpecialOffer.Write(oprot);
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    public override bool Equals(object that) {
      var other = that as StoreKitTransaction;
      if (other == null) return false;
      if (ReferenceEquals(this, other)) return true;
      // A field set on one side and unset on the other makes the objects unequal. A field unset on
      // both sides is ignored, even if the stored values differ.
      return ((__isset.productIdentifier == other.__isset.productIdentifier) && ((!__isset.productIdentifier) || (System.Object.Equals(ProductIdentifier, other.ProductIdentifier))))
        && ((__isset.transactionIdentifier == other.__isset.transactionIdentifier) && ((!__isset.transactionIdentifier) || (System.Object.Equals(TransactionIdentifier, other.TransactionIdentifier))))
        && ((__isset.base64EncodedTransactionReceipt == other.__isset.base64EncodedTransactionReceipt) && ((!__isset.base64EncodedTransactionReceipt) || (System.Object.Equals(Base64EncodedTransactionReceipt, other.Base64EncodedTransactionReceipt))))
        && ((__isset.source == other.__isset.source) && ((!__isset.source) || (System.Object.Equals(Source, other.Source))))
        && ((__isset.specialOffer == other.__isset.specialOffer) && ((!__isset.specialOffer) || (System.Object.Equals(SpecialOffer, other.SpecialOffer))));
    }

    /// <summary>
    /// Each step multiplies the running value by 397 inside unchecked, so overflow wraps instead of
    /// throwing. Example with only Source set, to an enum whose underlying value is 1: the steps
    /// give 0, 0, 0, then (0*397)^1 = 1, then (1*397)^0 = 397.
    /// </summary>
    public override int GetHashCode() {
      int hashcode = 0;
      unchecked {
        hashcode = (hashcode * 397) ^ (!__isset.productIdentifier ? 0 : ProductIdentifier.GetHashCode());
        hashcode = (hashcode * 397) ^ (!__isset.transactionIdentifier ? 0 : TransactionIdentifier.GetHashCode());
        hashcode = (hashcode * 397) ^ (!__isset.base64EncodedTransactionReceipt ? 0 : Base64EncodedTransactionReceipt.GetHashCode());
        hashcode = (hashcode * 397) ^ (!__isset.source ? 0 : Source.GetHashCode());
        hashcode = (hashcode * 397) ^ (!__isset.specialOffer ? 0 : SpecialOffer.GetHashCode());
      }
      return hashcode;
    }

    /// <summary>
    /// Lists only present fields, separated by comma and space; __first suppresses the separator
    /// before the first one, so an empty instance prints StoreKitTransaction().
    /// </summary>
    public override string ToString() {
      var __sb = new TStringBuilder("StoreKitTransaction(");
      bool __first = true;
      if (ProductIdentifier != null && __isset.productIdentifier) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("ProductIdentifier: ");
        __sb.Append(ProductIdentifier);
      }
      if (TransactionIdentifier != null && __isset.transactionIdentifier) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("TransactionIdentifier: ");
        __sb.Append(TransactionIdentifier);
      }
      if (Base64EncodedTransactionReceipt != null && __isset.base64EncodedTransactionReceipt) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("Base64EncodedTransactionReceipt: ");
        __sb.Append(Base64EncodedTransactionReceipt);
      }
      if (__isset.source) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("Source: ");
        __sb.Append(Source);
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
