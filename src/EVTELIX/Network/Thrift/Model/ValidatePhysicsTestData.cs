/*
 * Pairs an OpponentGame with a Car as two optional nested structs under Thrift field IDs 1 and 2.
 * Setting either property flags it in __isset. Read creates a fresh object for each matching
 * field, lets that object decode its own contents, and skips unknown IDs or wrong wire types.
 * Write emits only parts that are both flagged and non-null, in ID order, then the stop marker.
 * Equals, GetHashCode and ToString respect the same flags, so an unset part never affects
 * comparison, hashing or output.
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
  public partial class ValidatePhysicsTestData : TBase
  {
    /// <summary>
    /// Both references stay null until they are assigned directly or decoded by Read.
    /// </summary>
    private OpponentGame _opponentGame;
    private Car _stockCar;

    public ValidatePhysicsTestData() {
    }

    public OpponentGame OpponentGame {
      get { return _opponentGame; }
      set { __isset.opponentGame = true; this._opponentGame = value; }
    }

    public Car StockCar {
      get { return _stockCar; }
      set { __isset.stockCar = true; this._stockCar = value; }
    }


    public Isset __isset;
    [Serializable]
    public struct Isset {
      public bool opponentGame;
      public bool stockCar;
    }

    /// <summary>
    /// Read resets nothing. A part missing from the stream keeps its earlier value and flag.
    /// </summary>
    public void Read (TProtocol iprot)
    {
      iprot.ReadStructBegin();
      while (true)
      {
        // The loop runs until a Stop field, and the two fields may arrive in either order.
        TField field = iprot.ReadFieldBegin();
        if (field.Type == TType.Stop) { 
          break;
        }
        switch (field.ID)
        {
          case 1:
            if (field.Type == TType.Struct) {
              // A new object is created on every match, so a second field 1 in the stream replaces
              // the first rather than merging into it.
              OpponentGame = new OpponentGame();
              OpponentGame.Read(iprot);
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 2:
            if (field.Type == TType.Struct) {
              StockCar = new Car();
              StockCar.Read(iprot);
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          // Unknown IDs are skipped with their nested data so the next field header is read from
          // the right position.
          default: 
            TProtocolUtil.Skip(iprot, field.Type);
            break;
        }
        iprot.ReadFieldEnd();
      }
      iprot.ReadStructEnd();
    }

    public void Write(TProtocol oprot) {
      TStruct struc = new TStruct("ValidatePhysicsTestData");
      oprot.WriteStructBegin(struc);
      TField field = new TField();
      // WriteFieldBegin is reached only when the part exists, so no empty field header is ever
      // written.
      if (OpponentGame != null && __isset.opponentGame) {
        field.Name = "opponentGame";
        field.Type = TType.Struct;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        OpponentGame.Write(oprot);
        oprot.WriteFieldEnd();
      }
      if (StockCar != null && __isset.stockCar) {
        field.Name = "stockCar";
        field.Type = TType.Struct;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        StockCar.Write(oprot);
        oprot.WriteFieldEnd();
      }
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    public override bool Equals(object that) {
      var other = that as ValidatePhysicsTestData;
      if (other == null) return false;
      if (ReferenceEquals(this, other)) return true;
      // Both parts need matching flags. Two explicitly set null parts count as equal, because
      // System.Object.Equals treats two null references as equal.
      return ((__isset.opponentGame == other.__isset.opponentGame) && ((!__isset.opponentGame) || (System.Object.Equals(OpponentGame, other.OpponentGame))))
        && ((__isset.stockCar == other.__isset.stockCar) && ((!__isset.stockCar) || (System.Object.Equals(StockCar, other.StockCar))));
    }

    public override int GetHashCode() {
      int hashcode = 0;
      unchecked {
        // With only StockCar set, the result is that car's hash alone. The opponent step leaves 0,
        // and 0*397 is still 0.
        hashcode = (hashcode * 397) ^ (!__isset.opponentGame ? 0 : OpponentGame.GetHashCode());
        hashcode = (hashcode * 397) ^ (!__isset.stockCar ? 0 : StockCar.GetHashCode());
      }
      return hashcode;
    }

    public override string ToString() {
      var __sb = new TStringBuilder("ValidatePhysicsTestData(");
      bool __first = true;
      // When both parts are set the output reads "ValidatePhysicsTestData(OpponentGame: ...,
      // StockCar: ...)", with each nested ToString in place.
      if (OpponentGame != null && __isset.opponentGame) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("OpponentGame: ");
        __sb.Append(OpponentGame== null ? "<null>" : OpponentGame.ToString());
      }
      if (StockCar != null && __isset.stockCar) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("StockCar: ");
        __sb.Append(StockCar== null ? "<null>" : StockCar.ToString());
      }
      __sb.Append(")");
      return __sb.ToString();
    }

  }

}
