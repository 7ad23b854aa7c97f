/*
 * Holds a dictionary of CrewRacerWork structs keyed by CrewRacerWorkType (Thrift field 1, a map)
 * and a CurrentWorkType enum (field 2). Read rebuilds the dictionary from a map header that gives
 * the entry count. Each key is read as an I32 cast to the enum, and each value through
 * CrewRacerWork.Read; Write reverses this. Equals and GetHashCode go through TCollections for the
 * dictionary. Nothing in this class requires CurrentWorkType to be a key in Works.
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
  public partial class CrewRacer : TBase
  {
    private Dictionary<CrewRacerWorkType, CrewRacerWork> _works;
    private CrewRacerWorkType _currentWorkType;

    public CrewRacer() {
    }

    public Dictionary<CrewRacerWorkType, CrewRacerWork> Works {
      get { return _works; }
      // Setting Works marks it present even when null, though Write and ToString then skip it.
      set { __isset.works = true; this._works = value; }
    }

    public CrewRacerWorkType CurrentWorkType {
      get { return _currentWorkType; }
      set { __isset.currentWorkType = true; this._currentWorkType = value; }
    }


    public Isset __isset;
    [Serializable]
    public struct Isset {
      public bool works;
      public bool currentWorkType;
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
            if (field.Type == TType.Map) {
              {
                // A new dictionary replaces any earlier one, so reading into a reused object does
                // not merge old entries.
                Works = new Dictionary<CrewRacerWorkType, CrewRacerWork>();
                TMap _map1 = iprot.ReadMapBegin();
                // The loop runs for the count given in the map header; with 0 entries, Works ends
                // up empty but still flagged present.
                for( int _i2 = 0; _i2 < _map1.Count; ++_i2)
                {
                  CrewRacerWorkType _key3;
                  CrewRacerWork _val4;
                  // The key comes first on the wire and is cast to the enum without validation;
                  // the value struct follows it.
                  _key3 = (CrewRacerWorkType)iprot.ReadI32();
                  _val4 = new CrewRacerWork();
                  _val4.Read(iprot);
                  // Indexer assignment means a key repeated in the stream keeps only its last
                  // value; entries with keys 1, 2, 1 leave two entries.
                  Works[_key3] = _val4;
                }
                iprot.ReadMapEnd();
              }
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 2:
            if (field.Type == TType.I32) {
              CurrentWorkType = (CrewRacerWorkType)iprot.ReadI32();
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
      TStruct struc = new TStruct("CrewRacer");
      oprot.WriteStructBegin(struc);
      TField field = new TField();
      if (Works != null && __isset.works) {
        field.Name = "works";
        field.Type = TType.Map;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        {
          // The header declares I32 keys, struct values and Works.Count, which must equal the
          // number of pairs written below for a reader to parse the map.
          oprot.WriteMapBegin(new TMap(TType.I32, TType.Struct, Works.Count));
          // Dictionary enumeration order decides the order of entries on the wire; Read does not
          // depend on that order.
          foreach (CrewRacerWorkType _iter5 in Works.Keys)
          {
            // Each key is written as its enum int, matching the cast in Read, and is followed
            // directly by its value struct.
            oprot.WriteI32((int)_iter5);
            Works[_iter5].Write(oprot);
          }
          oprot.WriteMapEnd();
        }
        oprot.WriteFieldEnd();
      }
      if (__isset.currentWorkType) {
        field.Name = "currentWorkType";
        field.Type = TType.I32;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32((int)CurrentWorkType);
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    public override bool Equals(object that) {
      var other = that as CrewRacer;
      if (other == null) return false;
      if (ReferenceEquals(this, other)) return true;
      // Works is compared with TCollections.Equals rather than by dictionary reference, and only
      // when both sides flag it.
      return ((__isset.works == other.__isset.works) && ((!__isset.works) || (TCollections.Equals(Works, other.Works))))
        && ((__isset.currentWorkType == other.__isset.currentWorkType) && ((!__isset.currentWorkType) || (System.Object.Equals(CurrentWorkType, other.CurrentWorkType))));
    }

    public override int GetHashCode() {
      int hashcode = 0;
      unchecked {
        // The dictionary contributes TCollections.GetHashCode(Works) when flagged; otherwise 0
        // goes into the *397 ^ chain.
        hashcode = (hashcode * 397) ^ (!__isset.works ? 0 : TCollections.GetHashCode(Works));
        hashcode = (hashcode * 397) ^ (!__isset.currentWorkType ? 0 : CurrentWorkType.GetHashCode());
      }
      return hashcode;
    }

    public override string ToString() {
      var __sb = new TStringBuilder("CrewRacer(");
      bool __first = true;
      if (Works != null && __isset.works) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("Works: ");
        __sb.Append(Works);
      }
      // CurrentWorkType prints only when flagged, so a default enum value that was never set does
      // not show.
      if (__isset.currentWorkType) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("CurrentWorkType: ");
        __sb.Append(CurrentWorkType);
      }
      __sb.Append(")");
      return __sb.ToString();
    }

  }

}
