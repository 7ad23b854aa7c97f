/*
 * Bundles a PlayerCar with a count of earned clan points and two final stats structs,
 * ClanRaceStats and ClanMemberStats, as Thrift fields 1 to 4. Read builds a new instance of each
 * nested struct and lets its own Read consume the bytes. The nested types must therefore read
 * exactly their encoded struct for the outer loop to find the next field header. Write calls the
 * nested Write methods in field order. It emits a struct-typed field only when that field is both
 * flagged and non-null, while the int field needs only its flag.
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
  public partial class PlayerCarData : TBase
  {
    /// <summary>
    /// Reference fields can be flagged yet null when the setter is given null; Write and ToString
    /// then leave them out.
    /// </summary>
    private PlayerCar _playerCar;
    /// <summary>
    /// Value field with no null state; presence is tracked only by __isset.earnedClanPoints.
    /// </summary>
    private int _earnedClanPoints;
    private ClanRaceStats _finalClanRaceStats;
    private ClanMemberStats _finalClanMemberStats;

    public PlayerCarData() {
    }

    public PlayerCar PlayerCar {
      get { return _playerCar; }
      set { __isset.playerCar = true; this._playerCar = value; }
    }

    public int EarnedClanPoints {
      get { return _earnedClanPoints; }
      set { __isset.earnedClanPoints = true; this._earnedClanPoints = value; }
    }

    public ClanRaceStats FinalClanRaceStats {
      get { return _finalClanRaceStats; }
      set { __isset.finalClanRaceStats = true; this._finalClanRaceStats = value; }
    }

    public ClanMemberStats FinalClanMemberStats {
      get { return _finalClanMemberStats; }
      set { __isset.finalClanMemberStats = true; this._finalClanMemberStats = value; }
    }


    /// <summary>
    /// One flag per field, raised by the property setters; assigning the private fields directly
    /// bypasses them.
    /// </summary>
    public Isset __isset;
    [Serializable]
    public struct Isset {
      public bool playerCar;
      public bool earnedClanPoints;
      public bool finalClanRaceStats;
      public bool finalClanMemberStats;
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
              // A new object is created even if PlayerCar already held one, so data from an
              // earlier Read is discarded rather than merged.
              PlayerCar = new PlayerCar();
              PlayerCar.Read(iprot);
            } else { 
              // A wrong wire type for field 1 skips the whole value, leaving any earlier PlayerCar
              // in place.
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 2:
            if (field.Type == TType.I32) {
              // Reading 0 still raises the flag, so a zero received on the wire is written back
              // out.
              EarnedClanPoints = iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 3:
            if (field.Type == TType.Struct) {
              // Same fresh-instance rule as field 1; the nested Read must stop at its own field
              // stop.
              FinalClanRaceStats = new ClanRaceStats();
              FinalClanRaceStats.Read(iprot);
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 4:
            if (field.Type == TType.Struct) {
              FinalClanMemberStats = new ClanMemberStats();
              FinalClanMemberStats.Read(iprot);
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
      TStruct struc = new TStruct("PlayerCarData");
      oprot.WriteStructBegin(struc);
      TField field = new TField();
      // Both checks are needed: the flag alone could let a null reference reach PlayerCar.Write.
      if (PlayerCar != null && __isset.playerCar) {
        field.Name = "playerCar";
        field.Type = TType.Struct;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        PlayerCar.Write(oprot);
        oprot.WriteFieldEnd();
      }
      if (__isset.earnedClanPoints) {
        field.Name = "earnedClanPoints";
        field.Type = TType.I32;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        // Written whenever flagged, including 0 and negative values.
        oprot.WriteI32(EarnedClanPoints);
        oprot.WriteFieldEnd();
      }
      if (FinalClanRaceStats != null && __isset.finalClanRaceStats) {
        field.Name = "finalClanRaceStats";
        field.Type = TType.Struct;
        field.ID = 3;
        oprot.WriteFieldBegin(field);
        FinalClanRaceStats.Write(oprot);
        oprot.WriteFieldEnd();
      }
      if (FinalClanMemberStats != null && __isset.finalClanMemberStats) {
        field.Name = "finalClanMemberStats";
        field.Type = TType.Struct;
        field.ID = 4;
        oprot.WriteFieldBegin(field);
        FinalClanMemberStats.Write(oprot);
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    public override bool Equals(object that) {
      var other = that as PlayerCarData;
      if (other == null) return false;
      if (ReferenceEquals(this, other)) return true;
      // Nested structs are compared with their own Equals through System.Object.Equals, which also
      // treats two null references as equal.
      return ((__isset.playerCar == other.__isset.playerCar) && ((!__isset.playerCar) || (System.Object.Equals(PlayerCar, other.PlayerCar))))
        && ((__isset.earnedClanPoints == other.__isset.earnedClanPoints) && ((!__isset.earnedClanPoints) || (System.Object.Equals(EarnedClanPoints, other.EarnedClanPoints))))
        && ((__isset.finalClanRaceStats == other.__isset.finalClanRaceStats) && ((!__isset.finalClanRaceStats) || (System.Object.Equals(FinalClanRaceStats, other.FinalClanRaceStats))))
        && ((__isset.finalClanMemberStats == other.__isset.finalClanMemberStats) && ((!__isset.finalClanMemberStats) || (System.Object.Equals(FinalClanMemberStats, other.FinalClanMemberStats))));
    }

    public override int GetHashCode() {
      int hashcode = 0;
      unchecked {
        // Fields are mixed in field order with 397 and XOR, so each field's position affects the
        // result, while equal objects still hash alike.
        hashcode = (hashcode * 397) ^ (!__isset.playerCar ? 0 : PlayerCar.GetHashCode());
        hashcode = (hashcode * 397) ^ (!__isset.earnedClanPoints ? 0 : EarnedClanPoints.GetHashCode());
        hashcode = (hashcode * 397) ^ (!__isset.finalClanRaceStats ? 0 : FinalClanRaceStats.GetHashCode());
        hashcode = (hashcode * 397) ^ (!__isset.finalClanMemberStats ? 0 : FinalClanMemberStats.GetHashCode());
      }
      return hashcode;
    }

    public override string ToString() {
      var __sb = new TStringBuilder("PlayerCarData(");
      bool __first = true;
      if (PlayerCar != null && __isset.playerCar) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("PlayerCar: ");
        // The null branch is never taken here, because the enclosing check already requires
        // PlayerCar to be non-null.
        __sb.Append(PlayerCar== null ? "<null>" : PlayerCar.ToString());
      }
      if (__isset.earnedClanPoints) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("EarnedClanPoints: ");
        __sb.Append(EarnedClanPoints);
      }
      if (FinalClanRaceStats != null && __isset.finalClanRaceStats) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("FinalClanRaceStats: ");
        __sb.Append(FinalClanRaceStats== null ? "<null>" : FinalClanRaceStats.ToString());
      }
      if (FinalClanMemberStats != null && __isset.finalClanMemberStats) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("FinalClanMemberStats: ");
        __sb.Append(FinalClanMemberStats== null ? "<null>" : FinalClanMemberStats.ToString());
      }
      __sb.Append(")");
      return __sb.ToString();
    }

  }

}
