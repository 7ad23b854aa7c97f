/*
 * Carries two integers, an opponent creation time and an opponent index, each with a set flag that
 * decides whether it is serialized, compared, hashed and printed. Read fills the properties from a
 * Thrift protocol stream until the stop marker. Write emits only flagged fields, so a field set to
 * zero and a field never set stay distinct on the wire.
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
  public partial class OpponentSelection : TBase
  {
    private int _opponentCreationTime;
    private int _opponentIndex;

    public OpponentSelection() {
    }

    /// <summary>
    /// The setter flags the field, so assigning 0 still makes Write send a 0.
    /// </summary>
    public int OpponentCreationTime {
      get { return _opponentCreationTime; }
      set { __isset.opponentCreationTime = true; this._opponentCreationTime = value; }
    }

    public int OpponentIndex {
      get { return _opponentIndex; }
      set { __isset.opponentIndex = true; this._opponentIndex = value; }
    }


    public Isset __isset;
    [Serializable]
    public struct Isset {
      public bool opponentCreationTime;
      public bool opponentIndex;
    }

    /// <summary>
    /// Both fields must arrive as I32. Any other wire type, and any unknown ID, is skipped. Fields
    /// missing from the input keep their prior value and flag.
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
              OpponentCreationTime = iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 2:
            if (field.Type == TType.I32) {
              OpponentIndex = iprot.ReadI32();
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
    /// Neither field can be null, so the flag alone decides whether it is written.
    /// </summary>
    public void Write(TProtocol oprot) {
      TStruct struc = new TStruct("OpponentSelection");
      oprot.WriteStructBegin(struc);
      TField field = new TField();
      if (__isset.opponentCreationTime) {
        field.Name = "opponentCreationTime";
        field.Type = TType.I32;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(OpponentCreationTime);
        oprot.WriteFieldEnd();
      }
      if (__isset.opponentIndex) {
        field.Name = "opponentIndex";
        field.Type = TType.I32;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(OpponentIndex);
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    /// <summary>
    /// Values behind an unflagged field are ignored, so instances that differ only in a value whose
    /// flag was cleared still compare equal.
    /// </summary>
    public override bool Equals(object that) {
      var other = that as OpponentSelection;
      if (other == null) return false;
      if (ReferenceEquals(this, other)) return true;
      return ((__isset.opponentCreationTime == other.__isset.opponentCreationTime) && ((!__isset.opponentCreationTime) || (System.Object.Equals(OpponentCreationTime, other.OpponentCreationTime))))
        && ((__isset.opponentIndex == other.__isset.opponentIndex) && ((!__isset.opponentIndex) || (System.Object.Equals(OpponentIndex, other.OpponentIndex))));
    }

    /// <summary>
    /// An int hashes to its own value. For example, creation time 5 and index 2 give 0 * 397 ^ 5 =
    /// 5, then 5 * 397 ^ 2 = 1985 ^ 2 = 1987.
    /// </summary>
    public override int GetHashCode() {
      int hashcode = 0;
      unchecked {
        hashcode = (hashcode * 397) ^ (!__isset.opponentCreationTime ? 0 : OpponentCreationTime.GetHashCode());
        hashcode = (hashcode * 397) ^ (!__isset.opponentIndex ? 0 : OpponentIndex.GetHashCode());
      }
      return hashcode;
    }

    /// <summary>
    /// Flagged fields are printed in ID order, separated by commas.
    /// </summary>
    public override string ToString() {
      var __sb = new TStringBuilder("OpponentSelection(");
      bool __first = true;
      if (__isset.opponentCreationTime) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("OpponentCreationTime: ");
        __sb.Append(OpponentCreationTime);
      }
      if (__isset.opponentIndex) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("OpponentIndex: ");
        __sb.Append(OpponentIndex);
      }
      __sb.Append(")");
      return __sb.ToString();
    }

  }

}
