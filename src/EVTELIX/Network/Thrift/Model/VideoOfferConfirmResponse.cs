/*
 * Wraps the result of confirming a video offer: an optional PrizeAwardResult in struct field 1.
 * Read builds a new PrizeAwardResult and lets it decode itself, and Write hands serialization to
 * the award's own Write. Presence is tracked by __isset.award, which the setter sets and which
 * Write, Equals, GetHashCode and ToString consult.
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
  public partial class VideoOfferConfirmResponse : TBase
  {
    private PrizeAwardResult _award;

    public VideoOfferConfirmResponse() {
    }

    public PrizeAwardResult Award {
      get { return _award; }
      // The flag is set even for null; Write and ToString also test for null before they touch the
      // award.
      set { __isset.award = true; this._award = value; }
    }


    public Isset __isset;
    [Serializable]
    public struct Isset {
      public bool award;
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
            if (field.Type == TType.Struct) {
              // A new instance is created before Read, so the data never merges into an award that
              // was assigned earlier.
              Award = new PrizeAwardResult();
              Award.Read(iprot);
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
      TStruct struc = new TStruct("VideoOfferConfirmResponse");
      oprot.WriteStructBegin(struc);
      TField field = new TField();
      // The nested struct is written only when it is both flagged and non-null.
      if (Award != null && __isset.award) {
        field.Name = "award";
        field.Type = TType.Struct;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        Award.Write(oprot);
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    public override bool Equals(object that) {
      var other = that as VideoOfferConfirmResponse;
      if (other == null) return false;
      if (ReferenceEquals(this, other)) return true;
      // Object.Equals handles nulls and otherwise uses PrizeAwardResult's own Equals, so the
      // comparison is only as deep as that type defines.
      return ((__isset.award == other.__isset.award) && ((!__isset.award) || (System.Object.Equals(Award, other.Award))));
    }

    public override int GetHashCode() {
      int hashcode = 0;
      unchecked {
        // An unset award contributes 0; a set award contributes its own hash.
        hashcode = (hashcode * 397) ^ (!__isset.award ? 0 : Award.GetHashCode());
      }
      return hashcode;
    }

    public override string ToString() {
      var __sb = new TStringBuilder("VideoOfferConfirmResponse(");
      bool __first = true;
      if (Award != null && __isset.award) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("Award: ");
        // The nested struct prints with its own ToString inside the outer parentheses.
        __sb.Append(Award== null ? "<null>" : Award.ToString());
      }
      __sb.Append(")");
      return __sb.ToString();
    }

  }

}
