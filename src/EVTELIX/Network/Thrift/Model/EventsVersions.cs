/*
 * Carries several per-category last-modified numbers plus a list of car-series set IDs, and
 * converts them to and from a Thrift protocol stream. Every property setter also raises a matching
 * flag in __isset. That flag, not the value, decides what Write sends, what Equals and GetHashCode
 * compare, and what ToString prints. Read walks the incoming fields by numeric ID and fills
 * properties through the same setters, so the flags reflect exactly what arrived. Write emits
 * fields in ID order 1 to 7 and ends with a stop marker, which is what ends Read's loop on the
 * receiving side.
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
  public partial class EventsVersions : TBase
  {
    /// <summary>
    /// Backing fields. Assign them only through the properties: writing one directly leaves its
    /// __isset flag false, and Write would then drop the value.
    /// </summary>
    private long _careerLastModified;
    private long _ratingLadderLastModified;
    private long _carSeriesLastModified;
    private long _rumbleLastModified;
    private long _seasonLastModified;
    private long _driftRealtimeLastModified;
    private List<int> _carSeriesSetIdsToGiftCarIfNeeded;

    public EventsVersions() {
    }

    public long CareerLastModified {
      get { return _careerLastModified; }
      // Assigning any value, even 0, marks the field present. A 0 that was set and a field never
      // set are therefore treated differently by Write, Equals and ToString.
      set { __isset.careerLastModified = true; this._careerLastModified = value; }
    }

    public long RatingLadderLastModified {
      get { return _ratingLadderLastModified; }
      set { __isset.ratingLadderLastModified = true; this._ratingLadderLastModified = value; }
    }

    public long CarSeriesLastModified {
      get { return _carSeriesLastModified; }
      set { __isset.carSeriesLastModified = true; this._carSeriesLastModified = value; }
    }

    public long RumbleLastModified {
      get { return _rumbleLastModified; }
      set { __isset.rumbleLastModified = true; this._rumbleLastModified = value; }
    }

    public long SeasonLastModified {
      get { return _seasonLastModified; }
      set { __isset.seasonLastModified = true; this._seasonLastModified = value; }
    }

    public long DriftRealtimeLastModified {
      get { return _driftRealtimeLastModified; }
      set { __isset.driftRealtimeLastModified = true; this._driftRealtimeLastModified = value; }
    }

    public List<int> CarSeriesSetIdsToGiftCarIfNeeded {
      get { return _carSeriesSetIdsToGiftCarIfNeeded; }
      // Assigning null still raises the flag. Write and ToString also require a non-null list, so
      // a null list is never sent or printed.
      set { __isset.carSeriesSetIdsToGiftCarIfNeeded = true; this._carSeriesSetIdsToGiftCarIfNeeded = value; }
    }


    /// <summary>
    /// Presence flags, one per optional field, all false on a new instance. Because they are
    /// public, a caller can clear a flag to stop Write from sending that field without touching its
    /// value.
    /// </summary>
    public Isset __isset;
    [Serializable]
    public struct Isset {
      public bool careerLastModified;
      public bool ratingLadderLastModified;
      public bool carSeriesLastModified;
      public bool rumbleLastModified;
      public bool seasonLastModified;
      public bool driftRealtimeLastModified;
      public bool carSeriesSetIdsToGiftCarIfNeeded;
    }

    /// <summary>
    /// Consumes one struct from iprot by looping field by field until a Stop field, dispatching on
    /// field ID. A known ID with an unexpected wire type, or an unknown ID, is passed to
    /// TProtocolUtil.Skip so the stream stays aligned for the next field. Fields absent from the
    /// stream keep their current values and flags, so reading into an already used instance mixes
    /// old and new data.
    /// </summary>
    public void Read (TProtocol iprot)
    {
      iprot.ReadStructBegin();
      while (true)
      {
        TField field = iprot.ReadFieldBegin();
        // The Stop field is the last thing Write emits, and it is the loop's only exit.
        if (field.Type == TType.Stop) { 
          break;
        }
        switch (field.ID)
        {
          case 1:
            if (field.Type == TType.I64) {
              // Assigning through the property also sets __isset.careerLastModified. If ID 1
              // appears twice, the later value wins; IDs 2 to 6 below behave the same way.
              CareerLastModified = iprot.ReadI64();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 2:
            if (field.Type == TType.I64) {
              RatingLadderLastModified = iprot.ReadI64();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 3:
            if (field.Type == TType.I64) {
              CarSeriesLastModified = iprot.ReadI64();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 4:
            if (field.Type == TType.I64) {
              RumbleLastModified = iprot.ReadI64();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 5:
            if (field.Type == TType.I64) {
              SeasonLastModified = iprot.ReadI64();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 6:
            if (field.Type == TType.I64) {
              DriftRealtimeLastModified = iprot.ReadI64();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 7:
            if (field.Type == TType.List) {
              {
                // A new list replaces any earlier one, so a repeated field 7 keeps only the last
                // list's elements. For example, lists [3, 5] then [8] leave just [8].
                CarSeriesSetIdsToGiftCarIfNeeded = new List<int>();
                TList _list1 = iprot.ReadListBegin();
                // The element count comes from the list header. The header's element type is not
                // checked here: each element is read as a 32-bit integer.
                for( int _i2 = 0; _i2 < _list1.Count; ++_i2)
                {
                  int _elem3;
                  _elem3 = iprot.ReadI32();
                  CarSeriesSetIdsToGiftCarIfNeeded.Add(_elem3);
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
        // Called after every field, including skipped ones, to balance ReadFieldBegin.
        iprot.ReadFieldEnd();
      }
      iprot.ReadStructEnd();
    }

    /// <summary>
    /// Writes only flagged fields, in ID order, reusing one TField whose name, type and ID are
    /// overwritten before each field. With no flags set, the output is an empty struct followed by
    /// the stop marker.
    /// </summary>
    public void Write(TProtocol oprot) {
      TStruct struc = new TStruct("EventsVersions");
      oprot.WriteStructBegin(struc);
      TField field = new TField();
      if (__isset.careerLastModified) {
        field.Name = "careerLastModified";
        field.Type = TType.I64;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        oprot.WriteI64(CareerLastModified);
        oprot.WriteFieldEnd();
      }
      if (__isset.ratingLadderLastModified) {
        field.Name = "ratingLadderLastModified";
        field.Type = TType.I64;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        oprot.WriteI64(RatingLadderLastModified);
        oprot.WriteFieldEnd();
      }
      if (__isset.carSeriesLastModified) {
        field.Name = "carSeriesLastModified";
        field.Type = TType.I64;
        field.ID = 3;
        oprot.WriteFieldBegin(field);
        oprot.WriteI64(CarSeriesLastModified);
        oprot.WriteFieldEnd();
      }
      if (__isset.rumbleLastModified) {
        field.Name = "rumbleLastModified";
        field.Type = TType.I64;
        field.ID = 4;
        oprot.WriteFieldBegin(field);
        oprot.WriteI64(RumbleLastModified);
        oprot.WriteFieldEnd();
      }
      if (__isset.seasonLastModified) {
        field.Name = "seasonLastModified";
        field.Type = TType.I64;
        field.ID = 5;
        oprot.WriteFieldBegin(field);
        oprot.WriteI64(SeasonLastModified);
        oprot.WriteFieldEnd();
      }
      if (__isset.driftRealtimeLastModified) {
        field.Name = "driftRealtimeLastModified";
        field.Type = TType.I64;
        field.ID = 6;
        oprot.WriteFieldBegin(field);
        oprot.WriteI64(DriftRealtimeLastModified);
        oprot.WriteFieldEnd();
      }
      // The list needs both a non-null reference and its flag. The header records I32 elements and
      // the current Count. The list must not be modified during the foreach, or enumeration
      // throws.
      if (CarSeriesSetIdsToGiftCarIfNeeded != null && __isset.carSeriesSetIdsToGiftCarIfNeeded) {
        field.Name = "carSeriesSetIdsToGiftCarIfNeeded";
        field.Type = TType.List;
        field.ID = 7;
        oprot.WriteFieldBegin(field);
        {
          oprot.WriteListBegin(new TList(TType.I32, CarSeriesSetIdsToGiftCarIfNeeded.Count));
          foreach (int _iter4 in CarSeriesSetIdsToGiftCarIfNeeded)
          {
            oprot.WriteI32(_iter4);
          }
          oprot.WriteListEnd();
        }
        oprot.WriteFieldEnd();
      }
      // Ends the field sequence; Read's loop stops on this marker.
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    /// <summary>
    /// Two instances are equal when every field has the same presence flag and, where set, the same
    /// value; unset fields are not compared. So an instance with CareerLastModified set to 0
    /// differs from one where it was never set, even though both return 0. The list is compared
    /// with TCollections.Equals.
    /// </summary>
    public override bool Equals(object that) {
      var other = that as EventsVersions;
      if (other == null) return false;
      if (ReferenceEquals(this, other)) return true;
      return ((__isset.careerLastModified == other.__isset.careerLastModified) && ((!__isset.careerLastModified) || (System.Object.Equals(CareerLastModified, other.CareerLastModified))))
        && ((__isset.ratingLadderLastModified == other.__isset.ratingLadderLastModified) && ((!__isset.ratingLadderLastModified) || (System.Object.Equals(RatingLadderLastModified, other.RatingLadderLastModified))))
        && ((__isset.carSeriesLastModified == other.__isset.carSeriesLastModified) && ((!__isset.carSeriesLastModified) || (System.Object.Equals(CarSeriesLastModified, other.CarSeriesLastModified))))
        && ((__isset.rumbleLastModified == other.__isset.rumbleLastModified) && ((!__isset.rumbleLastModified) || (System.Object.Equals(RumbleLastModified, other.RumbleLastModified))))
        && ((__isset.seasonLastModified == other.__isset.seasonLastModified) && ((!__isset.seasonLastModified) || (System.Object.Equals(SeasonLastModified, other.SeasonLastModified))))
        && ((__isset.driftRealtimeLastModified == other.__isset.driftRealtimeLastModified) && ((!__isset.driftRealtimeLastModified) || (System.Object.Equals(DriftRealtimeLastModified, other.DriftRealtimeLastModified))))
        && ((__isset.carSeriesSetIdsToGiftCarIfNeeded == other.__isset.carSeriesSetIdsToGiftCarIfNeeded) && ((!__isset.carSeriesSetIdsToGiftCarIfNeeded) || (TCollections.Equals(CarSeriesSetIdsToGiftCarIfNeeded, other.CarSeriesSetIdsToGiftCarIfNeeded))));
    }

    /// <summary>
    /// Mixes the fields in order by multiplying the running value by 397 and XORing in each field's
    /// hash, using 0 for unset fields. Arithmetic is unchecked, so overflow wraps. For example,
    /// with only careerLastModified set, giving hash h, the result is h multiplied by 397 six
    /// times, wrapped to 32 bits. Unset fields add nothing, which matches Equals ignoring them.
    /// </summary>
    public override int GetHashCode() {
      int hashcode = 0;
      unchecked {
        hashcode = (hashcode * 397) ^ (!__isset.careerLastModified ? 0 : CareerLastModified.GetHashCode());
        hashcode = (hashcode * 397) ^ (!__isset.ratingLadderLastModified ? 0 : RatingLadderLastModified.GetHashCode());
        hashcode = (hashcode * 397) ^ (!__isset.carSeriesLastModified ? 0 : CarSeriesLastModified.GetHashCode());
        hashcode = (hashcode * 397) ^ (!__isset.rumbleLastModified ? 0 : RumbleLastModified.GetHashCode());
        hashcode = (hashcode * 397) ^ (!__isset.seasonLastModified ? 0 : SeasonLastModified.GetHashCode());
        hashcode = (hashcode * 397) ^ (!__isset.driftRealtimeLastModified ? 0 : DriftRealtimeLastModified.GetHashCode());
        hashcode = (hashcode * 397) ^ (!__isset.carSeriesSetIdsToGiftCarIfNeeded ? 0 : TCollections.GetHashCode(CarSeriesSetIdsToGiftCarIfNeeded));
      }
      return hashcode;
    }

    /// <summary>
    /// Prints only set fields (the list must also be non-null) as Name: value pairs. __first puts
    /// ", " before every pair except the first, so an instance with nothing set prints
    /// EventsVersions().
    /// </summary>
    public override string ToString() {
      var __sb = new TStringBuilder("EventsVersions(");
      bool __first = true;
      if (__isset.careerLastModified) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("CareerLastModified: ");
        __sb.Append(CareerLastModified);
      }
      if (__isset.ratingLadderLastModified) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("RatingLadderLastModified: ");
        __sb.Append(RatingLadderLastModified);
      }
      if (__isset.carSeriesLastModified) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("CarSeriesLastModified: ");
        __sb.Append(CarSeriesLastModified);
      }
      if (__isset.rumbleLastModified) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("RumbleLastModified: ");
        __sb.Append(RumbleLastModified);
      }
      if (__isset.seasonLastModified) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("SeasonLastModified: ");
        __sb.Append(SeasonLastModified);
      }
      if (__isset.driftRealtimeLastModified) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("DriftRealtimeLastModified: ");
        __sb.Append(DriftRealtimeLastModified);
      }
      if (CarSeriesSetIdsToGiftCarIfNeeded != null && __isset.carSeriesSetIdsToGiftCarIfNeeded) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("CarSeriesSetIdsToGiftCarIfNeeded: ");
        __sb.Append(CarSeriesSetIdsToGiftCarIfNeeded);
      }
      __sb.Append(")");
      return __sb.ToString();
    }

  }

}
