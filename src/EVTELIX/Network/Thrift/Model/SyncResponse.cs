/*
 * Holds the reply to a sync call as up to thirteen optional Thrift fields. Most are nested structs
 * such as cars, configs, profile and price list. The rest are a set of event type enums, a list of
 * maps from integer keys to lists of unlockable content enums, and one bool. Read dispatches on
 * field IDs 1 to 13. It builds each nested struct, raises its flag through the setter, and then
 * lets that struct's own Read consume its bytes. Write mirrors that order: a reference field is
 * emitted only when its flag is set and its value is not null, while the bool needs only its flag.
 * Equals, GetHashCode and ToString follow the same flags.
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
  public partial class SyncResponse : TBase
  {
    /// <summary>
    /// Each reference field stays null until a setter or Read assigns it. The matching __isset
    /// flag, not null, decides presence for Equals and GetHashCode.
    /// </summary>
    private Cars _cars;
    private VipConfig _vipConfig;
    private Config _config;
    private Profile _profile;
    private Pricelist _pricelist;
    private PlayerCars _playerCars;
    private PurchaseProducts _purchaseProducts;
    private AchievementConfig _achievementConfig;
    /// <summary>
    /// Holds distinct EventType values, so repeated values in an incoming set collapse into one
    /// entry.
    /// </summary>
    private THashSet<EventType> _supportedEventTypes;
    /// <summary>
    /// Shape is an outer list whose elements are dictionaries. Each dictionary maps an integer key
    /// to a list of UnlockableContent values, and the same three levels appear in the read and
    /// write order.
    /// </summary>
    private List<Dictionary<int, List<UnlockableContent>>> _careerUnlocksObsolette;
    private LocalizationConfig _localization;
    private DriftConfig _driftConfig;
    /// <summary>
    /// The only value-typed field. Since it cannot be null, its flag alone decides whether Write
    /// emits it, and false is sent when the flag is set.
    /// </summary>
    private bool _requestConfirmation;

    public SyncResponse() {
    }

    public Cars Cars {
      get { return _cars; }
      // Assigning null still raises the flag. Write then leaves the field out because of its null
      // check, but Equals still counts the field as set.
      set { __isset.cars = true; this._cars = value; }
    }

    public VipConfig VipConfig {
      get { return _vipConfig; }
      set { __isset.vipConfig = true; this._vipConfig = value; }
    }

    public Config Config {
      get { return _config; }
      set { __isset.config = true; this._config = value; }
    }

    public Profile Profile {
      get { return _profile; }
      set { __isset.profile = true; this._profile = value; }
    }

    public Pricelist Pricelist {
      get { return _pricelist; }
      set { __isset.pricelist = true; this._pricelist = value; }
    }

    public PlayerCars PlayerCars {
      get { return _playerCars; }
      set { __isset.playerCars = true; this._playerCars = value; }
    }

    public PurchaseProducts PurchaseProducts {
      get { return _purchaseProducts; }
      set { __isset.purchaseProducts = true; this._purchaseProducts = value; }
    }

    public AchievementConfig AchievementConfig {
      get { return _achievementConfig; }
      set { __isset.achievementConfig = true; this._achievementConfig = value; }
    }

    public THashSet<EventType> SupportedEventTypes {
      get { return _supportedEventTypes; }
      set { __isset.supportedEventTypes = true; this._supportedEventTypes = value; }
    }

    public List<Dictionary<int, List<UnlockableContent>>> CareerUnlocksObsolette {
      get { return _careerUnlocksObsolette; }
      set { __isset.careerUnlocksObsolette = true; this._careerUnlocksObsolette = value; }
    }

    public LocalizationConfig Localization {
      get { return _localization; }
      set { __isset.localization = true; this._localization = value; }
    }

    public DriftConfig DriftConfig {
      get { return _driftConfig; }
      set { __isset.driftConfig = true; this._driftConfig = value; }
    }

    public bool RequestConfirmation {
      get { return _requestConfirmation; }
      set { __isset.requestConfirmation = true; this._requestConfirmation = value; }
    }


    /// <summary>
    /// One flag per property, all false on a new instance. Each is raised only by the matching
    /// setter, including the setter calls inside Read.
    /// </summary>
    public Isset __isset;
    [Serializable]
    public struct Isset {
      public bool cars;
      public bool vipConfig;
      public bool config;
      public bool profile;
      public bool pricelist;
      public bool playerCars;
      public bool purchaseProducts;
      public bool achievementConfig;
      public bool supportedEventTypes;
      public bool careerUnlocksObsolette;
      public bool localization;
      public bool driftConfig;
      public bool requestConfirmation;
    }

    /// <summary>
    /// Fields are handled by ID in whatever order they arrive until a Stop field. For a nested
    /// struct, a fresh instance is assigned first, which raises the flag, and is then filled by its
    /// own Read. That Read consumes the struct up to its stop marker, so this loop resumes at the
    /// next outer field.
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
              // A new instance is created each time, so a repeated ID 1 in the stream replaces the
              // earlier value rather than merging into it.
              Cars = new Cars();
              Cars.Read(iprot);
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 2:
            if (field.Type == TType.Struct) {
              VipConfig = new VipConfig();
              VipConfig.Read(iprot);
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 3:
            if (field.Type == TType.Struct) {
              Config = new Config();
              Config.Read(iprot);
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 4:
            if (field.Type == TType.Struct) {
              Profile = new Profile();
              Profile.Read(iprot);
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 5:
            if (field.Type == TType.Struct) {
              Pricelist = new Pricelist();
              Pricelist.Read(iprot);
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 6:
            if (field.Type == TType.Struct) {
              PlayerCars = new PlayerCars();
              PlayerCars.Read(iprot);
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 7:
            if (field.Type == TType.Struct) {
              PurchaseProducts = new PurchaseProducts();
              PurchaseProducts.Read(iprot);
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 8:
            if (field.Type == TType.Struct) {
              AchievementConfig = new AchievementConfig();
              AchievementConfig.Read(iprot);
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 9:
            if (field.Type == TType.Set) {
              // The set is allocated fresh and then filled from the header's count. The element
              // type recorded in the header is not checked; each element is read as a 32-bit
              // integer.
              SupportedEventTypes = new THashSet<EventType>();
              {
                TSet _set1 = iprot.ReadSetBegin();
                for(int _i2 = 0; _i2 < _set1.Count; ++_i2)
                {
                  // The cast accepts any integer, so unknown event codes are kept as unnamed enum
                  // values rather than rejected.
                  EventType _elem3 = (EventType)iprot.ReadI32();
                  SupportedEventTypes.Add(_elem3);
                }
                iprot.ReadSetEnd();
              }
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 10:
            if (field.Type == TType.List) {
              // Three nested reads follow. There is a list header; for each element a map header;
              // for each entry an integer key, then a list header followed by that many integers.
              CareerUnlocksObsolette = new List<Dictionary<int, List<UnlockableContent>>>();
              {
                TList _list4 = iprot.ReadListBegin();
                for(int _i5 = 0; _i5 < _list4.Count; ++_i5)
                {
                  // A new dictionary for each outer element, so maps never share entries.
                  Dictionary<int, List<UnlockableContent>> _elem6 = new Dictionary<int, List<UnlockableContent>>();
                  {
                    TMap _map7 = iprot.ReadMapBegin();
                    for(int _i8 = 0; _i8 < _map7.Count; ++_i8)
                    {
                      int _key9 = iprot.ReadI32();
                      List<UnlockableContent> _val10 = new List<UnlockableContent>();
                      {
                        TList _list11 = iprot.ReadListBegin();
                        for(int _i12 = 0; _i12 < _list11.Count; ++_i12)
                        {
                          UnlockableContent _elem13 = (UnlockableContent)iprot.ReadI32();
                          _val10.Add(_elem13);
                        }
                        iprot.ReadListEnd();
                      }
                      // Indexer assignment means a duplicate key within one map keeps the last
                      // list read. Dictionary.Add would throw instead.
                      _elem6[_key9] = _val10;
                    }
                    iprot.ReadMapEnd();
                  }
                  // The map is appended in stream order, so outer list positions match the order
                  // of the wire.
                  CareerUnlocksObsolette.Add(_elem6);
                }
                iprot.ReadListEnd();
              }
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 11:
            if (field.Type == TType.Struct) {
              Localization = new LocalizationConfig();
              Localization.Read(iprot);
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 12:
            if (field.Type == TType.Struct) {
              DriftConfig = new DriftConfig();
              DriftConfig.Read(iprot);
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 13:
            if (field.Type == TType.Bool) {
              // Only a Bool wire type is accepted. Anything else is skipped, and
              // RequestConfirmation stays false with its flag unset.
              RequestConfirmation = iprot.ReadBool();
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
    /// Fields go out in ascending ID order, each only when present. A nested struct writes itself
    /// between WriteFieldBegin and WriteFieldEnd, so its bytes sit inside this field.
    /// </summary>
    public void Write(TProtocol oprot) {
      TStruct struc = new TStruct("SyncResponse");
      oprot.WriteStructBegin(struc);
      TField field = new TField();
      // Both checks are needed. The flag alone would let a null assigned through the setter reach
      // Cars.Write.
      if (Cars != null && __isset.cars) {
        field.Name = "cars";
        field.Type = TType.Struct;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        Cars.Write(oprot);
        oprot.WriteFieldEnd();
      }
      if (VipConfig != null && __isset.vipConfig) {
        field.Name = "vipConfig";
        field.Type = TType.Struct;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        VipConfig.Write(oprot);
        oprot.WriteFieldEnd();
      }
      if (Config != null && __isset.config) {
        field.Name = "config";
        field.Type = TType.Struct;
        field.ID = 3;
        oprot.WriteFieldBegin(field);
        Config.Write(oprot);
        oprot.WriteFieldEnd();
      }
      if (Profile != null && __isset.profile) {
        field.Name = "profile";
        field.Type = TType.Struct;
        field.ID = 4;
        oprot.WriteFieldBegin(field);
        Profile.Write(oprot);
        oprot.WriteFieldEnd();
      }
      if (Pricelist != null && __isset.pricelist) {
        field.Name = "pricelist";
        field.Type = TType.Struct;
        field.ID = 5;
        oprot.WriteFieldBegin(field);
        Pricelist.Write(oprot);
        oprot.WriteFieldEnd();
      }
      if (PlayerCars != null && __isset.playerCars) {
        field.Name = "playerCars";
        field.Type = TType.Struct;
        field.ID = 6;
        oprot.WriteFieldBegin(field);
        PlayerCars.Write(oprot);
        oprot.WriteFieldEnd();
      }
      if (PurchaseProducts != null && __isset.purchaseProducts) {
        field.Name = "purchaseProducts";
        field.Type = TType.Struct;
        field.ID = 7;
        oprot.WriteFieldBegin(field);
        PurchaseProducts.Write(oprot);
        oprot.WriteFieldEnd();
      }
      if (AchievementConfig != null && __isset.achievementConfig) {
        field.Name = "achievementConfig";
        field.Type = TType.Struct;
        field.ID = 8;
        oprot.WriteFieldBegin(field);
        AchievementConfig.Write(oprot);
        oprot.WriteFieldEnd();
      }
      if (SupportedEventTypes != null && __isset.supportedEventTypes) {
        field.Name = "supportedEventTypes";
        field.Type = TType.Set;
        field.ID = 9;
        oprot.WriteFieldBegin(field);
        {
          // The header declares I32 elements and the current count. Elements then follow in the
          // hash set's enumeration order, which is not fixed, so two equal sets may produce
          // different byte orders.
          oprot.WriteSetBegin(new TSet(TType.I32, SupportedEventTypes.Count));
          foreach (EventType _iter14 in SupportedEventTypes)
          {
            oprot.WriteI32((int)_iter14);
          }
          oprot.WriteSetEnd();
        }
        oprot.WriteFieldEnd();
      }
      if (CareerUnlocksObsolette != null && __isset.careerUnlocksObsolette) {
        field.Name = "careerUnlocksObsolette";
        field.Type = TType.List;
        field.ID = 10;
        oprot.WriteFieldBegin(field);
        {
          // The list header declares Map elements and the outer count. Each map then writes its
          // own header with I32 keys and List values.
          oprot.WriteListBegin(new TList(TType.Map, CareerUnlocksObsolette.Count));
          foreach (Dictionary<int, List<UnlockableContent>> _iter15 in CareerUnlocksObsolette)
          {
            {
              oprot.WriteMapBegin(new TMap(TType.I32, TType.List, _iter15.Count));
              // For each key, the key integer is written, then its list header and items. The
              // value is looked up again by key, so the key and its list always stay paired.
              foreach (int _iter16 in _iter15.Keys)
              {
                oprot.WriteI32(_iter16);
                {
                  oprot.WriteListBegin(new TList(TType.I32, _iter15[_iter16].Count));
                  foreach (UnlockableContent _iter17 in _iter15[_iter16])
                  {
                    // Enum values are cast back to int, which is the inverse of the cast in Read.
                    oprot.WriteI32((int)_iter17);
                  }
                  oprot.WriteListEnd();
                }
              }
              oprot.WriteMapEnd();
            }
          }
          oprot.WriteListEnd();
        }
        oprot.WriteFieldEnd();
      }
      if (Localization != null && __isset.localization) {
        field.Name = "localization";
        field.Type = TType.Struct;
        field.ID = 11;
        oprot.WriteFieldBegin(field);
        Localization.Write(oprot);
        oprot.WriteFieldEnd();
      }
      if (DriftConfig != null && __isset.driftConfig) {
        field.Name = "driftConfig";
        field.Type = TType.Struct;
        field.ID = 12;
        oprot.WriteFieldBegin(field);
        DriftConfig.Write(oprot);
        oprot.WriteFieldEnd();
      }
      // Only the flag is checked, because a bool has no null state.
      if (__isset.requestConfirmation) {
        field.Name = "requestConfirmation";
        field.Type = TType.Bool;
        field.ID = 13;
        oprot.WriteFieldBegin(field);
        oprot.WriteBool(RequestConfirmation);
        oprot.WriteFieldEnd();
      }
      // The stop marker closes the struct, so a reader looping until Stop ends here even when no
      // field was written.
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    /// <summary>
    /// For each field, the flags must match, and flagged values must be equal. Nested structs
    /// compare through Object.Equals, which calls their own Equals. The set and the list of maps
    /// compare through TCollections.Equals rather than by reference.
    /// </summary>
    public override bool Equals(object that) {
      var other = that as SyncResponse;
      if (other == null) return false;
      if (ReferenceEquals(this, other)) return true;
      return ((__isset.cars == other.__isset.cars) && ((!__isset.cars) || (System.Object.Equals(Cars, other.Cars))))
        && ((__isset.vipConfig == other.__isset.vipConfig) && ((!__isset.vipConfig) || (System.Object.Equals(VipConfig, other.VipConfig))))
        && ((__isset.config == other.__isset.config) && ((!__isset.config) || (System.Object.Equals(Config, other.Config))))
        && ((__isset.profile == other.__isset.profile) && ((!__isset.profile) || (System.Object.Equals(Profile, other.Profile))))
        && ((__isset.pricelist == other.__isset.pricelist) && ((!__isset.pricelist) || (System.Object.Equals(Pricelist, other.Pricelist))))
        && ((__isset.playerCars == other.__isset.playerCars) && ((!__isset.playerCars) || (System.Object.Equals(PlayerCars, other.PlayerCars))))
        && ((__isset.purchaseProducts == other.__isset.purchaseProducts) && ((!__isset.purchaseProducts) || (System.Object.Equals(PurchaseProducts, other.PurchaseProducts))))
        && ((__isset.achievementConfig == other.__isset.achievementConfig) && ((!__isset.achievementConfig) || (System.Object.Equals(AchievementConfig, other.AchievementConfig))))
        && ((__isset.supportedEventTypes == other.__isset.supportedEventTypes) && ((!__isset.supportedEventTypes) || (TCollections.Equals(SupportedEventTypes, other.SupportedEventTypes))))
        && ((__isset.careerUnlocksObsolette == other.__isset.careerUnlocksObsolette) && ((!__isset.careerUnlocksObsolette) || (TCollections.Equals(CareerUnlocksObsolette, other.CareerUnlocksObsolette))))
        && ((__isset.localization == other.__isset.localization) && ((!__isset.localization) || (System.Object.Equals(Localization, other.Localization))))
        && ((__isset.driftConfig == other.__isset.driftConfig) && ((!__isset.driftConfig) || (System.Object.Equals(DriftConfig, other.DriftConfig))))
        && ((__isset.requestConfirmation == other.__isset.requestConfirmation) && ((!__isset.requestConfirmation) || (System.Object.Equals(RequestConfirmation, other.RequestConfirmation))));
    }

    /// <summary>
    /// Fields combine in ID order with the 397 multiplier, and unflagged fields add 0. Example with
    /// only requestConfirmation = true flagged: twelve zero steps leave 0, then 0*397 XOR 1 (true's
    /// hash code) gives 1.
    /// </summary>
    public override int GetHashCode() {
      int hashcode = 0;
      unchecked {
        hashcode = (hashcode * 397) ^ (!__isset.cars ? 0 : Cars.GetHashCode());
        hashcode = (hashcode * 397) ^ (!__isset.vipConfig ? 0 : VipConfig.GetHashCode());
        hashcode = (hashcode * 397) ^ (!__isset.config ? 0 : Config.GetHashCode());
        hashcode = (hashcode * 397) ^ (!__isset.profile ? 0 : Profile.GetHashCode());
        hashcode = (hashcode * 397) ^ (!__isset.pricelist ? 0 : Pricelist.GetHashCode());
        hashcode = (hashcode * 397) ^ (!__isset.playerCars ? 0 : PlayerCars.GetHashCode());
        hashcode = (hashcode * 397) ^ (!__isset.purchaseProducts ? 0 : PurchaseProducts.GetHashCode());
        hashcode = (hashcode * 397) ^ (!__isset.achievementConfig ? 0 : AchievementConfig.GetHashCode());
        // Collections hash through TCollections.GetHashCode, so the result follows their contents
        // rather than their references.
        hashcode = (hashcode * 397) ^ (!__isset.supportedEventTypes ? 0 : TCollections.GetHashCode(SupportedEventTypes));
        hashcode = (hashcode * 397) ^ (!__isset.careerUnlocksObsolette ? 0 : TCollections.GetHashCode(CareerUnlocksObsolette));
        hashcode = (hashcode * 397) ^ (!__isset.localization ? 0 : Localization.GetHashCode());
        hashcode = (hashcode * 397) ^ (!__isset.driftConfig ? 0 : DriftConfig.GetHashCode());
        hashcode = (hashcode * 397) ^ (!__isset.requestConfirmation ? 0 : RequestConfirmation.GetHashCode());
      }
      return hashcode;
    }

    /// <summary>
    /// A field appears only when flagged and, for reference fields, not null. __first keeps the
    /// comma off the first field shown. With nothing flagged, the result is "SyncResponse()".
    /// </summary>
    public override string ToString() {
      var __sb = new TStringBuilder("SyncResponse(");
      bool __first = true;
      if (Cars != null && __isset.cars) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("Cars: ");
        __sb.Append(Cars== null ? "<null>" : Cars.ToString());
      }
      if (VipConfig != null && __isset.vipConfig) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("VipConfig: ");
        __sb.Append(VipConfig== null ? "<null>" : VipConfig.ToString());
      }
      if (Config != null && __isset.config) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("Config: ");
        __sb.Append(Config== null ? "<null>" : Config.ToString());
      }
      if (Profile != null && __isset.profile) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("Profile: ");
        __sb.Append(Profile== null ? "<null>" : Profile.ToString());
      }
      if (Pricelist != null && __isset.pricelist) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("Pricelist: ");
        __sb.Append(Pricelist== null ? "<null>" : Pricelist.ToString());
      }
      if (PlayerCars != null && __isset.playerCars) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("PlayerCars: ");
        __sb.Append(PlayerCars== null ? "<null>" : PlayerCars.ToString());
      }
      if (PurchaseProducts != null && __isset.purchaseProducts) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("PurchaseProducts: ");
        __sb.Append(PurchaseProducts== null ? "<null>" : PurchaseProducts.ToString());
      }
      if (AchievementConfig != null && __isset.achievementConfig) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("AchievementConfig: ");
        __sb.Append(AchievementConfig== null ? "<null>" : AchievementConfig.ToString());
      }
      if (SupportedEventTypes != null && __isset.supportedEventTypes) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("SupportedEventTypes: ");
        // The set and the list of maps are passed straight to TStringBuilder.Append, so their text
        // comes from that builder's own formatting.
        __sb.Append(SupportedEventTypes);
      }
      if (CareerUnlocksObsolette != null && __isset.careerUnlocksObsolette) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("CareerUnlocksObsolette: ");
        __sb.Append(CareerUnlocksObsolette);
      }
      if (Localization != null && __isset.localization) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("Localization: ");
        __sb.Append(Localization== null ? "<null>" : Localization.ToString());
      }
      if (DriftConfig != null && __isset.driftConfig) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("DriftConfig: ");
        __sb.Append(DriftConfig== null ? "<null>" : DriftConfig.ToString());
      }
      if (__isset.requestConfirmation) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("RequestConfirmation: ");
        __sb.Append(RequestConfirmation);
      }
      __sb.Append(")");
      return __sb.ToString();
    }

  }

}
