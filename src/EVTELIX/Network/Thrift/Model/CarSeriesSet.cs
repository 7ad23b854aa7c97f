/*
 * Describes one set of car series as a Thrift struct: an integer ID, two enum values carried as
 * 32-bit integers, a list of CarSeries structs and a localized name stored as a Variant. Property
 * setters raise the matching __isset flags, and every other member consults them: Write emits only
 * flagged fields, Equals and GetHashCode ignore unflagged ones, and ToString lists only them. Read
 * walks incoming fields by ID and hands nested parts to CarSeries.Read and Variant.Read.
 * CarSeriesSets carries a list of these.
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
  public partial class CarSeriesSet : TBase
  {
    /// <summary>
    /// Direct writes to these backing fields leave __isset untouched, so such a change would not be
    /// serialized or compared.
    /// </summary>
    private int _carSeriesSetId;
    private ClientResource _resourceId;
    private CarSeriesSetUITheme _uiTheme;
    private List<CarSeries> _series;
    private Variant _localizedName;

    public CarSeriesSet() {
    }

    public int CarSeriesSetId {
      get { return _carSeriesSetId; }
      set { __isset.carSeriesSetId = true; this._carSeriesSetId = value; }
    }

    public ClientResource ResourceId {
      get { return _resourceId; }
      set { __isset.resourceId = true; this._resourceId = value; }
    }

    /// <summary>
    /// An unset UiTheme reads as 0, which names no CarSeriesSetUITheme member.
    /// </summary>
    public CarSeriesSetUITheme UiTheme {
      get { return _uiTheme; }
      set { __isset.uiTheme = true; this._uiTheme = value; }
    }

    public List<CarSeries> Series {
      get { return _series; }
      set { __isset.series = true; this._series = value; }
    }

    public Variant LocalizedName {
      get { return _localizedName; }
      set { __isset.localizedName = true; this._localizedName = value; }
    }


    /// <summary>
    /// Presence flags, one per field; they alone decide which fields Write, Equals, GetHashCode and
    /// ToString consider.
    /// </summary>
    public Isset __isset;
    [Serializable]
    public struct Isset {
      public bool carSeriesSetId;
      public bool resourceId;
      public bool uiTheme;
      public bool series;
      public bool localizedName;
    }

    /// <summary>
    /// Loops until the Stop marker. Unknown IDs and known IDs with an unexpected wire type are
    /// skipped. Earlier values on a reused instance are not cleared, so fields missing from the
    /// stream keep their old content and flags.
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
              CarSeriesSetId = iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 2:
            if (field.Type == TType.I32) {
              // The integer is cast to the enum without a range check, so a number with no named
              // ClientResource member is stored as is.
              ResourceId = (ClientResource)iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 3:
            if (field.Type == TType.I32) {
              // Same unchecked cast: a value such as 3, which names no CarSeriesSetUITheme member,
              // is kept and written back unchanged.
              UiTheme = (CarSeriesSetUITheme)iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 4:
            if (field.Type == TType.List) {
              {
                // A fresh list replaces any earlier one, so if field 4 appears twice only the last
                // list survives.
                Series = new List<CarSeries>();
                TList _list1 = iprot.ReadListBegin();
                // The count comes from the list header; each element is decoded as a full
                // CarSeries struct in stream order.
                for( int _i2 = 0; _i2 < _list1.Count; ++_i2)
                {
                  CarSeries _elem3;
                  _elem3 = new CarSeries();
                  _elem3.Read(iprot);
                  Series.Add(_elem3);
                }
                iprot.ReadListEnd();
              }
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 5:
            if (field.Type == TType.Struct) {
              LocalizedName = new Variant();
              LocalizedName.Read(iprot);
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
      TStruct struc = new TStruct("CarSeriesSet");
      oprot.WriteStructBegin(struc);
      TField field = new TField();
      if (__isset.carSeriesSetId) {
        field.Name = "carSeriesSetId";
        field.Type = TType.I32;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(CarSeriesSetId);
        oprot.WriteFieldEnd();
      }
      if (__isset.resourceId) {
        field.Name = "resourceId";
        field.Type = TType.I32;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32((int)ResourceId);
        oprot.WriteFieldEnd();
      }
      if (__isset.uiTheme) {
        field.Name = "uiTheme";
        field.Type = TType.I32;
        field.ID = 3;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32((int)UiTheme);
        oprot.WriteFieldEnd();
      }
      // A null list is skipped even when flagged. An empty list is written as a header with count
      // 0, which Read turns back into an empty list.
      if (Series != null && __isset.series) {
        field.Name = "series";
        field.Type = TType.List;
        field.ID = 4;
        oprot.WriteFieldBegin(field);
        {
          // The header fixes element type and count before the elements follow, so the list must
          // not change while it is being written.
          oprot.WriteListBegin(new TList(TType.Struct, Series.Count));
          foreach (CarSeries _iter4 in Series)
          {
            _iter4.Write(oprot);
          }
          oprot.WriteListEnd();
        }
        oprot.WriteFieldEnd();
      }
      if (LocalizedName != null && __isset.localizedName) {
        field.Name = "localizedName";
        field.Type = TType.Struct;
        field.ID = 5;
        oprot.WriteFieldBegin(field);
        LocalizedName.Write(oprot);
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    public override bool Equals(object that) {
      var other = that as CarSeriesSet;
      if (other == null) return false;
      if (ReferenceEquals(this, other)) return true;
      // Series is compared through TCollections.Equals, which compares the lists by content rather
      // than by reference, so two separately read but identical sets compare equal.
      return ((__isset.carSeriesSetId == other.__isset.carSeriesSetId) && ((!__isset.carSeriesSetId) || (System.Object.Equals(CarSeriesSetId, other.CarSeriesSetId))))
        && ((__isset.resourceId == other.__isset.resourceId) && ((!__isset.resourceId) || (System.Object.Equals(ResourceId, other.ResourceId))))
        && ((__isset.uiTheme == other.__isset.uiTheme) && ((!__isset.uiTheme) || (System.Object.Equals(UiTheme, other.UiTheme))))
        && ((__isset.series == other.__isset.series) && ((!__isset.series) || (TCollections.Equals(Series, other.Series))))
        && ((__isset.localizedName == other.__isset.localizedName) && ((!__isset.localizedName) || (System.Object.Equals(LocalizedName, other.LocalizedName))));
    }

    public override int GetHashCode() {
      int hashcode = 0;
      unchecked {
        hashcode = (hashcode * 397) ^ (!__isset.carSeriesSetId ? 0 : CarSeriesSetId.GetHashCode());
        hashcode = (hashcode * 397) ^ (!__isset.resourceId ? 0 : ResourceId.GetHashCode());
        hashcode = (hashcode * 397) ^ (!__isset.uiTheme ? 0 : UiTheme.GetHashCode());
        // TCollections.GetHashCode hashes the list by its elements, keeping the hash consistent
        // with the content-based Equals.
        hashcode = (hashcode * 397) ^ (!__isset.series ? 0 : TCollections.GetHashCode(Series));
        hashcode = (hashcode * 397) ^ (!__isset.localizedName ? 0 : LocalizedName.GetHashCode());
      }
      return hashcode;
    }

    public override string ToString() {
      var __sb = new TStringBuilder("CarSeriesSet(");
      bool __first = true;
      if (__isset.carSeriesSetId) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("CarSeriesSetId: ");
        __sb.Append(CarSeriesSetId);
      }
      if (__isset.resourceId) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("ResourceId: ");
        __sb.Append(ResourceId);
      }
      if (__isset.uiTheme) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("UiTheme: ");
        __sb.Append(UiTheme);
      }
      if (Series != null && __isset.series) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("Series: ");
        __sb.Append(Series);
      }
      // A flagged but null LocalizedName is left out of the text entirely.
      if (LocalizedName != null && __isset.localizedName) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("LocalizedName: ");
        __sb.Append(LocalizedName== null ? "<null>" : LocalizedName.ToString());
      }
      __sb.Append(")");
      return __sb.ToString();
    }

  }

}
