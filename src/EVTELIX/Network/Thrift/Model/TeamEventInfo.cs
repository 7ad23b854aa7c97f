using System;
using System.Collections.Generic;
using Thrift;
using Thrift.Collections;
using Thrift.Protocol;
using Thrift.Transport;

namespace EVTELIX.Network.Thrift.Model
{
  [Serializable]
  public partial class TeamEventInfo : TBase
  {
    private long _nextDayStartTime;

    public TeamEventInfo() {
    }

    public long NextDayStartTime {
      get { return _nextDayStartTime; }
      set { __isset.nextDayStartTime = true; this._nextDayStartTime = value; }
    }


    public Isset __isset;
    [Serializable]
    public struct Isset {
      public bool nextDayStartTime;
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
            if (field.Type == TType.I64) {
              NextDayStartTime = iprot.ReadI64();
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
      TStruct struc = new TStruct("TeamEventInfo");
      oprot.WriteStructBegin(struc);
      TField field = new TField();
      if (__isset.nextDayStartTime) {
        field.Name = "nextDayStartTime";
        field.Type = TType.I64;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        oprot.WriteI64(NextDayStartTime);
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    public override bool Equals(object that) {
      var other = that as TeamEventInfo;
      if (other == null) return false;
      if (ReferenceEquals(this, other)) return true;
      return ((__isset.nextDayStartTime == other.__isset.nextDayStartTime) && ((!__isset.nextDayStartTime) || (System.Object.Equals(NextDayStartTime, other.NextDayStartTime))));
    }

    public override int GetHashCode() {
      int hashcode = 0;
      unchecked {
        hashcode = (hashcode * 397) ^ (!__isset.nextDayStartTime ? 0 : NextDayStartTime.GetHashCode());
      }
      return hashcode;
    }

    public override string ToString() {
      var __sb = new TStringBuilder("TeamEventInfo(");
      bool __first = true;
      if (__isset.nextDayStartTime) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("NextDayStartTime: ");
        __sb.Append(NextDayStartTime);
      }
      __sb.Append(")");
      return __sb.ToString();
    }

  }

}
