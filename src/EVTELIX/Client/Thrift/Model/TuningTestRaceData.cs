/*
 * Holds one tuning test race result for Thrift transport: an OpponentGame struct, three 32-bit
 * measurements labelled time60, time100 and topSpeed, and a map from Distance to a 32-bit time.
 * Property setters flag presence in __isset. Read fills fields by ID and marks them, while Write,
 * Equals, GetHashCode and ToString consult the flags. The nested OpponentGame is parsed and
 * written by its own Read and Write, and TuningTestRacesData groups lists of these results.
 */
using System;
using System.Collections.Generic;
using Thrift;
using Thrift.Collections;
using Thrift.Protocol;
using Thrift.Transport;

namespace EVTELIX.Client.Thrift.Model
{
  using EVTELIX.Network.Thrift.Model;

  [Serializable]
  public partial class TuningTestRaceData : TBase
  {
    /// <summary>
    /// Stays null until read or assigned; Write omits it while null even when flagged.
    /// </summary>
    private OpponentGame _opponentGame;
    private int _time60;
    private int _time100;
    private int _topSpeed;
    /// <summary>
    /// Keyed by the Distance enum, which travels on the wire as its 32-bit integer value.
    /// </summary>
    private Dictionary<Distance, int> _times;

    public TuningTestRaceData() {
    }

    public OpponentGame OpponentGame {
      get { return _opponentGame; }
      set { __isset.opponentGame = true; this._opponentGame = value; }
    }

    public int Time60 {
      get { return _time60; }
      set { __isset.time60 = true; this._time60 = value; }
    }

    public int Time100 {
      get { return _time100; }
      set { __isset.time100 = true; this._time100 = value; }
    }

    public int TopSpeed {
      get { return _topSpeed; }
      set { __isset.topSpeed = true; this._topSpeed = value; }
    }

    public Dictionary<Distance, int> Times {
      get { return _times; }
      set { __isset.times = true; this._times = value; }
    }


    public Isset __isset;
    [Serializable]
    public struct Isset {
      public bool opponentGame;
      public bool time60;
      public bool time100;
      public bool topSpeed;
      public bool times;
    }

    /// <summary>
    /// Fields are taken in any order until the stop marker. A known ID arriving with another wire
    /// type, or an unknown ID, is skipped, so that property and its flag stay unchanged.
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
              // The new OpponentGame is assigned before its Read runs, so the flag is already set
              // even if the nested Read fails partway.
              OpponentGame = new OpponentGame();
              OpponentGame.Read(iprot);
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 2:
            if (field.Type == TType.I32) {
              Time60 = iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 3:
            if (field.Type == TType.I32) {
              Time100 = iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 4:
            if (field.Type == TType.I32) {
              TopSpeed = iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 5:
            if (field.Type == TType.Map) {
              // A new dictionary replaces any earlier one, and the entry count comes from the map
              // header.
              Times = new Dictionary<Distance, int>();
              {
                TMap _map1 = iprot.ReadMapBegin();
                for(int _i2 = 0; _i2 < _map1.Count; ++_i2)
                {
                  // Casting an int to an enum does no range check, so a number with no named
                  // Distance member is kept as is. If a key repeats, the indexer lets the later
                  // time replace the earlier one, leaving fewer entries than the header count.
                  Distance _key3 = (Distance)iprot.ReadI32();
                  int _val4 = iprot.ReadI32();
                  Times[_key3] = _val4;
                }
                iprot.ReadMapEnd();
              }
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
    /// Emits flagged fields in ID order. OpponentGame and Times must also be non-null, while the
    /// three ints are written whenever flagged, including 0.
    /// </summary>
    public void Write(TProtocol oprot) {
      TStruct struc = new TStruct("TuningTestRaceData");
      oprot.WriteStructBegin(struc);
      TField field = new TField();
      if (OpponentGame != null && __isset.opponentGame) {
        field.Name = "opponentGame";
        field.Type = TType.Struct;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        OpponentGame.Write(oprot);
        oprot.WriteFieldEnd();
      }
      if (__isset.time60) {
        field.Name = "time60";
        field.Type = TType.I32;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(Time60);
        oprot.WriteFieldEnd();
      }
      if (__isset.time100) {
        field.Name = "time100";
        field.Type = TType.I32;
        field.ID = 3;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(Time100);
        oprot.WriteFieldEnd();
      }
      if (__isset.topSpeed) {
        field.Name = "topSpeed";
        field.Type = TType.I32;
        field.ID = 4;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(TopSpeed);
        oprot.WriteFieldEnd();
      }
      if (Times != null && __isset.times) {
        field.Name = "times";
        field.Type = TType.Map;
        field.ID = 5;
        oprot.WriteFieldBegin(field);
        {
          // Declares I32 keys and I32 values with the current count, then writes each key as its
          // integer value followed by its time, in the dictionary's enumeration order.
          oprot.WriteMapBegin(new TMap(TType.I32, TType.I32, Times.Count));
          foreach (Distance _iter5 in Times.Keys)
          {
            oprot.WriteI32((int)_iter5);
            oprot.WriteI32(Times[_iter5]);
          }
          oprot.WriteMapEnd();
        }
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    public override bool Equals(object that) {
      var other = that as TuningTestRaceData;
      if (other == null) return false;
      if (ReferenceEquals(this, other)) return true;
      // Equal when presence flags match everywhere and set values agree; OpponentGame uses its own
      // Equals through Object.Equals, and the map is compared with TCollections.Equals.
      return ((__isset.opponentGame == other.__isset.opponentGame) && ((!__isset.opponentGame) || (System.Object.Equals(OpponentGame, other.OpponentGame))))
        && ((__isset.time60 == other.__isset.time60) && ((!__isset.time60) || (System.Object.Equals(Time60, other.Time60))))
        && ((__isset.time100 == other.__isset.time100) && ((!__isset.time100) || (System.Object.Equals(Time100, other.Time100))))
        && ((__isset.topSpeed == other.__isset.topSpeed) && ((!__isset.topSpeed) || (System.Object.Equals(TopSpeed, other.TopSpeed))))
        && ((__isset.times == other.__isset.times) && ((!__isset.times) || (TCollections.Equals(Times, other.Times))));
    }

    public override int GetHashCode() {
      int hashcode = 0;
      unchecked {
        // Uses the same 397 multiply-and-XOR folding as TeamChatData, with unset fields adding 0.
        // An object with only Time60 set to 5 hashes to 5 times 397 cubed, 312853865.
        hashcode = (hashcode * 397) ^ (!__isset.opponentGame ? 0 : OpponentGame.GetHashCode());
        hashcode = (hashcode * 397) ^ (!__isset.time60 ? 0 : Time60.GetHashCode());
        hashcode = (hashcode * 397) ^ (!__isset.time100 ? 0 : Time100.GetHashCode());
        hashcode = (hashcode * 397) ^ (!__isset.topSpeed ? 0 : TopSpeed.GetHashCode());
        hashcode = (hashcode * 397) ^ (!__isset.times ? 0 : TCollections.GetHashCode(Times));
      }
      return hashcode;
    }

    public override string ToString() {
      // Only flagged fields appear, and OpponentGame and Times only when non-null, for example
      // TuningTestRaceData(Time60: 5, TopSpeed: 210) when just those are set.
      var __sb = new TStringBuilder("TuningTestRaceData(");
      bool __first = true;
      if (OpponentGame != null && __isset.opponentGame) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("OpponentGame: ");
        __sb.Append(OpponentGame== null ? "<null>" : OpponentGame.ToString());
      }
      if (__isset.time60) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("Time60: ");
        __sb.Append(Time60);
      }
      if (__isset.time100) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("Time100: ");
        __sb.Append(Time100);
      }
      if (__isset.topSpeed) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("TopSpeed: ");
        __sb.Append(TopSpeed);
      }
      if (Times != null && __isset.times) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("Times: ");
        __sb.Append(Times);
      }
      __sb.Append(")");
      return __sb.ToString();
    }

  }

}
