/*
 * Carries a two-field request over a Thrift protocol: a SocialNetwork value sent as an I32 and a
 * nested Price struct. Setters raise flags in __isset, and those flags decide what Write sends,
 * what Equals and GetHashCode compare and what ToString prints. Read fills the object through the
 * same setters, so only fields received with the expected wire type end up flagged.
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
  public partial class SocializeRequest : TBase
  {
    private SocialNetwork _socialNetwork;
    private Price _socializePrice;

    public SocializeRequest() {
    }

    public SocialNetwork SocialNetwork {
      get { return _socialNetwork; }
      set { __isset.socialNetwork = true; this._socialNetwork = value; }
    }

    /// <summary>
    /// Setting SocializePrice, even to null, raises its flag, but Write and ToString still leave a
    /// null price out.
    /// </summary>
    public Price SocializePrice {
      get { return _socializePrice; }
      set { __isset.socializePrice = true; this._socializePrice = value; }
    }


    /// <summary>
    /// Public presence flags, false on construction; clearing one hides the stored value from every
    /// method below without erasing it.
    /// </summary>
    public Isset __isset;
    [Serializable]
    public struct Isset {
      public bool socialNetwork;
      public bool socializePrice;
    }

    /// <summary>
    /// Field 1 must arrive as I32 and field 2 as Struct; anything else, including unknown IDs, is
    /// skipped and leaves the field unset. Values set before Read remain if the stream omits them.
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
            if (field.Type == TType.I32) {
              // The wire carries a plain int, cast to SocialNetwork here and cast back to int in
              // Write.
              SocialNetwork = (SocialNetwork)iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 2:
            if (field.Type == TType.Struct) {
              // A fresh Price is created and decodes itself from the same protocol, replacing any
              // previous instance.
              SocializePrice = new Price();
              SocializePrice.Read(iprot);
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
    /// Writes field 1 whenever it is flagged and field 2 only when it is flagged and non-null, then
    /// the stop marker that ends the reader's loop.
    /// </summary>
    public void Write(TProtocol oprot) {
      TStruct struc = new TStruct("SocializeRequest");
      oprot.WriteStructBegin(struc);
      TField field = new TField();
      if (__isset.socialNetwork) {
        field.Name = "socialNetwork";
        field.Type = TType.I32;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32((int)SocialNetwork);
        oprot.WriteFieldEnd();
      }
      if (SocializePrice != null && __isset.socializePrice) {
        field.Name = "socializePrice";
        field.Type = TType.Struct;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        SocializePrice.Write(oprot);
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    /// <summary>
    /// Equal when both flags match and each set field has equal values. With neither field set, any
    /// two instances are equal.
    /// </summary>
    public override bool Equals(object that) {
      var other = that as SocializeRequest;
      if (other == null) return false;
      if (ReferenceEquals(this, other)) return true;
      return ((__isset.socialNetwork == other.__isset.socialNetwork) && ((!__isset.socialNetwork) || (System.Object.Equals(SocialNetwork, other.SocialNetwork))))
        && ((__isset.socializePrice == other.__isset.socializePrice) && ((!__isset.socializePrice) || (System.Object.Equals(SocializePrice, other.SocializePrice))));
    }

    /// <summary>
    /// With only field 1 set, the result is the SocialNetwork hash multiplied by 397, wrapping on
    /// overflow. With nothing set, the result is 0.
    /// </summary>
    public override int GetHashCode() {
      int hashcode = 0;
      unchecked {
        hashcode = (hashcode * 397) ^ (!__isset.socialNetwork ? 0 : SocialNetwork.GetHashCode());
        hashcode = (hashcode * 397) ^ (!__isset.socializePrice ? 0 : SocializePrice.GetHashCode());
      }
      return hashcode;
    }

    public override string ToString() {
      var __sb = new TStringBuilder("SocializeRequest(");
      bool __first = true;
      if (__isset.socialNetwork) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("SocialNetwork: ");
        __sb.Append(SocialNetwork);
      }
      if (SocializePrice != null && __isset.socializePrice) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("SocializePrice: ");
        __sb.Append(SocializePrice== null ? "<null>" : SocializePrice.ToString());
      }
      __sb.Append(")");
      return __sb.ToString();
    }

  }

}
