/*
 * Pairs a 64-bit Id with a byte array PasswordHash as Thrift fields 1 and 2, and moves them over a
 * TProtocol. Binary data travels under the String wire type. Read therefore accepts field 2 only
 * with that type and decodes it with ReadBinary, while Write uses WriteBinary. Setters raise
 * __isset flags, and Write skips PasswordHash when it is null, even if it is flagged.
 */
using System;
using System.Collections.Generic;
using Thrift;
using Thrift.Collections;
using Thrift.Protocol;
using Thrift.Transport;

namespace EVTELIX.Client.Thrift.Model
{
  using EVTELIX.Network.Thrift.Model;

  [Serializable]
  public partial class ProfileCredentialsData : TBase
  {
    private long _id;
    /// <summary>
    /// The setter stores the array reference it is given; nothing in this class copies it.
    /// </summary>
    private byte[] _passwordHash;

    public ProfileCredentialsData() {
    }

    public long Id {
      get { return _id; }
      set { __isset.id = true; this._id = value; }
    }

    public byte[] PasswordHash {
      get { return _passwordHash; }
      set { __isset.passwordHash = true; this._passwordHash = value; }
    }


    public Isset __isset;
    [Serializable]
    public struct Isset {
      public bool id;
      public bool passwordHash;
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
            // Id must arrive as I64; a different wire type is skipped, leaving Id and its flag
            // unchanged.
            if (field.Type == TType.I64) {
              Id = iprot.ReadI64();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 2:
            // String is the Thrift wire type for binary, which is why this branch reads bytes
            // rather than text.
            if (field.Type == TType.String) {
              PasswordHash = iprot.ReadBinary();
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
      TStruct struc = new TStruct("ProfileCredentialsData");
      oprot.WriteStructBegin(struc);
      TField field = new TField();
      // Id is written whenever flagged, so an explicitly set 0 is still sent.
      if (__isset.id) {
        field.Name = "id";
        field.Type = TType.I64;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        oprot.WriteI64(Id);
        oprot.WriteFieldEnd();
      }
      if (PasswordHash != null && __isset.passwordHash) {
        field.Name = "passwordHash";
        field.Type = TType.String;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        oprot.WriteBinary(PasswordHash);
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    public override bool Equals(object that) {
      var other = that as ProfileCredentialsData;
      if (other == null) return false;
      if (ReferenceEquals(this, other)) return true;
      // Field 2 is compared with System.Object.Equals on the two arrays, and only when both sides
      // flag it.
      return ((__isset.id == other.__isset.id) && ((!__isset.id) || (System.Object.Equals(Id, other.Id))))
        && ((__isset.passwordHash == other.__isset.passwordHash) && ((!__isset.passwordHash) || (System.Object.Equals(PasswordHash, other.PasswordHash))));
    }

    public override int GetHashCode() {
      int hashcode = 0;
      unchecked {
        // Long.GetHashCode folds the high and low 32 bits together, so Id 1 hashes to 1, and the
        // unset PasswordHash step then gives 397.
        hashcode = (hashcode * 397) ^ (!__isset.id ? 0 : Id.GetHashCode());
        hashcode = (hashcode * 397) ^ (!__isset.passwordHash ? 0 : PasswordHash.GetHashCode());
      }
      return hashcode;
    }

    public override string ToString() {
      var __sb = new TStringBuilder("ProfileCredentialsData(");
      bool __first = true;
      if (__isset.id) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("Id: ");
        __sb.Append(Id);
      }
      if (PasswordHash != null && __isset.passwordHash) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("PasswordHash: ");
        __sb.Append(PasswordHash);
      }
      __sb.Append(")");
      return __sb.ToString();
    }

  }

}
