/*
 * Holds the single optional UpgradeBlueprint returned for an analyze-blueprint call and converts
 * it to and from the Thrift wire format. The Blueprint setter flags the field in __isset. Write
 * emits the field only when it is both flagged and non-null, and Read rebuilds it by handing the
 * nested fields to UpgradeBlueprint.Read. Equals, GetHashCode and ToString all check the flag
 * first, so an unflagged blueprint is treated as absent.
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
  public partial class CrewMechanicAnalyzeBlueprintResponse : TBase
  {
    private UpgradeBlueprint _blueprint;

    public CrewMechanicAnalyzeBlueprintResponse() {
    }

    public UpgradeBlueprint Blueprint {
      get { return _blueprint; }
      set { __isset.blueprint = true; this._blueprint = value; }
    }


    /// <summary>
    /// The flags are public and start false. Only the property setter or Read turns them on, and a
    /// caller may clear one to make Write drop that field.
    /// </summary>
    public Isset __isset;
    [Serializable]
    public struct Isset {
      public bool blueprint;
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
            // A field 1 of any other type is skipped rather than read, which leaves Blueprint
            // unset and the stream positioned at the next field header.
            if (field.Type == TType.Struct) {
              Blueprint = new UpgradeBlueprint();
              Blueprint.Read(iprot);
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
      TStruct struc = new TStruct("CrewMechanicAnalyzeBlueprintResponse");
      oprot.WriteStructBegin(struc);
      TField field = new TField();
      // Assigning null through the setter still sets the flag, so this null check is what stops
      // Write from calling Write on a missing blueprint.
      if (Blueprint != null && __isset.blueprint) {
        field.Name = "blueprint";
        field.Type = TType.Struct;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        Blueprint.Write(oprot);
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    public override bool Equals(object that) {
      var other = that as CrewMechanicAnalyzeBlueprintResponse;
      if (other == null) return false;
      if (ReferenceEquals(this, other)) return true;
      // Two responses are unequal when only one is flagged. When both are flagged, Object.Equals
      // defers to UpgradeBlueprint's own Equals, and two nulls match.
      return ((__isset.blueprint == other.__isset.blueprint) && ((!__isset.blueprint) || (System.Object.Equals(Blueprint, other.Blueprint))));
    }

    public override int GetHashCode() {
      int hashcode = 0;
      unchecked {
        hashcode = (hashcode * 397) ^ (!__isset.blueprint ? 0 : Blueprint.GetHashCode());
      }
      return hashcode;
    }

    public override string ToString() {
      var __sb = new TStringBuilder("CrewMechanicAnalyzeBlueprintResponse(");
      bool __first = true;
      if (Blueprint != null && __isset.blueprint) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("Blueprint: ");
        __sb.Append(Blueprint== null ? "<null>" : Blueprint.ToString());
      }
      __sb.Append(")");
      return __sb.ToString();
    }

  }

}
