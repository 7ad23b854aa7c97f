/*
 * A Thrift struct that holds a version number, the list of cars, and two UpgradeResultData values
 * named Min and Max. Setters flag fields in __isset. Write sends flagged fields, skipping null
 * references, and Read restores them by id from 1 to 4. The car list travels as a Thrift list of
 * structs: a header with the element type and count, then each Car written by its own Write.
 * Equals and GetHashCode compare the list by its contents through TCollections.
 */
using System;
using System.Collections.Generic;
using Thrift;
using Thrift.Collections;
using Thrift.Protocol;
using Thrift.Transport;
using EVTELIX.Network.Thrift.Model;

namespace EVTELIX.Client.Thrift.Model
{
  [Serializable]
  public partial class CarsData : TBase
  {
    private int _version;
    private List<Car> _cars;
    private UpgradeResultData _min;
    private UpgradeResultData _max;

    public CarsData() {
    }

    public int Version {
      get { return _version; }
      set { __isset.version = true; this._version = value; }
    }

    public List<Car> Cars {
      get { return _cars; }
      set { __isset.cars = true; this._cars = value; }
    }

    public UpgradeResultData Min {
      get { return _min; }
      set { __isset.min = true; this._min = value; }
    }

    public UpgradeResultData Max {
      get { return _max; }
      set { __isset.max = true; this._max = value; }
    }


    /// <summary>
    /// A flagged empty list is still sent and comes back as an empty list, not as null.
    /// </summary>
    public Isset __isset;
    [Serializable]
    public struct Isset {
      public bool version;
      public bool cars;
      public bool min;
      public bool max;
    }

    public void Read (TProtocol iprot)
    {
      // Fields can arrive in any order, because each is matched by its id; the loop ends only at
      // the Stop marker.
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
              // The version is taken only from an I32 field.
              Version = iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 2:
            if (field.Type == TType.List) {
              {
                // A fresh list replaces any earlier one, and cars are added in the order they
                // arrive.
                Cars = new List<Car>();
                // The count in the list header decides how many Car structs are read. For example,
                // a header count of 3 reads three cars, and then ReadListEnd runs.
                TList _list1 = iprot.ReadListBegin();
                for( int _i2 = 0; _i2 < _list1.Count; ++_i2)
                {
                  Car _elem3;
                  _elem3 = new Car();
                  _elem3.Read(iprot);
                  Cars.Add(_elem3);
                }
                iprot.ReadListEnd();
              }
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 3:
            if (field.Type == TType.Struct) {
              // Min and Max each get a new instance that reads its own nested fields.
              Min = new UpgradeResultData();
              Min.Read(iprot);
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 4:
            if (field.Type == TType.Struct) {
              Max = new UpgradeResultData();
              Max.Read(iprot);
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

    public void Write(TProtocol oprot) {
      TStruct struc = new TStruct("CarsData");
      oprot.WriteStructBegin(struc);
      TField field = new TField();
      // The version is sent whenever it is flagged, even when it is 0.
      if (__isset.version) {
        field.Name = "version";
        field.Type = TType.I32;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(Version);
        oprot.WriteFieldEnd();
      }
      if (Cars != null && __isset.cars) {
        field.Name = "cars";
        field.Type = TType.List;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        {
          // The header carries Cars.Count and the element type Struct. Every element must be
          // non-null, because its Write is called directly.
          oprot.WriteListBegin(new TList(TType.Struct, Cars.Count));
          foreach (Car _iter4 in Cars)
          {
            _iter4.Write(oprot);
          }
          oprot.WriteListEnd();
        }
        oprot.WriteFieldEnd();
      }
      if (Min != null && __isset.min) {
        field.Name = "min";
        field.Type = TType.Struct;
        field.ID = 3;
        oprot.WriteFieldBegin(field);
        Min.Write(oprot);
        oprot.WriteFieldEnd();
      }
      if (Max != null && __isset.max) {
        field.Name = "max";
        field.Type = TType.Struct;
        field.ID = 4;
        oprot.WriteFieldBegin(field);
        Max.Write(oprot);
        oprot.WriteFieldEnd();
      }
      // The Stop marker closes the struct, and the reader's loop depends on it.
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    public override bool Equals(object that) {
      var other = that as CarsData;
      if (other == null) return false;
      if (ReferenceEquals(this, other)) return true;
      // Lists are compared by content through TCollections, so two separate lists holding equal
      // cars compare equal.
      return ((__isset.version == other.__isset.version) && ((!__isset.version) || (System.Object.Equals(Version, other.Version))))
        && ((__isset.cars == other.__isset.cars) && ((!__isset.cars) || (TCollections.Equals(Cars, other.Cars))))
        && ((__isset.min == other.__isset.min) && ((!__isset.min) || (System.Object.Equals(Min, other.Min))))
        && ((__isset.max == other.__isset.max) && ((!__isset.max) || (System.Object.Equals(Max, other.Max))));
    }

    public override int GetHashCode() {
      int hashcode = 0;
      unchecked {
        hashcode = (hashcode * 397) ^ (!__isset.version ? 0 : Version.GetHashCode());
        // The list hash comes from TCollections.GetHashCode rather than the list reference, which
        // keeps it consistent with Equals.
        hashcode = (hashcode * 397) ^ (!__isset.cars ? 0 : TCollections.GetHashCode(Cars));
        hashcode = (hashcode * 397) ^ (!__isset.min ? 0 : Min.GetHashCode());
        hashcode = (hashcode * 397) ^ (!__isset.max ? 0 : Max.GetHashCode());
      }
      return hashcode;
    }

    /// <summary>
    /// Only flagged fields appear; Cars, Min and Max are also left out while null.
    /// </summary>
    public override string ToString() {
      var __sb = new TStringBuilder("CarsData(");
      bool __first = true;
      if (__isset.version) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("Version: ");
        __sb.Append(Version);
      }
      if (Cars != null && __isset.cars) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("Cars: ");
        __sb.Append(Cars);
      }
      if (Min != null && __isset.min) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("Min: ");
        __sb.Append(Min== null ? "<null>" : Min.ToString());
      }
      if (Max != null && __isset.max) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("Max: ");
        __sb.Append(Max== null ? "<null>" : Max.ToString());
      }
      __sb.Append(")");
      return __sb.ToString();
    }

  }

}
