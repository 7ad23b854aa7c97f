/*
 * Describes one offer as nine optional fields and moves it through a Thrift protocol. The fields
 * are a string Id, an OfferType, two 64-bit and one 32-bit integer, a OneTime flag and three
 * nested offer structs. Property setters raise flags in __isset. Those flags, plus a null check
 * for the string and struct fields, decide what Write sends and ToString prints, while Equals and
 * GetHashCode look at the flags alone. Read decodes fields in any order by ID through the same
 * setters, so a decoded offer has flags only for fields that arrived with their expected wire
 * type. Nothing here ties the three nested offers together; any combination may be present.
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
  public partial class SpecialOffer : TBase
  {
    /// <summary>
    /// Unset backing fields keep their defaults: null for _id and the nested offers, 0 for numbers
    /// and false for _oneTime.
    /// </summary>
    private string _id;
    private OfferType _type;
    private long _activationTime;
    private int _expirationTime;
    private bool _oneTime;
    private InAppPurchaseOffer _inAppPurchaseOffer;
    private BlueprintOffer _blueprintOffer;
    private CarOffer _carOffer;
    private long _creationTime;

    public SpecialOffer() {
    }

    /// <summary>
    /// Setting Id to null still raises its flag, yet Write and ToString skip a null Id, so the flag
    /// alone does not guarantee that field 1 is sent.
    /// </summary>
    public string Id {
      get { return _id; }
      set { __isset.id = true; this._id = value; }
    }

    public OfferType Type {
      get { return _type; }
      set { __isset.type = true; this._type = value; }
    }

    public long ActivationTime {
      get { return _activationTime; }
      set { __isset.activationTime = true; this._activationTime = value; }
    }

    /// <summary>
    /// ExpirationTime travels as a 32-bit I32, unlike the 64-bit fields 3 and 9. Changing its type
    /// means changing both Read and Write to match.
    /// </summary>
    public int ExpirationTime {
      get { return _expirationTime; }
      set { __isset.expirationTime = true; this._expirationTime = value; }
    }

    /// <summary>
    /// Because a flag, not the value, marks presence, OneTime = false is sent as field 5. An
    /// untouched OneTime sends nothing, even though it also reads false.
    /// </summary>
    public bool OneTime {
      get { return _oneTime; }
      set { __isset.oneTime = true; this._oneTime = value; }
    }

    public InAppPurchaseOffer InAppPurchaseOffer {
      get { return _inAppPurchaseOffer; }
      set { __isset.inAppPurchaseOffer = true; this._inAppPurchaseOffer = value; }
    }

    public BlueprintOffer BlueprintOffer {
      get { return _blueprintOffer; }
      set { __isset.blueprintOffer = true; this._blueprintOffer = value; }
    }

    public CarOffer CarOffer {
      get { return _carOffer; }
      set { __isset.carOffer = true; this._carOffer = value; }
    }

    public long CreationTime {
      get { return _creationTime; }
      set { __isset.creationTime = true; this._creationTime = value; }
    }


    /// <summary>
    /// Public presence flags, all false on construction. Clearing one hides its value from Write,
    /// Equals, GetHashCode and ToString without erasing it.
    /// </summary>
    public Isset __isset;
    [Serializable]
    public struct Isset {
      public bool id;
      public bool type;
      public bool activationTime;
      public bool expirationTime;
      public bool oneTime;
      public bool inAppPurchaseOffer;
      public bool blueprintOffer;
      public bool carOffer;
      public bool creationTime;
    }

    /// <summary>
    /// Loops until the stop marker, matching each field by ID and expected wire type; mismatches
    /// and unknown IDs are skipped so the stream stays aligned. Read never resets flags, so fields
    /// absent from the stream keep any values set earlier on this instance.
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
            // Only the String wire type is accepted for Id; a peer sending field 1 as another type
            // leaves Id unset.
            if (field.Type == TType.String) {
              Id = iprot.ReadString();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 2:
            if (field.Type == TType.I32) {
              // OfferType travels as a plain int, cast here and cast back to int in Write.
              Type = (OfferType)iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 3:
            if (field.Type == TType.I64) {
              ActivationTime = iprot.ReadI64();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 4:
            if (field.Type == TType.I32) {
              ExpirationTime = iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 5:
            if (field.Type == TType.Bool) {
              OneTime = iprot.ReadBool();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 6:
            // Each nested offer is a new instance that decodes itself from the same protocol,
            // replacing whatever object the property held.
            if (field.Type == TType.Struct) {
              InAppPurchaseOffer = new InAppPurchaseOffer();
              InAppPurchaseOffer.Read(iprot);
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 7:
            if (field.Type == TType.Struct) {
              BlueprintOffer = new BlueprintOffer();
              BlueprintOffer.Read(iprot);
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 8:
            if (field.Type == TType.Struct) {
              CarOffer = new CarOffer();
              CarOffer.Read(iprot);
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 9:
            if (field.Type == TType.I64) {
              CreationTime = iprot.ReadI64();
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
    /// Emits flagged fields in ascending ID order. Id and the three nested offers also need a
    /// non-null reference, while the value fields go out on the flag alone. The stop marker at the
    /// end is what lets Read's loop finish.
    /// </summary>
    public void Write(TProtocol oprot) {
      TStruct struc = new TStruct("SpecialOffer");
      oprot.WriteStructBegin(struc);
      // The single TField is overwritten in every block, so each block sets Name, Type and ID
      // before WriteFieldBegin.
      TField field = new TField();
      // The null check comes first, so a flagged but null Id is left out rather than passed to
      // WriteString.
      if (Id != null && __isset.id) {
        field.Name = "id";
        field.Type = TType.String;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(Id);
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
      if (__isset.activationTime) {
        field.Name = "activationTime";
        field.Type = TType.I64;
        field.ID = 3;
        oprot.WriteFieldBegin(field);
        oprot.WriteI64(ActivationTime);
        oprot.WriteFieldEnd();
      }
      if (__isset.expirationTime) {
        field.Name = "expirationTime";
        field.Type = TType.I32;
        field.ID = 4;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(ExpirationTime);
        oprot.WriteFieldEnd();
      }
      if (__isset.oneTime) {
        field.Name = "oneTime";
        field.Type = TType.Bool;
        field.ID = 5;
        oprot.WriteFieldBegin(field);
        oprot.WriteBool(OneTime);
        oprot.WriteFieldEnd();
      }
      if (InAppPurchaseOffer != null && __isset.inAppPurchaseOffer) {
        field.Name = "inAppPurchaseOffer";
        field.Type = TType.Struct;
        field.ID = 6;
        oprot.WriteFieldBegin(field);
        InAppPurchaseOffer.Write(oprot);
        oprot.WriteFieldEnd();
      }
      if (BlueprintOffer != null && __isset.blueprintOffer) {
        field.Name = "blueprintOffer";
        field.Type = TType.Struct;
        field.ID = 7;
        oprot.WriteFieldBegin(field);
        BlueprintOffer.Write(oprot);
        oprot.WriteFieldEnd();
      }
      if (CarOffer != null && __isset.carOffer) {
        field.Name = "carOffer";
        field.Type = TType.Struct;
        field.ID = 8;
        oprot.WriteFieldBegin(field);
        CarOffer.Write(oprot);
        oprot.WriteFieldEnd();
      }
      if (__isset.creationTime) {
        field.Name = "creationTime";
        field.Type = TType.I64;
        field.ID = 9;
        oprot.WriteFieldBegin(field);
        oprot.WriteI64(CreationTime);
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    /// <summary>
    /// Equal when every flag matches and each flagged field has equal values. System.Object.Equals
    /// handles a null Id or null nested offer on either side, so an Id set to null on both sides
    /// compares equal.
    /// </summary>
    public override bool Equals(object that) {
      var other = that as SpecialOffer;
      if (other == null) return false;
      if (ReferenceEquals(this, other)) return true;
      return ((__isset.id == other.__isset.id) && ((!__isset.id) || (System.Object.Equals(Id, other.Id))))
        && ((__isset.type == other.__isset.type) && ((!__isset.type) || (System.Object.Equals(Type, other.Type))))
        && ((__isset.activationTime == other.__isset.activationTime) && ((!__isset.activationTime) || (System.Object.Equals(ActivationTime, other.ActivationTime))))
        && ((__isset.expirationTime == other.__isset.expirationTime) && ((!__isset.expirationTime) || (System.Object.Equals(ExpirationTime, other.ExpirationTime))))
        && ((__isset.oneTime == other.__isset.oneTime) && ((!__isset.oneTime) || (System.Object.Equals(OneTime, other.OneTime))))
        && ((__isset.inAppPurchaseOffer == other.__isset.inAppPurchaseOffer) && ((!__isset.inAppPurchaseOffer) || (System.Object.Equals(InAppPurchaseOffer, other.InAppPurchaseOffer))))
        && ((__isset.blueprintOffer == other.__isset.blueprintOffer) && ((!__isset.blueprintOffer) || (System.Object.Equals(BlueprintOffer, other.BlueprintOffer))))
        && ((__isset.carOffer == other.__isset.carOffer) && ((!__isset.carOffer) || (System.Object.Equals(CarOffer, other.CarOffer))))
        && ((__isset.creationTime == other.__isset.creationTime) && ((!__isset.creationTime) || (System.Object.Equals(CreationTime, other.CreationTime))));
    }

    /// <summary>
    /// Combines fields in ID order with multiply-by-397 and XOR inside unchecked, so overflow
    /// wraps. Unset fields contribute 0, which keeps the hash consistent with Equals.
    /// </summary>
    public override int GetHashCode() {
      int hashcode = 0;
      unchecked {
        hashcode = (hashcode * 397) ^ (!__isset.id ? 0 : Id.GetHashCode());
        hashcode = (hashcode * 397) ^ (!__isset.type ? 0 : Type.GetHashCode());
        hashcode = (hashcode * 397) ^ (!__isset.activationTime ? 0 : ActivationTime.GetHashCode());
        hashcode = (hashcode * 397) ^ (!__isset.expirationTime ? 0 : ExpirationTime.GetHashCode());
        // With only OneTime = true (hash 1) set, the value is 1 after this line, then 397, 157609
        // and 62570773 after the three struct lines. The creationTime line's 24840596881 then
        // wraps to -929206895.
        hashcode = (hashcode * 397) ^ (!__isset.oneTime ? 0 : OneTime.GetHashCode());
        hashcode = (hashcode * 397) ^ (!__isset.inAppPurchaseOffer ? 0 : InAppPurchaseOffer.GetHashCode());
        hashcode = (hashcode * 397) ^ (!__isset.blueprintOffer ? 0 : BlueprintOffer.GetHashCode());
        hashcode = (hashcode * 397) ^ (!__isset.carOffer ? 0 : CarOffer.GetHashCode());
        hashcode = (hashcode * 397) ^ (!__isset.creationTime ? 0 : CreationTime.GetHashCode());
      }
      return hashcode;
    }

    /// <summary>
    /// Lists only present fields, comma-separated in ID order, such as SpecialOffer(Id: a1,
    /// ExpirationTime: 60). With nothing set, the result is SpecialOffer().
    /// </summary>
    public override string ToString() {
      var __sb = new TStringBuilder("SpecialOffer(");
      bool __first = true;
      // __first drops the separator before the first printed field. Id, like the nested offers, is
      // printed only when it is flagged and non-null.
      if (Id != null && __isset.id) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("Id: ");
        __sb.Append(Id);
      }
      if (__isset.type) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("Type: ");
        __sb.Append(Type);
      }
      if (__isset.activationTime) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("ActivationTime: ");
        __sb.Append(ActivationTime);
      }
      if (__isset.expirationTime) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("ExpirationTime: ");
        __sb.Append(ExpirationTime);
      }
      if (__isset.oneTime) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("OneTime: ");
        __sb.Append(OneTime);
      }
      if (InAppPurchaseOffer != null && __isset.inAppPurchaseOffer) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("InAppPurchaseOffer: ");
        __sb.Append(InAppPurchaseOffer== null ? "<null>" : InAppPurchaseOffer.ToString());
      }
      if (BlueprintOffer != null && __isset.blueprintOffer) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("BlueprintOffer: ");
        __sb.Append(BlueprintOffer== null ? "<null>" : BlueprintOffer.ToString());
      }
      if (CarOffer != null && __isset.carOffer) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("CarOffer: ");
        __sb.Append(CarOffer== null ? "<null>" : CarOffer.ToString());
      }
      if (__isset.creationTime) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("CreationTime: ");
        __sb.Append(CreationTime);
      }
      __sb.Append(")");
      return __sb.ToString();
    }

  }

}
