/*
 * Holds a timestamp, a funds amount, a list of RaceCacheCostAndAward entries, the player's
 * CarDetails and a set of CarBooster values, and moves them to and from a Thrift protocol stream.
 * Each setter raises an __isset flag. Write sends only flagged fields, and reference fields must
 * also be non-null. Read fills fields through the setters, skipping any unknown ID or unexpected
 * wire type. Equals, GetHashCode and ToString look only at flagged fields, so unset values never
 * affect comparison or output.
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
  public partial class RaceCache : TBase
  {
    /// <summary>
    /// The only 64-bit field in these types; it travels as I64 under field ID 1.
    /// </summary>
    private long _timestamp;
    private int _fundsAward;
    private List<RaceCacheCostAndAward> _raceAwards;
    private CarDetails _playerCarDetails;
    /// <summary>
    /// A set, so a CarBooster value can appear at most once; on the wire each element is its
    /// underlying I32.
    /// </summary>
    private THashSet<CarBooster> _useCarBoosters;

    public RaceCache() {
    }

    public long Timestamp {
      get { return _timestamp; }
      set { __isset.timestamp = true; this._timestamp = value; }
    }

    public int FundsAward {
      get { return _fundsAward; }
      set { __isset.fundsAward = true; this._fundsAward = value; }
    }

    public List<RaceCacheCostAndAward> RaceAwards {
      get { return _raceAwards; }
      set { __isset.raceAwards = true; this._raceAwards = value; }
    }

    public CarDetails PlayerCarDetails {
      get { return _playerCarDetails; }
      set { __isset.playerCarDetails = true; this._playerCarDetails = value; }
    }

    public THashSet<CarBooster> UseCarBoosters {
      get { return _useCarBoosters; }
      // Assigning null still raises the flag, but Write and ToString skip the field while it is
      // null.
      set { __isset.useCarBoosters = true; this._useCarBoosters = value; }
    }


    /// <summary>
    /// Presence flags, all false on a new instance; within this class only the setters raise them.
    /// </summary>
    public Isset __isset;
    [Serializable]
    public struct Isset {
      public bool timestamp;
      public bool fundsAward;
      public bool raceAwards;
      public bool playerCarDetails;
      public bool useCarBoosters;
    }

    /// <summary>
    /// Reads until the stop marker without resetting anything first, so fields missing from the
    /// stream keep their previous values and flags.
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
            // Only an I64 is accepted here; a field 1 sent with another type is skipped, leaving
            // Timestamp as it was.
            if (field.Type == TType.I64) {
              Timestamp = iprot.ReadI64();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 2:
            if (field.Type == TType.I32) {
              FundsAward = iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 3:
            if (field.Type == TType.List) {
              // A fresh list replaces any earlier one; each element is a full
              // RaceCacheCostAndAward read by its own Read.
              RaceAwards = new List<RaceCacheCostAndAward>();
              {
                TList _list1 = iprot.ReadListBegin();
                for(int _i2 = 0; _i2 < _list1.Count; ++_i2)
                {
                  RaceCacheCostAndAward _elem3 = new RaceCacheCostAndAward();
                  _elem3.Read(iprot);
                  RaceAwards.Add(_elem3);
                }
                iprot.ReadListEnd();
              }
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 4:
            if (field.Type == TType.Struct) {
              PlayerCarDetails = new CarDetails();
              PlayerCarDetails.Read(iprot);
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 5:
            if (field.Type == TType.Set) {
              // Each time field 5 is read, a new set replaces the previous one.
              UseCarBoosters = new THashSet<CarBooster>();
              {
                TSet _set4 = iprot.ReadSetBegin();
                for(int _i5 = 0; _i5 < _set4.Count; ++_i5)
                {
                  // The cast does not check that the integer is a defined CarBooster member. Add
                  // ignores duplicates, so three wire elements 2, 2, 5 leave a set of Count 2.
                  CarBooster _elem6 = (CarBooster)iprot.ReadI32();
                  UseCarBoosters.Add(_elem6);
                }
                iprot.ReadSetEnd();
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

    /// <summary>
    /// Emits flagged fields in ID order, with the non-null check on the list, struct and set. The
    /// same TField is reused for each header, and the stop marker closes the struct.
    /// </summary>
    public void Write(TProtocol oprot) {
      TStruct struc = new TStruct("RaceCache");
      oprot.WriteStructBegin(struc);
      TField field = new TField();
      if (__isset.timestamp) {
        field.Name = "timestamp";
        field.Type = TType.I64;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        oprot.WriteI64(Timestamp);
        oprot.WriteFieldEnd();
      }
      if (__isset.fundsAward) {
        field.Name = "fundsAward";
        field.Type = TType.I32;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(FundsAward);
        oprot.WriteFieldEnd();
      }
      if (RaceAwards != null && __isset.raceAwards) {
        field.Name = "raceAwards";
        field.Type = TType.List;
        field.ID = 3;
        oprot.WriteFieldBegin(field);
        {
          oprot.WriteListBegin(new TList(TType.Struct, RaceAwards.Count));
          foreach (RaceCacheCostAndAward _iter7 in RaceAwards)
          {
            _iter7.Write(oprot);
          }
          oprot.WriteListEnd();
        }
        oprot.WriteFieldEnd();
      }
      if (PlayerCarDetails != null && __isset.playerCarDetails) {
        field.Name = "playerCarDetails";
        field.Type = TType.Struct;
        field.ID = 4;
        oprot.WriteFieldBegin(field);
        PlayerCarDetails.Write(oprot);
        oprot.WriteFieldEnd();
      }
      if (UseCarBoosters != null && __isset.useCarBoosters) {
        field.Name = "useCarBoosters";
        field.Type = TType.Set;
        field.ID = 5;
        oprot.WriteFieldBegin(field);
        {
          // The header count comes from the set itself, so after de-duplication it matches the
          // elements written; they follow in the set's enumeration order.
          oprot.WriteSetBegin(new TSet(TType.I32, UseCarBoosters.Count));
          foreach (CarBooster _iter8 in UseCarBoosters)
          {
            oprot.WriteI32((int)_iter8);
          }
          oprot.WriteSetEnd();
        }
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    /// <summary>
    /// Equal when every flag matches and each set field matches: the list and set through
    /// TCollections.Equals, CarDetails through its own Equals.
    /// </summary>
    public override bool Equals(object that) {
      var other = that as RaceCache;
      if (other == null) return false;
      if (ReferenceEquals(this, other)) return true;
      return ((__isset.timestamp == other.__isset.timestamp) && ((!__isset.timestamp) || (System.Object.Equals(Timestamp, other.Timestamp))))
        && ((__isset.fundsAward == other.__isset.fundsAward) && ((!__isset.fundsAward) || (System.Object.Equals(FundsAward, other.FundsAward))))
        && ((__isset.raceAwards == other.__isset.raceAwards) && ((!__isset.raceAwards) || (TCollections.Equals(RaceAwards, other.RaceAwards))))
        && ((__isset.playerCarDetails == other.__isset.playerCarDetails) && ((!__isset.playerCarDetails) || (System.Object.Equals(PlayerCarDetails, other.PlayerCarDetails))))
        && ((__isset.useCarBoosters == other.__isset.useCarBoosters) && ((!__isset.useCarBoosters) || (TCollections.Equals(UseCarBoosters, other.UseCarBoosters))));
    }

    /// <summary>
    /// Same 397-multiply-and-XOR fold as the other types, in ID order, with 0 for each unset field.
    /// Timestamp contributes its long's GetHashCode.
    /// </summary>
    public override int GetHashCode() {
      int hashcode = 0;
      unchecked {
        hashcode = (hashcode * 397) ^ (!__isset.timestamp ? 0 : Timestamp.GetHashCode());
        hashcode = (hashcode * 397) ^ (!__isset.fundsAward ? 0 : FundsAward.GetHashCode());
        hashcode = (hashcode * 397) ^ (!__isset.raceAwards ? 0 : TCollections.GetHashCode(RaceAwards));
        hashcode = (hashcode * 397) ^ (!__isset.playerCarDetails ? 0 : PlayerCarDetails.GetHashCode());
        hashcode = (hashcode * 397) ^ (!__isset.useCarBoosters ? 0 : TCollections.GetHashCode(UseCarBoosters));
      }
      return hashcode;
    }

    /// <summary>
    /// Prints flagged fields in ID order as "Name: value", comma-separated inside "RaceCache(" and
    /// ")". Example: with only FundsAward = 250 set, the result is "RaceCache(FundsAward: 250)".
    /// </summary>
    public override string ToString() {
      var __sb = new TStringBuilder("RaceCache(");
      bool __first = true;
      if (__isset.timestamp) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("Timestamp: ");
        __sb.Append(Timestamp);
      }
      if (__isset.fundsAward) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("FundsAward: ");
        __sb.Append(FundsAward);
      }
      if (RaceAwards != null && __isset.raceAwards) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("RaceAwards: ");
        __sb.Append(RaceAwards);
      }
      if (PlayerCarDetails != null && __isset.playerCarDetails) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("PlayerCarDetails: ");
        __sb.Append(PlayerCarDetails== null ? "<null>" : PlayerCarDetails.ToString());
      }
      if (UseCarBoosters != null && __isset.useCarBoosters) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("UseCarBoosters: ");
        __sb.Append(UseCarBoosters);
      }
      __sb.Append(")");
      return __sb.ToString();
    }

  }

}
