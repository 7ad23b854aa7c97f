/*
 * Carries one crew racer work action for a player car: which work kind, the car id, three switches
 * (ForceFinish, Claim, Finish) and an optional Price, with Thrift Read and Write. Each property
 * setter marks its bit in __isset. That bit alone decides whether Write sends the field, whether
 * Equals compares it and whether it feeds the hash. Read walks fields by ID until the stop marker
 * and skips unknown IDs and fields whose wire type does not match, so only fields 1 to 6 with the
 * expected types are taken. Price is read and written through its own Read and Write.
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
  public partial class CrewRacerUseRequest : TBase
  {
    /// <summary>
    /// These backing values mean nothing unless the matching __isset bit is true. An unset Claim
    /// and one set to false both read false, and only __isset tells them apart.
    /// </summary>
    private CrewRacerWorkType _workType;
    private long _playerCarId;
    private bool _forceFinish;
    private bool _claim;
    private bool _finish;
    private Price _price;

    public CrewRacerUseRequest() {
    }

    public CrewRacerWorkType WorkType {
      get { return _workType; }
      set { __isset.workType = true; this._workType = value; }
    }

    public long PlayerCarId {
      get { return _playerCarId; }
      set { __isset.playerCarId = true; this._playerCarId = value; }
    }

    public bool ForceFinish {
      get { return _forceFinish; }
      set { __isset.forceFinish = true; this._forceFinish = value; }
    }

    public bool Claim {
      get { return _claim; }
      set { __isset.claim = true; this._claim = value; }
    }

    public bool Finish {
      get { return _finish; }
      set { __isset.finish = true; this._finish = value; }
    }

    public Price Price {
      get { return _price; }
      set { __isset.price = true; this._price = value; }
    }


    /// <summary>
    /// This is a public struct, so copies of it are independent. Callers may also clear a bit
    /// directly to keep a field out of the next Write.
    /// </summary>
    public Isset __isset;
    [Serializable]
    public struct Isset {
      public bool workType;
      public bool playerCarId;
      public bool forceFinish;
      public bool claim;
      public bool finish;
      public bool price;
    }

    public void Read (TProtocol iprot)
    {
      iprot.ReadStructBegin();
      while (true)
      {
        TField field = iprot.ReadFieldBegin();
        // A stop field ends the struct. Field IDs seen before it may arrive in any order, since
        // the switch handles each on its own.
        if (field.Type == TType.Stop) { 
          break;
        }
        switch (field.ID)
        {
          case 1:
            if (field.Type == TType.I32) {
              WorkType = (CrewRacerWorkType)iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 2:
            if (field.Type == TType.I64) {
              PlayerCarId = iprot.ReadI64();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 3:
            if (field.Type == TType.Bool) {
              ForceFinish = iprot.ReadBool();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 4:
            if (field.Type == TType.Bool) {
              Claim = iprot.ReadBool();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 5:
            if (field.Type == TType.Bool) {
              Finish = iprot.ReadBool();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 6:
            if (field.Type == TType.Struct) {
              // A new Price is built and filled from the stream, replacing any earlier one.
              Price = new Price();
              Price.Read(iprot);
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          // Unknown IDs are skipped whole by TProtocolUtil.Skip, which lets a peer send fields
          // this class does not know.
          default: 
            TProtocolUtil.Skip(iprot, field.Type);
            break;
        }
        iprot.ReadFieldEnd();
      }
      iprot.ReadStructEnd();
    }

    public void Write(TProtocol oprot) {
      TStruct struc = new TStruct("CrewRacerUseRequest");
      oprot.WriteStructBegin(struc);
      TField field = new TField();
      // Value fields are sent on their flag alone. A flagged zero or false is still written and
      // reaches the other side as an explicit value.
      if (__isset.workType) {
        field.Name = "workType";
        field.Type = TType.I32;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32((int)WorkType);
        oprot.WriteFieldEnd();
      }
      if (__isset.playerCarId) {
        field.Name = "playerCarId";
        field.Type = TType.I64;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        oprot.WriteI64(PlayerCarId);
        oprot.WriteFieldEnd();
      }
      if (__isset.forceFinish) {
        field.Name = "forceFinish";
        field.Type = TType.Bool;
        field.ID = 3;
        oprot.WriteFieldBegin(field);
        oprot.WriteBool(ForceFinish);
        oprot.WriteFieldEnd();
      }
      if (__isset.claim) {
        field.Name = "claim";
        field.Type = TType.Bool;
        field.ID = 4;
        oprot.WriteFieldBegin(field);
        oprot.WriteBool(Claim);
        oprot.WriteFieldEnd();
      }
      if (__isset.finish) {
        field.Name = "finish";
        field.Type = TType.Bool;
        field.ID = 5;
        oprot.WriteFieldBegin(field);
        oprot.WriteBool(Finish);
        oprot.WriteFieldEnd();
      }
      // Price also needs a non-null reference: assigning null sets the flag, yet the field is left
      // out.
      if (Price != null && __isset.price) {
        field.Name = "price";
        field.Type = TType.Struct;
        field.ID = 6;
        oprot.WriteFieldBegin(field);
        Price.Write(oprot);
        oprot.WriteFieldEnd();
      }
      // The stop marker closes the field list that Read loops over.
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    public override bool Equals(object that) {
      var other = that as CrewRacerUseRequest;
      if (other == null) return false;
      if (ReferenceEquals(this, other)) return true;
      // Two requests match when every field has the same flag and, where flagged, the same value.
      // An unset field is equal to another unset one whatever its backing value.
      return ((__isset.workType == other.__isset.workType) && ((!__isset.workType) || (System.Object.Equals(WorkType, other.WorkType))))
        && ((__isset.playerCarId == other.__isset.playerCarId) && ((!__isset.playerCarId) || (System.Object.Equals(PlayerCarId, other.PlayerCarId))))
        && ((__isset.forceFinish == other.__isset.forceFinish) && ((!__isset.forceFinish) || (System.Object.Equals(ForceFinish, other.ForceFinish))))
        && ((__isset.claim == other.__isset.claim) && ((!__isset.claim) || (System.Object.Equals(Claim, other.Claim))))
        && ((__isset.finish == other.__isset.finish) && ((!__isset.finish) || (System.Object.Equals(Finish, other.Finish))))
        && ((__isset.price == other.__isset.price) && ((!__isset.price) || (System.Object.Equals(Price, other.Price))));
    }

    public override int GetHashCode() {
      int hashcode = 0;
      unchecked {
        // Each step multiplies by 397 and XORs in the next field, with unset fields adding 0, and
        // unchecked lets overflow wrap. For example, with only WorkType = RACE_ONE set, the hash
        // is 1 after the first step and 397 after the second.
        hashcode = (hashcode * 397) ^ (!__isset.workType ? 0 : WorkType.GetHashCode());
        hashcode = (hashcode * 397) ^ (!__isset.playerCarId ? 0 : PlayerCarId.GetHashCode());
        hashcode = (hashcode * 397) ^ (!__isset.forceFinish ? 0 : ForceFinish.GetHashCode());
        hashcode = (hashcode * 397) ^ (!__isset.claim ? 0 : Claim.GetHashCode());
        hashcode = (hashcode * 397) ^ (!__isset.finish ? 0 : Finish.GetHashCode());
        hashcode = (hashcode * 397) ^ (!__isset.price ? 0 : Price.GetHashCode());
      }
      return hashcode;
    }

    public override string ToString() {
      var __sb = new TStringBuilder("CrewRacerUseRequest(");
      bool __first = true;
      // __first puts ", " only between fields that are printed. With only PlayerCarId = 7 set, the
      // result is CrewRacerUseRequest(PlayerCarId: 7).
      if (__isset.workType) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("WorkType: ");
        __sb.Append(WorkType);
      }
      if (__isset.playerCarId) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("PlayerCarId: ");
        __sb.Append(PlayerCarId);
      }
      if (__isset.forceFinish) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("ForceFinish: ");
        __sb.Append(ForceFinish);
      }
      if (__isset.claim) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("Claim: ");
        __sb.Append(Claim);
      }
      if (__isset.finish) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("Finish: ");
        __sb.Append(Finish);
      }
      if (Price != null && __isset.price) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("Price: ");
        __sb.Append(Price== null ? "<null>" : Price.ToString());
      }
      __sb.Append(")");
      return __sb.ToString();
    }

  }

}
