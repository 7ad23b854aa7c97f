/*
 * Carries a single optional flag, Drift, in the request that starts a season race, and reads and
 * writes it as Thrift field 1 of type bool.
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
  public partial class SeasonRaceStartRequest : TBase
  {
    private bool _drift;

    public SeasonRaceStartRequest() {
    }

    public bool Drift {
      get { return _drift; }
      // Assigning false still marks the field as set, so false is sent on the wire, whereas an
      // unassigned Drift is omitted.
      set { __isset.drift = true; this._drift = value; }
    }


    public Isset __isset;
    [Serializable]
    public struct Isset {
      public bool drift;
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
            // A field 1 that arrives with any type other than bool is skipped, which leaves Drift
            // unset.
            if (field.Type == TType.Bool) {
              Drift = iprot.ReadBool();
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
      TStruct struc = new TStruct("SeasonRaceStartRequest");
      oprot.WriteStructBegin(struc);
      TField field = new TField();
      if (__isset.drift) {
        field.Name = "drift";
        field.Type = TType.Bool;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        oprot.WriteBool(Drift);
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    public override bool Equals(object that) {
      var other = that as SeasonRaceStartRequest;
      if (other == null) return false;
      if (ReferenceEquals(this, other)) return true;
      // An unset Drift and a set Drift of false are not equal, even though both hash to 0.
      return ((__isset.drift == other.__isset.drift) && ((!__isset.drift) || (System.Object.Equals(Drift, other.Drift))));
    }

    public override int GetHashCode() {
      int hashcode = 0;
      unchecked {
        // bool.GetHashCode gives 1 for true and 0 for false, so the result is 1 only when Drift is
        // set to true.
        hashcode = (hashcode * 397) ^ (!__isset.drift ? 0 : Drift.GetHashCode());
      }
      return hashcode;
    }

    public override string ToString() {
      var __sb = new TStringBuilder("SeasonRaceStartRequest(");
      bool __first = true;
      if (__isset.drift) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("Drift: ");
        __sb.Append(Drift);
      }
      __sb.Append(")");
      return __sb.ToString();
    }

  }

}
