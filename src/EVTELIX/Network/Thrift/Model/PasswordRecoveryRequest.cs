/*
 * Wraps a username-or-email string and a Language value for a Thrift message, and records for each
 * field whether it was assigned. Read copies fields from the protocol through the setters until
 * the stop marker. Write sends only flagged fields, and Equals, GetHashCode and ToString consider
 * only flagged fields.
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
  public partial class PasswordRecoveryRequest : TBase
  {
    private string _usernameOrEmail;
    private Language _language;

    public PasswordRecoveryRequest() {
    }

    /// <summary>
    /// Assigning null still sets the flag. Write and ToString then leave the field out, while
    /// Equals still counts it as set.
    /// </summary>
    public string UsernameOrEmail {
      get { return _usernameOrEmail; }
      set { __isset.usernameOrEmail = true; this._usernameOrEmail = value; }
    }

    public Language Language {
      get { return _language; }
      set { __isset.language = true; this._language = value; }
    }


    public Isset __isset;
    [Serializable]
    public struct Isset {
      public bool usernameOrEmail;
      public bool language;
    }

    /// <summary>
    /// The string must arrive as TType.String and the language as I32. Anything else is skipped, so
    /// the following fields can still be read.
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
              UsernameOrEmail = iprot.ReadString();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 2:
            if (field.Type == TType.I32) {
              // The integer is cast to Language without a range check, so a number with no named
              // member is kept as it is.
              Language = (Language)iprot.ReadI32();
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
      TStruct struc = new TStruct("PasswordRecoveryRequest");
      oprot.WriteStructBegin(struc);
      TField field = new TField();
      // Only the string needs the null check. Language is a value type and is written whenever it
      // is flagged, including 0.
      if (UsernameOrEmail != null && __isset.usernameOrEmail) {
        field.Name = "usernameOrEmail";
        field.Type = TType.String;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(UsernameOrEmail);
        oprot.WriteFieldEnd();
      }
      if (__isset.language) {
        field.Name = "language";
        field.Type = TType.I32;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32((int)Language);
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    /// <summary>
    /// Strings are compared with string equality, which is ordinal and case-sensitive, so different
    /// capitalisation makes two requests unequal.
    /// </summary>
    public override bool Equals(object that) {
      var other = that as PasswordRecoveryRequest;
      if (other == null) return false;
      if (ReferenceEquals(this, other)) return true;
      return ((__isset.usernameOrEmail == other.__isset.usernameOrEmail) && ((!__isset.usernameOrEmail) || (System.Object.Equals(UsernameOrEmail, other.UsernameOrEmail))))
        && ((__isset.language == other.__isset.language) && ((!__isset.language) || (System.Object.Equals(Language, other.Language))));
    }

    public override int GetHashCode() {
      int hashcode = 0;
      unchecked {
        // An unflagged field adds 0 before the multiply-by-397 step for the next field.
        hashcode = (hashcode * 397) ^ (!__isset.usernameOrEmail ? 0 : UsernameOrEmail.GetHashCode());
        hashcode = (hashcode * 397) ^ (!__isset.language ? 0 : Language.GetHashCode());
      }
      return hashcode;
    }

    public override string ToString() {
      var __sb = new TStringBuilder("PasswordRecoveryRequest(");
      bool __first = true;
      if (UsernameOrEmail != null && __isset.usernameOrEmail) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("UsernameOrEmail: ");
        __sb.Append(UsernameOrEmail);
      }
      if (__isset.language) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("Language: ");
        __sb.Append(Language);
      }
      __sb.Append(")");
      return __sb.ToString();
    }

  }

}
