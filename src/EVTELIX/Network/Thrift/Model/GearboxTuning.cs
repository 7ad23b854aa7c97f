/*
 * Holds one gearbox setup: two integers, OverRevLimiter and FinalDrive, and a list of integers
 * named Gears, exchanged as Thrift fields 1, 2 and 3. It is nested inside GearboxTuneRequest,
 * whose Read and Write call this type's Read and Write in the middle of the outer stream. Setters
 * raise __isset flags, and those flags decide which fields are written, compared, hashed and
 * printed.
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
  public partial class GearboxTuning : TBase
  {
    private int _overRevLimiter;
    private int _finalDrive;
    private List<int> _gears;

    public GearboxTuning() {
    }

    /// <summary>
    /// Setting 0 still marks the field present, so Write sends it and Equals treats it as different
    /// from an unset value.
    /// </summary>
    public int OverRevLimiter {
      get { return _overRevLimiter; }
      set { __isset.overRevLimiter = true; this._overRevLimiter = value; }
    }

    public int FinalDrive {
      get { return _finalDrive; }
      set { __isset.finalDrive = true; this._finalDrive = value; }
    }

    public List<int> Gears {
      get { return _gears; }
      set { __isset.gears = true; this._gears = value; }
    }


    public Isset __isset;
    [Serializable]
    public struct Isset {
      public bool overRevLimiter;
      public bool finalDrive;
      public bool gears;
    }

    /// <summary>
    /// Must leave the protocol just past this struct's stop marker, because GearboxTuneRequest
    /// continues reading its own fields right after calling this.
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
              OverRevLimiter = iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 2:
            if (field.Type == TType.I32) {
              FinalDrive = iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 3:
            if (field.Type == TType.List) {
              {
                // Replaces any earlier list and appends elements in wire order, so Gears keeps the
                // sender's order: [12, 9, 7] reads back as 12, 9, 7.
                Gears = new List<int>();
                TList _list1 = iprot.ReadListBegin();
                for( int _i2 = 0; _i2 < _list1.Count; ++_i2)
                {
                  int _elem3;
                  _elem3 = iprot.ReadI32();
                  Gears.Add(_elem3);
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
      TStruct struc = new TStruct("GearboxTuning");
      oprot.WriteStructBegin(struc);
      TField field = new TField();
      // The integer fields need only their flag; the list below also needs a non-null reference.
      if (__isset.overRevLimiter) {
        field.Name = "overRevLimiter";
        field.Type = TType.I32;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(OverRevLimiter);
        oprot.WriteFieldEnd();
      }
      if (__isset.finalDrive) {
        field.Name = "finalDrive";
        field.Type = TType.I32;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(FinalDrive);
        oprot.WriteFieldEnd();
      }
      if (Gears != null && __isset.gears) {
        field.Name = "gears";
        field.Type = TType.List;
        field.ID = 3;
        oprot.WriteFieldBegin(field);
        {
          oprot.WriteListBegin(new TList(TType.I32, Gears.Count));
          foreach (int _iter4 in Gears)
          {
            oprot.WriteI32(_iter4);
          }
          oprot.WriteListEnd();
        }
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    /// <summary>
    /// Flags must match first, so an empty Gears list that was set and a Gears never set are
    /// unequal. Set lists are compared with TCollections.Equals.
    /// </summary>
    public override bool Equals(object that) {
      var other = that as GearboxTuning;
      if (other == null) return false;
      if (ReferenceEquals(this, other)) return true;
      return ((__isset.overRevLimiter == other.__isset.overRevLimiter) && ((!__isset.overRevLimiter) || (System.Object.Equals(OverRevLimiter, other.OverRevLimiter))))
        && ((__isset.finalDrive == other.__isset.finalDrive) && ((!__isset.finalDrive) || (System.Object.Equals(FinalDrive, other.FinalDrive))))
        && ((__isset.gears == other.__isset.gears) && ((!__isset.gears) || (TCollections.Equals(Gears, other.Gears))));
    }

    /// <summary>
    /// Same multiply-by-397-and-XOR scheme. With OverRevLimiter = 2 and FinalDrive = 3 set and
    /// Gears unset: 0*397 XOR 2 = 2, then 2*397 XOR 3 = 794 XOR 3 = 793, then 793*397 XOR 0 =
    /// 314821.
    /// </summary>
    public override int GetHashCode() {
      int hashcode = 0;
      unchecked {
        hashcode = (hashcode * 397) ^ (!__isset.overRevLimiter ? 0 : OverRevLimiter.GetHashCode());
        hashcode = (hashcode * 397) ^ (!__isset.finalDrive ? 0 : FinalDrive.GetHashCode());
        hashcode = (hashcode * 397) ^ (!__isset.gears ? 0 : TCollections.GetHashCode(Gears));
      }
      return hashcode;
    }

    /// <summary>
    /// Prints flagged fields in ID order, separated by ", ". An instance with only FinalDrive = 3
    /// set prints GearboxTuning(FinalDrive: 3).
    /// </summary>
    public override string ToString() {
      var __sb = new TStringBuilder("GearboxTuning(");
      bool __first = true;
      if (__isset.overRevLimiter) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("OverRevLimiter: ");
        __sb.Append(OverRevLimiter);
      }
      if (__isset.finalDrive) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("FinalDrive: ");
        __sb.Append(FinalDrive);
      }
      if (Gears != null && __isset.gears) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("Gears: ");
        __sb.Append(Gears);
      }
      __sb.Append(")");
      return __sb.ToString();
    }

  }

}
