/*
 * Describes one stage of a season: its ID, active time interval, track, surface and distance,
 * entry restrictions, two client resource references, the season points collected, and optional
 * drift stage details. Ten Thrift fields map one-to-one onto properties whose setters raise
 * matching flags in __isset. Enum-typed values travel as 32-bit integers and are cast in both
 * directions. Read dispatches on field ID and skips unknown or mistyped fields, and Write emits
 * the flagged fields in ID order. Equals, GetHashCode and ToString consider only flagged fields.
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
  public partial class SeasonStageInfo : TBase
  {
    /// <summary>
    /// Value-type fields default to 0 or the enum's zero value while unset, so __isset is the only
    /// record of whether they were received.
    /// </summary>
    private int _id;
    private UnixTimeInterval _activeInterval;
    private RaceTrack _raceTrack;
    /// <summary>
    /// RaceTrack, Surface, Distance and both ClientResource fields are enums carried as I32 on the
    /// wire.
    /// </summary>
    private Surface _surface;
    private Distance _distance;
    private EventRestrictions _restrictions;
    private ClientResource _backgroundResourceId;
    private ClientResource _titleResourceId;
    /// <summary>
    /// Taken straight from field 9, with no range check applied.
    /// </summary>
    private int _collectedSeasonPoints;
    private DriftStageInfo _drift;

    public SeasonStageInfo() {
    }

    public int Id {
      get { return _id; }
      set { __isset.id = true; this._id = value; }
    }

    public UnixTimeInterval ActiveInterval {
      get { return _activeInterval; }
      set { __isset.activeInterval = true; this._activeInterval = value; }
    }

    public RaceTrack RaceTrack {
      get { return _raceTrack; }
      set { __isset.raceTrack = true; this._raceTrack = value; }
    }

    public Surface Surface {
      get { return _surface; }
      set { __isset.surface = true; this._surface = value; }
    }

    public Distance Distance {
      get { return _distance; }
      set { __isset.distance = true; this._distance = value; }
    }

    public EventRestrictions Restrictions {
      get { return _restrictions; }
      set { __isset.restrictions = true; this._restrictions = value; }
    }

    public ClientResource BackgroundResourceId {
      get { return _backgroundResourceId; }
      set { __isset.backgroundResourceId = true; this._backgroundResourceId = value; }
    }

    public ClientResource TitleResourceId {
      get { return _titleResourceId; }
      set { __isset.titleResourceId = true; this._titleResourceId = value; }
    }

    public int CollectedSeasonPoints {
      get { return _collectedSeasonPoints; }
      set { __isset.collectedSeasonPoints = true; this._collectedSeasonPoints = value; }
    }

    public DriftStageInfo Drift {
      get { return _drift; }
      set { __isset.drift = true; this._drift = value; }
    }


    /// <summary>
    /// Ten flags, one per field, each turned on by the matching setter or by Read.
    /// </summary>
    public Isset __isset;
    [Serializable]
    public struct Isset {
      public bool id;
      public bool activeInterval;
      public bool raceTrack;
      public bool surface;
      public bool distance;
      public bool restrictions;
      public bool backgroundResourceId;
      public bool titleResourceId;
      public bool collectedSeasonPoints;
      public bool drift;
    }

    /// <summary>
    /// The loop runs until the stop marker. Struct fields get a fresh instance before their nested
    /// Read, while value fields are assigned directly. Fields that are absent keep whatever the
    /// instance held before.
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
              Id = iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 2:
            if (field.Type == TType.Struct) {
              ActiveInterval = new UnixTimeInterval();
              ActiveInterval.Read(iprot);
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 3:
            if (field.Type == TType.I32) {
              // The integer is cast to the enum without validation, so a value with no named
              // member is kept as is and written back unchanged.
              RaceTrack = (RaceTrack)iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 4:
            if (field.Type == TType.I32) {
              Surface = (Surface)iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 5:
            if (field.Type == TType.I32) {
              Distance = (Distance)iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 6:
            // Restrictions and Drift are nested records that read their own contents from the same
            // protocol.
            if (field.Type == TType.Struct) {
              Restrictions = new EventRestrictions();
              Restrictions.Read(iprot);
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 7:
            if (field.Type == TType.I32) {
              BackgroundResourceId = (ClientResource)iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 8:
            if (field.Type == TType.I32) {
              TitleResourceId = (ClientResource)iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 9:
            if (field.Type == TType.I32) {
              CollectedSeasonPoints = iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          // Field 10 holds the drift details. It is a DriftStageInfo, not a bool as in the start
          // request's drift field.
          case 10:
            if (field.Type == TType.Struct) {
              Drift = new DriftStageInfo();
              Drift.Read(iprot);
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          // An unknown ID is skipped whole, including any nested content it carries, so later
          // fields are still read correctly.
          default: 
            TProtocolUtil.Skip(iprot, field.Type);
            break;
        }
        iprot.ReadFieldEnd();
      }
      iprot.ReadStructEnd();
    }

    /// <summary>
    /// Writes fields 1 to 10 in order. Value and enum fields need only their flag, while struct
    /// fields also need to be non-null. The enums are cast back to int so they match the I32 type
    /// that Read expects.
    /// </summary>
    public void Write(TProtocol oprot) {
      TStruct struc = new TStruct("SeasonStageInfo");
      oprot.WriteStructBegin(struc);
      TField field = new TField();
      if (__isset.id) {
        field.Name = "id";
        field.Type = TType.I32;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(Id);
        oprot.WriteFieldEnd();
      }
      if (ActiveInterval != null && __isset.activeInterval) {
        field.Name = "activeInterval";
        field.Type = TType.Struct;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        ActiveInterval.Write(oprot);
        oprot.WriteFieldEnd();
      }
      // Written even when the flagged value is the enum's zero value, because only the flag is
      // tested.
      if (__isset.raceTrack) {
        field.Name = "raceTrack";
        field.Type = TType.I32;
        field.ID = 3;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32((int)RaceTrack);
        oprot.WriteFieldEnd();
      }
      if (__isset.surface) {
        field.Name = "surface";
        field.Type = TType.I32;
        field.ID = 4;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32((int)Surface);
        oprot.WriteFieldEnd();
      }
      if (__isset.distance) {
        field.Name = "distance";
        field.Type = TType.I32;
        field.ID = 5;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32((int)Distance);
        oprot.WriteFieldEnd();
      }
      if (Restrictions != null && __isset.restrictions) {
        field.Name = "restrictions";
        field.Type = TType.Struct;
        field.ID = 6;
        oprot.WriteFieldBegin(field);
        Restrictions.Write(oprot);
        oprot.WriteFieldEnd();
      }
      if (__isset.backgroundResourceId) {
        field.Name = "backgroundResourceId";
        field.Type = TType.I32;
        field.ID = 7;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32((int)BackgroundResourceId);
        oprot.WriteFieldEnd();
      }
      if (__isset.titleResourceId) {
        field.Name = "titleResourceId";
        field.Type = TType.I32;
        field.ID = 8;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32((int)TitleResourceId);
        oprot.WriteFieldEnd();
      }
      if (__isset.collectedSeasonPoints) {
        field.Name = "collectedSeasonPoints";
        field.Type = TType.I32;
        field.ID = 9;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(CollectedSeasonPoints);
        oprot.WriteFieldEnd();
      }
      if (Drift != null && __isset.drift) {
        field.Name = "drift";
        field.Type = TType.Struct;
        field.ID = 10;
        oprot.WriteFieldBegin(field);
        Drift.Write(oprot);
        oprot.WriteFieldEnd();
      }
      // Closes the field list so a reader's loop stops here.
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    public override bool Equals(object that) {
      var other = that as SeasonStageInfo;
      if (other == null) return false;
      if (ReferenceEquals(this, other)) return true;
      // Fields compare pairwise in ID order. A flag mismatch makes the instances unequal even when
      // the stored values match, and values are compared only where both sides are set.
      return ((__isset.id == other.__isset.id) && ((!__isset.id) || (System.Object.Equals(Id, other.Id))))
        && ((__isset.activeInterval == other.__isset.activeInterval) && ((!__isset.activeInterval) || (System.Object.Equals(ActiveInterval, other.ActiveInterval))))
        && ((__isset.raceTrack == other.__isset.raceTrack) && ((!__isset.raceTrack) || (System.Object.Equals(RaceTrack, other.RaceTrack))))
        && ((__isset.surface == other.__isset.surface) && ((!__isset.surface) || (System.Object.Equals(Surface, other.Surface))))
        && ((__isset.distance == other.__isset.distance) && ((!__isset.distance) || (System.Object.Equals(Distance, other.Distance))))
        && ((__isset.restrictions == other.__isset.restrictions) && ((!__isset.restrictions) || (System.Object.Equals(Restrictions, other.Restrictions))))
        && ((__isset.backgroundResourceId == other.__isset.backgroundResourceId) && ((!__isset.backgroundResourceId) || (System.Object.Equals(BackgroundResourceId, other.BackgroundResourceId))))
        && ((__isset.titleResourceId == other.__isset.titleResourceId) && ((!__isset.titleResourceId) || (System.Object.Equals(TitleResourceId, other.TitleResourceId))))
        && ((__isset.collectedSeasonPoints == other.__isset.collectedSeasonPoints) && ((!__isset.collectedSeasonPoints) || (System.Object.Equals(CollectedSeasonPoints, other.CollectedSeasonPoints))))
        && ((__isset.drift == other.__isset.drift) && ((!__isset.drift) || (System.Object.Equals(Drift, other.Drift))));
    }

    /// <summary>
    /// The running hash is multiplied by 397 before each of the ten fields is mixed in, so a
    /// field's position affects the result. Unset fields add 0 but still take part in the
    /// multiplication. Overflow wraps silently inside the unchecked block.
    /// </summary>
    public override int GetHashCode() {
      int hashcode = 0;
      unchecked {
        hashcode = (hashcode * 397) ^ (!__isset.id ? 0 : Id.GetHashCode());
        hashcode = (hashcode * 397) ^ (!__isset.activeInterval ? 0 : ActiveInterval.GetHashCode());
        hashcode = (hashcode * 397) ^ (!__isset.raceTrack ? 0 : RaceTrack.GetHashCode());
        hashcode = (hashcode * 397) ^ (!__isset.surface ? 0 : Surface.GetHashCode());
        hashcode = (hashcode * 397) ^ (!__isset.distance ? 0 : Distance.GetHashCode());
        hashcode = (hashcode * 397) ^ (!__isset.restrictions ? 0 : Restrictions.GetHashCode());
        hashcode = (hashcode * 397) ^ (!__isset.backgroundResourceId ? 0 : BackgroundResourceId.GetHashCode());
        hashcode = (hashcode * 397) ^ (!__isset.titleResourceId ? 0 : TitleResourceId.GetHashCode());
        hashcode = (hashcode * 397) ^ (!__isset.collectedSeasonPoints ? 0 : CollectedSeasonPoints.GetHashCode());
        hashcode = (hashcode * 397) ^ (!__isset.drift ? 0 : Drift.GetHashCode());
      }
      return hashcode;
    }

    /// <summary>
    /// Prints only flagged fields, with the enums shown through their own string form and nested
    /// records through their ToString. __first decides whether a ", " goes before each entry.
    /// </summary>
    public override string ToString() {
      var __sb = new TStringBuilder("SeasonStageInfo(");
      bool __first = true;
      if (__isset.id) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("Id: ");
        __sb.Append(Id);
      }
      if (ActiveInterval != null && __isset.activeInterval) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("ActiveInterval: ");
        __sb.Append(ActiveInterval== null ? "<null>" : ActiveInterval.ToString());
      }
      if (__isset.raceTrack) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("RaceTrack: ");
        __sb.Append(RaceTrack);
      }
      if (__isset.surface) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("Surface: ");
        __sb.Append(Surface);
      }
      if (__isset.distance) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("Distance: ");
        __sb.Append(Distance);
      }
      if (Restrictions != null && __isset.restrictions) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("Restrictions: ");
        __sb.Append(Restrictions== null ? "<null>" : Restrictions.ToString());
      }
      if (__isset.backgroundResourceId) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("BackgroundResourceId: ");
        __sb.Append(BackgroundResourceId);
      }
      if (__isset.titleResourceId) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("TitleResourceId: ");
        __sb.Append(TitleResourceId);
      }
      if (__isset.collectedSeasonPoints) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("CollectedSeasonPoints: ");
        __sb.Append(CollectedSeasonPoints);
      }
      if (Drift != null && __isset.drift) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("Drift: ");
        __sb.Append(Drift== null ? "<null>" : Drift.ToString());
      }
      __sb.Append(")");
      return __sb.ToString();
    }

  }

}
