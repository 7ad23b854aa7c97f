/*
 * Holds the outcome of a drift race (its RaceTrack, a total score and an ordered list of
 * DriftRaceTrackingPoint samples) and serializes it over a Thrift protocol. Property setters flag
 * fields in __isset, and Write, Equals, GetHashCode and ToString consult only flagged fields. Each
 * tracking point reads and writes itself, so the whole nested list travels inside this struct's
 * single field 3.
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
  public partial class DriftRaceDetails : TBase
  {
    private RaceTrack _raceTrack;
    private int _totalScore;
    private List<DriftRaceTrackingPoint> _trackingPoints;

    public DriftRaceDetails() {
    }

    public RaceTrack RaceTrack {
      get { return _raceTrack; }
      set { __isset.raceTrack = true; this._raceTrack = value; }
    }

    public int TotalScore {
      get { return _totalScore; }
      set { __isset.totalScore = true; this._totalScore = value; }
    }

    public List<DriftRaceTrackingPoint> TrackingPoints {
      get { return _trackingPoints; }
      set { __isset.trackingPoints = true; this._trackingPoints = value; }
    }


    /// <summary>
    /// Value-type flags, all false on a new instance. A cleared flag drops that field from Write
    /// and Equals even if a value remains.
    /// </summary>
    public Isset __isset;
    [Serializable]
    public struct Isset {
      public bool raceTrack;
      public bool totalScore;
      public bool trackingPoints;
    }

    /// <summary>
    /// Reads fields until the Stop marker; unknown IDs and wrong wire types are skipped. Nothing is
    /// cleared first, so reading into a used object keeps any field the stream lacks.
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
              // The I32 is cast to RaceTrack without a range check, so unnamed values pass through
              // unchanged.
              RaceTrack = (RaceTrack)iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 2:
            if (field.Type == TType.I32) {
              TotalScore = iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 3:
            if (field.Type == TType.List) {
              {
                // A new list is made each time and elements are appended in wire order, so the
                // list order matches the sender's. A header count of 0 yields an empty but flagged
                // list.
                TrackingPoints = new List<DriftRaceTrackingPoint>();
                TList _list1 = iprot.ReadListBegin();
                for( int _i2 = 0; _i2 < _list1.Count; ++_i2)
                {
                  DriftRaceTrackingPoint _elem3;
                  _elem3 = new DriftRaceTrackingPoint();
                  _elem3.Read(iprot);
                  TrackingPoints.Add(_elem3);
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
      TStruct struc = new TStruct("DriftRaceDetails");
      oprot.WriteStructBegin(struc);
      TField field = new TField();
      if (__isset.raceTrack) {
        field.Name = "raceTrack";
        field.Type = TType.I32;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32((int)RaceTrack);
        oprot.WriteFieldEnd();
      }
      if (__isset.totalScore) {
        field.Name = "totalScore";
        field.Type = TType.I32;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(TotalScore);
        oprot.WriteFieldEnd();
      }
      // A flagged but null list is not written. Otherwise the header carries element type Struct
      // and the count, and then each point writes itself.
      if (TrackingPoints != null && __isset.trackingPoints) {
        field.Name = "trackingPoints";
        field.Type = TType.List;
        field.ID = 3;
        oprot.WriteFieldBegin(field);
        {
          oprot.WriteListBegin(new TList(TType.Struct, TrackingPoints.Count));
          foreach (DriftRaceTrackingPoint _iter4 in TrackingPoints)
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
      var other = that as DriftRaceDetails;
      if (other == null) return false;
      if (ReferenceEquals(this, other)) return true;
      // TCollections.Equals compares the two lists element by element rather than by reference, so
      // separately read copies of the same data compare equal.
      return ((__isset.raceTrack == other.__isset.raceTrack) && ((!__isset.raceTrack) || (System.Object.Equals(RaceTrack, other.RaceTrack))))
        && ((__isset.totalScore == other.__isset.totalScore) && ((!__isset.totalScore) || (System.Object.Equals(TotalScore, other.TotalScore))))
        && ((__isset.trackingPoints == other.__isset.trackingPoints) && ((!__isset.trackingPoints) || (TCollections.Equals(TrackingPoints, other.TrackingPoints))));
    }

    public override int GetHashCode() {
      int hashcode = 0;
      unchecked {
        // Example: with only TotalScore = 5 set, the steps give 0, then 0*397 ^ 5 = 5, then 5*397
        // ^ 0 = 1985.
        hashcode = (hashcode * 397) ^ (!__isset.raceTrack ? 0 : RaceTrack.GetHashCode());
        hashcode = (hashcode * 397) ^ (!__isset.totalScore ? 0 : TotalScore.GetHashCode());
        hashcode = (hashcode * 397) ^ (!__isset.trackingPoints ? 0 : TCollections.GetHashCode(TrackingPoints));
      }
      return hashcode;
    }

    public override string ToString() {
      var __sb = new TStringBuilder("DriftRaceDetails(");
      bool __first = true;
      // The TrackingPoints list is handed to Append whole rather than point by point.
      if (__isset.raceTrack) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("RaceTrack: ");
        __sb.Append(RaceTrack);
      }
      if (__isset.totalScore) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("TotalScore: ");
        __sb.Append(TotalScore);
      }
      if (TrackingPoints != null && __isset.trackingPoints) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("TrackingPoints: ");
        __sb.Append(TrackingPoints);
      }
      __sb.Append(")");
      return __sb.ToString();
    }

  }

}
