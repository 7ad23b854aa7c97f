/*
 * Holds a list of PlayerCarData records, an int CurrentIndex, a 64-bit Version and a list of
 * 64-bit favourite car values, as Thrift fields 1 to 4. Read decodes field 1 element by element
 * and delegates each record to PlayerCarData.Read, which in turn reads its nested structs. The
 * whole car collection therefore arrives in one pass over the protocol. Write emits the list
 * header with the element count, then each record's own struct, followed by the scalar fields and
 * the long list. Property setters raise __isset flags that decide what is written, compared,
 * hashed and printed.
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
  public partial class PlayerCarsData : TBase
  {
    /// <summary>
    /// Lists keep wire order and duplicates, unlike the set in HolidayQuestNodes.
    /// </summary>
    private List<PlayerCarData> _playerCars;
    /// <summary>
    /// A 0 here can be told apart from unset only through __isset.currentIndex.
    /// </summary>
    private int _currentIndex;
    private long _version;
    private List<long> _favouriteCars;

    public PlayerCarsData() {
    }

    public List<PlayerCarData> PlayerCars {
      get { return _playerCars; }
      set { __isset.playerCars = true; this._playerCars = value; }
    }

    public int CurrentIndex {
      get { return _currentIndex; }
      set { __isset.currentIndex = true; this._currentIndex = value; }
    }

    public long Version {
      get { return _version; }
      set { __isset.version = true; this._version = value; }
    }

    public List<long> FavouriteCars {
      get { return _favouriteCars; }
      set { __isset.favouriteCars = true; this._favouriteCars = value; }
    }


    public Isset __isset;
    [Serializable]
    public struct Isset {
      public bool playerCars;
      public bool currentIndex;
      public bool version;
      public bool favouriteCars;
    }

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
            if (field.Type == TType.List) {
              // The list is created and flagged before the header is read, so a zero-count list
              // yields an empty, flagged list that Write sends back as an empty list.
              PlayerCars = new List<PlayerCarData>();
              {
                TList _list1 = iprot.ReadListBegin();
                for(int _i2 = 0; _i2 < _list1.Count; ++_i2)
                {
                  // Each record gets its own PlayerCarData so no state carries between elements;
                  // its Read consumes one struct up to its field stop.
                  PlayerCarData _elem3 = new PlayerCarData();
                  _elem3.Read(iprot);
                  PlayerCars.Add(_elem3);
                }
                iprot.ReadListEnd();
              }
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 2:
            if (field.Type == TType.I32) {
              CurrentIndex = iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 3:
            // Version must arrive as I64; an I32 on the wire is skipped, not widened.
            if (field.Type == TType.I64) {
              Version = iprot.ReadI64();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 4:
            if (field.Type == TType.List) {
              FavouriteCars = new List<long>();
              {
                TList _list4 = iprot.ReadListBegin();
                for(int _i5 = 0; _i5 < _list4.Count; ++_i5)
                {
                  // Values are appended in order, so 7, 7, 3 on the wire stays 7, 7, 3.
                  long _elem6 = iprot.ReadI64();
                  FavouriteCars.Add(_elem6);
                }
                iprot.ReadListEnd();
              }
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          default: 
            TProtocolUtil.Skip(iprot, field.Type);
            break;
        }
        // ReadFieldEnd runs after every handled or skipped field, so the protocol stays aligned
        // for the next header.
        iprot.ReadFieldEnd();
      }
      iprot.ReadStructEnd();
    }

    public void Write(TProtocol oprot) {
      TStruct struc = new TStruct("PlayerCarsData");
      oprot.WriteStructBegin(struc);
      TField field = new TField();
      if (PlayerCars != null && __isset.playerCars) {
        field.Name = "playerCars";
        field.Type = TType.List;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        {
          // The header's count comes from PlayerCars.Count, so the list must not change while it
          // is being written.
          oprot.WriteListBegin(new TList(TType.Struct, PlayerCars.Count));
          foreach (PlayerCarData _iter7 in PlayerCars)
          {
            _iter7.Write(oprot);
          }
          oprot.WriteListEnd();
        }
        oprot.WriteFieldEnd();
      }
      // Scalar fields need only their flag; the list fields also need a non-null reference.
      if (__isset.currentIndex) {
        field.Name = "currentIndex";
        field.Type = TType.I32;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(CurrentIndex);
        oprot.WriteFieldEnd();
      }
      if (__isset.version) {
        field.Name = "version";
        field.Type = TType.I64;
        field.ID = 3;
        oprot.WriteFieldBegin(field);
        oprot.WriteI64(Version);
        oprot.WriteFieldEnd();
      }
      if (FavouriteCars != null && __isset.favouriteCars) {
        field.Name = "favouriteCars";
        field.Type = TType.List;
        field.ID = 4;
        oprot.WriteFieldBegin(field);
        {
          oprot.WriteListBegin(new TList(TType.I64, FavouriteCars.Count));
          foreach (long _iter8 in FavouriteCars)
          {
            oprot.WriteI64(_iter8);
          }
          oprot.WriteListEnd();
        }
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    public override bool Equals(object that) {
      var other = that as PlayerCarsData;
      if (other == null) return false;
      if (ReferenceEquals(this, other)) return true;
      // Lists are compared through TCollections.Equals and scalars through System.Object.Equals,
      // only for fields that both sides have flagged.
      return ((__isset.playerCars == other.__isset.playerCars) && ((!__isset.playerCars) || (TCollections.Equals(PlayerCars, other.PlayerCars))))
        && ((__isset.currentIndex == other.__isset.currentIndex) && ((!__isset.currentIndex) || (System.Object.Equals(CurrentIndex, other.CurrentIndex))))
        && ((__isset.version == other.__isset.version) && ((!__isset.version) || (System.Object.Equals(Version, other.Version))))
        && ((__isset.favouriteCars == other.__isset.favouriteCars) && ((!__isset.favouriteCars) || (TCollections.Equals(FavouriteCars, other.FavouriteCars))));
    }

    public override int GetHashCode() {
      int hashcode = 0;
      unchecked {
        // With only Version set to 2, the steps give 0, 0, then 2, then 2*397 = 794 after
        // FavouriteCars.
        hashcode = (hashcode * 397) ^ (!__isset.playerCars ? 0 : TCollections.GetHashCode(PlayerCars));
        hashcode = (hashcode * 397) ^ (!__isset.currentIndex ? 0 : CurrentIndex.GetHashCode());
        hashcode = (hashcode * 397) ^ (!__isset.version ? 0 : Version.GetHashCode());
        hashcode = (hashcode * 397) ^ (!__isset.favouriteCars ? 0 : TCollections.GetHashCode(FavouriteCars));
      }
      return hashcode;
    }

    public override string ToString() {
      var __sb = new TStringBuilder("PlayerCarsData(");
      bool __first = true;
      if (PlayerCars != null && __isset.playerCars) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("PlayerCars: ");
        __sb.Append(PlayerCars);
      }
      if (__isset.currentIndex) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("CurrentIndex: ");
        __sb.Append(CurrentIndex);
      }
      if (__isset.version) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("Version: ");
        __sb.Append(Version);
      }
      if (FavouriteCars != null && __isset.favouriteCars) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("FavouriteCars: ");
        __sb.Append(FavouriteCars);
      }
      // The closing parenthesis is added even when no field is set, giving PlayerCarsData().
      __sb.Append(")");
      return __sb.ToString();
    }

  }

}
