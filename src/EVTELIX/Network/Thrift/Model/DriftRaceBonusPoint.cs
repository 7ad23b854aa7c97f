/*
 * Holds one bonus point of a drift race (a point ID, a bonus kind, a score and a list of Vector3Q
 * bounds) and moves it to and from a Thrift protocol stream. Every property setter also raises a
 * matching flag in __isset. Those flags, not the values, decide what Write sends, what Equals
 * compares, what GetHashCode mixes in and what ToString shows. Read fills the object through the
 * same setters, so a field that arrives on the wire ends up flagged. Each Bounds element is
 * handled by Vector3Q's own Read and Write, called once per element.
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
  public partial class DriftRaceBonusPoint : TBase
  {
    private DriftRacePointId _id;
    private DriftRaceBonusPointType _bonusType;
    private int _bonusScore;
    private List<Vector3Q> _bounds;

    public DriftRaceBonusPoint() {
    }

    public DriftRacePointId Id {
      get { return _id; }
      set { __isset.id = true; this._id = value; }
    }

    public DriftRaceBonusPointType BonusType {
      get { return _bonusType; }
      set { __isset.bonusType = true; this._bonusType = value; }
    }

    public int BonusScore {
      get { return _bonusScore; }
      set { __isset.bonusScore = true; this._bonusScore = value; }
    }

    public List<Vector3Q> Bounds {
      get { return _bounds; }
      set { __isset.bounds = true; this._bounds = value; }
    }


    /// <summary>
    /// Public and a value type, so every flag starts false, and a caller can clear one to drop a
    /// field from Write and Equals without touching the stored value. Setting a property to its
    /// default still flags it: BonusScore = 0 makes the object unequal to a fresh instance.
    /// </summary>
    public Isset __isset;
    [Serializable]
    public struct Isset {
      public bool id;
      public bool bonusType;
      public bool bonusScore;
      public bool bounds;
    }

    /// <summary>
    /// Reads fields until the Stop marker. A field with an unknown ID, or whose wire type doesn't
    /// match, is skipped rather than failing the read. Fields absent from the stream are left as
    /// they were, so reading into a reused instance keeps its earlier values and flags.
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
            if (field.Type == TType.I32) {
              // The cast accepts any 32-bit value, including ones with no named member.
              Id = (DriftRacePointId)iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 2:
            if (field.Type == TType.I32) {
              BonusType = (DriftRaceBonusPointType)iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 3:
            if (field.Type == TType.I32) {
              BonusScore = iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 4:
            if (field.Type == TType.List) {
              {
                // A fresh list replaces any earlier one. The loop runs the count given in the list
                // header, so a count of zero leaves an empty list that is still flagged as set.
                Bounds = new List<Vector3Q>();
                TList _list1 = iprot.ReadListBegin();
                for( int _i2 = 0; _i2 < _list1.Count; ++_i2)
                {
                  Vector3Q _elem3;
                  _elem3 = new Vector3Q();
                  _elem3.Read(iprot);
                  Bounds.Add(_elem3);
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
        iprot.ReadFieldEnd();
      }
      iprot.ReadStructEnd();
    }

    /// <summary>
    /// Writes the flagged fields in ID order, reusing one TField for every header, and ends with
    /// the Stop marker that Read's loop waits for.
    /// </summary>
    public void Write(TProtocol oprot) {
      TStruct struc = new TStruct("DriftRaceBonusPoint");
      oprot.WriteStructBegin(struc);
      TField field = new TField();
      if (__isset.id) {
        field.Name = "id";
        field.Type = TType.I32;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32((int)Id);
        oprot.WriteFieldEnd();
      }
      if (__isset.bonusType) {
        field.Name = "bonusType";
        field.Type = TType.I32;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32((int)BonusType);
        oprot.WriteFieldEnd();
      }
      if (__isset.bonusScore) {
        field.Name = "bonusScore";
        field.Type = TType.I32;
        field.ID = 3;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(BonusScore);
        oprot.WriteFieldEnd();
      }
      // A Bounds that is flagged but null is left out, so after a round trip the reader sees
      // bounds as unset.
      if (Bounds != null && __isset.bounds) {
        field.Name = "bounds";
        field.Type = TType.List;
        field.ID = 4;
        oprot.WriteFieldBegin(field);
        {
          oprot.WriteListBegin(new TList(TType.Struct, Bounds.Count));
          foreach (Vector3Q _iter4 in Bounds)
          {
            _iter4.Write(oprot);
          }
          oprot.WriteListEnd();
        }
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    public override bool Equals(object that) {
      var other = that as DriftRaceBonusPoint;
      if (other == null) return false;
      if (ReferenceEquals(this, other)) return true;
      // A field counts only when flagged. Two instances with id unset on both are equal even if
      // their stored _id differs, while a field set on one side and unset on the other makes them
      // unequal.
      return ((__isset.id == other.__isset.id) && ((!__isset.id) || (System.Object.Equals(Id, other.Id))))
        && ((__isset.bonusType == other.__isset.bonusType) && ((!__isset.bonusType) || (System.Object.Equals(BonusType, other.BonusType))))
        && ((__isset.bonusScore == other.__isset.bonusScore) && ((!__isset.bonusScore) || (System.Object.Equals(BonusScore, other.BonusScore))))
        && ((__isset.bounds == other.__isset.bounds) && ((!__isset.bounds) || (TCollections.Equals(Bounds, other.Bounds))));
    }

    public override int GetHashCode() {
      int hashcode = 0;
      unchecked {
        // Starts from 0 and, for each field, multiplies by 397 and XORs in that field's hash, or 0
        // when unset. unchecked lets the product wrap instead of throwing.
        hashcode = (hashcode * 397) ^ (!__isset.id ? 0 : Id.GetHashCode());
        hashcode = (hashcode * 397) ^ (!__isset.bonusType ? 0 : BonusType.GetHashCode());
        hashcode = (hashcode * 397) ^ (!__isset.bonusScore ? 0 : BonusScore.GetHashCode());
        hashcode = (hashcode * 397) ^ (!__isset.bounds ? 0 : TCollections.GetHashCode(Bounds));
      }
      return hashcode;
    }

    public override string ToString() {
      var __sb = new TStringBuilder("DriftRaceBonusPoint(");
      bool __first = true;
      if (__isset.id) {
        // __first keeps the separator off the front. With only BonusScore = 10 set, the result is
        // DriftRaceBonusPoint(BonusScore: 10).
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("Id: ");
        __sb.Append(Id);
      }
      if (__isset.bonusType) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("BonusType: ");
        __sb.Append(BonusType);
      }
      if (__isset.bonusScore) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("BonusScore: ");
        __sb.Append(BonusScore);
      }
      if (Bounds != null && __isset.bounds) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("Bounds: ");
        __sb.Append(Bounds);
      }
      __sb.Append(")");
      return __sb.ToString();
    }

  }

}
