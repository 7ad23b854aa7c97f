/*
 * Returns the outcome of an order-based video offer confirmation: an optional prize award (field
 * 1), the player's Profile (field 2) and their PlayerCars (field 3). Each part is a nested struct
 * that Read creates fresh and fills through its own Read, and Write serializes it through its own
 * Write when flagged and non-null. The parts are independent, so a response may carry any subset
 * of them. Equality, hashing and text output all skip parts whose __isset flag is clear.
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
  public partial class VideoOfferOrderConfirmResponse : TBase
  {
    /// <summary>
    /// These three references stay null until they are set, either by a property setter or by Read.
    /// </summary>
    private PrizeAwardResult _award;
    private Profile _profile;
    private PlayerCars _playerCars;

    public VideoOfferOrderConfirmResponse() {
    }

    public PrizeAwardResult Award {
      get { return _award; }
      set { __isset.award = true; this._award = value; }
    }

    public Profile Profile {
      get { return _profile; }
      set { __isset.profile = true; this._profile = value; }
    }

    public PlayerCars PlayerCars {
      get { return _playerCars; }
      set { __isset.playerCars = true; this._playerCars = value; }
    }


    public Isset __isset;
    [Serializable]
    public struct Isset {
      public bool award;
      public bool profile;
      public bool playerCars;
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
              // A fresh PrizeAwardResult replaces any earlier award, even one assigned before
              // Read.
              Award = new PrizeAwardResult();
              Award.Read(iprot);
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 2:
            if (field.Type == TType.Struct) {
              // Profile is rebuilt in the same way: a new instance that decodes itself from the
              // stream.
              Profile = new Profile();
              Profile.Read(iprot);
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 3:
            if (field.Type == TType.Struct) {
              // A non-Struct field 3 is skipped, so PlayerCars keeps its previous value and flag.
              PlayerCars = new PlayerCars();
              PlayerCars.Read(iprot);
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
      TStruct struc = new TStruct("VideoOfferOrderConfirmResponse");
      oprot.WriteStructBegin(struc);
      TField field = new TField();
      // Each nested part needs both its flag and a non-null reference; parts are written in the
      // order award, profile, playerCars, which matches their IDs.
      if (Award != null && __isset.award) {
        field.Name = "award";
        field.Type = TType.Struct;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        Award.Write(oprot);
        oprot.WriteFieldEnd();
      }
      if (Profile != null && __isset.profile) {
        field.Name = "profile";
        field.Type = TType.Struct;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        Profile.Write(oprot);
        oprot.WriteFieldEnd();
      }
      if (PlayerCars != null && __isset.playerCars) {
        field.Name = "playerCars";
        field.Type = TType.Struct;
        field.ID = 3;
        oprot.WriteFieldBegin(field);
        PlayerCars.Write(oprot);
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    public override bool Equals(object that) {
      var other = that as VideoOfferOrderConfirmResponse;
      if (other == null) return false;
      if (ReferenceEquals(this, other)) return true;
      // Every flag must match its counterpart; set parts are compared with Object.Equals, which
      // uses each nested type's own Equals.
      return ((__isset.award == other.__isset.award) && ((!__isset.award) || (System.Object.Equals(Award, other.Award))))
        && ((__isset.profile == other.__isset.profile) && ((!__isset.profile) || (System.Object.Equals(Profile, other.Profile))))
        && ((__isset.playerCars == other.__isset.playerCars) && ((!__isset.playerCars) || (System.Object.Equals(PlayerCars, other.PlayerCars))));
    }

    public override int GetHashCode() {
      int hashcode = 0;
      unchecked {
        // The three hashes are combined in ID order with the multiply-by-397 and XOR step; an
        // unset part contributes 0 but still shifts the earlier result.
        hashcode = (hashcode * 397) ^ (!__isset.award ? 0 : Award.GetHashCode());
        hashcode = (hashcode * 397) ^ (!__isset.profile ? 0 : Profile.GetHashCode());
        hashcode = (hashcode * 397) ^ (!__isset.playerCars ? 0 : PlayerCars.GetHashCode());
      }
      return hashcode;
    }

    public override string ToString() {
      var __sb = new TStringBuilder("VideoOfferOrderConfirmResponse(");
      bool __first = true;
      // Only parts that are flagged and non-null are printed, each through its own ToString and
      // separated by ", ".
      if (Award != null && __isset.award) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("Award: ");
        __sb.Append(Award== null ? "<null>" : Award.ToString());
      }
      if (Profile != null && __isset.profile) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("Profile: ");
        __sb.Append(Profile== null ? "<null>" : Profile.ToString());
      }
      if (PlayerCars != null && __isset.playerCars) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("PlayerCars: ");
        __sb.Append(PlayerCars== null ? "<null>" : PlayerCars.ToString());
      }
      __sb.Append(")");
      return __sb.ToString();
    }

  }

}
