/*
 * Returns an inventory item id together with an optional nested Profile struct. The integer
 * travels as I32 field 1; the Profile is field 2 of type Struct, which Read builds by constructing
 * a fresh Profile and handing it the same protocol so that it consumes its own fields up to its
 * own stop marker. Setters flag each field in __isset, and Write sends a field only when it is
 * flagged, with the Profile also required to be non-null.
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
  public partial class PrizeCardOpenResponse : TBase
  {
    private int _inventoryItemId;
    private Profile _profile;

    public PrizeCardOpenResponse() {
    }

    public int InventoryItemId {
      get { return _inventoryItemId; }
      set { __isset.inventoryItemId = true; this._inventoryItemId = value; }
    }

    public Profile Profile {
      get { return _profile; }
      set { __isset.profile = true; this._profile = value; }
    }


    public Isset __isset;
    [Serializable]
    public struct Isset {
      public bool inventoryItemId;
      public bool profile;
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
              InventoryItemId = iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 2:
            // A field 2 sent with any other wire type is skipped, and Profile stays unset.
            if (field.Type == TType.Struct) {
              // A new instance is created on every read, so any Profile held before is replaced
              // rather than merged into.
              Profile = new Profile();
              Profile.Read(iprot);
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
      TStruct struc = new TStruct("PrizeCardOpenResponse");
      oprot.WriteStructBegin(struc);
      TField field = new TField();
      if (__isset.inventoryItemId) {
        field.Name = "inventoryItemId";
        field.Type = TType.I32;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(InventoryItemId);
        oprot.WriteFieldEnd();
      }
      // Assigning null still flags the field, so this null test is what keeps Write from calling
      // Write on a missing Profile; such a response goes out with field 2 absent.
      if (Profile != null && __isset.profile) {
        field.Name = "profile";
        field.Type = TType.Struct;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        Profile.Write(oprot);
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    public override bool Equals(object that) {
      var other = that as PrizeCardOpenResponse;
      if (other == null) return false;
      if (ReferenceEquals(this, other)) return true;
      // Profiles are compared with Object.Equals, which returns true when both are null and
      // otherwise defers to Profile's own Equals.
      return ((__isset.inventoryItemId == other.__isset.inventoryItemId) && ((!__isset.inventoryItemId) || (System.Object.Equals(InventoryItemId, other.InventoryItemId))))
        && ((__isset.profile == other.__isset.profile) && ((!__isset.profile) || (System.Object.Equals(Profile, other.Profile))));
    }

    public override int GetHashCode() {
      int hashcode = 0;
      unchecked {
        hashcode = (hashcode * 397) ^ (!__isset.inventoryItemId ? 0 : InventoryItemId.GetHashCode());
        hashcode = (hashcode * 397) ^ (!__isset.profile ? 0 : Profile.GetHashCode());
      }
      return hashcode;
    }

    public override string ToString() {
      var __sb = new TStringBuilder("PrizeCardOpenResponse(");
      bool __first = true;
      if (__isset.inventoryItemId) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("InventoryItemId: ");
        __sb.Append(InventoryItemId);
      }
      // With InventoryItemId 12 and no Profile flagged this prints
      // PrizeCardOpenResponse(InventoryItemId: 12).
      if (Profile != null && __isset.profile) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("Profile: ");
        __sb.Append(Profile== null ? "<null>" : Profile.ToString());
      }
      __sb.Append(")");
      return __sb.ToString();
    }

  }

}
