using System;
using System.Collections.Generic;
using Thrift;
using Thrift.Collections;
using Thrift.Protocol;
using Thrift.Transport;

namespace EVTELIX.Network.Thrift.Model
{
  [Serializable]
  public partial class ClientAcknowledgementRequest : TBase
  {
    private bool _suppressTickers;

    public ClientAcknowledgementRequest() {
    }

    public bool SuppressTickers {
      get { return _suppressTickers; }
      set { __isset.suppressTickers = true; this._suppressTickers = value; }
    }


    public Isset __isset;
    [Serializable]
    public struct Isset {
      public bool suppressTickers;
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
            if (field.Type == TType.Bool) {
              SuppressTickers = iprot.ReadBool();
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
      TStruct struc = new TStruct("ClientAcknowledgementRequest");
      oprot.WriteStructBegin(struc);
      TField field = new TField();
      if (__isset.suppressTickers) {
        field.Name = "suppressTickers";
        field.Type = TType.Bool;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        oprot.WriteBool(SuppressTickers);
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    public override bool Equals(object that) {
      var other = that as ClientAcknowledgementRequest;
      if (other == null) return false;
      if (ReferenceEquals(this, other)) return true;
      return ((__isset.suppressTickers == other.__isset.suppressTickers) && ((!__isset.suppressTickers) || (System.Object.Equals(SuppressTickers, other.SuppressTickers))));
    }

    public override int GetHashCode() {
      int hashcode = 0;
      unchecked {
        hashcode = (hashcode * 397) ^ (!__isset.suppressTickers ? 0 : SuppressTickers.GetHashCode());
      }
      return hashcode;
    }

    public override string ToString() {
      var __sb = new TStringBuilder("ClientAcknowledgementRequest(");
      bool __first = true;
      if (__isset.suppressTickers) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("SuppressTickers: ");
        __sb.Append(SuppressTickers);
      }
      __sb.Append(")");
      return __sb.ToString();
    }

  }

}
