/*
 * Describes a development purchase as a Thrift struct with four optional fields: string Id and
 * Sku, a PurchaseSource enum, and a nested SpecialOffer struct. Setters raise flags in __isset
 * that gate writing, equality, hashing and printing. The enum crosses the wire as an I32 through
 * casts in both directions. The offer is read and written by its own Read and Write, nested inside
 * this struct's frame.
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
  public partial class DevelopmentPurchase : TBase
  {
    private string _id;
    private string _sku;
    private PurchaseSource _source;
    private SpecialOffer _specialOffer;

    public DevelopmentPurchase() {
    }

    public string Id {
      get { return _id; }
      set { __isset.id = true; this._id = value; }
    }

    public string Sku {
      get { return _sku; }
      set { __isset.sku = true; this._sku = value; }
    }

    /// <summary>
    /// Any PurchaseSource value marks the field set, including the enum's zero value.
    /// </summary>
    public PurchaseSource Source {
      get { return _source; }
      set { __isset.source = true; this._source = value; }
    }

    public SpecialOffer SpecialOffer {
      get { return _specialOffer; }
      set { __isset.specialOffer = true; this._specialOffer = value; }
    }


    public Isset __isset;
    [Serializable]
    public struct Isset {
      public bool id;
      public bool sku;
      public bool source;
      public bool specialOffer;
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
        // Unknown IDs and mismatched types are skipped. Fields missing from the stream keep their
        // earlier values and flags.
        switch (field.ID)
        {
          case 1:
            if (field.Type == TType.String) {
              Id = iprot.ReadString();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 2:
            if (field.Type == TType.String) {
              Sku = iprot.ReadString();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 3:
            if (field.Type == TType.I32) {
              // The cast accepts any int, so a number with no named PurchaseSource member still
              // lands in Source and is flagged as set.
              Source = (PurchaseSource)iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 4:
            if (field.Type == TType.Struct) {
              // Each occurrence of field 4 replaces SpecialOffer with a fresh instance before
              // reading into it, so no data from a previous offer survives.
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
      TStruct struc = new TStruct("DevelopmentPurchase");
      oprot.WriteStructBegin(struc);
      TField field = new TField();
      // Strings are sent only when flagged and non-null; an empty string still counts as non-null
      // and is sent.
      if (Id != null && __isset.id) {
        field.Name = "id";
        field.Type = TType.String;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(Id);
        oprot.WriteFieldEnd();
      }
      if (Sku != null && __isset.sku) {
        field.Name = "sku";
        field.Type = TType.String;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(Sku);
        oprot.WriteFieldEnd();
      }
      if (__isset.source) {
        field.Name = "source";
        field.Type = TType.I32;
        field.ID = 3;
        oprot.WriteFieldBegin(field);
        // Written as the enum's underlying int, mirroring the cast in Read, so both sides must
        // share the same member numbering.
        oprot.WriteI32((int)Source);
        oprot.WriteFieldEnd();
      }
      if (SpecialOffer != null && __isset.specialOffer) {
        field.Name = "specialOffer";
        field.Type = TType.Struct;
        field.ID = 4;
        oprot.WriteFieldBegin(field);
        SpecialOffer.Write(oprot);
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    public override bool Equals(object that) {
      var other = that as DevelopmentPurchase;
      if (other == null) return false;
      if (ReferenceEquals(this, other)) return true;
      // Id and Sku use string value equality, while SpecialOffer relies on that type's own Equals.
      // Unset fields are ignored as long as both sides leave them unset.
      return ((__isset.id == other.__isset.id) && ((!__isset.id) || (System.Object.Equals(Id, other.Id))))
        && ((__isset.sku == other.__isset.sku) && ((!__isset.sku) || (System.Object.Equals(Sku, other.Sku))))
        && ((__isset.source == other.__isset.source) && ((!__isset.source) || (System.Object.Equals(Source, other.Source))))
        && ((__isset.specialOffer == other.__isset.specialOffer) && ((!__isset.specialOffer) || (System.Object.Equals(SpecialOffer, other.SpecialOffer))));
    }

    public override int GetHashCode() {
      int hashcode = 0;
      unchecked {
        // Uses the same multiply-by-397-and-XOR chain as the other model types, with 0 for each
        // unset field.
        hashcode = (hashcode * 397) ^ (!__isset.id ? 0 : Id.GetHashCode());
        hashcode = (hashcode * 397) ^ (!__isset.sku ? 0 : Sku.GetHashCode());
        hashcode = (hashcode * 397) ^ (!__isset.source ? 0 : Source.GetHashCode());
        hashcode = (hashcode * 397) ^ (!__isset.specialOffer ? 0 : SpecialOffer.GetHashCode());
      }
      return hashcode;
    }

    public override string ToString() {
      var __sb = new TStringBuilder("DevelopmentPurchase(");
      bool __first = true;
      if (Id != null && __isset.id) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("Id: ");
        __sb.Append(Id);
      }
      if (Sku != null && __isset.sku) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("Sku: ");
        __sb.Append(Sku);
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
