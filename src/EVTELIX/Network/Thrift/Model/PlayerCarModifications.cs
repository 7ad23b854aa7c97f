/*
 * Holds a car's modification state and moves it to and from a Thrift protocol stream: a 64-bit
 * version, an engine-blown flag, a repair cost and a nested PlayerCarRecords. Each property setter
 * raises a matching flag in __isset. Those flags, not the stored values, decide what Write emits,
 * what Equals compares, what GetHashCode mixes in and what ToString prints. Read walks fields by
 * ID until the stop marker and hands fields 3 and 4 to Price.Read and PlayerCarRecords.Read on the
 * same protocol. Fields absent from the stream keep their defaults and stay unflagged.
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
  public partial class PlayerCarModifications : TBase
  {
    /// <summary>
    /// Backing values; a stored 0, false or null reads the same whether it was received or never
    /// set, so only the matching __isset flag tells the two apart.
    /// </summary>
    private long _version;
    private bool _engineBlown;
    private Price _engineBlownRepairCost;
    private PlayerCarRecords _records;

    public PlayerCarModifications() {
    }

    public long Version {
      get { return _version; }
      // The flag is raised even when the value equals the default, so assigning 0 still makes
      // Version appear in Write output.
      set { __isset.version = true; this._version = value; }
    }

    public bool EngineBlown {
      get { return _engineBlown; }
      set { __isset.engineBlown = true; this._engineBlown = value; }
    }

    public Price EngineBlownRepairCost {
      get { return _engineBlownRepairCost; }
      set { __isset.engineBlownRepairCost = true; this._engineBlownRepairCost = value; }
    }

    public PlayerCarRecords Records {
      get { return _records; }
      set { __isset.records = true; this._records = value; }
    }


    /// <summary>
    /// A public mutable struct; clearing a flag directly removes that field from Write, Equals,
    /// GetHashCode and ToString without touching the stored value.
    /// </summary>
    public Isset __isset;
    [Serializable]
    public struct Isset {
      public bool version;
      public bool engineBlown;
      public bool engineBlownRepairCost;
      public bool records;
    }

    /// <summary>
    /// Assigns through the property setters, so every field read also gets its __isset flag raised;
    /// a known ID with an unexpected wire type, or any unknown ID, is skipped rather than failing.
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
            if (field.Type == TType.I64) {
              Version = iprot.ReadI64();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 2:
            if (field.Type == TType.Bool) {
              EngineBlown = iprot.ReadBool();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 3:
            if (field.Type == TType.Struct) {
              // A fresh Price is built each time field 3 arrives, so a repeated field replaces the
              // earlier object instead of merging into it.
              EngineBlownRepairCost = new Price();
              EngineBlownRepairCost.Read(iprot);
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 4:
            if (field.Type == TType.Struct) {
              Records = new PlayerCarRecords();
              Records.Read(iprot);
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          default: 
            TProtocolUtil.Skip(iprot, field.Type);
            break;
        }
        // Runs after handled and skipped fields alike, keeping the protocol's field framing in
        // step before the next ReadFieldBegin.
        iprot.ReadFieldEnd();
      }
      iprot.ReadStructEnd();
    }

    /// <summary>
    /// Emits only flagged fields in ID order 1 to 4, reusing one TField header, then the stop
    /// marker that Read's loop waits for.
    /// </summary>
    public void Write(TProtocol oprot) {
      TStruct struc = new TStruct("PlayerCarModifications");
      oprot.WriteStructBegin(struc);
      TField field = new TField();
      if (__isset.version) {
        field.Name = "version";
        field.Type = TType.I64;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        oprot.WriteI64(Version);
        oprot.WriteFieldEnd();
      }
      if (__isset.engineBlown) {
        field.Name = "engineBlown";
        field.Type = TType.Bool;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        oprot.WriteBool(EngineBlown);
        oprot.WriteFieldEnd();
      }
      // Struct fields also need a non-null reference; a raised flag with a null value is left out.
      if (EngineBlownRepairCost != null && __isset.engineBlownRepairCost) {
        field.Name = "engineBlownRepairCost";
        field.Type = TType.Struct;
        field.ID = 3;
        oprot.WriteFieldBegin(field);
        EngineBlownRepairCost.Write(oprot);
        oprot.WriteFieldEnd();
      }
      if (Records != null && __isset.records) {
        field.Name = "records";
        field.Type = TType.Struct;
        field.ID = 4;
        oprot.WriteFieldBegin(field);
        Records.Write(oprot);
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    /// <summary>
    /// Two instances are equal when every field has the same flag state and, where flagged, equal
    /// values; unflagged fields are ignored, so differing hidden values still compare equal, and
    /// nested structs use their own Equals.
    /// </summary>
    public override bool Equals(object that) {
      var other = that as PlayerCarModifications;
      if (other == null) return false;
      if (ReferenceEquals(this, other)) return true;
      return ((__isset.version == other.__isset.version) && ((!__isset.version) || (System.Object.Equals(Version, other.Version))))
        && ((__isset.engineBlown == other.__isset.engineBlown) && ((!__isset.engineBlown) || (System.Object.Equals(EngineBlown, other.EngineBlown))))
        && ((__isset.engineBlownRepairCost == other.__isset.engineBlownRepairCost) && ((!__isset.engineBlownRepairCost) || (System.Object.Equals(EngineBlownRepairCost, other.EngineBlownRepairCost))))
        && ((__isset.records == other.__isset.records) && ((!__isset.records) || (System.Object.Equals(Records, other.Records))));
    }

    public override int GetHashCode() {
      int hashcode = 0;
      unchecked {
        // Multiply by 397 and XOR, with unflagged fields adding 0 so equal objects hash alike;
        // with only Version set to 5: 5, then 1985, 788045 and 312853865, and unchecked lets
        // larger results wrap.
        hashcode = (hashcode * 397) ^ (!__isset.version ? 0 : Version.GetHashCode());
        hashcode = (hashcode * 397) ^ (!__isset.engineBlown ? 0 : EngineBlown.GetHashCode());
        hashcode = (hashcode * 397) ^ (!__isset.engineBlownRepairCost ? 0 : EngineBlownRepairCost.GetHashCode());
        hashcode = (hashcode * 397) ^ (!__isset.records ? 0 : Records.GetHashCode());
      }
      return hashcode;
    }

    /// <summary>
    /// Prints only flagged fields, comma-separated after the first; with only Version set to 7 the
    /// result is "PlayerCarModifications(Version: 7)".
    /// </summary>
    public override string ToString() {
      var __sb = new TStringBuilder("PlayerCarModifications(");
      bool __first = true;
      if (__isset.version) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("Version: ");
        __sb.Append(Version);
      }
      if (__isset.engineBlown) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("EngineBlown: ");
        __sb.Append(EngineBlown);
      }
      if (EngineBlownRepairCost != null && __isset.engineBlownRepairCost) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("EngineBlownRepairCost: ");
        __sb.Append(EngineBlownRepairCost== null ? "<null>" : EngineBlownRepairCost.ToString());
      }
      if (Records != null && __isset.records) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("Records: ");
        __sb.Append(Records== null ? "<null>" : Records.ToString());
      }
      __sb.Append(")");
      return __sb.ToString();
    }

  }

}
