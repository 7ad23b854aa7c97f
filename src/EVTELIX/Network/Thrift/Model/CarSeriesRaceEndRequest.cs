/*
 * Carries the end-of-race request for a series race over a Thrift protocol: a token string, a race
 * details struct and a boolean. Property setters record presence in __isset and Read fills fields
 * through them. Write, Equals, GetHashCode and ToString consult those flags, so absent fields are
 * neither sent nor compared.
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
  public partial class CarSeriesRaceEndRequest : TBase
  {
    private string _token;
    private RaceDetails _raceDetails;
    private bool _cheatWin;

    public CarSeriesRaceEndRequest() {
    }

    public string Token {
      get { return _token; }
      set { __isset.token = true; this._token = value; }
    }

    public RaceDetails RaceDetails {
      get { return _raceDetails; }
      set { __isset.raceDetails = true; this._raceDetails = value; }
    }

    public bool CheatWin {
      get { return _cheatWin; }
      set { __isset.cheatWin = true; this._cheatWin = value; }
    }


    /// <summary>
    /// A flag turns true after any assignment. That includes null for Token or RaceDetails, and
    /// false for CheatWin.
    /// </summary>
    public Isset __isset;
    [Serializable]
    public struct Isset {
      public bool token;
      public bool raceDetails;
      public bool cheatWin;
    }

    /// <summary>
    /// Token must arrive as String, RaceDetails as Struct and CheatWin as Bool. Other types and
    /// unknown IDs are skipped, which leaves that property unflagged.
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
              RaceDetails = new RaceDetails();
              RaceDetails.Read(iprot);
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 3:
            if (field.Type == TType.Bool) {
              CheatWin = iprot.ReadBool();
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
      TStruct struc = new TStruct("CarSeriesRaceEndRequest");
      oprot.WriteStructBegin(struc);
      TField field = new TField();
      // Token is written only when it is flagged and non-null. An empty string is still written.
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
      // Written whenever flagged, so an explicitly assigned false goes on the wire while an
      // unassigned value does not.
      if (__isset.cheatWin) {
        field.Name = "cheatWin";
        field.Type = TType.Bool;
        field.ID = 3;
        oprot.WriteFieldBegin(field);
        oprot.WriteBool(CheatWin);
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    public override bool Equals(object that) {
      var other = that as CarSeriesRaceEndRequest;
      if (other == null) return false;
      if (ReferenceEquals(this, other)) return true;
      // Token compares by string value through System.Object.Equals, and a flagged null equals
      // another flagged null.
      return ((__isset.token == other.__isset.token) && ((!__isset.token) || (System.Object.Equals(Token, other.Token))))
        && ((__isset.raceDetails == other.__isset.raceDetails) && ((!__isset.raceDetails) || (System.Object.Equals(RaceDetails, other.RaceDetails))))
        && ((__isset.cheatWin == other.__isset.cheatWin) && ((!__isset.cheatWin) || (System.Object.Equals(CheatWin, other.CheatWin))));
    }

    public override int GetHashCode() {
      int hashcode = 0;
      unchecked {
        // Folds the fields in ID order, multiplying by 397 and XORing, with unflagged fields
        // adding 0. A flagged Token or RaceDetails must be non-null, because its GetHashCode is
        // called directly.
        hashcode = (hashcode * 397) ^ (!__isset.token ? 0 : Token.GetHashCode());
        hashcode = (hashcode * 397) ^ (!__isset.raceDetails ? 0 : RaceDetails.GetHashCode());
        hashcode = (hashcode * 397) ^ (!__isset.cheatWin ? 0 : CheatWin.GetHashCode());
      }
      return hashcode;
    }

    /// <summary>
    /// Fields appear in ID order separated by commas, and only when flagged. With nothing set the
    /// output is CarSeriesRaceEndRequest().
    /// </summary>
    public override string ToString() {
      var __sb = new TStringBuilder("CarSeriesRaceEndRequest(");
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
      if (__isset.cheatWin) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("CheatWin: ");
        __sb.Append(CheatWin);
      }
      __sb.Append(")");
      return __sb.ToString();
    }

  }

}
