/*
 * A Thrift struct that pairs a DriftHudControl value with its DriftControlRect. The control
 * travels as an I32 under id 1, and the rect as a struct under id 2. Setters flag fields in
 * __isset, and Write, Equals, GetHashCode and ToString act only on flagged fields.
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
  public partial class DriftControlSetup : TBase
  {
    /// <summary>
    /// The enum field has a default value, which is not sent until it is flagged.
    /// </summary>
    private DriftHudControl _control;
    private DriftControlRect _rect;

    public DriftControlSetup() {
    }

    public DriftHudControl Control {
      get { return _control; }
      set { __isset.control = true; this._control = value; }
    }

    public DriftControlRect Rect {
      get { return _rect; }
      set { __isset.rect = true; this._rect = value; }
    }


    /// <summary>
    /// The control flag is what separates an enum value that was set from the default one.
    /// </summary>
    public Isset __isset;
    [Serializable]
    public struct Isset {
      public bool control;
      public bool rect;
    }

    /// <summary>
    /// Loops to the Stop marker. Unknown ids and unexpected wire types are skipped, leaving that
    /// field unflagged.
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
            if (field.Type == TType.I32) {
              // Any I32 is cast to the enum, so a number that no member names is kept as it is.
              Control = (DriftHudControl)iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 2:
            if (field.Type == TType.Struct) {
              // The rect reads its own Position and Size from the same protocol.
              Rect = new DriftControlRect();
              Rect.Read(iprot);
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
      TStruct struc = new TStruct("DriftControlSetup");
      oprot.WriteStructBegin(struc);
      TField field = new TField();
      // The control is sent whenever it is flagged, as its integer value, even when that value is
      // the enum's first member.
      if (__isset.control) {
        field.Name = "control";
        field.Type = TType.I32;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32((int)Control);
        oprot.WriteFieldEnd();
      }
      // A flagged but null rect is left out.
      if (Rect != null && __isset.rect) {
        field.Name = "rect";
        field.Type = TType.Struct;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        Rect.Write(oprot);
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    public override bool Equals(object that) {
      var other = that as DriftControlSetup;
      if (other == null) return false;
      if (ReferenceEquals(this, other)) return true;
      // Equal only when both sides flag the same fields and the flagged control and rect values
      // are equal.
      return ((__isset.control == other.__isset.control) && ((!__isset.control) || (System.Object.Equals(Control, other.Control))))
        && ((__isset.rect == other.__isset.rect) && ((!__isset.rect) || (System.Object.Equals(Rect, other.Rect))));
    }

    /// <summary>
    /// Unset fields add 0; flagged ones fold in as hash*397 XOR their own hash.
    /// </summary>
    public override int GetHashCode() {
      int hashcode = 0;
      unchecked {
        hashcode = (hashcode * 397) ^ (!__isset.control ? 0 : Control.GetHashCode());
        hashcode = (hashcode * 397) ^ (!__isset.rect ? 0 : Rect.GetHashCode());
      }
      return hashcode;
    }

    /// <summary>
    /// The control prints through the enum's default string form.
    /// </summary>
    public override string ToString() {
      var __sb = new TStringBuilder("DriftControlSetup(");
      bool __first = true;
      if (__isset.control) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("Control: ");
        __sb.Append(Control);
      }
      if (Rect != null && __isset.rect) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("Rect: ");
        __sb.Append(Rect== null ? "<null>" : Rect.ToString());
      }
      __sb.Append(")");
      return __sb.ToString();
    }

  }

}
