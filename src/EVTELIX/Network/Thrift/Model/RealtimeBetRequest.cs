/*
 * Request message holding a Token string and a RealtimeBetRequestType, exchanged as Thrift fields
 * 1 (string) and 2 (I32). As in the other models, the property setters record presence in __isset,
 * and Write, Equals, GetHashCode and ToString all check those flags. The enum travels as its
 * underlying integer and is cast on both sides.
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
  public partial class RealtimeBetRequest : TBase
  {
    private string _token;
    private RealtimeBetRequestType _type;

    public RealtimeBetRequest() {
    }

    public string Token {
      get { return _token; }
      set { __isset.token = true; this._token = value; }
    }

    public RealtimeBetRequestType Type {
      get { return _type; }
      set { __isset.type = true; this._type = value; }
    }


    /// <summary>
    /// Assigning null through Token still sets the flag. Write and ToString then leave the token
    /// out, because they also test for null.
    /// </summary>
    public Isset __isset;
    [Serializable]
    public struct Isset {
      public bool token;
      public bool type;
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
              Token = iprot.ReadString();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 2:
            if (field.Type == TType.I32) {
              // The integer is cast without a range check, so a number not defined in
              // RealtimeBetRequestType is still stored in Type as a raw value.
              Type = (RealtimeBetRequestType)iprot.ReadI32();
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
      TStruct struc = new TStruct("RealtimeBetRequest");
      oprot.WriteStructBegin(struc);
      TField field = new TField();
      // Both conditions are needed here, because the flag alone would pass a null token to
      // WriteString.
      if (Token != null && __isset.token) {
        field.Name = "token";
        field.Type = TType.String;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(Token);
        oprot.WriteFieldEnd();
      }
      if (__isset.type) {
        field.Name = "type";
        field.Type = TType.I32;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32((int)Type);
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    public override bool Equals(object that) {
      var other = that as RealtimeBetRequest;
      if (other == null) return false;
      if (ReferenceEquals(this, other)) return true;
      // Object.Equals handles null on either side and otherwise uses string value equality. So two
      // requests with the same token text and the same type are equal.
      return ((__isset.token == other.__isset.token) && ((!__isset.token) || (System.Object.Equals(Token, other.Token))))
        && ((__isset.type == other.__isset.type) && ((!__isset.type) || (System.Object.Equals(Type, other.Type))));
    }

    public override int GetHashCode() {
      int hashcode = 0;
      unchecked {
        hashcode = (hashcode * 397) ^ (!__isset.token ? 0 : Token.GetHashCode());
        hashcode = (hashcode * 397) ^ (!__isset.type ? 0 : Type.GetHashCode());
      }
      return hashcode;
    }

    public override string ToString() {
      var __sb = new TStringBuilder("RealtimeBetRequest(");
      bool __first = true;
      if (Token != null && __isset.token) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("Token: ");
        __sb.Append(Token);
      }
      if (__isset.type) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("Type: ");
        // Appending the enum prints its name when the value is defined, and its number otherwise.
        __sb.Append(Type);
      }
      __sb.Append(")");
      return __sb.ToString();
    }

  }

}
