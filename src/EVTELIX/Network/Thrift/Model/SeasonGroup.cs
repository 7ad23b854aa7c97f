/*
 * Carries a group number and a SeasonLeague value as a Thrift struct with two I32 fields. Setters
 * raise presence flags that decide what Write emits and what Equals, GetHashCode and ToString
 * consider. Read restores both the values and those flags by dispatching on field ID until the
 * Stop marker.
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
  public partial class SeasonGroup : TBase
  {
    private int _groupNumber;
    private SeasonLeague _league;

    public SeasonGroup() {
    }

    public int GroupNumber {
      get { return _groupNumber; }
      set { __isset.groupNumber = true; this._groupNumber = value; }
    }

    public SeasonLeague League {
      get { return _league; }
      set { __isset.league = true; this._league = value; }
    }


    /// <summary>
    /// Both fields are value types and can never be null, so these flags are the only way to tell
    /// an unset 0 from an assigned 0.
    /// </summary>
    public Isset __isset;
    [Serializable]
    public struct Isset {
      public bool groupNumber;
      public bool league;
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
        // Unknown IDs are skipped by their wire type, so a struct carrying extra fields can still
        // be read; each field, skipped or not, is closed with ReadFieldEnd.
        switch (field.ID)
        {
          case 1:
            if (field.Type == TType.I32) {
              GroupNumber = iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 2:
            if (field.Type == TType.I32) {
              // The cast accepts any int from the wire, including values with no named
              // SeasonLeague member.
              League = (SeasonLeague)iprot.ReadI32();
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
      TStruct struc = new TStruct("SeasonGroup");
      oprot.WriteStructBegin(struc);
      TField field = new TField();
      // Only the flag guards value-type fields, so an explicitly assigned 0 is still written.
      if (__isset.groupNumber) {
        field.Name = "groupNumber";
        field.Type = TType.I32;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(GroupNumber);
        oprot.WriteFieldEnd();
      }
      if (__isset.league) {
        field.Name = "league";
        field.Type = TType.I32;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32((int)League);
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    public override bool Equals(object that) {
      var other = that as SeasonGroup;
      if (other == null) return false;
      if (ReferenceEquals(this, other)) return true;
      return ((__isset.groupNumber == other.__isset.groupNumber) && ((!__isset.groupNumber) || (System.Object.Equals(GroupNumber, other.GroupNumber))))
        && ((__isset.league == other.__isset.league) && ((!__isset.league) || (System.Object.Equals(League, other.League))));
    }

    public override int GetHashCode() {
      int hashcode = 0;
      unchecked {
        // Example: with GroupNumber 3 set and League unset, the first step gives (0*397)^3 = 3 and
        // the second gives (3*397)^0 = 1191.
        hashcode = (hashcode * 397) ^ (!__isset.groupNumber ? 0 : GroupNumber.GetHashCode());
        hashcode = (hashcode * 397) ^ (!__isset.league ? 0 : League.GetHashCode());
      }
      return hashcode;
    }

    public override string ToString() {
      var __sb = new TStringBuilder("SeasonGroup(");
      bool __first = true;
      // __first puts a comma only between set fields; with just GroupNumber 3 set the text is
      // SeasonGroup(GroupNumber: 3).
      if (__isset.groupNumber) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("GroupNumber: ");
        __sb.Append(GroupNumber);
      }
      if (__isset.league) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("League: ");
        __sb.Append(League);
      }
      __sb.Append(")");
      return __sb.ToString();
    }

  }

}
