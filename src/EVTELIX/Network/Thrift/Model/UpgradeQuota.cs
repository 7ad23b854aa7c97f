/*
 * Holds eight optional integer values: power, torque, durability, grip, weight, nitro duration in
 * milliseconds, nitro torque rating and shift time. They travel as Thrift I32 fields 1 to 8.
 * Setters flag fields in __isset, and the flags decide what Write sends, what Equals and
 * GetHashCode consider and what ToString prints. The field IDs differ from UpgradePotential for
 * the same names: grip, weight and shift time are 4, 5 and 8 here but 2, 4 and 3 there. So bytes
 * from one type do not decode correctly as the other.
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
  public partial class UpgradeQuota : TBase
  {
    /// <summary>
    /// Each value is a 32-bit int with no range checked here, so 0 and negative numbers pass
    /// through unchanged.
    /// </summary>
    private int _power;
    private int _torque;
    private int _durability;
    private int _grip;
    private int _weight;
    /// <summary>
    /// Because this is an int count of milliseconds, it can hold at most int.MaxValue ms, about
    /// 24.8 days.
    /// </summary>
    private int _nitroDurationInMillis;
    private int _nitroTorqueRating;
    private int _shiftTime;

    public UpgradeQuota() {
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

    public int NitroDurationInMillis {
      get { return _nitroDurationInMillis; }
      set { __isset.nitroDurationInMillis = true; this._nitroDurationInMillis = value; }
    }

    public int NitroTorqueRating {
      get { return _nitroTorqueRating; }
      set { __isset.nitroTorqueRating = true; this._nitroTorqueRating = value; }
    }

    public int ShiftTime {
      get { return _shiftTime; }
      set { __isset.shiftTime = true; this._shiftTime = value; }
    }


    /// <summary>
    /// Eight presence flags, all false on a new instance and raised only by the property setters.
    /// Clearing one by hand drops that field from every method below without changing its value.
    /// </summary>
    public Isset __isset;
    [Serializable]
    public struct Isset {
      public bool power;
      public bool torque;
      public bool durability;
      public bool grip;
      public bool weight;
      public bool nitroDurationInMillis;
      public bool nitroTorqueRating;
      public bool shiftTime;
    }

    /// <summary>
    /// Loops until Stop and routes IDs 1 to 8 to their setters. Any other ID, or a known ID with a
    /// non-I32 type, is skipped. Flags set before the call are not reset, so a reused instance can
    /// keep stale fields the new input lacks. A repeated ID keeps the last value read.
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
              NitroDurationInMillis = iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 7:
            if (field.Type == TType.I32) {
              NitroTorqueRating = iprot.ReadI32();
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
          // Skip consumes the whole unknown value, nested containers included, so the next
          // ReadFieldBegin lands on a field header.
          default: 
            TProtocolUtil.Skip(iprot, field.Type);
            break;
        }
        // Runs for read and skipped fields alike, so each ReadFieldBegin is matched.
        iprot.ReadFieldEnd();
      }
      iprot.ReadStructEnd();
    }

    /// <summary>
    /// Writes flagged fields in ID order, then Stop. An unassigned field produces no bytes at all,
    /// so the reader sees it as absent rather than as zero.
    /// </summary>
    public void Write(TProtocol oprot) {
      TStruct struc = new TStruct("UpgradeQuota");
      oprot.WriteStructBegin(struc);
      TField field = new TField();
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
      if (__isset.nitroDurationInMillis) {
        field.Name = "nitroDurationInMillis";
        field.Type = TType.I32;
        field.ID = 6;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(NitroDurationInMillis);
        oprot.WriteFieldEnd();
      }
      if (__isset.nitroTorqueRating) {
        field.Name = "nitroTorqueRating";
        field.Type = TType.I32;
        field.ID = 7;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(NitroTorqueRating);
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
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    /// <summary>
    /// Each of the eight fields must have the same flag on both sides and, where flagged, an equal
    /// value. NitroDurationInMillis = 0 flagged therefore differs from the same field unflagged.
    /// </summary>
    public override bool Equals(object that) {
      var other = that as UpgradeQuota;
      if (other == null) return false;
      if (ReferenceEquals(this, other)) return true;
      return ((__isset.power == other.__isset.power) && ((!__isset.power) || (System.Object.Equals(Power, other.Power))))
        && ((__isset.torque == other.__isset.torque) && ((!__isset.torque) || (System.Object.Equals(Torque, other.Torque))))
        && ((__isset.durability == other.__isset.durability) && ((!__isset.durability) || (System.Object.Equals(Durability, other.Durability))))
        && ((__isset.grip == other.__isset.grip) && ((!__isset.grip) || (System.Object.Equals(Grip, other.Grip))))
        && ((__isset.weight == other.__isset.weight) && ((!__isset.weight) || (System.Object.Equals(Weight, other.Weight))))
        && ((__isset.nitroDurationInMillis == other.__isset.nitroDurationInMillis) && ((!__isset.nitroDurationInMillis) || (System.Object.Equals(NitroDurationInMillis, other.NitroDurationInMillis))))
        && ((__isset.nitroTorqueRating == other.__isset.nitroTorqueRating) && ((!__isset.nitroTorqueRating) || (System.Object.Equals(NitroTorqueRating, other.NitroTorqueRating))))
        && ((__isset.shiftTime == other.__isset.shiftTime) && ((!__isset.shiftTime) || (System.Object.Equals(ShiftTime, other.ShiftTime))));
    }

    /// <summary>
    /// Mixes the eight fields in ID order as hash * 397 XOR fieldHash, with 0 for unflagged ones.
    /// Reordering these steps would change every hash but not equality.
    /// </summary>
    public override int GetHashCode() {
      int hashcode = 0;
      unchecked {
        hashcode = (hashcode * 397) ^ (!__isset.power ? 0 : Power.GetHashCode());
        hashcode = (hashcode * 397) ^ (!__isset.torque ? 0 : Torque.GetHashCode());
        hashcode = (hashcode * 397) ^ (!__isset.durability ? 0 : Durability.GetHashCode());
        hashcode = (hashcode * 397) ^ (!__isset.grip ? 0 : Grip.GetHashCode());
        hashcode = (hashcode * 397) ^ (!__isset.weight ? 0 : Weight.GetHashCode());
        hashcode = (hashcode * 397) ^ (!__isset.nitroDurationInMillis ? 0 : NitroDurationInMillis.GetHashCode());
        hashcode = (hashcode * 397) ^ (!__isset.nitroTorqueRating ? 0 : NitroTorqueRating.GetHashCode());
        hashcode = (hashcode * 397) ^ (!__isset.shiftTime ? 0 : ShiftTime.GetHashCode());
      }
      return hashcode;
    }

    /// <summary>
    /// Lists only flagged fields in ID order, for example "UpgradeQuota(Power: 10, ShiftTime:
    /// 250)". An instance with nothing flagged prints "UpgradeQuota()".
    /// </summary>
    public override string ToString() {
      var __sb = new TStringBuilder("UpgradeQuota(");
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
      if (__isset.nitroDurationInMillis) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("NitroDurationInMillis: ");
        __sb.Append(NitroDurationInMillis);
      }
      if (__isset.nitroTorqueRating) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("NitroTorqueRating: ");
        __sb.Append(NitroTorqueRating);
      }
      if (__isset.shiftTime) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("ShiftTime: ");
        __sb.Append(ShiftTime);
      }
      __sb.Append(")");
      return __sb.ToString();
    }

  }

}
