/*
 * Holds a single integer like count and moves it to and from a Thrift protocol as I32 field 1; its
 * __isset flag, raised by the setter, decides whether Write sends it and whether Equals,
 * GetHashCode and ToString take it into account.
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
  public partial class LikePlayerCarResponse : TBase
  {
    private int _likeCount;

    public LikePlayerCarResponse() {
    }

    public int LikeCount {
      get { return _likeCount; }
      // Setting the count to 0 still raises the flag, so Write sends an explicit 0.
      set { __isset.likeCount = true; this._likeCount = value; }
    }


    public Isset __isset;
    [Serializable]
    public struct Isset {
      public bool likeCount;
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
              // A field 1 of any type other than I32 is skipped, and LikeCount keeps its earlier
              // value and flag.
              LikeCount = iprot.ReadI32();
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
      TStruct struc = new TStruct("LikePlayerCarResponse");
      oprot.WriteStructBegin(struc);
      TField field = new TField();
      if (__isset.likeCount) {
        field.Name = "likeCount";
        field.Type = TType.I32;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(LikeCount);
        oprot.WriteFieldEnd();
      }
      // With the flag clear only the stop marker is written, so the reader sees an empty struct.
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    public override bool Equals(object that) {
      var other = that as LikePlayerCarResponse;
      if (other == null) return false;
      if (ReferenceEquals(this, other)) return true;
      // An instance with the count set never equals one without it, even when both hold 0.
      return ((__isset.likeCount == other.__isset.likeCount) && ((!__isset.likeCount) || (System.Object.Equals(LikeCount, other.LikeCount))));
    }

    public override int GetHashCode() {
      int hashcode = 0;
      unchecked {
        // With one field the hash is just LikeCount when set, for example 12 gives 12, and 0 when
        // unset.
        hashcode = (hashcode * 397) ^ (!__isset.likeCount ? 0 : LikeCount.GetHashCode());
      }
      return hashcode;
    }

    public override string ToString() {
      var __sb = new TStringBuilder("LikePlayerCarResponse(");
      bool __first = true;
      if (__isset.likeCount) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("LikeCount: ");
        __sb.Append(LikeCount);
      }
      __sb.Append(")");
      return __sb.ToString();
    }

  }

}
