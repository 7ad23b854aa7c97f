using System;
using System.Collections.Generic;
using Thrift;
using Thrift.Collections;
using Thrift.Protocol;
using Thrift.Transport;

namespace EVTELIX.Network.Thrift.Model
{
  [Serializable]
  public partial class RaceAwards : TBase
  {
    private int _totalFunds;
    private int _originalFunds;
    private int _clanPoints;
    private Dictionary<Consumable, int> _consumables;
    private List<InventoryItem> _collectedInventoryItems;
    private Prize _undergroundChallengePrize;

    public RaceAwards() {
    }

    public int TotalFunds {
      get { return _totalFunds; }
      set { __isset.totalFunds = true; this._totalFunds = value; }
    }

    public int OriginalFunds {
      get { return _originalFunds; }
      set { __isset.originalFunds = true; this._originalFunds = value; }
    }

    public int ClanPoints {
      get { return _clanPoints; }
      set { __isset.clanPoints = true; this._clanPoints = value; }
    }

    public Dictionary<Consumable, int> Consumables {
      get { return _consumables; }
      set { __isset.consumables = true; this._consumables = value; }
    }

    public List<InventoryItem> CollectedInventoryItems {
      get { return _collectedInventoryItems; }
      set { __isset.collectedInventoryItems = true; this._collectedInventoryItems = value; }
    }

    public Prize UndergroundChallengePrize {
      get { return _undergroundChallengePrize; }
      set { __isset.undergroundChallengePrize = true; this._undergroundChallengePrize = value; }
    }


    public Isset __isset;
    [Serializable]
    public struct Isset {
      public bool totalFunds;
      public bool originalFunds;
      public bool clanPoints;
      public bool consumables;
      public bool collectedInventoryItems;
      public bool undergroundChallengePrize;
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
              TotalFunds = iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 2:
            if (field.Type == TType.I32) {
              OriginalFunds = iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 3:
            if (field.Type == TType.I32) {
              ClanPoints = iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 4:
            if (field.Type == TType.Map) {
              Consumables = new Dictionary<Consumable, int>();
              {
                TMap _map1 = iprot.ReadMapBegin();
                for(int _i2 = 0; _i2 < _map1.Count; ++_i2)
                {
                  Consumable _key3 = (Consumable)iprot.ReadI32();
                  int _val4 = iprot.ReadI32();
                  Consumables[_key3] = _val4;
                }
                iprot.ReadMapEnd();
              }
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 5:
            if (field.Type == TType.List) {
              CollectedInventoryItems = new List<InventoryItem>();
              {
                TList _list5 = iprot.ReadListBegin();
                for(int _i6 = 0; _i6 < _list5.Count; ++_i6)
                {
                  InventoryItem _elem7 = new InventoryItem();
                  _elem7.Read(iprot);
                  CollectedInventoryItems.Add(_elem7);
                }
                iprot.ReadListEnd();
              }
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 6:
            if (field.Type == TType.Struct) {
              UndergroundChallengePrize = new Prize();
              UndergroundChallengePrize.Read(iprot);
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
      TStruct struc = new TStruct("RaceAwards");
      oprot.WriteStructBegin(struc);
      TField field = new TField();
      if (__isset.totalFunds) {
        field.Name = "totalFunds";
        field.Type = TType.I32;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(TotalFunds);
        oprot.WriteFieldEnd();
      }
      if (__isset.originalFunds) {
        field.Name = "originalFunds";
        field.Type = TType.I32;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(OriginalFunds);
        oprot.WriteFieldEnd();
      }
      if (__isset.clanPoints) {
        field.Name = "clanPoints";
        field.Type = TType.I32;
        field.ID = 3;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(ClanPoints);
        oprot.WriteFieldEnd();
      }
      if (Consumables != null && __isset.consumables) {
        field.Name = "consumables";
        field.Type = TType.Map;
        field.ID = 4;
        oprot.WriteFieldBegin(field);
        {
          oprot.WriteMapBegin(new TMap(TType.I32, TType.I32, Consumables.Count));
          foreach (Consumable _iter8 in Consumables.Keys)
          {
            oprot.WriteI32((int)_iter8);
            oprot.WriteI32(Consumables[_iter8]);
          }
          oprot.WriteMapEnd();
        }
        oprot.WriteFieldEnd();
      }
      if (CollectedInventoryItems != null && __isset.collectedInventoryItems) {
        field.Name = "collectedInventoryItems";
        field.Type = TType.List;
        field.ID = 5;
        oprot.WriteFieldBegin(field);
        {
          oprot.WriteListBegin(new TList(TType.Struct, CollectedInventoryItems.Count));
          foreach (InventoryItem _iter9 in CollectedInventoryItems)
          {
            _iter9.Write(oprot);
          }
          oprot.WriteListEnd();
        }
        oprot.WriteFieldEnd();
      }
      if (UndergroundChallengePrize != null && __isset.undergroundChallengePrize) {
        field.Name = "undergroundChallengePrize";
        field.Type = TType.Struct;
        field.ID = 6;
        oprot.WriteFieldBegin(field);
        UndergroundChallengePrize.Write(oprot);
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    public override bool Equals(object that) {
      var other = that as RaceAwards;
      if (other == null) return false;
      if (ReferenceEquals(this, other)) return true;
      return ((__isset.totalFunds == other.__isset.totalFunds) && ((!__isset.totalFunds) || (System.Object.Equals(TotalFunds, other.TotalFunds))))
        && ((__isset.originalFunds == other.__isset.originalFunds) && ((!__isset.originalFunds) || (System.Object.Equals(OriginalFunds, other.OriginalFunds))))
        && ((__isset.clanPoints == other.__isset.clanPoints) && ((!__isset.clanPoints) || (System.Object.Equals(ClanPoints, other.ClanPoints))))
        && ((__isset.consumables == other.__isset.consumables) && ((!__isset.consumables) || (TCollections.Equals(Consumables, other.Consumables))))
        && ((__isset.collectedInventoryItems == other.__isset.collectedInventoryItems) && ((!__isset.collectedInventoryItems) || (TCollections.Equals(CollectedInventoryItems, other.CollectedInventoryItems))))
        && ((__isset.undergroundChallengePrize == other.__isset.undergroundChallengePrize) && ((!__isset.undergroundChallengePrize) || (System.Object.Equals(UndergroundChallengePrize, other.UndergroundChallengePrize))));
    }

    public override int GetHashCode() {
      int hashcode = 0;
      unchecked {
        hashcode = (hashcode * 397) ^ (!__isset.totalFunds ? 0 : TotalFunds.GetHashCode());
        hashcode = (hashcode * 397) ^ (!__isset.originalFunds ? 0 : OriginalFunds.GetHashCode());
        hashcode = (hashcode * 397) ^ (!__isset.clanPoints ? 0 : ClanPoints.GetHashCode());
        hashcode = (hashcode * 397) ^ (!__isset.consumables ? 0 : TCollections.GetHashCode(Consumables));
        hashcode = (hashcode * 397) ^ (!__isset.collectedInventoryItems ? 0 : TCollections.GetHashCode(CollectedInventoryItems));
        hashcode = (hashcode * 397) ^ (!__isset.undergroundChallengePrize ? 0 : UndergroundChallengePrize.GetHashCode());
      }
      return hashcode;
    }

    public override string ToString() {
      var __sb = new TStringBuilder("RaceAwards(");
      bool __first = true;
      if (__isset.totalFunds) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("TotalFunds: ");
        __sb.Append(TotalFunds);
      }
      if (__isset.originalFunds) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("OriginalFunds: ");
        __sb.Append(OriginalFunds);
      }
      if (__isset.clanPoints) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("ClanPoints: ");
        __sb.Append(ClanPoints);
      }
      if (Consumables != null && __isset.consumables) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("Consumables: ");
        __sb.Append(Consumables);
      }
      if (CollectedInventoryItems != null && __isset.collectedInventoryItems) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("CollectedInventoryItems: ");
        __sb.Append(CollectedInventoryItems);
      }
      if (UndergroundChallengePrize != null && __isset.undergroundChallengePrize) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("UndergroundChallengePrize: ");
        __sb.Append(UndergroundChallengePrize== null ? "<null>" : UndergroundChallengePrize.ToString());
      }
      __sb.Append(")");
      return __sb.ToString();
    }

  }

}
