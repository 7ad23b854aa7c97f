/*
 * Bundles the lists and maps of customization options, each an optional field of one Thrift struct
 * numbered 1 to 8, and converts them to and from a protocol stream. Read walks the fields until
 * the Stop marker and rebuilds each collection from its header count. It hands struct elements to
 * CustomizationAsset, CustomizationColor, Price and UnderglowAsset, while enums travel as I32
 * values. Write mirrors Read: it emits each flagged, non-null field with a header whose element
 * types must match what Read checks. As in the element types, setters raise __isset flags that
 * govern Write, Equals, GetHashCode and ToString.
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
  public partial class Customizations : TBase
  {
    private List<CustomizationAsset> _rims;
    private List<CustomizationColor> _stockTints;
    private List<CustomizationColor> _stockPaints;
    private List<CustomizationVariant> _stockPaintVariants;
    /// <summary>
    /// A two-level map giving a price for each PaintFinishType within each CarPart; Read and Write
    /// nest a second map header inside every outer entry.
    /// </summary>
    private Dictionary<CarPart, Dictionary<PaintFinishType, Price>> _customPaints;
    private List<CustomizationAsset> _decals;
    /// <summary>
    /// For each CarPart, this holds a list of CustomizationVariant values, each sent as an I32.
    /// </summary>
    private Dictionary<CarPart, List<CustomizationVariant>> _customParts;
    private UnderglowAsset _underglowAsset;

    public Customizations() {
    }

    public List<CustomizationAsset> Rims {
      get { return _rims; }
      // Assigning a list marks it present even if it is null or empty; an empty list is still
      // written, as a list with a count of zero.
      set { __isset.rims = true; this._rims = value; }
    }

    public List<CustomizationColor> StockTints {
      get { return _stockTints; }
      set { __isset.stockTints = true; this._stockTints = value; }
    }

    public List<CustomizationColor> StockPaints {
      get { return _stockPaints; }
      set { __isset.stockPaints = true; this._stockPaints = value; }
    }

    public List<CustomizationVariant> StockPaintVariants {
      get { return _stockPaintVariants; }
      set { __isset.stockPaintVariants = true; this._stockPaintVariants = value; }
    }

    public Dictionary<CarPart, Dictionary<PaintFinishType, Price>> CustomPaints {
      get { return _customPaints; }
      set { __isset.customPaints = true; this._customPaints = value; }
    }

    public List<CustomizationAsset> Decals {
      get { return _decals; }
      set { __isset.decals = true; this._decals = value; }
    }

    public Dictionary<CarPart, List<CustomizationVariant>> CustomParts {
      get { return _customParts; }
      set { __isset.customParts = true; this._customParts = value; }
    }

    public UnderglowAsset UnderglowAsset {
      get { return _underglowAsset; }
      set { __isset.underglowAsset = true; this._underglowAsset = value; }
    }


    /// <summary>
    /// There is one public flag per field, and only the setters raise them; clearing one by hand
    /// removes that field from Write, Equals, GetHashCode and ToString.
    /// </summary>
    public Isset __isset;
    [Serializable]
    public struct Isset {
      public bool rims;
      public bool stockTints;
      public bool stockPaints;
      public bool stockPaintVariants;
      public bool customPaints;
      public bool decals;
      public bool customParts;
      public bool underglowAsset;
    }

    /// <summary>
    /// Every case checks the wire type before decoding and otherwise skips the value, and the
    /// default branch does the same for unknown IDs, so mismatched or extra fields never abort the
    /// read. A collection field that arrives replaces the old collection with a new one rather than
    /// adding to it, and an absent field keeps its previous value and flag.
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
                // The list is assigned before its elements are read, so the flag is raised even
                // when the header count is 0, leaving a present but empty list.
                Rims = new List<CustomizationAsset>();
                TList _list1 = iprot.ReadListBegin();
                // Only the header's count bounds the loop; each element consumes its own nested
                // struct from the stream, in order.
                for( int _i2 = 0; _i2 < _list1.Count; ++_i2)
                {
                  CustomizationAsset _elem3;
                  _elem3 = new CustomizationAsset();
                  _elem3.Read(iprot);
                  Rims.Add(_elem3);
                }
                iprot.ReadListEnd();
              }
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 2:
            if (field.Type == TType.List) {
              {
                StockTints = new List<CustomizationColor>();
                TList _list4 = iprot.ReadListBegin();
                for( int _i5 = 0; _i5 < _list4.Count; ++_i5)
                {
                  CustomizationColor _elem6;
                  _elem6 = new CustomizationColor();
                  _elem6.Read(iprot);
                  StockTints.Add(_elem6);
                }
                iprot.ReadListEnd();
              }
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 3:
            if (field.Type == TType.List) {
              {
                StockPaints = new List<CustomizationColor>();
                TList _list7 = iprot.ReadListBegin();
                for( int _i8 = 0; _i8 < _list7.Count; ++_i8)
                {
                  CustomizationColor _elem9;
                  _elem9 = new CustomizationColor();
                  _elem9.Read(iprot);
                  StockPaints.Add(_elem9);
                }
                iprot.ReadListEnd();
              }
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 4:
            if (field.Type == TType.List) {
              {
                StockPaintVariants = new List<CustomizationVariant>();
                TList _list10 = iprot.ReadListBegin();
                for( int _i11 = 0; _i11 < _list10.Count; ++_i11)
                {
                  CustomizationVariant _elem12;
                  // Enum elements arrive as raw I32 values and are cast without a range check, so
                  // unknown numbers survive as unnamed enum values.
                  _elem12 = (CustomizationVariant)iprot.ReadI32();
                  StockPaintVariants.Add(_elem12);
                }
                iprot.ReadListEnd();
              }
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 5:
            if (field.Type == TType.Map) {
              {
                CustomPaints = new Dictionary<CarPart, Dictionary<PaintFinishType, Price>>();
                TMap _map13 = iprot.ReadMapBegin();
                // Each outer entry is an I32 CarPart key followed at once by a complete inner map,
                // so the inner map must be read fully before the next outer key.
                for( int _i14 = 0; _i14 < _map13.Count; ++_i14)
                {
                  CarPart _key15;
                  Dictionary<PaintFinishType, Price> _val16;
                  _key15 = (CarPart)iprot.ReadI32();
                  {
                    _val16 = new Dictionary<PaintFinishType, Price>();
                    TMap _map17 = iprot.ReadMapBegin();
                    for( int _i18 = 0; _i18 < _map17.Count; ++_i18)
                    {
                      PaintFinishType _key19;
                      Price _val20;
                      _key19 = (PaintFinishType)iprot.ReadI32();
                      _val20 = new Price();
                      _val20.Read(iprot);
                      // Because this uses indexer assignment, a repeated PaintFinishType key
                      // within one inner map overwrites the earlier Price, and the last one read
                      // wins.
                      _val16[_key19] = _val20;
                    }
                    iprot.ReadMapEnd();
                  }
                  // In the same way, a repeated CarPart key replaces the whole inner map read for
                  // it earlier, so two entries for the same part leave only the second entry's
                  // prices.
                  CustomPaints[_key15] = _val16;
                }
                iprot.ReadMapEnd();
              }
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 6:
            if (field.Type == TType.List) {
              {
                Decals = new List<CustomizationAsset>();
                TList _list21 = iprot.ReadListBegin();
                for( int _i22 = 0; _i22 < _list21.Count; ++_i22)
                {
                  CustomizationAsset _elem23;
                  _elem23 = new CustomizationAsset();
                  _elem23.Read(iprot);
                  Decals.Add(_elem23);
                }
                iprot.ReadListEnd();
              }
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 7:
            if (field.Type == TType.Map) {
              {
                CustomParts = new Dictionary<CarPart, List<CustomizationVariant>>();
                TMap _map24 = iprot.ReadMapBegin();
                for( int _i25 = 0; _i25 < _map24.Count; ++_i25)
                {
                  CarPart _key26;
                  List<CustomizationVariant> _val27;
                  // This uses the same layout as field 5, except that each value is a list of I32
                  // variants rather than a map.
                  _key26 = (CarPart)iprot.ReadI32();
                  {
                    _val27 = new List<CustomizationVariant>();
                    TList _list28 = iprot.ReadListBegin();
                    for( int _i29 = 0; _i29 < _list28.Count; ++_i29)
                    {
                      CustomizationVariant _elem30;
                      _elem30 = (CustomizationVariant)iprot.ReadI32();
                      _val27.Add(_elem30);
                    }
                    iprot.ReadListEnd();
                  }
                  // When a CarPart key repeats, the last list read is kept.
                  CustomParts[_key26] = _val27;
                }
                iprot.ReadMapEnd();
              }
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 8:
            if (field.Type == TType.Struct) {
              // The object is assigned before its own Read runs, so the flag is set no matter what
              // that nested read contains.
              UnderglowAsset = new UnderglowAsset();
              UnderglowAsset.Read(iprot);
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          default: 
            TProtocolUtil.Skip(iprot, field.Type);
            break;
        }
        // Closing each field, whether handled or skipped, keeps the protocol aligned before the
        // next ReadFieldBegin.
        iprot.ReadFieldEnd();
      }
      iprot.ReadStructEnd();
    }

    /// <summary>
    /// Writes only fields that are flagged and non-null, in ID order, and reuses one TField. The
    /// key and element types declared in each list or map header are what Read tests against, so
    /// changing them on one side alone makes the other side skip the field.
    /// </summary>
    public void Write(TProtocol oprot) {
      TStruct struc = new TStruct("Customizations");
      oprot.WriteStructBegin(struc);
      TField field = new TField();
      if (Rims != null && __isset.rims) {
        field.Name = "rims";
        field.Type = TType.List;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        {
          // The count is taken from the list at write time and must equal the number of elements
          // that follow it.
          oprot.WriteListBegin(new TList(TType.Struct, Rims.Count));
          foreach (CustomizationAsset _iter31 in Rims)
          {
            _iter31.Write(oprot);
          }
          oprot.WriteListEnd();
        }
        oprot.WriteFieldEnd();
      }
      if (StockTints != null && __isset.stockTints) {
        field.Name = "stockTints";
        field.Type = TType.List;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        {
          oprot.WriteListBegin(new TList(TType.Struct, StockTints.Count));
          foreach (CustomizationColor _iter32 in StockTints)
          {
            _iter32.Write(oprot);
          }
          oprot.WriteListEnd();
        }
        oprot.WriteFieldEnd();
      }
      if (StockPaints != null && __isset.stockPaints) {
        field.Name = "stockPaints";
        field.Type = TType.List;
        field.ID = 3;
        oprot.WriteFieldBegin(field);
        {
          oprot.WriteListBegin(new TList(TType.Struct, StockPaints.Count));
          foreach (CustomizationColor _iter33 in StockPaints)
          {
            _iter33.Write(oprot);
          }
          oprot.WriteListEnd();
        }
        oprot.WriteFieldEnd();
      }
      if (StockPaintVariants != null && __isset.stockPaintVariants) {
        field.Name = "stockPaintVariants";
        field.Type = TType.List;
        field.ID = 4;
        oprot.WriteFieldBegin(field);
        {
          oprot.WriteListBegin(new TList(TType.I32, StockPaintVariants.Count));
          foreach (CustomizationVariant _iter34 in StockPaintVariants)
          {
            oprot.WriteI32((int)_iter34);
          }
          oprot.WriteListEnd();
        }
        oprot.WriteFieldEnd();
      }
      if (CustomPaints != null && __isset.customPaints) {
        field.Name = "customPaints";
        field.Type = TType.Map;
        field.ID = 5;
        oprot.WriteFieldBegin(field);
        {
          // The outer header declares I32 keys and map values. Outer keys follow Dictionary
          // enumeration order, which Read does not rely on because it reads each entry on its own.
          oprot.WriteMapBegin(new TMap(TType.I32, TType.Map, CustomPaints.Count));
          foreach (CarPart _iter35 in CustomPaints.Keys)
          {
            oprot.WriteI32((int)_iter35);
            {
              // Each inner map gets its own header with I32 keys and struct values, written right
              // after its CarPart key, which is the nesting Read expects.
              oprot.WriteMapBegin(new TMap(TType.I32, TType.Struct, CustomPaints[_iter35].Count));
              foreach (PaintFinishType _iter36 in CustomPaints[_iter35].Keys)
              {
                oprot.WriteI32((int)_iter36);
                // Each Price writes itself as a nested struct straight after its PaintFinishType
                // key.
                CustomPaints[_iter35][_iter36].Write(oprot);
              }
              oprot.WriteMapEnd();
            }
          }
          oprot.WriteMapEnd();
        }
        oprot.WriteFieldEnd();
      }
      if (Decals != null && __isset.decals) {
        field.Name = "decals";
        field.Type = TType.List;
        field.ID = 6;
        oprot.WriteFieldBegin(field);
        {
          oprot.WriteListBegin(new TList(TType.Struct, Decals.Count));
          foreach (CustomizationAsset _iter37 in Decals)
          {
            _iter37.Write(oprot);
          }
          oprot.WriteListEnd();
        }
        oprot.WriteFieldEnd();
      }
      if (CustomParts != null && __isset.customParts) {
        field.Name = "customParts";
        field.Type = TType.Map;
        field.ID = 7;
        oprot.WriteFieldBegin(field);
        {
          // Values are declared as lists, and each one is preceded by its own list header with I32
          // elements.
          oprot.WriteMapBegin(new TMap(TType.I32, TType.List, CustomParts.Count));
          foreach (CarPart _iter38 in CustomParts.Keys)
          {
            // The CarPart key goes before its list, matching Read's key-then-value order.
            oprot.WriteI32((int)_iter38);
            {
              oprot.WriteListBegin(new TList(TType.I32, CustomParts[_iter38].Count));
              foreach (CustomizationVariant _iter39 in CustomParts[_iter38])
              {
                oprot.WriteI32((int)_iter39);
              }
              oprot.WriteListEnd();
            }
          }
          oprot.WriteMapEnd();
        }
        oprot.WriteFieldEnd();
      }
      if (UnderglowAsset != null && __isset.underglowAsset) {
        field.Name = "underglowAsset";
        field.Type = TType.Struct;
        field.ID = 8;
        oprot.WriteFieldBegin(field);
        UnderglowAsset.Write(oprot);
        oprot.WriteFieldEnd();
      }
      // The Stop marker ends Read's field loop; it is written even when no field was emitted,
      // which gives an empty struct.
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    /// <summary>
    /// Collections are compared through TCollections.Equals and UnderglowAsset through
    /// Object.Equals. A field counts only when flagged, and differing flags make the objects
    /// unequal even if both values are null.
    /// </summary>
    public override bool Equals(object that) {
      var other = that as Customizations;
      if (other == null) return false;
      if (ReferenceEquals(this, other)) return true;
      return ((__isset.rims == other.__isset.rims) && ((!__isset.rims) || (TCollections.Equals(Rims, other.Rims))))
        && ((__isset.stockTints == other.__isset.stockTints) && ((!__isset.stockTints) || (TCollections.Equals(StockTints, other.StockTints))))
        && ((__isset.stockPaints == other.__isset.stockPaints) && ((!__isset.stockPaints) || (TCollections.Equals(StockPaints, other.StockPaints))))
        && ((__isset.stockPaintVariants == other.__isset.stockPaintVariants) && ((!__isset.stockPaintVariants) || (TCollections.Equals(StockPaintVariants, other.StockPaintVariants))))
        && ((__isset.customPaints == other.__isset.customPaints) && ((!__isset.customPaints) || (TCollections.Equals(CustomPaints, other.CustomPaints))))
        && ((__isset.decals == other.__isset.decals) && ((!__isset.decals) || (TCollections.Equals(Decals, other.Decals))))
        && ((__isset.customParts == other.__isset.customParts) && ((!__isset.customParts) || (TCollections.Equals(CustomParts, other.CustomParts))))
        && ((__isset.underglowAsset == other.__isset.underglowAsset) && ((!__isset.underglowAsset) || (System.Object.Equals(UnderglowAsset, other.UnderglowAsset))));
    }

    /// <summary>
    /// Uses the same fold as the element types, multiplying by 397 and XOR-ing, with
    /// TCollections.GetHashCode for the collections. An unflagged field adds 0, and unchecked lets
    /// the products wrap instead of throwing.
    /// </summary>
    public override int GetHashCode() {
      int hashcode = 0;
      unchecked {
        hashcode = (hashcode * 397) ^ (!__isset.rims ? 0 : TCollections.GetHashCode(Rims));
        hashcode = (hashcode * 397) ^ (!__isset.stockTints ? 0 : TCollections.GetHashCode(StockTints));
        hashcode = (hashcode * 397) ^ (!__isset.stockPaints ? 0 : TCollections.GetHashCode(StockPaints));
        hashcode = (hashcode * 397) ^ (!__isset.stockPaintVariants ? 0 : TCollections.GetHashCode(StockPaintVariants));
        hashcode = (hashcode * 397) ^ (!__isset.customPaints ? 0 : TCollections.GetHashCode(CustomPaints));
        hashcode = (hashcode * 397) ^ (!__isset.decals ? 0 : TCollections.GetHashCode(Decals));
        hashcode = (hashcode * 397) ^ (!__isset.customParts ? 0 : TCollections.GetHashCode(CustomParts));
        hashcode = (hashcode * 397) ^ (!__isset.underglowAsset ? 0 : UnderglowAsset.GetHashCode());
      }
      return hashcode;
    }

    /// <summary>
    /// Flagged, non-null fields are appended as Name: value, with commas only between them.
    /// Collections are passed straight to Append, so their text depends on how TStringBuilder
    /// formats them.
    /// </summary>
    public override string ToString() {
      var __sb = new TStringBuilder("Customizations(");
      bool __first = true;
      if (Rims != null && __isset.rims) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("Rims: ");
        __sb.Append(Rims);
      }
      if (StockTints != null && __isset.stockTints) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("StockTints: ");
        __sb.Append(StockTints);
      }
      if (StockPaints != null && __isset.stockPaints) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("StockPaints: ");
        __sb.Append(StockPaints);
      }
      if (StockPaintVariants != null && __isset.stockPaintVariants) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("StockPaintVariants: ");
        __sb.Append(StockPaintVariants);
      }
      if (CustomPaints != null && __isset.customPaints) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("CustomPaints: ");
        __sb.Append(CustomPaints);
      }
      if (Decals != null && __isset.decals) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("Decals: ");
        __sb.Append(Decals);
      }
      if (CustomParts != null && __isset.customParts) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("CustomParts: ");
        __sb.Append(CustomParts);
      }
      if (UnderglowAsset != null && __isset.underglowAsset) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("UnderglowAsset: ");
        __sb.Append(UnderglowAsset== null ? "<null>" : UnderglowAsset.ToString());
      }
      __sb.Append(")");
      return __sb.ToString();
    }

  }

}
