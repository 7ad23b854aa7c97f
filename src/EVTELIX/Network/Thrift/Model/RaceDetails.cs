/*
 * Carries one race's results as eighteen optional Thrift fields with ids 1 to 18: integers and
 * flags, two enum values sent as I32, a list of Quality, a nested SurfaceDetails struct, a list of
 * ints and an int-to-int map. Every property setter raises its flag in __isset, and those flags
 * decide what Write sends, what Equals and GetHashCode compare and what ToString prints. Read is
 * the inverse of Write: it loops over incoming fields by id until the stop marker, converts each
 * to the property type and skips anything unknown or mistyped. Each field's id in Read's case
 * labels must match the id set in Write, or a round trip drops or misplaces values.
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
  public partial class RaceDetails : TBase
  {
    /// <summary>
    /// Each backing field pairs with one flag in Isset and one wire id, in declaration order:
    /// Distance is 1, RaceTime 2, on through TimeStat3 at 10, StartQuality 11, GearQuality 12,
    /// WheelSlipTicks 13, SurfaceDetails 14, StartTick 15, RaceStartTick 16, GearFrames 17 and
    /// PreparationFrames 18.
    /// </summary>
    private Distance _distance;
    private int _raceTime;
    private bool _engineBlown;
    private bool _dnf;
    private int _topSpeedKmh;
    private int _time60Mph;
    private int _time100Mph;
    private int _timeStat1;
    private int _timeStat2;
    private int _timeStat3;
    /// <summary>
    /// Enum values cross the wire as their integer value; the casts in Read accept any int, so a
    /// number with no named member is stored and written back unchanged.
    /// </summary>
    private Quality _startQuality;
    /// <summary>
    /// Collection and struct fields hold the caller's reference, because the setters assign it as
    /// is; changing the list or dictionary afterwards changes what Write will send.
    /// </summary>
    private List<Quality> _gearQuality;
    private int _wheelSlipTicks;
    private SurfaceDetails _surfaceDetails;
    private int _startTick;
    private int _raceStartTick;
    private List<int> _gearFrames;
    private Dictionary<int, int> _preparationFrames;

    /// <summary>
    /// A new instance has every field unset, so Write sends only the empty struct frame until
    /// properties are assigned.
    /// </summary>
    public RaceDetails() {
    }

    public Distance Distance {
      get { return _distance; }
      // Every setter follows this pattern: the flag goes up for any value, so setting a default
      // such as 0 or false still marks the field as present.
      set { __isset.distance = true; this._distance = value; }
    }

    public int RaceTime {
      get { return _raceTime; }
      set { __isset.raceTime = true; this._raceTime = value; }
    }

    public bool EngineBlown {
      get { return _engineBlown; }
      set { __isset.engineBlown = true; this._engineBlown = value; }
    }

    public bool Dnf {
      get { return _dnf; }
      set { __isset.dnf = true; this._dnf = value; }
    }

    public int TopSpeedKmh {
      get { return _topSpeedKmh; }
      set { __isset.topSpeedKmh = true; this._topSpeedKmh = value; }
    }

    public int Time60Mph {
      get { return _time60Mph; }
      set { __isset.time60Mph = true; this._time60Mph = value; }
    }

    public int Time100Mph {
      get { return _time100Mph; }
      set { __isset.time100Mph = true; this._time100Mph = value; }
    }

    public int TimeStat1 {
      get { return _timeStat1; }
      set { __isset.timeStat1 = true; this._timeStat1 = value; }
    }

    public int TimeStat2 {
      get { return _timeStat2; }
      set { __isset.timeStat2 = true; this._timeStat2 = value; }
    }

    public int TimeStat3 {
      get { return _timeStat3; }
      set { __isset.timeStat3 = true; this._timeStat3 = value; }
    }

    public Quality StartQuality {
      get { return _startQuality; }
      set { __isset.startQuality = true; this._startQuality = value; }
    }

    public List<Quality> GearQuality {
      get { return _gearQuality; }
      // A null list also raises the flag; Write and ToString then omit field 12, but Equals still
      // counts it as set.
      set { __isset.gearQuality = true; this._gearQuality = value; }
    }

    public int WheelSlipTicks {
      get { return _wheelSlipTicks; }
      set { __isset.wheelSlipTicks = true; this._wheelSlipTicks = value; }
    }

    public SurfaceDetails SurfaceDetails {
      get { return _surfaceDetails; }
      set { __isset.surfaceDetails = true; this._surfaceDetails = value; }
    }

    public int StartTick {
      get { return _startTick; }
      set { __isset.startTick = true; this._startTick = value; }
    }

    public int RaceStartTick {
      get { return _raceStartTick; }
      set { __isset.raceStartTick = true; this._raceStartTick = value; }
    }

    public List<int> GearFrames {
      get { return _gearFrames; }
      set { __isset.gearFrames = true; this._gearFrames = value; }
    }

    public Dictionary<int, int> PreparationFrames {
      get { return _preparationFrames; }
      set { __isset.preparationFrames = true; this._preparationFrames = value; }
    }


    /// <summary>
    /// Nothing in this class lowers a flag; a field counts as absent only until its property is
    /// first assigned.
    /// </summary>
    public Isset __isset;
    [Serializable]
    public struct Isset {
      public bool distance;
      public bool raceTime;
      public bool engineBlown;
      public bool dnf;
      public bool topSpeedKmh;
      public bool time60Mph;
      public bool time100Mph;
      public bool timeStat1;
      public bool timeStat2;
      public bool timeStat3;
      public bool startQuality;
      public bool gearQuality;
      public bool wheelSlipTicks;
      public bool surfaceDetails;
      public bool startTick;
      public bool raceStartTick;
      public bool gearFrames;
      public bool preparationFrames;
    }

    public void Read (TProtocol iprot)
    {
      // Read does not reset earlier state: fields missing from the input keep the values and flags
      // they had before, so a reused instance can mix old and new data.
      iprot.ReadStructBegin();
      while (true)
      {
        TField field = iprot.ReadFieldBegin();
        // The stop marker is the only way out of the loop.
        if (field.Type == TType.Stop) { 
          break;
        }
        switch (field.ID)
        {
          case 1:
            if (field.Type == TType.I32) {
              // The I32 is cast straight to Distance; for example 99 is kept as (Distance)99 even
              // if no member has that value.
              Distance = (Distance)iprot.ReadI32();
            } else { 
              // A known id whose wire type differs from the expected one is skipped, so the
              // property and its flag keep their prior state.
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 2:
            if (field.Type == TType.I32) {
              RaceTime = iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 3:
            if (field.Type == TType.Bool) {
              EngineBlown = iprot.ReadBool();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 4:
            if (field.Type == TType.Bool) {
              Dnf = iprot.ReadBool();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 5:
            if (field.Type == TType.I32) {
              TopSpeedKmh = iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 6:
            if (field.Type == TType.I32) {
              Time60Mph = iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 7:
            if (field.Type == TType.I32) {
              Time100Mph = iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 8:
            if (field.Type == TType.I32) {
              TimeStat1 = iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 9:
            if (field.Type == TType.I32) {
              TimeStat2 = iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 10:
            if (field.Type == TType.I32) {
              TimeStat3 = iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 11:
            if (field.Type == TType.I32) {
              StartQuality = (Quality)iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 12:
            if (field.Type == TType.List) {
              // A fresh list replaces any earlier one, and the element count comes from the list
              // header; a header count of 0 leaves an empty list with the flag set.
              GearQuality = new List<Quality>();
              {
                TList _list1 = iprot.ReadListBegin();
                for(int _i2 = 0; _i2 < _list1.Count; ++_i2)
                {
                  // Each element is read as I32 and cast to Quality, with the same unchecked enum
                  // conversion as StartQuality.
                  Quality _elem3 = (Quality)iprot.ReadI32();
                  GearQuality.Add(_elem3);
                }
                iprot.ReadListEnd();
              }
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 13:
            if (field.Type == TType.I32) {
              WheelSlipTicks = iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 14:
            if (field.Type == TType.Struct) {
              // A new SurfaceDetails reads itself from the same protocol position; when its Read
              // returns, this loop resumes with ReadFieldEnd and the next outer field.
              SurfaceDetails = new SurfaceDetails();
              SurfaceDetails.Read(iprot);
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 15:
            if (field.Type == TType.I32) {
              StartTick = iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 16:
            if (field.Type == TType.I32) {
              RaceStartTick = iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 17:
            if (field.Type == TType.List) {
              // GearFrames is filled the same way as GearQuality but keeps plain ints.
              GearFrames = new List<int>();
              {
                TList _list4 = iprot.ReadListBegin();
                for(int _i5 = 0; _i5 < _list4.Count; ++_i5)
                {
                  int _elem6 = iprot.ReadI32();
                  GearFrames.Add(_elem6);
                }
                iprot.ReadListEnd();
              }
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 18:
            if (field.Type == TType.Map) {
              // Entries are stored with the indexer, so a repeated key overwrites instead of
              // throwing: pairs (1,10) then (1,20) leave {1: 20} with Count 1, one less than the
              // header count.
              PreparationFrames = new Dictionary<int, int>();
              {
                TMap _map7 = iprot.ReadMapBegin();
                for(int _i8 = 0; _i8 < _map7.Count; ++_i8)
                {
                  int _key9 = iprot.ReadI32();
                  int _val10 = iprot.ReadI32();
                  PreparationFrames[_key9] = _val10;
                }
                iprot.ReadMapEnd();
              }
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          default: 
            // Ids outside 1 to 18 are skipped whole, so fields this class does not know do not
            // stop the read.
            TProtocolUtil.Skip(iprot, field.Type);
            break;
        }
        // ReadFieldEnd runs after every field, read or skipped, keeping the protocol aligned for
        // the next ReadFieldBegin.
        iprot.ReadFieldEnd();
      }
      iprot.ReadStructEnd();
    }

    public void Write(TProtocol oprot) {
      // Fields go out in id order and only when flagged; the four reference-typed fields, ids 12,
      // 14, 17 and 18, also need a non-null value. An all-unset instance writes just the struct
      // frame and the stop marker.
      TStruct struc = new TStruct("RaceDetails");
      oprot.WriteStructBegin(struc);
      // One TField is reused: Name, Type and ID are all overwritten before each WriteFieldBegin,
      // so a block that left one out would carry the previous field's value.
      TField field = new TField();
      if (__isset.distance) {
        field.Name = "distance";
        field.Type = TType.I32;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        // Enums are sent as their int value, matching the cast back in Read.
        oprot.WriteI32((int)Distance);
        oprot.WriteFieldEnd();
      }
      if (__isset.raceTime) {
        field.Name = "raceTime";
        field.Type = TType.I32;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(RaceTime);
        oprot.WriteFieldEnd();
      }
      if (__isset.engineBlown) {
        field.Name = "engineBlown";
        field.Type = TType.Bool;
        field.ID = 3;
        oprot.WriteFieldBegin(field);
        oprot.WriteBool(EngineBlown);
        oprot.WriteFieldEnd();
      }
      if (__isset.dnf) {
        field.Name = "dnf";
        field.Type = TType.Bool;
        field.ID = 4;
        oprot.WriteFieldBegin(field);
        oprot.WriteBool(Dnf);
        oprot.WriteFieldEnd();
      }
      if (__isset.topSpeedKmh) {
        field.Name = "topSpeedKmh";
        field.Type = TType.I32;
        field.ID = 5;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(TopSpeedKmh);
        oprot.WriteFieldEnd();
      }
      if (__isset.time60Mph) {
        field.Name = "time60Mph";
        field.Type = TType.I32;
        field.ID = 6;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(Time60Mph);
        oprot.WriteFieldEnd();
      }
      if (__isset.time100Mph) {
        field.Name = "time100Mph";
        field.Type = TType.I32;
        field.ID = 7;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(Time100Mph);
        oprot.WriteFieldEnd();
      }
      if (__isset.timeStat1) {
        field.Name = "timeStat1";
        field.Type = TType.I32;
        field.ID = 8;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(TimeStat1);
        oprot.WriteFieldEnd();
      }
      if (__isset.timeStat2) {
        field.Name = "timeStat2";
        field.Type = TType.I32;
        field.ID = 9;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(TimeStat2);
        oprot.WriteFieldEnd();
      }
      if (__isset.timeStat3) {
        field.Name = "timeStat3";
        field.Type = TType.I32;
        field.ID = 10;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(TimeStat3);
        oprot.WriteFieldEnd();
      }
      if (__isset.startQuality) {
        field.Name = "startQuality";
        field.Type = TType.I32;
        field.ID = 11;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32((int)StartQuality);
        oprot.WriteFieldEnd();
      }
      if (GearQuality != null && __isset.gearQuality) {
        field.Name = "gearQuality";
        field.Type = TType.List;
        field.ID = 12;
        oprot.WriteFieldBegin(field);
        {
          // The list header declares I32 elements and GearQuality.Count items; the loop must write
          // exactly that many values for a reader to stay in step.
          oprot.WriteListBegin(new TList(TType.I32, GearQuality.Count));
          foreach (Quality _iter11 in GearQuality)
          {
            oprot.WriteI32((int)_iter11);
          }
          oprot.WriteListEnd();
        }
        oprot.WriteFieldEnd();
      }
      if (__isset.wheelSlipTicks) {
        field.Name = "wheelSlipTicks";
        field.Type = TType.I32;
        field.ID = 13;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(WheelSlipTicks);
        oprot.WriteFieldEnd();
      }
      // Field 14 is marked with the Struct wire type, so a reader that has no case for id 14 can
      // still skip it whole.
      if (SurfaceDetails != null && __isset.surfaceDetails) {
        field.Name = "surfaceDetails";
        field.Type = TType.Struct;
        field.ID = 14;
        oprot.WriteFieldBegin(field);
        // The nested struct writes its own frame between this field's begin and end calls.
        SurfaceDetails.Write(oprot);
        oprot.WriteFieldEnd();
      }
      if (__isset.startTick) {
        field.Name = "startTick";
        field.Type = TType.I32;
        field.ID = 15;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(StartTick);
        oprot.WriteFieldEnd();
      }
      if (__isset.raceStartTick) {
        field.Name = "raceStartTick";
        field.Type = TType.I32;
        field.ID = 16;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(RaceStartTick);
        oprot.WriteFieldEnd();
      }
      if (GearFrames != null && __isset.gearFrames) {
        field.Name = "gearFrames";
        field.Type = TType.List;
        field.ID = 17;
        oprot.WriteFieldBegin(field);
        {
          oprot.WriteListBegin(new TList(TType.I32, GearFrames.Count));
          foreach (int _iter12 in GearFrames)
          {
            oprot.WriteI32(_iter12);
          }
          oprot.WriteListEnd();
        }
        oprot.WriteFieldEnd();
      }
      if (PreparationFrames != null && __isset.preparationFrames) {
        field.Name = "preparationFrames";
        field.Type = TType.Map;
        field.ID = 18;
        oprot.WriteFieldBegin(field);
        {
          // The map header gives I32 keys, I32 values and the entry count; entries follow the
          // Dictionary's enumeration order, each key followed by its looked-up value.
          oprot.WriteMapBegin(new TMap(TType.I32, TType.I32, PreparationFrames.Count));
          foreach (int _iter13 in PreparationFrames.Keys)
          {
            oprot.WriteI32(_iter13);
            // Each value is fetched by key during the walk over Keys, and a Dictionary changed
            // during that enumeration throws, so the map must not be modified while Write runs.
            oprot.WriteI32(PreparationFrames[_iter13]);
          }
          oprot.WriteMapEnd();
        }
        oprot.WriteFieldEnd();
      }
      // This stop marker is what ends Read's loop on the receiving side; without it a reader would
      // run into whatever follows the struct.
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    public override bool Equals(object that) {
      var other = that as RaceDetails;
      // Null and any object that is not a RaceDetails compare unequal.
      if (other == null) return false;
      if (ReferenceEquals(this, other)) return true;
      // Equality requires the same set of flagged fields, and only flagged fields have their
      // values compared, so leftover values in unset fields do not matter. The lists and the map
      // go through TCollections.Equals, while SurfaceDetails goes through System.Object.Equals,
      // which calls its own Equals override.
      return ((__isset.distance == other.__isset.distance) && ((!__isset.distance) || (System.Object.Equals(Distance, other.Distance))))
        && ((__isset.raceTime == other.__isset.raceTime) && ((!__isset.raceTime) || (System.Object.Equals(RaceTime, other.RaceTime))))
        && ((__isset.engineBlown == other.__isset.engineBlown) && ((!__isset.engineBlown) || (System.Object.Equals(EngineBlown, other.EngineBlown))))
        && ((__isset.dnf == other.__isset.dnf) && ((!__isset.dnf) || (System.Object.Equals(Dnf, other.Dnf))))
        && ((__isset.topSpeedKmh == other.__isset.topSpeedKmh) && ((!__isset.topSpeedKmh) || (System.Object.Equals(TopSpeedKmh, other.TopSpeedKmh))))
        && ((__isset.time60Mph == other.__isset.time60Mph) && ((!__isset.time60Mph) || (System.Object.Equals(Time60Mph, other.Time60Mph))))
        && ((__isset.time100Mph == other.__isset.time100Mph) && ((!__isset.time100Mph) || (System.Object.Equals(Time100Mph, other.Time100Mph))))
        && ((__isset.timeStat1 == other.__isset.timeStat1) && ((!__isset.timeStat1) || (System.Object.Equals(TimeStat1, other.TimeStat1))))
        && ((__isset.timeStat2 == other.__isset.timeStat2) && ((!__isset.timeStat2) || (System.Object.Equals(TimeStat2, other.TimeStat2))))
        && ((__isset.timeStat3 == other.__isset.timeStat3) && ((!__isset.timeStat3) || (System.Object.Equals(TimeStat3, other.TimeStat3))))
        && ((__isset.startQuality == other.__isset.startQuality) && ((!__isset.startQuality) || (System.Object.Equals(StartQuality, other.StartQuality))))
        && ((__isset.gearQuality == other.__isset.gearQuality) && ((!__isset.gearQuality) || (TCollections.Equals(GearQuality, other.GearQuality))))
        && ((__isset.wheelSlipTicks == other.__isset.wheelSlipTicks) && ((!__isset.wheelSlipTicks) || (System.Object.Equals(WheelSlipTicks, other.WheelSlipTicks))))
        && ((__isset.surfaceDetails == other.__isset.surfaceDetails) && ((!__isset.surfaceDetails) || (System.Object.Equals(SurfaceDetails, other.SurfaceDetails))))
        && ((__isset.startTick == other.__isset.startTick) && ((!__isset.startTick) || (System.Object.Equals(StartTick, other.StartTick))))
        && ((__isset.raceStartTick == other.__isset.raceStartTick) && ((!__isset.raceStartTick) || (System.Object.Equals(RaceStartTick, other.RaceStartTick))))
        && ((__isset.gearFrames == other.__isset.gearFrames) && ((!__isset.gearFrames) || (TCollections.Equals(GearFrames, other.GearFrames))))
        && ((__isset.preparationFrames == other.__isset.preparationFrames) && ((!__isset.preparationFrames) || (TCollections.Equals(PreparationFrames, other.PreparationFrames))));
    }

    public override int GetHashCode() {
      int hashcode = 0;
      unchecked {
        // Each step multiplies the running value by 397 and mixes in one field, with 0 for an
        // unset field, so a field's position affects the result. With only RaceTime = 1000 set,
        // the value after field 2 is 1000, and each of the sixteen later steps multiplies it by
        // 397, wrapping under unchecked instead of throwing.
        hashcode = (hashcode * 397) ^ (!__isset.distance ? 0 : Distance.GetHashCode());
        hashcode = (hashcode * 397) ^ (!__isset.raceTime ? 0 : RaceTime.GetHashCode());
        hashcode = (hashcode * 397) ^ (!__isset.engineBlown ? 0 : EngineBlown.GetHashCode());
        hashcode = (hashcode * 397) ^ (!__isset.dnf ? 0 : Dnf.GetHashCode());
        hashcode = (hashcode * 397) ^ (!__isset.topSpeedKmh ? 0 : TopSpeedKmh.GetHashCode());
        hashcode = (hashcode * 397) ^ (!__isset.time60Mph ? 0 : Time60Mph.GetHashCode());
        hashcode = (hashcode * 397) ^ (!__isset.time100Mph ? 0 : Time100Mph.GetHashCode());
        hashcode = (hashcode * 397) ^ (!__isset.timeStat1 ? 0 : TimeStat1.GetHashCode());
        hashcode = (hashcode * 397) ^ (!__isset.timeStat2 ? 0 : TimeStat2.GetHashCode());
        hashcode = (hashcode * 397) ^ (!__isset.timeStat3 ? 0 : TimeStat3.GetHashCode());
        hashcode = (hashcode * 397) ^ (!__isset.startQuality ? 0 : StartQuality.GetHashCode());
        // Collections hash through TCollections.GetHashCode, matching the TCollections.Equals used
        // for them in Equals.
        hashcode = (hashcode * 397) ^ (!__isset.gearQuality ? 0 : TCollections.GetHashCode(GearQuality));
        hashcode = (hashcode * 397) ^ (!__isset.wheelSlipTicks ? 0 : WheelSlipTicks.GetHashCode());
        hashcode = (hashcode * 397) ^ (!__isset.surfaceDetails ? 0 : SurfaceDetails.GetHashCode());
        hashcode = (hashcode * 397) ^ (!__isset.startTick ? 0 : StartTick.GetHashCode());
        hashcode = (hashcode * 397) ^ (!__isset.raceStartTick ? 0 : RaceStartTick.GetHashCode());
        hashcode = (hashcode * 397) ^ (!__isset.gearFrames ? 0 : TCollections.GetHashCode(GearFrames));
        hashcode = (hashcode * 397) ^ (!__isset.preparationFrames ? 0 : TCollections.GetHashCode(PreparationFrames));
      }
      return hashcode;
    }

    public override string ToString() {
      var __sb = new TStringBuilder("RaceDetails(");
      // Only flagged fields are printed, in id order, with __first placing ", " between them; an
      // instance with nothing set prints "RaceDetails()".
      bool __first = true;
      if (__isset.distance) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("Distance: ");
        __sb.Append(Distance);
      }
      if (__isset.raceTime) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("RaceTime: ");
        __sb.Append(RaceTime);
      }
      if (__isset.engineBlown) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("EngineBlown: ");
        __sb.Append(EngineBlown);
      }
      if (__isset.dnf) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("Dnf: ");
        __sb.Append(Dnf);
      }
      if (__isset.topSpeedKmh) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("TopSpeedKmh: ");
        __sb.Append(TopSpeedKmh);
      }
      if (__isset.time60Mph) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("Time60Mph: ");
        __sb.Append(Time60Mph);
      }
      if (__isset.time100Mph) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("Time100Mph: ");
        __sb.Append(Time100Mph);
      }
      if (__isset.timeStat1) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("TimeStat1: ");
        __sb.Append(TimeStat1);
      }
      if (__isset.timeStat2) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("TimeStat2: ");
        __sb.Append(TimeStat2);
      }
      if (__isset.timeStat3) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("TimeStat3: ");
        __sb.Append(TimeStat3);
      }
      if (__isset.startQuality) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("StartQuality: ");
        __sb.Append(StartQuality);
      }
      // As in Write, a flagged but null list, struct or map is left out of the text.
      if (GearQuality != null && __isset.gearQuality) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("GearQuality: ");
        __sb.Append(GearQuality);
      }
      if (__isset.wheelSlipTicks) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("WheelSlipTicks: ");
        __sb.Append(WheelSlipTicks);
      }
      if (SurfaceDetails != null && __isset.surfaceDetails) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("SurfaceDetails: ");
        __sb.Append(SurfaceDetails== null ? "<null>" : SurfaceDetails.ToString());
      }
      if (__isset.startTick) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("StartTick: ");
        __sb.Append(StartTick);
      }
      if (__isset.raceStartTick) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("RaceStartTick: ");
        __sb.Append(RaceStartTick);
      }
      if (GearFrames != null && __isset.gearFrames) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("GearFrames: ");
        __sb.Append(GearFrames);
      }
      if (PreparationFrames != null && __isset.preparationFrames) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("PreparationFrames: ");
        __sb.Append(PreparationFrames);
      }
      __sb.Append(")");
      return __sb.ToString();
    }

  }

}
