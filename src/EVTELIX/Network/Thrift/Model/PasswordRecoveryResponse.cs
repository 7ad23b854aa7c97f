/*
 * Carries one flag telling whether an email was sent, plus a record of whether that flag was
 * assigned at all. Read takes it from a Thrift stream only when it arrives as Bool. Write sends it
 * only when assigned, so a missing field and an explicit false stay apart.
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
  public partial class PasswordRecoveryResponse : TBase
  {
    private bool _emailSent;

    public PasswordRecoveryResponse() {
    }

    /// <summary>
    /// Setting false still raises the flag, so Write emits an explicit false.
    /// </summary>
    public bool EmailSent {
      get { return _emailSent; }
      set { __isset.emailSent = true; this._emailSent = value; }
    }


    public Isset __isset;
    [Serializable]
    public struct Isset {
      public bool emailSent;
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
          // A non-Bool value under ID 1 is skipped and leaves EmailSent and its flag as they were.
          case 1:
            if (field.Type == TType.Bool) {
              EmailSent = iprot.ReadBool();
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
      TStruct struc = new TStruct("PasswordRecoveryResponse");
      oprot.WriteStructBegin(struc);
      TField field = new TField();
      if (__isset.emailSent) {
        field.Name = "emailSent";
        field.Type = TType.Bool;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        oprot.WriteBool(EmailSent);
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    /// <summary>
    /// Set-to-false and unset are unequal, because the flags are compared before the values.
    /// </summary>
    public override bool Equals(object that) {
      var other = that as PasswordRecoveryResponse;
      if (other == null) return false;
      if (ReferenceEquals(this, other)) return true;
      return ((__isset.emailSent == other.__isset.emailSent) && ((!__isset.emailSent) || (System.Object.Equals(EmailSent, other.EmailSent))));
    }

    /// <summary>
    /// A set true hashes to 1, while a set false and an unset field both hash to 0. Equals still
    /// tells those two apart.
    /// </summary>
    public override int GetHashCode() {
      int hashcode = 0;
      unchecked {
        hashcode = (hashcode * 397) ^ (!__isset.emailSent ? 0 : EmailSent.GetHashCode());
      }
      return hashcode;
    }

    public override string ToString() {
      var __sb = new TStringBuilder("PasswordRecoveryResponse(");
      bool __first = true;
      if (__isset.emailSent) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("EmailSent: ");
        __sb.Append(EmailSent);
      }
      __sb.Append(")");
      return __sb.ToString();
    }

  }

}
