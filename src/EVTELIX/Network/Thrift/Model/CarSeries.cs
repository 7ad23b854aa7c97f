/*
 * Describes a car series and carries it over a Thrift protocol: a localized name, two client
 * resource IDs, entry restrictions, an ordered list of races, the current race number and the
 * series prize. Setters flag fields in __isset. Read fills properties through those setters and
 * recurses into nested Variant, EventRestrictions, CarSeriesRace and Prize structs. Write, Equals,
 * GetHashCode and ToString consult the flags. A reference-typed field must be both flagged and
 * non-null to be written or printed, while enum and integer fields need only the flag.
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
  public partial class CarSeries : TBase
  {
    private Variant _localizedName;
    private ClientResource _resourceId;
    private ClientResource _backgroundResourceId;
    private EventRestrictions _restrictions;
    private List<CarSeriesRace> _races;
    private int _currentRaceNr;
    private Prize _award;

    public CarSeries() {
    }

    public Variant LocalizedName {
      get { return _localizedName; }
      set { __isset.localizedName = true; this._localizedName = value; }
    }

    public ClientResource ResourceId {
      get { return _resourceId; }
      set { __isset.resourceId = true; this._resourceId = value; }
    }

    public ClientResource BackgroundResourceId {
      get { return _backgroundResourceId; }
      set { __isset.backgroundResourceId = true; this._backgroundResourceId = value; }
    }

    public EventRestrictions Restrictions {
      get { return _restrictions; }
      set { __isset.restrictions = true; this._restrictions = value; }
    }

    public List<CarSeriesRace> Races {
      get { return _races; }
      set { __isset.races = true; this._races = value; }
    }

    public int CurrentRaceNr {
      get { return _currentRaceNr; }
      set { __isset.currentRaceNr = true; this._currentRaceNr = value; }
    }

    public Prize Award {
      get { return _award; }
      set { __isset.award = true; this._award = value; }
    }


    /// <summary>
    /// One flag per field, set by the property setters and by Read. A flag stays true after a
    /// reference property is assigned null.
    /// </summary>
    public Isset __isset;
    [Serializable]
    public struct Isset {
      public bool localizedName;
      public bool resourceId;
      public bool backgroundResourceId;
      public bool restrictions;
      public bool races;
      public bool currentRaceNr;
      public bool award;
    }

    /// <summary>
    /// Loops over fields until Stop. Unknown IDs, and known IDs with an unexpected wire type, are
    /// skipped and leave the property and its flag untouched. Each nested struct is read into a
    /// freshly constructed object that consumes its own fields, so any earlier value of the
    /// property is replaced, not merged.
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
            if (field.Type == TType.Struct) {
              LocalizedName = new Variant();
              LocalizedName.Read(iprot);
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 2:
            if (field.Type == TType.I32) {
              // No range check on the cast: an unnamed integer is kept as an out-of-range
              // ClientResource value.
              ResourceId = (ClientResource)iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 3:
            if (field.Type == TType.I32) {
              BackgroundResourceId = (ClientResource)iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 4:
            if (field.Type == TType.Struct) {
              Restrictions = new EventRestrictions();
              Restrictions.Read(iprot);
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 5:
            if (field.Type == TType.List) {
              {
                // A new list replaces any existing one. The element count comes from the list
                // header, and every element is read as a CarSeriesRace struct. A count of 0 yields
                // an empty but flagged list.
                Races = new List<CarSeriesRace>();
                TList _list1 = iprot.ReadListBegin();
                for( int _i2 = 0; _i2 < _list1.Count; ++_i2)
                {
                  CarSeriesRace _elem3;
                  _elem3 = new CarSeriesRace();
                  _elem3.Read(iprot);
                  Races.Add(_elem3);
                }
                iprot.ReadListEnd();
              }
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 6:
            if (field.Type == TType.I32) {
              CurrentRaceNr = iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 7:
            if (field.Type == TType.Struct) {
              Award = new Prize();
              Award.Read(iprot);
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
    /// Writes flagged fields in ID order, 1 through 7, and ends with Stop so that Read's loop can
    /// finish. A field that is flagged but null is left out entirely, so reading the output back
    /// gives an unflagged field rather than a null one.
    /// </summary>
    public void Write(TProtocol oprot) {
      TStruct struc = new TStruct("CarSeries");
      oprot.WriteStructBegin(struc);
      TField field = new TField();
      if (LocalizedName != null && __isset.localizedName) {
        field.Name = "localizedName";
        field.Type = TType.Struct;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        LocalizedName.Write(oprot);
        oprot.WriteFieldEnd();
      }
      if (__isset.resourceId) {
        field.Name = "resourceId";
        field.Type = TType.I32;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32((int)ResourceId);
        oprot.WriteFieldEnd();
      }
      if (__isset.backgroundResourceId) {
        field.Name = "backgroundResourceId";
        field.Type = TType.I32;
        field.ID = 3;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32((int)BackgroundResourceId);
        oprot.WriteFieldEnd();
      }
      if (Restrictions != null && __isset.restrictions) {
        field.Name = "restrictions";
        field.Type = TType.Struct;
        field.ID = 4;
        oprot.WriteFieldBegin(field);
        Restrictions.Write(oprot);
        oprot.WriteFieldEnd();
      }
      if (Races != null && __isset.races) {
        field.Name = "races";
        field.Type = TType.List;
        field.ID = 5;
        oprot.WriteFieldBegin(field);
        {
          // The header records Races.Count before any element is written. The list must therefore
          // not change while the elements are being written.
          oprot.WriteListBegin(new TList(TType.Struct, Races.Count));
          foreach (CarSeriesRace _iter4 in Races)
          {
            _iter4.Write(oprot);
          }
          oprot.WriteListEnd();
        }
        oprot.WriteFieldEnd();
      }
      if (__isset.currentRaceNr) {
        field.Name = "currentRaceNr";
        field.Type = TType.I32;
        field.ID = 6;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(CurrentRaceNr);
        oprot.WriteFieldEnd();
      }
      if (Award != null && __isset.award) {
        field.Name = "award";
        field.Type = TType.Struct;
        field.ID = 7;
        oprot.WriteFieldBegin(field);
        Award.Write(oprot);
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    public override bool Equals(object that) {
      var other = that as CarSeries;
      if (other == null) return false;
      if (ReferenceEquals(this, other)) return true;
      // Equality needs matching flags and, for each flagged field, matching values. Races is
      // compared by contents through TCollections.Equals rather than by list reference, and nested
      // structs compare through their own Equals.
      return ((__isset.localizedName == other.__isset.localizedName) && ((!__isset.localizedName) || (System.Object.Equals(LocalizedName, other.LocalizedName))))
        && ((__isset.resourceId == other.__isset.resourceId) && ((!__isset.resourceId) || (System.Object.Equals(ResourceId, other.ResourceId))))
        && ((__isset.backgroundResourceId == other.__isset.backgroundResourceId) && ((!__isset.backgroundResourceId) || (System.Object.Equals(BackgroundResourceId, other.BackgroundResourceId))))
        && ((__isset.restrictions == other.__isset.restrictions) && ((!__isset.restrictions) || (System.Object.Equals(Restrictions, other.Restrictions))))
        && ((__isset.races == other.__isset.races) && ((!__isset.races) || (TCollections.Equals(Races, other.Races))))
        && ((__isset.currentRaceNr == other.__isset.currentRaceNr) && ((!__isset.currentRaceNr) || (System.Object.Equals(CurrentRaceNr, other.CurrentRaceNr))))
        && ((__isset.award == other.__isset.award) && ((!__isset.award) || (System.Object.Equals(Award, other.Award))));
    }

    public override int GetHashCode() {
      int hashcode = 0;
      unchecked {
        // Folds the fields in ID order, multiplying by 397 and XORing, with unflagged fields
        // adding 0. TCollections.GetHashCode hashes the race list so that lists with equal
        // contents hash alike. A flagged reference field must be non-null here, because its
        // GetHashCode is called directly.
        hashcode = (hashcode * 397) ^ (!__isset.localizedName ? 0 : LocalizedName.GetHashCode());
        hashcode = (hashcode * 397) ^ (!__isset.resourceId ? 0 : ResourceId.GetHashCode());
        hashcode = (hashcode * 397) ^ (!__isset.backgroundResourceId ? 0 : BackgroundResourceId.GetHashCode());
        hashcode = (hashcode * 397) ^ (!__isset.restrictions ? 0 : Restrictions.GetHashCode());
        hashcode = (hashcode * 397) ^ (!__isset.races ? 0 : TCollections.GetHashCode(Races));
        hashcode = (hashcode * 397) ^ (!__isset.currentRaceNr ? 0 : CurrentRaceNr.GetHashCode());
        hashcode = (hashcode * 397) ^ (!__isset.award ? 0 : Award.GetHashCode());
      }
      return hashcode;
    }

    /// <summary>
    /// Prints flagged fields in ID order as Name: value, separated by commas through __first. A
    /// flagged but null reference field is omitted, just as in Write.
    /// </summary>
    public override string ToString() {
      var __sb = new TStringBuilder("CarSeries(");
      bool __first = true;
      if (LocalizedName != null && __isset.localizedName) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("LocalizedName: ");
        __sb.Append(LocalizedName== null ? "<null>" : LocalizedName.ToString());
      }
      if (__isset.resourceId) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("ResourceId: ");
        __sb.Append(ResourceId);
      }
      if (__isset.backgroundResourceId) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("BackgroundResourceId: ");
        __sb.Append(BackgroundResourceId);
      }
      if (Restrictions != null && __isset.restrictions) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("Restrictions: ");
        __sb.Append(Restrictions== null ? "<null>" : Restrictions.ToString());
      }
      if (Races != null && __isset.races) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("Races: ");
        __sb.Append(Races);
      }
      if (__isset.currentRaceNr) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("CurrentRaceNr: ");
        __sb.Append(CurrentRaceNr);
      }
      if (Award != null && __isset.award) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("Award: ");
        __sb.Append(Award== null ? "<null>" : Award.ToString());
      }
      __sb.Append(")");
      return __sb.ToString();
    }

  }

}
