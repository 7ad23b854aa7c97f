using System;
using System.Collections.Generic;
using Thrift;
using Thrift.Collections;
using Thrift.Protocol;
using Thrift.Transport;

namespace EVTELIX.Client.Thrift.Model
{
  using EVTELIX.Network.Thrift.Model;

  [Serializable]
  public partial class TuningTestRacesData : TBase
  {
    private long _carId;

    public TuningTestRacesData() {
    }

    public long CarId {
      get { return _carId; }
      set { __isset.carId = true; this._carId = value; }
    }


    public Isset __isset;
    [Serializable]
    public struct Isset {
      public bool carId;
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
              CarId = iprot.ReadI64();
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
      TStruct struc = new TStruct("TuningTestRacesData");
      oprot.WriteStructBegin(struc);
      TField field = new TField();
      if (__isset.carId) {
        field.Name = "carId";
        field.Type = TType.I64;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        oprot.WriteI64(CarId);
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    public override bool Equals(object that) {
      var other = that as TuningTestRacesData;
      if (other == null) return false;
      if (ReferenceEquals(this, other)) return true;
      return ((__isset.carId == other.__isset.carId) && ((!__isset.carId) || (System.Object.Equals(CarId, other.CarId))));
    }

    public override int GetHashCode() {
      int hashcode = 0;
      unchecked {
        hashcode = (hashcode * 397) ^ (!__isset.carId ? 0 : CarId.GetHashCode());
      }
      return hashcode;
    }

    public override string ToString() {
      var __sb = new TStringBuilder("TuningTestRacesData(");
      bool __first = true;
      if (__isset.carId) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("CarId: ");
        __sb.Append(CarId);
      }
      __sb.Append(")");
      return __sb.ToString();
    }

  }

}
