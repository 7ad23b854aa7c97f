/*
 * Holds two 64-bit ids, OpponentId and OpponentPlayerCarId, and moves them to and from a Thrift
 * protocol as I64 fields 1 and 2. Setters raise __isset flags that gate writing, comparing,
 * hashing and printing, and Read assigns only the fields it finds with the right type.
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
  public partial class LikePlayerCarRequest : TBase
  {
    /// <summary>
    /// A 0 id here cannot be told from an unset one except through __isset.
    /// </summary>
    private long _opponentId;
    private long _opponentPlayerCarId;

    public LikePlayerCarRequest() {
    }

    public long OpponentId {
      get { return _opponentId; }
      set { __isset.opponentId = true; this._opponentId = value; }
    }

    public long OpponentPlayerCarId {
      get { return _opponentPlayerCarId; }
      set { __isset.opponentPlayerCarId = true; this._opponentPlayerCarId = value; }
    }


    public Isset __isset;
    [Serializable]
    public struct Isset {
      public bool opponentId;
      public bool opponentPlayerCarId;
    }

    /// <summary>
    /// The protocol must be positioned at the start of this struct; the loop ends at the stop
    /// marker.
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
            // Only an I64 value is accepted; a field 1 of another type, such as I32, is skipped,
            // leaving OpponentId and its flag as they were.
            if (field.Type == TType.I64) {
              OpponentId = iprot.ReadI64();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 2:
            if (field.Type == TType.I64) {
              OpponentPlayerCarId = iprot.ReadI64();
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
      TStruct struc = new TStruct("LikePlayerCarRequest");
      oprot.WriteStructBegin(struc);
      TField field = new TField();
      // An id set to 0 is still written because only the flag is tested.
      if (__isset.opponentId) {
        field.Name = "opponentId";
        field.Type = TType.I64;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        oprot.WriteI64(OpponentId);
        oprot.WriteFieldEnd();
      }
      if (__isset.opponentPlayerCarId) {
        field.Name = "opponentPlayerCarId";
        field.Type = TType.I64;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        oprot.WriteI64(OpponentPlayerCarId);
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    public override bool Equals(object that) {
      var other = that as LikePlayerCarRequest;
      if (other == null) return false;
      if (ReferenceEquals(this, other)) return true;
      // Equal only when both ids carry matching flags and, where set, equal values; two fresh
      // instances are equal because nothing is set.
      return ((__isset.opponentId == other.__isset.opponentId) && ((!__isset.opponentId) || (System.Object.Equals(OpponentId, other.OpponentId))))
        && ((__isset.opponentPlayerCarId == other.__isset.opponentPlayerCarId) && ((!__isset.opponentPlayerCarId) || (System.Object.Equals(OpponentPlayerCarId, other.OpponentPlayerCarId))));
    }

    public override int GetHashCode() {
      int hashcode = 0;
      unchecked {
        // long.GetHashCode folds the 64 bits into an int; with only OpponentId = 5 set the hash
        // becomes 5 and then 5 * 397 = 1985.
        hashcode = (hashcode * 397) ^ (!__isset.opponentId ? 0 : OpponentId.GetHashCode());
        hashcode = (hashcode * 397) ^ (!__isset.opponentPlayerCarId ? 0 : OpponentPlayerCarId.GetHashCode());
      }
      return hashcode;
    }

    public override string ToString() {
      // With both ids set the output reads LikePlayerCarRequest(OpponentId: 5,
      // OpponentPlayerCarId: 9).
      var __sb = new TStringBuilder("LikePlayerCarRequest(");
      bool __first = true;
      if (__isset.opponentId) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("OpponentId: ");
        __sb.Append(OpponentId);
      }
      if (__isset.opponentPlayerCarId) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("OpponentPlayerCarId: ");
        __sb.Append(OpponentPlayerCarId);
      }
      __sb.Append(")");
      return __sb.ToString();
    }

  }

}
