/*
 * Groups upgrade state into ten optional parts. These are a quota, a potential, seven
 * UpgradeAssembly parts under field IDs 3 to 9, and a map of Price values keyed by
 * UpgradeBlueprintImproverType. Each setter flips a matching flag in __isset. Read fills
 * properties as their field IDs arrive and hands each nested struct to that struct's own Read.
 * Write emits only flagged, non-null parts, in ID order, followed by the stop marker. Equals,
 * GetHashCode and ToString follow the same flags, so unset parts do not affect comparison, hashing
 * or printing.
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
  public partial class Upgrades : TBase
  {
    /// <summary>
    /// Quota and potential use IDs 1 and 2. The seven assemblies below share one type and take IDs
    /// 3 to 9 in the order they are declared.
    /// </summary>
    private UpgradeQuota _quota;
    private UpgradePotential _potential;
    private UpgradeAssembly _engine;
    private UpgradeAssembly _forcedInduction;
    private UpgradeAssembly _drivetrain;
    private UpgradeAssembly _intake;
    private UpgradeAssembly _tires;
    private UpgradeAssembly _weight;
    private UpgradeAssembly _nitro;
    /// <summary>
    /// The only collection in the struct. It is compared and hashed through TCollections rather
    /// than by reference.
    /// </summary>
    private Dictionary<UpgradeBlueprintImproverType, Price> _improverSalePrice;

    public Upgrades() {
    }

    public UpgradeQuota Quota {
      get { return _quota; }
      // Setting a part raises its flag even when the value is null. Write still leaves a null part
      // out, but Equals treats it as present.
      set { __isset.quota = true; this._quota = value; }
    }

    public UpgradePotential Potential {
      get { return _potential; }
      set { __isset.potential = true; this._potential = value; }
    }

    public UpgradeAssembly Engine {
      get { return _engine; }
      set { __isset.engine = true; this._engine = value; }
    }

    public UpgradeAssembly ForcedInduction {
      get { return _forcedInduction; }
      set { __isset.forcedInduction = true; this._forcedInduction = value; }
    }

    public UpgradeAssembly Drivetrain {
      get { return _drivetrain; }
      set { __isset.drivetrain = true; this._drivetrain = value; }
    }

    public UpgradeAssembly Intake {
      get { return _intake; }
      set { __isset.intake = true; this._intake = value; }
    }

    public UpgradeAssembly Tires {
      get { return _tires; }
      set { __isset.tires = true; this._tires = value; }
    }

    public UpgradeAssembly Weight {
      get { return _weight; }
      set { __isset.weight = true; this._weight = value; }
    }

    public UpgradeAssembly Nitro {
      get { return _nitro; }
      set { __isset.nitro = true; this._nitro = value; }
    }

    public Dictionary<UpgradeBlueprintImproverType, Price> ImproverSalePrice {
      get { return _improverSalePrice; }
      set { __isset.improverSalePrice = true; this._improverSalePrice = value; }
    }


    /// <summary>
    /// All flags start false. A new Upgrades therefore writes an empty struct and equals any other
    /// instance with nothing set.
    /// </summary>
    public Isset __isset;
    [Serializable]
    public struct Isset {
      public bool quota;
      public bool potential;
      public bool engine;
      public bool forcedInduction;
      public bool drivetrain;
      public bool intake;
      public bool tires;
      public bool weight;
      public bool nitro;
      public bool improverSalePrice;
    }

    /// <summary>
    /// Wire order does not matter, because each case matches by ID and a repeated ID replaces the
    /// earlier value. Parts absent from the stream keep their prior state and flag.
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
              // A new object is always created before its Read, so decoding never merges into a
              // quota or assembly held from earlier.
              Quota = new UpgradeQuota();
              Quota.Read(iprot);
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 2:
            if (field.Type == TType.Struct) {
              Potential = new UpgradePotential();
              Potential.Read(iprot);
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 3:
            if (field.Type == TType.Struct) {
              // The seven assembly cases differ only in ID and target property. Pairing an ID with
              // the wrong property would move data between parts with no error, since all share
              // one type.
              Engine = new UpgradeAssembly();
              Engine.Read(iprot);
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 4:
            if (field.Type == TType.Struct) {
              ForcedInduction = new UpgradeAssembly();
              ForcedInduction.Read(iprot);
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 5:
            if (field.Type == TType.Struct) {
              Drivetrain = new UpgradeAssembly();
              Drivetrain.Read(iprot);
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 6:
            if (field.Type == TType.Struct) {
              Intake = new UpgradeAssembly();
              Intake.Read(iprot);
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 7:
            if (field.Type == TType.Struct) {
              Tires = new UpgradeAssembly();
              Tires.Read(iprot);
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 8:
            if (field.Type == TType.Struct) {
              Weight = new UpgradeAssembly();
              Weight.Read(iprot);
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 9:
            if (field.Type == TType.Struct) {
              Nitro = new UpgradeAssembly();
              Nitro.Read(iprot);
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 10:
            if (field.Type == TType.Map) {
              // The dictionary is assigned before any entries are read, so an empty incoming map
              // still flags the field and replaces any earlier map.
              ImproverSalePrice = new Dictionary<UpgradeBlueprintImproverType, Price>();
              {
                // The header supplies the entry count. Each entry is then read as an integer key
                // followed by a Price struct, the same order Write produces.
                TMap _map1 = iprot.ReadMapBegin();
                for(int _i2 = 0; _i2 < _map1.Count; ++_i2)
                {
                  UpgradeBlueprintImproverType _key3 = (UpgradeBlueprintImproverType)iprot.ReadI32();
                  Price _val4 = new Price();
                  _val4.Read(iprot);
                  // Indexer assignment is used rather than Add, so a key sent twice keeps the
                  // later Price instead of throwing.
                  ImproverSalePrice[_key3] = _val4;
                }
                iprot.ReadMapEnd();
              }
            } else { 
              // A field 10 of the wrong wire type is skipped whole and the existing map is left
              // untouched.
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          default: 
            // Unknown IDs are skipped with all their nested data, so newer senders with extra
            // fields still decode.
            TProtocolUtil.Skip(iprot, field.Type);
            break;
        }
        iprot.ReadFieldEnd();
      }
      iprot.ReadStructEnd();
    }

    public void Write(TProtocol oprot) {
      TStruct struc = new TStruct("Upgrades");
      oprot.WriteStructBegin(struc);
      // One TField is reused. Each block overwrites its Name, Type and ID before WriteFieldBegin.
      TField field = new TField();
      // Each part needs both a non-null reference and its flag. The order of these blocks fixes
      // the wire order of IDs 1 to 10.
      if (Quota != null && __isset.quota) {
        field.Name = "quota";
        field.Type = TType.Struct;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        Quota.Write(oprot);
        oprot.WriteFieldEnd();
      }
      if (Potential != null && __isset.potential) {
        field.Name = "potential";
        field.Type = TType.Struct;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        Potential.Write(oprot);
        oprot.WriteFieldEnd();
      }
      if (Engine != null && __isset.engine) {
        field.Name = "engine";
        field.Type = TType.Struct;
        field.ID = 3;
        oprot.WriteFieldBegin(field);
        Engine.Write(oprot);
        oprot.WriteFieldEnd();
      }
      if (ForcedInduction != null && __isset.forcedInduction) {
        field.Name = "forcedInduction";
        field.Type = TType.Struct;
        field.ID = 4;
        oprot.WriteFieldBegin(field);
        ForcedInduction.Write(oprot);
        oprot.WriteFieldEnd();
      }
      if (Drivetrain != null && __isset.drivetrain) {
        field.Name = "drivetrain";
        field.Type = TType.Struct;
        field.ID = 5;
        oprot.WriteFieldBegin(field);
        Drivetrain.Write(oprot);
        oprot.WriteFieldEnd();
      }
      if (Intake != null && __isset.intake) {
        field.Name = "intake";
        field.Type = TType.Struct;
        field.ID = 6;
        oprot.WriteFieldBegin(field);
        Intake.Write(oprot);
        oprot.WriteFieldEnd();
      }
      if (Tires != null && __isset.tires) {
        field.Name = "tires";
        field.Type = TType.Struct;
        field.ID = 7;
        oprot.WriteFieldBegin(field);
        Tires.Write(oprot);
        oprot.WriteFieldEnd();
      }
      if (Weight != null && __isset.weight) {
        field.Name = "weight";
        field.Type = TType.Struct;
        field.ID = 8;
        oprot.WriteFieldBegin(field);
        Weight.Write(oprot);
        oprot.WriteFieldEnd();
      }
      if (Nitro != null && __isset.nitro) {
        field.Name = "nitro";
        field.Type = TType.Struct;
        field.ID = 9;
        oprot.WriteFieldBegin(field);
        Nitro.Write(oprot);
        oprot.WriteFieldEnd();
      }
      if (ImproverSalePrice != null && __isset.improverSalePrice) {
        field.Name = "improverSalePrice";
        field.Type = TType.Map;
        field.ID = 10;
        oprot.WriteFieldBegin(field);
        {
          // The header declares I32 keys, Struct values and the entry count. The loop below walks
          // the same dictionary, so it writes exactly Count entries.
          oprot.WriteMapBegin(new TMap(TType.I32, TType.Struct, ImproverSalePrice.Count));
          foreach (UpgradeBlueprintImproverType _iter5 in ImproverSalePrice.Keys)
          {
            oprot.WriteI32((int)_iter5);
            // Each value is fetched back by its key and writes itself right after that integer
            // key, matching the key-then-value order Read expects.
            ImproverSalePrice[_iter5].Write(oprot);
          }
          oprot.WriteMapEnd();
        }
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    public override bool Equals(object that) {
      var other = that as Upgrades;
      if (other == null) return false;
      if (ReferenceEquals(this, other)) return true;
      // Nested parts compare through System.Object.Equals, which uses their own Equals and treats
      // two null references as equal. The map compares through TCollections.
      return ((__isset.quota == other.__isset.quota) && ((!__isset.quota) || (System.Object.Equals(Quota, other.Quota))))
        && ((__isset.potential == other.__isset.potential) && ((!__isset.potential) || (System.Object.Equals(Potential, other.Potential))))
        && ((__isset.engine == other.__isset.engine) && ((!__isset.engine) || (System.Object.Equals(Engine, other.Engine))))
        && ((__isset.forcedInduction == other.__isset.forcedInduction) && ((!__isset.forcedInduction) || (System.Object.Equals(ForcedInduction, other.ForcedInduction))))
        && ((__isset.drivetrain == other.__isset.drivetrain) && ((!__isset.drivetrain) || (System.Object.Equals(Drivetrain, other.Drivetrain))))
        && ((__isset.intake == other.__isset.intake) && ((!__isset.intake) || (System.Object.Equals(Intake, other.Intake))))
        && ((__isset.tires == other.__isset.tires) && ((!__isset.tires) || (System.Object.Equals(Tires, other.Tires))))
        && ((__isset.weight == other.__isset.weight) && ((!__isset.weight) || (System.Object.Equals(Weight, other.Weight))))
        && ((__isset.nitro == other.__isset.nitro) && ((!__isset.nitro) || (System.Object.Equals(Nitro, other.Nitro))))
        && ((__isset.improverSalePrice == other.__isset.improverSalePrice) && ((!__isset.improverSalePrice) || (TCollections.Equals(ImproverSalePrice, other.ImproverSalePrice))));
    }

    public override int GetHashCode() {
      int hashcode = 0;
      unchecked {
        // Each step multiplies by 397 and xors in the next part, so a part's position changes its
        // effect. With only ImproverSalePrice set, every earlier step stays 0 and the result is
        // just the map's TCollections hash. With only Quota set to hash h, the result is h
        // multiplied by 397 nine times, wrapping under unchecked.
        hashcode = (hashcode * 397) ^ (!__isset.quota ? 0 : Quota.GetHashCode());
        hashcode = (hashcode * 397) ^ (!__isset.potential ? 0 : Potential.GetHashCode());
        hashcode = (hashcode * 397) ^ (!__isset.engine ? 0 : Engine.GetHashCode());
        hashcode = (hashcode * 397) ^ (!__isset.forcedInduction ? 0 : ForcedInduction.GetHashCode());
        hashcode = (hashcode * 397) ^ (!__isset.drivetrain ? 0 : Drivetrain.GetHashCode());
        hashcode = (hashcode * 397) ^ (!__isset.intake ? 0 : Intake.GetHashCode());
        hashcode = (hashcode * 397) ^ (!__isset.tires ? 0 : Tires.GetHashCode());
        hashcode = (hashcode * 397) ^ (!__isset.weight ? 0 : Weight.GetHashCode());
        hashcode = (hashcode * 397) ^ (!__isset.nitro ? 0 : Nitro.GetHashCode());
        hashcode = (hashcode * 397) ^ (!__isset.improverSalePrice ? 0 : TCollections.GetHashCode(ImproverSalePrice));
      }
      return hashcode;
    }

    public override string ToString() {
      var __sb = new TStringBuilder("Upgrades(");
      bool __first = true;
      // Only parts that are set and non-null are printed, separated by ", " once __first is
      // cleared. An instance with only Nitro set prints as "Upgrades(Nitro: ...)" with the nested
      // ToString inside.
      if (Quota != null && __isset.quota) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("Quota: ");
        __sb.Append(Quota== null ? "<null>" : Quota.ToString());
      }
      if (Potential != null && __isset.potential) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("Potential: ");
        __sb.Append(Potential== null ? "<null>" : Potential.ToString());
      }
      if (Engine != null && __isset.engine) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("Engine: ");
        __sb.Append(Engine== null ? "<null>" : Engine.ToString());
      }
      if (ForcedInduction != null && __isset.forcedInduction) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("ForcedInduction: ");
        __sb.Append(ForcedInduction== null ? "<null>" : ForcedInduction.ToString());
      }
      if (Drivetrain != null && __isset.drivetrain) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("Drivetrain: ");
        __sb.Append(Drivetrain== null ? "<null>" : Drivetrain.ToString());
      }
      if (Intake != null && __isset.intake) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("Intake: ");
        __sb.Append(Intake== null ? "<null>" : Intake.ToString());
      }
      if (Tires != null && __isset.tires) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("Tires: ");
        __sb.Append(Tires== null ? "<null>" : Tires.ToString());
      }
      if (Weight != null && __isset.weight) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("Weight: ");
        __sb.Append(Weight== null ? "<null>" : Weight.ToString());
      }
      if (Nitro != null && __isset.nitro) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("Nitro: ");
        __sb.Append(Nitro== null ? "<null>" : Nitro.ToString());
      }
      // The map goes last because it has the highest ID, matching the order Write uses.
      if (ImproverSalePrice != null && __isset.improverSalePrice) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("ImproverSalePrice: ");
        __sb.Append(ImproverSalePrice);
      }
      __sb.Append(")");
      return __sb.ToString();
    }

  }

}
