/*
 * Holds four optional doubles, a Min/Max pair and a MinMultiplier/MaxMultiplier pair, that
 * configure one parameter inside SuspensionTuningConfig, and converts them to and from a Thrift
 * stream. All four are value types, so presence is tracked only through __isset. Each setter flags
 * its field, Read flags only the fields it finds with the Double type, and Write, Equals,
 * GetHashCode and ToString skip unflagged fields. No relation, such as Min not exceeding Max, is
 * checked when reading or setting.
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
  public partial class SuspensionTuningParameterConfig : TBase
  {
    /// <summary>
    /// This defaults to 0.0 until assigned, and a zero here carries meaning only while __isset.min
    /// is true.
    /// </summary>
    private double _min;
    private double _max;
    private double _minMultiplier;
    private double _maxMultiplier;

    public SuspensionTuningParameterConfig() {
    }

    public double Min {
      get { return _min; }
      set { __isset.min = true; this._min = value; }
    }

    public double Max {
      get { return _max; }
      set { __isset.max = true; this._max = value; }
    }

    public double MinMultiplier {
      get { return _minMultiplier; }
      set { __isset.minMultiplier = true; this._minMultiplier = value; }
    }

    public double MaxMultiplier {
      get { return _maxMultiplier; }
      set { __isset.maxMultiplier = true; this._maxMultiplier = value; }
    }


    public Isset __isset;
    [Serializable]
    public struct Isset {
      public bool min;
      public bool max;
      public bool minMultiplier;
      public bool maxMultiplier;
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
            if (field.Type == TType.Double) {
              // A field 1 of any type other than Double is skipped, leaving Min and its flag as
              // they were.
              Min = iprot.ReadDouble();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 2:
            if (field.Type == TType.Double) {
              Max = iprot.ReadDouble();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 3:
            if (field.Type == TType.Double) {
              MinMultiplier = iprot.ReadDouble();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 4:
            if (field.Type == TType.Double) {
              MaxMultiplier = iprot.ReadDouble();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          // IDs outside 1 to 4 are skipped, so a stream with extra fields still parses.
          default: 
            TProtocolUtil.Skip(iprot, field.Type);
            break;
        }
        iprot.ReadFieldEnd();
      }
      iprot.ReadStructEnd();
    }

    public void Write(TProtocol oprot) {
      TStruct struc = new TStruct("SuspensionTuningParameterConfig");
      oprot.WriteStructBegin(struc);
      TField field = new TField();
      // Only the flag is checked because a double cannot be null.
      if (__isset.min) {
        field.Name = "min";
        field.Type = TType.Double;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        oprot.WriteDouble(Min);
        oprot.WriteFieldEnd();
      }
      if (__isset.max) {
        field.Name = "max";
        field.Type = TType.Double;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        oprot.WriteDouble(Max);
        oprot.WriteFieldEnd();
      }
      if (__isset.minMultiplier) {
        field.Name = "minMultiplier";
        field.Type = TType.Double;
        field.ID = 3;
        oprot.WriteFieldBegin(field);
        oprot.WriteDouble(MinMultiplier);
        oprot.WriteFieldEnd();
      }
      if (__isset.maxMultiplier) {
        field.Name = "maxMultiplier";
        field.Type = TType.Double;
        field.ID = 4;
        oprot.WriteFieldBegin(field);
        oprot.WriteDouble(MaxMultiplier);
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    public override bool Equals(object that) {
      var other = that as SuspensionTuningParameterConfig;
      if (other == null) return false;
      if (ReferenceEquals(this, other)) return true;
      // System.Object.Equals boxes each double and calls Double.Equals, which treats two NaN
      // values as equal, unlike the == operator.
      return ((__isset.min == other.__isset.min) && ((!__isset.min) || (System.Object.Equals(Min, other.Min))))
        && ((__isset.max == other.__isset.max) && ((!__isset.max) || (System.Object.Equals(Max, other.Max))))
        && ((__isset.minMultiplier == other.__isset.minMultiplier) && ((!__isset.minMultiplier) || (System.Object.Equals(MinMultiplier, other.MinMultiplier))))
        && ((__isset.maxMultiplier == other.__isset.maxMultiplier) && ((!__isset.maxMultiplier) || (System.Object.Equals(MaxMultiplier, other.MaxMultiplier))));
    }

    public override int GetHashCode() {
      int hashcode = 0;
      unchecked {
        // The four fields fold left to right with unflagged fields counting as 0. If only
        // MaxMultiplier is set the result is its hash alone. If only Min is set, Min's hash is
        // multiplied by 397 three times and wraps within 32 bits.
        hashcode = (hashcode * 397) ^ (!__isset.min ? 0 : Min.GetHashCode());
        hashcode = (hashcode * 397) ^ (!__isset.max ? 0 : Max.GetHashCode());
        hashcode = (hashcode * 397) ^ (!__isset.minMultiplier ? 0 : MinMultiplier.GetHashCode());
        hashcode = (hashcode * 397) ^ (!__isset.maxMultiplier ? 0 : MaxMultiplier.GetHashCode());
      }
      return hashcode;
    }

    public override string ToString() {
      var __sb = new TStringBuilder("SuspensionTuningParameterConfig(");
      bool __first = true;
      // Each flagged value prints as "Name: value", so setting only Max and MinMultiplier gives
      // SuspensionTuningParameterConfig(Max: ..., MinMultiplier: ...).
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
      if (__isset.minMultiplier) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("MinMultiplier: ");
        __sb.Append(MinMultiplier);
      }
      if (__isset.maxMultiplier) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("MaxMultiplier: ");
        __sb.Append(MaxMultiplier);
      }
      __sb.Append(")");
      return __sb.ToString();
    }

  }

}
