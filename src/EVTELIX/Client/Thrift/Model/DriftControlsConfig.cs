/*
 * A Thrift struct holding the list of HUD control setups, sent as id 1 in the form of a list of
 * DriftControlSetup structs. The setter flags the list, Write sends it only when flagged and
 * non-null, and Read rebuilds it entry by entry. Equality and hashing go by the list's contents.
 */
using System;
using System.Collections.Generic;
using Thrift;
using Thrift.Collections;
using Thrift.Protocol;
using Thrift.Transport;

namespace EVTELIX.Client.Thrift.Model
{
  [Serializable]
  public partial class DriftControlsConfig : TBase
  {
    /// <summary>
    /// Stays null until assigned or read.
    /// </summary>
    private List<DriftControlSetup> _controls;

    public DriftControlsConfig() {
    }

    public List<DriftControlSetup> Controls {
      get { return _controls; }
      set { __isset.controls = true; this._controls = value; }
    }


    /// <summary>
    /// Assigning an empty list flags it, so it is still sent, with a count of 0.
    /// </summary>
    public Isset __isset;
    [Serializable]
    public struct Isset {
      public bool controls;
    }

    /// <summary>
    /// Only id 1 holding a list is taken; anything else is skipped until the Stop marker.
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
            if (field.Type == TType.List) {
              {
                // A new list replaces the old one, and setups keep the order in which they arrive.
                Controls = new List<DriftControlSetup>();
                // The header count decides how many setups are read. For example, a count of 2
                // reads two DriftControlSetup structs before ReadListEnd.
                TList _list = iprot.ReadListBegin();
                for( int _i = 0; _i < _list.Count; ++_i)
                {
                  DriftControlSetup _elem;
                  _elem = new DriftControlSetup();
                  _elem.Read(iprot);
                  Controls.Add(_elem);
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
      TStruct struc = new TStruct("DriftControlsConfig");
      oprot.WriteStructBegin(struc);
      TField field = new TField();
      if (Controls != null && __isset.controls) {
        field.Name = "controls";
        field.Type = TType.List;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        {
          // The header records the element type Struct and Controls.Count. Every entry must be
          // non-null, because its Write is called.
          oprot.WriteListBegin(new TList(TType.Struct, Controls.Count));
          foreach (DriftControlSetup _iter in Controls)
          {
            _iter.Write(oprot);
          }
          oprot.WriteListEnd();
        }
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    public override bool Equals(object that) {
      var other = that as DriftControlsConfig;
      if (other == null) return false;
      if (ReferenceEquals(this, other)) return true;
      // Lists are compared entry by entry through TCollections, not by reference.
      return ((__isset.controls == other.__isset.controls) && ((!__isset.controls) || (TCollections.Equals(Controls, other.Controls))));
    }

    public override int GetHashCode() {
      int hashcode = 0;
      unchecked {
        // The hash comes from the list contents, so it agrees with Equals.
        hashcode = (hashcode * 397) ^ (!__isset.controls ? 0 : TCollections.GetHashCode(Controls));
      }
      return hashcode;
    }

    public override string ToString() {
      var __sb = new TStringBuilder("DriftControlsConfig(");
      bool __first = true;
      // An unflagged or null list prints as "DriftControlsConfig()".
      if (Controls != null && __isset.controls) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("Controls: ");
        __sb.Append(Controls);
      }
      __sb.Append(")");
      return __sb.ToString();
    }

  }

}
