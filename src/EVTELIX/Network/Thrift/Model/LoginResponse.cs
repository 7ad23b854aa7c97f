/*
 * Holds a reply made of an error code, a nested PrivacyPolicy struct and a 64-bit user id,
 * exchanged over a Thrift protocol under field IDs 1 to 3. Setters mark the matching __isset flag,
 * and every other member relies on those flags, so a field is present only once assigned. Read
 * hands the nested struct to PrivacyPolicy.Read on the same protocol, positioned at its struct
 * start. Write calls PrivacyPolicy.Write between its own field begin and end markers, so both
 * sides depend on PrivacyPolicy's layout.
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
  public partial class LoginResponse : TBase
  {
    private ResponseError _error;
    private PrivacyPolicy _privacyPolicy;
    private long _userId;

    public LoginResponse() {
    }

    public ResponseError Error {
      get { return _error; }
      set { __isset.error = true; this._error = value; }
    }

    public PrivacyPolicy PrivacyPolicy {
      get { return _privacyPolicy; }
      set { __isset.privacyPolicy = true; this._privacyPolicy = value; }
    }

    public long UserId {
      get { return _userId; }
      set { __isset.userId = true; this._userId = value; }
    }


    /// <summary>
    /// One flag per field, raised only by the property setters; Write, Equals, GetHashCode and
    /// ToString read these flags to decide presence.
    /// </summary>
    public Isset __isset;
    [Serializable]
    public struct Isset {
      public bool error;
      public bool privacyPolicy;
      public bool userId;
    }

    public void Read (TProtocol iprot)
    {
      iprot.ReadStructBegin();
      while (true)
      {
        TField field = iprot.ReadFieldBegin();
        // Any field other than Stop is handled by ID below, so fields may come in any order.
        if (field.Type == TType.Stop) { 
          break;
        }
        switch (field.ID)
        {
          case 1:
            if (field.Type == TType.I32) {
              // The error arrives as an int32 and is cast straight to ResponseError, with no range
              // check.
              Error = (ResponseError)iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 2:
            if (field.Type == TType.Struct) {
              // A new PrivacyPolicy is created on every read and fills itself from the stream,
              // consuming exactly its own struct before control returns here.
              PrivacyPolicy = new PrivacyPolicy();
              PrivacyPolicy.Read(iprot);
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 3:
            if (field.Type == TType.I64) {
              // UserId is int64 on the wire; a field 3 sent with any other type, such as I32, is
              // skipped rather than widened.
              UserId = iprot.ReadI64();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          default: 
            // Unknown IDs are skipped, so a newer sender's extra fields do not break this reader.
            TProtocolUtil.Skip(iprot, field.Type);
            break;
        }
        iprot.ReadFieldEnd();
      }
      iprot.ReadStructEnd();
    }

    public void Write(TProtocol oprot) {
      TStruct struc = new TStruct("LoginResponse");
      oprot.WriteStructBegin(struc);
      TField field = new TField();
      if (__isset.error) {
        field.Name = "error";
        field.Type = TType.I32;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        // The enum is sent as its int value, mirroring the cast on read.
        oprot.WriteI32((int)Error);
        oprot.WriteFieldEnd();
      }
      // The nested struct is written only when it is both non-null and flagged; a null value drops
      // field 2 entirely.
      if (PrivacyPolicy != null && __isset.privacyPolicy) {
        field.Name = "privacyPolicy";
        field.Type = TType.Struct;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        PrivacyPolicy.Write(oprot);
        oprot.WriteFieldEnd();
      }
      if (__isset.userId) {
        field.Name = "userId";
        field.Type = TType.I64;
        field.ID = 3;
        oprot.WriteFieldBegin(field);
        oprot.WriteI64(UserId);
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    public override bool Equals(object that) {
      var other = that as LoginResponse;
      if (other == null) return false;
      if (ReferenceEquals(this, other)) return true;
      // Presence flags must match first; only fields present on both sides are then compared by
      // value. PrivacyPolicy uses its own Equals through System.Object.Equals.
      return ((__isset.error == other.__isset.error) && ((!__isset.error) || (System.Object.Equals(Error, other.Error))))
        && ((__isset.privacyPolicy == other.__isset.privacyPolicy) && ((!__isset.privacyPolicy) || (System.Object.Equals(PrivacyPolicy, other.PrivacyPolicy))))
        && ((__isset.userId == other.__isset.userId) && ((!__isset.userId) || (System.Object.Equals(UserId, other.UserId))));
    }

    public override int GetHashCode() {
      int hashcode = 0;
      unchecked {
        // Each field is folded in with multiply-by-397 and xor, and absent fields add 0, so the
        // same values in different fields give different hashes.
        hashcode = (hashcode * 397) ^ (!__isset.error ? 0 : Error.GetHashCode());
        hashcode = (hashcode * 397) ^ (!__isset.privacyPolicy ? 0 : PrivacyPolicy.GetHashCode());
        hashcode = (hashcode * 397) ^ (!__isset.userId ? 0 : UserId.GetHashCode());
      }
      return hashcode;
    }

    public override string ToString() {
      var __sb = new TStringBuilder("LoginResponse(");
      bool __first = true;
      if (__isset.error) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("Error: ");
        __sb.Append(Error);
      }
      if (PrivacyPolicy != null && __isset.privacyPolicy) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("PrivacyPolicy: ");
        // PrivacyPolicy prints through its own ToString.
        __sb.Append(PrivacyPolicy== null ? "<null>" : PrivacyPolicy.ToString());
      }
      if (__isset.userId) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("UserId: ");
        __sb.Append(UserId);
      }
      __sb.Append(")");
      return __sb.ToString();
    }

  }

}
