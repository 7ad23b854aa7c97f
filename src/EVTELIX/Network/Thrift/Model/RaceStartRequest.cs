/*
 * Carries a race-start request of six optional fields and converts it to and from the Apache
 * Thrift wire format. The fields are an event ID, two nested structs, two sets of CarBooster
 * values and a Price. Property setters mark each field present in __isset. Read fills fields
 * through those setters as they arrive, while Write, Equals, GetHashCode and ToString consult the
 * flags to decide which fields count. The booster sets travel as sets of 32-bit integers and are
 * cast to and from the CarBooster enum at the boundary. Nested structs are handled by their own
 * Read and Write.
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
  public partial class RaceStartRequest : TBase
  {
    private int _eventId;
    private RaceCacheSigned _raceCacheSigned;
    private OpponentSelection _opponentSelection;
    /// <summary>
    /// Both booster collections are hash sets, so a booster appears at most once in each; the two
    /// sets are independent and may share values.
    /// </summary>
    private THashSet<CarBooster> _useCarBoosters;
    private THashSet<CarBooster> _purchaseCarBoosters;
    private Price _purchaseCarBoostersPrice;

    public RaceStartRequest() {
    }

    public int EventId {
      get { return _eventId; }
      // Setters mark a field present even for 0 or null; this class never lowers a flag.
      set { __isset.eventId = true; this._eventId = value; }
    }

    public RaceCacheSigned RaceCacheSigned {
      get { return _raceCacheSigned; }
      set { __isset.raceCacheSigned = true; this._raceCacheSigned = value; }
    }

    public OpponentSelection OpponentSelection {
      get { return _opponentSelection; }
      set { __isset.opponentSelection = true; this._opponentSelection = value; }
    }

    public THashSet<CarBooster> UseCarBoosters {
      get { return _useCarBoosters; }
      set { __isset.useCarBoosters = true; this._useCarBoosters = value; }
    }

    public THashSet<CarBooster> PurchaseCarBoosters {
      get { return _purchaseCarBoosters; }
      set { __isset.purchaseCarBoosters = true; this._purchaseCarBoosters = value; }
    }

    public Price PurchaseCarBoostersPrice {
      get { return _purchaseCarBoostersPrice; }
      set { __isset.purchaseCarBoostersPrice = true; this._purchaseCarBoostersPrice = value; }
    }


    /// <summary>
    /// Public presence flags, one per field; clearing one by hand hides the field from Write,
    /// Equals, GetHashCode and ToString without touching the stored value.
    /// </summary>
    public Isset __isset;
    [Serializable]
    public struct Isset {
      public bool eventId;
      public bool raceCacheSigned;
      public bool opponentSelection;
      public bool useCarBoosters;
      public bool purchaseCarBoosters;
      public bool purchaseCarBoostersPrice;
    }

    /// <summary>
    /// Reads field headers until the Stop marker and dispatches on field ID. Absent fields keep
    /// default values with flags false, and a wrong wire type or unknown ID is skipped rather than
    /// raising an error.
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
            if (field.Type == TType.I32) {
              EventId = iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 2:
            if (field.Type == TType.Struct) {
              // A fresh instance is created for each occurrence, so a repeated field ID replaces
              // the earlier value rather than merging into it.
              RaceCacheSigned = new RaceCacheSigned();
              RaceCacheSigned.Read(iprot);
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 3:
            if (field.Type == TType.Struct) {
              OpponentSelection = new OpponentSelection();
              OpponentSelection.Read(iprot);
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 4:
            if (field.Type == TType.Set) {
              // A new set is allocated on each occurrence, discarding whatever was read earlier
              // for this field.
              UseCarBoosters = new THashSet<CarBooster>();
              {
                TSet _set1 = iprot.ReadSetBegin();
                // The loop runs exactly the element count announced in the set header; a count of
                // zero leaves an empty but present set.
                for(int _i2 = 0; _i2 < _set1.Count; ++_i2)
                {
                  // Each element is a raw 32-bit integer cast to CarBooster; a C# enum cast
                  // accepts any integer, so a number with no named member is still stored. Three
                  // incoming elements of which two are equal leave the set with Count 2.
                  CarBooster _elem3 = (CarBooster)iprot.ReadI32();
                  UseCarBoosters.Add(_elem3);
                }
                iprot.ReadSetEnd();
              }
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 5:
            if (field.Type == TType.Set) {
              PurchaseCarBoosters = new THashSet<CarBooster>();
              {
                TSet _set4 = iprot.ReadSetBegin();
                for(int _i5 = 0; _i5 < _set4.Count; ++_i5)
                {
                  CarBooster _elem6 = (CarBooster)iprot.ReadI32();
                  PurchaseCarBoosters.Add(_elem6);
                }
                iprot.ReadSetEnd();
              }
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 6:
            if (field.Type == TType.Struct) {
              PurchaseCarBoostersPrice = new Price();
              PurchaseCarBoostersPrice.Read(iprot);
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

    /// <summary>
    /// Emits each present field with its ID and wire type in ID order, then the Stop marker that
    /// ends the reader's loop.
    /// </summary>
    public void Write(TProtocol oprot) {
      TStruct struc = new TStruct("RaceStartRequest");
      oprot.WriteStructBegin(struc);
      TField field = new TField();
      if (__isset.eventId) {
        field.Name = "eventId";
        field.Type = TType.I32;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(EventId);
        oprot.WriteFieldEnd();
      }
      if (RaceCacheSigned != null && __isset.raceCacheSigned) {
        field.Name = "raceCacheSigned";
        field.Type = TType.Struct;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        RaceCacheSigned.Write(oprot);
        oprot.WriteFieldEnd();
      }
      if (OpponentSelection != null && __isset.opponentSelection) {
        field.Name = "opponentSelection";
        field.Type = TType.Struct;
        field.ID = 3;
        oprot.WriteFieldBegin(field);
        OpponentSelection.Write(oprot);
        oprot.WriteFieldEnd();
      }
      // Collection and struct fields need both a set flag and a non-null reference; null is
      // skipped even when flagged.
      if (UseCarBoosters != null && __isset.useCarBoosters) {
        field.Name = "useCarBoosters";
        field.Type = TType.Set;
        field.ID = 4;
        oprot.WriteFieldBegin(field);
        {
          // The header count is taken from the set as it is now, so it matches the elements the
          // loop writes: a set of three boosters writes a header of 3 followed by three I32
          // values.
          oprot.WriteSetBegin(new TSet(TType.I32, UseCarBoosters.Count));
          foreach (CarBooster _iter7 in UseCarBoosters)
          {
            // Each enum value goes out as its underlying integer, the inverse of the cast in Read.
            oprot.WriteI32((int)_iter7);
          }
          oprot.WriteSetEnd();
        }
        oprot.WriteFieldEnd();
      }
      if (PurchaseCarBoosters != null && __isset.purchaseCarBoosters) {
        field.Name = "purchaseCarBoosters";
        field.Type = TType.Set;
        field.ID = 5;
        oprot.WriteFieldBegin(field);
        {
          oprot.WriteSetBegin(new TSet(TType.I32, PurchaseCarBoosters.Count));
          foreach (CarBooster _iter8 in PurchaseCarBoosters)
          {
            oprot.WriteI32((int)_iter8);
          }
          oprot.WriteSetEnd();
        }
        oprot.WriteFieldEnd();
      }
      if (PurchaseCarBoostersPrice != null && __isset.purchaseCarBoostersPrice) {
        field.Name = "purchaseCarBoostersPrice";
        field.Type = TType.Struct;
        field.ID = 6;
        oprot.WriteFieldBegin(field);
        PurchaseCarBoostersPrice.Write(oprot);
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    public override bool Equals(object that) {
      var other = that as RaceStartRequest;
      if (other == null) return false;
      if (ReferenceEquals(this, other)) return true;
      // Presence must match field by field and only present fields are compared; the booster sets
      // are compared element by element through TCollections rather than by reference.
      return ((__isset.eventId == other.__isset.eventId) && ((!__isset.eventId) || (System.Object.Equals(EventId, other.EventId))))
        && ((__isset.raceCacheSigned == other.__isset.raceCacheSigned) && ((!__isset.raceCacheSigned) || (System.Object.Equals(RaceCacheSigned, other.RaceCacheSigned))))
        && ((__isset.opponentSelection == other.__isset.opponentSelection) && ((!__isset.opponentSelection) || (System.Object.Equals(OpponentSelection, other.OpponentSelection))))
        && ((__isset.useCarBoosters == other.__isset.useCarBoosters) && ((!__isset.useCarBoosters) || (TCollections.Equals(UseCarBoosters, other.UseCarBoosters))))
        && ((__isset.purchaseCarBoosters == other.__isset.purchaseCarBoosters) && ((!__isset.purchaseCarBoosters) || (TCollections.Equals(PurchaseCarBoosters, other.PurchaseCarBoosters))))
        && ((__isset.purchaseCarBoostersPrice == other.__isset.purchaseCarBoostersPrice) && ((!__isset.purchaseCarBoostersPrice) || (System.Object.Equals(PurchaseCarBoostersPrice, other.PurchaseCarBoostersPrice))));
    }

    /// <summary>
    /// Unset fields contribute 0, and each step multiplies the running value by 397 before the XOR,
    /// with unchecked letting it wrap; the sets are hashed over their elements through
    /// TCollections.GetHashCode.
    /// </summary>
    public override int GetHashCode() {
      int hashcode = 0;
      unchecked {
        hashcode = (hashcode * 397) ^ (!__isset.eventId ? 0 : EventId.GetHashCode());
        hashcode = (hashcode * 397) ^ (!__isset.raceCacheSigned ? 0 : RaceCacheSigned.GetHashCode());
        hashcode = (hashcode * 397) ^ (!__isset.opponentSelection ? 0 : OpponentSelection.GetHashCode());
        hashcode = (hashcode * 397) ^ (!__isset.useCarBoosters ? 0 : TCollections.GetHashCode(UseCarBoosters));
        hashcode = (hashcode * 397) ^ (!__isset.purchaseCarBoosters ? 0 : TCollections.GetHashCode(PurchaseCarBoosters));
        hashcode = (hashcode * 397) ^ (!__isset.purchaseCarBoostersPrice ? 0 : PurchaseCarBoostersPrice.GetHashCode());
      }
      return hashcode;
    }

    public override string ToString() {
      var __sb = new TStringBuilder("RaceStartRequest(");
      // __first keeps the separator off the first printed field; unset or null fields are skipped,
      // so only present values appear.
      bool __first = true;
      if (__isset.eventId) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("EventId: ");
        __sb.Append(EventId);
      }
      if (RaceCacheSigned != null && __isset.raceCacheSigned) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("RaceCacheSigned: ");
        __sb.Append(RaceCacheSigned== null ? "<null>" : RaceCacheSigned.ToString());
      }
      if (OpponentSelection != null && __isset.opponentSelection) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("OpponentSelection: ");
        __sb.Append(OpponentSelection== null ? "<null>" : OpponentSelection.ToString());
      }
      if (UseCarBoosters != null && __isset.useCarBoosters) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("UseCarBoosters: ");
        // The set is appended as an object, so its text comes from the set type's own ToString
        // rather than from formatting here.
        __sb.Append(UseCarBoosters);
      }
      if (PurchaseCarBoosters != null && __isset.purchaseCarBoosters) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("PurchaseCarBoosters: ");
        __sb.Append(PurchaseCarBoosters);
      }
      if (PurchaseCarBoostersPrice != null && __isset.purchaseCarBoostersPrice) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("PurchaseCarBoostersPrice: ");
        __sb.Append(PurchaseCarBoostersPrice== null ? "<null>" : PurchaseCarBoostersPrice.ToString());
      }
      __sb.Append(")");
      return __sb.ToString();
    }

  }

}
