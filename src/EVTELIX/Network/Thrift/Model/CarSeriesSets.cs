/*
 * Wraps a list of CarSeriesSet structs together with a 64-bit lastModified value as a Thrift
 * struct. Setting either property raises its __isset flag, and Write, Equals, GetHashCode and
 * ToString act only on flagged fields. Read fills the list by handing each element to
 * CarSeriesSet.Read, so the whole tree of sets and series is decoded in one pass.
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
  public partial class CarSeriesSets : TBase
  {
    private List<CarSeriesSet> _sets;
    private long _lastModified;

    public CarSeriesSets() {
    }

    public List<CarSeriesSet> Sets {
      get { return _sets; }
      set { __isset.sets = true; this._sets = value; }
    }

    public long LastModified {
      get { return _lastModified; }
      set { __isset.lastModified = true; this._lastModified = value; }
    }


    public Isset __isset;
    [Serializable]
    public struct Isset {
      public bool sets;
      public bool lastModified;
    }

    /// <summary>
    /// Reads until the Stop marker, skipping unknown IDs and fields with unexpected wire types;
    /// nothing is reset first.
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
            if (field.Type == TType.List) {
              {
                // A new list replaces any previous one, so a repeated field 1 keeps only the last
                // list.
                Sets = new List<CarSeriesSet>();
                TList _list1 = iprot.ReadListBegin();
                for( int _i2 = 0; _i2 < _list1.Count; ++_i2)
                {
                  CarSeriesSet _elem3;
                  _elem3 = new CarSeriesSet();
                  _elem3.Read(iprot);
                  Sets.Add(_elem3);
                }
                iprot.ReadListEnd();
              }
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 2:
            // Field 2 must arrive as I64; an I32 under that ID is skipped and LastModified keeps
            // its prior value and flag.
            if (field.Type == TType.I64) {
              LastModified = iprot.ReadI64();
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
      TStruct struc = new TStruct("CarSeriesSets");
      oprot.WriteStructBegin(struc);
      TField field = new TField();
      // A null list is omitted even when flagged; an empty list is written with count 0.
      if (Sets != null && __isset.sets) {
        field.Name = "sets";
        field.Type = TType.List;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        {
          oprot.WriteListBegin(new TList(TType.Struct, Sets.Count));
          foreach (CarSeriesSet _iter4 in Sets)
          {
            _iter4.Write(oprot);
          }
          oprot.WriteListEnd();
        }
        oprot.WriteFieldEnd();
      }
      if (__isset.lastModified) {
        field.Name = "lastModified";
        field.Type = TType.I64;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        oprot.WriteI64(LastModified);
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    public override bool Equals(object that) {
      var other = that as CarSeriesSets;
      if (other == null) return false;
      if (ReferenceEquals(this, other)) return true;
      // Lists compare by content via TCollections.Equals, and presence flags must match for both
      // fields.
      return ((__isset.sets == other.__isset.sets) && ((!__isset.sets) || (TCollections.Equals(Sets, other.Sets))))
        && ((__isset.lastModified == other.__isset.lastModified) && ((!__isset.lastModified) || (System.Object.Equals(LastModified, other.LastModified))));
    }

    public override int GetHashCode() {
      int hashcode = 0;
      unchecked {
        hashcode = (hashcode * 397) ^ (!__isset.sets ? 0 : TCollections.GetHashCode(Sets));
        // long.GetHashCode folds the 64 bits into an int before the multiply-and-XOR step.
        hashcode = (hashcode * 397) ^ (!__isset.lastModified ? 0 : LastModified.GetHashCode());
      }
      return hashcode;
    }

    public override string ToString() {
      var __sb = new TStringBuilder("CarSeriesSets(");
      bool __first = true;
      if (Sets != null && __isset.sets) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("Sets: ");
        __sb.Append(Sets);
      }
      if (__isset.lastModified) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("LastModified: ");
        __sb.Append(LastModified);
      }
      __sb.Append(")");
      return __sb.ToString();
    }

  }

}
