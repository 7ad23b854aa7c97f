/*
 * Holds a stage's race time in seconds, its start point id and a list of bonus points, serialised
 * under IDs 1 to 3. Setters raise flags in __isset, and Write, Equals, GetHashCode and ToString
 * honour those flags. Read sets the flags as matching fields arrive and skips the rest until Stop.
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
  public partial class DriftStageInfo : TBase
  {
    /// <summary>
    /// Stored as a plain int with no range check, so zero or negative values pass through Read and
    /// Write unchanged.
    /// </summary>
    private int _raceTimeInSeconds;
    private DriftRacePointId _startPointId;
    private List<DriftRaceBonusPoint> _bonusPoints;

    public DriftStageInfo() {
    }

    public int RaceTimeInSeconds {
      get { return _raceTimeInSeconds; }
      set { __isset.raceTimeInSeconds = true; this._raceTimeInSeconds = value; }
    }

    public DriftRacePointId StartPointId {
      get { return _startPointId; }
      set { __isset.startPointId = true; this._startPointId = value; }
    }

    public List<DriftRaceBonusPoint> BonusPoints {
      get { return _bonusPoints; }
      set { __isset.bonusPoints = true; this._bonusPoints = value; }
    }


    public Isset __isset;
    [Serializable]
    public struct Isset {
      public bool raceTimeInSeconds;
      public bool startPointId;
      public bool bonusPoints;
    }

    /// <summary>
    /// Fields absent from the stream keep their current value and flag. Only fields that actually
    /// arrive are overwritten.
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
              RaceTimeInSeconds = iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 2:
            if (field.Type == TType.I32) {
              // The wire int is cast to DriftRacePointId without checking it against the enum's
              // names, so an unknown id survives a round trip intact.
              StartPointId = (DriftRacePointId)iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 3:
            if (field.Type == TType.List) {
              // The list is allocated and flagged before its header is read, so a count of 0 still
              // leaves an empty, flagged list.
              BonusPoints = new List<DriftRaceBonusPoint>();
              {
                TList _list1 = iprot.ReadListBegin();
                for(int _i2 = 0; _i2 < _list1.Count; ++_i2)
                {
                  DriftRaceBonusPoint _elem3 = new DriftRaceBonusPoint();
                  _elem3.Read(iprot);
                  BonusPoints.Add(_elem3);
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
      TStruct struc = new TStruct("DriftStageInfo");
      oprot.WriteStructBegin(struc);
      TField field = new TField();
      // RaceTimeInSeconds is written whenever it is flagged, including a value of 0. A sender can
      // therefore state 0 explicitly instead of leaving the field out.
      if (__isset.raceTimeInSeconds) {
        field.Name = "raceTimeInSeconds";
        field.Type = TType.I32;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(RaceTimeInSeconds);
        oprot.WriteFieldEnd();
      }
      if (__isset.startPointId) {
        field.Name = "startPointId";
        field.Type = TType.I32;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32((int)StartPointId);
        oprot.WriteFieldEnd();
      }
      // BonusPoints needs both its flag and a non-null list. A flagged null list is skipped here
      // and in ToString but still counts as set in Equals.
      if (BonusPoints != null && __isset.bonusPoints) {
        field.Name = "bonusPoints";
        field.Type = TType.List;
        field.ID = 3;
        oprot.WriteFieldBegin(field);
        {
          oprot.WriteListBegin(new TList(TType.Struct, BonusPoints.Count));
          foreach (DriftRaceBonusPoint _iter4 in BonusPoints)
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
      var other = that as DriftStageInfo;
      if (other == null) return false;
      if (ReferenceEquals(this, other)) return true;
      // Int and enum fields compare through boxed Object.Equals, and the list compares through
      // TCollections.Equals. A flagged field never equals an unflagged one, even when both hold 0.
      return ((__isset.raceTimeInSeconds == other.__isset.raceTimeInSeconds) && ((!__isset.raceTimeInSeconds) || (System.Object.Equals(RaceTimeInSeconds, other.RaceTimeInSeconds))))
        && ((__isset.startPointId == other.__isset.startPointId) && ((!__isset.startPointId) || (System.Object.Equals(StartPointId, other.StartPointId))))
        && ((__isset.bonusPoints == other.__isset.bonusPoints) && ((!__isset.bonusPoints) || (TCollections.Equals(BonusPoints, other.BonusPoints))));
    }

    public override int GetHashCode() {
      int hashcode = 0;
      unchecked {
        // Example with only RaceTimeInSeconds = 60 set: 0^60 = 60, then 60*397 = 23820, then
        // 23820*397 = 9456540. An int hashes to itself, and unset fields XOR in 0.
        hashcode = (hashcode * 397) ^ (!__isset.raceTimeInSeconds ? 0 : RaceTimeInSeconds.GetHashCode());
        hashcode = (hashcode * 397) ^ (!__isset.startPointId ? 0 : StartPointId.GetHashCode());
        hashcode = (hashcode * 397) ^ (!__isset.bonusPoints ? 0 : TCollections.GetHashCode(BonusPoints));
      }
      return hashcode;
    }

    public override string ToString() {
      var __sb = new TStringBuilder("DriftStageInfo(");
      bool __first = true;
      // Fields print in ID order. With all three set the output reads
      // "DriftStageInfo(RaceTimeInSeconds: 60, StartPointId: …, BonusPoints: …)".
      if (__isset.raceTimeInSeconds) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("RaceTimeInSeconds: ");
        __sb.Append(RaceTimeInSeconds);
      }
      if (__isset.startPointId) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("StartPointId: ");
        __sb.Append(StartPointId);
      }
      if (BonusPoints != null && __isset.bonusPoints) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("BonusPoints: ");
        __sb.Append(BonusPoints);
      }
      __sb.Append(")");
      return __sb.ToString();
    }

  }

}
