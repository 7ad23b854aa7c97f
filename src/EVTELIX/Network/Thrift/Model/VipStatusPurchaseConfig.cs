/*
 * Holds a Thrift struct whose only field is a list of VipStatusPurchase entries. Read builds the
 * list element by element, calling each entry's own Read. Write sends the element count and then
 * each entry's own Write. Equality and hashing go through TCollections, so two configs match when
 * their lists hold equal entries in the same order.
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
  public partial class VipStatusPurchaseConfig : TBase
  {
    private List<VipStatusPurchase> _purchases;

    public VipStatusPurchaseConfig() {
    }

    public List<VipStatusPurchase> Purchases {
      get { return _purchases; }
      set { __isset.purchases = true; this._purchases = value; }
    }


    public Isset __isset;
    [Serializable]
    public struct Isset {
      public bool purchases;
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
              // The list is replaced, not appended to, so a repeated field 1 keeps only the last
              // list read.
              Purchases = new List<VipStatusPurchase>();
              {
                TList _list1 = iprot.ReadListBegin();
                for(int _i2 = 0; _i2 < _list1.Count; ++_i2)
                {
                  // Every element gets a new object, and its Read consumes one complete nested
                  // struct, stop marker included, before the next element starts.
                  VipStatusPurchase _elem3 = new VipStatusPurchase();
                  _elem3.Read(iprot);
                  Purchases.Add(_elem3);
                }
                iprot.ReadListEnd();
              }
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
      TStruct struc = new TStruct("VipStatusPurchaseConfig");
      oprot.WriteStructBegin(struc);
      TField field = new TField();
      // A null list is never written, even when flagged, so Count below is never read from null.
      if (Purchases != null && __isset.purchases) {
        field.Name = "purchases";
        field.Type = TType.List;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        {
          // The header announces Struct elements and the exact count, which matches the loop in
          // Read that reads that many nested structs.
          oprot.WriteListBegin(new TList(TType.Struct, Purchases.Count));
          foreach (VipStatusPurchase _iter4 in Purchases)
          {
            _iter4.Write(oprot);
          }
          oprot.WriteListEnd();
        }
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    public override bool Equals(object that) {
      var other = that as VipStatusPurchaseConfig;
      if (other == null) return false;
      if (ReferenceEquals(this, other)) return true;
      // When both sides have the list flagged, the lists are compared item by item through each
      // VipStatusPurchase's Equals.
      return ((__isset.purchases == other.__isset.purchases) && ((!__isset.purchases) || (TCollections.Equals(Purchases, other.Purchases))));
    }

    public override int GetHashCode() {
      int hashcode = 0;
      unchecked {
        // The collection hash is derived from the element hashes, so it matches the element-wise
        // Equals above.
        hashcode = (hashcode * 397) ^ (!__isset.purchases ? 0 : TCollections.GetHashCode(Purchases));
      }
      return hashcode;
    }

    public override string ToString() {
      var __sb = new TStringBuilder("VipStatusPurchaseConfig(");
      bool __first = true;
      if (Purchases != null && __isset.purchases) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("Purchases: ");
        __sb.Append(Purchases);
      }
      __sb.Append(")");
      return __sb.ToString();
    }

  }

}
