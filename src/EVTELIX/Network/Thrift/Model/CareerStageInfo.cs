/*
 * Describes a career stage as event restrictions, a list of CareerRaceInfo races and a stage award
 * prize, and converts it to and from a Thrift protocol. All three fields are references, so Write
 * sends each one only when its __isset flag is raised and the value is not null. Read creates
 * fresh nested objects and lets each one read its own fields from the same protocol. Write
 * likewise hands the protocol to each nested Write, so the begin and end calls of nested types
 * stay paired inside this struct's field.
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
  public partial class CareerStageInfo : TBase
  {
    private EventRestrictions _restrictions;
    private List<CareerRaceInfo> _races;
    private Prize _stageAward;

    public CareerStageInfo() {
    }

    public EventRestrictions Restrictions {
      get { return _restrictions; }
      set { __isset.restrictions = true; this._restrictions = value; }
    }

    public List<CareerRaceInfo> Races {
      get { return _races; }
      // The setter stores the caller's list itself, so later changes to that list show up in the
      // next Write, Equals or ToString.
      set { __isset.races = true; this._races = value; }
    }

    public Prize StageAward {
      get { return _stageAward; }
      set { __isset.stageAward = true; this._stageAward = value; }
    }


    /// <summary>
    /// There is one presence flag per field; the setters raise them and every other member reads
    /// them.
    /// </summary>
    public Isset __isset;
    [Serializable]
    public struct Isset {
      public bool restrictions;
      public bool races;
      public bool stageAward;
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
              Restrictions = new EventRestrictions();
              Restrictions.Read(iprot);
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 2:
            if (field.Type == TType.List) {
              {
                // A new list replaces any earlier one, so if field 2 appears twice only the last
                // list is kept.
                Races = new List<CareerRaceInfo>();
                TList _list1 = iprot.ReadListBegin();
                // The element count comes from the list header. A count of 0 leaves Races empty
                // but non-null, and it is still marked as set.
                for( int _i2 = 0; _i2 < _list1.Count; ++_i2)
                {
                  CareerRaceInfo _elem3;
                  _elem3 = new CareerRaceInfo();
                  _elem3.Read(iprot);
                  Races.Add(_elem3);
                }
                // ReadListEnd must follow the last element to balance ReadListBegin before the
                // field end is read.
                iprot.ReadListEnd();
              }
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 3:
            if (field.Type == TType.Struct) {
              StageAward = new Prize();
              StageAward.Read(iprot);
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
      TStruct struc = new TStruct("CareerStageInfo");
      oprot.WriteStructBegin(struc);
      TField field = new TField();
      if (Restrictions != null && __isset.restrictions) {
        field.Name = "restrictions";
        field.Type = TType.Struct;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        Restrictions.Write(oprot);
        oprot.WriteFieldEnd();
      }
      if (Races != null && __isset.races) {
        field.Name = "races";
        field.Type = TType.List;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        {
          // The header fixes the element type as Struct and takes the count from Races.Count. The
          // list must not change while the loop runs, because List enumeration throws if it does.
          oprot.WriteListBegin(new TList(TType.Struct, Races.Count));
          foreach (CareerRaceInfo _iter4 in Races)
          {
            _iter4.Write(oprot);
          }
          oprot.WriteListEnd();
        }
        oprot.WriteFieldEnd();
      }
      if (StageAward != null && __isset.stageAward) {
        field.Name = "stageAward";
        field.Type = TType.Struct;
        field.ID = 3;
        oprot.WriteFieldBegin(field);
        StageAward.Write(oprot);
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    public override bool Equals(object that) {
      var other = that as CareerStageInfo;
      if (other == null) return false;
      if (ReferenceEquals(this, other)) return true;
      // Races is compared with TCollections.Equals instead of by reference, so two distinct lists
      // can still match.
      return ((__isset.restrictions == other.__isset.restrictions) && ((!__isset.restrictions) || (System.Object.Equals(Restrictions, other.Restrictions))))
        && ((__isset.races == other.__isset.races) && ((!__isset.races) || (TCollections.Equals(Races, other.Races))))
        && ((__isset.stageAward == other.__isset.stageAward) && ((!__isset.stageAward) || (System.Object.Equals(StageAward, other.StageAward))));
    }

    public override int GetHashCode() {
      int hashcode = 0;
      unchecked {
        hashcode = (hashcode * 397) ^ (!__isset.restrictions ? 0 : Restrictions.GetHashCode());
        // The list contributes through TCollections.GetHashCode, which keeps hashing in step with
        // the list comparison in Equals.
        hashcode = (hashcode * 397) ^ (!__isset.races ? 0 : TCollections.GetHashCode(Races));
        hashcode = (hashcode * 397) ^ (!__isset.stageAward ? 0 : StageAward.GetHashCode());
      }
      return hashcode;
    }

    public override string ToString() {
      var __sb = new TStringBuilder("CareerStageInfo(");
      bool __first = true;
      if (Restrictions != null && __isset.restrictions) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("Restrictions: ");
        __sb.Append(Restrictions== null ? "<null>" : Restrictions.ToString());
      }
      if (Races != null && __isset.races) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("Races: ");
        __sb.Append(Races);
      }
      if (StageAward != null && __isset.stageAward) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("StageAward: ");
        __sb.Append(StageAward== null ? "<null>" : StageAward.ToString());
      }
      __sb.Append(")");
      return __sb.ToString();
    }

  }

}
