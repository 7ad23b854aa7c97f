/*
 * Carries a receipt id and a user id as a two-field Thrift struct, each tracked by an __isset flag
 * that its setter raises. Read fills the fields from a protocol stream and skips anything it does
 * not recognise. Write emits only fields that are both flagged and non-null, then ends with the
 * stop marker Read waits for.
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
  public partial class AmazonReceipt : TBase
  {
    private string _receiptId;
    private string _userId;

    public AmazonReceipt() {
    }

    /// <summary>
    /// Setting null still raises the flag. Write and ToString skip a null string, but Equals still
    /// treats the field as present, so the instance differs from one where the field was never set.
    /// </summary>
    public string ReceiptId {
      get { return _receiptId; }
      set { __isset.receiptId = true; this._receiptId = value; }
    }

    public string UserId {
      get { return _userId; }
      set { __isset.userId = true; this._userId = value; }
    }


    public Isset __isset;
    [Serializable]
    public struct Isset {
      public bool receiptId;
      public bool userId;
    }

    /// <summary>
    /// Fields absent from the stream keep their prior values and flags. A field with ID 1 or 2 but
    /// a non-string wire type is skipped.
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
            if (field.Type == TType.String) {
              ReceiptId = iprot.ReadString();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 2:
            if (field.Type == TType.String) {
              UserId = iprot.ReadString();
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
      TStruct struc = new TStruct("AmazonReceipt");
      oprot.WriteStructBegin(struc);
      TField field = new TField();
      // Strings go out as fields 1 and 2 only when they are both flagged and non-null.
      if (ReceiptId != null && __isset.receiptId) {
        field.Name = "receiptId";
        field.Type = TType.String;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(ReceiptId);
        oprot.WriteFieldEnd();
      }
      if (UserId != null && __isset.userId) {
        field.Name = "userId";
        field.Type = TType.String;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(UserId);
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    /// <summary>
    /// Equal when both presence flags match and each flagged string compares equal by value through
    /// Object.Equals.
    /// </summary>
    public override bool Equals(object that) {
      var other = that as AmazonReceipt;
      if (other == null) return false;
      if (ReferenceEquals(this, other)) return true;
      return ((__isset.receiptId == other.__isset.receiptId) && ((!__isset.receiptId) || (System.Object.Equals(ReceiptId, other.ReceiptId))))
        && ((__isset.userId == other.__isset.userId) && ((!__isset.userId) || (System.Object.Equals(UserId, other.UserId))));
    }

    /// <summary>
    /// Combines the two field hashes by multiplying by 397 and XOR-ing, using 0 for an unset field.
    /// Unchecked lets overflow wrap.
    /// </summary>
    public override int GetHashCode() {
      int hashcode = 0;
      unchecked {
        hashcode = (hashcode * 397) ^ (!__isset.receiptId ? 0 : ReceiptId.GetHashCode());
        hashcode = (hashcode * 397) ^ (!__isset.userId ? 0 : UserId.GetHashCode());
      }
      return hashcode;
    }

    /// <summary>
    /// Prints only flagged, non-null fields in ID order, separated by commas inside
    /// "AmazonReceipt(...)".
    /// </summary>
    public override string ToString() {
      var __sb = new TStringBuilder("AmazonReceipt(");
      bool __first = true;
      if (ReceiptId != null && __isset.receiptId) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("ReceiptId: ");
        __sb.Append(ReceiptId);
      }
      if (UserId != null && __isset.userId) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("UserId: ");
        __sb.Append(UserId);
      }
      __sb.Append(")");
      return __sb.ToString();
    }

  }

}
