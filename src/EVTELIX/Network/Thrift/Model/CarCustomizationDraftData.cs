/*
 * Carries a car customization draft and converts it to and from a Thrift protocol stream. It holds
 * a tint color, a stock paint variant, per-part settings, rims, underglow, and three decal maps
 * named AddedDecals, EditedDecals and RemovedDecals. Scalars and structs follow the same pattern
 * as the other model types: setters mark __isset, Read assigns through the setters, and the flags
 * gate Write, Equals, GetHashCode and ToString. Parts maps a CarPart, sent as I32, to a
 * CarPartInfo struct. Each decal map pairs a DecalView, sent as I32, with a list of DecalLayer
 * structs, so reading and writing nest a map header, per-key list headers and element structs in a
 * fixed order.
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
  public partial class CarCustomizationDraftData : TBase
  {
    /// <summary>
    /// None of these backing fields count as present until assigned through a property, whatever
    /// default they hold.
    /// </summary>
    private CustomizationColor _tint;
    private CustomizationVariant _stockPaintVariant;
    /// <summary>
    /// Keyed by CarPart, which Read and Write carry as an I32 key, with each value carried as a
    /// CarPartInfo struct.
    /// </summary>
    private Dictionary<CarPart, CarPartInfo> _parts;
    private Rims _rims;
    private Underglow _underglow;
    /// <summary>
    /// Each DecalView key owns its own list of layers. The three decal maps share this shape and
    /// the same wire layout under different field IDs.
    /// </summary>
    private Dictionary<DecalView, List<DecalLayer>> _addedDecals;
    private Dictionary<DecalView, List<DecalLayer>> _editedDecals;
    private Dictionary<DecalView, List<DecalLayer>> _removedDecals;

    public CarCustomizationDraftData() {
    }

    public CustomizationColor Tint {
      get { return _tint; }
      set { __isset.tint = true; this._tint = value; }
    }

    public CustomizationVariant StockPaintVariant {
      get { return _stockPaintVariant; }
      set { __isset.stockPaintVariant = true; this._stockPaintVariant = value; }
    }

    public Dictionary<CarPart, CarPartInfo> Parts {
      get { return _parts; }
      set { __isset.parts = true; this._parts = value; }
    }

    public Rims Rims {
      get { return _rims; }
      set { __isset.rims = true; this._rims = value; }
    }

    public Underglow Underglow {
      get { return _underglow; }
      set { __isset.underglow = true; this._underglow = value; }
    }

    public Dictionary<DecalView, List<DecalLayer>> AddedDecals {
      get { return _addedDecals; }
      set { __isset.addedDecals = true; this._addedDecals = value; }
    }

    public Dictionary<DecalView, List<DecalLayer>> EditedDecals {
      get { return _editedDecals; }
      set { __isset.editedDecals = true; this._editedDecals = value; }
    }

    public Dictionary<DecalView, List<DecalLayer>> RemovedDecals {
      get { return _removedDecals; }
      set { __isset.removedDecals = true; this._removedDecals = value; }
    }


    public Isset __isset;
    [Serializable]
    public struct Isset {
      public bool tint;
      public bool stockPaintVariant;
      public bool parts;
      public bool rims;
      public bool underglow;
      public bool addedDecals;
      public bool editedDecals;
      public bool removedDecals;
    }

    /// <summary>
    /// Reads fields until the Stop marker, dispatching on ID. Unknown IDs and fields with an
    /// unexpected wire type are skipped whole, so later fields still parse. Nothing is cleared
    /// first, so a reused instance keeps any field the new stream omits.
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
              Tint = new CustomizationColor();
              Tint.Read(iprot);
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 2:
            if (field.Type == TType.I32) {
              // The cast keeps whatever integer the stream sends, whether or not it names a
              // member.
              StockPaintVariant = (CustomizationVariant)iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 3:
            if (field.Type == TType.Map) {
              {
                // A new dictionary replaces any previous one, and the entry count comes from the
                // map header.
                Parts = new Dictionary<CarPart, CarPartInfo>();
                TMap _map1 = iprot.ReadMapBegin();
                for( int _i2 = 0; _i2 < _map1.Count; ++_i2)
                {
                  CarPart _key3;
                  CarPartInfo _val4;
                  // Each entry is an I32 key followed at once by a CarPartInfo struct, which is
                  // the order Write uses.
                  _key3 = (CarPart)iprot.ReadI32();
                  _val4 = new CarPartInfo();
                  _val4.Read(iprot);
                  // The indexer is used rather than Add, so a key repeated in the stream
                  // overwrites the earlier entry instead of throwing.
                  Parts[_key3] = _val4;
                }
                iprot.ReadMapEnd();
              }
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 4:
            if (field.Type == TType.Struct) {
              Rims = new Rims();
              Rims.Read(iprot);
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 5:
            if (field.Type == TType.Struct) {
              Underglow = new Underglow();
              Underglow.Read(iprot);
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 6:
            if (field.Type == TType.Map) {
              {
                // The map header count is the number of views, not layers. Each entry is a
                // DecalView read as I32, then a list header and that many DecalLayer structs.
                // Example: two views holding 3 and 0 layers arrive as count 2, then key, list of
                // 3, key, list of 0.
                AddedDecals = new Dictionary<DecalView, List<DecalLayer>>();
                TMap _map5 = iprot.ReadMapBegin();
                for( int _i6 = 0; _i6 < _map5.Count; ++_i6)
                {
                  DecalView _key7;
                  List<DecalLayer> _val8;
                  _key7 = (DecalView)iprot.ReadI32();
                  {
                    // Each key gets its own new list, so no two keys share a list instance after
                    // reading.
                    _val8 = new List<DecalLayer>();
                    TList _list9 = iprot.ReadListBegin();
                    for( int _i10 = 0; _i10 < _list9.Count; ++_i10)
                    {
                      DecalLayer _elem11;
                      _elem11 = new DecalLayer();
                      _elem11.Read(iprot);
                      _val8.Add(_elem11);
                    }
                    iprot.ReadListEnd();
                  }
                  // A repeated DecalView replaces the earlier list rather than merging the layers.
                  AddedDecals[_key7] = _val8;
                }
                iprot.ReadMapEnd();
              }
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 7:
            if (field.Type == TType.Map) {
              {
                // Same nested layout as AddedDecals, stored under field 7.
                EditedDecals = new Dictionary<DecalView, List<DecalLayer>>();
                TMap _map12 = iprot.ReadMapBegin();
                for( int _i13 = 0; _i13 < _map12.Count; ++_i13)
                {
                  DecalView _key14;
                  List<DecalLayer> _val15;
                  _key14 = (DecalView)iprot.ReadI32();
                  {
                    _val15 = new List<DecalLayer>();
                    TList _list16 = iprot.ReadListBegin();
                    for( int _i17 = 0; _i17 < _list16.Count; ++_i17)
                    {
                      DecalLayer _elem18;
                      _elem18 = new DecalLayer();
                      _elem18.Read(iprot);
                      _val15.Add(_elem18);
                    }
                    iprot.ReadListEnd();
                  }
                  EditedDecals[_key14] = _val15;
                }
                iprot.ReadMapEnd();
              }
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 8:
            if (field.Type == TType.Map) {
              {
                // Same nested layout again, under field 8.
                RemovedDecals = new Dictionary<DecalView, List<DecalLayer>>();
                TMap _map19 = iprot.ReadMapBegin();
                for( int _i20 = 0; _i20 < _map19.Count; ++_i20)
                {
                  DecalView _key21;
                  List<DecalLayer> _val22;
                  _key21 = (DecalView)iprot.ReadI32();
                  {
                    _val22 = new List<DecalLayer>();
                    TList _list23 = iprot.ReadListBegin();
                    for( int _i24 = 0; _i24 < _list23.Count; ++_i24)
                    {
                      DecalLayer _elem25;
                      _elem25 = new DecalLayer();
                      _elem25.Read(iprot);
                      _val22.Add(_elem25);
                    }
                    iprot.ReadListEnd();
                  }
                  RemovedDecals[_key21] = _val22;
                }
                iprot.ReadMapEnd();
              }
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          default: 
            TProtocolUtil.Skip(iprot, field.Type);
            break;
        }
        // ReadFieldEnd runs after every field, read or skipped, keeping the field framing aligned.
        iprot.ReadFieldEnd();
      }
      iprot.ReadStructEnd();
    }

    /// <summary>
    /// Flagged fields go out in ID order 1 to 8, and struct and map fields also need a non-null
    /// value. Each map's header count is taken from Count before its entries are enumerated, so a
    /// map must stay unchanged while it is being written.
    /// </summary>
    public void Write(TProtocol oprot) {
      TStruct struc = new TStruct("CarCustomizationDraftData");
      oprot.WriteStructBegin(struc);
      TField field = new TField();
      if (Tint != null && __isset.tint) {
        field.Name = "tint";
        field.Type = TType.Struct;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        Tint.Write(oprot);
        oprot.WriteFieldEnd();
      }
      if (__isset.stockPaintVariant) {
        field.Name = "stockPaintVariant";
        field.Type = TType.I32;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32((int)StockPaintVariant);
        oprot.WriteFieldEnd();
      }
      if (Parts != null && __isset.parts) {
        field.Name = "parts";
        field.Type = TType.Map;
        field.ID = 3;
        oprot.WriteFieldBegin(field);
        {
          // Declares I32 keys and Struct values. Each key is written as the enum's int and
          // followed at once by the CarPartInfo looked up under that key.
          oprot.WriteMapBegin(new TMap(TType.I32, TType.Struct, Parts.Count));
          foreach (CarPart _iter26 in Parts.Keys)
          {
            oprot.WriteI32((int)_iter26);
            Parts[_iter26].Write(oprot);
          }
          oprot.WriteMapEnd();
        }
        oprot.WriteFieldEnd();
      }
      if (Rims != null && __isset.rims) {
        field.Name = "rims";
        field.Type = TType.Struct;
        field.ID = 4;
        oprot.WriteFieldBegin(field);
        Rims.Write(oprot);
        oprot.WriteFieldEnd();
      }
      if (Underglow != null && __isset.underglow) {
        field.Name = "underglow";
        field.Type = TType.Struct;
        field.ID = 5;
        oprot.WriteFieldBegin(field);
        Underglow.Write(oprot);
        oprot.WriteFieldEnd();
      }
      if (AddedDecals != null && __isset.addedDecals) {
        field.Name = "addedDecals";
        field.Type = TType.Map;
        field.ID = 6;
        oprot.WriteFieldBegin(field);
        {
          // The outer header declares I32 keys and List values. For each key, a nested list header
          // carrying that key's layer count comes before the layers, mirroring the nested loops in
          // Read.
          oprot.WriteMapBegin(new TMap(TType.I32, TType.List, AddedDecals.Count));
          foreach (DecalView _iter27 in AddedDecals.Keys)
          {
            oprot.WriteI32((int)_iter27);
            {
              oprot.WriteListBegin(new TList(TType.Struct, AddedDecals[_iter27].Count));
              foreach (DecalLayer _iter28 in AddedDecals[_iter27])
              {
                _iter28.Write(oprot);
              }
              oprot.WriteListEnd();
            }
          }
          oprot.WriteMapEnd();
        }
        oprot.WriteFieldEnd();
      }
      if (EditedDecals != null && __isset.editedDecals) {
        field.Name = "editedDecals";
        field.Type = TType.Map;
        field.ID = 7;
        oprot.WriteFieldBegin(field);
        {
          // Same nesting as AddedDecals, written under field 7.
          oprot.WriteMapBegin(new TMap(TType.I32, TType.List, EditedDecals.Count));
          foreach (DecalView _iter29 in EditedDecals.Keys)
          {
            oprot.WriteI32((int)_iter29);
            {
              oprot.WriteListBegin(new TList(TType.Struct, EditedDecals[_iter29].Count));
              foreach (DecalLayer _iter30 in EditedDecals[_iter29])
              {
                _iter30.Write(oprot);
              }
              oprot.WriteListEnd();
            }
          }
          oprot.WriteMapEnd();
        }
        oprot.WriteFieldEnd();
      }
      if (RemovedDecals != null && __isset.removedDecals) {
        field.Name = "removedDecals";
        field.Type = TType.Map;
        field.ID = 8;
        oprot.WriteFieldBegin(field);
        {
          // Same nesting again, written under field 8.
          oprot.WriteMapBegin(new TMap(TType.I32, TType.List, RemovedDecals.Count));
          foreach (DecalView _iter31 in RemovedDecals.Keys)
          {
            oprot.WriteI32((int)_iter31);
            {
              oprot.WriteListBegin(new TList(TType.Struct, RemovedDecals[_iter31].Count));
              foreach (DecalLayer _iter32 in RemovedDecals[_iter31])
              {
                _iter32.Write(oprot);
              }
              oprot.WriteListEnd();
            }
          }
          oprot.WriteMapEnd();
        }
        oprot.WriteFieldEnd();
      }
      // Stop marks the end of the fields for the Read loop on the other side.
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    /// <summary>
    /// Maps are compared with TCollections.Equals and other fields with Object.Equals, in each case
    /// only when set on both sides. A flag set on one side only makes the drafts unequal.
    /// </summary>
    public override bool Equals(object that) {
      var other = that as CarCustomizationDraftData;
      if (other == null) return false;
      if (ReferenceEquals(this, other)) return true;
      return ((__isset.tint == other.__isset.tint) && ((!__isset.tint) || (System.Object.Equals(Tint, other.Tint))))
        && ((__isset.stockPaintVariant == other.__isset.stockPaintVariant) && ((!__isset.stockPaintVariant) || (System.Object.Equals(StockPaintVariant, other.StockPaintVariant))))
        && ((__isset.parts == other.__isset.parts) && ((!__isset.parts) || (TCollections.Equals(Parts, other.Parts))))
        && ((__isset.rims == other.__isset.rims) && ((!__isset.rims) || (System.Object.Equals(Rims, other.Rims))))
        && ((__isset.underglow == other.__isset.underglow) && ((!__isset.underglow) || (System.Object.Equals(Underglow, other.Underglow))))
        && ((__isset.addedDecals == other.__isset.addedDecals) && ((!__isset.addedDecals) || (TCollections.Equals(AddedDecals, other.AddedDecals))))
        && ((__isset.editedDecals == other.__isset.editedDecals) && ((!__isset.editedDecals) || (TCollections.Equals(EditedDecals, other.EditedDecals))))
        && ((__isset.removedDecals == other.__isset.removedDecals) && ((!__isset.removedDecals) || (TCollections.Equals(RemovedDecals, other.RemovedDecals))));
    }

    /// <summary>
    /// Maps contribute TCollections.GetHashCode, and unset fields contribute 0, with each step
    /// multiplying by 397 first under unchecked wraparound. Example: with only RemovedDecals set,
    /// every earlier step leaves 0, so the result is just that map's hash.
    /// </summary>
    public override int GetHashCode() {
      int hashcode = 0;
      unchecked {
        hashcode = (hashcode * 397) ^ (!__isset.tint ? 0 : Tint.GetHashCode());
        hashcode = (hashcode * 397) ^ (!__isset.stockPaintVariant ? 0 : StockPaintVariant.GetHashCode());
        hashcode = (hashcode * 397) ^ (!__isset.parts ? 0 : TCollections.GetHashCode(Parts));
        hashcode = (hashcode * 397) ^ (!__isset.rims ? 0 : Rims.GetHashCode());
        hashcode = (hashcode * 397) ^ (!__isset.underglow ? 0 : Underglow.GetHashCode());
        hashcode = (hashcode * 397) ^ (!__isset.addedDecals ? 0 : TCollections.GetHashCode(AddedDecals));
        hashcode = (hashcode * 397) ^ (!__isset.editedDecals ? 0 : TCollections.GetHashCode(EditedDecals));
        hashcode = (hashcode * 397) ^ (!__isset.removedDecals ? 0 : TCollections.GetHashCode(RemovedDecals));
      }
      return hashcode;
    }

    /// <summary>
    /// Maps are handed to the builder as whole objects after a null and flag check. Fields are
    /// joined with commas under control of __first, and a draft with nothing set prints
    /// CarCustomizationDraftData().
    /// </summary>
    public override string ToString() {
      var __sb = new TStringBuilder("CarCustomizationDraftData(");
      bool __first = true;
      if (Tint != null && __isset.tint) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("Tint: ");
        __sb.Append(Tint== null ? "<null>" : Tint.ToString());
      }
      if (__isset.stockPaintVariant) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("StockPaintVariant: ");
        __sb.Append(StockPaintVariant);
      }
      if (Parts != null && __isset.parts) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("Parts: ");
        __sb.Append(Parts);
      }
      if (Rims != null && __isset.rims) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("Rims: ");
        __sb.Append(Rims== null ? "<null>" : Rims.ToString());
      }
      if (Underglow != null && __isset.underglow) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("Underglow: ");
        __sb.Append(Underglow== null ? "<null>" : Underglow.ToString());
      }
      if (AddedDecals != null && __isset.addedDecals) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("AddedDecals: ");
        __sb.Append(AddedDecals);
      }
      if (EditedDecals != null && __isset.editedDecals) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("EditedDecals: ");
        __sb.Append(EditedDecals);
      }
      if (RemovedDecals != null && __isset.removedDecals) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("RemovedDecals: ");
        __sb.Append(RemovedDecals);
      }
      __sb.Append(")");
      return __sb.ToString();
    }

  }

}
