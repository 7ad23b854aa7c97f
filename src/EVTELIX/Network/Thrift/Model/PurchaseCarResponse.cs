/*
 * Holds the reply to a car purchase: a 64-bit player car ID plus an optional upgrade offer and a
 * player cars struct, carried over a Thrift protocol. Property setters raise per-field __isset
 * flags, and Read fills fields through those setters. Write emits only flagged fields, and for the
 * two nested structs also requires a non-null value. Equals, GetHashCode and ToString consult the
 * same flags.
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
  public partial class PurchaseCarResponse : TBase
  {
    /// <summary>
    /// Backing fields. Assign through the properties so that the presence flags are kept in step.
    /// </summary>
    private long _playerCarId;
    private CarUpgradeOffer _carUpgradeOffer;
    private PlayerCars _playerCars;

    public PurchaseCarResponse() {
    }

    /// <summary>
    /// Unlike the 32-bit IDs in the request types, this ID is a long, and it is read and written
    /// with the I64 wire type.
    /// </summary>
    public long PlayerCarId {
      get { return _playerCarId; }
      set { __isset.playerCarId = true; this._playerCarId = value; }
    }

    public CarUpgradeOffer CarUpgradeOffer {
      get { return _carUpgradeOffer; }
      set { __isset.carUpgradeOffer = true; this._carUpgradeOffer = value; }
    }

    public PlayerCars PlayerCars {
      get { return _playerCars; }
      set { __isset.playerCars = true; this._playerCars = value; }
    }


    /// <summary>
    /// Presence flags, false on a new instance. Public, so clearing one excludes the field from
    /// Write, Equals and the hash.
    /// </summary>
    public Isset __isset;
    [Serializable]
    public struct Isset {
      public bool playerCarId;
      public bool carUpgradeOffer;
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
            // Only the I64 wire type is accepted. A 32-bit value under ID 1 is skipped, leaving
            // PlayerCarId unset.
            if (field.Type == TType.I64) {
              PlayerCarId = iprot.ReadI64();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 2:
            if (field.Type == TType.Struct) {
              // Each nested struct is freshly allocated and parses itself from the same stream, so
              // a previous object is replaced, not merged.
              CarUpgradeOffer = new CarUpgradeOffer();
              CarUpgradeOffer.Read(iprot);
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 3:
            if (field.Type == TType.Struct) {
              PlayerCars = new PlayerCars();
              PlayerCars.Read(iprot);
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          // Unknown IDs are skipped by wire type so that extra fields do not break reading.
          default: 
            TProtocolUtil.Skip(iprot, field.Type);
            break;
        }
        iprot.ReadFieldEnd();
      }
      iprot.ReadStructEnd();
    }

    public void Write(TProtocol oprot) {
      TStruct struc = new TStruct("PurchaseCarResponse");
      oprot.WriteStructBegin(struc);
      TField field = new TField();
      if (__isset.playerCarId) {
        field.Name = "playerCarId";
        field.Type = TType.I64;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        oprot.WriteI64(PlayerCarId);
        oprot.WriteFieldEnd();
      }
      // The nested structs are written only when flagged and non-null. A flagged null is omitted
      // from the output.
      if (CarUpgradeOffer != null && __isset.carUpgradeOffer) {
        field.Name = "carUpgradeOffer";
        field.Type = TType.Struct;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        CarUpgradeOffer.Write(oprot);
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
      // Writing Stop ends the struct, and the peer's reader leaves its field loop on it.
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    public override bool Equals(object that) {
      var other = that as PurchaseCarResponse;
      if (other == null) return false;
      if (ReferenceEquals(this, other)) return true;
      // Equality requires matching presence for all three fields and equal values where present.
      // Nested structs compare through their own Equals.
      return ((__isset.playerCarId == other.__isset.playerCarId) && ((!__isset.playerCarId) || (System.Object.Equals(PlayerCarId, other.PlayerCarId))))
        && ((__isset.carUpgradeOffer == other.__isset.carUpgradeOffer) && ((!__isset.carUpgradeOffer) || (System.Object.Equals(CarUpgradeOffer, other.CarUpgradeOffer))))
        && ((__isset.playerCars == other.__isset.playerCars) && ((!__isset.playerCars) || (System.Object.Equals(PlayerCars, other.PlayerCars))));
    }

    public override int GetHashCode() {
      int hashcode = 0;
      unchecked {
        // Each step multiplies by 397 and XORs in the next set field's hash, wrapping on overflow.
        // Example with only PlayerCarId = 7 set: 0*397^7 = 7, then 7*397^0 = 2779, then 2779*397^0
        // = 1103263.
        hashcode = (hashcode * 397) ^ (!__isset.playerCarId ? 0 : PlayerCarId.GetHashCode());
        hashcode = (hashcode * 397) ^ (!__isset.carUpgradeOffer ? 0 : CarUpgradeOffer.GetHashCode());
        hashcode = (hashcode * 397) ^ (!__isset.playerCars ? 0 : PlayerCars.GetHashCode());
      }
      return hashcode;
    }

    public override string ToString() {
      var __sb = new TStringBuilder("PurchaseCarResponse(");
      bool __first = true;
      // Lists present, non-null fields in ID order, separated by ", ". The output is
      // PurchaseCarResponse() when nothing is set.
      if (__isset.playerCarId) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("PlayerCarId: ");
        __sb.Append(PlayerCarId);
      }
      if (CarUpgradeOffer != null && __isset.carUpgradeOffer) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("CarUpgradeOffer: ");
        __sb.Append(CarUpgradeOffer== null ? "<null>" : CarUpgradeOffer.ToString());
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
