/*
 * Serializes a request of three optional Thrift fields: a Price struct (ID 1), an int
 * MultiplierPriceId (ID 2) and an EventType enum (ID 3). Setters mark each field present in
 * __isset. Write emits only marked fields in ID order, and Price must also be non-null to be
 * written. Read accepts fields in any order up to the stop marker. Equality, hashing and text
 * output use the same flags, so the object's observable value is just its set of present fields.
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
  public partial class CrewPromoterRequest : TBase
  {
    private Price _price;
    private int _multiplierPriceId;
    private EventType _eventType;

    public CrewPromoterRequest() {
    }

    public Price Price {
      get { return _price; }
      // Assigning null still marks Price present, yet Write and ToString leave it out.
      set { __isset.price = true; this._price = value; }
    }

    public int MultiplierPriceId {
      get { return _multiplierPriceId; }
      // Nothing in this class ties MultiplierPriceId to Price; each is flagged and sent
      // independently.
      set { __isset.multiplierPriceId = true; this._multiplierPriceId = value; }
    }

    public EventType EventType {
      get { return _eventType; }
      set { __isset.eventType = true; this._eventType = value; }
    }


    public Isset __isset;
    [Serializable]
    public struct Isset {
      public bool price;
      public bool multiplierPriceId;
      public bool eventType;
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
            if (field.Type == TType.Struct) {
              // Each occurrence of field 1 gets a new Price, so a duplicated field leaves only the
              // last one read.
              Price = new Price();
              Price.Read(iprot);
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 2:
            if (field.Type == TType.I32) {
              MultiplierPriceId = iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 3:
            if (field.Type == TType.I32) {
              // Any int is accepted by the enum cast, including values EventType does not define.
              EventType = (EventType)iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          // Unknown field IDs are skipped whole, which keeps the stream aligned for the fields
          // that follow.
          default: 
            TProtocolUtil.Skip(iprot, field.Type);
            break;
        }
        iprot.ReadFieldEnd();
      }
      iprot.ReadStructEnd();
    }

    public void Write(TProtocol oprot) {
      TStruct struc = new TStruct("CrewPromoterRequest");
      oprot.WriteStructBegin(struc);
      TField field = new TField();
      // The null check comes first, so a flagged but null Price produces no field at all.
      if (Price != null && __isset.price) {
        field.Name = "price";
        field.Type = TType.Struct;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        Price.Write(oprot);
        oprot.WriteFieldEnd();
      }
      if (__isset.multiplierPriceId) {
        field.Name = "multiplierPriceId";
        field.Type = TType.I32;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(MultiplierPriceId);
        oprot.WriteFieldEnd();
      }
      if (__isset.eventType) {
        field.Name = "eventType";
        field.Type = TType.I32;
        field.ID = 3;
        oprot.WriteFieldBegin(field);
        // Written as the enum's int value, which is exactly what the cast in Read expects.
        oprot.WriteI32((int)EventType);
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    public override bool Equals(object that) {
      var other = that as CrewPromoterRequest;
      if (other == null) return false;
      if (ReferenceEquals(this, other)) return true;
      // Example: two requests with only EventType set to the same member are equal even if one
      // holds a different MultiplierPriceId in its unflagged backing field.
      return ((__isset.price == other.__isset.price) && ((!__isset.price) || (System.Object.Equals(Price, other.Price))))
        && ((__isset.multiplierPriceId == other.__isset.multiplierPriceId) && ((!__isset.multiplierPriceId) || (System.Object.Equals(MultiplierPriceId, other.MultiplierPriceId))))
        && ((__isset.eventType == other.__isset.eventType) && ((!__isset.eventType) || (System.Object.Equals(EventType, other.EventType))));
    }

    public override int GetHashCode() {
      int hashcode = 0;
      unchecked {
        // Each round multiplies the running hash by 397 and XORs in the next field, or 0 when
        // unset; unchecked lets the product wrap on overflow.
        hashcode = (hashcode * 397) ^ (!__isset.price ? 0 : Price.GetHashCode());
        hashcode = (hashcode * 397) ^ (!__isset.multiplierPriceId ? 0 : MultiplierPriceId.GetHashCode());
        hashcode = (hashcode * 397) ^ (!__isset.eventType ? 0 : EventType.GetHashCode());
      }
      return hashcode;
    }

    public override string ToString() {
      var __sb = new TStringBuilder("CrewPromoterRequest(");
      bool __first = true;
      // Fields print in ID order with ", " between them, and __first keeps a separator from
      // appearing before the first one.
      if (Price != null && __isset.price) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("Price: ");
        __sb.Append(Price== null ? "<null>" : Price.ToString());
      }
      if (__isset.multiplierPriceId) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("MultiplierPriceId: ");
        __sb.Append(MultiplierPriceId);
      }
      if (__isset.eventType) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("EventType: ");
        __sb.Append(EventType);
      }
      __sb.Append(")");
      return __sb.ToString();
    }

  }

}
