/*
 * Holds a list of product id strings and an integer BonusInPercent as a Thrift struct. Read
 * rebuilds the list from the count in the list header, reading one string per element. Write emits
 * a header giving TType.String and the current count, then writes each string. Both fields are
 * optional and tracked in __isset. Equals and GetHashCode look at the list contents through the
 * Thrift library's TCollections helpers rather than at the list reference.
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
  public partial class InAppPurchaseOffer : TBase
  {
    private List<string> _productIds;
    private int _bonusInPercent;

    public InAppPurchaseOffer() {
    }

    public List<string> ProductIds {
      get { return _productIds; }
      // The list is kept by reference, so changing it afterwards changes what Write sends, and the
      // flag stays up.
      set { __isset.productIds = true; this._productIds = value; }
    }

    public int BonusInPercent {
      get { return _bonusInPercent; }
      set { __isset.bonusInPercent = true; this._bonusInPercent = value; }
    }


    public Isset __isset;
    [Serializable]
    public struct Isset {
      public bool productIds;
      public bool bonusInPercent;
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
            if (field.Type == TType.List) {
              // A new list replaces any earlier one, so a repeated field 1 keeps only the contents
              // of the last list.
              ProductIds = new List<string>();
              {
                TList _list1 = iprot.ReadListBegin();
                // Loops exactly as many times as the header's count. A count of 0 yields an empty
                // list that is still marked set, which is distinct from an absent list.
                for(int _i2 = 0; _i2 < _list1.Count; ++_i2)
                {
                  string _elem3 = iprot.ReadString();
                  ProductIds.Add(_elem3);
                }
                // ReadListEnd closes the list before ReadFieldEnd closes the field.
                iprot.ReadListEnd();
              }
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 2:
            if (field.Type == TType.I32) {
              BonusInPercent = iprot.ReadI32();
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
      TStruct struc = new TStruct("InAppPurchaseOffer");
      oprot.WriteStructBegin(struc);
      TField field = new TField();
      if (ProductIds != null && __isset.productIds) {
        field.Name = "productIds";
        field.Type = TType.List;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        {
          // The header records the count up front, so it has to match the number of strings that
          // follow.
          oprot.WriteListBegin(new TList(TType.String, ProductIds.Count));
          foreach (string _iter4 in ProductIds)
          {
            oprot.WriteString(_iter4);
          }
          oprot.WriteListEnd();
        }
        oprot.WriteFieldEnd();
      }
      if (__isset.bonusInPercent) {
        field.Name = "bonusInPercent";
        field.Type = TType.I32;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(BonusInPercent);
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    public override bool Equals(object that) {
      var other = that as InAppPurchaseOffer;
      if (other == null) return false;
      if (ReferenceEquals(this, other)) return true;
      // Two lists match when both are set and their contents agree, so separate lists holding the
      // same strings are equal.
      return ((__isset.productIds == other.__isset.productIds) && ((!__isset.productIds) || (TCollections.Equals(ProductIds, other.ProductIds))))
        && ((__isset.bonusInPercent == other.__isset.bonusInPercent) && ((!__isset.bonusInPercent) || (System.Object.Equals(BonusInPercent, other.BonusInPercent))));
    }

    public override int GetHashCode() {
      int hashcode = 0;
      unchecked {
        // Uses a content-based hash of the list, so equal lists hash equally, consistent with
        // Equals.
        hashcode = (hashcode * 397) ^ (!__isset.productIds ? 0 : TCollections.GetHashCode(ProductIds));
        hashcode = (hashcode * 397) ^ (!__isset.bonusInPercent ? 0 : BonusInPercent.GetHashCode());
      }
      return hashcode;
    }

    public override string ToString() {
      var __sb = new TStringBuilder("InAppPurchaseOffer(");
      bool __first = true;
      if (ProductIds != null && __isset.productIds) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("ProductIds: ");
        __sb.Append(ProductIds);
      }
      if (__isset.bonusInPercent) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("BonusInPercent: ");
        __sb.Append(BonusInPercent);
      }
      __sb.Append(")");
      return __sb.ToString();
    }

  }

}
