/*
 * Describes a crew racer's current work: a favourite car class tier, a work length in seconds and
 * a cooldown end time, all carried as 32-bit integers over Thrift. Every setter raises a bit in
 * __isset, and that bit governs what Write sends, what Equals compares and what GetHashCode mixes
 * in. Read accepts fields 1 to 3 only as I32 and skips anything else.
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
  public partial class CrewRacerWork : TBase
  {
    /// <summary>
    /// Holds the raw value read from the wire. The cast in Read accepts any integer, whether or not
    /// it names a tier.
    /// </summary>
    private CarClassTierCode _favoriteClass;
    private int _workTimeInSeconds;
    /// <summary>
    /// Kept as a 32-bit int, matching the I32 wire type used for it in Read and Write.
    /// </summary>
    private int _workCooldownEndTime;

    public CrewRacerWork() {
    }

    public CarClassTierCode FavoriteClass {
      get { return _favoriteClass; }
      set { __isset.favoriteClass = true; this._favoriteClass = value; }
    }

    public int WorkTimeInSeconds {
      get { return _workTimeInSeconds; }
      set { __isset.workTimeInSeconds = true; this._workTimeInSeconds = value; }
    }

    public int WorkCooldownEndTime {
      get { return _workCooldownEndTime; }
      set { __isset.workCooldownEndTime = true; this._workCooldownEndTime = value; }
    }


    /// <summary>
    /// This is a public struct, so callers can clear a bit to drop a field from the next Write
    /// without changing its backing value.
    /// </summary>
    public Isset __isset;
    [Serializable]
    public struct Isset {
      public bool favoriteClass;
      public bool workTimeInSeconds;
      public bool workCooldownEndTime;
    }

    public void Read (TProtocol iprot)
    {
      iprot.ReadStructBegin();
      while (true)
      {
        // A stream that lacks some fields leaves those properties and their flags as they were
        // before Read was called.
        TField field = iprot.ReadFieldBegin();
        if (field.Type == TType.Stop) { 
          break;
        }
        switch (field.ID)
        {
          case 1:
            if (field.Type == TType.I32) {
              FavoriteClass = (CarClassTierCode)iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 2:
            if (field.Type == TType.I32) {
              WorkTimeInSeconds = iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 3:
            if (field.Type == TType.I32) {
              WorkCooldownEndTime = iprot.ReadI32();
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
      TStruct struc = new TStruct("CrewRacerWork");
      oprot.WriteStructBegin(struc);
      TField field = new TField();
      // Flagged fields are written in ID order 1, 2, 3, and each is closed by WriteFieldEnd before
      // the next begins.
      if (__isset.favoriteClass) {
        field.Name = "favoriteClass";
        field.Type = TType.I32;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32((int)FavoriteClass);
        oprot.WriteFieldEnd();
      }
      if (__isset.workTimeInSeconds) {
        field.Name = "workTimeInSeconds";
        field.Type = TType.I32;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(WorkTimeInSeconds);
        oprot.WriteFieldEnd();
      }
      if (__isset.workCooldownEndTime) {
        field.Name = "workCooldownEndTime";
        field.Type = TType.I32;
        field.ID = 3;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(WorkCooldownEndTime);
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    public override bool Equals(object that) {
      var other = that as CrewRacerWork;
      if (other == null) return false;
      if (ReferenceEquals(this, other)) return true;
      // An unset field never makes two objects differ, even if the backing values do. A set field
      // must match in both flag and value.
      return ((__isset.favoriteClass == other.__isset.favoriteClass) && ((!__isset.favoriteClass) || (System.Object.Equals(FavoriteClass, other.FavoriteClass))))
        && ((__isset.workTimeInSeconds == other.__isset.workTimeInSeconds) && ((!__isset.workTimeInSeconds) || (System.Object.Equals(WorkTimeInSeconds, other.WorkTimeInSeconds))))
        && ((__isset.workCooldownEndTime == other.__isset.workCooldownEndTime) && ((!__isset.workCooldownEndTime) || (System.Object.Equals(WorkCooldownEndTime, other.WorkCooldownEndTime))));
    }

    public override int GetHashCode() {
      int hashcode = 0;
      unchecked {
        // Worked case: with only WorkTimeInSeconds = 60 set, the steps give 0, then 0 * 397 ^ 60 =
        // 60, then 60 * 397 ^ 0 = 23820.
        hashcode = (hashcode * 397) ^ (!__isset.favoriteClass ? 0 : FavoriteClass.GetHashCode());
        hashcode = (hashcode * 397) ^ (!__isset.workTimeInSeconds ? 0 : WorkTimeInSeconds.GetHashCode());
        hashcode = (hashcode * 397) ^ (!__isset.workCooldownEndTime ? 0 : WorkCooldownEndTime.GetHashCode());
      }
      return hashcode;
    }

    public override string ToString() {
      var __sb = new TStringBuilder("CrewRacerWork(");
      bool __first = true;
      // Prints flagged fields only, joined by ", ". The 60-second case above gives
      // CrewRacerWork(WorkTimeInSeconds: 60).
      if (__isset.favoriteClass) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("FavoriteClass: ");
        __sb.Append(FavoriteClass);
      }
      if (__isset.workTimeInSeconds) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("WorkTimeInSeconds: ");
        __sb.Append(WorkTimeInSeconds);
      }
      if (__isset.workCooldownEndTime) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("WorkCooldownEndTime: ");
        __sb.Append(WorkCooldownEndTime);
      }
      __sb.Append(")");
      return __sb.ToString();
    }

  }

}
