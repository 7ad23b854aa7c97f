/*
 * Describes one car's standing within an event, mapped to Thrift field IDs 1 through 10:
 * identifiers, rank, race counts, best time, award stats, a special prize, per-place prizes and a
 * list of stage numbers. Each property setter raises the matching __isset flag, and every other
 * member keys off those flags. Write emits only flagged fields, and for reference types only
 * non-null ones. Equals and GetHashCode consider only flagged fields, and ToString prints only
 * them. Nested structs and list elements are decoded and encoded by their own Read and Write, so
 * this class controls only the outer framing and field order.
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
  public partial class CarIntroStats : TBase
  {
    /// <summary>
    /// Backing fields. Assigning them directly bypasses __isset, so the value stays invisible to
    /// Write, Equals, GetHashCode and ToString.
    /// </summary>
    private int _eventId;
    private int _carId;
    private int _rank;
    private int _completedRaces;
    private int _allRaces;
    private int _bestRaceTime;
    private EventAwardStats _eventAwardStats;
    private Prize _specialPrize;
    private List<PlacePrize> _placePrizes;
    private List<int> _eventStagesNumbers;

    /// <summary>
    /// Leaves every flag false and every reference null, so nothing is sent for a fresh object
    /// until properties are assigned.
    /// </summary>
    public CarIntroStats() {
    }

    public int EventId {
      get { return _eventId; }
      set { __isset.eventId = true; this._eventId = value; }
    }

    public int CarId {
      get { return _carId; }
      set { __isset.carId = true; this._carId = value; }
    }

    public int Rank {
      get { return _rank; }
      set { __isset.rank = true; this._rank = value; }
    }

    public int CompletedRaces {
      get { return _completedRaces; }
      set { __isset.completedRaces = true; this._completedRaces = value; }
    }

    public int AllRaces {
      get { return _allRaces; }
      set { __isset.allRaces = true; this._allRaces = value; }
    }

    public int BestRaceTime {
      get { return _bestRaceTime; }
      set { __isset.bestRaceTime = true; this._bestRaceTime = value; }
    }

    public EventAwardStats EventAwardStats {
      get { return _eventAwardStats; }
      set { __isset.eventAwardStats = true; this._eventAwardStats = value; }
    }

    public Prize SpecialPrize {
      get { return _specialPrize; }
      set { __isset.specialPrize = true; this._specialPrize = value; }
    }

    /// <summary>
    /// Replacing the list through the setter marks it set. Mutating the returned list in place
    /// changes what Write and Equals see without touching __isset.
    /// </summary>
    public List<PlacePrize> PlacePrizes {
      get { return _placePrizes; }
      set { __isset.placePrizes = true; this._placePrizes = value; }
    }

    public List<int> EventStagesNumbers {
      get { return _eventStagesNumbers; }
      set { __isset.eventStagesNumbers = true; this._eventStagesNumbers = value; }
    }


    /// <summary>
    /// One flag per field. Read raises only the flags of fields that arrive with the expected type.
    /// </summary>
    public Isset __isset;
    [Serializable]
    public struct Isset {
      public bool eventId;
      public bool carId;
      public bool rank;
      public bool completedRaces;
      public bool allRaces;
      public bool bestRaceTime;
      public bool eventAwardStats;
      public bool specialPrize;
      public bool placePrizes;
      public bool eventStagesNumbers;
    }

    /// <summary>
    /// Fields may arrive in any order because the switch dispatches on ID. A field with an unknown
    /// ID, or with a type other than the expected one, is passed to TProtocolUtil.Skip so the
    /// stream stays aligned on the next field header.
    /// </summary>
    public void Read (TProtocol iprot)
    {
      iprot.ReadStructBegin();
      while (true)
      {
        TField field = iprot.ReadFieldBegin();
        // A Stop-type field header is the only exit from the loop.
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
            if (field.Type == TType.I32) {
              CarId = iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 3:
            if (field.Type == TType.I32) {
              Rank = iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 4:
            if (field.Type == TType.I32) {
              CompletedRaces = iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 5:
            if (field.Type == TType.I32) {
              AllRaces = iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 6:
            if (field.Type == TType.I32) {
              BestRaceTime = iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          // Nested structs are freshly allocated before reading, so a repeated field ID replaces
          // the earlier value rather than merging with it.
          case 7:
            if (field.Type == TType.Struct) {
              EventAwardStats = new EventAwardStats();
              EventAwardStats.Read(iprot);
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 8:
            if (field.Type == TType.Struct) {
              SpecialPrize = new Prize();
              SpecialPrize.Read(iprot);
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          // The list is created before ReadListBegin, so even an empty incoming list marks
          // PlacePrizes as set. Elements are then read one by one for the count the header gives.
          case 9:
            if (field.Type == TType.List) {
              PlacePrizes = new List<PlacePrize>();
              {
                TList _list1 = iprot.ReadListBegin();
                for(int _i2 = 0; _i2 < _list1.Count; ++_i2)
                {
                  PlacePrize _elem3 = new PlacePrize();
                  _elem3.Read(iprot);
                  PlacePrizes.Add(_elem3);
                }
                iprot.ReadListEnd();
              }
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          // Stage numbers are bare I32 values read inline. For a header Count of 3 the loop calls
          // ReadI32 three times and adds the values in the order received.
          case 10:
            if (field.Type == TType.List) {
              EventStagesNumbers = new List<int>();
              {
                TList _list4 = iprot.ReadListBegin();
                for(int _i5 = 0; _i5 < _list4.Count; ++_i5)
                {
                  int _elem6 = iprot.ReadI32();
                  EventStagesNumbers.Add(_elem6);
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
        // ReadFieldEnd runs after every field, skipped ones included, to keep the protocol's field
        // framing balanced.
        iprot.ReadFieldEnd();
      }
      iprot.ReadStructEnd();
    }

    /// <summary>
    /// Fields are written in ascending ID order, each only when flagged. Value fields such as Rank
    /// go out even when 0 if they were set. EventAwardStats, SpecialPrize and the two lists also
    /// need a non-null reference.
    /// </summary>
    public void Write(TProtocol oprot) {
      TStruct struc = new TStruct("CarIntroStats");
      oprot.WriteStructBegin(struc);
      // One TField instance is reused. Name, Type and ID are all overwritten before each
      // WriteFieldBegin, so nothing carries over from the previous field.
      TField field = new TField();
      if (__isset.eventId) {
        field.Name = "eventId";
        field.Type = TType.I32;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(EventId);
        oprot.WriteFieldEnd();
      }
      if (__isset.carId) {
        field.Name = "carId";
        field.Type = TType.I32;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(CarId);
        oprot.WriteFieldEnd();
      }
      if (__isset.rank) {
        field.Name = "rank";
        field.Type = TType.I32;
        field.ID = 3;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(Rank);
        oprot.WriteFieldEnd();
      }
      if (__isset.completedRaces) {
        field.Name = "completedRaces";
        field.Type = TType.I32;
        field.ID = 4;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(CompletedRaces);
        oprot.WriteFieldEnd();
      }
      if (__isset.allRaces) {
        field.Name = "allRaces";
        field.Type = TType.I32;
        field.ID = 5;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(AllRaces);
        oprot.WriteFieldEnd();
      }
      if (__isset.bestRaceTime) {
        field.Name = "bestRaceTime";
        field.Type = TType.I32;
        field.ID = 6;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(BestRaceTime);
        oprot.WriteFieldEnd();
      }
      // Reference fields combine the flag with a null check. A null assigned through the setter is
      // skipped on output, while Equals still treats it as set.
      if (EventAwardStats != null && __isset.eventAwardStats) {
        field.Name = "eventAwardStats";
        field.Type = TType.Struct;
        field.ID = 7;
        oprot.WriteFieldBegin(field);
        EventAwardStats.Write(oprot);
        oprot.WriteFieldEnd();
      }
      if (SpecialPrize != null && __isset.specialPrize) {
        field.Name = "specialPrize";
        field.Type = TType.Struct;
        field.ID = 8;
        oprot.WriteFieldBegin(field);
        SpecialPrize.Write(oprot);
        oprot.WriteFieldEnd();
      }
      if (PlacePrizes != null && __isset.placePrizes) {
        field.Name = "placePrizes";
        field.Type = TType.List;
        field.ID = 9;
        oprot.WriteFieldBegin(field);
        {
          // The list header carries the element type and Count up front, so the reader learns how
          // many PlacePrize structs follow before any is written.
          oprot.WriteListBegin(new TList(TType.Struct, PlacePrizes.Count));
          foreach (PlacePrize _iter7 in PlacePrizes)
          {
            _iter7.Write(oprot);
          }
          oprot.WriteListEnd();
        }
        oprot.WriteFieldEnd();
      }
      if (EventStagesNumbers != null && __isset.eventStagesNumbers) {
        field.Name = "eventStagesNumbers";
        field.Type = TType.List;
        field.ID = 10;
        oprot.WriteFieldBegin(field);
        {
          // Declares I32 elements, each written with WriteI32, mirroring how case 10 reads them
          // back.
          oprot.WriteListBegin(new TList(TType.I32, EventStagesNumbers.Count));
          foreach (int _iter8 in EventStagesNumbers)
          {
            oprot.WriteI32(_iter8);
          }
          oprot.WriteListEnd();
        }
        oprot.WriteFieldEnd();
      }
      // The Stop marker ends the struct. Without it, the reader's loop would consume the following
      // bytes as another field header.
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    /// <summary>
    /// Each pair of fields must first agree on whether it is set, and only then on value, so an
    /// object with Rank unset differs from one with Rank = 0. Lists compare by contents via
    /// TCollections.Equals, and nested structs via their own Equals through Object.Equals.
    /// </summary>
    public override bool Equals(object that) {
      var other = that as CarIntroStats;
      if (other == null) return false;
      if (ReferenceEquals(this, other)) return true;
      return ((__isset.eventId == other.__isset.eventId) && ((!__isset.eventId) || (System.Object.Equals(EventId, other.EventId))))
        && ((__isset.carId == other.__isset.carId) && ((!__isset.carId) || (System.Object.Equals(CarId, other.CarId))))
        && ((__isset.rank == other.__isset.rank) && ((!__isset.rank) || (System.Object.Equals(Rank, other.Rank))))
        && ((__isset.completedRaces == other.__isset.completedRaces) && ((!__isset.completedRaces) || (System.Object.Equals(CompletedRaces, other.CompletedRaces))))
        && ((__isset.allRaces == other.__isset.allRaces) && ((!__isset.allRaces) || (System.Object.Equals(AllRaces, other.AllRaces))))
        && ((__isset.bestRaceTime == other.__isset.bestRaceTime) && ((!__isset.bestRaceTime) || (System.Object.Equals(BestRaceTime, other.BestRaceTime))))
        && ((__isset.eventAwardStats == other.__isset.eventAwardStats) && ((!__isset.eventAwardStats) || (System.Object.Equals(EventAwardStats, other.EventAwardStats))))
        && ((__isset.specialPrize == other.__isset.specialPrize) && ((!__isset.specialPrize) || (System.Object.Equals(SpecialPrize, other.SpecialPrize))))
        && ((__isset.placePrizes == other.__isset.placePrizes) && ((!__isset.placePrizes) || (TCollections.Equals(PlacePrizes, other.PlacePrizes))))
        && ((__isset.eventStagesNumbers == other.__isset.eventStagesNumbers) && ((!__isset.eventStagesNumbers) || (TCollections.Equals(EventStagesNumbers, other.EventStagesNumbers))));
    }

    /// <summary>
    /// Folds ten slots in field order as hash = hash * 397 ^ value, with 0 for unset fields. With
    /// only EventId = 1 and CarId = 2 set, step one gives 1 and step two gives 397 ^ 2 = 399. Each
    /// remaining slot multiplies by 397 again, wrapping under unchecked.
    /// </summary>
    public override int GetHashCode() {
      int hashcode = 0;
      unchecked {
        hashcode = (hashcode * 397) ^ (!__isset.eventId ? 0 : EventId.GetHashCode());
        hashcode = (hashcode * 397) ^ (!__isset.carId ? 0 : CarId.GetHashCode());
        hashcode = (hashcode * 397) ^ (!__isset.rank ? 0 : Rank.GetHashCode());
        hashcode = (hashcode * 397) ^ (!__isset.completedRaces ? 0 : CompletedRaces.GetHashCode());
        hashcode = (hashcode * 397) ^ (!__isset.allRaces ? 0 : AllRaces.GetHashCode());
        hashcode = (hashcode * 397) ^ (!__isset.bestRaceTime ? 0 : BestRaceTime.GetHashCode());
        hashcode = (hashcode * 397) ^ (!__isset.eventAwardStats ? 0 : EventAwardStats.GetHashCode());
        hashcode = (hashcode * 397) ^ (!__isset.specialPrize ? 0 : SpecialPrize.GetHashCode());
        hashcode = (hashcode * 397) ^ (!__isset.placePrizes ? 0 : TCollections.GetHashCode(PlacePrizes));
        hashcode = (hashcode * 397) ^ (!__isset.eventStagesNumbers ? 0 : TCollections.GetHashCode(EventStagesNumbers));
      }
      return hashcode;
    }

    /// <summary>
    /// Builds a parenthesized, comma-separated list of Name: value pairs for set fields only, using
    /// __first to place the separators. With nothing set, the result is CarIntroStats().
    /// </summary>
    public override string ToString() {
      var __sb = new TStringBuilder("CarIntroStats(");
      bool __first = true;
      if (__isset.eventId) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("EventId: ");
        __sb.Append(EventId);
      }
      if (__isset.carId) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("CarId: ");
        __sb.Append(CarId);
      }
      if (__isset.rank) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("Rank: ");
        __sb.Append(Rank);
      }
      if (__isset.completedRaces) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("CompletedRaces: ");
        __sb.Append(CompletedRaces);
      }
      if (__isset.allRaces) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("AllRaces: ");
        __sb.Append(AllRaces);
      }
      if (__isset.bestRaceTime) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("BestRaceTime: ");
        __sb.Append(BestRaceTime);
      }
      if (EventAwardStats != null && __isset.eventAwardStats) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("EventAwardStats: ");
        __sb.Append(EventAwardStats== null ? "<null>" : EventAwardStats.ToString());
      }
      if (SpecialPrize != null && __isset.specialPrize) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("SpecialPrize: ");
        __sb.Append(SpecialPrize== null ? "<null>" : SpecialPrize.ToString());
      }
      if (PlacePrizes != null && __isset.placePrizes) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("PlacePrizes: ");
        __sb.Append(PlacePrizes);
      }
      if (EventStagesNumbers != null && __isset.eventStagesNumbers) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("EventStagesNumbers: ");
        __sb.Append(EventStagesNumbers);
      }
      __sb.Append(")");
      return __sb.ToString();
    }

  }

}
