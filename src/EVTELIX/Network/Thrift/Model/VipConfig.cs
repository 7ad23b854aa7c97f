/*
 * Holds a Thrift struct pairing a 32-bit LastModified value with a nested VipStatusPurchaseConfig,
 * and reads and writes both through a TProtocol. The nested struct is parsed and written by its
 * own Read and Write, which bracket it with their own struct markers. Presence of each field is
 * tracked in __isset by the setters and honoured by Write, Equals, GetHashCode and ToString.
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
  public partial class VipConfig : TBase
  {
    /// <summary>
    /// Kept as a plain int and sent as I32; this struct gives it no unit or conversion.
    /// </summary>
    private int _lastModified;
    private VipStatusPurchaseConfig _vipStatusPurchase;

    public VipConfig() {
    }

    public int LastModified {
      get { return _lastModified; }
      set { __isset.lastModified = true; this._lastModified = value; }
    }

    /// <summary>
    /// Setting this to null still flags it, but Write and ToString then leave it out.
    /// </summary>
    public VipStatusPurchaseConfig VipStatusPurchase {
      get { return _vipStatusPurchase; }
      set { __isset.vipStatusPurchase = true; this._vipStatusPurchase = value; }
    }


    public Isset __isset;
    [Serializable]
    public struct Isset {
      public bool lastModified;
      public bool vipStatusPurchase;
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
            if (field.Type == TType.I32) {
              LastModified = iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 2:
            if (field.Type == TType.Struct) {
              // Each occurrence of field 2 builds a new instance. The nested Read consumes
              // everything up to its own stop marker, so this outer loop resumes at the next outer
              // field.
              VipStatusPurchase = new VipStatusPurchaseConfig();
              VipStatusPurchase.Read(iprot);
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
      TStruct struc = new TStruct("VipConfig");
      oprot.WriteStructBegin(struc);
      TField field = new TField();
      if (__isset.lastModified) {
        field.Name = "lastModified";
        field.Type = TType.I32;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(LastModified);
        oprot.WriteFieldEnd();
      }
      // The null check comes before the flag check, so a flagged null struct is omitted instead of
      // being written.
      if (VipStatusPurchase != null && __isset.vipStatusPurchase) {
        field.Name = "vipStatusPurchase";
        field.Type = TType.Struct;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        // The nested Write emits its own struct begin, its fields and its stop marker inside this
        // field.
        VipStatusPurchase.Write(oprot);
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    public override bool Equals(object that) {
      var other = that as VipConfig;
      if (other == null) return false;
      if (ReferenceEquals(this, other)) return true;
      // The nested struct is compared through its own Equals override, which in turn compares the
      // purchase lists element by element.
      return ((__isset.lastModified == other.__isset.lastModified) && ((!__isset.lastModified) || (System.Object.Equals(LastModified, other.LastModified))))
        && ((__isset.vipStatusPurchase == other.__isset.vipStatusPurchase) && ((!__isset.vipStatusPurchase) || (System.Object.Equals(VipStatusPurchase, other.VipStatusPurchase))));
    }

    public override int GetHashCode() {
      int hashcode = 0;
      unchecked {
        hashcode = (hashcode * 397) ^ (!__isset.lastModified ? 0 : LastModified.GetHashCode());
        // The nested value's own hash is mixed in, so equal nested configs give equal outer
        // hashes.
        hashcode = (hashcode * 397) ^ (!__isset.vipStatusPurchase ? 0 : VipStatusPurchase.GetHashCode());
      }
      return hashcode;
    }

    public override string ToString() {
      var __sb = new TStringBuilder("VipConfig(");
      bool __first = true;
      if (__isset.lastModified) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("LastModified: ");
        __sb.Append(LastModified);
      }
      if (VipStatusPurchase != null && __isset.vipStatusPurchase) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("VipStatusPurchase: ");
        // The null check can never be true here, because the enclosing condition already requires
        // a non-null value.
        __sb.Append(VipStatusPurchase== null ? "<null>" : VipStatusPurchase.ToString());
      }
      __sb.Append(")");
      return __sb.ToString();
    }

  }

}
