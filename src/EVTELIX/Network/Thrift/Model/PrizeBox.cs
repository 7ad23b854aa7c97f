/*
 * Describes a prize box over Thrift as four optional 32-bit fields: an integer Id and three enums
 * (PrizeBoxType, PrizeBoxState, PrizeSource) carried as their int values. Setting a property flags
 * it in __isset. Write sends only flagged fields, Read flags whatever it decodes, and Equals,
 * GetHashCode and ToString ignore unflagged values. All fields are value types, so presence rests
 * on the flags alone, with no null checks.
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
  public partial class PrizeBox : TBase
  {
    private int _id;
    private PrizeBoxType _type;
    private PrizeBoxState _state;
    private PrizeSource _source;

    public PrizeBox() {
    }

    public int Id {
      get { return _id; }
      set { __isset.id = true; this._id = value; }
    }

    public PrizeBoxType Type {
      get { return _type; }
      set { __isset.type = true; this._type = value; }
    }

    public PrizeBoxState State {
      get { return _state; }
      set { __isset.state = true; this._state = value; }
    }

    public PrizeSource Source {
      get { return _source; }
      set { __isset.source = true; this._source = value; }
    }


    /// <summary>
    /// A default value such as Id 0 is still sent when flagged and still left out when not, so the
    /// flag, not the value, decides presence.
    /// </summary>
    public Isset __isset;
    [Serializable]
    public struct Isset {
      public bool id;
      public bool type;
      public bool state;
      public bool source;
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
            if (field.Type == TType.I32) {
              // Field 1 must arrive as I32; any other wire type is skipped and leaves Id
              // unflagged.
              Id = iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 2:
            if (field.Type == TType.I32) {
              // The cast accepts any int, including numbers with no named member in PrizeBoxType;
              // no range check happens here or in Write.
              Type = (PrizeBoxType)iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 3:
            if (field.Type == TType.I32) {
              State = (PrizeBoxState)iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 4:
            if (field.Type == TType.I32) {
              Source = (PrizeSource)iprot.ReadI32();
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
      TStruct struc = new TStruct("PrizeBox");
      oprot.WriteStructBegin(struc);
      TField field = new TField();
      // Because the fields cannot be null, a flagged field is always written, in ID order 1 to 4.
      if (__isset.id) {
        field.Name = "id";
        field.Type = TType.I32;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(Id);
        oprot.WriteFieldEnd();
      }
      if (__isset.type) {
        field.Name = "type";
        field.Type = TType.I32;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32((int)Type);
        oprot.WriteFieldEnd();
      }
      if (__isset.state) {
        field.Name = "state";
        field.Type = TType.I32;
        field.ID = 3;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32((int)State);
        oprot.WriteFieldEnd();
      }
      if (__isset.source) {
        field.Name = "source";
        field.Type = TType.I32;
        field.ID = 4;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32((int)Source);
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    public override bool Equals(object that) {
      var other = that as PrizeBox;
      if (other == null) return false;
      if (ReferenceEquals(this, other)) return true;
      // Example: a PrizeBox whose Id was set to 0 is not equal to a new PrizeBox. Both hold 0, but
      // the id flags differ.
      return ((__isset.id == other.__isset.id) && ((!__isset.id) || (System.Object.Equals(Id, other.Id))))
        && ((__isset.type == other.__isset.type) && ((!__isset.type) || (System.Object.Equals(Type, other.Type))))
        && ((__isset.state == other.__isset.state) && ((!__isset.state) || (System.Object.Equals(State, other.State))))
        && ((__isset.source == other.__isset.source) && ((!__isset.source) || (System.Object.Equals(Source, other.Source))));
    }

    public override int GetHashCode() {
      int hashcode = 0;
      unchecked {
        // Trace with only Id = 5 flagged: 0*397^5 = 5, then 5*397 = 1985, 1985*397 = 788045, and
        // 788045*397 = 312853865. The unchecked block lets larger products wrap instead of
        // throwing, even under overflow checking.
        hashcode = (hashcode * 397) ^ (!__isset.id ? 0 : Id.GetHashCode());
        hashcode = (hashcode * 397) ^ (!__isset.type ? 0 : Type.GetHashCode());
        hashcode = (hashcode * 397) ^ (!__isset.state ? 0 : State.GetHashCode());
        hashcode = (hashcode * 397) ^ (!__isset.source ? 0 : Source.GetHashCode());
      }
      return hashcode;
    }

    public override string ToString() {
      // Only flagged fields appear. A box with just Type and State set prints as PrizeBox(Type:
      // ..., State: ...), and an empty one prints as PrizeBox().
      var __sb = new TStringBuilder("PrizeBox(");
      bool __first = true;
      if (__isset.id) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("Id: ");
        __sb.Append(Id);
      }
      if (__isset.type) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("Type: ");
        __sb.Append(Type);
      }
      if (__isset.state) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("State: ");
        __sb.Append(State);
      }
      if (__isset.source) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("Source: ");
        __sb.Append(Source);
      }
      __sb.Append(")");
      return __sb.ToString();
    }

  }

}
