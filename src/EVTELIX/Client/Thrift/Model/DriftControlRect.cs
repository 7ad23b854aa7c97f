/*
 * A Thrift struct for a HUD control rectangle, made of two Vector2F structs: Position and Size.
 * Setters flag fields in __isset. Write sends only flagged, non-null fields as ids 1 and 2, and
 * Read fills them back by id. Equals and GetHashCode depend on Vector2F's own Equals and
 * GetHashCode for flagged fields.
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
  public partial class DriftControlRect : TBase
  {
    /// <summary>
    /// Both stay null until assigned or read.
    /// </summary>
    private Vector2F _position;
    private Vector2F _size;

    public DriftControlRect() {
    }

    public Vector2F Position {
      get { return _position; }
      set { __isset.position = true; this._position = value; }
    }

    public Vector2F Size {
      get { return _size; }
      set { __isset.size = true; this._size = value; }
    }


    /// <summary>
    /// A flag stays raised once set, even if null is assigned afterwards.
    /// </summary>
    public Isset __isset;
    [Serializable]
    public struct Isset {
      public bool position;
      public bool size;
    }

    /// <summary>
    /// Reads fields up to the Stop marker. Ids other than 1 and 2, or a field that is not a struct,
    /// are skipped.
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
            if (field.Type == TType.Struct) {
              // Each read makes a new Vector2F, so any Position held before is replaced rather
              // than updated.
              Position = new Vector2F();
              Position.Read(iprot);
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 2:
            if (field.Type == TType.Struct) {
              Size = new Vector2F();
              Size.Read(iprot);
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
    /// Position goes before Size in id order. A missing or null part is simply left out, and the
    /// reader sees it as unset.
    /// </summary>
    public void Write(TProtocol oprot) {
      TStruct struc = new TStruct("DriftControlRect");
      oprot.WriteStructBegin(struc);
      TField field = new TField();
      if (Position != null && __isset.position) {
        field.Name = "position";
        field.Type = TType.Struct;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        Position.Write(oprot);
        oprot.WriteFieldEnd();
      }
      if (Size != null && __isset.size) {
        field.Name = "size";
        field.Type = TType.Struct;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        Size.Write(oprot);
        oprot.WriteFieldEnd();
      }
      // The Stop marker marks the end of the struct for the reader.
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    public override bool Equals(object that) {
      var other = that as DriftControlRect;
      if (other == null) return false;
      if (ReferenceEquals(this, other)) return true;
      // Flags must match; only flagged values are then compared with Vector2F.Equals.
      return ((__isset.position == other.__isset.position) && ((!__isset.position) || (System.Object.Equals(Position, other.Position))))
        && ((__isset.size == other.__isset.size) && ((!__isset.size) || (System.Object.Equals(Size, other.Size))));
    }

    /// <summary>
    /// Hash is built per field as hash*397 XOR that part's hash; unset parts add 0.
    /// </summary>
    public override int GetHashCode() {
      int hashcode = 0;
      unchecked {
        hashcode = (hashcode * 397) ^ (!__isset.position ? 0 : Position.GetHashCode());
        hashcode = (hashcode * 397) ^ (!__isset.size ? 0 : Size.GetHashCode());
      }
      return hashcode;
    }

    /// <summary>
    /// Prints only the parts that are flagged and non-null.
    /// </summary>
    public override string ToString() {
      var __sb = new TStringBuilder("DriftControlRect(");
      bool __first = true;
      if (Position != null && __isset.position) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("Position: ");
        __sb.Append(Position== null ? "<null>" : Position.ToString());
      }
      if (Size != null && __isset.size) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("Size: ");
        __sb.Append(Size== null ? "<null>" : Size.ToString());
      }
      __sb.Append(")");
      return __sb.ToString();
    }

  }

}
