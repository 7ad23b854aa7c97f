/*
 * Carries one optional nested DriftRealtimeRace under field ID 1 and moves it to and from a Thrift
 * protocol. Assigning Race sets __isset.race. Write emits the field only when that flag is set and
 * the value is non-null. Read fills it only when field 1 arrives as a struct and skips everything
 * else until the Stop marker. Equals and GetHashCode check the flag first, so an unset Race never
 * matches a set one.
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
  public partial class DriftRealtimeSearchOpponentResponse : TBase
  {
    private DriftRealtimeRace _race;

    public DriftRealtimeSearchOpponentResponse() {
    }

    public DriftRealtimeRace Race {
      get { return _race; }
      // The setter is the only code here that turns the flag on. Assigning null still marks the
      // field as present for Equals, while Write and ToString leave it out.
      set { __isset.race = true; this._race = value; }
    }


    public Isset __isset;
    [Serializable]
    public struct Isset {
      public bool race;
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
              // A fresh DriftRealtimeRace is built for each occurrence, so a repeated field 1
              // replaces the earlier value instead of merging with it.
              Race = new DriftRealtimeRace();
              Race.Read(iprot);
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
      TStruct struc = new TStruct("DriftRealtimeSearchOpponentResponse");
      oprot.WriteStructBegin(struc);
      TField field = new TField();
      if (Race != null && __isset.race) {
        field.Name = "race";
        field.Type = TType.Struct;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        Race.Write(oprot);
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    public override bool Equals(object that) {
      var other = that as DriftRealtimeSearchOpponentResponse;
      if (other == null) return false;
      if (ReferenceEquals(this, other)) return true;
      return ((__isset.race == other.__isset.race) && ((!__isset.race) || (System.Object.Equals(Race, other.Race))));
    }

    public override int GetHashCode() {
      int hashcode = 0;
      unchecked {
        // With a single field the result is Race's hash when the flag is set and 0 otherwise,
        // because 0*397 contributes nothing.
        hashcode = (hashcode * 397) ^ (!__isset.race ? 0 : Race.GetHashCode());
      }
      return hashcode;
    }

    public override string ToString() {
      var __sb = new TStringBuilder("DriftRealtimeSearchOpponentResponse(");
      bool __first = true;
      if (Race != null && __isset.race) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("Race: ");
        __sb.Append(Race== null ? "<null>" : Race.ToString());
      }
      __sb.Append(")");
      return __sb.ToString();
    }

  }

}
