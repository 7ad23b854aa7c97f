/*
 * Describes team event restrictions: an integer car model and a list of CarClassTier structs, both
 * optional. Read dispatches on field ID and delegates each list element to CarClassTier.Read, so
 * the nested records are parsed inline from the same stream. Write emits the model and then the
 * list, with each element writing itself between the list markers. Presence flags gate every use
 * of the fields. Equality and hashing treat the list by content through TCollections.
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
  public partial class TeamEventRestrictions : TBase
  {
    private int _carModel;
    /// <summary>
    /// Null until field 2 is read or the property is assigned.
    /// </summary>
    private List<CarClassTier> _carClassTiers;

    public TeamEventRestrictions() {
    }

    public int CarModel {
      get { return _carModel; }
      set { __isset.carModel = true; this._carModel = value; }
    }

    public List<CarClassTier> CarClassTiers {
      get { return _carClassTiers; }
      // Assigning null still sets the flag. Write and ToString skip a null list, but Equals and
      // GetHashCode still count the field as present.
      set { __isset.carClassTiers = true; this._carClassTiers = value; }
    }


    public Isset __isset;
    [Serializable]
    public struct Isset {
      public bool carModel;
      public bool carClassTiers;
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
              // ID 1 must be I32. Anything else is skipped and leaves CarModel unset.
              CarModel = iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 2:
            if (field.Type == TType.List) {
              // Each occurrence of field 2 starts a new list, discarding one read earlier in the
              // same stream.
              CarClassTiers = new List<CarClassTier>();
              {
                TList _list1 = iprot.ReadListBegin();
                // The count in the list header bounds the loop, and each iteration consumes one
                // whole nested CarClassTier.
                for(int _i2 = 0; _i2 < _list1.Count; ++_i2)
                {
                  CarClassTier _elem3 = new CarClassTier();
                  _elem3.Read(iprot);
                  CarClassTiers.Add(_elem3);
                }
                iprot.ReadListEnd();
              }
            } else { 
              // A field 2 with a non-list type is skipped entirely, so CarClassTiers keeps its
              // previous value and flag.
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
      TStruct struc = new TStruct("TeamEventRestrictions");
      oprot.WriteStructBegin(struc);
      TField field = new TField();
      if (__isset.carModel) {
        field.Name = "carModel";
        field.Type = TType.I32;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(CarModel);
        oprot.WriteFieldEnd();
      }
      // Written only when flagged and non-null, which keeps Count from being read on null.
      if (CarClassTiers != null && __isset.carClassTiers) {
        field.Name = "carClassTiers";
        field.Type = TType.List;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        {
          // The list header records Struct as the element type and the element count for the
          // reader's loop.
          oprot.WriteListBegin(new TList(TType.Struct, CarClassTiers.Count));
          foreach (CarClassTier _iter4 in CarClassTiers)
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
      var other = that as TeamEventRestrictions;
      if (other == null) return false;
      if (ReferenceEquals(this, other)) return true;
      // The list compares by element content through TCollections, so two distinct lists holding
      // equal tiers in the same order match.
      return ((__isset.carModel == other.__isset.carModel) && ((!__isset.carModel) || (System.Object.Equals(CarModel, other.CarModel))))
        && ((__isset.carClassTiers == other.__isset.carClassTiers) && ((!__isset.carClassTiers) || (TCollections.Equals(CarClassTiers, other.CarClassTiers))));
    }

    public override int GetHashCode() {
      int hashcode = 0;
      unchecked {
        // Only CarModel = 3 set gives 3, then 3 * 397 ^ 0 = 1191 after the list step.
        hashcode = (hashcode * 397) ^ (!__isset.carModel ? 0 : CarModel.GetHashCode());
        hashcode = (hashcode * 397) ^ (!__isset.carClassTiers ? 0 : TCollections.GetHashCode(CarClassTiers));
      }
      return hashcode;
    }

    public override string ToString() {
      var __sb = new TStringBuilder("TeamEventRestrictions(");
      bool __first = true;
      if (__isset.carModel) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("CarModel: ");
        __sb.Append(CarModel);
      }
      if (CarClassTiers != null && __isset.carClassTiers) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("CarClassTiers: ");
        __sb.Append(CarClassTiers);
      }
      __sb.Append(")");
      return __sb.ToString();
    }

  }

}
