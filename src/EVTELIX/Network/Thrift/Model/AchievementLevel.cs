/*
 * Holds one achievement level as a Thrift struct: a level number, points, premium funds, three
 * sets of integer ids for award cars, unlocked cars and unlocked decals, and a version. Every
 * property setter also raises the matching flag in __isset. Write, Equals, GetHashCode and
 * ToString all consult those flags, so a field counts as present only once it has been assigned,
 * either directly or by Read. Read consumes fields from a TProtocol until it meets a stop marker.
 * Write emits the flagged fields in ID order 1 to 7 and then writes the stop marker that Read
 * waits for.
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
  public partial class AchievementLevel : TBase
  {
    /// <summary>
    /// Backing fields. Only the public properties also raise the __isset flags, so assign through
    /// them whenever the value must be serialized or compared.
    /// </summary>
    private int _level;
    private int _points;
    private int _premiumFunds;
    private THashSet<int> _awardCars;
    private THashSet<int> _unlockCars;
    private THashSet<int> _unlockDecals;
    private int _version;

    public AchievementLevel() {
    }

    public int Level {
      get { return _level; }
      // Assigning any value, even 0, marks the field as present, so Write sends it and Equals
      // compares it.
      set { __isset.level = true; this._level = value; }
    }

    public int Points {
      get { return _points; }
      set { __isset.points = true; this._points = value; }
    }

    public int PremiumFunds {
      get { return _premiumFunds; }
      set { __isset.premiumFunds = true; this._premiumFunds = value; }
    }

    /// <summary>
    /// Assigning null still raises the flag. Write and ToString then leave the field out, but
    /// Equals still treats it as present.
    /// </summary>
    public THashSet<int> AwardCars {
      get { return _awardCars; }
      set { __isset.awardCars = true; this._awardCars = value; }
    }

    public THashSet<int> UnlockCars {
      get { return _unlockCars; }
      set { __isset.unlockCars = true; this._unlockCars = value; }
    }

    public THashSet<int> UnlockDecals {
      get { return _unlockDecals; }
      set { __isset.unlockDecals = true; this._unlockDecals = value; }
    }

    public int Version {
      get { return _version; }
      set { __isset.version = true; this._version = value; }
    }


    /// <summary>
    /// Presence flags, one per field, public so callers can inspect or clear them. Because Isset is
    /// a struct, a new instance starts with every flag false.
    /// </summary>
    public Isset __isset;
    [Serializable]
    public struct Isset {
      public bool level;
      public bool points;
      public bool premiumFunds;
      public bool awardCars;
      public bool unlockCars;
      public bool unlockDecals;
      public bool version;
    }

    /// <summary>
    /// Read fills this instance in place. Fields missing from the stream keep whatever value and
    /// flag they already had, so a reused object can carry over earlier data.
    /// </summary>
    public void Read (TProtocol iprot)
    {
      iprot.ReadStructBegin();
      while (true)
      {
        // Each field header carries a numeric ID and a wire type, and a Stop type marks the end of
        // the struct.
        TField field = iprot.ReadFieldBegin();
        if (field.Type == TType.Stop) { 
          break;
        }
        switch (field.ID)
        {
          case 1:
            // A known ID arriving with an unexpected wire type is skipped rather than misread,
            // which leaves the property and its flag untouched.
            if (field.Type == TType.I32) {
              Level = iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 2:
            if (field.Type == TType.I32) {
              Points = iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 3:
            if (field.Type == TType.I32) {
              PremiumFunds = iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 4:
            if (field.Type == TType.Set) {
              {
                // A fresh set replaces any earlier one. Because it is a hash set, duplicate ids on
                // the wire collapse: a header count of 4 carrying 7, 7, 8, 9 leaves three
                // elements.
                AwardCars = new THashSet<int>();
                TSet _set1 = iprot.ReadSetBegin();
                for( int _i2 = 0; _i2 < _set1.Count; ++_i2)
                {
                  int _elem3;
                  _elem3 = iprot.ReadI32();
                  AwardCars.Add(_elem3);
                }
                iprot.ReadSetEnd();
              }
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 5:
            if (field.Type == TType.Set) {
              {
                UnlockCars = new THashSet<int>();
                TSet _set4 = iprot.ReadSetBegin();
                for( int _i5 = 0; _i5 < _set4.Count; ++_i5)
                {
                  int _elem6;
                  _elem6 = iprot.ReadI32();
                  UnlockCars.Add(_elem6);
                }
                iprot.ReadSetEnd();
              }
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 6:
            if (field.Type == TType.Set) {
              {
                UnlockDecals = new THashSet<int>();
                TSet _set7 = iprot.ReadSetBegin();
                for( int _i8 = 0; _i8 < _set7.Count; ++_i8)
                {
                  int _elem9;
                  _elem9 = iprot.ReadI32();
                  UnlockDecals.Add(_elem9);
                }
                iprot.ReadSetEnd();
              }
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 7:
            if (field.Type == TType.I32) {
              Version = iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          // Unknown field IDs are skipped whole, so extra fields from a newer sender do not stop
          // the read.
          default: 
            TProtocolUtil.Skip(iprot, field.Type);
            break;
        }
        // Called after every field, skipped or not, so each ReadFieldBegin is paired with an end.
        iprot.ReadFieldEnd();
      }
      iprot.ReadStructEnd();
    }

    public void Write(TProtocol oprot) {
      TStruct struc = new TStruct("AchievementLevel");
      oprot.WriteStructBegin(struc);
      // One TField object is reused for every field, and its Name, Type and ID are overwritten
      // before each WriteFieldBegin.
      TField field = new TField();
      // Value-type fields are written whenever they are flagged, including when the value is 0.
      if (__isset.level) {
        field.Name = "level";
        field.Type = TType.I32;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(Level);
        oprot.WriteFieldEnd();
      }
      if (__isset.points) {
        field.Name = "points";
        field.Type = TType.I32;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(Points);
        oprot.WriteFieldEnd();
      }
      if (__isset.premiumFunds) {
        field.Name = "premiumFunds";
        field.Type = TType.I32;
        field.ID = 3;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(PremiumFunds);
        oprot.WriteFieldEnd();
      }
      // A set field needs both a raised flag and a non-null set. The header takes the set's
      // current Count, and exactly that many elements follow.
      if (AwardCars != null && __isset.awardCars) {
        field.Name = "awardCars";
        field.Type = TType.Set;
        field.ID = 4;
        oprot.WriteFieldBegin(field);
        {
          oprot.WriteSetBegin(new TSet(TType.I32, AwardCars.Count));
          foreach (int _iter10 in AwardCars)
          {
            oprot.WriteI32(_iter10);
          }
          oprot.WriteSetEnd();
        }
        oprot.WriteFieldEnd();
      }
      if (UnlockCars != null && __isset.unlockCars) {
        field.Name = "unlockCars";
        field.Type = TType.Set;
        field.ID = 5;
        oprot.WriteFieldBegin(field);
        {
          oprot.WriteSetBegin(new TSet(TType.I32, UnlockCars.Count));
          foreach (int _iter11 in UnlockCars)
          {
            oprot.WriteI32(_iter11);
          }
          oprot.WriteSetEnd();
        }
        oprot.WriteFieldEnd();
      }
      if (UnlockDecals != null && __isset.unlockDecals) {
        field.Name = "unlockDecals";
        field.Type = TType.Set;
        field.ID = 6;
        oprot.WriteFieldBegin(field);
        {
          oprot.WriteSetBegin(new TSet(TType.I32, UnlockDecals.Count));
          foreach (int _iter12 in UnlockDecals)
          {
            oprot.WriteI32(_iter12);
          }
          oprot.WriteSetEnd();
        }
        oprot.WriteFieldEnd();
      }
      if (__isset.version) {
        field.Name = "version";
        field.Type = TType.I32;
        field.ID = 7;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(Version);
        oprot.WriteFieldEnd();
      }
      // The stop marker is what ends the loop in Read; the reader has no other way to detect the
      // end of the field list.
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    /// <summary>
    /// Two instances are equal only when every presence flag matches and every flagged value
    /// matches. An unset field equals another unset field whatever it stores, but it never equals a
    /// set one, even if both hold 0.
    /// </summary>
    public override bool Equals(object that) {
      var other = that as AchievementLevel;
      if (other == null) return false;
      if (ReferenceEquals(this, other)) return true;
      // Scalars compare through Object.Equals on boxed ints, while sets compare by contents
      // through TCollections.Equals rather than by reference.
      return ((__isset.level == other.__isset.level) && ((!__isset.level) || (System.Object.Equals(Level, other.Level))))
        && ((__isset.points == other.__isset.points) && ((!__isset.points) || (System.Object.Equals(Points, other.Points))))
        && ((__isset.premiumFunds == other.__isset.premiumFunds) && ((!__isset.premiumFunds) || (System.Object.Equals(PremiumFunds, other.PremiumFunds))))
        && ((__isset.awardCars == other.__isset.awardCars) && ((!__isset.awardCars) || (TCollections.Equals(AwardCars, other.AwardCars))))
        && ((__isset.unlockCars == other.__isset.unlockCars) && ((!__isset.unlockCars) || (TCollections.Equals(UnlockCars, other.UnlockCars))))
        && ((__isset.unlockDecals == other.__isset.unlockDecals) && ((!__isset.unlockDecals) || (TCollections.Equals(UnlockDecals, other.UnlockDecals))))
        && ((__isset.version == other.__isset.version) && ((!__isset.version) || (System.Object.Equals(Version, other.Version))));
    }

    /// <summary>
    /// Walks the fields in ID order, multiplying the running value by 397 and XOR-ing in each
    /// field's hash, with 0 for an unset field. Unchecked lets the multiplication wrap instead of
    /// throwing. Because earlier fields are multiplied by 397 more times, swapping two fields'
    /// values changes the result.
    /// </summary>
    public override int GetHashCode() {
      int hashcode = 0;
      unchecked {
        hashcode = (hashcode * 397) ^ (!__isset.level ? 0 : Level.GetHashCode());
        hashcode = (hashcode * 397) ^ (!__isset.points ? 0 : Points.GetHashCode());
        hashcode = (hashcode * 397) ^ (!__isset.premiumFunds ? 0 : PremiumFunds.GetHashCode());
        hashcode = (hashcode * 397) ^ (!__isset.awardCars ? 0 : TCollections.GetHashCode(AwardCars));
        hashcode = (hashcode * 397) ^ (!__isset.unlockCars ? 0 : TCollections.GetHashCode(UnlockCars));
        hashcode = (hashcode * 397) ^ (!__isset.unlockDecals ? 0 : TCollections.GetHashCode(UnlockDecals));
        hashcode = (hashcode * 397) ^ (!__isset.version ? 0 : Version.GetHashCode());
      }
      return hashcode;
    }

    /// <summary>
    /// Lists only present fields, for example "AchievementLevel(Level: 3, Points: 10)". __first
    /// keeps the comma off the first entry, and an instance with nothing set prints
    /// "AchievementLevel()".
    /// </summary>
    public override string ToString() {
      var __sb = new TStringBuilder("AchievementLevel(");
      bool __first = true;
      if (__isset.level) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("Level: ");
        __sb.Append(Level);
      }
      if (__isset.points) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("Points: ");
        __sb.Append(Points);
      }
      if (__isset.premiumFunds) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("PremiumFunds: ");
        __sb.Append(PremiumFunds);
      }
      if (AwardCars != null && __isset.awardCars) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("AwardCars: ");
        __sb.Append(AwardCars);
      }
      if (UnlockCars != null && __isset.unlockCars) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("UnlockCars: ");
        __sb.Append(UnlockCars);
      }
      if (UnlockDecals != null && __isset.unlockDecals) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("UnlockDecals: ");
        __sb.Append(UnlockDecals);
      }
      if (__isset.version) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("Version: ");
        __sb.Append(Version);
      }
      __sb.Append(")");
      return __sb.ToString();
    }

  }

}
