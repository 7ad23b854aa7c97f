/*
 * Describes a restriction failure as an Apache Thrift struct: an error code plus three optional
 * lists, holding integer restrictions, car class tiers and distances. Setters mark presence in
 * __isset. Read rebuilds each list from its count header, and Write emits each present list as a
 * count header followed by its elements. Equals and GetHashCode compare the lists element by
 * element through TCollections, so two separately built lists with the same contents match.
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
  public partial class RestrictionError : TBase
  {
    private RestrictionErrorCode _errorCode;
    /// <summary>
    /// Lists are held by reference, so the setter keeps the caller's own instance, and any later
    /// change to that list shows up in the next Write.
    /// </summary>
    private List<int> _restrictions;
    private List<CarClassTier> _carClassTierRestrictions;
    private List<Distance> _restrictedDistances;

    public RestrictionError() {
    }

    /// <summary>
    /// An unset ErrorCode reads back as the enum's zero value, but Write omits it because its flag
    /// is false.
    /// </summary>
    public RestrictionErrorCode ErrorCode {
      get { return _errorCode; }
      set { __isset.errorCode = true; this._errorCode = value; }
    }

    public List<int> Restrictions {
      get { return _restrictions; }
      set { __isset.restrictions = true; this._restrictions = value; }
    }

    public List<CarClassTier> CarClassTierRestrictions {
      get { return _carClassTierRestrictions; }
      set { __isset.carClassTierRestrictions = true; this._carClassTierRestrictions = value; }
    }

    public List<Distance> RestrictedDistances {
      get { return _restrictedDistances; }
      set { __isset.restrictedDistances = true; this._restrictedDistances = value; }
    }


    public Isset __isset;
    [Serializable]
    public struct Isset {
      public bool errorCode;
      public bool restrictions;
      public bool carClassTierRestrictions;
      public bool restrictedDistances;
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
            if (field.Type == TType.I32) {
              // The wire integer is cast to RestrictionErrorCode as it stands.
              ErrorCode = (RestrictionErrorCode)iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 2:
            if (field.Type == TType.List) {
              // A fresh list replaces any earlier one, so reading twice into the same object does
              // not append to the old contents.
              Restrictions = new List<int>();
              {
                // The list header gives the element count, and exactly that many I32 values are
                // read. A count of 0 yields an empty list that is still marked present.
                TList _list1 = iprot.ReadListBegin();
                for(int _i2 = 0; _i2 < _list1.Count; ++_i2)
                {
                  int _elem3 = iprot.ReadI32();
                  Restrictions.Add(_elem3);
                }
                iprot.ReadListEnd();
              }
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 3:
            if (field.Type == TType.List) {
              CarClassTierRestrictions = new List<CarClassTier>();
              {
                TList _list4 = iprot.ReadListBegin();
                for(int _i5 = 0; _i5 < _list4.Count; ++_i5)
                {
                  // Each CarClassTier element is a nested struct read by its own Read, which
                  // consumes input up to that struct's stop marker.
                  CarClassTier _elem6 = new CarClassTier();
                  _elem6.Read(iprot);
                  CarClassTierRestrictions.Add(_elem6);
                }
                iprot.ReadListEnd();
              }
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 4:
            if (field.Type == TType.List) {
              RestrictedDistances = new List<Distance>();
              {
                TList _list7 = iprot.ReadListBegin();
                for(int _i8 = 0; _i8 < _list7.Count; ++_i8)
                {
                  // Each element is cast to Distance as it is read, the reverse of the integer
                  // cast in Write.
                  Distance _elem9 = (Distance)iprot.ReadI32();
                  RestrictedDistances.Add(_elem9);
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

    public void Write(TProtocol oprot) {
      TStruct struc = new TStruct("RestrictionError");
      oprot.WriteStructBegin(struc);
      TField field = new TField();
      if (__isset.errorCode) {
        field.Name = "errorCode";
        field.Type = TType.I32;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32((int)ErrorCode);
        oprot.WriteFieldEnd();
      }
      // An empty but non-null list is written with count 0, so the reader sees the field as
      // present; a null list is omitted even when flagged.
      if (Restrictions != null && __isset.restrictions) {
        field.Name = "restrictions";
        field.Type = TType.List;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        {
          // The header's element type and count must match the elements that follow, because the
          // reader loops exactly Count times.
          oprot.WriteListBegin(new TList(TType.I32, Restrictions.Count));
          foreach (int _iter10 in Restrictions)
          {
            oprot.WriteI32(_iter10);
          }
          oprot.WriteListEnd();
        }
        oprot.WriteFieldEnd();
      }
      if (CarClassTierRestrictions != null && __isset.carClassTierRestrictions) {
        field.Name = "carClassTierRestrictions";
        field.Type = TType.List;
        field.ID = 3;
        oprot.WriteFieldBegin(field);
        {
          // Each CarClassTier writes itself as a nested struct with its own stop marker.
          oprot.WriteListBegin(new TList(TType.Struct, CarClassTierRestrictions.Count));
          foreach (CarClassTier _iter11 in CarClassTierRestrictions)
          {
            _iter11.Write(oprot);
          }
          oprot.WriteListEnd();
        }
        oprot.WriteFieldEnd();
      }
      if (RestrictedDistances != null && __isset.restrictedDistances) {
        field.Name = "restrictedDistances";
        field.Type = TType.List;
        field.ID = 4;
        oprot.WriteFieldBegin(field);
        {
          oprot.WriteListBegin(new TList(TType.I32, RestrictedDistances.Count));
          foreach (Distance _iter12 in RestrictedDistances)
          {
            // Distances are sent as their underlying integers, the same form that Read casts back.
            oprot.WriteI32((int)_iter12);
          }
          oprot.WriteListEnd();
        }
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    public override bool Equals(object that) {
      var other = that as RestrictionError;
      if (other == null) return false;
      if (ReferenceEquals(this, other)) return true;
      // For the list fields, TCollections.Equals compares contents, so two distinct lists holding
      // the same elements in the same order count as equal.
      return ((__isset.errorCode == other.__isset.errorCode) && ((!__isset.errorCode) || (System.Object.Equals(ErrorCode, other.ErrorCode))))
        && ((__isset.restrictions == other.__isset.restrictions) && ((!__isset.restrictions) || (TCollections.Equals(Restrictions, other.Restrictions))))
        && ((__isset.carClassTierRestrictions == other.__isset.carClassTierRestrictions) && ((!__isset.carClassTierRestrictions) || (TCollections.Equals(CarClassTierRestrictions, other.CarClassTierRestrictions))))
        && ((__isset.restrictedDistances == other.__isset.restrictedDistances) && ((!__isset.restrictedDistances) || (TCollections.Equals(RestrictedDistances, other.RestrictedDistances))));
    }

    public override int GetHashCode() {
      int hashcode = 0;
      unchecked {
        hashcode = (hashcode * 397) ^ (!__isset.errorCode ? 0 : ErrorCode.GetHashCode());
        // TCollections.GetHashCode hashes the list contents, which keeps the hash consistent with
        // the content-based Equals.
        hashcode = (hashcode * 397) ^ (!__isset.restrictions ? 0 : TCollections.GetHashCode(Restrictions));
        hashcode = (hashcode * 397) ^ (!__isset.carClassTierRestrictions ? 0 : TCollections.GetHashCode(CarClassTierRestrictions));
        hashcode = (hashcode * 397) ^ (!__isset.restrictedDistances ? 0 : TCollections.GetHashCode(RestrictedDistances));
      }
      return hashcode;
    }

    public override string ToString() {
      var __sb = new TStringBuilder("RestrictionError(");
      bool __first = true;
      if (__isset.errorCode) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("ErrorCode: ");
        __sb.Append(ErrorCode);
      }
      // The list objects themselves are passed to the builder, with the same presence and null
      // checks as Write.
      if (Restrictions != null && __isset.restrictions) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("Restrictions: ");
        __sb.Append(Restrictions);
      }
      if (CarClassTierRestrictions != null && __isset.carClassTierRestrictions) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("CarClassTierRestrictions: ");
        __sb.Append(CarClassTierRestrictions);
      }
      if (RestrictedDistances != null && __isset.restrictedDistances) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("RestrictedDistances: ");
        __sb.Append(RestrictedDistances);
      }
      __sb.Append(")");
      return __sb.ToString();
    }

  }

}
