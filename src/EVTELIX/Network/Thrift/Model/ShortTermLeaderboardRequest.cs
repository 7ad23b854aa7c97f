/*
 * Holds the paging parameters of a short-term leaderboard query (an event id, an offset and a page
 * size, all 32-bit integers) and serializes them over a Thrift protocol. The setters flag each
 * value as present in __isset. Write sends only flagged values and Read flags whatever it decodes,
 * so an unset parameter is absent on the wire rather than sent as 0.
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
  public partial class ShortTermLeaderboardRequest : TBase
  {
    private int _eventId;
    private int _offset;
    private int _size;

    public ShortTermLeaderboardRequest() {
    }

    public int EventId {
      get { return _eventId; }
      set { __isset.eventId = true; this._eventId = value; }
    }

    public int Offset {
      get { return _offset; }
      set { __isset.offset = true; this._offset = value; }
    }

    /// <summary>
    /// The value is only stored and flagged here; nothing in this class limits its range, so zero
    /// or negative values pass through unchanged.
    /// </summary>
    public int Size {
      get { return _size; }
      set { __isset.size = true; this._size = value; }
    }


    /// <summary>
    /// All three flags start false. Setting Offset to 0 explicitly still marks it present, so it is
    /// sent.
    /// </summary>
    public Isset __isset;
    [Serializable]
    public struct Isset {
      public bool eventId;
      public bool offset;
      public bool size;
    }

    /// <summary>
    /// Dispatches on field ID until the Stop marker. A field with a non-I32 wire type or an unknown
    /// ID is skipped and stays unset, and a repeated ID keeps the last value read.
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
              EventId = iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 2:
            if (field.Type == TType.I32) {
              Offset = iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 3:
            if (field.Type == TType.I32) {
              Size = iprot.ReadI32();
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

    /// <summary>
    /// All fields are value types, so the flag is the only condition for writing each one. With no
    /// flags set, the output is an empty struct closed by the stop marker.
    /// </summary>
    public void Write(TProtocol oprot) {
      TStruct struc = new TStruct("ShortTermLeaderboardRequest");
      oprot.WriteStructBegin(struc);
      TField field = new TField();
      if (__isset.eventId) {
        field.Name = "eventId";
        field.Type = TType.I32;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(EventId);
        oprot.WriteFieldEnd();
      }
      if (__isset.offset) {
        field.Name = "offset";
        field.Type = TType.I32;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(Offset);
        oprot.WriteFieldEnd();
      }
      if (__isset.size) {
        field.Name = "size";
        field.Type = TType.I32;
        field.ID = 3;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(Size);
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    /// <summary>
    /// The flags must match pairwise, and values are compared only where the flag is set.
    /// </summary>
    public override bool Equals(object that) {
      var other = that as ShortTermLeaderboardRequest;
      if (other == null) return false;
      if (ReferenceEquals(this, other)) return true;
      return ((__isset.eventId == other.__isset.eventId) && ((!__isset.eventId) || (System.Object.Equals(EventId, other.EventId))))
        && ((__isset.offset == other.__isset.offset) && ((!__isset.offset) || (System.Object.Equals(Offset, other.Offset))))
        && ((__isset.size == other.__isset.size) && ((!__isset.size) || (System.Object.Equals(Size, other.Size))));
    }

    /// <summary>
    /// Example with only EventId = 2 set: 0*397 ^ 2 = 2, then 2*397 ^ 0 = 794, then 794*397 ^ 0 =
    /// 315218. Setting Size as well changes only the last XOR.
    /// </summary>
    public override int GetHashCode() {
      int hashcode = 0;
      unchecked {
        hashcode = (hashcode * 397) ^ (!__isset.eventId ? 0 : EventId.GetHashCode());
        hashcode = (hashcode * 397) ^ (!__isset.offset ? 0 : Offset.GetHashCode());
        hashcode = (hashcode * 397) ^ (!__isset.size ? 0 : Size.GetHashCode());
      }
      return hashcode;
    }

    /// <summary>
    /// Lists only the flagged fields; for example, EventId 7 and Size 20 give
    /// "ShortTermLeaderboardRequest(EventId: 7, Size: 20)".
    /// </summary>
    public override string ToString() {
      var __sb = new TStringBuilder("ShortTermLeaderboardRequest(");
      bool __first = true;
      if (__isset.eventId) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("EventId: ");
        __sb.Append(EventId);
      }
      if (__isset.offset) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("Offset: ");
        __sb.Append(Offset);
      }
      if (__isset.size) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("Size: ");
        __sb.Append(Size);
      }
      __sb.Append(")");
      return __sb.ToString();
    }

  }

}
