/*
 * Carries two 32-bit costs returned when a realtime race starts: repair cost as field 1 and
 * maintenance cost as field 2. It serializes them through a Thrift protocol. Each setter raises
 * its __isset flag. Because int defaults to 0, the flag is the only way to tell a cost of 0 that
 * was received from one that never arrived. Write, Equals, GetHashCode and ToString include a cost
 * only when its flag is set.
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
  public partial class SimpleRealtimeRaceStartResponse : TBase
  {
    private int _repairCost;
    private int _maintenanceCost;

    public SimpleRealtimeRaceStartResponse() {
    }

    public int RepairCost {
      get { return _repairCost; }
      set { __isset.repairCost = true; this._repairCost = value; }
    }

    public int MaintenanceCost {
      get { return _maintenanceCost; }
      set { __isset.maintenanceCost = true; this._maintenanceCost = value; }
    }


    /// <summary>
    /// Callers should check repairCost and maintenanceCost here before trusting a 0 read from the
    /// properties.
    /// </summary>
    public Isset __isset;
    [Serializable]
    public struct Isset {
      public bool repairCost;
      public bool maintenanceCost;
    }

    /// <summary>
    /// Reads I32 fields 1 and 2 until the Stop marker. A wrongly typed or unknown field is skipped
    /// rather than throwing, which leaves the matching cost unset.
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
              RepairCost = iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 2:
            if (field.Type == TType.I32) {
              MaintenanceCost = iprot.ReadI32();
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
    /// Only the flag is tested, so a cost that was explicitly assigned 0 is still written.
    /// </summary>
    public void Write(TProtocol oprot) {
      TStruct struc = new TStruct("SimpleRealtimeRaceStartResponse");
      oprot.WriteStructBegin(struc);
      TField field = new TField();
      if (__isset.repairCost) {
        field.Name = "repairCost";
        field.Type = TType.I32;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(RepairCost);
        oprot.WriteFieldEnd();
      }
      if (__isset.maintenanceCost) {
        field.Name = "maintenanceCost";
        field.Type = TType.I32;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(MaintenanceCost);
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    /// <summary>
    /// Costs are compared only where both sides have the flag set. If only one side has a cost set,
    /// the responses are unequal even if the values match.
    /// </summary>
    public override bool Equals(object that) {
      var other = that as SimpleRealtimeRaceStartResponse;
      if (other == null) return false;
      if (ReferenceEquals(this, other)) return true;
      return ((__isset.repairCost == other.__isset.repairCost) && ((!__isset.repairCost) || (System.Object.Equals(RepairCost, other.RepairCost))))
        && ((__isset.maintenanceCost == other.__isset.maintenanceCost) && ((!__isset.maintenanceCost) || (System.Object.Equals(MaintenanceCost, other.MaintenanceCost))));
    }

    /// <summary>
    /// With RepairCost 5 and MaintenanceCost 3 both set, the first step gives (0*397)^5 = 5 and the
    /// second gives (5*397)^3 = 1985^3 = 1986, since Int32.GetHashCode returns the value itself.
    /// With only MaintenanceCost set to 3, the result is (0*397)^3 = 3.
    /// </summary>
    public override int GetHashCode() {
      int hashcode = 0;
      unchecked {
        hashcode = (hashcode * 397) ^ (!__isset.repairCost ? 0 : RepairCost.GetHashCode());
        hashcode = (hashcode * 397) ^ (!__isset.maintenanceCost ? 0 : MaintenanceCost.GetHashCode());
      }
      return hashcode;
    }

    /// <summary>
    /// Joins the set costs with ", ". With neither set, the text is
    /// SimpleRealtimeRaceStartResponse().
    /// </summary>
    public override string ToString() {
      var __sb = new TStringBuilder("SimpleRealtimeRaceStartResponse(");
      bool __first = true;
      if (__isset.repairCost) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("RepairCost: ");
        __sb.Append(RepairCost);
      }
      if (__isset.maintenanceCost) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("MaintenanceCost: ");
        __sb.Append(MaintenanceCost);
      }
      __sb.Append(")");
      return __sb.ToString();
    }

  }

}
