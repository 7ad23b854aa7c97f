using System;
using System.Collections.Generic;
using Thrift;
using Thrift.Collections;
using Thrift.Protocol;
using Thrift.Transport;

namespace EVTELIX.Network.Thrift.Model
{
  [Serializable]
  public partial class CrewRacerWorkConfig : TBase
  {
    private int _cooldownInSeconds;
    private int _workTimeInSeconds;

    public CrewRacerWorkConfig() {
    }

    public int CooldownInSeconds {
      get { return _cooldownInSeconds; }
      set { __isset.cooldownInSeconds = true; this._cooldownInSeconds = value; }
    }

    public int WorkTimeInSeconds {
      get { return _workTimeInSeconds; }
      set { __isset.workTimeInSeconds = true; this._workTimeInSeconds = value; }
    }


    public Isset __isset;
    [Serializable]
    public struct Isset {
      public bool cooldownInSeconds;
      public bool workTimeInSeconds;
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
              CooldownInSeconds = iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 2:
            if (field.Type == TType.I32) {
              WorkTimeInSeconds = iprot.ReadI32();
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
      TStruct struc = new TStruct("CrewRacerWorkConfig");
      oprot.WriteStructBegin(struc);
      TField field = new TField();
      if (__isset.cooldownInSeconds) {
        field.Name = "cooldownInSeconds";
        field.Type = TType.I32;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(CooldownInSeconds);
        oprot.WriteFieldEnd();
      }
      if (__isset.workTimeInSeconds) {
        field.Name = "workTimeInSeconds";
        field.Type = TType.I32;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(WorkTimeInSeconds);
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    public override bool Equals(object that) {
      var other = that as CrewRacerWorkConfig;
      if (other == null) return false;
      if (ReferenceEquals(this, other)) return true;
      return ((__isset.cooldownInSeconds == other.__isset.cooldownInSeconds) && ((!__isset.cooldownInSeconds) || (System.Object.Equals(CooldownInSeconds, other.CooldownInSeconds))))
        && ((__isset.workTimeInSeconds == other.__isset.workTimeInSeconds) && ((!__isset.workTimeInSeconds) || (System.Object.Equals(WorkTimeInSeconds, other.WorkTimeInSeconds))));
    }

    public override int GetHashCode() {
      int hashcode = 0;
      unchecked {
        hashcode = (hashcode * 397) ^ (!__isset.cooldownInSeconds ? 0 : CooldownInSeconds.GetHashCode());
        hashcode = (hashcode * 397) ^ (!__isset.workTimeInSeconds ? 0 : WorkTimeInSeconds.GetHashCode());
      }
      return hashcode;
    }

    public override string ToString() {
      var __sb = new TStringBuilder("CrewRacerWorkConfig(");
      bool __first = true;
      if (__isset.cooldownInSeconds) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("CooldownInSeconds: ");
        __sb.Append(CooldownInSeconds);
      }
      if (__isset.workTimeInSeconds) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("WorkTimeInSeconds: ");
        __sb.Append(WorkTimeInSeconds);
      }
      __sb.Append(")");
      return __sb.ToString();
    }

  }

}
