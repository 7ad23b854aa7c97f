/*
 * Describes one registration entry: whether a registration is present and how many team members it
 * has, both optional. TeamEventRegisterResponse reads and writes these as list elements through
 * Read and Write, so each call works on a stream already positioned at this struct's start.
 * Presence flags decide which of the two values are written, compared, hashed and printed.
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
  public partial class TeamEventRegistrationInfo : TBase
  {
    private bool _registered;
    private int _teamMembers;

    public TeamEventRegistrationInfo() {
    }

    public bool Registered {
      get { return _registered; }
      // Setting false still marks the field present, so false is sent explicitly rather than
      // omitted.
      set { __isset.registered = true; this._registered = value; }
    }

    public int TeamMembers {
      get { return _teamMembers; }
      set { __isset.teamMembers = true; this._teamMembers = value; }
    }


    public Isset __isset;
    [Serializable]
    public struct Isset {
      public bool registered;
      public bool teamMembers;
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
            // ID 1 must arrive as Bool. Any other wire type is skipped, and Registered stays
            // unset.
            if (field.Type == TType.Bool) {
              Registered = iprot.ReadBool();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 2:
            // ID 2 must arrive as I32, otherwise it is skipped the same way.
            if (field.Type == TType.I32) {
              TeamMembers = iprot.ReadI32();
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
      TStruct struc = new TStruct("TeamEventRegistrationInfo");
      oprot.WriteStructBegin(struc);
      TField field = new TField();
      // An unset Registered is absent on the wire rather than sent as false, so a reader can tell
      // "not given" from "false".
      if (__isset.registered) {
        field.Name = "registered";
        field.Type = TType.Bool;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        oprot.WriteBool(Registered);
        oprot.WriteFieldEnd();
      }
      if (__isset.teamMembers) {
        field.Name = "teamMembers";
        field.Type = TType.I32;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(TeamMembers);
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    public override bool Equals(object that) {
      var other = that as TeamEventRegistrationInfo;
      if (other == null) return false;
      if (ReferenceEquals(this, other)) return true;
      // Equality needs identical flags for both fields and equal values only where the flag is
      // set.
      return ((__isset.registered == other.__isset.registered) && ((!__isset.registered) || (System.Object.Equals(Registered, other.Registered))))
        && ((__isset.teamMembers == other.__isset.teamMembers) && ((!__isset.teamMembers) || (System.Object.Equals(TeamMembers, other.TeamMembers))));
    }

    public override int GetHashCode() {
      int hashcode = 0;
      unchecked {
        // Registered true hashes as 1, so true with TeamMembers 5 gives (1 * 397) ^ 5 = 392.
        // Registered set to false hashes as 0, the same as unset, although Equals still tells
        // those two cases apart.
        hashcode = (hashcode * 397) ^ (!__isset.registered ? 0 : Registered.GetHashCode());
        hashcode = (hashcode * 397) ^ (!__isset.teamMembers ? 0 : TeamMembers.GetHashCode());
      }
      return hashcode;
    }

    public override string ToString() {
      var __sb = new TStringBuilder("TeamEventRegistrationInfo(");
      bool __first = true;
      if (__isset.registered) {
        // The separator check matters only when Registered is unset, because TeamMembers then
        // prints first with no leading comma.
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("Registered: ");
        __sb.Append(Registered);
      }
      if (__isset.teamMembers) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("TeamMembers: ");
        __sb.Append(TeamMembers);
      }
      __sb.Append(")");
      return __sb.ToString();
    }

  }

}
