/*
 * Holds a Thrift struct for a receipt with three optional fields: a string OriginalXml, a
 * PurchaseSource enum value and a nested SpecialOffer struct. Read dispatches on field IDs 1 to 3:
 * it reads the string directly, reads the enum as a 32-bit integer and casts it, and hands the
 * nested struct to SpecialOffer.Read. Write mirrors that layout. Reference fields are written only
 * when both flagged and non-null, while the enum is written whenever flagged.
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
  public partial class WindowsStoreReceipt : TBase
  {
    /// <summary>
    /// The XML text is held as a plain string; this struct does not parse or check it.
    /// </summary>
    private string _originalXml;
    private PurchaseSource _source;
    private SpecialOffer _specialOffer;

    public WindowsStoreReceipt() {
    }

    public string OriginalXml {
      get { return _originalXml; }
      set { __isset.originalXml = true; this._originalXml = value; }
    }

    /// <summary>
    /// The enum is sent on the wire as its underlying integer.
    /// </summary>
    public PurchaseSource Source {
      get { return _source; }
      set { __isset.source = true; this._source = value; }
    }

    public SpecialOffer SpecialOffer {
      get { return _specialOffer; }
      set { __isset.specialOffer = true; this._specialOffer = value; }
    }


    public Isset __isset;
    [Serializable]
    public struct Isset {
      public bool originalXml;
      public bool source;
      public bool specialOffer;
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
              // The string is read only when the wire type is String; any other type is skipped.
              OriginalXml = iprot.ReadString();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 2:
            if (field.Type == TType.I32) {
              // The integer is cast straight to PurchaseSource, so a number with no named member
              // is kept as an unnamed value.
              Source = (PurchaseSource)iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 3:
            if (field.Type == TType.Struct) {
              // A new SpecialOffer is created for each occurrence, and its own Read consumes the
              // nested struct up to its stop marker.
              SpecialOffer = new SpecialOffer();
              SpecialOffer.Read(iprot);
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
      TStruct struc = new TStruct("WindowsStoreReceipt");
      oprot.WriteStructBegin(struc);
      TField field = new TField();
      // A flagged but null string is left out, so the receiver sees field 1 as absent.
      if (OriginalXml != null && __isset.originalXml) {
        field.Name = "originalXml";
        field.Type = TType.String;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(OriginalXml);
        oprot.WriteFieldEnd();
      }
      if (__isset.source) {
        field.Name = "source";
        field.Type = TType.I32;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        // The cast back to int gives the same number that Read cast from, so the value survives a
        // round trip unchanged.
        oprot.WriteI32((int)Source);
        oprot.WriteFieldEnd();
      }
      if (SpecialOffer != null && __isset.specialOffer) {
        field.Name = "specialOffer";
        field.Type = TType.Struct;
        field.ID = 3;
        oprot.WriteFieldBegin(field);
        SpecialOffer.Write(oprot);
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    public override bool Equals(object that) {
      var other = that as WindowsStoreReceipt;
      if (other == null) return false;
      if (ReferenceEquals(this, other)) return true;
      // The string is compared by value, the enum by value and the nested offer through its own
      // Equals, each only when flagged on both sides.
      return ((__isset.originalXml == other.__isset.originalXml) && ((!__isset.originalXml) || (System.Object.Equals(OriginalXml, other.OriginalXml))))
        && ((__isset.source == other.__isset.source) && ((!__isset.source) || (System.Object.Equals(Source, other.Source))))
        && ((__isset.specialOffer == other.__isset.specialOffer) && ((!__isset.specialOffer) || (System.Object.Equals(SpecialOffer, other.SpecialOffer))));
    }

    public override int GetHashCode() {
      int hashcode = 0;
      unchecked {
        // The three fields are folded in order with the 397 multiplier, and each unset field adds
        // 0.
        hashcode = (hashcode * 397) ^ (!__isset.originalXml ? 0 : OriginalXml.GetHashCode());
        hashcode = (hashcode * 397) ^ (!__isset.source ? 0 : Source.GetHashCode());
        hashcode = (hashcode * 397) ^ (!__isset.specialOffer ? 0 : SpecialOffer.GetHashCode());
      }
      return hashcode;
    }

    public override string ToString() {
      var __sb = new TStringBuilder("WindowsStoreReceipt(");
      bool __first = true;
      // ToString follows the same null and flag checks as Write, so it shows exactly the fields
      // that Write would send.
      if (OriginalXml != null && __isset.originalXml) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("OriginalXml: ");
        __sb.Append(OriginalXml);
      }
      if (__isset.source) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("Source: ");
        __sb.Append(Source);
      }
      if (SpecialOffer != null && __isset.specialOffer) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("SpecialOffer: ");
        __sb.Append(SpecialOffer== null ? "<null>" : SpecialOffer.ToString());
      }
      __sb.Append(")");
      return __sb.ToString();
    }

  }

}
