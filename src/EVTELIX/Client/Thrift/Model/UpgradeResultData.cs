/*
 * A Thrift struct carrying upgrade results: nine double measurements, two lists of torque curve
 * samples and three 32-bit integers, all optional. Every setter marks its field in __isset. Read
 * fills fields from the wire by ID and hands each list element to TorqueCurveSample.Read. Write
 * emits only flagged fields, and the two lists must also be non-null. Equals and GetHashCode
 * compare and hash only set fields, with list contents going through TCollections, so two
 * instances match only when the same fields were assigned and hold equal values.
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
  public partial class UpgradeResultData : TBase
  {
    /// <summary>
    /// Backing fields are reached only through the properties below. Writing one directly skips its
    /// __isset flag, so Write, Equals and ToString would treat that value as absent.
    /// </summary>
    private double _power;
    private double _torque;
    private double _weight;
    private double _durability;
    private double _originalGrip;
    private double _grip;
    private double _nitroTorqueBonus;
    private double _nitroDurationInMillis;
    private double _shiftTimeInMillis;
    /// <summary>
    /// The list is held by reference: the property stores and returns the same instance, so changes
    /// made to it after assignment are what Write later sends.
    /// </summary>
    private List<TorqueCurveSample> _torqueCurve;
    private List<TorqueCurveSample> _torqueCurveOriginal;
    /// <summary>
    /// The three integer fields go on the wire as I32 and the nine doubles as Double. Changing a
    /// property type means changing the matching TType checks in Read and Write.
    /// </summary>
    private int _stockRevLimiter;
    private int _weightRank;
    private int _shiftTimeInMillisRank;

    /// <summary>
    /// A new instance has every flag false, so Write emits only the Stop marker until properties
    /// are assigned.
    /// </summary>
    public UpgradeResultData() {
    }

    public double Power {
      get { return _power; }
      // Each setter marks its flag even when the value equals the current one or the default, so
      // assigning 0.0 makes the field present on the wire.
      set { __isset.power = true; this._power = value; }
    }

    public double Torque {
      get { return _torque; }
      set { __isset.torque = true; this._torque = value; }
    }

    public double Weight {
      get { return _weight; }
      set { __isset.weight = true; this._weight = value; }
    }

    public double Durability {
      get { return _durability; }
      set { __isset.durability = true; this._durability = value; }
    }

    public double OriginalGrip {
      get { return _originalGrip; }
      set { __isset.originalGrip = true; this._originalGrip = value; }
    }

    public double Grip {
      get { return _grip; }
      set { __isset.grip = true; this._grip = value; }
    }

    public double NitroTorqueBonus {
      get { return _nitroTorqueBonus; }
      set { __isset.nitroTorqueBonus = true; this._nitroTorqueBonus = value; }
    }

    public double NitroDurationInMillis {
      get { return _nitroDurationInMillis; }
      set { __isset.nitroDurationInMillis = true; this._nitroDurationInMillis = value; }
    }

    public double ShiftTimeInMillis {
      get { return _shiftTimeInMillis; }
      set { __isset.shiftTimeInMillis = true; this._shiftTimeInMillis = value; }
    }

    public List<TorqueCurveSample> TorqueCurve {
      get { return _torqueCurve; }
      // Assigning null still sets the flag, but Write and ToString then leave the field out
      // because they also test for null.
      set { __isset.torqueCurve = true; this._torqueCurve = value; }
    }

    public List<TorqueCurveSample> TorqueCurveOriginal {
      get { return _torqueCurveOriginal; }
      set { __isset.torqueCurveOriginal = true; this._torqueCurveOriginal = value; }
    }

    public int StockRevLimiter {
      get { return _stockRevLimiter; }
      set { __isset.stockRevLimiter = true; this._stockRevLimiter = value; }
    }

    public int WeightRank {
      get { return _weightRank; }
      set { __isset.weightRank = true; this._weightRank = value; }
    }

    public int ShiftTimeInMillisRank {
      get { return _shiftTimeInMillisRank; }
      set { __isset.shiftTimeInMillisRank = true; this._shiftTimeInMillisRank = value; }
    }


    /// <summary>
    /// __isset is a public struct field, so its flags can be changed directly. Clearing one hides
    /// the value from Write, Equals, GetHashCode and ToString without resetting the value.
    /// </summary>
    public Isset __isset;
    [Serializable]
    public struct Isset {
      public bool power;
      public bool torque;
      public bool weight;
      public bool durability;
      public bool originalGrip;
      public bool grip;
      public bool nitroTorqueBonus;
      public bool nitroDurationInMillis;
      public bool shiftTimeInMillis;
      public bool torqueCurve;
      public bool torqueCurveOriginal;
      public bool stockRevLimiter;
      public bool weightRank;
      public bool shiftTimeInMillisRank;
    }

    public void Read (TProtocol iprot)
    {
      // ReadStructBegin and ReadStructEnd bracket the field loop, and each field is closed with
      // ReadFieldEnd whether it was read or skipped.
      iprot.ReadStructBegin();
      // Fields may arrive in any order; the loop ends only on a Stop field.
      while (true)
      {
        TField field = iprot.ReadFieldBegin();
        if (field.Type == TType.Stop) { 
          break;
        }
        switch (field.ID)
        {
          case 1:
            // Any other wire type is skipped, which leaves the field unset or holding its earlier
            // value.
            if (field.Type == TType.Double) {
              Power = iprot.ReadDouble();
            } else { 
              // Skip consumes the whole value of the given type, keeping the stream aligned for
              // the next field header.
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 2:
            if (field.Type == TType.Double) {
              Torque = iprot.ReadDouble();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 3:
            if (field.Type == TType.Double) {
              Weight = iprot.ReadDouble();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 4:
            if (field.Type == TType.Double) {
              Durability = iprot.ReadDouble();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 5:
            if (field.Type == TType.Double) {
              OriginalGrip = iprot.ReadDouble();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 6:
            if (field.Type == TType.Double) {
              Grip = iprot.ReadDouble();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 7:
            if (field.Type == TType.Double) {
              NitroTorqueBonus = iprot.ReadDouble();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 8:
            if (field.Type == TType.Double) {
              NitroDurationInMillis = iprot.ReadDouble();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 9:
            if (field.Type == TType.Double) {
              ShiftTimeInMillis = iprot.ReadDouble();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 10:
            if (field.Type == TType.List) {
              // The new list is assigned before its elements are read. The flag is therefore set
              // even for an empty list, and a repeated field ID replaces the earlier list instead
              // of extending it.
              TorqueCurve = new List<TorqueCurveSample>();
              {
                TList _list1 = iprot.ReadListBegin();
                // The element count comes from the list header, and each sample reads its own
                // struct from the protocol in turn.
                for(int _i2 = 0; _i2 < _list1.Count; ++_i2)
                {
                  TorqueCurveSample _elem3 = new TorqueCurveSample();
                  _elem3.Read(iprot);
                  TorqueCurve.Add(_elem3);
                }
                iprot.ReadListEnd();
              }
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 11:
            if (field.Type == TType.List) {
              // These are the same steps as for TorqueCurve but fill a separate list, so the two
              // curves never share an instance after reading.
              TorqueCurveOriginal = new List<TorqueCurveSample>();
              {
                TList _list4 = iprot.ReadListBegin();
                for(int _i5 = 0; _i5 < _list4.Count; ++_i5)
                {
                  TorqueCurveSample _elem6 = new TorqueCurveSample();
                  _elem6.Read(iprot);
                  TorqueCurveOriginal.Add(_elem6);
                }
                iprot.ReadListEnd();
              }
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 12:
            if (field.Type == TType.I32) {
              StockRevLimiter = iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 13:
            if (field.Type == TType.I32) {
              WeightRank = iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 14:
            if (field.Type == TType.I32) {
              ShiftTimeInMillisRank = iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          // IDs outside 1 to 14 are skipped, so a writer that sends more fields doesn't break this
          // reader.
          default: 
            TProtocolUtil.Skip(iprot, field.Type);
            break;
        }
        iprot.ReadFieldEnd();
      }
      iprot.ReadStructEnd();
    }

    public void Write(TProtocol oprot) {
      TStruct struc = new TStruct("UpgradeResultData");
      // Write mirrors Read: struct begin, each present field, a Stop field, then struct end.
      oprot.WriteStructBegin(struc);
      // One TField instance is reused. Each block sets name, type and ID before writing, and
      // fields go out in ID order, 1 to 14.
      TField field = new TField();
      if (__isset.power) {
        field.Name = "power";
        field.Type = TType.Double;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        oprot.WriteDouble(Power);
        oprot.WriteFieldEnd();
      }
      if (__isset.torque) {
        field.Name = "torque";
        field.Type = TType.Double;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        oprot.WriteDouble(Torque);
        oprot.WriteFieldEnd();
      }
      if (__isset.weight) {
        field.Name = "weight";
        field.Type = TType.Double;
        field.ID = 3;
        oprot.WriteFieldBegin(field);
        oprot.WriteDouble(Weight);
        oprot.WriteFieldEnd();
      }
      if (__isset.durability) {
        field.Name = "durability";
        field.Type = TType.Double;
        field.ID = 4;
        oprot.WriteFieldBegin(field);
        oprot.WriteDouble(Durability);
        oprot.WriteFieldEnd();
      }
      if (__isset.originalGrip) {
        field.Name = "originalGrip";
        field.Type = TType.Double;
        field.ID = 5;
        oprot.WriteFieldBegin(field);
        oprot.WriteDouble(OriginalGrip);
        oprot.WriteFieldEnd();
      }
      if (__isset.grip) {
        field.Name = "grip";
        field.Type = TType.Double;
        field.ID = 6;
        oprot.WriteFieldBegin(field);
        oprot.WriteDouble(Grip);
        oprot.WriteFieldEnd();
      }
      if (__isset.nitroTorqueBonus) {
        field.Name = "nitroTorqueBonus";
        field.Type = TType.Double;
        field.ID = 7;
        oprot.WriteFieldBegin(field);
        oprot.WriteDouble(NitroTorqueBonus);
        oprot.WriteFieldEnd();
      }
      if (__isset.nitroDurationInMillis) {
        field.Name = "nitroDurationInMillis";
        field.Type = TType.Double;
        field.ID = 8;
        oprot.WriteFieldBegin(field);
        oprot.WriteDouble(NitroDurationInMillis);
        oprot.WriteFieldEnd();
      }
      if (__isset.shiftTimeInMillis) {
        field.Name = "shiftTimeInMillis";
        field.Type = TType.Double;
        field.ID = 9;
        oprot.WriteFieldBegin(field);
        oprot.WriteDouble(ShiftTimeInMillis);
        oprot.WriteFieldEnd();
      }
      // The null test comes first, so a flagged null list is left out rather than written.
      if (TorqueCurve != null && __isset.torqueCurve) {
        field.Name = "torqueCurve";
        field.Type = TType.List;
        field.ID = 10;
        oprot.WriteFieldBegin(field);
        {
          // The header records Struct as the element type along with the current count. An empty
          // list is written with count 0 and reads back as an empty, set list.
          oprot.WriteListBegin(new TList(TType.Struct, TorqueCurve.Count));
          foreach (TorqueCurveSample _iter7 in TorqueCurve)
          {
            // Each sample writes its own struct, and the list's element order is kept on the wire.
            _iter7.Write(oprot);
          }
          oprot.WriteListEnd();
        }
        oprot.WriteFieldEnd();
      }
      // The original curve follows the same null-and-flag rule and is written after the current
      // curve, as field 11.
      if (TorqueCurveOriginal != null && __isset.torqueCurveOriginal) {
        field.Name = "torqueCurveOriginal";
        field.Type = TType.List;
        field.ID = 11;
        oprot.WriteFieldBegin(field);
        {
          oprot.WriteListBegin(new TList(TType.Struct, TorqueCurveOriginal.Count));
          foreach (TorqueCurveSample _iter8 in TorqueCurveOriginal)
          {
            _iter8.Write(oprot);
          }
          oprot.WriteListEnd();
        }
        oprot.WriteFieldEnd();
      }
      // The integer fields are written after the lists, which keeps ID order.
      if (__isset.stockRevLimiter) {
        field.Name = "stockRevLimiter";
        field.Type = TType.I32;
        field.ID = 12;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(StockRevLimiter);
        oprot.WriteFieldEnd();
      }
      if (__isset.weightRank) {
        field.Name = "weightRank";
        field.Type = TType.I32;
        field.ID = 13;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(WeightRank);
        oprot.WriteFieldEnd();
      }
      if (__isset.shiftTimeInMillisRank) {
        field.Name = "shiftTimeInMillisRank";
        field.Type = TType.I32;
        field.ID = 14;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(ShiftTimeInMillisRank);
        oprot.WriteFieldEnd();
      }
      // The Stop marker is what ends the loop in Read.
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    public override bool Equals(object that) {
      var other = that as UpgradeResultData;
      if (other == null) return false;
      // Reference equality is only a shortcut; two different instances can still be equal by
      // content.
      if (ReferenceEquals(this, other)) return true;
      // Each field needs matching flags, and values are compared only when set. For example, an
      // instance whose Weight was never assigned differs from one with Weight = 0.0, though both
      // getters return 0. Doubles go through Object.Equals, so NaN equals NaN here.
      return ((__isset.power == other.__isset.power) && ((!__isset.power) || (System.Object.Equals(Power, other.Power))))
        && ((__isset.torque == other.__isset.torque) && ((!__isset.torque) || (System.Object.Equals(Torque, other.Torque))))
        && ((__isset.weight == other.__isset.weight) && ((!__isset.weight) || (System.Object.Equals(Weight, other.Weight))))
        && ((__isset.durability == other.__isset.durability) && ((!__isset.durability) || (System.Object.Equals(Durability, other.Durability))))
        && ((__isset.originalGrip == other.__isset.originalGrip) && ((!__isset.originalGrip) || (System.Object.Equals(OriginalGrip, other.OriginalGrip))))
        && ((__isset.grip == other.__isset.grip) && ((!__isset.grip) || (System.Object.Equals(Grip, other.Grip))))
        && ((__isset.nitroTorqueBonus == other.__isset.nitroTorqueBonus) && ((!__isset.nitroTorqueBonus) || (System.Object.Equals(NitroTorqueBonus, other.NitroTorqueBonus))))
        && ((__isset.nitroDurationInMillis == other.__isset.nitroDurationInMillis) && ((!__isset.nitroDurationInMillis) || (System.Object.Equals(NitroDurationInMillis, other.NitroDurationInMillis))))
        && ((__isset.shiftTimeInMillis == other.__isset.shiftTimeInMillis) && ((!__isset.shiftTimeInMillis) || (System.Object.Equals(ShiftTimeInMillis, other.ShiftTimeInMillis))))
        && ((__isset.torqueCurve == other.__isset.torqueCurve) && ((!__isset.torqueCurve) || (TCollections.Equals(TorqueCurve, other.TorqueCurve))))
        && ((__isset.torqueCurveOriginal == other.__isset.torqueCurveOriginal) && ((!__isset.torqueCurveOriginal) || (TCollections.Equals(TorqueCurveOriginal, other.TorqueCurveOriginal))))
        && ((__isset.stockRevLimiter == other.__isset.stockRevLimiter) && ((!__isset.stockRevLimiter) || (System.Object.Equals(StockRevLimiter, other.StockRevLimiter))))
        && ((__isset.weightRank == other.__isset.weightRank) && ((!__isset.weightRank) || (System.Object.Equals(WeightRank, other.WeightRank))))
        && ((__isset.shiftTimeInMillisRank == other.__isset.shiftTimeInMillisRank) && ((!__isset.shiftTimeInMillisRank) || (System.Object.Equals(ShiftTimeInMillisRank, other.ShiftTimeInMillisRank))));
    }

    public override int GetHashCode() {
      int hashcode = 0;
      unchecked {
        // Each step multiplies by 397 and xors in the next field's hash; unset fields add 0, and
        // overflow wraps inside unchecked. Example: with only Power set and hash p, the result is
        // p * 397^13 wrapped to 32 bits, since each of the thirteen later unset fields multiplies
        // by 397 and adds nothing.
        hashcode = (hashcode * 397) ^ (!__isset.power ? 0 : Power.GetHashCode());
        hashcode = (hashcode * 397) ^ (!__isset.torque ? 0 : Torque.GetHashCode());
        hashcode = (hashcode * 397) ^ (!__isset.weight ? 0 : Weight.GetHashCode());
        hashcode = (hashcode * 397) ^ (!__isset.durability ? 0 : Durability.GetHashCode());
        hashcode = (hashcode * 397) ^ (!__isset.originalGrip ? 0 : OriginalGrip.GetHashCode());
        hashcode = (hashcode * 397) ^ (!__isset.grip ? 0 : Grip.GetHashCode());
        hashcode = (hashcode * 397) ^ (!__isset.nitroTorqueBonus ? 0 : NitroTorqueBonus.GetHashCode());
        hashcode = (hashcode * 397) ^ (!__isset.nitroDurationInMillis ? 0 : NitroDurationInMillis.GetHashCode());
        hashcode = (hashcode * 397) ^ (!__isset.shiftTimeInMillis ? 0 : ShiftTimeInMillis.GetHashCode());
        // List hashes come from TCollections.GetHashCode, matching the content comparison in
        // Equals.
        hashcode = (hashcode * 397) ^ (!__isset.torqueCurve ? 0 : TCollections.GetHashCode(TorqueCurve));
        hashcode = (hashcode * 397) ^ (!__isset.torqueCurveOriginal ? 0 : TCollections.GetHashCode(TorqueCurveOriginal));
        hashcode = (hashcode * 397) ^ (!__isset.stockRevLimiter ? 0 : StockRevLimiter.GetHashCode());
        hashcode = (hashcode * 397) ^ (!__isset.weightRank ? 0 : WeightRank.GetHashCode());
        hashcode = (hashcode * 397) ^ (!__isset.shiftTimeInMillisRank ? 0 : ShiftTimeInMillisRank.GetHashCode());
      }
      return hashcode;
    }

    public override string ToString() {
      // Only set fields are listed, separated by a comma and space once the first has been
      // written. An instance with nothing set prints as UpgradeResultData().
      var __sb = new TStringBuilder("UpgradeResultData(");
      bool __first = true;
      if (__isset.power) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("Power: ");
        __sb.Append(Power);
      }
      if (__isset.torque) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("Torque: ");
        __sb.Append(Torque);
      }
      if (__isset.weight) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("Weight: ");
        __sb.Append(Weight);
      }
      if (__isset.durability) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("Durability: ");
        __sb.Append(Durability);
      }
      if (__isset.originalGrip) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("OriginalGrip: ");
        __sb.Append(OriginalGrip);
      }
      if (__isset.grip) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("Grip: ");
        __sb.Append(Grip);
      }
      if (__isset.nitroTorqueBonus) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("NitroTorqueBonus: ");
        __sb.Append(NitroTorqueBonus);
      }
      if (__isset.nitroDurationInMillis) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("NitroDurationInMillis: ");
        __sb.Append(NitroDurationInMillis);
      }
      if (__isset.shiftTimeInMillis) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("ShiftTimeInMillis: ");
        __sb.Append(ShiftTimeInMillis);
      }
      // Like Write, this leaves out a list that is flagged but null.
      if (TorqueCurve != null && __isset.torqueCurve) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("TorqueCurve: ");
        __sb.Append(TorqueCurve);
      }
      if (TorqueCurveOriginal != null && __isset.torqueCurveOriginal) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("TorqueCurveOriginal: ");
        __sb.Append(TorqueCurveOriginal);
      }
      if (__isset.stockRevLimiter) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("StockRevLimiter: ");
        __sb.Append(StockRevLimiter);
      }
      if (__isset.weightRank) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("WeightRank: ");
        __sb.Append(WeightRank);
      }
      if (__isset.shiftTimeInMillisRank) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("ShiftTimeInMillisRank: ");
        __sb.Append(ShiftTimeInMillisRank);
      }
      // The closing parenthesis is added even when nothing was listed.
      __sb.Append(")");
      return __sb.ToString();
    }

  }

}
