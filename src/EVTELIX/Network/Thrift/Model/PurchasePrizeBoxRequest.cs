/*
 * Wraps a PurchasePrizeBox and a PurchaseSource as one request and serializes them over Thrift.
 * The box is a nested struct that reads and writes itself, so this class only frames field 1
 * around it. The source travels as a 32-bit integer in field 2. Setters raise __isset flags that
 * every other member consults.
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
  public partial class PurchasePrizeBoxRequest : TBase
  {
    private PurchasePrizeBox _prizeBox;
    private PurchaseSource _source;

    public PurchasePrizeBoxRequest() {
    }

    public PurchasePrizeBox PrizeBox {
      get { return _prizeBox; }
      set { __isset.prizeBox = true; this._prizeBox = value; }
    }

    public PurchaseSource Source {
      get { return _source; }
      set { __isset.source = true; this._source = value; }
    }


    public Isset __isset;
    [Serializable]
    public struct Isset {
      public bool prizeBox;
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
            if (field.Type == TType.Struct) {
              // Each read replaces PrizeBox with a new instance, so no earlier box's fields leak
              // into the result.
              PrizeBox = new PurchasePrizeBox();
              PrizeBox.Read(iprot);
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 2:
            if (field.Type == TType.I32) {
              // Any integer is cast, even one that names no PurchaseSource member.
              Source = (PurchaseSource)iprot.ReadI32();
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
      TStruct struc = new TStruct("PurchasePrizeBoxRequest");
      oprot.WriteStructBegin(struc);
      TField field = new TField();
      // A PrizeBox set to null is flagged yet omitted here, so the receiver sees field 1 as
      // absent.
      if (PrizeBox != null && __isset.prizeBox) {
        field.Name = "prizeBox";
        field.Type = TType.Struct;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        PrizeBox.Write(oprot);
        oprot.WriteFieldEnd();
      }
      // Source has no null state, so when its flag is set it is written even at integer value 0.
      if (__isset.source) {
        field.Name = "source";
        field.Type = TType.I32;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32((int)Source);
        oprot.WriteFieldEnd();
      }
      // The stop marker is what ends the receiver's Read loop; without it that loop would take the
      // following bytes as further field headers.
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    public override bool Equals(object that) {
      var other = that as PurchasePrizeBoxRequest;
      if (other == null) return false;
      if (ReferenceEquals(this, other)) return true;
      // The nested box is compared with System.Object.Equals, which treats two nulls as equal and
      // otherwise calls the box's own Equals.
      return ((__isset.prizeBox == other.__isset.prizeBox) && ((!__isset.prizeBox) || (System.Object.Equals(PrizeBox, other.PrizeBox))))
        && ((__isset.source == other.__isset.source) && ((!__isset.source) || (System.Object.Equals(Source, other.Source))));
    }

    public override int GetHashCode() {
      int hashcode = 0;
      unchecked {
        // Unset fields add 0, so instances that Equals accepts also hash alike.
        hashcode = (hashcode * 397) ^ (!__isset.prizeBox ? 0 : PrizeBox.GetHashCode());
        hashcode = (hashcode * 397) ^ (!__isset.source ? 0 : Source.GetHashCode());
      }
      return hashcode;
    }

    public override string ToString() {
      var __sb = new TStringBuilder("PurchasePrizeBoxRequest(");
      bool __first = true;
      if (PrizeBox != null && __isset.prizeBox) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("PrizeBox: ");
        __sb.Append(PrizeBox== null ? "<null>" : PrizeBox.ToString());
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
