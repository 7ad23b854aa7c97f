/*
 * Holds one car record as a Thrift struct and moves it to and from a TProtocol stream. Each
 * property setter stores its value and raises the matching flag in __isset. Those flags then drive
 * the rest of the class: Write emits only flagged fields, and reference fields must also be
 * non-null. Equals and GetHashCode ignore unflagged values, and ToString lists only the fields
 * Write would emit. Read walks the incoming fields by numeric id and assigns through the same
 * setters, so each field it accepts becomes flagged. Nested structs, the license map and the build
 * list are decoded and encoded by calling the element types' own Read and Write.
 */
using System;
using System.Collections.Generic;
using Thrift;
using Thrift.Collections;
using Thrift.Protocol;
using Thrift.Transport;

namespace EVTELIX.Network.Thrift.Model
{
  /// <summary>
  /// Car contains information on car model.
  /// Car defines the details about a car like its brand name, model name, power rating etc.
  /// </summary>
  [Serializable]
  public class Car : TBase
  {
    /// <summary>
    /// Backing fields for the properties below, each paired with a flag of the same name in Isset.
    /// A value here counts for Write, Equals, GetHashCode and ToString only while its flag is true.
    /// A fresh Car has every flag false, so defaults such as 0, false or null are treated as
    /// absent, not as real values.
    /// </summary>
    private int _id;
    private string _model;
    private string _assetName;
    private int _version;
    private int _brandId;
    /// <summary>
    /// _cls, _tier, _engine and _tuningAtelier are enums that travel on the wire as 32-bit
    /// integers. Read casts the raw integer without a range check, so a number with no named member
    /// is still stored here.
    /// </summary>
    private CarClass _cls;
    /// <summary>
    /// Signed byte because the wire type for this field is Thrift's byte, which is signed, so the
    /// stored range is -128 to 127.
    /// </summary>
    private sbyte _countryId;
    private Tier _tier;
    private int _year;
    private Engine _engine;
    private int _nitroDurationInMillis;
    private int _time60mphInMillis;
    private int _time14mileInMillis;
    private int _displacement;
    private bool _active;
    private Upgrades _upgrades;
    private CarDetails _details;
    private Customizations _customizations;
    private bool _buyingUnlockable;
    private int _returnedAmountCoefficientOnTransition;
    private Price _price;
    private int _returnedAmountCoefficientOnDisassemble;
    /// <summary>
    /// Read fills this entry by entry from an I32-keyed map with struct values, and Write emits it
    /// in the same shape.
    /// </summary>
    private Dictionary<License, Price> _licensePrice;
    private string _modelShort;
    private Customization _defaultCustomization;
    private string _engineName;
    private bool _premiumOnly;
    private string _brandName;
    /// <summary>
    /// Order is kept as received: Read appends elements in wire order and Write emits them in list
    /// order.
    /// </summary>
    private List<CarCustomBuild> _customBuilds;
    private CarShopStats _shopStats;
    private TuningAtelier _tuningAtelier;
    private int _powerRating;
    private int _shopBackgroundColor;
    private TVersion _clientMinVersion;
    private SuspensionTuningAttributes _suspensionTunings;
    private SuspensionTuningConfig _suspensionTuningConfig;

    /// <summary>
    /// Leaves every field at its default and every __isset flag false. Writing a Car straight after
    /// construction therefore produces an empty struct holding only the stop marker.
    /// </summary>
    public Car()
    {
    }

    /// <summary>
    /// Every setter in this class follows the same rule: assigning any value, including 0, false or
    /// null, raises the matching __isset flag. Nothing in the class lowers a flag again. To make a
    /// field absent after it has been set, clear its flag in __isset directly.
    /// </summary>
    public int Id
    {
      get
      {
        return _id;
      }
      set
      {
        // The flag is raised on every assignment, and Read assigns through these setters. That is
        // how decoded fields become visible to Write, Equals and ToString.
        __isset.id = true;
        this._id = value;
      }
    }

    public string Model
    {
      get
      {
        return _model;
      }
      // Setting null still marks the field as set. Write and ToString then leave it out because
      // they also require a non-null value, while Equals compares the null against the other Car's
      // value.
      set
      {
        __isset.model = true;
        this._model = value;
      }
    }

    public string AssetName
    {
      get
      {
        return _assetName;
      }
      set
      {
        __isset.assetName = true;
        this._assetName = value;
      }
    }

    public int Version
    {
      get
      {
        return _version;
      }
      set
      {
        __isset.version = true;
        this._version = value;
      }
    }

    public int BrandId
    {
      get
      {
        return _brandId;
      }
      set
      {
        __isset.brandId = true;
        this._brandId = value;
      }
    }

    /// <summary>
    /// Read fills this by casting a raw I32, and Write casts it back with (int). The enum's numeric
    /// values must therefore match those used by whatever reads or writes the other end.
    /// </summary>
    public CarClass Cls
    {
      get
      {
        return _cls;
      }
      set
      {
        __isset.cls = true;
        this._cls = value;
      }
    }

    /// <summary>
    /// Read accepts this only when the wire type is Byte; an I32 under the same id is skipped.
    /// </summary>
    public sbyte CountryId
    {
      get
      {
        return _countryId;
      }
      set
      {
        __isset.countryId = true;
        this._countryId = value;
      }
    }

    public Tier Tier
    {
      get
      {
        return _tier;
      }
      set
      {
        __isset.tier = true;
        this._tier = value;
      }
    }

    public int Year
    {
      get
      {
        return _year;
      }
      set
      {
        __isset.year = true;
        this._year = value;
      }
    }

    /// <summary>
    /// Like Cls, this enum property is filled by a raw integer cast in Read and written back as its
    /// integer value.
    /// </summary>
    public Engine Engine
    {
      get
      {
        return _engine;
      }
      set
      {
        __isset.engine = true;
        this._engine = value;
      }
    }

    public int NitroDurationInMillis
    {
      get
      {
        return _nitroDurationInMillis;
      }
      set
      {
        __isset.nitroDurationInMillis = true;
        this._nitroDurationInMillis = value;
      }
    }

    public int Time60mphInMillis
    {
      get
      {
        return _time60mphInMillis;
      }
      set
      {
        __isset.time60mphInMillis = true;
        this._time60mphInMillis = value;
      }
    }

    public int Time14mileInMillis
    {
      get
      {
        return _time14mileInMillis;
      }
      set
      {
        __isset.time14mileInMillis = true;
        this._time14mileInMillis = value;
      }
    }

    public int Displacement
    {
      get
      {
        return _displacement;
      }
      set
      {
        __isset.displacement = true;
        this._displacement = value;
      }
    }

    public bool Active
    {
      get
      {
        return _active;
      }
      set
      {
        __isset.active = true;
        this._active = value;
      }
    }

    /// <summary>
    /// Read replaces this with a new instance whenever field 17 arrives. An Upgrades object
    /// obtained from this property earlier is not updated by a later Read.
    /// </summary>
    public Upgrades Upgrades
    {
      get
      {
        return _upgrades;
      }
      set
      {
        __isset.upgrades = true;
        this._upgrades = value;
      }
    }

    public CarDetails Details
    {
      get
      {
        return _details;
      }
      set
      {
        __isset.details = true;
        this._details = value;
      }
    }

    public Customizations Customizations
    {
      get
      {
        return _customizations;
      }
      set
      {
        __isset.customizations = true;
        this._customizations = value;
      }
    }

    public bool BuyingUnlockable
    {
      get
      {
        return _buyingUnlockable;
      }
      set
      {
        __isset.buyingUnlockable = true;
        this._buyingUnlockable = value;
      }
    }

    public int ReturnedAmountCoefficientOnTransition
    {
      get
      {
        return _returnedAmountCoefficientOnTransition;
      }
      set
      {
        __isset.returnedAmountCoefficientOnTransition = true;
        this._returnedAmountCoefficientOnTransition = value;
      }
    }

    /// <summary>
    /// Held by reference. Changes made through the returned Price object show up in Write and
    /// Equals without going through this setter.
    /// </summary>
    public Price Price
    {
      get
      {
        return _price;
      }
      set
      {
        __isset.price = true;
        this._price = value;
      }
    }

    public int ReturnedAmountCoefficientOnDisassemble
    {
      get
      {
        return _returnedAmountCoefficientOnDisassemble;
      }
      set
      {
        __isset.returnedAmountCoefficientOnDisassemble = true;
        this._returnedAmountCoefficientOnDisassemble = value;
      }
    }

    /// <summary>
    /// The dictionary is stored by reference, so entries added or removed through the returned
    /// object are seen by Write, Equals and GetHashCode without touching the flag. Reading the
    /// property never sets the flag. A Car whose flag is false writes nothing for this field, even
    /// if a dictionary was placed in _licensePrice some other way.
    /// </summary>
    public Dictionary<License, Price> LicensePrice
    {
      get
      {
        return _licensePrice;
      }
      set
      {
        __isset.licensePrice = true;
        this._licensePrice = value;
      }
    }

    public string ModelShort
    {
      get
      {
        return _modelShort;
      }
      set
      {
        __isset.modelShort = true;
        this._modelShort = value;
      }
    }

    public Customization DefaultCustomization
    {
      get
      {
        return _defaultCustomization;
      }
      set
      {
        __isset.defaultCustomization = true;
        this._defaultCustomization = value;
      }
    }

    public string EngineName
    {
      get
      {
        return _engineName;
      }
      set
      {
        __isset.engineName = true;
        this._engineName = value;
      }
    }

    public bool PremiumOnly
    {
      get
      {
        return _premiumOnly;
      }
      set
      {
        __isset.premiumOnly = true;
        this._premiumOnly = value;
      }
    }

    public string BrandName
    {
      get
      {
        return _brandName;
      }
      set
      {
        __isset.brandName = true;
        this._brandName = value;
      }
    }

    /// <summary>
    /// Same ownership rule as LicensePrice: the list itself is shared, not copied, and Read swaps
    /// in a new list rather than appending to an existing one.
    /// </summary>
    public List<CarCustomBuild> CustomBuilds
    {
      get
      {
        return _customBuilds;
      }
      set
      {
        __isset.customBuilds = true;
        this._customBuilds = value;
      }
    }

    public CarShopStats ShopStats
    {
      get
      {
        return _shopStats;
      }
      set
      {
        __isset.shopStats = true;
        this._shopStats = value;
      }
    }

    /// <summary>
    /// Enum carried as I32; see Cls for how Read and Write convert it.
    /// </summary>
    public TuningAtelier TuningAtelier
    {
      get
      {
        return _tuningAtelier;
      }
      set
      {
        __isset.tuningAtelier = true;
        this._tuningAtelier = value;
      }
    }

    /// <summary>
    /// Power rating value of a car model.
    /// </summary>
    public int PowerRating
    {
      get
      {
        return _powerRating;
      }
      set
      {
        __isset.powerRating = true;
        this._powerRating = value;
      }
    }

    public int ShopBackgroundColor
    {
      get
      {
        return _shopBackgroundColor;
      }
      set
      {
        __isset.shopBackgroundColor = true;
        this._shopBackgroundColor = value;
      }
    }

    /// <summary>
    /// A nested struct with its own Read and Write. Read creates a new instance for field 40 and
    /// lets it consume its inner fields.
    /// </summary>
    public TVersion ClientMinVersion
    {
      get
      {
        return _clientMinVersion;
      }
      set
      {
        __isset.clientMinVersion = true;
        this._clientMinVersion = value;
      }
    }

    public SuspensionTuningAttributes SuspensionTunings
    {
      get
      {
        return _suspensionTunings;
      }
      set
      {
        __isset.suspensionTunings = true;
        this._suspensionTunings = value;
      }
    }

    public SuspensionTuningConfig SuspensionTuningConfig
    {
      get
      {
        return _suspensionTuningConfig;
      }
      set
      {
        __isset.suspensionTuningConfig = true;
        this._suspensionTuningConfig = value;
      }
    }


    /// <summary>
    /// Presence flags, one per field. Because this is a public field of a struct type, its members
    /// can be changed in place, for example car.__isset.model = false. That drops a field from
    /// Write, Equals and ToString without changing the stored value.
    /// </summary>
    public Isset __isset;
    /// <summary>
    /// Marked serializable along with the class so the presence flags travel with the field values
    /// under .NET serialization. Without it, serializing a Car would fail on this member.
    /// </summary>
    [Serializable]
    public struct Isset
    {
      /// <summary>
      /// Each flag is named after its backing field without the underscore and starts false.
      /// </summary>
      public bool id;
      public bool model;
      public bool assetName;
      public bool version;
      public bool brandId;
      public bool cls;
      public bool countryId;
      public bool tier;
      public bool year;
      public bool engine;
      public bool nitroDurationInMillis;
      public bool time60mphInMillis;
      public bool time14mileInMillis;
      public bool displacement;
      public bool active;
      public bool upgrades;
      public bool details;
      public bool customizations;
      public bool buyingUnlockable;
      public bool returnedAmountCoefficientOnTransition;
      public bool price;
      public bool returnedAmountCoefficientOnDisassemble;
      public bool licensePrice;
      public bool modelShort;
      public bool defaultCustomization;
      public bool engineName;
      public bool premiumOnly;
      public bool brandName;
      public bool customBuilds;
      public bool shopStats;
      public bool tuningAtelier;
      public bool powerRating;
      public bool shopBackgroundColor;
      public bool clientMinVersion;
      public bool suspensionTunings;
      public bool suspensionTuningConfig;
    }

    /// <summary>
    /// Decodes one Car struct from iprot, one field at a time, until the protocol reports a Stop
    /// field. Fields are matched by numeric id and accepted only when the wire type matches the
    /// expected one. Otherwise the field's bytes are skipped and the property keeps its previous
    /// value and flag. Read does not clear anything first, so calling it on a populated Car leaves
    /// fields missing from the stream unchanged and still flagged.
    /// </summary>
    public void Read (TProtocol iprot)
    {
      // Pairs with ReadStructEnd after the loop; both calls frame the struct for protocols that
      // track nesting.
      iprot.ReadStructBegin();
      while (true)
      {
        // Each pass consumes one field header. A Stop header marks the end of the struct and has
        // no payload, so the loop breaks before any ReadFieldEnd.
        TField field = iprot.ReadFieldBegin();
        if (field.Type == TType.Stop)
        { 
          break;
        }
        // Ids are not contiguous. 10, 20, 21, 25, 26 and 36 have no case and, like any id not
        // listed, fall to default and are skipped.
        switch (field.ID)
        {
          case 1:
            // The type check guards against a writer using another type under the same id. Skip
            // consumes exactly one value of the reported type, so the next ReadFieldBegin starts
            // on a field boundary.
            if (field.Type == TType.I32) {
              Id = iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 2:
            if (field.Type == TType.String) {
              // Assigning through the property sets both the value and __isset.model. Later fields
              // in the stream therefore see a fully flagged Model.
              Model = iprot.ReadString();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 3:
            if (field.Type == TType.String) {
              AssetName = iprot.ReadString();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 4:
            if (field.Type == TType.I32) {
              Version = iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 5:
            if (field.Type == TType.I32) {
              BrandId = iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 6:
            if (field.Type == TType.I32) {
              // A plain cast: an integer such as 99 that names no CarClass member is stored as
              // (CarClass)99 without error.
              Cls = (CarClass)iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 7:
            if (field.Type == TType.Byte) {
              // ReadByte yields a signed byte matching the sbyte backing field, so a wire byte
              // with its high bit set arrives as a negative CountryId.
              CountryId = iprot.ReadByte();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 8:
            if (field.Type == TType.I32) {
              Tier = (Tier)iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 9:
            if (field.Type == TType.I32) {
              Year = iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 11:
            if (field.Type == TType.I32) {
              Engine = (Engine)iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 12:
            if (field.Type == TType.I32) {
              NitroDurationInMillis = iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 13:
            if (field.Type == TType.I32) {
              Time60mphInMillis = iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 14:
            if (field.Type == TType.I32) {
              Time14mileInMillis = iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 15:
            if (field.Type == TType.I32) {
              Displacement = iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 16:
            if (field.Type == TType.Bool) {
              Active = iprot.ReadBool();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 17:
            if (field.Type == TType.Struct) {
              // A new Upgrades is created before reading, so any previous instance is replaced,
              // not merged. The nested Read consumes the inner struct up to its own stop marker
              // before control returns here.
              Upgrades = new Upgrades();
              Upgrades.Read(iprot);
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 18:
            if (field.Type == TType.Struct) {
              Details = new CarDetails();
              Details.Read(iprot);
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 19:
            if (field.Type == TType.Struct) {
              Customizations = new Customizations();
              Customizations.Read(iprot);
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 22:
            if (field.Type == TType.Bool) {
              BuyingUnlockable = iprot.ReadBool();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 23:
            if (field.Type == TType.I32) {
              ReturnedAmountCoefficientOnTransition = iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 24:
            if (field.Type == TType.Struct) {
              // Same replace-then-read pattern as Upgrades. The nested Read must consume exactly
              // the inner struct or the next field header would be misread.
              Price = new Price();
              Price.Read(iprot);
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 27:
            if (field.Type == TType.I32) {
              ReturnedAmountCoefficientOnDisassemble = iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 28:
            if (field.Type == TType.Map) {
              {
                // A fresh dictionary replaces any earlier one before entries are read. The map
                // header supplies the entry count, and each entry is an I32 License key followed
                // by a Price struct. A count of 0 leaves an empty, non-null dictionary that is
                // still flagged as set.
                LicensePrice = new Dictionary<License, Price>();
                TMap _map48 = iprot.ReadMapBegin();
                for( int _i49 = 0; _i49 < _map48.Count; ++_i49)
                {
                  License _key50;
                  Price _val51;
                  // Keys use the same raw enum cast as the scalar enum fields, so unnamed License
                  // values are accepted.
                  _key50 = (License)iprot.ReadI32();
                  _val51 = new Price();
                  _val51.Read(iprot);
                  // Indexer assignment, not Add. A repeated key overwrites the earlier Price
                  // instead of throwing, so a header of 3 entries with one key repeated yields a
                  // dictionary of 2.
                  LicensePrice[_key50] = _val51;
                }
                // Closes the map before ReadFieldEnd closes the field, in the same nesting order
                // Write uses.
                iprot.ReadMapEnd();
              }
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 29:
            if (field.Type == TType.String) {
              ModelShort = iprot.ReadString();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 30:
            if (field.Type == TType.Struct) {
              DefaultCustomization = new Customization();
              DefaultCustomization.Read(iprot);
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 31:
            if (field.Type == TType.String) {
              EngineName = iprot.ReadString();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 32:
            if (field.Type == TType.Bool) {
              PremiumOnly = iprot.ReadBool();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 33:
            if (field.Type == TType.String) {
              BrandName = iprot.ReadString();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 34:
            if (field.Type == TType.List) {
              {
                // A new list is built each time and filled in wire order. A count of 0 gives an
                // empty, non-null list that is still flagged as set.
                CustomBuilds = new List<CarCustomBuild>();
                TList _list52 = iprot.ReadListBegin();
                for( int _i53 = 0; _i53 < _list52.Count; ++_i53)
                {
                  CarCustomBuild _elem54;
                  _elem54 = new CarCustomBuild();
                  // Each element reads its own struct in full before the next element is created.
                  _elem54.Read(iprot);
                  CustomBuilds.Add(_elem54);
                }
                iprot.ReadListEnd();
              }
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 35:
            if (field.Type == TType.Struct) {
              ShopStats = new CarShopStats();
              ShopStats.Read(iprot);
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 37:
            if (field.Type == TType.I32) {
              // Enum carried as I32 and cast without validation, as with Cls.
              TuningAtelier = (TuningAtelier)iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 38:
            if (field.Type == TType.I32) {
              PowerRating = iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 39:
            if (field.Type == TType.I32) {
              ShopBackgroundColor = iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 40:
            if (field.Type == TType.Struct) {
              // A new TVersion is created and filled by its own Read, replacing any earlier value.
              ClientMinVersion = new TVersion();
              ClientMinVersion.Read(iprot);
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 41:
            if (field.Type == TType.Struct) {
              SuspensionTunings = new SuspensionTuningAttributes();
              SuspensionTunings.Read(iprot);
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 42:
            if (field.Type == TType.Struct) {
              SuspensionTuningConfig = new SuspensionTuningConfig();
              SuspensionTuningConfig.Read(iprot);
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          // Unknown ids are skipped rather than rejected. A reader can therefore accept structs
          // carrying fields it has no property for, and those values are dropped.
          default: 
            TProtocolUtil.Skip(iprot, field.Type);
            break;
        }
        // Runs for every case, including skipped and unknown fields, so each ReadFieldBegin other
        // than Stop is matched.
        iprot.ReadFieldEnd();
      }
      // Reached only through the Stop break, after all fields of this struct have been consumed.
      iprot.ReadStructEnd();
    }

    /// <summary>
    /// Encodes the flagged fields in ascending id order, then writes a Stop marker, which is what
    /// Read's loop waits for. Value-type fields need only their flag. Reference fields (strings,
    /// structs, the map and the list) must also be non-null, so a field set to null is left out and
    /// reads back as unset. Enum fields are written as their integer values.
    /// </summary>
    public void Write(TProtocol oprot) {
      TStruct struc = new TStruct("Car");
      oprot.WriteStructBegin(struc);
      // One TField is reused for every field. Each block overwrites Name, Type and ID before
      // WriteFieldBegin, so all three must be assigned in every block.
      TField field = new TField();
      if (__isset.id) {
        // The name goes into the field header, but Read never looks at it; only ID and Type decide
        // how the field is decoded.
        field.Name = "id";
        field.Type = TType.I32;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(Id);
        oprot.WriteFieldEnd();
      }
      // Both conditions are needed. The flag alone would let a null string reach WriteString, and
      // the null check alone would write fields that were never set.
      if (Model != null && __isset.model) {
        field.Name = "model";
        field.Type = TType.String;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(Model);
        oprot.WriteFieldEnd();
      }
      if (AssetName != null && __isset.assetName) {
        field.Name = "assetName";
        field.Type = TType.String;
        field.ID = 3;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(AssetName);
        oprot.WriteFieldEnd();
      }
      if (__isset.version) {
        field.Name = "version";
        field.Type = TType.I32;
        field.ID = 4;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(Version);
        oprot.WriteFieldEnd();
      }
      if (__isset.brandId) {
        field.Name = "brandId";
        field.Type = TType.I32;
        field.ID = 5;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(BrandId);
        oprot.WriteFieldEnd();
      }
      if (__isset.cls) {
        field.Name = "cls";
        field.Type = TType.I32;
        field.ID = 6;
        oprot.WriteFieldBegin(field);
        // The enum is written as its underlying integer, which Read turns back into CarClass with
        // a cast.
        oprot.WriteI32((int)Cls);
        oprot.WriteFieldEnd();
      }
      if (__isset.countryId) {
        field.Name = "countryId";
        // Byte type with WriteByte keeps CountryId at one byte, matching the Byte check in Read
        // case 7.
        field.Type = TType.Byte;
        field.ID = 7;
        oprot.WriteFieldBegin(field);
        oprot.WriteByte(CountryId);
        oprot.WriteFieldEnd();
      }
      if (__isset.tier) {
        field.Name = "tier";
        field.Type = TType.I32;
        field.ID = 8;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32((int)Tier);
        oprot.WriteFieldEnd();
      }
      if (__isset.year) {
        field.Name = "year";
        field.Type = TType.I32;
        field.ID = 9;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(Year);
        oprot.WriteFieldEnd();
      }
      if (__isset.engine) {
        field.Name = "engine";
        field.Type = TType.I32;
        field.ID = 11;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32((int)Engine);
        oprot.WriteFieldEnd();
      }
      if (__isset.nitroDurationInMillis) {
        field.Name = "nitroDurationInMillis";
        field.Type = TType.I32;
        field.ID = 12;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(NitroDurationInMillis);
        oprot.WriteFieldEnd();
      }
      if (__isset.time60mphInMillis) {
        field.Name = "time60mphInMillis";
        field.Type = TType.I32;
        field.ID = 13;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(Time60mphInMillis);
        oprot.WriteFieldEnd();
      }
      if (__isset.time14mileInMillis) {
        field.Name = "time14mileInMillis";
        field.Type = TType.I32;
        field.ID = 14;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(Time14mileInMillis);
        oprot.WriteFieldEnd();
      }
      if (__isset.displacement) {
        field.Name = "displacement";
        field.Type = TType.I32;
        field.ID = 15;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(Displacement);
        oprot.WriteFieldEnd();
      }
      if (__isset.active) {
        field.Name = "active";
        field.Type = TType.Bool;
        field.ID = 16;
        oprot.WriteFieldBegin(field);
        oprot.WriteBool(Active);
        oprot.WriteFieldEnd();
      }
      // The nested struct writes its own fields and stop marker between this field's begin and end
      // calls.
      if (Upgrades != null && __isset.upgrades) {
        field.Name = "upgrades";
        field.Type = TType.Struct;
        field.ID = 17;
        oprot.WriteFieldBegin(field);
        Upgrades.Write(oprot);
        oprot.WriteFieldEnd();
      }
      if (Details != null && __isset.details) {
        field.Name = "details";
        field.Type = TType.Struct;
        field.ID = 18;
        oprot.WriteFieldBegin(field);
        Details.Write(oprot);
        oprot.WriteFieldEnd();
      }
      if (Customizations != null && __isset.customizations) {
        field.Name = "customizations";
        field.Type = TType.Struct;
        field.ID = 19;
        oprot.WriteFieldBegin(field);
        Customizations.Write(oprot);
        oprot.WriteFieldEnd();
      }
      if (__isset.buyingUnlockable) {
        field.Name = "buyingUnlockable";
        field.Type = TType.Bool;
        field.ID = 22;
        oprot.WriteFieldBegin(field);
        oprot.WriteBool(BuyingUnlockable);
        oprot.WriteFieldEnd();
      }
      if (__isset.returnedAmountCoefficientOnTransition) {
        field.Name = "returnedAmountCoefficientOnTransition";
        field.Type = TType.I32;
        field.ID = 23;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(ReturnedAmountCoefficientOnTransition);
        oprot.WriteFieldEnd();
      }
      if (Price != null && __isset.price) {
        field.Name = "price";
        field.Type = TType.Struct;
        field.ID = 24;
        oprot.WriteFieldBegin(field);
        Price.Write(oprot);
        oprot.WriteFieldEnd();
      }
      if (__isset.returnedAmountCoefficientOnDisassemble) {
        field.Name = "returnedAmountCoefficientOnDisassemble";
        field.Type = TType.I32;
        field.ID = 27;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(ReturnedAmountCoefficientOnDisassemble);
        oprot.WriteFieldEnd();
      }
      // Skipped when the dictionary is null even if flagged. An empty dictionary is still written,
      // as a map header with count 0.
      if (LicensePrice != null && __isset.licensePrice) {
        field.Name = "licensePrice";
        field.Type = TType.Map;
        field.ID = 28;
        oprot.WriteFieldBegin(field);
        {
          // The header declares I32 keys, struct values and the entry count before any entry is
          // written, so the count must equal the number of entries the loop emits. The dictionary
          // must not be modified while this loop enumerates it.
          oprot.WriteMapBegin(new TMap(TType.I32, TType.Struct, LicensePrice.Count));
          foreach (License _iter55 in LicensePrice.Keys)
          {
            // Each entry is the key's integer value followed by the Price's own nested struct, in
            // the order Read expects.
            oprot.WriteI32((int)_iter55);
            LicensePrice[_iter55].Write(oprot);
          }
          oprot.WriteMapEnd();
        }
        oprot.WriteFieldEnd();
      }
      if (ModelShort != null && __isset.modelShort) {
        field.Name = "modelShort";
        field.Type = TType.String;
        field.ID = 29;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(ModelShort);
        oprot.WriteFieldEnd();
      }
      if (DefaultCustomization != null && __isset.defaultCustomization) {
        field.Name = "defaultCustomization";
        field.Type = TType.Struct;
        field.ID = 30;
        oprot.WriteFieldBegin(field);
        DefaultCustomization.Write(oprot);
        oprot.WriteFieldEnd();
      }
      if (EngineName != null && __isset.engineName) {
        field.Name = "engineName";
        field.Type = TType.String;
        field.ID = 31;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(EngineName);
        oprot.WriteFieldEnd();
      }
      if (__isset.premiumOnly) {
        field.Name = "premiumOnly";
        field.Type = TType.Bool;
        field.ID = 32;
        oprot.WriteFieldBegin(field);
        oprot.WriteBool(PremiumOnly);
        oprot.WriteFieldEnd();
      }
      if (BrandName != null && __isset.brandName) {
        field.Name = "brandName";
        field.Type = TType.String;
        field.ID = 33;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(BrandName);
        oprot.WriteFieldEnd();
      }
      if (CustomBuilds != null && __isset.customBuilds) {
        field.Name = "customBuilds";
        field.Type = TType.List;
        field.ID = 34;
        oprot.WriteFieldBegin(field);
        {
          // Element type Struct and the list's count go in the header. Each element must be
          // non-null, since the loop calls Write on it directly.
          oprot.WriteListBegin(new TList(TType.Struct, CustomBuilds.Count));
          foreach (CarCustomBuild _iter56 in CustomBuilds)
          {
            _iter56.Write(oprot);
          }
          oprot.WriteListEnd();
        }
        oprot.WriteFieldEnd();
      }
      if (ShopStats != null && __isset.shopStats) {
        field.Name = "shopStats";
        field.Type = TType.Struct;
        field.ID = 35;
        oprot.WriteFieldBegin(field);
        ShopStats.Write(oprot);
        oprot.WriteFieldEnd();
      }
      if (__isset.tuningAtelier) {
        field.Name = "tuningAtelier";
        field.Type = TType.I32;
        field.ID = 37;
        oprot.WriteFieldBegin(field);
        // Enum written as its integer; see case 37 in Read for the matching cast.
        oprot.WriteI32((int)TuningAtelier);
        oprot.WriteFieldEnd();
      }
      if (__isset.powerRating) {
        field.Name = "powerRating";
        field.Type = TType.I32;
        field.ID = 38;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(PowerRating);
        oprot.WriteFieldEnd();
      }
      if (__isset.shopBackgroundColor) {
        field.Name = "shopBackgroundColor";
        field.Type = TType.I32;
        field.ID = 39;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(ShopBackgroundColor);
        oprot.WriteFieldEnd();
      }
      // Same null-and-flag guard as the other nested structs.
      if (ClientMinVersion != null && __isset.clientMinVersion) {
        field.Name = "clientMinVersion";
        field.Type = TType.Struct;
        field.ID = 40;
        oprot.WriteFieldBegin(field);
        ClientMinVersion.Write(oprot);
        oprot.WriteFieldEnd();
      }
      if (SuspensionTunings != null && __isset.suspensionTunings) {
        field.Name = "suspensionTunings";
        field.Type = TType.Struct;
        field.ID = 41;
        oprot.WriteFieldBegin(field);
        SuspensionTunings.Write(oprot);
        oprot.WriteFieldEnd();
      }
      if (SuspensionTuningConfig != null && __isset.suspensionTuningConfig) {
        field.Name = "suspensionTuningConfig";
        field.Type = TType.Struct;
        field.ID = 42;
        oprot.WriteFieldBegin(field);
        SuspensionTuningConfig.Write(oprot);
        oprot.WriteFieldEnd();
      }
      // The Stop marker must follow the last field and precede WriteStructEnd; Read's loop ends
      // only when it sees it.
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    /// <summary>
    /// Two Cars are equal when, for each field, both have the same presence flag and, if the flag
    /// is set, equal values. An unset field's stored value is ignored, so Cars whose Id flags are
    /// both false compare equal on Id even if _id differs. Nested structs use their own Equals,
    /// while the map and list go through TCollections.Equals so their contents are compared rather
    /// than their references.
    /// </summary>
    public override bool Equals(object that) {
      // as gives null for null or any non-Car argument, and both cases return false.
      var other = that as Car;
      if (other == null) return false;
      // Same-instance shortcut; the field-by-field check would reach the same answer.
      if (ReferenceEquals(this, other)) return true;
      // Example: a has Id set to 5 and b has Id unset. The first term fails on the flag comparison
      // and the && chain stops there without looking at later fields.
      return ((__isset.id == other.__isset.id) && ((!__isset.id) || (System.Object.Equals(Id, other.Id))))
        && ((__isset.model == other.__isset.model) && ((!__isset.model) || (System.Object.Equals(Model, other.Model))))
        && ((__isset.assetName == other.__isset.assetName) && ((!__isset.assetName) || (System.Object.Equals(AssetName, other.AssetName))))
        && ((__isset.version == other.__isset.version) && ((!__isset.version) || (System.Object.Equals(Version, other.Version))))
        && ((__isset.brandId == other.__isset.brandId) && ((!__isset.brandId) || (System.Object.Equals(BrandId, other.BrandId))))
        && ((__isset.cls == other.__isset.cls) && ((!__isset.cls) || (System.Object.Equals(Cls, other.Cls))))
        && ((__isset.countryId == other.__isset.countryId) && ((!__isset.countryId) || (System.Object.Equals(CountryId, other.CountryId))))
        && ((__isset.tier == other.__isset.tier) && ((!__isset.tier) || (System.Object.Equals(Tier, other.Tier))))
        && ((__isset.year == other.__isset.year) && ((!__isset.year) || (System.Object.Equals(Year, other.Year))))
        && ((__isset.engine == other.__isset.engine) && ((!__isset.engine) || (System.Object.Equals(Engine, other.Engine))))
        && ((__isset.nitroDurationInMillis == other.__isset.nitroDurationInMillis) && ((!__isset.nitroDurationInMillis) || (System.Object.Equals(NitroDurationInMillis, other.NitroDurationInMillis))))
        && ((__isset.time60mphInMillis == other.__isset.time60mphInMillis) && ((!__isset.time60mphInMillis) || (System.Object.Equals(Time60mphInMillis, other.Time60mphInMillis))))
        && ((__isset.time14mileInMillis == other.__isset.time14mileInMillis) && ((!__isset.time14mileInMillis) || (System.Object.Equals(Time14mileInMillis, other.Time14mileInMillis))))
        && ((__isset.displacement == other.__isset.displacement) && ((!__isset.displacement) || (System.Object.Equals(Displacement, other.Displacement))))
        && ((__isset.active == other.__isset.active) && ((!__isset.active) || (System.Object.Equals(Active, other.Active))))
        && ((__isset.upgrades == other.__isset.upgrades) && ((!__isset.upgrades) || (System.Object.Equals(Upgrades, other.Upgrades))))
        && ((__isset.details == other.__isset.details) && ((!__isset.details) || (System.Object.Equals(Details, other.Details))))
        && ((__isset.customizations == other.__isset.customizations) && ((!__isset.customizations) || (System.Object.Equals(Customizations, other.Customizations))))
        && ((__isset.buyingUnlockable == other.__isset.buyingUnlockable) && ((!__isset.buyingUnlockable) || (System.Object.Equals(BuyingUnlockable, other.BuyingUnlockable))))
        && ((__isset.returnedAmountCoefficientOnTransition == other.__isset.returnedAmountCoefficientOnTransition) && ((!__isset.returnedAmountCoefficientOnTransition) || (System.Object.Equals(ReturnedAmountCoefficientOnTransition, other.ReturnedAmountCoefficientOnTransition))))
        && ((__isset.price == other.__isset.price) && ((!__isset.price) || (System.Object.Equals(Price, other.Price))))
        && ((__isset.returnedAmountCoefficientOnDisassemble == other.__isset.returnedAmountCoefficientOnDisassemble) && ((!__isset.returnedAmountCoefficientOnDisassemble) || (System.Object.Equals(ReturnedAmountCoefficientOnDisassemble, other.ReturnedAmountCoefficientOnDisassemble))))
        && ((__isset.licensePrice == other.__isset.licensePrice) && ((!__isset.licensePrice) || (TCollections.Equals(LicensePrice, other.LicensePrice))))
        && ((__isset.modelShort == other.__isset.modelShort) && ((!__isset.modelShort) || (System.Object.Equals(ModelShort, other.ModelShort))))
        && ((__isset.defaultCustomization == other.__isset.defaultCustomization) && ((!__isset.defaultCustomization) || (System.Object.Equals(DefaultCustomization, other.DefaultCustomization))))
        && ((__isset.engineName == other.__isset.engineName) && ((!__isset.engineName) || (System.Object.Equals(EngineName, other.EngineName))))
        && ((__isset.premiumOnly == other.__isset.premiumOnly) && ((!__isset.premiumOnly) || (System.Object.Equals(PremiumOnly, other.PremiumOnly))))
        && ((__isset.brandName == other.__isset.brandName) && ((!__isset.brandName) || (System.Object.Equals(BrandName, other.BrandName))))
        && ((__isset.customBuilds == other.__isset.customBuilds) && ((!__isset.customBuilds) || (TCollections.Equals(CustomBuilds, other.CustomBuilds))))
        && ((__isset.shopStats == other.__isset.shopStats) && ((!__isset.shopStats) || (System.Object.Equals(ShopStats, other.ShopStats))))
        && ((__isset.tuningAtelier == other.__isset.tuningAtelier) && ((!__isset.tuningAtelier) || (System.Object.Equals(TuningAtelier, other.TuningAtelier))))
        && ((__isset.powerRating == other.__isset.powerRating) && ((!__isset.powerRating) || (System.Object.Equals(PowerRating, other.PowerRating))))
        && ((__isset.shopBackgroundColor == other.__isset.shopBackgroundColor) && ((!__isset.shopBackgroundColor) || (System.Object.Equals(ShopBackgroundColor, other.ShopBackgroundColor))))
        && ((__isset.clientMinVersion == other.__isset.clientMinVersion) && ((!__isset.clientMinVersion) || (System.Object.Equals(ClientMinVersion, other.ClientMinVersion))))
        && ((__isset.suspensionTunings == other.__isset.suspensionTunings) && ((!__isset.suspensionTunings) || (System.Object.Equals(SuspensionTunings, other.SuspensionTunings))))
        && ((__isset.suspensionTuningConfig == other.__isset.suspensionTuningConfig) && ((!__isset.suspensionTuningConfig) || (System.Object.Equals(SuspensionTuningConfig, other.SuspensionTuningConfig))));
    }

    /// <summary>
    /// Folds each field into one integer by multiplying by 397 and XOR-ing, using 0 for any unset
    /// field. This keeps it consistent with Equals: Cars that are equal have the same flags and
    /// equal set values, so they hash alike. Field order matters because each step multiplies
    /// everything that came before.
    /// </summary>
    public override int GetHashCode() {
      int hashcode = 0;
      // unchecked lets the repeated multiplication wrap on overflow instead of throwing, even when
      // the build enables checked arithmetic.
      unchecked {
        // Worked start: with Id set to 5, hashcode becomes (0 * 397) ^ 5 = 5. If model is unset,
        // the next line gives (5 * 397) ^ 0 = 1985, and each later field is folded in the same
        // way.
        hashcode = (hashcode * 397) ^ (!__isset.id ? 0 : Id.GetHashCode());
        hashcode = (hashcode * 397) ^ (!__isset.model ? 0 : Model.GetHashCode());
        hashcode = (hashcode * 397) ^ (!__isset.assetName ? 0 : AssetName.GetHashCode());
        hashcode = (hashcode * 397) ^ (!__isset.version ? 0 : Version.GetHashCode());
        hashcode = (hashcode * 397) ^ (!__isset.brandId ? 0 : BrandId.GetHashCode());
        hashcode = (hashcode * 397) ^ (!__isset.cls ? 0 : Cls.GetHashCode());
        hashcode = (hashcode * 397) ^ (!__isset.countryId ? 0 : CountryId.GetHashCode());
        hashcode = (hashcode * 397) ^ (!__isset.tier ? 0 : Tier.GetHashCode());
        hashcode = (hashcode * 397) ^ (!__isset.year ? 0 : Year.GetHashCode());
        hashcode = (hashcode * 397) ^ (!__isset.engine ? 0 : Engine.GetHashCode());
        hashcode = (hashcode * 397) ^ (!__isset.nitroDurationInMillis ? 0 : NitroDurationInMillis.GetHashCode());
        hashcode = (hashcode * 397) ^ (!__isset.time60mphInMillis ? 0 : Time60mphInMillis.GetHashCode());
        hashcode = (hashcode * 397) ^ (!__isset.time14mileInMillis ? 0 : Time14mileInMillis.GetHashCode());
        hashcode = (hashcode * 397) ^ (!__isset.displacement ? 0 : Displacement.GetHashCode());
        hashcode = (hashcode * 397) ^ (!__isset.active ? 0 : Active.GetHashCode());
        // Nested structs contribute through their own GetHashCode, so changing a field inside
        // Upgrades changes this Car's hash as well.
        hashcode = (hashcode * 397) ^ (!__isset.upgrades ? 0 : Upgrades.GetHashCode());
        hashcode = (hashcode * 397) ^ (!__isset.details ? 0 : Details.GetHashCode());
        hashcode = (hashcode * 397) ^ (!__isset.customizations ? 0 : Customizations.GetHashCode());
        hashcode = (hashcode * 397) ^ (!__isset.buyingUnlockable ? 0 : BuyingUnlockable.GetHashCode());
        hashcode = (hashcode * 397) ^ (!__isset.returnedAmountCoefficientOnTransition ? 0 : ReturnedAmountCoefficientOnTransition.GetHashCode());
        hashcode = (hashcode * 397) ^ (!__isset.price ? 0 : Price.GetHashCode());
        hashcode = (hashcode * 397) ^ (!__isset.returnedAmountCoefficientOnDisassemble ? 0 : ReturnedAmountCoefficientOnDisassemble.GetHashCode());
        // The map and list hash through TCollections so the result follows their contents, in step
        // with the TCollections.Equals calls in Equals.
        hashcode = (hashcode * 397) ^ (!__isset.licensePrice ? 0 : TCollections.GetHashCode(LicensePrice));
        hashcode = (hashcode * 397) ^ (!__isset.modelShort ? 0 : ModelShort.GetHashCode());
        hashcode = (hashcode * 397) ^ (!__isset.defaultCustomization ? 0 : DefaultCustomization.GetHashCode());
        hashcode = (hashcode * 397) ^ (!__isset.engineName ? 0 : EngineName.GetHashCode());
        hashcode = (hashcode * 397) ^ (!__isset.premiumOnly ? 0 : PremiumOnly.GetHashCode());
        hashcode = (hashcode * 397) ^ (!__isset.brandName ? 0 : BrandName.GetHashCode());
        hashcode = (hashcode * 397) ^ (!__isset.customBuilds ? 0 : TCollections.GetHashCode(CustomBuilds));
        hashcode = (hashcode * 397) ^ (!__isset.shopStats ? 0 : ShopStats.GetHashCode());
        hashcode = (hashcode * 397) ^ (!__isset.tuningAtelier ? 0 : TuningAtelier.GetHashCode());
        hashcode = (hashcode * 397) ^ (!__isset.powerRating ? 0 : PowerRating.GetHashCode());
        hashcode = (hashcode * 397) ^ (!__isset.shopBackgroundColor ? 0 : ShopBackgroundColor.GetHashCode());
        hashcode = (hashcode * 397) ^ (!__isset.clientMinVersion ? 0 : ClientMinVersion.GetHashCode());
        hashcode = (hashcode * 397) ^ (!__isset.suspensionTunings ? 0 : SuspensionTunings.GetHashCode());
        hashcode = (hashcode * 397) ^ (!__isset.suspensionTuningConfig ? 0 : SuspensionTuningConfig.GetHashCode());
      }
      return hashcode;
    }

    /// <summary>
    /// Builds a readable dump such as Car(Id: 5, Model: X), listing only the fields Write would
    /// emit. Those are flagged value-type fields and flagged reference fields that are non-null.
    /// Fields appear in id order, matching Write.
    /// </summary>
    public override string ToString() {
      var __sb = new TStringBuilder("Car(");
      bool __first = true;
      if (__isset.id) {
        // __first is cleared by whichever field prints first, so there is never a leading comma,
        // whichever field that is.
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("Id: ");
        __sb.Append(Id);
      }
      if (Model != null && __isset.model) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("Model: ");
        __sb.Append(Model);
      }
      if (AssetName != null && __isset.assetName) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("AssetName: ");
        __sb.Append(AssetName);
      }
      if (__isset.version) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("Version: ");
        __sb.Append(Version);
      }
      if (__isset.brandId) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("BrandId: ");
        __sb.Append(BrandId);
      }
      if (__isset.cls) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("Cls: ");
        __sb.Append(Cls);
      }
      if (__isset.countryId) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("CountryId: ");
        __sb.Append(CountryId);
      }
      if (__isset.tier) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("Tier: ");
        __sb.Append(Tier);
      }
      if (__isset.year) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("Year: ");
        __sb.Append(Year);
      }
      if (__isset.engine) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("Engine: ");
        __sb.Append(Engine);
      }
      if (__isset.nitroDurationInMillis) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("NitroDurationInMillis: ");
        __sb.Append(NitroDurationInMillis);
      }
      if (__isset.time60mphInMillis) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("Time60mphInMillis: ");
        __sb.Append(Time60mphInMillis);
      }
      if (__isset.time14mileInMillis) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("Time14mileInMillis: ");
        __sb.Append(Time14mileInMillis);
      }
      if (__isset.displacement) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("Displacement: ");
        __sb.Append(Displacement);
      }
      if (__isset.active) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("Active: ");
        __sb.Append(Active);
      }
      if (Upgrades != null && __isset.upgrades) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("Upgrades: ");
        // Nested structs contribute their own ToString output, so the dump nests their field lists
        // inside this one.
        __sb.Append(Upgrades== null ? "<null>" : Upgrades.ToString());
      }
      if (Details != null && __isset.details) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("Details: ");
        __sb.Append(Details== null ? "<null>" : Details.ToString());
      }
      if (Customizations != null && __isset.customizations) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("Customizations: ");
        __sb.Append(Customizations== null ? "<null>" : Customizations.ToString());
      }
      if (__isset.buyingUnlockable) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("BuyingUnlockable: ");
        __sb.Append(BuyingUnlockable);
      }
      if (__isset.returnedAmountCoefficientOnTransition) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("ReturnedAmountCoefficientOnTransition: ");
        __sb.Append(ReturnedAmountCoefficientOnTransition);
      }
      if (Price != null && __isset.price) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("Price: ");
        __sb.Append(Price== null ? "<null>" : Price.ToString());
      }
      if (__isset.returnedAmountCoefficientOnDisassemble) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("ReturnedAmountCoefficientOnDisassemble: ");
        __sb.Append(ReturnedAmountCoefficientOnDisassemble);
      }
      if (LicensePrice != null && __isset.licensePrice) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("LicensePrice: ");
        __sb.Append(LicensePrice);
      }
      if (ModelShort != null && __isset.modelShort) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("ModelShort: ");
        __sb.Append(ModelShort);
      }
      if (DefaultCustomization != null && __isset.defaultCustomization) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("DefaultCustomization: ");
        __sb.Append(DefaultCustomization== null ? "<null>" : DefaultCustomization.ToString());
      }
      if (EngineName != null && __isset.engineName) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("EngineName: ");
        __sb.Append(EngineName);
      }
      if (__isset.premiumOnly) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("PremiumOnly: ");
        __sb.Append(PremiumOnly);
      }
      if (BrandName != null && __isset.brandName) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("BrandName: ");
        __sb.Append(BrandName);
      }
      if (CustomBuilds != null && __isset.customBuilds) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("CustomBuilds: ");
        __sb.Append(CustomBuilds);
      }
      if (ShopStats != null && __isset.shopStats) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("ShopStats: ");
        __sb.Append(ShopStats== null ? "<null>" : ShopStats.ToString());
      }
      if (__isset.tuningAtelier) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("TuningAtelier: ");
        __sb.Append(TuningAtelier);
      }
      if (__isset.powerRating) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("PowerRating: ");
        __sb.Append(PowerRating);
      }
      if (__isset.shopBackgroundColor) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("ShopBackgroundColor: ");
        __sb.Append(ShopBackgroundColor);
      }
      if (ClientMinVersion != null && __isset.clientMinVersion) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("ClientMinVersion: ");
        __sb.Append(ClientMinVersion== null ? "<null>" : ClientMinVersion.ToString());
      }
      if (SuspensionTunings != null && __isset.suspensionTunings) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("SuspensionTunings: ");
        __sb.Append(SuspensionTunings== null ? "<null>" : SuspensionTunings.ToString());
      }
      if (SuspensionTuningConfig != null && __isset.suspensionTuningConfig) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("SuspensionTuningConfig: ");
        __sb.Append(SuspensionTuningConfig== null ? "<null>" : SuspensionTuningConfig.ToString());
      }
      // The closing parenthesis is added even when no field is listed, giving Car().
      __sb.Append(")");
      return __sb.ToString();
    }

  }

}
