/*
 * Models one inventory entry as a Thrift struct with nine optional fields: two counters, a flag,
 * two values carried as 32-bit integers, and four nested structs. Each property setter raises a
 * matching flag in __isset, and those flags decide what Write puts on the wire, what Equals and
 * GetHashCode compare, and what ToString prints. Read fills the properties through those same
 * setters, so only fields present in the input become set; everything else keeps its default and
 * stays unset. Nested structs are created fresh and filled by their own Read and Write, and the
 * field IDs used in Read and Write must match for both sides to agree.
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
  public partial class InventoryItem : TBase
  {
    /// <summary>
    /// Backing values only count when the matching __isset flag is true; an _id of 0 that was never
    /// assigned is neither sent nor compared.
    /// </summary>
    private int _id;
    private int _amount;
    private bool _unmarketable;
    /// <summary>
    /// _consumable and _carBooster are stored as their own types but travel as 32-bit integers,
    /// cast on the way in and on the way out.
    /// </summary>
    private Consumable _consumable;
    private CarBooster _carBooster;
    /// <summary>
    /// The four nested-struct fields may be null; Write and ToString need both a non-null reference
    /// and a raised flag before they emit one.
    /// </summary>
    private UpgradeBlueprint _upgradeBlueprint;
    private UpgradeBlueprintImprover _upgradeBlueprintImprover;
    private SuspensionTuningUpgrade _suspensionTuningUpgrade;
    private WildCard _wildCard;

    public InventoryItem() {
    }

    public int Id {
      get { return _id; }
      // Assigning any value, even 0, marks the field as set, so Write will send it from then on;
      // the property offers no way to unset it again.
      set { __isset.id = true; this._id = value; }
    }

    public int Amount {
      get { return _amount; }
      set { __isset.amount = true; this._amount = value; }
    }

    public bool Unmarketable {
      get { return _unmarketable; }
      set { __isset.unmarketable = true; this._unmarketable = value; }
    }

    public Consumable Consumable {
      get { return _consumable; }
      set { __isset.consumable = true; this._consumable = value; }
    }

    public CarBooster CarBooster {
      get { return _carBooster; }
      set { __isset.carBooster = true; this._carBooster = value; }
    }

    public UpgradeBlueprint UpgradeBlueprint {
      get { return _upgradeBlueprint; }
      // Assigning null still raises the flag; Write and ToString then leave the field out because
      // they also test for null.
      set { __isset.upgradeBlueprint = true; this._upgradeBlueprint = value; }
    }

    public UpgradeBlueprintImprover UpgradeBlueprintImprover {
      get { return _upgradeBlueprintImprover; }
      set { __isset.upgradeBlueprintImprover = true; this._upgradeBlueprintImprover = value; }
    }

    public SuspensionTuningUpgrade SuspensionTuningUpgrade {
      get { return _suspensionTuningUpgrade; }
      set { __isset.suspensionTuningUpgrade = true; this._suspensionTuningUpgrade = value; }
    }

    public WildCard WildCard {
      get { return _wildCard; }
      set { __isset.wildCard = true; this._wildCard = value; }
    }


    /// <summary>
    /// Public, so callers can inspect or clear flags directly; clearing one keeps the stored value
    /// but hides it from Write, Equals, GetHashCode and ToString.
    /// </summary>
    public Isset __isset;
    [Serializable]
    public struct Isset {
      public bool id;
      public bool amount;
      public bool unmarketable;
      public bool consumable;
      public bool carBooster;
      public bool upgradeBlueprint;
      public bool upgradeBlueprintImprover;
      public bool suspensionTuningUpgrade;
      public bool wildCard;
    }

    /// <summary>
    /// Reads fields in whatever order they arrive and dispatches on field ID until the stop marker.
    /// Existing values are not cleared first, so reading into a used instance keeps any set fields
    /// that the input leaves out.
    /// </summary>
    public void Read (TProtocol iprot)
    {
      // ReadStructBegin has to come before any field header, and ReadStructEnd closes the struct
      // only after the stop marker ends the loop.
      iprot.ReadStructBegin();
      while (true)
      {
        // Each field header carries the field ID and its wire type; a Stop type ends the struct
        // before ReadFieldEnd would be called.
        TField field = iprot.ReadFieldBegin();
        if (field.Type == TType.Stop) { 
          break;
        }
        switch (field.ID)
        {
          case 1:
            // The wire type must match the declared one; a mismatched type is skipped so the
            // stream stays aligned, and Id remains unset.
            if (field.Type == TType.I32) {
              Id = iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 2:
            if (field.Type == TType.I32) {
              Amount = iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 3:
            // A false read from the wire still counts as set, so it is sent back out and compared
            // like any other value.
            if (field.Type == TType.Bool) {
              Unmarketable = iprot.ReadBool();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 4:
            if (field.Type == TType.I32) {
              // The incoming integer is cast to Consumable with no range check, so any 32-bit
              // number the peer sends is stored as is.
              Consumable = (Consumable)iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 5:
            if (field.Type == TType.I32) {
              CarBooster = (CarBooster)iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 6:
            if (field.Type == TType.Struct) {
              // A fresh object is created before reading, so an earlier UpgradeBlueprint reference
              // is replaced rather than updated in place.
              UpgradeBlueprint = new UpgradeBlueprint();
              UpgradeBlueprint.Read(iprot);
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 7:
            if (field.Type == TType.Struct) {
              UpgradeBlueprintImprover = new UpgradeBlueprintImprover();
              UpgradeBlueprintImprover.Read(iprot);
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 8:
            if (field.Type == TType.Struct) {
              SuspensionTuningUpgrade = new SuspensionTuningUpgrade();
              SuspensionTuningUpgrade.Read(iprot);
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 9:
            if (field.Type == TType.Struct) {
              WildCard = new WildCard();
              WildCard.Read(iprot);
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          default: 
            // IDs other than 1 to 9 are skipped by wire type, which lets this reader accept
            // messages that carry fields it does not know.
            TProtocolUtil.Skip(iprot, field.Type);
            break;
        }
        iprot.ReadFieldEnd();
      }
      iprot.ReadStructEnd();
    }

    /// <summary>
    /// Emits the set fields in ascending ID order and then a stop marker. A single TField is reused
    /// for every header, which works because each header is written out before the next one is
    /// filled in.
    /// </summary>
    public void Write(TProtocol oprot) {
      TStruct struc = new TStruct("InventoryItem");
      oprot.WriteStructBegin(struc);
      TField field = new TField();
      // Value-type fields need only the flag; an Id of 0 is sent whenever the flag is set.
      if (__isset.id) {
        field.Name = "id";
        field.Type = TType.I32;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(Id);
        oprot.WriteFieldEnd();
      }
      if (__isset.amount) {
        field.Name = "amount";
        field.Type = TType.I32;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(Amount);
        oprot.WriteFieldEnd();
      }
      if (__isset.unmarketable) {
        field.Name = "unmarketable";
        field.Type = TType.Bool;
        field.ID = 3;
        oprot.WriteFieldBegin(field);
        oprot.WriteBool(Unmarketable);
        oprot.WriteFieldEnd();
      }
      if (__isset.consumable) {
        field.Name = "consumable";
        field.Type = TType.I32;
        field.ID = 4;
        oprot.WriteFieldBegin(field);
        // Casting back to int puts the value on the wire as I32, the type Read expects for ID 4.
        oprot.WriteI32((int)Consumable);
        oprot.WriteFieldEnd();
      }
      if (__isset.carBooster) {
        field.Name = "carBooster";
        field.Type = TType.I32;
        field.ID = 5;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32((int)CarBooster);
        oprot.WriteFieldEnd();
      }
      // Both conditions are needed: a flagged but null reference is left out instead of Write
      // being called on null.
      if (UpgradeBlueprint != null && __isset.upgradeBlueprint) {
        field.Name = "upgradeBlueprint";
        field.Type = TType.Struct;
        field.ID = 6;
        oprot.WriteFieldBegin(field);
        // The nested struct writes its own header, fields and stop marker inside this field's
        // begin and end calls.
        UpgradeBlueprint.Write(oprot);
        oprot.WriteFieldEnd();
      }
      if (UpgradeBlueprintImprover != null && __isset.upgradeBlueprintImprover) {
        field.Name = "upgradeBlueprintImprover";
        field.Type = TType.Struct;
        field.ID = 7;
        oprot.WriteFieldBegin(field);
        UpgradeBlueprintImprover.Write(oprot);
        oprot.WriteFieldEnd();
      }
      if (SuspensionTuningUpgrade != null && __isset.suspensionTuningUpgrade) {
        field.Name = "suspensionTuningUpgrade";
        field.Type = TType.Struct;
        field.ID = 8;
        oprot.WriteFieldBegin(field);
        SuspensionTuningUpgrade.Write(oprot);
        oprot.WriteFieldEnd();
      }
      if (WildCard != null && __isset.wildCard) {
        field.Name = "wildCard";
        field.Type = TType.Struct;
        field.ID = 9;
        oprot.WriteFieldBegin(field);
        WildCard.Write(oprot);
        oprot.WriteFieldEnd();
      }
      // Read's loop waits for this stop marker; without it, a reader would run on into the bytes
      // that follow.
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    /// <summary>
    /// Two items are equal when every flag matches and each set field compares equal. Values behind
    /// unset flags are ignored, so two items that differ only there are equal.
    /// </summary>
    public override bool Equals(object that) {
      var other = that as InventoryItem;
      if (other == null) return false;
      if (ReferenceEquals(this, other)) return true;
      // An item with Id set to 5 and one whose Id flag was cleared after storing 5 are not equal,
      // because the id flags differ before any value is looked at.
      return ((__isset.id == other.__isset.id) && ((!__isset.id) || (System.Object.Equals(Id, other.Id))))
        && ((__isset.amount == other.__isset.amount) && ((!__isset.amount) || (System.Object.Equals(Amount, other.Amount))))
        && ((__isset.unmarketable == other.__isset.unmarketable) && ((!__isset.unmarketable) || (System.Object.Equals(Unmarketable, other.Unmarketable))))
        && ((__isset.consumable == other.__isset.consumable) && ((!__isset.consumable) || (System.Object.Equals(Consumable, other.Consumable))))
        && ((__isset.carBooster == other.__isset.carBooster) && ((!__isset.carBooster) || (System.Object.Equals(CarBooster, other.CarBooster))))
        && ((__isset.upgradeBlueprint == other.__isset.upgradeBlueprint) && ((!__isset.upgradeBlueprint) || (System.Object.Equals(UpgradeBlueprint, other.UpgradeBlueprint))))
        && ((__isset.upgradeBlueprintImprover == other.__isset.upgradeBlueprintImprover) && ((!__isset.upgradeBlueprintImprover) || (System.Object.Equals(UpgradeBlueprintImprover, other.UpgradeBlueprintImprover))))
        && ((__isset.suspensionTuningUpgrade == other.__isset.suspensionTuningUpgrade) && ((!__isset.suspensionTuningUpgrade) || (System.Object.Equals(SuspensionTuningUpgrade, other.SuspensionTuningUpgrade))))
        && ((__isset.wildCard == other.__isset.wildCard) && ((!__isset.wildCard) || (System.Object.Equals(WildCard, other.WildCard))));
    }

    /// <summary>
    /// Folds the fields in ID order by multiplying by 397 and XORing in the next hash, using 0 for
    /// unset fields so the result agrees with Equals. With only Id = 3 and Amount = 2 set: 3, then
    /// 3*397 ^ 2 = 1191 ^ 2 = 1189, and each of the seven remaining zero terms only multiplies by
    /// 397.
    /// </summary>
    public override int GetHashCode() {
      int hashcode = 0;
      // unchecked lets the repeated multiplication wrap around instead of throwing, even when the
      // project compiles with overflow checking.
      unchecked {
        hashcode = (hashcode * 397) ^ (!__isset.id ? 0 : Id.GetHashCode());
        hashcode = (hashcode * 397) ^ (!__isset.amount ? 0 : Amount.GetHashCode());
        hashcode = (hashcode * 397) ^ (!__isset.unmarketable ? 0 : Unmarketable.GetHashCode());
        hashcode = (hashcode * 397) ^ (!__isset.consumable ? 0 : Consumable.GetHashCode());
        hashcode = (hashcode * 397) ^ (!__isset.carBooster ? 0 : CarBooster.GetHashCode());
        hashcode = (hashcode * 397) ^ (!__isset.upgradeBlueprint ? 0 : UpgradeBlueprint.GetHashCode());
        hashcode = (hashcode * 397) ^ (!__isset.upgradeBlueprintImprover ? 0 : UpgradeBlueprintImprover.GetHashCode());
        hashcode = (hashcode * 397) ^ (!__isset.suspensionTuningUpgrade ? 0 : SuspensionTuningUpgrade.GetHashCode());
        hashcode = (hashcode * 397) ^ (!__isset.wildCard ? 0 : WildCard.GetHashCode());
      }
      return hashcode;
    }

    /// <summary>
    /// Lists only the set fields, comma-separated and in ID order; with Id 7 and Amount 2 set, the
    /// result is InventoryItem(Id: 7, Amount: 2).
    /// </summary>
    public override string ToString() {
      var __sb = new TStringBuilder("InventoryItem(");
      // __first suppresses the separator before the first field printed, whichever field that
      // turns out to be.
      bool __first = true;
      if (__isset.id) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("Id: ");
        __sb.Append(Id);
      }
      if (__isset.amount) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("Amount: ");
        __sb.Append(Amount);
      }
      if (__isset.unmarketable) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("Unmarketable: ");
        __sb.Append(Unmarketable);
      }
      if (__isset.consumable) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("Consumable: ");
        __sb.Append(Consumable);
      }
      if (__isset.carBooster) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("CarBooster: ");
        __sb.Append(CarBooster);
      }
      // Nested structs print through their own ToString, which shows their contents inside this
      // entry's parentheses.
      if (UpgradeBlueprint != null && __isset.upgradeBlueprint) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("UpgradeBlueprint: ");
        __sb.Append(UpgradeBlueprint== null ? "<null>" : UpgradeBlueprint.ToString());
      }
      if (UpgradeBlueprintImprover != null && __isset.upgradeBlueprintImprover) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("UpgradeBlueprintImprover: ");
        __sb.Append(UpgradeBlueprintImprover== null ? "<null>" : UpgradeBlueprintImprover.ToString());
      }
      if (SuspensionTuningUpgrade != null && __isset.suspensionTuningUpgrade) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("SuspensionTuningUpgrade: ");
        __sb.Append(SuspensionTuningUpgrade== null ? "<null>" : SuspensionTuningUpgrade.ToString());
      }
      if (WildCard != null && __isset.wildCard) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("WildCard: ");
        __sb.Append(WildCard== null ? "<null>" : WildCard.ToString());
      }
      __sb.Append(")");
      return __sb.ToString();
    }

  }

}
