/*
 * Carries career progress: current stage and race numbers, a stage count, the current stage, a
 * list of uncompleted stages and a 64-bit LastModified value. It reads and writes this data on a
 * Thrift protocol. Read walks fields by ID until it reaches Stop, and hands the nested stage
 * structs to CareerStageInfo.Read. Write emits only the flagged fields, in ID order 1 to 6, and
 * then the Stop marker. CareerRaceEndResponse reads and writes a Career as its field 4.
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
  public partial class Career : TBase
  {
    /// <summary>
    /// The backing fields keep their values even when a flag is cleared. Only the __isset flags
    /// decide whether a value is treated as present.
    /// </summary>
    private int _currentStageNr;
    private int _currentRaceNr;
    private int _stagesCount;
    private CareerStageInfo _currentStage;
    private List<CareerStageInfo> _uncompletedStages;
    private long _lastModified;

    public Career() {
    }

    public int CurrentStageNr {
      get { return _currentStageNr; }
      // Any assignment, including 0, flags the field, so after this a stage number of 0 is written
      // and compared like any other value.
      set { __isset.currentStageNr = true; this._currentStageNr = value; }
    }

    public int CurrentRaceNr {
      get { return _currentRaceNr; }
      set { __isset.currentRaceNr = true; this._currentRaceNr = value; }
    }

    public int StagesCount {
      get { return _stagesCount; }
      set { __isset.stagesCount = true; this._stagesCount = value; }
    }

    public CareerStageInfo CurrentStage {
      get { return _currentStage; }
      set { __isset.currentStage = true; this._currentStage = value; }
    }

    public List<CareerStageInfo> UncompletedStages {
      get { return _uncompletedStages; }
      set { __isset.uncompletedStages = true; this._uncompletedStages = value; }
    }

    public long LastModified {
      get { return _lastModified; }
      set { __isset.lastModified = true; this._lastModified = value; }
    }


    /// <summary>
    /// There is one flag per property. Because Read never resets them, reusing an instance for a
    /// second Read keeps fields that the second stream leaves out.
    /// </summary>
    public Isset __isset;
    [Serializable]
    public struct Isset {
      public bool currentStageNr;
      public bool currentRaceNr;
      public bool stagesCount;
      public bool currentStage;
      public bool uncompletedStages;
      public bool lastModified;
    }

    public void Read (TProtocol iprot)
    {
      iprot.ReadStructBegin();
      while (true)
      {
        // Each pass reads one field header. The field's ID selects the case, and its wire type
        // decides whether to decode the field or skip it.
        TField field = iprot.ReadFieldBegin();
        if (field.Type == TType.Stop) { 
          break;
        }
        switch (field.ID)
        {
          case 1:
            if (field.Type == TType.I32) {
              // The I32 check guards against a peer that sends field 1 with another type. In that
              // case the value is skipped and the old value stays.
              CurrentStageNr = iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 2:
            if (field.Type == TType.I32) {
              CurrentRaceNr = iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 3:
            if (field.Type == TType.I32) {
              StagesCount = iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 4:
            if (field.Type == TType.Struct) {
              CurrentStage = new CareerStageInfo();
              // CurrentStage reads its own fields up to its own Stop marker. This leaves the
              // stream at the next field header of this Career.
              CurrentStage.Read(iprot);
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 5:
            if (field.Type == TType.List) {
              {
                // A new list is created before reading, so a repeated or re-read field 5 discards
                // the old elements instead of appending to them.
                UncompletedStages = new List<CareerStageInfo>();
                // The list header supplies the element count. Exactly that many CareerStageInfo
                // structs are read, and a count of 0 gives an empty list that is still flagged
                // present.
                TList _list1 = iprot.ReadListBegin();
                for( int _i2 = 0; _i2 < _list1.Count; ++_i2)
                {
                  CareerStageInfo _elem3;
                  _elem3 = new CareerStageInfo();
                  // Each element decodes itself, so the stream must hold complete stage structs
                  // back to back with nothing in between.
                  _elem3.Read(iprot);
                  UncompletedStages.Add(_elem3);
                }
                // ReadListEnd has to follow the last element before ReadFieldEnd, so that the
                // protocol's nesting stays balanced.
                iprot.ReadListEnd();
              }
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 6:
            if (field.Type == TType.I64) {
              // LastModified is carried as I64. If it arrives as I32, the else branch skips it
              // instead of widening it.
              LastModified = iprot.ReadI64();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          // Unknown IDs are skipped, so data from a peer that knows more fields still decodes.
          default: 
            TProtocolUtil.Skip(iprot, field.Type);
            break;
        }
        iprot.ReadFieldEnd();
      }
      iprot.ReadStructEnd();
    }

    public void Write(TProtocol oprot) {
      TStruct struc = new TStruct("Career");
      oprot.WriteStructBegin(struc);
      TField field = new TField();
      if (__isset.currentStageNr) {
        field.Name = "currentStageNr";
        field.Type = TType.I32;
        // IDs 1 to 6 here must match the cases in Read. Renumbering one side only would make a
        // written Career come back with values in the wrong properties or dropped.
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(CurrentStageNr);
        oprot.WriteFieldEnd();
      }
      if (__isset.currentRaceNr) {
        field.Name = "currentRaceNr";
        field.Type = TType.I32;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(CurrentRaceNr);
        oprot.WriteFieldEnd();
      }
      if (__isset.stagesCount) {
        field.Name = "stagesCount";
        field.Type = TType.I32;
        field.ID = 3;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(StagesCount);
        oprot.WriteFieldEnd();
      }
      // The nested stage is written only when it is flagged and non-null. A flagged null is
      // silently left out.
      if (CurrentStage != null && __isset.currentStage) {
        field.Name = "currentStage";
        field.Type = TType.Struct;
        field.ID = 4;
        oprot.WriteFieldBegin(field);
        CurrentStage.Write(oprot);
        oprot.WriteFieldEnd();
      }
      // An empty but non-null list is still written, with a header count of 0, so the reader gets
      // an empty list rather than no field.
      if (UncompletedStages != null && __isset.uncompletedStages) {
        field.Name = "uncompletedStages";
        field.Type = TType.List;
        field.ID = 5;
        oprot.WriteFieldBegin(field);
        {
          // The header count is taken from Count here and must equal the number of elements the
          // loop below writes. The reader trusts this number.
          oprot.WriteListBegin(new TList(TType.Struct, UncompletedStages.Count));
          foreach (CareerStageInfo _iter4 in UncompletedStages)
          {
            _iter4.Write(oprot);
          }
          oprot.WriteListEnd();
        }
        oprot.WriteFieldEnd();
      }
      // LastModified is written whenever it is flagged, even when it is 0.
      if (__isset.lastModified) {
        field.Name = "lastModified";
        field.Type = TType.I64;
        field.ID = 6;
        oprot.WriteFieldBegin(field);
        oprot.WriteI64(LastModified);
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    public override bool Equals(object that) {
      var other = that as Career;
      if (other == null) return false;
      if (ReferenceEquals(this, other)) return true;
      // Presence flags must match field by field. The list is compared through TCollections.Equals
      // rather than by reference, so two separately read careers with the same stages can be
      // equal.
      return ((__isset.currentStageNr == other.__isset.currentStageNr) && ((!__isset.currentStageNr) || (System.Object.Equals(CurrentStageNr, other.CurrentStageNr))))
        && ((__isset.currentRaceNr == other.__isset.currentRaceNr) && ((!__isset.currentRaceNr) || (System.Object.Equals(CurrentRaceNr, other.CurrentRaceNr))))
        && ((__isset.stagesCount == other.__isset.stagesCount) && ((!__isset.stagesCount) || (System.Object.Equals(StagesCount, other.StagesCount))))
        && ((__isset.currentStage == other.__isset.currentStage) && ((!__isset.currentStage) || (System.Object.Equals(CurrentStage, other.CurrentStage))))
        && ((__isset.uncompletedStages == other.__isset.uncompletedStages) && ((!__isset.uncompletedStages) || (TCollections.Equals(UncompletedStages, other.UncompletedStages))))
        && ((__isset.lastModified == other.__isset.lastModified) && ((!__isset.lastModified) || (System.Object.Equals(LastModified, other.LastModified))));
    }

    public override int GetHashCode() {
      int hashcode = 0;
      unchecked {
        // Unset fields contribute 0, so an unset value and a set 0 give the same term here. Equals
        // still tells them apart.
        hashcode = (hashcode * 397) ^ (!__isset.currentStageNr ? 0 : CurrentStageNr.GetHashCode());
        hashcode = (hashcode * 397) ^ (!__isset.currentRaceNr ? 0 : CurrentRaceNr.GetHashCode());
        hashcode = (hashcode * 397) ^ (!__isset.stagesCount ? 0 : StagesCount.GetHashCode());
        hashcode = (hashcode * 397) ^ (!__isset.currentStage ? 0 : CurrentStage.GetHashCode());
        // The list hash goes through TCollections, to stay in line with the collection-based
        // comparison in Equals.
        hashcode = (hashcode * 397) ^ (!__isset.uncompletedStages ? 0 : TCollections.GetHashCode(UncompletedStages));
        hashcode = (hashcode * 397) ^ (!__isset.lastModified ? 0 : LastModified.GetHashCode());
      }
      return hashcode;
    }

    public override string ToString() {
      var __sb = new TStringBuilder("Career(");
      bool __first = true;
      // Only flagged fields are printed, so a new Career prints as Career().
      if (__isset.currentStageNr) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("CurrentStageNr: ");
        __sb.Append(CurrentStageNr);
      }
      if (__isset.currentRaceNr) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("CurrentRaceNr: ");
        __sb.Append(CurrentRaceNr);
      }
      if (__isset.stagesCount) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("StagesCount: ");
        __sb.Append(StagesCount);
      }
      if (CurrentStage != null && __isset.currentStage) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("CurrentStage: ");
        __sb.Append(CurrentStage== null ? "<null>" : CurrentStage.ToString());
      }
      if (UncompletedStages != null && __isset.uncompletedStages) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("UncompletedStages: ");
        __sb.Append(UncompletedStages);
      }
      if (__isset.lastModified) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("LastModified: ");
        __sb.Append(LastModified);
      }
      __sb.Append(")");
      return __sb.ToString();
    }

  }

}
