using System;
using System.Text;
using Thrift;
using Thrift.Collections;
using Thrift.Protocol;
using Thrift.Transport;

namespace EVTELIX.Network.Thrift.Model
{
  /// <summary>
  /// Настройки синхронизации
  /// </summary>
  #if !SILVERLIGHT
  [Serializable]
  #endif
  public class SyncRequest : TBase
  {
    private int _profileVersion;
    private int _configVersion;
    private int _carVersion;
    private long _playerCarVersion;
    private int _pricelistVersion;
    private int _purchaseProductVersion;
    private bool _synchronizationConfirmation;
    private int _achievementConfigVersion;
    private int _vipConfigLastModified;
    private int _localizationVersion;
    private int _driftConfigVersion;

    public SyncRequest() {
    }

    public int ProfileVersion
    {
      get
      {
        return _profileVersion;
      }
      set
      {
        __isset.profileVersion = true;
        this._profileVersion = value;
      }
    }

    public int ConfigVersion
    {
      get
      {
        return _configVersion;
      }
      set
      {
        __isset.configVersion = true;
        this._configVersion = value;
      }
    }

    public int CarVersion
    {
      get
      {
        return _carVersion;
      }
      set
      {
        __isset.carVersion = true;
        this._carVersion = value;
      }
    }

    public long PlayerCarVersion
    {
      get
      {
        return _playerCarVersion;
      }
      set
      {
        __isset.playerCarVersion = true;
        this._playerCarVersion = value;
      }
    }

    public int PricelistVersion
    {
      get
      {
        return _pricelistVersion;
      }
      set
      {
        __isset.pricelistVersion = true;
        this._pricelistVersion = value;
      }
    }

    public int PurchaseProductVersion
    {
      get
      {
        return _purchaseProductVersion;
      }
      set
      {
        __isset.purchaseProductVersion = true;
        this._purchaseProductVersion = value;
      }
    }

    public bool SynchronizationConfirmation
    {
      get
      {
        return _synchronizationConfirmation;
      }
      set
      {
        __isset.synchronizationConfirmation = true;
        this._synchronizationConfirmation = value;
      }
    }

    public int AchievementConfigVersion
    {
      get
      {
        return _achievementConfigVersion;
      }
      set
      {
        __isset.achievementConfigVersion = true;
        this._achievementConfigVersion = value;
      }
    }

    public int VipConfigLastModified
    {
      get
      {
        return _vipConfigLastModified;
      }
      set
      {
        __isset.vipConfigLastModified = true;
        this._vipConfigLastModified = value;
      }
    }

    public int LocalizationVersion
    {
      get
      {
        return _localizationVersion;
      }
      set
      {
        __isset.localizationVersion = true;
        this._localizationVersion = value;
      }
    }

    public int DriftConfigVersion
    {
      get
      {
        return _driftConfigVersion;
      }
      set
      {
        __isset.driftConfigVersion = true;
        this._driftConfigVersion = value;
      }
    }

    public Isset __isset;
    #if !SILVERLIGHT
    [Serializable]
    #endif
    public struct Isset {
      public bool profileVersion;
      public bool configVersion;
      public bool carVersion;
      public bool playerCarVersion;
      public bool pricelistVersion;
      public bool purchaseProductVersion;
      public bool synchronizationConfirmation;
      public bool achievementConfigVersion;
      public bool vipConfigLastModified;
      public bool localizationVersion;
      public bool driftConfigVersion;
    }

    public void Read (TProtocol iprot)
    {
      TField field;
      iprot.ReadStructBegin();
      while (true)
      {
        field = iprot.ReadFieldBegin();
        if (field.Type == TType.Stop) { 
          break;
        }
        switch (field.ID)
        {
          case 1:
            if (field.Type == TType.I32) {
              ProfileVersion = iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 2:
            if (field.Type == TType.I32) {
              ConfigVersion = iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 3:
            if (field.Type == TType.I32) {
              CarVersion = iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 4:
            if (field.Type == TType.I64) {
              PlayerCarVersion = iprot.ReadI64();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 5:
            if (field.Type == TType.I32) {
              PricelistVersion = iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 11:
            if (field.Type == TType.I32) {
              PurchaseProductVersion = iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 12:
            if (field.Type == TType.Bool) {
              SynchronizationConfirmation = iprot.ReadBool();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 13:
            if (field.Type == TType.I32) {
              AchievementConfigVersion = iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 17:
            if (field.Type == TType.I32) {
              VipConfigLastModified = iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 18:
            if (field.Type == TType.I32) {
              LocalizationVersion = iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 19:
            if (field.Type == TType.I32) {
              DriftConfigVersion = iprot.ReadI32();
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
      TStruct struc = new TStruct("SyncRequest");
      oprot.WriteStructBegin(struc);
      TField field = new TField();
      if (__isset.profileVersion) {
        field.Name = "profileVersion";
        field.Type = TType.I32;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(ProfileVersion);
        oprot.WriteFieldEnd();
      }
      if (__isset.configVersion) {
        field.Name = "configVersion";
        field.Type = TType.I32;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(ConfigVersion);
        oprot.WriteFieldEnd();
      }
      if (__isset.carVersion) {
        field.Name = "carVersion";
        field.Type = TType.I32;
        field.ID = 3;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(CarVersion);
        oprot.WriteFieldEnd();
      }
      if (__isset.playerCarVersion) {
        field.Name = "playerCarVersion";
        field.Type = TType.I64;
        field.ID = 4;
        oprot.WriteFieldBegin(field);
        oprot.WriteI64(PlayerCarVersion);
        oprot.WriteFieldEnd();
      }
      if (__isset.pricelistVersion) {
        field.Name = "pricelistVersion";
        field.Type = TType.I32;
        field.ID = 5;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(PricelistVersion);
        oprot.WriteFieldEnd();
      }
      if (__isset.purchaseProductVersion) {
        field.Name = "purchaseProductVersion";
        field.Type = TType.I32;
        field.ID = 11;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(PurchaseProductVersion);
        oprot.WriteFieldEnd();
      }
      if (__isset.synchronizationConfirmation) {
        field.Name = "synchronizationConfirmation";
        field.Type = TType.Bool;
        field.ID = 12;
        oprot.WriteFieldBegin(field);
        oprot.WriteBool(SynchronizationConfirmation);
        oprot.WriteFieldEnd();
      }
      if (__isset.achievementConfigVersion) {
        field.Name = "achievementConfigVersion";
        field.Type = TType.I32;
        field.ID = 13;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(AchievementConfigVersion);
        oprot.WriteFieldEnd();
      }
      if (__isset.vipConfigLastModified) {
        field.Name = "vipConfigLastModified";
        field.Type = TType.I32;
        field.ID = 17;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(VipConfigLastModified);
        oprot.WriteFieldEnd();
      }
      if (__isset.localizationVersion) {
        field.Name = "localizationVersion";
        field.Type = TType.I32;
        field.ID = 18;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(LocalizationVersion);
        oprot.WriteFieldEnd();
      }
      if (__isset.driftConfigVersion) {
        field.Name = "driftConfigVersion";
        field.Type = TType.I32;
        field.ID = 19;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(DriftConfigVersion);
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    public override bool Equals(object that) {
      var other = that as SyncRequest;
      if (other == null) return false;
      if (ReferenceEquals(this, other)) return true;
      return ((__isset.profileVersion == other.__isset.profileVersion) && ((!__isset.profileVersion) || (System.Object.Equals(ProfileVersion, other.ProfileVersion))))
        && ((__isset.configVersion == other.__isset.configVersion) && ((!__isset.configVersion) || (System.Object.Equals(ConfigVersion, other.ConfigVersion))))
        && ((__isset.carVersion == other.__isset.carVersion) && ((!__isset.carVersion) || (System.Object.Equals(CarVersion, other.CarVersion))))
        && ((__isset.playerCarVersion == other.__isset.playerCarVersion) && ((!__isset.playerCarVersion) || (System.Object.Equals(PlayerCarVersion, other.PlayerCarVersion))))
        && ((__isset.pricelistVersion == other.__isset.pricelistVersion) && ((!__isset.pricelistVersion) || (System.Object.Equals(PricelistVersion, other.PricelistVersion))))
        && ((__isset.purchaseProductVersion == other.__isset.purchaseProductVersion) && ((!__isset.purchaseProductVersion) || (System.Object.Equals(PurchaseProductVersion, other.PurchaseProductVersion))))
        && ((__isset.synchronizationConfirmation == other.__isset.synchronizationConfirmation) && ((!__isset.synchronizationConfirmation) || (System.Object.Equals(SynchronizationConfirmation, other.SynchronizationConfirmation))))
        && ((__isset.achievementConfigVersion == other.__isset.achievementConfigVersion) && ((!__isset.achievementConfigVersion) || (System.Object.Equals(AchievementConfigVersion, other.AchievementConfigVersion))))
        && ((__isset.vipConfigLastModified == other.__isset.vipConfigLastModified) && ((!__isset.vipConfigLastModified) || (System.Object.Equals(VipConfigLastModified, other.VipConfigLastModified))))
        && ((__isset.localizationVersion == other.__isset.localizationVersion) && ((!__isset.localizationVersion) || (System.Object.Equals(LocalizationVersion, other.LocalizationVersion))))
        && ((__isset.driftConfigVersion == other.__isset.driftConfigVersion) && ((!__isset.driftConfigVersion) || (System.Object.Equals(DriftConfigVersion, other.DriftConfigVersion))));
    }

    public override int GetHashCode() {
      int hashcode = 0;
      unchecked {
        hashcode = (hashcode * 397) ^ (__isset.profileVersion ? ProfileVersion.GetHashCode() : 0);
        hashcode = (hashcode * 397) ^ (__isset.configVersion ? ConfigVersion.GetHashCode() : 0);
        hashcode = (hashcode * 397) ^ (__isset.carVersion ? CarVersion.GetHashCode() : 0);
        hashcode = (hashcode * 397) ^ (__isset.playerCarVersion ? PlayerCarVersion.GetHashCode() : 0);
        hashcode = (hashcode * 397) ^ (__isset.pricelistVersion ? PricelistVersion.GetHashCode() : 0);
        hashcode = (hashcode * 397) ^ (__isset.purchaseProductVersion ? PurchaseProductVersion.GetHashCode() : 0);
        hashcode = (hashcode * 397) ^ (__isset.synchronizationConfirmation ? SynchronizationConfirmation.GetHashCode() : 0);
        hashcode = (hashcode * 397) ^ (__isset.achievementConfigVersion ? AchievementConfigVersion.GetHashCode() : 0);
        hashcode = (hashcode * 397) ^ (__isset.vipConfigLastModified ? VipConfigLastModified.GetHashCode() : 0);
        hashcode = (hashcode * 397) ^ (__isset.localizationVersion ? LocalizationVersion.GetHashCode() : 0);
        hashcode = (hashcode * 397) ^ (__isset.driftConfigVersion ? DriftConfigVersion.GetHashCode() : 0);
      }
      return hashcode;
    }

    public override string ToString() {
      StringBuilder __sb = new StringBuilder("SyncRequest(");
      bool __first = true;
      if (__isset.profileVersion) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("ProfileVersion: ");
        __sb.Append(ProfileVersion);
      }
      if (__isset.configVersion) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("ConfigVersion: ");
        __sb.Append(ConfigVersion);
      }
      if (__isset.carVersion) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("CarVersion: ");
        __sb.Append(CarVersion);
      }
      if (__isset.playerCarVersion) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("PlayerCarVersion: ");
        __sb.Append(PlayerCarVersion);
      }
      if (__isset.pricelistVersion) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("PricelistVersion: ");
        __sb.Append(PricelistVersion);
      }
      if (__isset.purchaseProductVersion) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("PurchaseProductVersion: ");
        __sb.Append(PurchaseProductVersion);
      }
      if (__isset.synchronizationConfirmation) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("SynchronizationConfirmation: ");
        __sb.Append(SynchronizationConfirmation);
      }
      if (__isset.achievementConfigVersion) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("AchievementConfigVersion: ");
        __sb.Append(AchievementConfigVersion);
      }
      if (__isset.vipConfigLastModified) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("VipConfigLastModified: ");
        __sb.Append(VipConfigLastModified);
      }
      if (__isset.localizationVersion) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("LocalizationVersion: ");
        __sb.Append(LocalizationVersion);
      }
      if (__isset.driftConfigVersion) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("DriftConfigVersion: ");
        __sb.Append(DriftConfigVersion);
      }
      __sb.Append(")");
      return __sb.ToString();
    }

  }

}
