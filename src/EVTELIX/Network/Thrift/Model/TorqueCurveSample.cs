/*
 * Represents one point of a torque curve as a pair of 16-bit values, rpm and torque, encoded as a
 * Thrift struct. Each setter flags its field in __isset; Read fills fields through the setters,
 * and Write, Equals, GetHashCode and ToString act only on flagged fields. Both values are signed
 * shorts, so they range from -32768 to 32767 in memory and on the wire.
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
  public partial class TorqueCurveSample : TBase
  {
    private short _rpm;
    private short _torque;

    public TorqueCurveSample() {
    }

    /// <summary>
    /// Assigning 0 still counts as set and is written; only the flag tells zero apart from absent.
    /// </summary>
    public short Rpm {
      get { return _rpm; }
      set { __isset.rpm = true; this._rpm = value; }
    }

    public short Torque {
      get { return _torque; }
      set { __isset.torque = true; this._torque = value; }
    }


    public Isset __isset;
    [Serializable]
    public struct Isset {
      public bool rpm;
      public bool torque;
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
            // Only an I16 field is accepted; an I32 or any other type under ID 1 is skipped,
            // leaving Rpm as it was.
            if (field.Type == TType.I16) {
              Rpm = iprot.ReadI16();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 2:
            if (field.Type == TType.I16) {
              Torque = iprot.ReadI16();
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
      TStruct struc = new TStruct("TorqueCurveSample");
      oprot.WriteStructBegin(struc);
      TField field = new TField();
      // Value fields need no null check; the flag alone decides whether the field is sent.
      if (__isset.rpm) {
        field.Name = "rpm";
        field.Type = TType.I16;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        oprot.WriteI16(Rpm);
        oprot.WriteFieldEnd();
      }
      if (__isset.torque) {
        field.Name = "torque";
        field.Type = TType.I16;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        oprot.WriteI16(Torque);
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    public override bool Equals(object that) {
      var other = that as TorqueCurveSample;
      if (other == null) return false;
      if (ReferenceEquals(this, other)) return true;
      // A sample with Rpm set to 0 does not equal one with Rpm unset, because the flags differ.
      return ((__isset.rpm == other.__isset.rpm) && ((!__isset.rpm) || (System.Object.Equals(Rpm, other.Rpm))))
        && ((__isset.torque == other.__isset.torque) && ((!__isset.torque) || (System.Object.Equals(Torque, other.Torque))));
    }

    public override int GetHashCode() {
      int hashcode = 0;
      unchecked {
        // The field order matters: swapping these two lines changes the hash of any sample with
        // both values set.
        hashcode = (hashcode * 397) ^ (!__isset.rpm ? 0 : Rpm.GetHashCode());
        hashcode = (hashcode * 397) ^ (!__isset.torque ? 0 : Torque.GetHashCode());
      }
      return hashcode;
    }

    public override string ToString() {
      var __sb = new TStringBuilder("TorqueCurveSample(");
      bool __first = true;
      // Prints as, for example, "TorqueCurveSample(Rpm: 1000, Torque: 250)", with unset fields
      // left out.
      if (__isset.rpm) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("Rpm: ");
        __sb.Append(Rpm);
      }
      if (__isset.torque) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("Torque: ");
        __sb.Append(Torque);
      }
      __sb.Append(")");
      return __sb.ToString();
    }

  }

}
