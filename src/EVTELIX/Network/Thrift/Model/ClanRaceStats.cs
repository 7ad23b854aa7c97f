/*
 * Describes a clan race snapshot as a list of ClanStats entries plus the minutes remaining,
 * exchanged over Thrift. Read builds a fresh list and decodes each element through ClanStats.Read,
 * so each element follows its own field rules. Write does the reverse: it writes a struct-typed
 * list header, then calls each element's Write. Presence is tracked in __isset, set by the
 * property setters and checked by Write, Equals, GetHashCode and ToString.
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
  public partial class ClanRaceStats : TBase
  {
    private List<ClanStats> _clanStats;
    private int _timeLeftMinutes;

    public ClanRaceStats() {
    }

    public List<ClanStats> ClanStats {
      get { return _clanStats; }
      set { __isset.clanStats = true; this._clanStats = value; }
    }

    public int TimeLeftMinutes {
      get { return _timeLeftMinutes; }
      set { __isset.timeLeftMinutes = true; this._timeLeftMinutes = value; }
    }


    public Isset __isset;
    [Serializable]
    public struct Isset {
      public bool clanStats;
      public bool timeLeftMinutes;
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
              {
                // Assigning a new list replaces any earlier one and marks clanStats present, even
                // if the incoming list turns out to have zero elements.
                ClanStats = new List<ClanStats>();
                TList _list1 = iprot.ReadListBegin();
                // The element count comes from the list header, so exactly that many ClanStats
                // structs are decoded before ReadListEnd.
                for( int _i2 = 0; _i2 < _list1.Count; ++_i2)
                {
                  ClanStats _elem3;
                  _elem3 = new ClanStats();
                  _elem3.Read(iprot);
                  ClanStats.Add(_elem3);
                }
                iprot.ReadListEnd();
              }
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 2:
            if (field.Type == TType.I32) {
              TimeLeftMinutes = iprot.ReadI32();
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
      TStruct struc = new TStruct("ClanRaceStats");
      oprot.WriteStructBegin(struc);
      TField field = new TField();
      // Both conditions are needed here. A null list with its flag set is left out instead of
      // being enumerated, and a list that was never flagged is not sent.
      if (ClanStats != null && __isset.clanStats) {
        field.Name = "clanStats";
        field.Type = TType.List;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        {
          // The header declares the element type as Struct and gives the count up front. The loop
          // below then writes exactly those elements, and modifying the list during the loop would
          // make the foreach throw.
          oprot.WriteListBegin(new TList(TType.Struct, ClanStats.Count));
          foreach (ClanStats _iter4 in ClanStats)
          {
            _iter4.Write(oprot);
          }
          oprot.WriteListEnd();
        }
        oprot.WriteFieldEnd();
      }
      if (__isset.timeLeftMinutes) {
        field.Name = "timeLeftMinutes";
        field.Type = TType.I32;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(TimeLeftMinutes);
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    public override bool Equals(object that) {
      var other = that as ClanRaceStats;
      if (other == null) return false;
      if (ReferenceEquals(this, other)) return true;
      // The lists are compared by contents through TCollections rather than by reference. The
      // minutes value matters only when its flag is set on both sides.
      return ((__isset.clanStats == other.__isset.clanStats) && ((!__isset.clanStats) || (TCollections.Equals(ClanStats, other.ClanStats))))
        && ((__isset.timeLeftMinutes == other.__isset.timeLeftMinutes) && ((!__isset.timeLeftMinutes) || (System.Object.Equals(TimeLeftMinutes, other.TimeLeftMinutes))));
    }

    public override int GetHashCode() {
      int hashcode = 0;
      unchecked {
        hashcode = (hashcode * 397) ^ (!__isset.clanStats ? 0 : TCollections.GetHashCode(ClanStats));
        hashcode = (hashcode * 397) ^ (!__isset.timeLeftMinutes ? 0 : TimeLeftMinutes.GetHashCode());
      }
      return hashcode;
    }

    public override string ToString() {
      var __sb = new TStringBuilder("ClanRaceStats(");
      bool __first = true;
      // Unlike Equals, this also requires a non-null list, matching Write, so a flagged null list
      // prints as absent.
      if (ClanStats != null && __isset.clanStats) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("ClanStats: ");
        __sb.Append(ClanStats);
      }
      if (__isset.timeLeftMinutes) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("TimeLeftMinutes: ");
        __sb.Append(TimeLeftMinutes);
      }
      __sb.Append(")");
      return __sb.ToString();
    }

  }

}
