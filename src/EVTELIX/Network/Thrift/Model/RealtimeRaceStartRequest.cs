/*
 * Carries a single token as an Apache Thrift struct with field ID 1. Read accepts the token only
 * when its wire type is string and skips every other field. Write emits it only when Token is both
 * set and non-null, then writes the stop marker.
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
  public partial class RealtimeRaceStartRequest : TBase
  {
    private string _token;

    public RealtimeRaceStartRequest() {
    }

    public string Token {
      get { return _token; }
      // Setting Token, even to null, marks it present; a null Token is still omitted from Write
      // output.
      set { __isset.token = true; this._token = value; }
    }


    public Isset __isset;
    [Serializable]
    public struct Isset {
      public bool token;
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
            if (field.Type == TType.String) {
              // If field 1 arrives with a non-string type, it is skipped and Token stays unset.
              Token = iprot.ReadString();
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
      TStruct struc = new TStruct("RealtimeRaceStartRequest");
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
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    public override bool Equals(object that) {
      var other = that as RealtimeRaceStartRequest;
      if (other == null) return false;
      if (ReferenceEquals(this, other)) return true;
      // The two are equal when Token is unset on both sides, or set on both with equal strings as
      // judged by System.Object.Equals, which also treats two nulls as equal.
      return ((__isset.token == other.__isset.token) && ((!__isset.token) || (System.Object.Equals(Token, other.Token))));
    }

    public override int GetHashCode() {
      int hashcode = 0;
      unchecked {
        // With the flag set, the result is 0 XOR the string's hash, which is simply the token's
        // own hash code.
        hashcode = (hashcode * 397) ^ (!__isset.token ? 0 : Token.GetHashCode());
      }
      return hashcode;
    }

    public override string ToString() {
      var __sb = new TStringBuilder("RealtimeRaceStartRequest(");
      bool __first = true;
      if (Token != null && __isset.token) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("Token: ");
        __sb.Append(Token);
      }
      __sb.Append(")");
      return __sb.ToString();
    }

  }

}
