/*
 * Describes a custom car build and converts it to and from a Thrift protocol stream as a struct of
 * twelve numbered fields. The fields are an id, name, rank, price, premium and active flags, an
 * active interval, two int time values, a list of UpgradeBlueprint entries, shop statistics and a
 * Customization. Each setter marks its __isset flag, and Read assigns through those setters.
 * Write, Equals, GetHashCode and ToString consult the flags so only assigned fields take part.
 * Write emits fields in ID order 1 to 12, Read accepts them in any order, and nested structs and
 * list elements use their own Read and Write at the current stream position.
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
  public partial class CarCustomBuild : TBase
  {
    /// <summary>
    /// Reference-typed backing fields start null and value-typed ones start at 0 or false. None of
    /// them count as present until assigned through a property.
    /// </summary>
    private string _id;
    private string _name;
    private int _potentialRank;
    private Price _price;
    /// <summary>
    /// False is a real value once assigned: PremiumOnly = false sets the flag, so Write still sends
    /// the field.
    /// </summary>
    private bool _premiumOnly;
    private bool _active;
    private UnixTimeInterval _activeInterval;
    /// <summary>
    /// Held as a 32-bit int and sent with WriteI32, so the wire carries no wider range than int.
    /// </summary>
    private int _timeCreated;
    private int _timeModified;
    /// <summary>
    /// The list is held by reference. Changing its contents after assignment changes what Write
    /// sends without touching the flag.
    /// </summary>
    private List<UpgradeBlueprint> _upgrades;
    private CarShopStats _shopStats;
    private Customization _customization;

    public CarCustomBuild() {
    }

    public string Id {
      get { return _id; }
      // Assigning null still marks the field set. Write and ToString then leave it out because
      // they also test for null.
      set { __isset.id = true; this._id = value; }
    }

    public string Name {
      get { return _name; }
      set { __isset.name = true; this._name = value; }
    }

    public int PotentialRank {
      get { return _potentialRank; }
      set { __isset.potentialRank = true; this._potentialRank = value; }
    }

    public Price Price {
      get { return _price; }
      set { __isset.price = true; this._price = value; }
    }

    public bool PremiumOnly {
      get { return _premiumOnly; }
      set { __isset.premiumOnly = true; this._premiumOnly = value; }
    }

    public bool Active {
      get { return _active; }
      set { __isset.active = true; this._active = value; }
    }

    public UnixTimeInterval ActiveInterval {
      get { return _activeInterval; }
      set { __isset.activeInterval = true; this._activeInterval = value; }
    }

    public int TimeCreated {
      get { return _timeCreated; }
      set { __isset.timeCreated = true; this._timeCreated = value; }
    }

    public int TimeModified {
      get { return _timeModified; }
      set { __isset.timeModified = true; this._timeModified = value; }
    }

    public List<UpgradeBlueprint> Upgrades {
      get { return _upgrades; }
      set { __isset.upgrades = true; this._upgrades = value; }
    }

    public CarShopStats ShopStats {
      get { return _shopStats; }
      set { __isset.shopStats = true; this._shopStats = value; }
    }

    public Customization Customization {
      get { return _customization; }
      set { __isset.customization = true; this._customization = value; }
    }


    /// <summary>
    /// Public, mutable flags that are the only record of which fields were assigned or read, since
    /// a default value alone cannot tell.
    /// </summary>
    public Isset __isset;
    [Serializable]
    public struct Isset {
      public bool id;
      public bool name;
      public bool potentialRank;
      public bool price;
      public bool premiumOnly;
      public bool active;
      public bool activeInterval;
      public bool timeCreated;
      public bool timeModified;
      public bool upgrades;
      public bool shopStats;
      public bool customization;
    }

    /// <summary>
    /// Loops over incoming fields until Stop, dispatching on ID. A field whose wire type does not
    /// match the expected one, and any unknown ID, is skipped so later fields still parse. Existing
    /// values and flags are never reset, so a reused instance keeps fields that the new stream
    /// leaves out.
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
            if (field.Type == TType.String) {
              // If the id field appears twice in one stream, the later string overwrites the
              // earlier one.
              Id = iprot.ReadString();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 2:
            if (field.Type == TType.String) {
              Name = iprot.ReadString();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 3:
            if (field.Type == TType.I32) {
              PotentialRank = iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 4:
            if (field.Type == TType.Struct) {
              // The new Price is attached and flagged before its nested Read runs. If that read
              // throws partway, the property holds the partly filled object.
              Price = new Price();
              Price.Read(iprot);
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 5:
            if (field.Type == TType.Bool) {
              PremiumOnly = iprot.ReadBool();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 6:
            if (field.Type == TType.Bool) {
              Active = iprot.ReadBool();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 7:
            if (field.Type == TType.Struct) {
              ActiveInterval = new UnixTimeInterval();
              ActiveInterval.Read(iprot);
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 8:
            if (field.Type == TType.I32) {
              TimeCreated = iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 9:
            if (field.Type == TType.I32) {
              TimeModified = iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 10:
            if (field.Type == TType.List) {
              {
                // A new list replaces any previous one. The element count comes from the list
                // header, and each element is a fresh UpgradeBlueprint reading its own struct.
                Upgrades = new List<UpgradeBlueprint>();
                TList _list1 = iprot.ReadListBegin();
                // With a header count of 0 the loop does not run, and Upgrades ends as an empty
                // but set list.
                for( int _i2 = 0; _i2 < _list1.Count; ++_i2)
                {
                  UpgradeBlueprint _elem3;
                  _elem3 = new UpgradeBlueprint();
                  _elem3.Read(iprot);
                  Upgrades.Add(_elem3);
                }
                // ReadListEnd closes the list framing before ReadFieldEnd closes the enclosing
                // field.
                iprot.ReadListEnd();
              }
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 11:
            if (field.Type == TType.Struct) {
              ShopStats = new CarShopStats();
              ShopStats.Read(iprot);
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 12:
            if (field.Type == TType.Struct) {
              Customization = new Customization();
              Customization.Read(iprot);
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
    /// Writes flagged fields in ascending ID order, and strings, structs and the list also need a
    /// non-null value. A single TField is refilled with Name, Type and ID for each field before
    /// WriteFieldBegin.
    /// </summary>
    public void Write(TProtocol oprot) {
      TStruct struc = new TStruct("CarCustomBuild");
      oprot.WriteStructBegin(struc);
      TField field = new TField();
      if (Id != null && __isset.id) {
        field.Name = "id";
        field.Type = TType.String;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(Id);
        oprot.WriteFieldEnd();
      }
      if (Name != null && __isset.name) {
        field.Name = "name";
        field.Type = TType.String;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(Name);
        oprot.WriteFieldEnd();
      }
      if (__isset.potentialRank) {
        field.Name = "potentialRank";
        field.Type = TType.I32;
        field.ID = 3;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(PotentialRank);
        oprot.WriteFieldEnd();
      }
      if (Price != null && __isset.price) {
        field.Name = "price";
        field.Type = TType.Struct;
        field.ID = 4;
        oprot.WriteFieldBegin(field);
        Price.Write(oprot);
        oprot.WriteFieldEnd();
      }
      if (__isset.premiumOnly) {
        field.Name = "premiumOnly";
        field.Type = TType.Bool;
        field.ID = 5;
        oprot.WriteFieldBegin(field);
        oprot.WriteBool(PremiumOnly);
        oprot.WriteFieldEnd();
      }
      if (__isset.active) {
        field.Name = "active";
        field.Type = TType.Bool;
        field.ID = 6;
        oprot.WriteFieldBegin(field);
        oprot.WriteBool(Active);
        oprot.WriteFieldEnd();
      }
      if (ActiveInterval != null && __isset.activeInterval) {
        field.Name = "activeInterval";
        field.Type = TType.Struct;
        field.ID = 7;
        oprot.WriteFieldBegin(field);
        ActiveInterval.Write(oprot);
        oprot.WriteFieldEnd();
      }
      if (__isset.timeCreated) {
        field.Name = "timeCreated";
        field.Type = TType.I32;
        field.ID = 8;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(TimeCreated);
        oprot.WriteFieldEnd();
      }
      if (__isset.timeModified) {
        field.Name = "timeModified";
        field.Type = TType.I32;
        field.ID = 9;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(TimeModified);
        oprot.WriteFieldEnd();
      }
      if (Upgrades != null && __isset.upgrades) {
        field.Name = "upgrades";
        field.Type = TType.List;
        field.ID = 10;
        oprot.WriteFieldBegin(field);
        {
          // The header carries element type Struct and Upgrades.Count, and the reader trusts that
          // count. The list must not change during the foreach below, which would throw if it did.
          oprot.WriteListBegin(new TList(TType.Struct, Upgrades.Count));
          foreach (UpgradeBlueprint _iter4 in Upgrades)
          {
            _iter4.Write(oprot);
          }
          oprot.WriteListEnd();
        }
        oprot.WriteFieldEnd();
      }
      if (ShopStats != null && __isset.shopStats) {
        field.Name = "shopStats";
        field.Type = TType.Struct;
        field.ID = 11;
        oprot.WriteFieldBegin(field);
        ShopStats.Write(oprot);
        oprot.WriteFieldEnd();
      }
      if (Customization != null && __isset.customization) {
        field.Name = "customization";
        field.Type = TType.Struct;
        field.ID = 12;
        oprot.WriteFieldBegin(field);
        Customization.Write(oprot);
        oprot.WriteFieldEnd();
      }
      // Stop ends the field sequence that Read loops over.
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    /// <summary>
    /// Set flags must match on both sides, and set fields must hold equal values. Upgrades goes
    /// through TCollections.Equals instead of the list's own reference-based Equals.
    /// </summary>
    public override bool Equals(object that) {
      var other = that as CarCustomBuild;
      if (other == null) return false;
      if (ReferenceEquals(this, other)) return true;
      return ((__isset.id == other.__isset.id) && ((!__isset.id) || (System.Object.Equals(Id, other.Id))))
        && ((__isset.name == other.__isset.name) && ((!__isset.name) || (System.Object.Equals(Name, other.Name))))
        && ((__isset.potentialRank == other.__isset.potentialRank) && ((!__isset.potentialRank) || (System.Object.Equals(PotentialRank, other.PotentialRank))))
        && ((__isset.price == other.__isset.price) && ((!__isset.price) || (System.Object.Equals(Price, other.Price))))
        && ((__isset.premiumOnly == other.__isset.premiumOnly) && ((!__isset.premiumOnly) || (System.Object.Equals(PremiumOnly, other.PremiumOnly))))
        && ((__isset.active == other.__isset.active) && ((!__isset.active) || (System.Object.Equals(Active, other.Active))))
        && ((__isset.activeInterval == other.__isset.activeInterval) && ((!__isset.activeInterval) || (System.Object.Equals(ActiveInterval, other.ActiveInterval))))
        && ((__isset.timeCreated == other.__isset.timeCreated) && ((!__isset.timeCreated) || (System.Object.Equals(TimeCreated, other.TimeCreated))))
        && ((__isset.timeModified == other.__isset.timeModified) && ((!__isset.timeModified) || (System.Object.Equals(TimeModified, other.TimeModified))))
        && ((__isset.upgrades == other.__isset.upgrades) && ((!__isset.upgrades) || (TCollections.Equals(Upgrades, other.Upgrades))))
        && ((__isset.shopStats == other.__isset.shopStats) && ((!__isset.shopStats) || (System.Object.Equals(ShopStats, other.ShopStats))))
        && ((__isset.customization == other.__isset.customization) && ((!__isset.customization) || (System.Object.Equals(Customization, other.Customization))));
    }

    /// <summary>
    /// Unset fields contribute 0, and the running value is multiplied by 397 before each XOR, so
    /// field order matters; unchecked lets overflow wrap. Example: with only TimeModified = 5 set,
    /// steps 1 to 8 leave 0 and step 9 gives 5. The three unset steps after it then give 1985,
    /// 788045 and 312853865.
    /// </summary>
    public override int GetHashCode() {
      int hashcode = 0;
      unchecked {
        hashcode = (hashcode * 397) ^ (!__isset.id ? 0 : Id.GetHashCode());
        hashcode = (hashcode * 397) ^ (!__isset.name ? 0 : Name.GetHashCode());
        hashcode = (hashcode * 397) ^ (!__isset.potentialRank ? 0 : PotentialRank.GetHashCode());
        hashcode = (hashcode * 397) ^ (!__isset.price ? 0 : Price.GetHashCode());
        hashcode = (hashcode * 397) ^ (!__isset.premiumOnly ? 0 : PremiumOnly.GetHashCode());
        hashcode = (hashcode * 397) ^ (!__isset.active ? 0 : Active.GetHashCode());
        hashcode = (hashcode * 397) ^ (!__isset.activeInterval ? 0 : ActiveInterval.GetHashCode());
        hashcode = (hashcode * 397) ^ (!__isset.timeCreated ? 0 : TimeCreated.GetHashCode());
        hashcode = (hashcode * 397) ^ (!__isset.timeModified ? 0 : TimeModified.GetHashCode());
        hashcode = (hashcode * 397) ^ (!__isset.upgrades ? 0 : TCollections.GetHashCode(Upgrades));
        hashcode = (hashcode * 397) ^ (!__isset.shopStats ? 0 : ShopStats.GetHashCode());
        hashcode = (hashcode * 397) ^ (!__isset.customization ? 0 : Customization.GetHashCode());
      }
      return hashcode;
    }

    /// <summary>
    /// Shows only flagged fields, and strings, structs and the list only when they are also
    /// non-null. Fields are joined with commas under control of __first, and Upgrades is handed to
    /// the builder as the list object itself.
    /// </summary>
    public override string ToString() {
      var __sb = new TStringBuilder("CarCustomBuild(");
      bool __first = true;
      if (Id != null && __isset.id) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("Id: ");
        __sb.Append(Id);
      }
      if (Name != null && __isset.name) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("Name: ");
        __sb.Append(Name);
      }
      if (__isset.potentialRank) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("PotentialRank: ");
        __sb.Append(PotentialRank);
      }
      if (Price != null && __isset.price) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("Price: ");
        __sb.Append(Price== null ? "<null>" : Price.ToString());
      }
      if (__isset.premiumOnly) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("PremiumOnly: ");
        __sb.Append(PremiumOnly);
      }
      if (__isset.active) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("Active: ");
        __sb.Append(Active);
      }
      if (ActiveInterval != null && __isset.activeInterval) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("ActiveInterval: ");
        __sb.Append(ActiveInterval== null ? "<null>" : ActiveInterval.ToString());
      }
      if (__isset.timeCreated) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("TimeCreated: ");
        __sb.Append(TimeCreated);
      }
      if (__isset.timeModified) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("TimeModified: ");
        __sb.Append(TimeModified);
      }
      if (Upgrades != null && __isset.upgrades) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("Upgrades: ");
        __sb.Append(Upgrades);
      }
      if (ShopStats != null && __isset.shopStats) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("ShopStats: ");
        __sb.Append(ShopStats== null ? "<null>" : ShopStats.ToString());
      }
      if (Customization != null && __isset.customization) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("Customization: ");
        __sb.Append(Customization== null ? "<null>" : Customization.ToString());
      }
      __sb.Append(")");
      return __sb.ToString();
    }

  }

}
