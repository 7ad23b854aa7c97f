/*
 * Wraps a single list of CarOfferEntry items as Thrift field 1. Read and Write handle only the
 * list framing, while each entry encodes itself. The Entries setter raises __isset.entries, which
 * gates output, equality, hashing and printing.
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
  public partial class CarOffer : TBase
  {
    private List<CarOfferEntry> _entries;

    public CarOffer() {
    }

    public List<CarOfferEntry> Entries {
      get { return _entries; }
      set { __isset.entries = true; this._entries = value; }
    }


    public Isset __isset;
    [Serializable]
    public struct Isset {
      public bool entries;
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
              // The list is created before the header is read, so an incoming empty list still
              // yields a set, empty Entries. A second field 1 would replace the first list.
              Entries = new List<CarOfferEntry>();
              {
                TList _list1 = iprot.ReadListBegin();
                for(int _i2 = 0; _i2 < _list1.Count; ++_i2)
                {
                  CarOfferEntry _elem3 = new CarOfferEntry();
                  _elem3.Read(iprot);
                  Entries.Add(_elem3);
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
      TStruct struc = new TStruct("CarOffer");
      oprot.WriteStructBegin(struc);
      TField field = new TField();
      // A null list assigned through the setter is flagged but written as absent, so it reads back
      // unset.
      if (Entries != null && __isset.entries) {
        field.Name = "entries";
        field.Type = TType.List;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        {
          // Count is taken at write time and must match the number of entries the loop emits.
          oprot.WriteListBegin(new TList(TType.Struct, Entries.Count));
          foreach (CarOfferEntry _iter4 in Entries)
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
      var other = that as CarOffer;
      if (other == null) return false;
      if (ReferenceEquals(this, other)) return true;
      // Two offers are equal when both leave Entries unset, or when both set it to lists that
      // TCollections.Equals judges equal.
      return ((__isset.entries == other.__isset.entries) && ((!__isset.entries) || (TCollections.Equals(Entries, other.Entries))));
    }

    public override int GetHashCode() {
      int hashcode = 0;
      unchecked {
        // With a single slot, the result is the list's content hash when set, else 0, since 0 *
        // 397 ^ x = x.
        hashcode = (hashcode * 397) ^ (!__isset.entries ? 0 : TCollections.GetHashCode(Entries));
      }
      return hashcode;
    }

    public override string ToString() {
      var __sb = new TStringBuilder("CarOffer(");
      bool __first = true;
      if (Entries != null && __isset.entries) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("Entries: ");
        __sb.Append(Entries);
      }
      __sb.Append(")");
      return __sb.ToString();
    }

  }

}
