/*
 * Carries a leaderboard query made of a distance, a list of car class tiers and a car ID, and
 * serializes it over a Thrift protocol. Setters flag each field in __isset, and Write, Equals,
 * GetHashCode and ToString honour only flagged fields. The tier list is nested. Read builds a
 * fresh list and has each CarClassTier read itself from the same protocol, and Write mirrors this
 * by writing a list header followed by each tier's own Write. Fields absent from the input keep
 * their previous values and flags.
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
  public partial class LeaderboardRequest : TBase
  {
    private Distance _distance;
    /// <summary>
    /// This list may be null even when it is flagged as set; Write and ToString then leave it out.
    /// </summary>
    private List<CarClassTier> _carClassTiers;
    private int _carId;

    public LeaderboardRequest() {
    }

    public Distance Distance {
      get { return _distance; }
      set { __isset.distance = true; this._distance = value; }
    }

    public List<CarClassTier> CarClassTiers {
      get { return _carClassTiers; }
      set { __isset.carClassTiers = true; this._carClassTiers = value; }
    }

    public int CarId {
      get { return _carId; }
      set { __isset.carId = true; this._carId = value; }
    }


    public Isset __isset;
    [Serializable]
    public struct Isset {
      public bool distance;
      public bool carClassTiers;
      public bool carId;
    }

    /// <summary>
    /// Loops until the Stop marker and dispatches on field ID. Mismatched wire types and unknown
    /// IDs are skipped, so input that has extra fields still reads.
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
              // The int is cast to Distance without a range check, so unnamed values pass through
              // unchanged.
              Distance = (Distance)iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 2:
            if (field.Type == TType.List) {
              {
                // A new list replaces any earlier one, so a repeated field 2 keeps only the last
                // list rather than appending to it.
                CarClassTiers = new List<CarClassTier>();
                TList _list1 = iprot.ReadListBegin();
                // The element count comes from the list header. Each CarClassTier consumes exactly
                // its own bytes, which leaves the protocol at the next element. A count of 0 gives
                // an empty list that is still flagged as set.
                for( int _i2 = 0; _i2 < _list1.Count; ++_i2)
                {
                  CarClassTier _elem3;
                  _elem3 = new CarClassTier();
                  _elem3.Read(iprot);
                  CarClassTiers.Add(_elem3);
                }
                iprot.ReadListEnd();
              }
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 3:
            if (field.Type == TType.I32) {
              CarId = iprot.ReadI32();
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
      TStruct struc = new TStruct("LeaderboardRequest");
      oprot.WriteStructBegin(struc);
      TField field = new TField();
      if (__isset.distance) {
        field.Name = "distance";
        field.Type = TType.I32;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32((int)Distance);
        oprot.WriteFieldEnd();
      }
      // This needs a non-null list as well as the flag. A flagged null list is written as absent,
      // so a reader will see the field unset.
      if (CarClassTiers != null && __isset.carClassTiers) {
        field.Name = "carClassTiers";
        field.Type = TType.List;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        {
          // The header declares struct elements and the current Count, which must match the number
          // of elements the loop below writes.
          oprot.WriteListBegin(new TList(TType.Struct, CarClassTiers.Count));
          foreach (CarClassTier _iter4 in CarClassTiers)
          {
            _iter4.Write(oprot);
          }
          oprot.WriteListEnd();
        }
        oprot.WriteFieldEnd();
      }
      if (__isset.carId) {
        field.Name = "carId";
        field.Type = TType.I32;
        field.ID = 3;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(CarId);
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    public override bool Equals(object that) {
      var other = that as LeaderboardRequest;
      if (other == null) return false;
      if (ReferenceEquals(this, other)) return true;
      return ((__isset.distance == other.__isset.distance) && ((!__isset.distance) || (System.Object.Equals(Distance, other.Distance))))
        && ((__isset.carClassTiers == other.__isset.carClassTiers) && ((!__isset.carClassTiers) || (TCollections.Equals(CarClassTiers, other.CarClassTiers))))
        && ((__isset.carId == other.__isset.carId) && ((!__isset.carId) || (System.Object.Equals(CarId, other.CarId))));
    }

    public override int GetHashCode() {
      int hashcode = 0;
      unchecked {
        hashcode = (hashcode * 397) ^ (!__isset.distance ? 0 : Distance.GetHashCode());
        // The tier list uses the same 397 fold through TCollections.GetHashCode. With only CarId =
        // 7 set, the result is 7, since an int hashes to itself.
        hashcode = (hashcode * 397) ^ (!__isset.carClassTiers ? 0 : TCollections.GetHashCode(CarClassTiers));
        hashcode = (hashcode * 397) ^ (!__isset.carId ? 0 : CarId.GetHashCode());
      }
      return hashcode;
    }

    public override string ToString() {
      var __sb = new TStringBuilder("LeaderboardRequest(");
      bool __first = true;
      if (__isset.distance) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("Distance: ");
        __sb.Append(Distance);
      }
      if (CarClassTiers != null && __isset.carClassTiers) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("CarClassTiers: ");
        __sb.Append(CarClassTiers);
      }
      if (__isset.carId) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("CarId: ");
        __sb.Append(CarId);
      }
      __sb.Append(")");
      return __sb.ToString();
    }

  }

}
