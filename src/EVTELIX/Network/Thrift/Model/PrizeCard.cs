/*
 * Describes a prize card by an integer id and a PrizeCardType, serialised as Thrift struct fields
 * 1 and 2, both I32 on the wire. The type is stored in its own form and converted with a cast in
 * each direction. Every setter flags its field in __isset; Write, Equals, GetHashCode and ToString
 * consult only those flags, so a card with no assigned type sends just its id.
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
  public partial class PrizeCard : TBase
  {
    private int _id;
    private PrizeCardType _type;

    public PrizeCard() {
    }

    public int Id {
      get { return _id; }
      set { __isset.id = true; this._id = value; }
    }

    public PrizeCardType Type {
      get { return _type; }
      set { __isset.type = true; this._type = value; }
    }


    public Isset __isset;
    [Serializable]
    public struct Isset {
      public bool id;
      public bool type;
    }

    /// <summary>
    /// Fields can arrive in any order; the loop runs until the stop marker and does not clear flags
    /// first, so reading into a reused instance keeps earlier values for fields missing from this
    /// message.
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
              Id = iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 2:
            if (field.Type == TType.I32) {
              Type = (PrizeCardType)iprot.ReadI32();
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
      TStruct struc = new TStruct("PrizeCard");
      oprot.WriteStructBegin(struc);
      TField field = new TField();
      if (__isset.id) {
        field.Name = "id";
        field.Type = TType.I32;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(Id);
        oprot.WriteFieldEnd();
      }
      // Guarded by the flag rather than the value, so a type set to its zero value is still
      // written, while an unassigned one is omitted.
      if (__isset.type) {
        field.Name = "type";
        field.Type = TType.I32;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32((int)Type);
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    public override bool Equals(object that) {
      var other = that as PrizeCard;
      if (other == null) return false;
      if (ReferenceEquals(this, other)) return true;
      return ((__isset.id == other.__isset.id) && ((!__isset.id) || (System.Object.Equals(Id, other.Id))))
        && ((__isset.type == other.__isset.type) && ((!__isset.type) || (System.Object.Equals(Type, other.Type))));
    }

    /// <summary>
    /// The 397 multiplier makes field position matter: Id 1 with no type hashes to 1*397 = 397,
    /// because the unset type adds 0 after the shift.
    /// </summary>
    public override int GetHashCode() {
      int hashcode = 0;
      unchecked {
        hashcode = (hashcode * 397) ^ (!__isset.id ? 0 : Id.GetHashCode());
        hashcode = (hashcode * 397) ^ (!__isset.type ? 0 : Type.GetHashCode());
      }
      return hashcode;
    }

    public override string ToString() {
      var __sb = new TStringBuilder("PrizeCard(");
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
      // With only Id 7 set this yields PrizeCard(Id: 7); with nothing set it yields PrizeCard().
      __sb.Append(")");
      return __sb.ToString();
    }

  }

}
