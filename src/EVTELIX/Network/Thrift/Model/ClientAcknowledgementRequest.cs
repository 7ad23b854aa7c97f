/*
 * Carries an optional list of Ticker structs, sent as field 1 under the name suppressTickers. Read
 * rebuilds the list from a Thrift list header and lets each Ticker read its own struct in turn.
 * Write emits the header with the element count, followed by each Ticker. The __isset flag raised
 * by the setter decides whether the field exists for Write, Equals, GetHashCode and ToString.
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
  public partial class ClientAcknowledgementRequest : TBase
  {
    private List<Ticker> _suppressTickers;

    public ClientAcknowledgementRequest() {
    }

    public List<Ticker> SuppressTickers {
      get { return _suppressTickers; }
      set { __isset.suppressTickers = true; this._suppressTickers = value; }
    }


    /// <summary>
    /// Raised by the SuppressTickers setter even when the assigned list is null; Write and ToString
    /// still test for null separately.
    /// </summary>
    public Isset __isset;
    [Serializable]
    public struct Isset {
      public bool suppressTickers;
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
              // A fresh list replaces any earlier one, so if id 1 appears twice in the input only
              // the second list survives. A header count of zero leaves an empty list that is
              // still marked as set.
              SuppressTickers = new List<Ticker>();
              {
                TList _list1 = iprot.ReadListBegin();
                // Reads exactly the count announced in the header, and each Ticker consumes its
                // struct from the same protocol before the next element begins.
                for(int _i2 = 0; _i2 < _list1.Count; ++_i2)
                {
                  Ticker _elem3 = new Ticker();
                  _elem3.Read(iprot);
                  SuppressTickers.Add(_elem3);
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
      TStruct struc = new TStruct("ClientAcknowledgementRequest");
      oprot.WriteStructBegin(struc);
      TField field = new TField();
      if (SuppressTickers != null && __isset.suppressTickers) {
        field.Name = "suppressTickers";
        field.Type = TType.List;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        {
          // The header carries the Struct element type and the current Count, which the reader
          // uses as its loop bound; three tickers give a (Struct, 3) header followed by three
          // structs.
          oprot.WriteListBegin(new TList(TType.Struct, SuppressTickers.Count));
          foreach (Ticker _iter4 in SuppressTickers)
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
      var other = that as ClientAcknowledgementRequest;
      if (other == null) return false;
      if (ReferenceEquals(this, other)) return true;
      // TCollections.Equals compares the lists element by element, so two distinct list objects
      // holding equal Tickers in the same order compare equal.
      return ((__isset.suppressTickers == other.__isset.suppressTickers) && ((!__isset.suppressTickers) || (TCollections.Equals(SuppressTickers, other.SuppressTickers))));
    }

    public override int GetHashCode() {
      int hashcode = 0;
      unchecked {
        // Content-based hashing keeps this consistent with the element-wise comparison in Equals;
        // an unset list contributes 0.
        hashcode = (hashcode * 397) ^ (!__isset.suppressTickers ? 0 : TCollections.GetHashCode(SuppressTickers));
      }
      return hashcode;
    }

    public override string ToString() {
      var __sb = new TStringBuilder("ClientAcknowledgementRequest(");
      bool __first = true;
      if (SuppressTickers != null && __isset.suppressTickers) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("SuppressTickers: ");
        __sb.Append(SuppressTickers);
      }
      __sb.Append(")");
      return __sb.ToString();
    }

  }

}
