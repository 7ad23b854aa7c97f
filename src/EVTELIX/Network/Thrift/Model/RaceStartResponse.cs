/*
 * Carries the reply to a race start and converts it to and from the Apache Thrift wire format. Its
 * fields, all optional, are an opponent game, a signed race cache, two integer costs, two boolean
 * flags and a ResponseError value. Setters mark presence in __isset. Read assigns through those
 * setters as fields arrive, and Write, Equals, GetHashCode and ToString act only on flagged
 * fields. Error crosses the wire as a 32-bit integer cast to and from the enum, and nested structs
 * are handled by their own Read and Write.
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
  public partial class RaceStartResponse : TBase
  {
    private OpponentGame _opponentGame;
    private RaceCacheSigned _raceCacheSigned;
    /// <summary>
    /// Integer and boolean fields have no null state, so 0 or false with a clear flag means absent,
    /// while the same value with a set flag was sent or assigned explicitly.
    /// </summary>
    private int _repairCost;
    private int _maintenanceCost;
    private bool _resetOpponents;
    private ResponseError _error;
    private bool _requestEvents;

    public RaceStartResponse() {
    }

    public OpponentGame OpponentGame {
      get { return _opponentGame; }
      set { __isset.opponentGame = true; this._opponentGame = value; }
    }

    public RaceCacheSigned RaceCacheSigned {
      get { return _raceCacheSigned; }
      set { __isset.raceCacheSigned = true; this._raceCacheSigned = value; }
    }

    public int RepairCost {
      get { return _repairCost; }
      set { __isset.repairCost = true; this._repairCost = value; }
    }

    public int MaintenanceCost {
      get { return _maintenanceCost; }
      set { __isset.maintenanceCost = true; this._maintenanceCost = value; }
    }

    public bool ResetOpponents {
      get { return _resetOpponents; }
      set { __isset.resetOpponents = true; this._resetOpponents = value; }
    }

    public ResponseError Error {
      get { return _error; }
      set { __isset.error = true; this._error = value; }
    }

    public bool RequestEvents {
      get { return _requestEvents; }
      set { __isset.requestEvents = true; this._requestEvents = value; }
    }


    /// <summary>
    /// Presence flags, all false on construction; public, so clearing one hides that field from
    /// serialization, equality, hashing and text output.
    /// </summary>
    public Isset __isset;
    [Serializable]
    public struct Isset {
      public bool opponentGame;
      public bool raceCacheSigned;
      public bool repairCost;
      public bool maintenanceCost;
      public bool resetOpponents;
      public bool error;
      public bool requestEvents;
    }

    /// <summary>
    /// Loops over field headers until Stop. An expected ID with the wrong wire type and any unknown
    /// ID are skipped, leaving the field unset, and a repeated ID overwrites the earlier value.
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
              // A new instance is built for each occurrence, so nothing from a previous value
              // survives.
              OpponentGame = new OpponentGame();
              OpponentGame.Read(iprot);
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 2:
            if (field.Type == TType.Struct) {
              RaceCacheSigned = new RaceCacheSigned();
              RaceCacheSigned.Read(iprot);
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 3:
            if (field.Type == TType.I32) {
              RepairCost = iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 4:
            if (field.Type == TType.I32) {
              MaintenanceCost = iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 5:
            if (field.Type == TType.Bool) {
              ResetOpponents = iprot.ReadBool();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 6:
            if (field.Type == TType.I32) {
              // The enum cast accepts any 32-bit value, including numbers with no named
              // ResponseError member; such a value is kept and written back unchanged.
              Error = (ResponseError)iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 7:
            if (field.Type == TType.Bool) {
              RequestEvents = iprot.ReadBool();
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
    /// Writes present fields in ID order and ends with the Stop marker the reader's loop relies on.
    /// </summary>
    public void Write(TProtocol oprot) {
      TStruct struc = new TStruct("RaceStartResponse");
      oprot.WriteStructBegin(struc);
      TField field = new TField();
      // Struct fields are written only when flagged and non-null; the value-type fields below need
      // only the flag.
      if (OpponentGame != null && __isset.opponentGame) {
        field.Name = "opponentGame";
        field.Type = TType.Struct;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        OpponentGame.Write(oprot);
        oprot.WriteFieldEnd();
      }
      if (RaceCacheSigned != null && __isset.raceCacheSigned) {
        field.Name = "raceCacheSigned";
        field.Type = TType.Struct;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        RaceCacheSigned.Write(oprot);
        oprot.WriteFieldEnd();
      }
      if (__isset.repairCost) {
        field.Name = "repairCost";
        field.Type = TType.I32;
        field.ID = 3;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(RepairCost);
        oprot.WriteFieldEnd();
      }
      if (__isset.maintenanceCost) {
        field.Name = "maintenanceCost";
        field.Type = TType.I32;
        field.ID = 4;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(MaintenanceCost);
        oprot.WriteFieldEnd();
      }
      if (__isset.resetOpponents) {
        field.Name = "resetOpponents";
        field.Type = TType.Bool;
        field.ID = 5;
        oprot.WriteFieldBegin(field);
        oprot.WriteBool(ResetOpponents);
        oprot.WriteFieldEnd();
      }
      if (__isset.error) {
        field.Name = "error";
        field.Type = TType.I32;
        field.ID = 6;
        oprot.WriteFieldBegin(field);
        // The enum is written as its underlying integer, mirroring the cast in Read.
        oprot.WriteI32((int)Error);
        oprot.WriteFieldEnd();
      }
      if (__isset.requestEvents) {
        field.Name = "requestEvents";
        field.Type = TType.Bool;
        field.ID = 7;
        oprot.WriteFieldBegin(field);
        oprot.WriteBool(RequestEvents);
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    /// <summary>
    /// Equal when every field has matching presence on both sides and equal values where present;
    /// values behind cleared flags are ignored, and enum and primitive values compare through boxed
    /// Object.Equals.
    /// </summary>
    public override bool Equals(object that) {
      var other = that as RaceStartResponse;
      if (other == null) return false;
      if (ReferenceEquals(this, other)) return true;
      return ((__isset.opponentGame == other.__isset.opponentGame) && ((!__isset.opponentGame) || (System.Object.Equals(OpponentGame, other.OpponentGame))))
        && ((__isset.raceCacheSigned == other.__isset.raceCacheSigned) && ((!__isset.raceCacheSigned) || (System.Object.Equals(RaceCacheSigned, other.RaceCacheSigned))))
        && ((__isset.repairCost == other.__isset.repairCost) && ((!__isset.repairCost) || (System.Object.Equals(RepairCost, other.RepairCost))))
        && ((__isset.maintenanceCost == other.__isset.maintenanceCost) && ((!__isset.maintenanceCost) || (System.Object.Equals(MaintenanceCost, other.MaintenanceCost))))
        && ((__isset.resetOpponents == other.__isset.resetOpponents) && ((!__isset.resetOpponents) || (System.Object.Equals(ResetOpponents, other.ResetOpponents))))
        && ((__isset.error == other.__isset.error) && ((!__isset.error) || (System.Object.Equals(Error, other.Error))))
        && ((__isset.requestEvents == other.__isset.requestEvents) && ((!__isset.requestEvents) || (System.Object.Equals(RequestEvents, other.RequestEvents))));
    }

    /// <summary>
    /// Each field folds in as hash * 397 ^ fieldHash, with 0 for unset fields, and unchecked lets
    /// the product wrap. With only RequestEvents set to true, the first six steps stay 0 and the
    /// last gives 0 * 397 ^ 1 = 1.
    /// </summary>
    public override int GetHashCode() {
      int hashcode = 0;
      unchecked {
        hashcode = (hashcode * 397) ^ (!__isset.opponentGame ? 0 : OpponentGame.GetHashCode());
        hashcode = (hashcode * 397) ^ (!__isset.raceCacheSigned ? 0 : RaceCacheSigned.GetHashCode());
        hashcode = (hashcode * 397) ^ (!__isset.repairCost ? 0 : RepairCost.GetHashCode());
        hashcode = (hashcode * 397) ^ (!__isset.maintenanceCost ? 0 : MaintenanceCost.GetHashCode());
        hashcode = (hashcode * 397) ^ (!__isset.resetOpponents ? 0 : ResetOpponents.GetHashCode());
        hashcode = (hashcode * 397) ^ (!__isset.error ? 0 : Error.GetHashCode());
        hashcode = (hashcode * 397) ^ (!__isset.requestEvents ? 0 : RequestEvents.GetHashCode());
      }
      return hashcode;
    }

    public override string ToString() {
      var __sb = new TStringBuilder("RaceStartResponse(");
      // __first keeps the comma off the first printed field: with only RepairCost = 50 and
      // MaintenanceCost = 20 set, the output is RaceStartResponse(RepairCost: 50, MaintenanceCost:
      // 20).
      bool __first = true;
      if (OpponentGame != null && __isset.opponentGame) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("OpponentGame: ");
        __sb.Append(OpponentGame== null ? "<null>" : OpponentGame.ToString());
      }
      if (RaceCacheSigned != null && __isset.raceCacheSigned) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("RaceCacheSigned: ");
        __sb.Append(RaceCacheSigned== null ? "<null>" : RaceCacheSigned.ToString());
      }
      if (__isset.repairCost) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("RepairCost: ");
        __sb.Append(RepairCost);
      }
      if (__isset.maintenanceCost) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("MaintenanceCost: ");
        __sb.Append(MaintenanceCost);
      }
      if (__isset.resetOpponents) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("ResetOpponents: ");
        __sb.Append(ResetOpponents);
      }
      if (__isset.error) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("Error: ");
        __sb.Append(Error);
      }
      if (__isset.requestEvents) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("RequestEvents: ");
        __sb.Append(RequestEvents);
      }
      __sb.Append(")");
      return __sb.ToString();
    }

  }

}
