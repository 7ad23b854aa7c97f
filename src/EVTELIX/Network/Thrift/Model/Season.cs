/*
 * Describes a season as Thrift fields 1 to 14. These cover its ids and number, an active time
 * interval, lists of stage infos and place prizes, a LastModified stamp, season-end stats and a
 * previous season id. Group, stage-end stats and qualification each come in a normal and a drift
 * variant. Read rebuilds nested structs and lists from the protocol, and Write emits present
 * fields in ascending ID order; both depend on the IDs and wire types matching. Every property
 * setter marks an __isset flag, and those flags decide what Write sends, what Equals and
 * GetHashCode compare, and what ToString prints.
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
  public partial class Season : TBase
  {
    /// <summary>
    /// Backing fields are assigned only through the properties; a direct assignment leaves the
    /// presence flag false, so Write skips the value and Equals ignores it.
    /// </summary>
    private int _seasonId;
    private int _seasonNumber;
    private UnixTimeInterval _activeInterval;
    /// <summary>
    /// The lists are held by reference and the getters return the same instance, so elements added
    /// after assignment change what Write sends without any setter running.
    /// </summary>
    private List<SeasonStageInfo> _stages;
    private List<PlacePrize> _placePrizes;
    private SeasonGroup _group;
    private SeasonGroup _driftGroup;
    private long _lastModified;
    private SeasonStats _seasonEndStats;
    private SeasonStageStats _stageEndStats;
    private SeasonStageStats _driftStageEndStats;
    /// <summary>
    /// For int fields such as this one, an unset value and an explicit 0 read the same; only
    /// __isset.previousSeasonId tells them apart.
    /// </summary>
    private int _previousSeasonId;
    private SeasonStageInfo _qualification;
    private SeasonStageInfo _driftQualification;

    public Season() {
    }

    public int SeasonId {
      get { return _seasonId; }
      set { __isset.seasonId = true; this._seasonId = value; }
    }

    public int SeasonNumber {
      get { return _seasonNumber; }
      set { __isset.seasonNumber = true; this._seasonNumber = value; }
    }

    public UnixTimeInterval ActiveInterval {
      get { return _activeInterval; }
      set { __isset.activeInterval = true; this._activeInterval = value; }
    }

    public List<SeasonStageInfo> Stages {
      get { return _stages; }
      set { __isset.stages = true; this._stages = value; }
    }

    public List<PlacePrize> PlacePrizes {
      get { return _placePrizes; }
      set { __isset.placePrizes = true; this._placePrizes = value; }
    }

    public SeasonGroup Group {
      get { return _group; }
      set { __isset.group = true; this._group = value; }
    }

    public SeasonGroup DriftGroup {
      get { return _driftGroup; }
      set { __isset.driftGroup = true; this._driftGroup = value; }
    }

    public long LastModified {
      get { return _lastModified; }
      set { __isset.lastModified = true; this._lastModified = value; }
    }

    public SeasonStats SeasonEndStats {
      get { return _seasonEndStats; }
      set { __isset.seasonEndStats = true; this._seasonEndStats = value; }
    }

    public SeasonStageStats StageEndStats {
      get { return _stageEndStats; }
      set { __isset.stageEndStats = true; this._stageEndStats = value; }
    }

    public SeasonStageStats DriftStageEndStats {
      get { return _driftStageEndStats; }
      set { __isset.driftStageEndStats = true; this._driftStageEndStats = value; }
    }

    public int PreviousSeasonId {
      get { return _previousSeasonId; }
      set { __isset.previousSeasonId = true; this._previousSeasonId = value; }
    }

    public SeasonStageInfo Qualification {
      get { return _qualification; }
      set { __isset.qualification = true; this._qualification = value; }
    }

    public SeasonStageInfo DriftQualification {
      get { return _driftQualification; }
      set { __isset.driftQualification = true; this._driftQualification = value; }
    }


    /// <summary>
    /// The flags are public and mutable; they are the single source of truth for field presence in
    /// Write, Equals, GetHashCode and ToString.
    /// </summary>
    public Isset __isset;
    [Serializable]
    public struct Isset {
      public bool seasonId;
      public bool seasonNumber;
      public bool activeInterval;
      public bool stages;
      public bool placePrizes;
      public bool group;
      public bool driftGroup;
      public bool lastModified;
      public bool seasonEndStats;
      public bool stageEndStats;
      public bool driftStageEndStats;
      public bool previousSeasonId;
      public bool qualification;
      public bool driftQualification;
    }

    /// <summary>
    /// Reads field headers until Stop and dispatches on the field ID. A case applies only when the
    /// wire type matches as well, and everything else goes to TProtocolUtil.Skip. Flags are never
    /// cleared here, so fields missing from the stream keep whatever an earlier assignment left.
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
              SeasonId = iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 2:
            if (field.Type == TType.I32) {
              SeasonNumber = iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 3:
            if (field.Type == TType.Struct) {
              ActiveInterval = new UnixTimeInterval();
              ActiveInterval.Read(iprot);
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 4:
            if (field.Type == TType.List) {
              // A new list replaces any previous one rather than appending to it, so reading twice
              // into one instance leaves only the second stream's stages.
              Stages = new List<SeasonStageInfo>();
              {
                TList _list1 = iprot.ReadListBegin();
                // The loop runs exactly the count given in the list header. A count of 0 leaves
                // Stages as an empty list with its flag set, which differs from an absent field
                // (null, flag false).
                for(int _i2 = 0; _i2 < _list1.Count; ++_i2)
                {
                  SeasonStageInfo _elem3 = new SeasonStageInfo();
                  _elem3.Read(iprot);
                  Stages.Add(_elem3);
                }
                // ReadListEnd closes the list before ReadFieldEnd, which keeps the protocol's
                // nesting balanced.
                iprot.ReadListEnd();
              }
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 5:
            if (field.Type == TType.List) {
              // Place prizes follow the same pattern as Stages: a fresh list, one struct read per
              // header entry, and then ReadListEnd.
              PlacePrizes = new List<PlacePrize>();
              {
                TList _list4 = iprot.ReadListBegin();
                for(int _i5 = 0; _i5 < _list4.Count; ++_i5)
                {
                  PlacePrize _elem6 = new PlacePrize();
                  _elem6.Read(iprot);
                  PlacePrizes.Add(_elem6);
                }
                iprot.ReadListEnd();
              }
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 6:
            if (field.Type == TType.Struct) {
              Group = new SeasonGroup();
              Group.Read(iprot);
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 7:
            if (field.Type == TType.Struct) {
              // DriftGroup shares the SeasonGroup type with Group, and only field IDs 6 and 7 tell
              // them apart; swapping the case numbers would silently swap the two on read.
              DriftGroup = new SeasonGroup();
              DriftGroup.Read(iprot);
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 8:
            // LastModified is the only 64-bit field; if a peer sent it with I32 type, it would be
            // skipped and left unset.
            if (field.Type == TType.I64) {
              LastModified = iprot.ReadI64();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 9:
            if (field.Type == TType.Struct) {
              SeasonEndStats = new SeasonStats();
              SeasonEndStats.Read(iprot);
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 10:
            if (field.Type == TType.Struct) {
              StageEndStats = new SeasonStageStats();
              StageEndStats.Read(iprot);
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 11:
            if (field.Type == TType.Struct) {
              DriftStageEndStats = new SeasonStageStats();
              DriftStageEndStats.Read(iprot);
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 12:
            if (field.Type == TType.I32) {
              PreviousSeasonId = iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 13:
            if (field.Type == TType.Struct) {
              // Qualification reuses SeasonStageInfo, the element type of Stages, but as a single
              // struct in field 13 rather than a list entry.
              Qualification = new SeasonStageInfo();
              Qualification.Read(iprot);
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 14:
            if (field.Type == TType.Struct) {
              DriftQualification = new SeasonStageInfo();
              DriftQualification.Read(iprot);
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          default: 
            // Unknown field IDs are skipped whole, nested containers included, so peers that carry
            // more fields can still be read.
            TProtocolUtil.Skip(iprot, field.Type);
            break;
        }
        iprot.ReadFieldEnd();
      }
      iprot.ReadStructEnd();
    }

    /// <summary>
    /// Emits present fields in ascending ID order and then the Stop marker that ends Read's loop on
    /// the other side. Each field's ID and type here must match the Read case for the same ID.
    /// </summary>
    public void Write(TProtocol oprot) {
      TStruct struc = new TStruct("Season");
      oprot.WriteStructBegin(struc);
      // One TField value is reused; each block overwrites Name, Type and ID before
      // WriteFieldBegin.
      TField field = new TField();
      if (__isset.seasonId) {
        field.Name = "seasonId";
        field.Type = TType.I32;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(SeasonId);
        oprot.WriteFieldEnd();
      }
      if (__isset.seasonNumber) {
        field.Name = "seasonNumber";
        field.Type = TType.I32;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(SeasonNumber);
        oprot.WriteFieldEnd();
      }
      if (ActiveInterval != null && __isset.activeInterval) {
        field.Name = "activeInterval";
        field.Type = TType.Struct;
        field.ID = 3;
        oprot.WriteFieldBegin(field);
        ActiveInterval.Write(oprot);
        oprot.WriteFieldEnd();
      }
      if (Stages != null && __isset.stages) {
        field.Name = "stages";
        field.Type = TType.List;
        field.ID = 4;
        oprot.WriteFieldBegin(field);
        {
          // The list header declares Struct elements and Stages.Count, and then each element
          // writes itself. Changing Stages while this runs would make the foreach throw.
          oprot.WriteListBegin(new TList(TType.Struct, Stages.Count));
          foreach (SeasonStageInfo _iter7 in Stages)
          {
            _iter7.Write(oprot);
          }
          oprot.WriteListEnd();
        }
        oprot.WriteFieldEnd();
      }
      if (PlacePrizes != null && __isset.placePrizes) {
        field.Name = "placePrizes";
        field.Type = TType.List;
        field.ID = 5;
        oprot.WriteFieldBegin(field);
        {
          // PlacePrizes is written the same way: a Struct-typed header with its count, then each
          // prize's own Write.
          oprot.WriteListBegin(new TList(TType.Struct, PlacePrizes.Count));
          foreach (PlacePrize _iter8 in PlacePrizes)
          {
            _iter8.Write(oprot);
          }
          oprot.WriteListEnd();
        }
        oprot.WriteFieldEnd();
      }
      if (Group != null && __isset.group) {
        field.Name = "group";
        field.Type = TType.Struct;
        field.ID = 6;
        oprot.WriteFieldBegin(field);
        Group.Write(oprot);
        oprot.WriteFieldEnd();
      }
      if (DriftGroup != null && __isset.driftGroup) {
        field.Name = "driftGroup";
        field.Type = TType.Struct;
        field.ID = 7;
        oprot.WriteFieldBegin(field);
        DriftGroup.Write(oprot);
        oprot.WriteFieldEnd();
      }
      // Value-typed fields check only the flag, since they can never be null.
      if (__isset.lastModified) {
        field.Name = "lastModified";
        field.Type = TType.I64;
        field.ID = 8;
        oprot.WriteFieldBegin(field);
        oprot.WriteI64(LastModified);
        oprot.WriteFieldEnd();
      }
      if (SeasonEndStats != null && __isset.seasonEndStats) {
        field.Name = "seasonEndStats";
        field.Type = TType.Struct;
        field.ID = 9;
        oprot.WriteFieldBegin(field);
        SeasonEndStats.Write(oprot);
        oprot.WriteFieldEnd();
      }
      if (StageEndStats != null && __isset.stageEndStats) {
        field.Name = "stageEndStats";
        field.Type = TType.Struct;
        field.ID = 10;
        oprot.WriteFieldBegin(field);
        StageEndStats.Write(oprot);
        oprot.WriteFieldEnd();
      }
      if (DriftStageEndStats != null && __isset.driftStageEndStats) {
        field.Name = "driftStageEndStats";
        field.Type = TType.Struct;
        field.ID = 11;
        oprot.WriteFieldBegin(field);
        DriftStageEndStats.Write(oprot);
        oprot.WriteFieldEnd();
      }
      if (__isset.previousSeasonId) {
        field.Name = "previousSeasonId";
        field.Type = TType.I32;
        field.ID = 12;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(PreviousSeasonId);
        oprot.WriteFieldEnd();
      }
      if (Qualification != null && __isset.qualification) {
        field.Name = "qualification";
        field.Type = TType.Struct;
        field.ID = 13;
        oprot.WriteFieldBegin(field);
        Qualification.Write(oprot);
        oprot.WriteFieldEnd();
      }
      if (DriftQualification != null && __isset.driftQualification) {
        field.Name = "driftQualification";
        field.Type = TType.Struct;
        field.ID = 14;
        oprot.WriteFieldBegin(field);
        DriftQualification.Write(oprot);
        oprot.WriteFieldEnd();
      }
      // Without WriteFieldStop, a reader would keep looking for further field headers past the end
      // of this struct.
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    public override bool Equals(object that) {
      var other = that as Season;
      if (other == null) return false;
      if (ReferenceEquals(this, other)) return true;
      // Presence flags must match field by field, and present fields must be equal. Lists go
      // through TCollections.Equals instead of a reference comparison, so two seasons read
      // separately with the same stages can compare equal; nested structs use their own Equals.
      return ((__isset.seasonId == other.__isset.seasonId) && ((!__isset.seasonId) || (System.Object.Equals(SeasonId, other.SeasonId))))
        && ((__isset.seasonNumber == other.__isset.seasonNumber) && ((!__isset.seasonNumber) || (System.Object.Equals(SeasonNumber, other.SeasonNumber))))
        && ((__isset.activeInterval == other.__isset.activeInterval) && ((!__isset.activeInterval) || (System.Object.Equals(ActiveInterval, other.ActiveInterval))))
        && ((__isset.stages == other.__isset.stages) && ((!__isset.stages) || (TCollections.Equals(Stages, other.Stages))))
        && ((__isset.placePrizes == other.__isset.placePrizes) && ((!__isset.placePrizes) || (TCollections.Equals(PlacePrizes, other.PlacePrizes))))
        && ((__isset.group == other.__isset.group) && ((!__isset.group) || (System.Object.Equals(Group, other.Group))))
        && ((__isset.driftGroup == other.__isset.driftGroup) && ((!__isset.driftGroup) || (System.Object.Equals(DriftGroup, other.DriftGroup))))
        && ((__isset.lastModified == other.__isset.lastModified) && ((!__isset.lastModified) || (System.Object.Equals(LastModified, other.LastModified))))
        && ((__isset.seasonEndStats == other.__isset.seasonEndStats) && ((!__isset.seasonEndStats) || (System.Object.Equals(SeasonEndStats, other.SeasonEndStats))))
        && ((__isset.stageEndStats == other.__isset.stageEndStats) && ((!__isset.stageEndStats) || (System.Object.Equals(StageEndStats, other.StageEndStats))))
        && ((__isset.driftStageEndStats == other.__isset.driftStageEndStats) && ((!__isset.driftStageEndStats) || (System.Object.Equals(DriftStageEndStats, other.DriftStageEndStats))))
        && ((__isset.previousSeasonId == other.__isset.previousSeasonId) && ((!__isset.previousSeasonId) || (System.Object.Equals(PreviousSeasonId, other.PreviousSeasonId))))
        && ((__isset.qualification == other.__isset.qualification) && ((!__isset.qualification) || (System.Object.Equals(Qualification, other.Qualification))))
        && ((__isset.driftQualification == other.__isset.driftQualification) && ((!__isset.driftQualification) || (System.Object.Equals(DriftQualification, other.DriftQualification))));
    }

    /// <summary>
    /// Folds the 14 fields in ID order as hash * 397 ^ fieldHash, with unset fields giving 0 and
    /// overflow wrapping inside unchecked. With only SeasonId = 3 set, the first step gives 3, and
    /// each of the 13 later steps multiplies by 397, so field order affects the result.
    /// </summary>
    public override int GetHashCode() {
      int hashcode = 0;
      unchecked {
        hashcode = (hashcode * 397) ^ (!__isset.seasonId ? 0 : SeasonId.GetHashCode());
        hashcode = (hashcode * 397) ^ (!__isset.seasonNumber ? 0 : SeasonNumber.GetHashCode());
        hashcode = (hashcode * 397) ^ (!__isset.activeInterval ? 0 : ActiveInterval.GetHashCode());
        // List hashes go through TCollections.GetHashCode, which keeps them in step with the
        // TCollections.Equals comparison in Equals.
        hashcode = (hashcode * 397) ^ (!__isset.stages ? 0 : TCollections.GetHashCode(Stages));
        hashcode = (hashcode * 397) ^ (!__isset.placePrizes ? 0 : TCollections.GetHashCode(PlacePrizes));
        hashcode = (hashcode * 397) ^ (!__isset.group ? 0 : Group.GetHashCode());
        hashcode = (hashcode * 397) ^ (!__isset.driftGroup ? 0 : DriftGroup.GetHashCode());
        hashcode = (hashcode * 397) ^ (!__isset.lastModified ? 0 : LastModified.GetHashCode());
        hashcode = (hashcode * 397) ^ (!__isset.seasonEndStats ? 0 : SeasonEndStats.GetHashCode());
        hashcode = (hashcode * 397) ^ (!__isset.stageEndStats ? 0 : StageEndStats.GetHashCode());
        hashcode = (hashcode * 397) ^ (!__isset.driftStageEndStats ? 0 : DriftStageEndStats.GetHashCode());
        hashcode = (hashcode * 397) ^ (!__isset.previousSeasonId ? 0 : PreviousSeasonId.GetHashCode());
        hashcode = (hashcode * 397) ^ (!__isset.qualification ? 0 : Qualification.GetHashCode());
        // DriftQualification is the last field folded in, so it is the only one whose hash is not
        // multiplied by 397 afterwards.
        hashcode = (hashcode * 397) ^ (!__isset.driftQualification ? 0 : DriftQualification.GetHashCode());
      }
      return hashcode;
    }

    /// <summary>
    /// Prints "Season(" followed by "Name: value" pairs only for fields that are flagged and, for
    /// reference values, non-null; __first puts ", " between entries but not before the first.
    /// </summary>
    public override string ToString() {
      var __sb = new TStringBuilder("Season(");
      bool __first = true;
      if (__isset.seasonId) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("SeasonId: ");
        __sb.Append(SeasonId);
      }
      if (__isset.seasonNumber) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("SeasonNumber: ");
        __sb.Append(SeasonNumber);
      }
      if (ActiveInterval != null && __isset.activeInterval) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("ActiveInterval: ");
        __sb.Append(ActiveInterval== null ? "<null>" : ActiveInterval.ToString());
      }
      if (Stages != null && __isset.stages) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("Stages: ");
        // The list objects are handed straight to Append, unlike the nested structs, which call
        // ToString themselves.
        __sb.Append(Stages);
      }
      if (PlacePrizes != null && __isset.placePrizes) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("PlacePrizes: ");
        __sb.Append(PlacePrizes);
      }
      if (Group != null && __isset.group) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("Group: ");
        __sb.Append(Group== null ? "<null>" : Group.ToString());
      }
      if (DriftGroup != null && __isset.driftGroup) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("DriftGroup: ");
        __sb.Append(DriftGroup== null ? "<null>" : DriftGroup.ToString());
      }
      if (__isset.lastModified) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("LastModified: ");
        __sb.Append(LastModified);
      }
      if (SeasonEndStats != null && __isset.seasonEndStats) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("SeasonEndStats: ");
        __sb.Append(SeasonEndStats== null ? "<null>" : SeasonEndStats.ToString());
      }
      if (StageEndStats != null && __isset.stageEndStats) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("StageEndStats: ");
        __sb.Append(StageEndStats== null ? "<null>" : StageEndStats.ToString());
      }
      if (DriftStageEndStats != null && __isset.driftStageEndStats) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("DriftStageEndStats: ");
        __sb.Append(DriftStageEndStats== null ? "<null>" : DriftStageEndStats.ToString());
      }
      if (__isset.previousSeasonId) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("PreviousSeasonId: ");
        __sb.Append(PreviousSeasonId);
      }
      if (Qualification != null && __isset.qualification) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("Qualification: ");
        __sb.Append(Qualification== null ? "<null>" : Qualification.ToString());
      }
      if (DriftQualification != null && __isset.driftQualification) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("DriftQualification: ");
        __sb.Append(DriftQualification== null ? "<null>" : DriftQualification.ToString());
      }
      // The closing parenthesis is appended even when no field is present, giving just the type
      // name in parentheses.
      __sb.Append(")");
      return __sb.ToString();
    }

  }

}
