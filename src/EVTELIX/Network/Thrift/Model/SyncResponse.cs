using System;
using System.Collections.Generic;
using Thrift;
using Thrift.Collections;
using Thrift.Protocol;
using Thrift.Transport;

namespace EVTELIX.Network.Thrift.Model
{
  [Serializable]
  public partial class SyncResponse : TBase
  {
    private List<Car> _cars;
    private VipConfig _vipConfig;

    public SyncResponse() {
    }

    public List<Car> Cars {
      get { return _cars; }
      set { __isset.cars = true; this._cars = value; }
    }

    public VipConfig VipConfig {
      get { return _vipConfig; }
      set { __isset.vipConfig = true; this._vipConfig = value; }
    }


    public Isset __isset;
    [Serializable]
    public struct Isset {
      public bool cars;
      public bool vipConfig;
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
            if (field.Type == TType.List) {
              Cars = new List<Car>();
              {
                TList _list1 = iprot.ReadListBegin();
                for(int _i2 = 0; _i2 < _list1.Count; ++_i2)
                {
                  Car _elem3 = new Car();
                  _elem3.Read(iprot);
                  Cars.Add(_elem3);
                }
                iprot.ReadListEnd();
              }
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 2:
            if (field.Type == TType.Struct) {
              VipConfig = new VipConfig();
              VipConfig.Read(iprot);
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
      TStruct struc = new TStruct("SyncResponse");
      oprot.WriteStructBegin(struc);
      TField field = new TField();
      if (Cars != null && __isset.cars) {
        field.Name = "cars";
        field.Type = TType.List;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        {
          oprot.WriteListBegin(new TList(TType.Struct, Cars.Count));
          foreach (Car _iter4 in Cars)
          {
            _iter4.Write(oprot);
          }
          oprot.WriteListEnd();
        }
        oprot.WriteFieldEnd();
      }
      if (VipConfig != null && __isset.vipConfig) {
        field.Name = "vipConfig";
        field.Type = TType.Struct;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        VipConfig.Write(oprot);
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    public override bool Equals(object that) {
      var other = that as SyncResponse;
      if (other == null) return false;
      if (ReferenceEquals(this, other)) return true;
      return ((__isset.cars == other.__isset.cars) && ((!__isset.cars) || (TCollections.Equals(Cars, other.Cars))))
        && ((__isset.vipConfig == other.__isset.vipConfig) && ((!__isset.vipConfig) || (System.Object.Equals(VipConfig, other.VipConfig))));
    }

    public override int GetHashCode() {
      int hashcode = 0;
      unchecked {
        hashcode = (hashcode * 397) ^ (!__isset.cars ? 0 : TCollections.GetHashCode(Cars));
        hashcode = (hashcode * 397) ^ (!__isset.vipConfig ? 0 : VipConfig.GetHashCode());
      }
      return hashcode;
    }

    public override string ToString() {
      var __sb = new TStringBuilder("SyncResponse(");
      bool __first = true;
      if (Cars != null && __isset.cars) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("Cars: ");
        __sb.Append(Cars);
      }
      if (VipConfig != null && __isset.vipConfig) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("VipConfig: ");
        __sb.Append(VipConfig== null ? "<null>" : VipConfig.ToString());
      }
      __sb.Append(")");
      return __sb.ToString();
    }

  }

}
