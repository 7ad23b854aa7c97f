/*
 * Carries a list of MarketItem structs as Thrift field 1. Read builds a new list and lets each
 * MarketItem read itself from the shared protocol in turn. Write announces the element type and
 * count, then has each item write itself. The setter raises __isset.marketItems, which Write,
 * Equals, GetHashCode and ToString all consult.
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
  public partial class MarketAdsResponse : TBase
  {
    private List<MarketItem> _marketItems;

    public MarketAdsResponse() {
    }

    public List<MarketItem> MarketItems {
      get { return _marketItems; }
      set { __isset.marketItems = true; this._marketItems = value; }
    }


    /// <summary>
    /// Presence flag for the list; assigning null through the setter still raises it.
    /// </summary>
    public Isset __isset;
    [Serializable]
    public struct Isset {
      public bool marketItems;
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
              // The list is replaced, not appended to, each time field 1 is read.
              MarketItems = new List<MarketItem>();
              {
                TList _list1 = iprot.ReadListBegin();
                // The count comes from the list header. Exactly that many structs are consumed
                // before ReadListEnd, and their wire order is kept in the list.
                for(int _i2 = 0; _i2 < _list1.Count; ++_i2)
                {
                  // Each element is a fresh instance that reads its own struct, so items never
                  // share state.
                  MarketItem _elem3 = new MarketItem();
                  _elem3.Read(iprot);
                  MarketItems.Add(_elem3);
                }
                iprot.ReadListEnd();
              }
            } else { 
              // A field 1 that is not a list is skipped, which leaves MarketItems and its flag as
              // they were.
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
      TStruct struc = new TStruct("MarketAdsResponse");
      oprot.WriteStructBegin(struc);
      TField field = new TField();
      // A null list is left out entirely. An empty non-null list is written as a zero-count list
      // and reads back as an empty list with the flag set.
      if (MarketItems != null && __isset.marketItems) {
        field.Name = "marketItems";
        field.Type = TType.List;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        {
          // The header count must match the number of items that follow, since a reader consumes
          // exactly that many.
          oprot.WriteListBegin(new TList(TType.Struct, MarketItems.Count));
          foreach (MarketItem _iter4 in MarketItems)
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
      var other = that as MarketAdsResponse;
      if (other == null) return false;
      if (ReferenceEquals(this, other)) return true;
      // Lists compare element by element and in order through TCollections.Equals, once both
      // presence flags agree.
      return ((__isset.marketItems == other.__isset.marketItems) && ((!__isset.marketItems) || (TCollections.Equals(MarketItems, other.MarketItems))));
    }

    public override int GetHashCode() {
      int hashcode = 0;
      unchecked {
        hashcode = (hashcode * 397) ^ (!__isset.marketItems ? 0 : TCollections.GetHashCode(MarketItems));
      }
      return hashcode;
    }

    public override string ToString() {
      var __sb = new TStringBuilder("MarketAdsResponse(");
      bool __first = true;
      // The null check keeps a flagged but null list out of the output.
      if (MarketItems != null && __isset.marketItems) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("MarketItems: ");
        __sb.Append(MarketItems);
      }
      __sb.Append(")");
      return __sb.ToString();
    }

  }

}
