using System;
using System.Collections.Generic;
using Thrift;
using Thrift.Collections;
using Thrift.Protocol;
using Thrift.Transport;

namespace EVTELIX.Network.Thrift.Model
{
  #if !SILVERLIGHT && !NETFX_CORE
  [Serializable]
  #endif
  public class PurchaseRequest : TBase
  {
    private int _profileVersion;
    private List<GooglePurchase> _googlePurchases;
    private List<StoreKitTransaction> _storeKitTransactions;
    private List<AmazonReceipt> _amazonReceipts;
    private string _windowsStoreReceipt;
    private List<WindowsStoreReceipt> _windowsStoreReceipts;
    private List<SamsungPurchase> _samsungPurchases;
    private List<DevelopmentPurchase> _developmentPurchases;
    private long _playerCarsVersion;
    private List<BazaarPurchase> _bazaarPurchases;
    private InternalPurchase _internalPurchase;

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

    public List<GooglePurchase> GooglePurchases
    {
      get
      {
        return _googlePurchases;
      }
      set
      {
        __isset.googlePurchases = true;
        this._googlePurchases = value;
      }
    }

    public List<StoreKitTransaction> StoreKitTransactions
    {
      get
      {
        return _storeKitTransactions;
      }
      set
      {
        __isset.storeKitTransactions = true;
        this._storeKitTransactions = value;
      }
    }

    public List<AmazonReceipt> AmazonReceipts
    {
      get
      {
        return _amazonReceipts;
      }
      set
      {
        __isset.amazonReceipts = true;
        this._amazonReceipts = value;
      }
    }

    public string WindowsStoreReceipt
    {
      get
      {
        return _windowsStoreReceipt;
      }
      set
      {
        __isset.windowsStoreReceipt = true;
        this._windowsStoreReceipt = value;
      }
    }

    public List<WindowsStoreReceipt> WindowsStoreReceipts
    {
      get
      {
        return _windowsStoreReceipts;
      }
      set
      {
        __isset.windowsStoreReceipts = true;
        this._windowsStoreReceipts = value;
      }
    }

    public List<SamsungPurchase> SamsungPurchases
    {
      get
      {
        return _samsungPurchases;
      }
      set
      {
        __isset.samsungPurchases = true;
        this._samsungPurchases = value;
      }
    }

    public List<DevelopmentPurchase> DevelopmentPurchases
    {
      get
      {
        return _developmentPurchases;
      }
      set
      {
        __isset.developmentPurchases = true;
        this._developmentPurchases = value;
      }
    }

    public long PlayerCarsVersion
    {
      get
      {
        return _playerCarsVersion;
      }
      set
      {
        __isset.playerCarsVersion = true;
        this._playerCarsVersion = value;
      }
    }

    public List<BazaarPurchase> BazaarPurchases
    {
      get
      {
        return _bazaarPurchases;
      }
      set
      {
        __isset.bazaarPurchases = true;
        this._bazaarPurchases = value;
      }
    }

    public InternalPurchase InternalPurchase
    {
      get
      {
        return _internalPurchase;
      }
      set
      {
        __isset.internalPurchase = true;
        this._internalPurchase = value;
      }
    }


    public Isset __isset;
    #if !SILVERLIGHT && !NETFX_CORE
    [Serializable]
    #endif
    public struct Isset {
      public bool profileVersion;
      public bool googlePurchases;
      public bool storeKitTransactions;
      public bool amazonReceipts;
      public bool windowsStoreReceipt;
      public bool windowsStoreReceipts;
      public bool samsungPurchases;
      public bool developmentPurchases;
      public bool playerCarsVersion;
      public bool bazaarPurchases;
      public bool internalPurchase;
    }

    public PurchaseRequest() {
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
              ProfileVersion = iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 2:
            if (field.Type == TType.List) {
              {
                GooglePurchases = new List<GooglePurchase>();
                TList _list32 = iprot.ReadListBegin();
                for( int _i33 = 0; _i33 < _list32.Count; ++_i33)
                {
                  GooglePurchase _elem34 = new GooglePurchase();
                  _elem34 = new GooglePurchase();
                  _elem34.Read(iprot);
                  GooglePurchases.Add(_elem34);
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
                StoreKitTransactions = new List<StoreKitTransaction>();
                TList _list35 = iprot.ReadListBegin();
                for( int _i36 = 0; _i36 < _list35.Count; ++_i36)
                {
                  StoreKitTransaction _elem37 = new StoreKitTransaction();
                  _elem37 = new StoreKitTransaction();
                  _elem37.Read(iprot);
                  StoreKitTransactions.Add(_elem37);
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
                AmazonReceipts = new List<AmazonReceipt>();
                TList _list38 = iprot.ReadListBegin();
                for( int _i39 = 0; _i39 < _list38.Count; ++_i39)
                {
                  AmazonReceipt _elem40 = new AmazonReceipt();
                  _elem40 = new AmazonReceipt();
                  _elem40.Read(iprot);
                  AmazonReceipts.Add(_elem40);
                }
                iprot.ReadListEnd();
              }
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 6:
            if (field.Type == TType.String) {
              WindowsStoreReceipt = iprot.ReadString();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 7:
            if (field.Type == TType.List) {
              {
                WindowsStoreReceipts = new List<WindowsStoreReceipt>();
                TList _list41 = iprot.ReadListBegin();
                for( int _i42 = 0; _i42 < _list41.Count; ++_i42)
                {
                  WindowsStoreReceipt _elem43 = new WindowsStoreReceipt();
                  _elem43 = new WindowsStoreReceipt();
                  _elem43.Read(iprot);
                  WindowsStoreReceipts.Add(_elem43);
                }
                iprot.ReadListEnd();
              }
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 8:
            if (field.Type == TType.List) {
              {
                SamsungPurchases = new List<SamsungPurchase>();
                TList _list44 = iprot.ReadListBegin();
                for( int _i45 = 0; _i45 < _list44.Count; ++_i45)
                {
                  SamsungPurchase _elem46 = new SamsungPurchase();
                  _elem46 = new SamsungPurchase();
                  _elem46.Read(iprot);
                  SamsungPurchases.Add(_elem46);
                }
                iprot.ReadListEnd();
              }
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 9:
            if (field.Type == TType.List) {
              {
                DevelopmentPurchases = new List<DevelopmentPurchase>();
                TList _list47 = iprot.ReadListBegin();
                for( int _i48 = 0; _i48 < _list47.Count; ++_i48)
                {
                  DevelopmentPurchase _elem49 = new DevelopmentPurchase();
                  _elem49 = new DevelopmentPurchase();
                  _elem49.Read(iprot);
                  DevelopmentPurchases.Add(_elem49);
                }
                iprot.ReadListEnd();
              }
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 10:
            if (field.Type == TType.I64) {
              PlayerCarsVersion = iprot.ReadI64();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 11:
            if (field.Type == TType.List) {
              {
                BazaarPurchases = new List<BazaarPurchase>();
                TList _list50 = iprot.ReadListBegin();
                for( int _i51 = 0; _i51 < _list50.Count; ++_i51)
                {
                  BazaarPurchase _elem52 = new BazaarPurchase();
                  _elem52 = new BazaarPurchase();
                  _elem52.Read(iprot);
                  BazaarPurchases.Add(_elem52);
                }
                iprot.ReadListEnd();
              }
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 12:
            if (field.Type == TType.Struct) {
              InternalPurchase = new InternalPurchase();
              InternalPurchase.Read(iprot);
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
      TStruct struc = new TStruct("PurchaseRequest");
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
      if (GooglePurchases != null && __isset.googlePurchases) {
        field.Name = "googlePurchases";
        field.Type = TType.List;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        {
          oprot.WriteListBegin(new TList(TType.Struct, GooglePurchases.Count));
          foreach (GooglePurchase _iter53 in GooglePurchases)
          {
            _iter53.Write(oprot);
          }
          oprot.WriteListEnd();
        }
        oprot.WriteFieldEnd();
      }
      if (StoreKitTransactions != null && __isset.storeKitTransactions) {
        field.Name = "storeKitTransactions";
        field.Type = TType.List;
        field.ID = 3;
        oprot.WriteFieldBegin(field);
        {
          oprot.WriteListBegin(new TList(TType.Struct, StoreKitTransactions.Count));
          foreach (StoreKitTransaction _iter54 in StoreKitTransactions)
          {
            _iter54.Write(oprot);
          }
          oprot.WriteListEnd();
        }
        oprot.WriteFieldEnd();
      }
      if (AmazonReceipts != null && __isset.amazonReceipts) {
        field.Name = "amazonReceipts";
        field.Type = TType.List;
        field.ID = 4;
        oprot.WriteFieldBegin(field);
        {
          oprot.WriteListBegin(new TList(TType.Struct, AmazonReceipts.Count));
          foreach (AmazonReceipt _iter55 in AmazonReceipts)
          {
            _iter55.Write(oprot);
          }
          oprot.WriteListEnd();
        }
        oprot.WriteFieldEnd();
      }
      if (WindowsStoreReceipt != null && __isset.windowsStoreReceipt) {
        field.Name = "windowsStoreReceipt";
        field.Type = TType.String;
        field.ID = 6;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(WindowsStoreReceipt);
        oprot.WriteFieldEnd();
      }
      if (WindowsStoreReceipts != null && __isset.windowsStoreReceipts) {
        field.Name = "windowsStoreReceipts";
        field.Type = TType.List;
        field.ID = 7;
        oprot.WriteFieldBegin(field);
        {
          oprot.WriteListBegin(new TList(TType.Struct, WindowsStoreReceipts.Count));
          foreach (WindowsStoreReceipt _iter56 in WindowsStoreReceipts)
          {
            _iter56.Write(oprot);
          }
          oprot.WriteListEnd();
        }
        oprot.WriteFieldEnd();
      }
      if (SamsungPurchases != null && __isset.samsungPurchases) {
        field.Name = "samsungPurchases";
        field.Type = TType.List;
        field.ID = 8;
        oprot.WriteFieldBegin(field);
        {
          oprot.WriteListBegin(new TList(TType.Struct, SamsungPurchases.Count));
          foreach (SamsungPurchase _iter57 in SamsungPurchases)
          {
            _iter57.Write(oprot);
          }
          oprot.WriteListEnd();
        }
        oprot.WriteFieldEnd();
      }
      if (DevelopmentPurchases != null && __isset.developmentPurchases) {
        field.Name = "developmentPurchases";
        field.Type = TType.List;
        field.ID = 9;
        oprot.WriteFieldBegin(field);
        {
          oprot.WriteListBegin(new TList(TType.Struct, DevelopmentPurchases.Count));
          foreach (DevelopmentPurchase _iter58 in DevelopmentPurchases)
          {
            _iter58.Write(oprot);
          }
          oprot.WriteListEnd();
        }
        oprot.WriteFieldEnd();
      }
      if (__isset.playerCarsVersion) {
        field.Name = "playerCarsVersion";
        field.Type = TType.I64;
        field.ID = 10;
        oprot.WriteFieldBegin(field);
        oprot.WriteI64(PlayerCarsVersion);
        oprot.WriteFieldEnd();
      }
      if (BazaarPurchases != null && __isset.bazaarPurchases) {
        field.Name = "bazaarPurchases";
        field.Type = TType.List;
        field.ID = 11;
        oprot.WriteFieldBegin(field);
        {
          oprot.WriteListBegin(new TList(TType.Struct, BazaarPurchases.Count));
          foreach (BazaarPurchase _iter59 in BazaarPurchases)
          {
            _iter59.Write(oprot);
          }
          oprot.WriteListEnd();
        }
        oprot.WriteFieldEnd();
      }
      if (InternalPurchase != null && __isset.internalPurchase) {
        field.Name = "internalPurchase";
        field.Type = TType.Struct;
        field.ID = 12;
        oprot.WriteFieldBegin(field);
        InternalPurchase.Write(oprot);
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    public override bool Equals(object that) {
      var other = that as PurchaseRequest;
      if (other == null) return false;
      if (ReferenceEquals(this, other)) return true;
      return ((__isset.profileVersion == other.__isset.profileVersion) && ((!__isset.profileVersion) || (System.Object.Equals(ProfileVersion, other.ProfileVersion))))
        && ((__isset.googlePurchases == other.__isset.googlePurchases) && ((!__isset.googlePurchases) || (TCollections.Equals(GooglePurchases, other.GooglePurchases))))
        && ((__isset.storeKitTransactions == other.__isset.storeKitTransactions) && ((!__isset.storeKitTransactions) || (TCollections.Equals(StoreKitTransactions, other.StoreKitTransactions))))
        && ((__isset.amazonReceipts == other.__isset.amazonReceipts) && ((!__isset.amazonReceipts) || (TCollections.Equals(AmazonReceipts, other.AmazonReceipts))))
        && ((__isset.windowsStoreReceipt == other.__isset.windowsStoreReceipt) && ((!__isset.windowsStoreReceipt) || (System.Object.Equals(WindowsStoreReceipt, other.WindowsStoreReceipt))))
        && ((__isset.windowsStoreReceipts == other.__isset.windowsStoreReceipts) && ((!__isset.windowsStoreReceipts) || (TCollections.Equals(WindowsStoreReceipts, other.WindowsStoreReceipts))))
        && ((__isset.samsungPurchases == other.__isset.samsungPurchases) && ((!__isset.samsungPurchases) || (TCollections.Equals(SamsungPurchases, other.SamsungPurchases))))
        && ((__isset.developmentPurchases == other.__isset.developmentPurchases) && ((!__isset.developmentPurchases) || (TCollections.Equals(DevelopmentPurchases, other.DevelopmentPurchases))))
        && ((__isset.playerCarsVersion == other.__isset.playerCarsVersion) && ((!__isset.playerCarsVersion) || (System.Object.Equals(PlayerCarsVersion, other.PlayerCarsVersion))))
        && ((__isset.bazaarPurchases == other.__isset.bazaarPurchases) && ((!__isset.bazaarPurchases) || (TCollections.Equals(BazaarPurchases, other.BazaarPurchases))))
        && ((__isset.internalPurchase == other.__isset.internalPurchase) && ((!__isset.internalPurchase) || (System.Object.Equals(InternalPurchase, other.InternalPurchase))));
    }

    public override int GetHashCode() {
      int hashcode = 0;
      unchecked {
        hashcode = (hashcode * 397) ^ ((__isset.profileVersion) ? (ProfileVersion.GetHashCode()) : 0);
        hashcode = (hashcode * 397) ^ ((__isset.googlePurchases) ? (TCollections.GetHashCode(GooglePurchases)) : 0);
        hashcode = (hashcode * 397) ^ ((__isset.storeKitTransactions) ? (TCollections.GetHashCode(StoreKitTransactions)) : 0);
        hashcode = (hashcode * 397) ^ ((__isset.amazonReceipts) ? (TCollections.GetHashCode(AmazonReceipts)) : 0);
        hashcode = (hashcode * 397) ^ ((__isset.windowsStoreReceipt) ? (WindowsStoreReceipt.GetHashCode()) : 0);
        hashcode = (hashcode * 397) ^ ((__isset.windowsStoreReceipts) ? (TCollections.GetHashCode(WindowsStoreReceipts)) : 0);
        hashcode = (hashcode * 397) ^ ((__isset.samsungPurchases) ? (TCollections.GetHashCode(SamsungPurchases)) : 0);
        hashcode = (hashcode * 397) ^ ((__isset.developmentPurchases) ? (TCollections.GetHashCode(DevelopmentPurchases)) : 0);
        hashcode = (hashcode * 397) ^ ((__isset.playerCarsVersion) ? (PlayerCarsVersion.GetHashCode()) : 0);
        hashcode = (hashcode * 397) ^ ((__isset.bazaarPurchases) ? (TCollections.GetHashCode(BazaarPurchases)) : 0);
        hashcode = (hashcode * 397) ^ ((__isset.internalPurchase) ? (InternalPurchase.GetHashCode()) : 0);
      }
      return hashcode;
    }

    public override string ToString() {
      TStringBuilder __sb = new TStringBuilder("PurchaseRequest(");
      bool __first = true;
      if (__isset.profileVersion) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("ProfileVersion: ");
        __sb.Append(ProfileVersion);
      }
      if (GooglePurchases != null && __isset.googlePurchases) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("GooglePurchases: ");
        __sb.Append(GooglePurchases);
      }
      if (StoreKitTransactions != null && __isset.storeKitTransactions) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("StoreKitTransactions: ");
        __sb.Append(StoreKitTransactions);
      }
      if (AmazonReceipts != null && __isset.amazonReceipts) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("AmazonReceipts: ");
        __sb.Append(AmazonReceipts);
      }
      if (WindowsStoreReceipt != null && __isset.windowsStoreReceipt) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("WindowsStoreReceipt: ");
        __sb.Append(WindowsStoreReceipt);
      }
      if (WindowsStoreReceipts != null && __isset.windowsStoreReceipts) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("WindowsStoreReceipts: ");
        __sb.Append(WindowsStoreReceipts);
      }
      if (SamsungPurchases != null && __isset.samsungPurchases) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("SamsungPurchases: ");
        __sb.Append(SamsungPurchases);
      }
      if (DevelopmentPurchases != null && __isset.developmentPurchases) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("DevelopmentPurchases: ");
        __sb.Append(DevelopmentPurchases);
      }
      if (__isset.playerCarsVersion) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("PlayerCarsVersion: ");
        __sb.Append(PlayerCarsVersion);
      }
      if (BazaarPurchases != null && __isset.bazaarPurchases) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("BazaarPurchases: ");
        __sb.Append(BazaarPurchases);
      }
      if (InternalPurchase != null && __isset.internalPurchase) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("InternalPurchase: ");
        __sb.Append(InternalPurchase== null ? "<null>" : InternalPurchase.ToString());
      }
      __sb.Append(")");
      return __sb.ToString();
    }

  }

}
