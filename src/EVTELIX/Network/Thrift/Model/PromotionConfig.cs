using System;
using System.Collections.Generic;
using Thrift;
using Thrift.Collections;
using Thrift.Protocol;
using Thrift.Transport;

namespace EVTELIX.Network.Thrift.Model
{
  [Serializable]
  public partial class PromotionConfig : TBase
  {
    private int _joinTeamPopupPerRaceCount;
    private int _ratePopupPerRaceCountObsolette;

    public PromotionConfig() {
    }

    public int JoinTeamPopupPerRaceCount {
      get { return _joinTeamPopupPerRaceCount; }
      set { __isset.joinTeamPopupPerRaceCount = true; this._joinTeamPopupPerRaceCount = value; }
    }

    public int RatePopupPerRaceCountObsolette {
      get { return _ratePopupPerRaceCountObsolette; }
      set { __isset.ratePopupPerRaceCountObsolette = true; this._ratePopupPerRaceCountObsolette = value; }
    }


    public Isset __isset;
    [Serializable]
    public struct Isset {
      public bool joinTeamPopupPerRaceCount;
      public bool ratePopupPerRaceCountObsolette;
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
              JoinTeamPopupPerRaceCount = iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 2:
            if (field.Type == TType.I32) {
              RatePopupPerRaceCountObsolette = iprot.ReadI32();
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
      TStruct struc = new TStruct("PromotionConfig");
      oprot.WriteStructBegin(struc);
      TField field = new TField();
      if (__isset.joinTeamPopupPerRaceCount) {
        field.Name = "joinTeamPopupPerRaceCount";
        field.Type = TType.I32;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(JoinTeamPopupPerRaceCount);
        oprot.WriteFieldEnd();
      }
      if (__isset.ratePopupPerRaceCountObsolette) {
        field.Name = "ratePopupPerRaceCountObsolette";
        field.Type = TType.I32;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(RatePopupPerRaceCountObsolette);
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    public override bool Equals(object that) {
      var other = that as PromotionConfig;
      if (other == null) return false;
      if (ReferenceEquals(this, other)) return true;
      return ((__isset.joinTeamPopupPerRaceCount == other.__isset.joinTeamPopupPerRaceCount) && ((!__isset.joinTeamPopupPerRaceCount) || (System.Object.Equals(JoinTeamPopupPerRaceCount, other.JoinTeamPopupPerRaceCount))))
        && ((__isset.ratePopupPerRaceCountObsolette == other.__isset.ratePopupPerRaceCountObsolette) && ((!__isset.ratePopupPerRaceCountObsolette) || (System.Object.Equals(RatePopupPerRaceCountObsolette, other.RatePopupPerRaceCountObsolette))));
    }

    public override int GetHashCode() {
      int hashcode = 0;
      unchecked {
        hashcode = (hashcode * 397) ^ (!__isset.joinTeamPopupPerRaceCount ? 0 : JoinTeamPopupPerRaceCount.GetHashCode());
        hashcode = (hashcode * 397) ^ (!__isset.ratePopupPerRaceCountObsolette ? 0 : RatePopupPerRaceCountObsolette.GetHashCode());
      }
      return hashcode;
    }

    public override string ToString() {
      var __sb = new TStringBuilder("PromotionConfig(");
      bool __first = true;
      if (__isset.joinTeamPopupPerRaceCount) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("JoinTeamPopupPerRaceCount: ");
        __sb.Append(JoinTeamPopupPerRaceCount);
      }
      if (__isset.ratePopupPerRaceCountObsolette) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("RatePopupPerRaceCountObsolette: ");
        __sb.Append(RatePopupPerRaceCountObsolette);
      }
      __sb.Append(")");
      return __sb.ToString();
    }

  }

}
