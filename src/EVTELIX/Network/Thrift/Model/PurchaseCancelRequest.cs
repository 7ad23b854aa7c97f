/*
 * Holds a purchase-cancel message with three optional fields (a reason enum, a nested product
 * struct and a source enum) and moves it to and from a Thrift protocol. Each property setter
 * raises the matching flag in __isset, and Read assigns through those setters, so the flags record
 * which fields actually arrived. Write, Equals, GetHashCode and ToString all consult the same
 * flags, so a field that was never set is not sent, compared, hashed or printed.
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
  public partial class PurchaseCancelRequest : TBase
  {
    /// <summary>
    /// Backing fields. Assign through the properties, because writing these directly leaves the
    /// __isset flag false and Write would then skip the value.
    /// </summary>
    private PurchaseCancelReason _reason;
    private PurchaseProduct _product;
    private PurchaseSource _source;

    public PurchaseCancelRequest() {
    }

    /// <summary>
    /// Any assignment marks the field present, including the enum's zero value, so an explicitly
    /// set default is still written.
    /// </summary>
    public PurchaseCancelReason Reason {
      get { return _reason; }
      set { __isset.reason = true; this._reason = value; }
    }

    public PurchaseProduct Product {
      get { return _product; }
      set { __isset.product = true; this._product = value; }
    }

    public PurchaseSource Source {
      get { return _source; }
      set { __isset.source = true; this._source = value; }
    }


    /// <summary>
    /// Presence flags, one per field, all false on a new instance. They are public, so clearing one
    /// by hand removes that field from Write, Equals and the hash while the stored value stays.
    /// </summary>
    public Isset __isset;
    [Serializable]
    public struct Isset {
      public bool reason;
      public bool product;
      public bool source;
    }

    public void Read (TProtocol iprot)
    {
      // Reads field headers until the Stop marker and matches each field by numeric ID, not by
      // name. Read never clears earlier values, so fields missing from the input keep whatever a
      // reused instance already held.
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
            // If the ID matches but the wire type differs, the field is skipped and its flag stays
            // unset. The int is cast to the enum without a range check, so an undefined number is
            // kept as is.
            if (field.Type == TType.I32) {
              Reason = (PurchaseCancelReason)iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 2:
            if (field.Type == TType.Struct) {
              // A fresh PurchaseProduct parses itself from the same protocol, consuming the nested
              // struct up to its own Stop marker before this loop continues.
              Product = new PurchaseProduct();
              Product.Read(iprot);
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 3:
            if (field.Type == TType.I32) {
              Source = (PurchaseSource)iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          default: 
            // Unknown IDs are skipped whole by wire type, so extra fields do not break parsing.
            TProtocolUtil.Skip(iprot, field.Type);
            break;
        }
        iprot.ReadFieldEnd();
      }
      iprot.ReadStructEnd();
    }

    public void Write(TProtocol oprot) {
      TStruct struc = new TStruct("PurchaseCancelRequest");
      oprot.WriteStructBegin(struc);
      TField field = new TField();
      // The enum fields need only their flag. Product below also needs a non-null reference, so
      // setting Product to null marks it set but writes nothing.
      if (__isset.reason) {
        field.Name = "reason";
        field.Type = TType.I32;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32((int)Reason);
        oprot.WriteFieldEnd();
      }
      if (Product != null && __isset.product) {
        field.Name = "product";
        field.Type = TType.Struct;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        Product.Write(oprot);
        oprot.WriteFieldEnd();
      }
      if (__isset.source) {
        field.Name = "source";
        field.Type = TType.I32;
        field.ID = 3;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32((int)Source);
        oprot.WriteFieldEnd();
      }
      // The Stop marker ends the struct, and Read depends on it to leave its loop.
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    public override bool Equals(object that) {
      var other = that as PurchaseCancelRequest;
      if (other == null) return false;
      if (ReferenceEquals(this, other)) return true;
      // Two instances are equal when every field has the same presence on both sides and, where
      // present, equal values. Stored values of unset fields are ignored.
      return ((__isset.reason == other.__isset.reason) && ((!__isset.reason) || (System.Object.Equals(Reason, other.Reason))))
        && ((__isset.product == other.__isset.product) && ((!__isset.product) || (System.Object.Equals(Product, other.Product))))
        && ((__isset.source == other.__isset.source) && ((!__isset.source) || (System.Object.Equals(Source, other.Source))));
    }

    public override int GetHashCode() {
      int hashcode = 0;
      unchecked {
        // Each step multiplies the running value by 397 and XORs in the next field's hash,
        // wrapping on overflow. An unset field adds 0, which keeps the hash in line with Equals.
        hashcode = (hashcode * 397) ^ (!__isset.reason ? 0 : Reason.GetHashCode());
        hashcode = (hashcode * 397) ^ (!__isset.product ? 0 : Product.GetHashCode());
        hashcode = (hashcode * 397) ^ (!__isset.source ? 0 : Source.GetHashCode());
      }
      return hashcode;
    }

    public override string ToString() {
      var __sb = new TStringBuilder("PurchaseCancelRequest(");
      bool __first = true;
      // Only present fields are printed, separated by ", ". With nothing set the result is
      // PurchaseCancelResponse's sibling form PurchaseCancelRequest().
      if (__isset.reason) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("Reason: ");
        __sb.Append(Reason);
      }
      if (Product != null && __isset.product) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("Product: ");
        __sb.Append(Product== null ? "<null>" : Product.ToString());
      }
      if (__isset.source) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("Source: ");
        __sb.Append(Source);
      }
      __sb.Append(")");
      return __sb.ToString();
    }

  }

}
