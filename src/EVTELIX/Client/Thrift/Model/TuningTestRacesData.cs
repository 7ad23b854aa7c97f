/*
 * Groups tuning test race results for one car for Thrift transport: a 64-bit car ID, a map from
 * Distance to a list of TuningTestRaceData, and a map from TuningTestdriveKey to such lists.
 * Setters raise __isset flags that Read, Write, Equals, GetHashCode and ToString consult. Read and
 * Write walk the nested map and list layers and hand each race and each struct key to its own Read
 * or Write, so the map and list counts in the stream must match the entries that follow.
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
  public partial class TuningTestRacesData : TBase
  {
    private long _carId;
    /// <summary>
    /// Each Distance key maps to a list of race results, and the enum travels as its 32-bit
    /// integer.
    /// </summary>
    private Dictionary<Distance, List<TuningTestRaceData>> _races;
    /// <summary>
    /// Keys are whole structs, so dictionary lookups depend on TuningTestdriveKey's Equals and
    /// GetHashCode to match two separately read keys.
    /// </summary>
    private Dictionary<TuningTestdriveKey, List<TuningTestRaceData>> _testRaces;

    public TuningTestRacesData() {
    }

    public long CarId {
      get { return _carId; }
      set { __isset.carId = true; this._carId = value; }
    }

    public Dictionary<Distance, List<TuningTestRaceData>> Races {
      get { return _races; }
      set { __isset.races = true; this._races = value; }
    }

    public Dictionary<TuningTestdriveKey, List<TuningTestRaceData>> TestRaces {
      get { return _testRaces; }
      set { __isset.testRaces = true; this._testRaces = value; }
    }


    public Isset __isset;
    [Serializable]
    public struct Isset {
      public bool carId;
      public bool races;
      public bool testRaces;
    }

    /// <summary>
    /// Reads fields by ID until the stop marker. A known ID with an unexpected wire type, or an
    /// unknown ID, is skipped and leaves that property and its flag untouched.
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
              CarId = iprot.ReadI64();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 2:
            if (field.Type == TType.Map) {
              Races = new Dictionary<Distance, List<TuningTestRaceData>>();
              {
                TMap _map1 = iprot.ReadMapBegin();
                for(int _i2 = 0; _i2 < _map1.Count; ++_i2)
                {
                  // Each map entry is a key followed by a whole list, so the list header is read
                  // right after the key; an empty list still yields an empty, non-null value.
                  Distance _key3 = (Distance)iprot.ReadI32();
                  List<TuningTestRaceData> _val4 = new List<TuningTestRaceData>();
                  {
                    TList _list5 = iprot.ReadListBegin();
                    for(int _i6 = 0; _i6 < _list5.Count; ++_i6)
                    {
                      TuningTestRaceData _elem7 = new TuningTestRaceData();
                      _elem7.Read(iprot);
                      _val4.Add(_elem7);
                    }
                    iprot.ReadListEnd();
                  }
                  // A repeated key replaces the earlier list, so the dictionary can end up with
                  // fewer entries than the map header declared.
                  Races[_key3] = _val4;
                }
                iprot.ReadMapEnd();
              }
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 3:
            if (field.Type == TType.Map) {
              TestRaces = new Dictionary<TuningTestdriveKey, List<TuningTestRaceData>>();
              {
                TMap _map8 = iprot.ReadMapBegin();
                for(int _i9 = 0; _i9 < _map8.Count; ++_i9)
                {
                  // The struct key is read in full before its value list begins, matching the
                  // order Write uses.
                  TuningTestdriveKey _key10 = new TuningTestdriveKey();
                  _key10.Read(iprot);
                  List<TuningTestRaceData> _val11 = new List<TuningTestRaceData>();
                  {
                    TList _list12 = iprot.ReadListBegin();
                    for(int _i13 = 0; _i13 < _list12.Count; ++_i13)
                    {
                      TuningTestRaceData _elem14 = new TuningTestRaceData();
                      _elem14.Read(iprot);
                      _val11.Add(_elem14);
                    }
                    iprot.ReadListEnd();
                  }
                  TestRaces[_key10] = _val11;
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
    /// Writes flagged fields in ID order and also skips either map while null. Each map header
    /// declares its key type, value type List and entry count. Every value list gets its own header
    /// with element type Struct and its count.
    /// </summary>
    public void Write(TProtocol oprot) {
      TStruct struc = new TStruct("TuningTestRacesData");
      oprot.WriteStructBegin(struc);
      TField field = new TField();
      if (__isset.carId) {
        field.Name = "carId";
        field.Type = TType.I64;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        oprot.WriteI64(CarId);
        oprot.WriteFieldEnd();
      }
      if (Races != null && __isset.races) {
        field.Name = "races";
        field.Type = TType.Map;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        {
          oprot.WriteMapBegin(new TMap(TType.I32, TType.List, Races.Count));
          foreach (Distance _iter15 in Races.Keys)
          {
            oprot.WriteI32((int)_iter15);
            {
              // A null list stored under a key would make this Count access throw, so every value
              // in Races needs a list, possibly empty.
              oprot.WriteListBegin(new TList(TType.Struct, Races[_iter15].Count));
              foreach (TuningTestRaceData _iter16 in Races[_iter15])
              {
                _iter16.Write(oprot);
              }
              oprot.WriteListEnd();
            }
          }
          oprot.WriteMapEnd();
        }
        oprot.WriteFieldEnd();
      }
      if (TestRaces != null && __isset.testRaces) {
        field.Name = "testRaces";
        field.Type = TType.Map;
        field.ID = 3;
        oprot.WriteFieldBegin(field);
        {
          // Keys go out as Struct, so each TuningTestdriveKey writes itself before its list, in
          // dictionary enumeration order.
          oprot.WriteMapBegin(new TMap(TType.Struct, TType.List, TestRaces.Count));
          foreach (TuningTestdriveKey _iter17 in TestRaces.Keys)
          {
            _iter17.Write(oprot);
            {
              oprot.WriteListBegin(new TList(TType.Struct, TestRaces[_iter17].Count));
              foreach (TuningTestRaceData _iter18 in TestRaces[_iter17])
              {
                _iter18.Write(oprot);
              }
              oprot.WriteListEnd();
            }
          }
          oprot.WriteMapEnd();
        }
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    public override bool Equals(object that) {
      var other = that as TuningTestRacesData;
      if (other == null) return false;
      if (ReferenceEquals(this, other)) return true;
      // Flags must match for all three fields and set values must agree; the maps are compared
      // with TCollections.Equals rather than by reference.
      return ((__isset.carId == other.__isset.carId) && ((!__isset.carId) || (System.Object.Equals(CarId, other.CarId))))
        && ((__isset.races == other.__isset.races) && ((!__isset.races) || (TCollections.Equals(Races, other.Races))))
        && ((__isset.testRaces == other.__isset.testRaces) && ((!__isset.testRaces) || (TCollections.Equals(TestRaces, other.TestRaces))));
    }

    public override int GetHashCode() {
      int hashcode = 0;
      unchecked {
        // Uses the same multiply-by-397 and XOR fold as the other types. With only CarId set to 2,
        // the result is 2 times 397 squared, 315218.
        hashcode = (hashcode * 397) ^ (!__isset.carId ? 0 : CarId.GetHashCode());
        hashcode = (hashcode * 397) ^ (!__isset.races ? 0 : TCollections.GetHashCode(Races));
        hashcode = (hashcode * 397) ^ (!__isset.testRaces ? 0 : TCollections.GetHashCode(TestRaces));
      }
      return hashcode;
    }

    public override string ToString() {
      // Prints CarId when flagged and each map only when flagged and non-null, comma-separated,
      // for example TuningTestRacesData(CarId: 9) when only CarId is set.
      var __sb = new TStringBuilder("TuningTestRacesData(");
      bool __first = true;
      if (__isset.carId) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("CarId: ");
        __sb.Append(CarId);
      }
      if (Races != null && __isset.races) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("Races: ");
        __sb.Append(Races);
      }
      if (TestRaces != null && __isset.testRaces) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("TestRaces: ");
        __sb.Append(TestRaces);
      }
      __sb.Append(")");
      return __sb.ToString();
    }

  }

}
