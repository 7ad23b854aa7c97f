/*
 * Describes one purchase record as Thrift fields 1 to 5: an item id, raw JSON text, a purchase
 * token, a PurchaseSource code and an optional nested SpecialOffer. Each property setter records
 * presence in __isset. Write emits a field only when its flag is set and, for reference values,
 * the value is non-null, so assigning null sends nothing. Read fills fields by ID, recurses into
 * SpecialOffer.Read for the nested struct and skips unknown or mistyped fields. Equals,
 * GetHashCode and ToString all use the same flags.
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
  public partial class SamsungPurchase : TBase
  {
    /// <summary>
    /// Backing fields are assigned only through the properties, since a direct assignment leaves
    /// the matching __isset flag false and Write and Equals would then ignore the value.
    /// </summary>
    private string _itemId;
    private string _originalJson;
    private string _purchaseToken;
    private PurchaseSource _source;
    private SpecialOffer _specialOffer;

    public SamsungPurchase() {
    }

    public string ItemId {
      get { return _itemId; }
      set { __isset.itemId = true; this._itemId = value; }
    }

    public string OriginalJson {
      get { return _originalJson; }
      set { __isset.originalJson = true; this._originalJson = value; }
    }

    public string PurchaseToken {
      get { return _purchaseToken; }
      set { __isset.purchaseToken = true; this._purchaseToken = value; }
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
    /// The flags are public and mutable: clearing one by hand makes that field absent to Write,
    /// Equals, GetHashCode and ToString without touching the stored value.
    /// </summary>
    public Isset __isset;
    [Serializable]
    public struct Isset {
      public bool itemId;
      public bool originalJson;
      public bool purchaseToken;
      public bool source;
      public bool specialOffer;
    }

    /// <summary>
    /// Field IDs in the switch must stay in step with the IDs in Write. A field whose ID matches
    /// but whose wire type differs is skipped, and its flag stays unset.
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
              ItemId = iprot.ReadString();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 2:
            if (field.Type == TType.String) {
              OriginalJson = iprot.ReadString();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 3:
            if (field.Type == TType.String) {
              PurchaseToken = iprot.ReadString();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 4:
            if (field.Type == TType.I32) {
              // The int is cast to PurchaseSource without validation, so unknown codes are kept as
              // raw numbers.
              Source = (PurchaseSource)iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 5:
            if (field.Type == TType.Struct) {
              // A fresh SpecialOffer is allocated before reading, so nested data never merges into
              // an offer held before. The nested Read consumes up to its own Stop marker, which
              // leaves the stream positioned for ReadFieldEnd.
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
      TStruct struc = new TStruct("SamsungPurchase");
      oprot.WriteStructBegin(struc);
      // One TField value is reused for every field; each block sets Name, Type and ID before
      // WriteFieldBegin, and all three must be set each time.
      TField field = new TField();
      // Both checks matter: setting ItemId to null still sets the flag, but nothing is written, so
      // the peer sees the field as absent.
      if (ItemId != null && __isset.itemId) {
        field.Name = "itemId";
        field.Type = TType.String;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(ItemId);
        oprot.WriteFieldEnd();
      }
      if (OriginalJson != null && __isset.originalJson) {
        field.Name = "originalJson";
        field.Type = TType.String;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(OriginalJson);
        oprot.WriteFieldEnd();
      }
      if (PurchaseToken != null && __isset.purchaseToken) {
        field.Name = "purchaseToken";
        field.Type = TType.String;
        field.ID = 3;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(PurchaseToken);
        oprot.WriteFieldEnd();
      }
      // Source is a value type, so only the flag is checked, and the enum goes out as its int
      // value.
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
      var other = that as SamsungPurchase;
      if (other == null) return false;
      if (ReferenceEquals(this, other)) return true;
      // Two purchases are equal when every presence flag matches and every present field is equal;
      // SpecialOffer is compared through its own Equals.
      return ((__isset.itemId == other.__isset.itemId) && ((!__isset.itemId) || (System.Object.Equals(ItemId, other.ItemId))))
        && ((__isset.originalJson == other.__isset.originalJson) && ((!__isset.originalJson) || (System.Object.Equals(OriginalJson, other.OriginalJson))))
        && ((__isset.purchaseToken == other.__isset.purchaseToken) && ((!__isset.purchaseToken) || (System.Object.Equals(PurchaseToken, other.PurchaseToken))))
        && ((__isset.source == other.__isset.source) && ((!__isset.source) || (System.Object.Equals(Source, other.Source))))
        && ((__isset.specialOffer == other.__isset.specialOffer) && ((!__isset.specialOffer) || (System.Object.Equals(SpecialOffer, other.SpecialOffer))));
    }

    public override int GetHashCode() {
      int hashcode = 0;
      unchecked {
        // Fields are folded in ID order as hash * 397 ^ fieldHash, wrapping on overflow inside
        // unchecked. With only Source set (hash h), the steps give 0, 0, 0, h and then h * 397.
        hashcode = (hashcode * 397) ^ (!__isset.itemId ? 0 : ItemId.GetHashCode());
        hashcode = (hashcode * 397) ^ (!__isset.originalJson ? 0 : OriginalJson.GetHashCode());
        hashcode = (hashcode * 397) ^ (!__isset.purchaseToken ? 0 : PurchaseToken.GetHashCode());
        hashcode = (hashcode * 397) ^ (!__isset.source ? 0 : Source.GetHashCode());
        hashcode = (hashcode * 397) ^ (!__isset.specialOffer ? 0 : SpecialOffer.GetHashCode());
      }
      return hashcode;
    }

    /// <summary>
    /// Prints the type name, then "Name: value" pairs for the fields that are both flagged and
    /// non-null, with ", " placed only between printed fields by way of __first.
    /// </summary>
    public override string ToString() {
      var __sb = new TStringBuilder("SamsungPurchase(");
      bool __first = true;
      if (ItemId != null && __isset.itemId) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("ItemId: ");
        __sb.Append(ItemId);
      }
      if (OriginalJson != null && __isset.originalJson) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("OriginalJson: ");
        __sb.Append(OriginalJson);
      }
      if (PurchaseToken != null && __isset.purchaseToken) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("PurchaseToken: ");
        __sb.Append(PurchaseToken);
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
