/*
 * Represents a logo as an ordered list of DecalLayer structs in Thrift field 1. The Layers setter
 * raises __isset.layers, and Read rebuilds the list from the stream one element at a time. Write
 * sends the list only when the flag is set and the list is non-null.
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
  public partial class TeamLogo : TBase
  {
    private List<DecalLayer> _layers;

    public TeamLogo() {
    }

    public List<DecalLayer> Layers {
      get { return _layers; }
      set { __isset.layers = true; this._layers = value; }
    }


    public Isset __isset;
    [Serializable]
    public struct Isset {
      public bool layers;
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
            if (field.Type == TType.List) {
              // A new list replaces any earlier one each time field 1 is read, and layer order
              // follows the wire order.
              Layers = new List<DecalLayer>();
              {
                TList _list1 = iprot.ReadListBegin();
                for(int _i2 = 0; _i2 < _list1.Count; ++_i2)
                {
                  DecalLayer _elem3 = new DecalLayer();
                  // Each DecalLayer consumes its own nested struct from the protocol before the
                  // next element is read.
                  _elem3.Read(iprot);
                  Layers.Add(_elem3);
                }
                iprot.ReadListEnd();
              }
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
      TStruct struc = new TStruct("TeamLogo");
      oprot.WriteStructBegin(struc);
      TField field = new TField();
      if (Layers != null && __isset.layers) {
        field.Name = "layers";
        field.Type = TType.List;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        {
          // The header carries the count taken before iteration, so the list must not change while
          // it is being written.
          oprot.WriteListBegin(new TList(TType.Struct, Layers.Count));
          foreach (DecalLayer _iter4 in Layers)
          {
            _iter4.Write(oprot);
          }
          oprot.WriteListEnd();
        }
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    public override bool Equals(object that) {
      var other = that as TeamLogo;
      if (other == null) return false;
      if (ReferenceEquals(this, other)) return true;
      // Layer lists are compared element by element through TCollections.Equals, and only when
      // both sides have the flag set.
      return ((__isset.layers == other.__isset.layers) && ((!__isset.layers) || (TCollections.Equals(Layers, other.Layers))));
    }

    public override int GetHashCode() {
      int hashcode = 0;
      unchecked {
        // An unset list contributes 0, so a logo without layers hashes to 0. Otherwise the result
        // is the TCollections hash of the list.
        hashcode = (hashcode * 397) ^ (!__isset.layers ? 0 : TCollections.GetHashCode(Layers));
      }
      return hashcode;
    }

    public override string ToString() {
      var __sb = new TStringBuilder("TeamLogo(");
      bool __first = true;
      if (Layers != null && __isset.layers) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("Layers: ");
        __sb.Append(Layers);
      }
      __sb.Append(")");
      return __sb.ToString();
    }

  }

}
