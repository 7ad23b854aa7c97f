/*
 * Holds one Thrift set of upgrade values: eight 32-bit integers, a 16-bit DefaultSchema, a single
 * SalePrice of type Price, and two maps from UpgradeBlueprintType to Price. Each setter raises a
 * matching __isset flag, and Read, Write, Equals, GetHashCode and ToString decide field by field
 * from those flags, so an unset field is absent on the wire and ignored when comparing. Read fills
 * the struct in whatever order fields arrive. Write emits the fields by ascending ID from 1 to 12
 * and always closes with a stop field.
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
  public partial class UpgradeAttributes : TBase
  {
    /// <summary>
    /// An integer field left at 0 looks the same as one explicitly set to 0; only its __isset flag
    /// tells the two apart.
    /// </summary>
    private int _power;
    private int _torque;
    private int _durability;
    private int _grip;
    private int _weight;
    private int _nitroDuration;
    private int _nitroTorque;
    private int _shiftTime;
    /// <summary>
    /// Both maps are keyed by the enum but carry their keys as I32 on the wire. They are held by
    /// reference, so changes made to a dictionary after it is assigned show up in later writes.
    /// </summary>
    private Dictionary<UpgradeBlueprintType, Price> _installPrice;
    private Price _salePrice;
    private Dictionary<UpgradeBlueprintType, Price> _blueprintSalePrice;
    /// <summary>
    /// Carried as I16, the only scalar in this struct that is not I32.
    /// </summary>
    private short _defaultSchema;

    public UpgradeAttributes() {
    }

    public int Power {
      get { return _power; }
      set { __isset.power = true; this._power = value; }
    }

    public int Torque {
      get { return _torque; }
      set { __isset.torque = true; this._torque = value; }
    }

    public int Durability {
      get { return _durability; }
      set { __isset.durability = true; this._durability = value; }
    }

    public int Grip {
      get { return _grip; }
      set { __isset.grip = true; this._grip = value; }
    }

    public int Weight {
      get { return _weight; }
      set { __isset.weight = true; this._weight = value; }
    }

    public int NitroDuration {
      get { return _nitroDuration; }
      set { __isset.nitroDuration = true; this._nitroDuration = value; }
    }

    public int NitroTorque {
      get { return _nitroTorque; }
      set { __isset.nitroTorque = true; this._nitroTorque = value; }
    }

    public int ShiftTime {
      get { return _shiftTime; }
      set { __isset.shiftTime = true; this._shiftTime = value; }
    }

    public Dictionary<UpgradeBlueprintType, Price> InstallPrice {
      get { return _installPrice; }
      // Assigning null still marks the map as set, yet Write and ToString leave it out because
      // they also require a non-null value.
      set { __isset.installPrice = true; this._installPrice = value; }
    }

    public Price SalePrice {
      get { return _salePrice; }
      set { __isset.salePrice = true; this._salePrice = value; }
    }

    public Dictionary<UpgradeBlueprintType, Price> BlueprintSalePrice {
      get { return _blueprintSalePrice; }
      set { __isset.blueprintSalePrice = true; this._blueprintSalePrice = value; }
    }

    public short DefaultSchema {
      get { return _defaultSchema; }
      set { __isset.defaultSchema = true; this._defaultSchema = value; }
    }


    /// <summary>
    /// A default instance has every flag false; clearing one directly unsets a field without
    /// resetting its value.
    /// </summary>
    public Isset __isset;
    [Serializable]
    public struct Isset {
      public bool power;
      public bool torque;
      public bool durability;
      public bool grip;
      public bool weight;
      public bool nitroDuration;
      public bool nitroTorque;
      public bool shiftTime;
      public bool installPrice;
      public bool salePrice;
      public bool blueprintSalePrice;
      public bool defaultSchema;
    }

    /// <summary>
    /// Loops over incoming fields until the stop marker. Each ID is accepted only with its expected
    /// type and anything else is skipped, so a field of the wrong type leaves both its value and
    /// its flag untouched. A repeated ID overwrites the earlier value, and a repeated map starts
    /// again from a new empty dictionary.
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
              // Going through the setter raises the flag, so a field read from the wire is written
              // out again by Write.
              Power = iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 2:
            if (field.Type == TType.I32) {
              Torque = iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 3:
            if (field.Type == TType.I32) {
              Durability = iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 4:
            if (field.Type == TType.I32) {
              Grip = iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 5:
            if (field.Type == TType.I32) {
              Weight = iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 6:
            if (field.Type == TType.I32) {
              NitroDuration = iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 7:
            if (field.Type == TType.I32) {
              NitroTorque = iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 8:
            if (field.Type == TType.I32) {
              ShiftTime = iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 9:
            if (field.Type == TType.Map) {
              // A new dictionary is made for each read, so entries never pile up from earlier
              // contents or repeated map fields.
              InstallPrice = new Dictionary<UpgradeBlueprintType, Price>();
              {
                // The map header supplies the entry count. Each entry is read as an I32 key cast
                // to the enum, followed by a Price struct, in that order.
                TMap _map1 = iprot.ReadMapBegin();
                for(int _i2 = 0; _i2 < _map1.Count; ++_i2)
                {
                  UpgradeBlueprintType _key3 = (UpgradeBlueprintType)iprot.ReadI32();
                  Price _val4 = new Price();
                  _val4.Read(iprot);
                  // Indexer assignment means a key repeated within one map keeps only its last
                  // Price instead of throwing, as Add would.
                  InstallPrice[_key3] = _val4;
                }
                // ReadMapEnd must follow the last entry and come before ReadFieldEnd to keep the
                // protocol's nesting balanced.
                iprot.ReadMapEnd();
              }
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 10:
            if (field.Type == TType.Struct) {
              SalePrice = new Price();
              // SalePrice is a single Price filled by its own Read after a fresh instance is
              // assigned, so an earlier SalePrice object is not modified.
              SalePrice.Read(iprot);
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 11:
            if (field.Type == TType.Map) {
              BlueprintSalePrice = new Dictionary<UpgradeBlueprintType, Price>();
              {
                TMap _map5 = iprot.ReadMapBegin();
                for(int _i6 = 0; _i6 < _map5.Count; ++_i6)
                {
                  // Same layout as InstallPrice: an enum key read as I32, then one Price struct
                  // per entry.
                  UpgradeBlueprintType _key7 = (UpgradeBlueprintType)iprot.ReadI32();
                  Price _val8 = new Price();
                  _val8.Read(iprot);
                  BlueprintSalePrice[_key7] = _val8;
                }
                iprot.ReadMapEnd();
              }
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 12:
            if (field.Type == TType.I16) {
              // A value sent as I32 under ID 12 fails this I16 check and is skipped, leaving
              // DefaultSchema unset.
              DefaultSchema = iprot.ReadI16();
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
    /// Emits the set fields by ascending ID and then the stop marker; the single TField is reused
    /// for every header because each header is written before the next overwrite.
    /// </summary>
    public void Write(TProtocol oprot) {
      TStruct struc = new TStruct("UpgradeAttributes");
      oprot.WriteStructBegin(struc);
      TField field = new TField();
      // Scalars need only their flag, so a set value of 0 is still sent.
      if (__isset.power) {
        field.Name = "power";
        field.Type = TType.I32;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(Power);
        oprot.WriteFieldEnd();
      }
      if (__isset.torque) {
        field.Name = "torque";
        field.Type = TType.I32;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(Torque);
        oprot.WriteFieldEnd();
      }
      if (__isset.durability) {
        field.Name = "durability";
        field.Type = TType.I32;
        field.ID = 3;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(Durability);
        oprot.WriteFieldEnd();
      }
      if (__isset.grip) {
        field.Name = "grip";
        field.Type = TType.I32;
        field.ID = 4;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(Grip);
        oprot.WriteFieldEnd();
      }
      if (__isset.weight) {
        field.Name = "weight";
        field.Type = TType.I32;
        field.ID = 5;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(Weight);
        oprot.WriteFieldEnd();
      }
      if (__isset.nitroDuration) {
        field.Name = "nitroDuration";
        field.Type = TType.I32;
        field.ID = 6;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(NitroDuration);
        oprot.WriteFieldEnd();
      }
      if (__isset.nitroTorque) {
        field.Name = "nitroTorque";
        field.Type = TType.I32;
        field.ID = 7;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(NitroTorque);
        oprot.WriteFieldEnd();
      }
      if (__isset.shiftTime) {
        field.Name = "shiftTime";
        field.Type = TType.I32;
        field.ID = 8;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(ShiftTime);
        oprot.WriteFieldEnd();
      }
      // Maps and SalePrice need a non-null value as well as the flag; otherwise the field is
      // omitted entirely.
      if (InstallPrice != null && __isset.installPrice) {
        field.Name = "installPrice";
        field.Type = TType.Map;
        field.ID = 9;
        oprot.WriteFieldBegin(field);
        {
          // The header declares I32 keys, Price struct values and the entry count, and exactly
          // that many pairs must follow. With two entries the output is header(I32, Struct, 2),
          // key, Price, key, Price, then the map end. The dictionary must not be changed while its
          // Keys are being enumerated, or the loop throws.
          oprot.WriteMapBegin(new TMap(TType.I32, TType.Struct, InstallPrice.Count));
          foreach (UpgradeBlueprintType _iter9 in InstallPrice.Keys)
          {
            // Enum keys go out as their integer value, the inverse of the cast in Read.
            oprot.WriteI32((int)_iter9);
            InstallPrice[_iter9].Write(oprot);
          }
          oprot.WriteMapEnd();
        }
        oprot.WriteFieldEnd();
      }
      if (SalePrice != null && __isset.salePrice) {
        field.Name = "salePrice";
        field.Type = TType.Struct;
        field.ID = 10;
        oprot.WriteFieldBegin(field);
        SalePrice.Write(oprot);
        oprot.WriteFieldEnd();
      }
      if (BlueprintSalePrice != null && __isset.blueprintSalePrice) {
        field.Name = "blueprintSalePrice";
        field.Type = TType.Map;
        field.ID = 11;
        oprot.WriteFieldBegin(field);
        {
          oprot.WriteMapBegin(new TMap(TType.I32, TType.Struct, BlueprintSalePrice.Count));
          foreach (UpgradeBlueprintType _iter10 in BlueprintSalePrice.Keys)
          {
            oprot.WriteI32((int)_iter10);
            // Each value is looked up by its key during enumeration, so every Price is written
            // directly after its key.
            BlueprintSalePrice[_iter10].Write(oprot);
          }
          oprot.WriteMapEnd();
        }
        oprot.WriteFieldEnd();
      }
      if (__isset.defaultSchema) {
        field.Name = "defaultSchema";
        field.Type = TType.I16;
        field.ID = 12;
        oprot.WriteFieldBegin(field);
        // WriteI16 matches the I16 type declared in the header just above it.
        oprot.WriteI16(DefaultSchema);
        oprot.WriteFieldEnd();
      }
      // Read on the other side stops only at this marker.
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    /// <summary>
    /// Fields are compared in pairs, flag first. Where both flags are set, the scalars and
    /// SalePrice go through Object.Equals and the two maps go through TCollections.Equals. Fields
    /// unset on both sides are ignored.
    /// </summary>
    public override bool Equals(object that) {
      var other = that as UpgradeAttributes;
      if (other == null) return false;
      if (ReferenceEquals(this, other)) return true;
      return ((__isset.power == other.__isset.power) && ((!__isset.power) || (System.Object.Equals(Power, other.Power))))
        && ((__isset.torque == other.__isset.torque) && ((!__isset.torque) || (System.Object.Equals(Torque, other.Torque))))
        && ((__isset.durability == other.__isset.durability) && ((!__isset.durability) || (System.Object.Equals(Durability, other.Durability))))
        && ((__isset.grip == other.__isset.grip) && ((!__isset.grip) || (System.Object.Equals(Grip, other.Grip))))
        && ((__isset.weight == other.__isset.weight) && ((!__isset.weight) || (System.Object.Equals(Weight, other.Weight))))
        && ((__isset.nitroDuration == other.__isset.nitroDuration) && ((!__isset.nitroDuration) || (System.Object.Equals(NitroDuration, other.NitroDuration))))
        && ((__isset.nitroTorque == other.__isset.nitroTorque) && ((!__isset.nitroTorque) || (System.Object.Equals(NitroTorque, other.NitroTorque))))
        && ((__isset.shiftTime == other.__isset.shiftTime) && ((!__isset.shiftTime) || (System.Object.Equals(ShiftTime, other.ShiftTime))))
        && ((__isset.installPrice == other.__isset.installPrice) && ((!__isset.installPrice) || (TCollections.Equals(InstallPrice, other.InstallPrice))))
        && ((__isset.salePrice == other.__isset.salePrice) && ((!__isset.salePrice) || (System.Object.Equals(SalePrice, other.SalePrice))))
        && ((__isset.blueprintSalePrice == other.__isset.blueprintSalePrice) && ((!__isset.blueprintSalePrice) || (TCollections.Equals(BlueprintSalePrice, other.BlueprintSalePrice))))
        && ((__isset.defaultSchema == other.__isset.defaultSchema) && ((!__isset.defaultSchema) || (System.Object.Equals(DefaultSchema, other.DefaultSchema))));
    }

    /// <summary>
    /// Folds the twelve field hashes in ID order as hash = hash * 397 ^ fieldHash, and unchecked
    /// lets overflow wrap. Unset fields contribute 0 and the maps use TCollections.GetHashCode. For
    /// example, with only Power = 5 and Torque = 3 set, the hash is 5 after Power and 5 * 397 ^ 3 =
    /// 1985 ^ 3 = 1986 after Torque. Each later unset field then multiplies the running value by
    /// 397 again.
    /// </summary>
    public override int GetHashCode() {
      int hashcode = 0;
      unchecked {
        hashcode = (hashcode * 397) ^ (!__isset.power ? 0 : Power.GetHashCode());
        hashcode = (hashcode * 397) ^ (!__isset.torque ? 0 : Torque.GetHashCode());
        hashcode = (hashcode * 397) ^ (!__isset.durability ? 0 : Durability.GetHashCode());
        hashcode = (hashcode * 397) ^ (!__isset.grip ? 0 : Grip.GetHashCode());
        hashcode = (hashcode * 397) ^ (!__isset.weight ? 0 : Weight.GetHashCode());
        hashcode = (hashcode * 397) ^ (!__isset.nitroDuration ? 0 : NitroDuration.GetHashCode());
        hashcode = (hashcode * 397) ^ (!__isset.nitroTorque ? 0 : NitroTorque.GetHashCode());
        hashcode = (hashcode * 397) ^ (!__isset.shiftTime ? 0 : ShiftTime.GetHashCode());
        hashcode = (hashcode * 397) ^ (!__isset.installPrice ? 0 : TCollections.GetHashCode(InstallPrice));
        hashcode = (hashcode * 397) ^ (!__isset.salePrice ? 0 : SalePrice.GetHashCode());
        hashcode = (hashcode * 397) ^ (!__isset.blueprintSalePrice ? 0 : TCollections.GetHashCode(BlueprintSalePrice));
        hashcode = (hashcode * 397) ^ (!__isset.defaultSchema ? 0 : DefaultSchema.GetHashCode());
      }
      return hashcode;
    }

    /// <summary>
    /// Prints the set fields as "Name: value" pairs separated by commas, with __first suppressing
    /// the separator before the first. The maps and SalePrice also need a non-null value to appear.
    /// With nothing set the result is "UpgradeAttributes()".
    /// </summary>
    public override string ToString() {
      var __sb = new TStringBuilder("UpgradeAttributes(");
      bool __first = true;
      if (__isset.power) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("Power: ");
        __sb.Append(Power);
      }
      if (__isset.torque) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("Torque: ");
        __sb.Append(Torque);
      }
      if (__isset.durability) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("Durability: ");
        __sb.Append(Durability);
      }
      if (__isset.grip) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("Grip: ");
        __sb.Append(Grip);
      }
      if (__isset.weight) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("Weight: ");
        __sb.Append(Weight);
      }
      if (__isset.nitroDuration) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("NitroDuration: ");
        __sb.Append(NitroDuration);
      }
      if (__isset.nitroTorque) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("NitroTorque: ");
        __sb.Append(NitroTorque);
      }
      if (__isset.shiftTime) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("ShiftTime: ");
        __sb.Append(ShiftTime);
      }
      if (InstallPrice != null && __isset.installPrice) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("InstallPrice: ");
        __sb.Append(InstallPrice);
      }
      if (SalePrice != null && __isset.salePrice) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("SalePrice: ");
        __sb.Append(SalePrice== null ? "<null>" : SalePrice.ToString());
      }
      if (BlueprintSalePrice != null && __isset.blueprintSalePrice) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("BlueprintSalePrice: ");
        __sb.Append(BlueprintSalePrice);
      }
      if (__isset.defaultSchema) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("DefaultSchema: ");
        __sb.Append(DefaultSchema);
      }
      __sb.Append(")");
      return __sb.ToString();
    }

  }

}
