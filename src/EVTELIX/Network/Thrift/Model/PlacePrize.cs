/*
 * Pairs a place number with a nested Prize and an integer colour, and moves them to and from a
 * Thrift protocol with a set flag per field. Read builds a new Prize, lets it consume its own
 * nested struct, and then resumes the field loop. Write hands the Prize body to Prize.Write
 * between field begin and field end. Only flagged fields are written, compared, hashed and
 * printed, and for Prize only a non-null one is written.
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
  public partial class PlacePrize : TBase
  {
    private int _place;
    private Prize _prize;
    private int _color;

    public PlacePrize() {
    }

    /// <summary>
    /// Place and Color are plain integers; setting either to 0 still flags it for output.
    /// </summary>
    public int Place {
      get { return _place; }
      set { __isset.place = true; this._place = value; }
    }

    public Prize Prize {
      get { return _prize; }
      set { __isset.prize = true; this._prize = value; }
    }

    public int Color {
      get { return _color; }
      set { __isset.color = true; this._color = value; }
    }


    public Isset __isset;
    [Serializable]
    public struct Isset {
      public bool place;
      public bool prize;
      public bool color;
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
              Place = iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 2:
            // Prize.Read has to consume exactly its own struct, including its stop marker, so that
            // this loop reads the next header of PlacePrize.
            if (field.Type == TType.Struct) {
              Prize = new Prize();
              Prize.Read(iprot);
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 3:
            if (field.Type == TType.I32) {
              Color = iprot.ReadI32();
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
    /// Fields go out as place, then prize, then color. Read does not depend on that order, because
    /// it dispatches on ID.
    /// </summary>
    public void Write(TProtocol oprot) {
      TStruct struc = new TStruct("PlacePrize");
      oprot.WriteStructBegin(struc);
      TField field = new TField();
      if (__isset.place) {
        field.Name = "place";
        field.Type = TType.I32;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(Place);
        oprot.WriteFieldEnd();
      }
      // A Prize set to null is left out entirely, so the reader treats it as unset.
      if (Prize != null && __isset.prize) {
        field.Name = "prize";
        field.Type = TType.Struct;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        Prize.Write(oprot);
        oprot.WriteFieldEnd();
      }
      if (__isset.color) {
        field.Name = "color";
        field.Type = TType.I32;
        field.ID = 3;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(Color);
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    public override bool Equals(object that) {
      var other = that as PlacePrize;
      if (other == null) return false;
      if (ReferenceEquals(this, other)) return true;
      // Object.Equals calls Prize's own Equals here, and it treats two nulls as equal.
      return ((__isset.place == other.__isset.place) && ((!__isset.place) || (System.Object.Equals(Place, other.Place))))
        && ((__isset.prize == other.__isset.prize) && ((!__isset.prize) || (System.Object.Equals(Prize, other.Prize))))
        && ((__isset.color == other.__isset.color) && ((!__isset.color) || (System.Object.Equals(Color, other.Color))));
    }

    public override int GetHashCode() {
      int hashcode = 0;
      unchecked {
        // Example with Place 1 and Color 3, prize unset: 1, then 1 * 397 ^ 0 = 397, then 397 * 397
        // ^ 3 = 157609 ^ 3 = 157610.
        hashcode = (hashcode * 397) ^ (!__isset.place ? 0 : Place.GetHashCode());
        hashcode = (hashcode * 397) ^ (!__isset.prize ? 0 : Prize.GetHashCode());
        hashcode = (hashcode * 397) ^ (!__isset.color ? 0 : Color.GetHashCode());
      }
      return hashcode;
    }

    public override string ToString() {
      var __sb = new TStringBuilder("PlacePrize(");
      bool __first = true;
      if (__isset.place) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("Place: ");
        __sb.Append(Place);
      }
      if (Prize != null && __isset.prize) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("Prize: ");
        __sb.Append(Prize== null ? "<null>" : Prize.ToString());
      }
      if (__isset.color) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("Color: ");
        __sb.Append(Color);
      }
      __sb.Append(")");
      return __sb.ToString();
    }

  }

}
