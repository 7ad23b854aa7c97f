/*
 * Holds two 32-bit bounds, Min and Max, and a MetricUnits flag as a Thrift struct, each optional
 * and tracked in __isset. Read takes fields 1 and 2 as I32 and field 3 as Bool until the Stop
 * marker. Write sends each field only when its flag is up, so a bound of 0 that was set is still
 * written. Nothing here relates Min to Max: either may be present alone, and values are kept
 * exactly as received.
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
  public partial class IntRange : TBase
  {
    private int _min;
    private int _max;
    private bool _metricUnits;

    public IntRange() {
    }

    public int Min {
      get { return _min; }
      // Assigning Min raises only its own flag, and Max and MetricUnits stay as they were.
      set { __isset.min = true; this._min = value; }
    }

    public int Max {
      get { return _max; }
      set { __isset.max = true; this._max = value; }
    }

    public bool MetricUnits {
      get { return _metricUnits; }
      set { __isset.metricUnits = true; this._metricUnits = value; }
    }


    public Isset __isset;
    [Serializable]
    public struct Isset {
      public bool min;
      public bool max;
      public bool metricUnits;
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
            // A mismatched type for any of the three ids is skipped and leaves that field unset.
            if (field.Type == TType.I32) {
              Min = iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 2:
            if (field.Type == TType.I32) {
              Max = iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 3:
            if (field.Type == TType.Bool) {
              // A MetricUnits false that arrives on the wire is still marked set, unlike one that
              // was never received.
              MetricUnits = iprot.ReadBool();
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
      TStruct struc = new TStruct("IntRange");
      oprot.WriteStructBegin(struc);
      TField field = new TField();
      // Fields are written in id order. Read does not rely on that order because it dispatches on
      // each field's id.
      if (__isset.min) {
        field.Name = "min";
        field.Type = TType.I32;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(Min);
        oprot.WriteFieldEnd();
      }
      if (__isset.max) {
        field.Name = "max";
        field.Type = TType.I32;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(Max);
        oprot.WriteFieldEnd();
      }
      if (__isset.metricUnits) {
        field.Name = "metricUnits";
        field.Type = TType.Bool;
        field.ID = 3;
        oprot.WriteFieldBegin(field);
        oprot.WriteBool(MetricUnits);
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    public override bool Equals(object that) {
      var other = that as IntRange;
      if (other == null) return false;
      if (ReferenceEquals(this, other)) return true;
      // Two ranges are equal only when each field is set on both or on neither, and the set fields
      // hold equal values, so a Min of 0 that is set differs from an unset Min.
      return ((__isset.min == other.__isset.min) && ((!__isset.min) || (System.Object.Equals(Min, other.Min))))
        && ((__isset.max == other.__isset.max) && ((!__isset.max) || (System.Object.Equals(Max, other.Max))))
        && ((__isset.metricUnits == other.__isset.metricUnits) && ((!__isset.metricUnits) || (System.Object.Equals(MetricUnits, other.MetricUnits))));
    }

    public override int GetHashCode() {
      int hashcode = 0;
      unchecked {
        // With Min = 2, Max = 5 and MetricUnits unset: 0 * 397 ^ 2 = 2, then 2 * 397 = 794 and 794
        // ^ 5 = 799, then 799 * 397 = 317203, and XOR with 0 leaves 317203.
        hashcode = (hashcode * 397) ^ (!__isset.min ? 0 : Min.GetHashCode());
        hashcode = (hashcode * 397) ^ (!__isset.max ? 0 : Max.GetHashCode());
        hashcode = (hashcode * 397) ^ (!__isset.metricUnits ? 0 : MetricUnits.GetHashCode());
      }
      return hashcode;
    }

    public override string ToString() {
      var __sb = new TStringBuilder("IntRange(");
      bool __first = true;
      if (__isset.min) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("Min: ");
        __sb.Append(Min);
      }
      if (__isset.max) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("Max: ");
        __sb.Append(Max);
      }
      if (__isset.metricUnits) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("MetricUnits: ");
        __sb.Append(MetricUnits);
      }
      // With only Max = 5 set, the text reads IntRange(Max: 5).
      __sb.Append(")");
      return __sb.ToString();
    }

  }

}
