/*
 * Holds a single 64-bit Id and converts it to and from the Thrift wire form through any TProtocol.
 * Setting Id through the property sets __isset.id. That flag alone decides whether Write emits
 * field 1, whether Equals compares the value, and whether the hash and ToString include it.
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
  public partial class RealPrizeInfo : TBase
  {
    private long _id;

    public RealPrizeInfo() {
    }

    public long Id {
      get { return _id; }
      set { __isset.id = true; this._id = value; }
    }


    /// <summary>
    /// These are presence flags. A value stored straight into _id without going through the
    /// property stays unset, so Write never sends it.
    /// </summary>
    public Isset __isset;
    [Serializable]
    public struct Isset {
      public bool id;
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
        // Fields are dispatched by numeric ID, not by name. An ID 1 that arrives with a type other
        // than I64 is skipped, and so is any unknown ID, so a mismatched peer does not break the
        // read.
        switch (field.ID)
        {
          case 1:
            if (field.Type == TType.I64) {
              Id = iprot.ReadI64();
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
      TStruct struc = new TStruct("RealPrizeInfo");
      oprot.WriteStructBegin(struc);
      TField field = new TField();
      if (__isset.id) {
        field.Name = "id";
        field.Type = TType.I64;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        oprot.WriteI64(Id);
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    public override bool Equals(object that) {
      var other = that as RealPrizeInfo;
      if (other == null) return false;
      if (ReferenceEquals(this, other)) return true;
      // Both objects must agree on whether Id is set. Two fresh objects are equal, but one with Id
      // = 0 assigned differs from a fresh one even though both store 0.
      return ((__isset.id == other.__isset.id) && ((!__isset.id) || (System.Object.Equals(Id, other.Id))));
    }

    public override int GetHashCode() {
      int hashcode = 0;
      unchecked {
        hashcode = (hashcode * 397) ^ (!__isset.id ? 0 : Id.GetHashCode());
      }
      return hashcode;
    }

    public override string ToString() {
      var __sb = new TStringBuilder("RealPrizeInfo(");
      bool __first = true;
      if (__isset.id) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("Id: ");
        __sb.Append(Id);
      }
      __sb.Append(")");
      return __sb.ToString();
    }

  }

}
