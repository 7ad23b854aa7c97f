/*
 * Holds the reply sent when a season race ends, carrying up to four nested records: the race
 * result, the player's car modifications, the season group and a separate drift season group. Each
 * one is written to a Thrift protocol only if it has been assigned and is not null. Read walks the
 * incoming fields until the stop marker and fills whichever IDs it recognises. Equals, GetHashCode
 * and ToString look only at fields whose set flag is on, so an unassigned field never affects
 * comparison or output.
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
  public partial class SeasonRaceEndResponse : TBase
  {
    /// <summary>
    /// Each field is a nested record that stays null until a setter runs or Read fills it.
    /// </summary>
    private RaceResult _raceResult;
    private PlayerCarModifications _playerCarModifications;
    private SeasonGroup _seasonGroup;
    private SeasonGroup _driftSeasonGroup;

    public SeasonRaceEndResponse() {
    }

    public RaceResult RaceResult {
      get { return _raceResult; }
      // The setter marks the field as set even when null is assigned, but Write and ToString still
      // leave a null value out.
      set { __isset.raceResult = true; this._raceResult = value; }
    }

    public PlayerCarModifications PlayerCarModifications {
      get { return _playerCarModifications; }
      set { __isset.playerCarModifications = true; this._playerCarModifications = value; }
    }

    public SeasonGroup SeasonGroup {
      get { return _seasonGroup; }
      set { __isset.seasonGroup = true; this._seasonGroup = value; }
    }

    public SeasonGroup DriftSeasonGroup {
      get { return _driftSeasonGroup; }
      set { __isset.driftSeasonGroup = true; this._driftSeasonGroup = value; }
    }


    /// <summary>
    /// Holds one flag per field recording whether it was ever assigned. The flags are public
    /// fields, so a caller can clear one to drop a field from Write, Equals and hashing without
    /// touching the stored value.
    /// </summary>
    public Isset __isset;
    [Serializable]
    public struct Isset {
      public bool raceResult;
      public bool playerCarModifications;
      public bool seasonGroup;
      public bool driftSeasonGroup;
    }

    /// <summary>
    /// Read never clears flags or values first, so on a reused instance any field missing from the
    /// input keeps its earlier value and flag. If an ID appears twice, the later occurrence
    /// replaces the earlier one.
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
              // A fresh instance is created before the nested Read, so nothing from an earlier
              // value leaks into the new one.
              RaceResult = new RaceResult();
              RaceResult.Read(iprot);
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 2:
            if (field.Type == TType.Struct) {
              PlayerCarModifications = new PlayerCarModifications();
              PlayerCarModifications.Read(iprot);
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 3:
            if (field.Type == TType.Struct) {
              SeasonGroup = new SeasonGroup();
              SeasonGroup.Read(iprot);
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 4:
            if (field.Type == TType.Struct) {
              // Fields 3 and 4 share the SeasonGroup type and are told apart only by their field
              // ID.
              DriftSeasonGroup = new SeasonGroup();
              DriftSeasonGroup.Read(iprot);
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          // IDs this class does not know, and known IDs arriving with an unexpected wire type, are
          // consumed and discarded so the reader stays aligned with the stream.
          default: 
            TProtocolUtil.Skip(iprot, field.Type);
            break;
        }
        iprot.ReadFieldEnd();
      }
      iprot.ReadStructEnd();
    }

    /// <summary>
    /// Fields go out in ascending ID order. Each is guarded by both the set flag and a null check,
    /// so a field set to null is written as absent.
    /// </summary>
    public void Write(TProtocol oprot) {
      TStruct struc = new TStruct("SeasonRaceEndResponse");
      oprot.WriteStructBegin(struc);
      TField field = new TField();
      if (RaceResult != null && __isset.raceResult) {
        field.Name = "raceResult";
        field.Type = TType.Struct;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        RaceResult.Write(oprot);
        oprot.WriteFieldEnd();
      }
      if (PlayerCarModifications != null && __isset.playerCarModifications) {
        field.Name = "playerCarModifications";
        field.Type = TType.Struct;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        PlayerCarModifications.Write(oprot);
        oprot.WriteFieldEnd();
      }
      if (SeasonGroup != null && __isset.seasonGroup) {
        field.Name = "seasonGroup";
        field.Type = TType.Struct;
        field.ID = 3;
        oprot.WriteFieldBegin(field);
        SeasonGroup.Write(oprot);
        oprot.WriteFieldEnd();
      }
      if (DriftSeasonGroup != null && __isset.driftSeasonGroup) {
        field.Name = "driftSeasonGroup";
        field.Type = TType.Struct;
        field.ID = 4;
        oprot.WriteFieldBegin(field);
        DriftSeasonGroup.Write(oprot);
        oprot.WriteFieldEnd();
      }
      // The stop marker is what ends the reader's field loop, so it must come after the last
      // field.
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    public override bool Equals(object that) {
      var other = that as SeasonRaceEndResponse;
      if (other == null) return false;
      if (ReferenceEquals(this, other)) return true;
      // Two instances are equal only when each field has the same set flag on both sides and,
      // where set, the values are equal by Object.Equals. Unset fields compare equal whatever they
      // store.
      return ((__isset.raceResult == other.__isset.raceResult) && ((!__isset.raceResult) || (System.Object.Equals(RaceResult, other.RaceResult))))
        && ((__isset.playerCarModifications == other.__isset.playerCarModifications) && ((!__isset.playerCarModifications) || (System.Object.Equals(PlayerCarModifications, other.PlayerCarModifications))))
        && ((__isset.seasonGroup == other.__isset.seasonGroup) && ((!__isset.seasonGroup) || (System.Object.Equals(SeasonGroup, other.SeasonGroup))))
        && ((__isset.driftSeasonGroup == other.__isset.driftSeasonGroup) && ((!__isset.driftSeasonGroup) || (System.Object.Equals(DriftSeasonGroup, other.DriftSeasonGroup))));
    }

    public override int GetHashCode() {
      int hashcode = 0;
      unchecked {
        // Each step multiplies the running value by 397 and XORs in the field's hash, or 0 when it
        // is unset. The unchecked block lets the multiplication wrap on overflow instead of
        // throwing.
        hashcode = (hashcode * 397) ^ (!__isset.raceResult ? 0 : RaceResult.GetHashCode());
        hashcode = (hashcode * 397) ^ (!__isset.playerCarModifications ? 0 : PlayerCarModifications.GetHashCode());
        hashcode = (hashcode * 397) ^ (!__isset.seasonGroup ? 0 : SeasonGroup.GetHashCode());
        hashcode = (hashcode * 397) ^ (!__isset.driftSeasonGroup ? 0 : DriftSeasonGroup.GetHashCode());
      }
      return hashcode;
    }

    public override string ToString() {
      var __sb = new TStringBuilder("SeasonRaceEndResponse(");
      bool __first = true;
      // __first keeps the ", " separator off the first printed field. With nothing set, the output
      // is just "SeasonRaceEndResponse()".
      if (RaceResult != null && __isset.raceResult) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("RaceResult: ");
        __sb.Append(RaceResult== null ? "<null>" : RaceResult.ToString());
      }
      if (PlayerCarModifications != null && __isset.playerCarModifications) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("PlayerCarModifications: ");
        __sb.Append(PlayerCarModifications== null ? "<null>" : PlayerCarModifications.ToString());
      }
      if (SeasonGroup != null && __isset.seasonGroup) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("SeasonGroup: ");
        __sb.Append(SeasonGroup== null ? "<null>" : SeasonGroup.ToString());
      }
      if (DriftSeasonGroup != null && __isset.driftSeasonGroup) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("DriftSeasonGroup: ");
        __sb.Append(DriftSeasonGroup== null ? "<null>" : DriftSeasonGroup.ToString());
      }
      __sb.Append(")");
      return __sb.ToString();
    }

  }

}
