/*
 * Holds a set of strings as a Thrift struct with one optional field, and converts it to and from a
 * TProtocol stream. The Nodes setter raises the flag in __isset. That flag decides whether Write
 * emits field 1, whether Equals compares the set, and whether GetHashCode mixes it in. Read fills
 * the set from field 1 and skips anything else, so a struct written with extra fields still loads.
 */
using System;
using System.Collections.Generic;
using Thrift;
using Thrift.Collections;
using Thrift.Protocol;
using Thrift.Transport;
using EVTELIX.Network.Thrift.Model;

namespace EVTELIX.Client.Thrift.Model
{
  [Serializable]
  public partial class HolidayQuestNodes : TBase
  {
    /// <summary>
    /// Backing store for Nodes; assigning it directly leaves __isset.nodes unchanged, so Write
    /// would omit the set.
    /// </summary>
    private THashSet<string> _nodes;

    public HolidayQuestNodes() {
    }

    public THashSet<string> Nodes {
      get { return _nodes; }
      set { __isset.nodes = true; this._nodes = value; }
    }


    /// <summary>
    /// Presence flags per field; public and mutable, so clearing one hides the value from Write,
    /// Equals and ToString without erasing it.
    /// </summary>
    public Isset __isset;
    [Serializable]
    public struct Isset {
      public bool nodes;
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
            if (field.Type == TType.Set) {
              {
                // A fresh set replaces any earlier one, and a string repeated on the wire is kept
                // once because the set ignores duplicate adds.
                Nodes = new THashSet<string>();
                TSet _set1 = iprot.ReadSetBegin();
                for( int _i2 = 0; _i2 < _set1.Count; ++_i2)
                {
                  string _elem3;
                  _elem3 = iprot.ReadString();
                  Nodes.Add(_elem3);
                }
                iprot.ReadSetEnd();
              }
            } else { 
              // A field 1 with a type other than set is skipped whole, leaving Nodes and its flag
              // as they were.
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
      TStruct struc = new TStruct("HolidayQuestNodes");
      oprot.WriteStructBegin(struc);
      TField field = new TField();
      if (Nodes != null && __isset.nodes) {
        field.Name = "nodes";
        field.Type = TType.Set;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        {
          oprot.WriteSetBegin(new TSet(TType.String, Nodes.Count));
          foreach (string _iter4 in Nodes)
          {
            oprot.WriteString(_iter4);
          }
          oprot.WriteSetEnd();
        }
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    public override bool Equals(object that) {
      var other = that as HolidayQuestNodes;
      if (other == null) return false;
      if (ReferenceEquals(this, other)) return true;
      // Both sides must agree on whether nodes is set; when neither has it set, the sets
      // themselves are not compared.
      return ((__isset.nodes == other.__isset.nodes) && ((!__isset.nodes) || (TCollections.Equals(Nodes, other.Nodes))));
    }

    public override int GetHashCode() {
      int hashcode = 0;
      unchecked {
        hashcode = (hashcode * 397) ^ (!__isset.nodes ? 0 : TCollections.GetHashCode(Nodes));
      }
      return hashcode;
    }

    public override string ToString() {
      var __sb = new TStringBuilder("HolidayQuestNodes(");
      bool __first = true;
      if (Nodes != null && __isset.nodes) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("Nodes: ");
        __sb.Append(Nodes);
      }
      __sb.Append(")");
      return __sb.ToString();
    }

  }

}
