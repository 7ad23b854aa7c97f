using System;
using System.Collections.Generic;
using Thrift;
using Thrift.Collections;
using Thrift.Protocol;
using Thrift.Transport;

namespace EVTELIX.Network.Thrift.Model
{
  [Serializable]
  public partial class TeamMemberRestriction : TBase
  {
    private CarClassLevel _minLevel;
    private int _minCarPotentialRank;

    public TeamMemberRestriction() {
    }

    public CarClassLevel MinLevel {
      get { return _minLevel; }
      set { __isset.minLevel = true; this._minLevel = value; }
    }

    public int MinCarPotentialRank {
      get { return _minCarPotentialRank; }
      set { __isset.minCarPotentialRank = true; this._minCarPotentialRank = value; }
    }


    public Isset __isset;
    [Serializable]
    public struct Isset {
      public bool minLevel;
      public bool minCarPotentialRank;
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
              MinLevel = (CarClassLevel)iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 2:
            if (field.Type == TType.I32) {
              MinCarPotentialRank = iprot.ReadI32();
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
      TStruct struc = new TStruct("TeamMemberRestriction");
      oprot.WriteStructBegin(struc);
      TField field = new TField();
      if (__isset.minLevel) {
        field.Name = "minLevel";
        field.Type = TType.I32;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32((int)MinLevel);
        oprot.WriteFieldEnd();
      }
      if (__isset.minCarPotentialRank) {
        field.Name = "minCarPotentialRank";
        field.Type = TType.I32;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(MinCarPotentialRank);
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    public override bool Equals(object that) {
      var other = that as TeamMemberRestriction;
      if (other == null) return false;
      if (ReferenceEquals(this, other)) return true;
      return ((__isset.minLevel == other.__isset.minLevel) && ((!__isset.minLevel) || (System.Object.Equals(MinLevel, other.MinLevel))))
        && ((__isset.minCarPotentialRank == other.__isset.minCarPotentialRank) && ((!__isset.minCarPotentialRank) || (System.Object.Equals(MinCarPotentialRank, other.MinCarPotentialRank))));
    }

    public override int GetHashCode() {
      int hashcode = 0;
      unchecked {
        hashcode = (hashcode * 397) ^ (!__isset.minLevel ? 0 : MinLevel.GetHashCode());
        hashcode = (hashcode * 397) ^ (!__isset.minCarPotentialRank ? 0 : MinCarPotentialRank.GetHashCode());
      }
      return hashcode;
    }

    public override string ToString() {
      var __sb = new TStringBuilder("TeamMemberRestriction(");
      bool __first = true;
      if (__isset.minLevel) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("MinLevel: ");
        __sb.Append(MinLevel);
      }
      if (__isset.minCarPotentialRank) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("MinCarPotentialRank: ");
        __sb.Append(MinCarPotentialRank);
      }
      __sb.Append(")");
      return __sb.ToString();
    }

  }

}
