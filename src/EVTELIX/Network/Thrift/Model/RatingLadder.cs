/*
 * Holds a prize, a map from Distance to RatingLadderOpponent and a 64-bit LastModified value, and
 * converts them to and from the Apache Thrift wire format. Setters mark presence in __isset, and
 * Read assigns through them. Write, Equals, GetHashCode and ToString only consider flagged fields.
 * The map travels as I32 keys, cast to and from the Distance enum, each followed by an opponent
 * struct that decodes and encodes itself.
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
  public partial class RatingLadder : TBase
  {
    private Prize _award;
    /// <summary>
    /// Dictionary keys are unique, so the map holds at most one opponent per Distance value.
    /// </summary>
    private Dictionary<Distance, RatingLadderOpponent> _opponents;
    private long _lastModified;

    public RatingLadder() {
    }

    public Prize Award {
      get { return _award; }
      set { __isset.award = true; this._award = value; }
    }

    public Dictionary<Distance, RatingLadderOpponent> Opponents {
      get { return _opponents; }
      set { __isset.opponents = true; this._opponents = value; }
    }

    public long LastModified {
      get { return _lastModified; }
      set { __isset.lastModified = true; this._lastModified = value; }
    }


    public Isset __isset;
    [Serializable]
    public struct Isset {
      public bool award;
      public bool opponents;
      public bool lastModified;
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
            if (field.Type == TType.Struct) {
              Award = new Prize();
              Award.Read(iprot);
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 2:
            // Each occurrence of this field starts a new dictionary, replacing any earlier one.
            if (field.Type == TType.Map) {
              Opponents = new Dictionary<Distance, RatingLadderOpponent>();
              {
                TMap _map1 = iprot.ReadMapBegin();
                for(int _i2 = 0; _i2 < _map1.Count; ++_i2)
                {
                  // The key is read before its value, matching the order Write uses; the cast to
                  // Distance accepts any integer.
                  Distance _key3 = (Distance)iprot.ReadI32();
                  RatingLadderOpponent _val4 = new RatingLadderOpponent();
                  _val4.Read(iprot);
                  // Indexer assignment lets a repeated key overwrite the earlier entry instead of
                  // throwing as Add would, so two pairs with one key leave a single entry holding
                  // the second opponent.
                  Opponents[_key3] = _val4;
                }
                iprot.ReadMapEnd();
              }
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 3:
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
      TStruct struc = new TStruct("RatingLadder");
      oprot.WriteStructBegin(struc);
      TField field = new TField();
      if (Award != null && __isset.award) {
        field.Name = "award";
        field.Type = TType.Struct;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        Award.Write(oprot);
        oprot.WriteFieldEnd();
      }
      if (Opponents != null && __isset.opponents) {
        field.Name = "opponents";
        field.Type = TType.Map;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        {
          // The header declares I32 keys, struct values and the current entry count, which equals
          // the number of pairs the loop writes.
          oprot.WriteMapBegin(new TMap(TType.I32, TType.Struct, Opponents.Count));
          foreach (Distance _iter5 in Opponents.Keys)
          {
            oprot.WriteI32((int)_iter5);
            // Each value is fetched by key lookup during the key enumeration, so the dictionary
            // must not change while this loop runs.
            Opponents[_iter5].Write(oprot);
          }
          oprot.WriteMapEnd();
        }
        oprot.WriteFieldEnd();
      }
      if (__isset.lastModified) {
        field.Name = "lastModified";
        field.Type = TType.I64;
        field.ID = 3;
        oprot.WriteFieldBegin(field);
        oprot.WriteI64(LastModified);
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    /// <summary>
    /// Presence must match per field; the map is compared through TCollections rather than by
    /// reference, and LastModified through boxed Object.Equals.
    /// </summary>
    public override bool Equals(object that) {
      var other = that as RatingLadder;
      if (other == null) return false;
      if (ReferenceEquals(this, other)) return true;
      return ((__isset.award == other.__isset.award) && ((!__isset.award) || (System.Object.Equals(Award, other.Award))))
        && ((__isset.opponents == other.__isset.opponents) && ((!__isset.opponents) || (TCollections.Equals(Opponents, other.Opponents))))
        && ((__isset.lastModified == other.__isset.lastModified) && ((!__isset.lastModified) || (System.Object.Equals(LastModified, other.LastModified))));
    }

    /// <summary>
    /// Unset fields contribute 0; with only LastModified set, the two earlier steps leave 0, so the
    /// result is just LastModified.GetHashCode().
    /// </summary>
    public override int GetHashCode() {
      int hashcode = 0;
      unchecked {
        hashcode = (hashcode * 397) ^ (!__isset.award ? 0 : Award.GetHashCode());
        hashcode = (hashcode * 397) ^ (!__isset.opponents ? 0 : TCollections.GetHashCode(Opponents));
        hashcode = (hashcode * 397) ^ (!__isset.lastModified ? 0 : LastModified.GetHashCode());
      }
      return hashcode;
    }

    /// <summary>
    /// Fields print only when flagged and, for reference types, non-null; the map's text comes from
    /// its own ToString.
    /// </summary>
    public override string ToString() {
      var __sb = new TStringBuilder("RatingLadder(");
      bool __first = true;
      if (Award != null && __isset.award) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("Award: ");
        __sb.Append(Award== null ? "<null>" : Award.ToString());
      }
      if (Opponents != null && __isset.opponents) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("Opponents: ");
        __sb.Append(Opponents);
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
