/*
 * Carries three optional 32-bit integers, Id, Start and Delay, as Thrift fields 1 to 3, and moves
 * them to and from a TProtocol. Setting a property raises its flag in __isset. Write, Equals,
 * GetHashCode and ToString look only at flagged fields, so an unflagged int holding 0 is treated
 * as absent rather than as zero. Read assigns through the properties, so every field it decodes
 * becomes flagged.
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
  public partial class NotificationInfoData : TBase
  {
    /// <summary>
    /// Ints have no null state; the __isset flags alone record whether each value was supplied.
    /// </summary>
    private int _id;
    private int _start;
    private int _delay;

    public NotificationInfoData() {
    }

    public int Id {
      get { return _id; }
      set { __isset.id = true; this._id = value; }
    }

    public int Start {
      get { return _start; }
      set { __isset.start = true; this._start = value; }
    }

    public int Delay {
      get { return _delay; }
      set { __isset.delay = true; this._delay = value; }
    }


    public Isset __isset;
    [Serializable]
    public struct Isset {
      public bool id;
      public bool start;
      public bool delay;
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
        // Fields may arrive in any order; each ID is matched on its own, and a repeated ID
        // overwrites the earlier value.
        switch (field.ID)
        {
          case 1:
            if (field.Type == TType.I32) {
              Id = iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 2:
            if (field.Type == TType.I32) {
              Start = iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 3:
            if (field.Type == TType.I32) {
              Delay = iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          default: 
            // Unknown IDs are skipped by their type, so a sender with more fields still decodes.
            TProtocolUtil.Skip(iprot, field.Type);
            break;
        }
        iprot.ReadFieldEnd();
      }
      iprot.ReadStructEnd();
    }

    public void Write(TProtocol oprot) {
      TStruct struc = new TStruct("NotificationInfoData");
      oprot.WriteStructBegin(struc);
      TField field = new TField();
      // Only the flag is checked, so a set value of 0 is still written, unlike an unset one.
      if (__isset.id) {
        field.Name = "id";
        field.Type = TType.I32;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(Id);
        oprot.WriteFieldEnd();
      }
      if (__isset.start) {
        field.Name = "start";
        field.Type = TType.I32;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(Start);
        oprot.WriteFieldEnd();
      }
      if (__isset.delay) {
        field.Name = "delay";
        field.Type = TType.I32;
        field.ID = 3;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(Delay);
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    public override bool Equals(object that) {
      var other = that as NotificationInfoData;
      if (other == null) return false;
      if (ReferenceEquals(this, other)) return true;
      // Compares field by field: the flags must match, and the values are compared only where both
      // are set.
      return ((__isset.id == other.__isset.id) && ((!__isset.id) || (System.Object.Equals(Id, other.Id))))
        && ((__isset.start == other.__isset.start) && ((!__isset.start) || (System.Object.Equals(Start, other.Start))))
        && ((__isset.delay == other.__isset.delay) && ((!__isset.delay) || (System.Object.Equals(Delay, other.Delay))));
    }

    public override int GetHashCode() {
      int hashcode = 0;
      unchecked {
        // Worked case: with only Id set to 5, the result is 5, then 5*397 = 1985 after Start, then
        // 1985*397 = 788045 after Delay, since unset fields XOR in 0.
        hashcode = (hashcode * 397) ^ (!__isset.id ? 0 : Id.GetHashCode());
        hashcode = (hashcode * 397) ^ (!__isset.start ? 0 : Start.GetHashCode());
        hashcode = (hashcode * 397) ^ (!__isset.delay ? 0 : Delay.GetHashCode());
      }
      return hashcode;
    }

    public override string ToString() {
      var __sb = new TStringBuilder("NotificationInfoData(");
      bool __first = true;
      // The __first flag puts ", " only between printed fields; with just Delay = 3 set, the
      // output is NotificationInfoData(Delay: 3).
      if (__isset.id) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("Id: ");
        __sb.Append(Id);
      }
      if (__isset.start) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("Start: ");
        __sb.Append(Start);
      }
      if (__isset.delay) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("Delay: ");
        __sb.Append(Delay);
      }
      __sb.Append(")");
      return __sb.ToString();
    }

  }

}
