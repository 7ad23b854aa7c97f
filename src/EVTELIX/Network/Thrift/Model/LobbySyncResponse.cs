/*
 * Holds a list of 64-bit ids named GiftedPlayerCars and a 64-bit online player count, and moves
 * them to and from a Thrift protocol. Read builds the list from the header's count, reading one
 * I64 per element, and Write sends the header with I64 element type and the current count before
 * the values. Flags in __isset, raised by the setters, decide what is written, compared, hashed
 * and printed.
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
  public partial class LobbySyncResponse : TBase
  {
    private List<long> _giftedPlayerCars;
    private long _onlinePlayersCount;

    public LobbySyncResponse() {
    }

    public List<long> GiftedPlayerCars {
      get { return _giftedPlayerCars; }
      // The setter stores the given list, not a copy, so later additions to it are sent by Write.
      set { __isset.giftedPlayerCars = true; this._giftedPlayerCars = value; }
    }

    public long OnlinePlayersCount {
      get { return _onlinePlayersCount; }
      set { __isset.onlinePlayersCount = true; this._onlinePlayersCount = value; }
    }


    public Isset __isset;
    [Serializable]
    public struct Isset {
      public bool giftedPlayerCars;
      public bool onlinePlayersCount;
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
              {
                // A fresh list replaces any earlier one, so repeated Reads do not append to old
                // ids; a header count of 0 yields an empty, flagged list.
                GiftedPlayerCars = new List<long>();
                TList _list1 = iprot.ReadListBegin();
                for( int _i2 = 0; _i2 < _list1.Count; ++_i2)
                {
                  long _elem3;
                  _elem3 = iprot.ReadI64();
                  // Ids are added in stream order, and duplicates are kept.
                  GiftedPlayerCars.Add(_elem3);
                }
                iprot.ReadListEnd();
              }
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 2:
            if (field.Type == TType.I64) {
              OnlinePlayersCount = iprot.ReadI64();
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
      TStruct struc = new TStruct("LobbySyncResponse");
      oprot.WriteStructBegin(struc);
      TField field = new TField();
      // A flagged null list is omitted; an empty list is still written with a count of 0.
      if (GiftedPlayerCars != null && __isset.giftedPlayerCars) {
        field.Name = "giftedPlayerCars";
        field.Type = TType.List;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        {
          oprot.WriteListBegin(new TList(TType.I64, GiftedPlayerCars.Count));
          // The header count is taken before the loop, and changing the list during the foreach
          // throws, so the header and the elements written stay consistent.
          foreach (long _iter4 in GiftedPlayerCars)
          {
            oprot.WriteI64(_iter4);
          }
          oprot.WriteListEnd();
        }
        oprot.WriteFieldEnd();
      }
      // OnlinePlayersCount goes out as I64 field 2 whenever flagged, including an explicit 0.
      if (__isset.onlinePlayersCount) {
        field.Name = "onlinePlayersCount";
        field.Type = TType.I64;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        oprot.WriteI64(OnlinePlayersCount);
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    public override bool Equals(object that) {
      var other = that as LobbySyncResponse;
      if (other == null) return false;
      if (ReferenceEquals(this, other)) return true;
      // The list is compared through TCollections.Equals rather than by reference, and both fields
      // follow the same flag-then-value rule.
      return ((__isset.giftedPlayerCars == other.__isset.giftedPlayerCars) && ((!__isset.giftedPlayerCars) || (TCollections.Equals(GiftedPlayerCars, other.GiftedPlayerCars))))
        && ((__isset.onlinePlayersCount == other.__isset.onlinePlayersCount) && ((!__isset.onlinePlayersCount) || (System.Object.Equals(OnlinePlayersCount, other.OnlinePlayersCount))));
    }

    public override int GetHashCode() {
      int hashcode = 0;
      unchecked {
        // With only OnlinePlayersCount = 3 set the hash runs 0 for the unset list, then 0 * 397 ^
        // 3 = 3.
        hashcode = (hashcode * 397) ^ (!__isset.giftedPlayerCars ? 0 : TCollections.GetHashCode(GiftedPlayerCars));
        hashcode = (hashcode * 397) ^ (!__isset.onlinePlayersCount ? 0 : OnlinePlayersCount.GetHashCode());
      }
      return hashcode;
    }

    public override string ToString() {
      var __sb = new TStringBuilder("LobbySyncResponse(");
      bool __first = true;
      if (GiftedPlayerCars != null && __isset.giftedPlayerCars) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("GiftedPlayerCars: ");
        __sb.Append(GiftedPlayerCars);
      }
      if (__isset.onlinePlayersCount) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("OnlinePlayersCount: ");
        __sb.Append(OnlinePlayersCount);
      }
      __sb.Append(")");
      return __sb.ToString();
    }

  }

}
