/*
 * Holds the four values a client sends when a realtime race ends and moves them to and from a
 * Thrift protocol: a token string, a RaceDetails struct and two booleans. Every property setter
 * also raises the matching flag in __isset. Write, Equals, GetHashCode and ToString all consult
 * those flags, so a field counts as present only once it has been assigned, either by caller code
 * or by Read. Read fills the object one field at a time from a stream. Write emits only flagged
 * fields, so an unassigned field is missing from the output rather than sent as its default.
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
  public partial class SimpleRealtimeRaceEndRequest : TBase
  {
    /// <summary>
    /// Within this class the backing fields are touched only through the properties below, so every
    /// assignment, including those made by Read, raises the isset flag.
    /// </summary>
    private string _token;
    private RaceDetails _raceDetails;
    private bool _opponentDisconnected;
    private bool _engineStalled;

    public SimpleRealtimeRaceEndRequest() {
    }

    public string Token {
      get { return _token; }
      // Assigning null still sets the flag. Write and ToString then skip Token because they also
      // test for null, but Equals still treats it as present.
      set { __isset.token = true; this._token = value; }
    }

    public RaceDetails RaceDetails {
      get { return _raceDetails; }
      set { __isset.raceDetails = true; this._raceDetails = value; }
    }

    /// <summary>
    /// The booleans need their flags because false is also the default. Without the flag, an
    /// explicit false and a never-assigned value could not be told apart, and Write could not
    /// decide whether to send the field.
    /// </summary>
    public bool OpponentDisconnected {
      get { return _opponentDisconnected; }
      set { __isset.opponentDisconnected = true; this._opponentDisconnected = value; }
    }

    public bool EngineStalled {
      get { return _engineStalled; }
      set { __isset.engineStalled = true; this._engineStalled = value; }
    }


    /// <summary>
    /// This is a public mutable struct field, so callers can clear a flag directly. For example,
    /// __isset.engineStalled = false makes Write omit field 4 while the stored value stays as it
    /// was.
    /// </summary>
    public Isset __isset;
    [Serializable]
    public struct Isset {
      public bool token;
      public bool raceDetails;
      public bool opponentDisconnected;
      public bool engineStalled;
    }

    /// <summary>
    /// Consumes one struct from iprot, looping over field headers until the Stop marker. IDs 1 to 4
    /// must match the IDs used in Write. An unknown ID, or a known ID arriving with an unexpected
    /// wire type, is skipped with TProtocolUtil.Skip so the stream stays aligned. Nothing is reset
    /// first, so fields the stream omits keep whatever value and flag this instance already had.
    /// </summary>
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
            if (field.Type == TType.String) {
              Token = iprot.ReadString();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 2:
            if (field.Type == TType.Struct) {
              // A fresh RaceDetails is created for each read and fills itself from the nested
              // struct. It consumes everything up to that struct's own end before control returns
              // to this loop.
              RaceDetails = new RaceDetails();
              RaceDetails.Read(iprot);
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 3:
            if (field.Type == TType.Bool) {
              OpponentDisconnected = iprot.ReadBool();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 4:
            if (field.Type == TType.Bool) {
              EngineStalled = iprot.ReadBool();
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

    /// <summary>
    /// Writes the flagged fields in ID order, then the Stop marker that Read relies on to end its
    /// loop. The single TField is overwritten for each field only after WriteFieldBegin has
    /// consumed the previous header.
    /// </summary>
    public void Write(TProtocol oprot) {
      TStruct struc = new TStruct("SimpleRealtimeRaceEndRequest");
      oprot.WriteStructBegin(struc);
      TField field = new TField();
      if (Token != null && __isset.token) {
        field.Name = "token";
        field.Type = TType.String;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(Token);
        oprot.WriteFieldEnd();
      }
      if (RaceDetails != null && __isset.raceDetails) {
        field.Name = "raceDetails";
        field.Type = TType.Struct;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        RaceDetails.Write(oprot);
        oprot.WriteFieldEnd();
      }
      // Value-typed fields need only their flag to be written, while the reference fields above
      // also need a non-null value.
      if (__isset.opponentDisconnected) {
        field.Name = "opponentDisconnected";
        field.Type = TType.Bool;
        field.ID = 3;
        oprot.WriteFieldBegin(field);
        oprot.WriteBool(OpponentDisconnected);
        oprot.WriteFieldEnd();
      }
      if (__isset.engineStalled) {
        field.Name = "engineStalled";
        field.Type = TType.Bool;
        field.ID = 4;
        oprot.WriteFieldBegin(field);
        oprot.WriteBool(EngineStalled);
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    /// <summary>
    /// Two requests are equal only if every field has the same flag on both sides and, where the
    /// flag is set, equal values. The stored value of an unset field is ignored. For example, a
    /// request with EngineStalled assigned false differs from one where it was never assigned,
    /// although both read false.
    /// </summary>
    public override bool Equals(object that) {
      var other = that as SimpleRealtimeRaceEndRequest;
      if (other == null) return false;
      if (ReferenceEquals(this, other)) return true;
      return ((__isset.token == other.__isset.token) && ((!__isset.token) || (System.Object.Equals(Token, other.Token))))
        && ((__isset.raceDetails == other.__isset.raceDetails) && ((!__isset.raceDetails) || (System.Object.Equals(RaceDetails, other.RaceDetails))))
        && ((__isset.opponentDisconnected == other.__isset.opponentDisconnected) && ((!__isset.opponentDisconnected) || (System.Object.Equals(OpponentDisconnected, other.OpponentDisconnected))))
        && ((__isset.engineStalled == other.__isset.engineStalled) && ((!__isset.engineStalled) || (System.Object.Equals(EngineStalled, other.EngineStalled))));
    }

    /// <summary>
    /// Combines the fields in order by multiplying by 397 and then XOR-ing. Unset fields contribute
    /// 0 but still multiply the running value, so field order matters. The unchecked block lets the
    /// product wrap on overflow instead of throwing.
    /// </summary>
    public override int GetHashCode() {
      int hashcode = 0;
      unchecked {
        hashcode = (hashcode * 397) ^ (!__isset.token ? 0 : Token.GetHashCode());
        hashcode = (hashcode * 397) ^ (!__isset.raceDetails ? 0 : RaceDetails.GetHashCode());
        hashcode = (hashcode * 397) ^ (!__isset.opponentDisconnected ? 0 : OpponentDisconnected.GetHashCode());
        hashcode = (hashcode * 397) ^ (!__isset.engineStalled ? 0 : EngineStalled.GetHashCode());
      }
      return hashcode;
    }

    /// <summary>
    /// Lists the set, non-null fields separated by ", ", and __first suppresses the separator
    /// before the first one. With nothing set the text is SimpleRealtimeRaceEndRequest().
    /// </summary>
    public override string ToString() {
      var __sb = new TStringBuilder("SimpleRealtimeRaceEndRequest(");
      bool __first = true;
      if (Token != null && __isset.token) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("Token: ");
        __sb.Append(Token);
      }
      if (RaceDetails != null && __isset.raceDetails) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("RaceDetails: ");
        __sb.Append(RaceDetails== null ? "<null>" : RaceDetails.ToString());
      }
      if (__isset.opponentDisconnected) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("OpponentDisconnected: ");
        __sb.Append(OpponentDisconnected);
      }
      if (__isset.engineStalled) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("EngineStalled: ");
        __sb.Append(EngineStalled);
      }
      __sb.Append(")");
      return __sb.ToString();
    }

  }

}
