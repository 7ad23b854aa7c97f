/*
 * Moves an OpponentGame struct, a string token and a CarDetails struct through a Thrift protocol
 * as fields 1 to 3, with a flag per field in __isset raised by each setter.
 * RatingLadderStartResponse reads and writes it nested as its field 1, so this Read runs inside
 * that Read, between the outer field header and the outer ReadFieldEnd. Write emits set, non-null
 * fields in ID order and closes with a stop marker, which the outer reader relies on to know where
 * this struct ends.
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
  public partial class RatingLadderState : TBase
  {
    private OpponentGame _opponentGame;
    /// <summary>
    /// Token is a reference type, so it can be flagged while null. Write and ToString skip it in
    /// that case, but Equals still treats it as set.
    /// </summary>
    private string _token;
    private CarDetails _playerCarDetails;

    public RatingLadderState() {
    }

    public OpponentGame OpponentGame {
      get { return _opponentGame; }
      set { __isset.opponentGame = true; this._opponentGame = value; }
    }

    public string Token {
      get { return _token; }
      set { __isset.token = true; this._token = value; }
    }

    public CarDetails PlayerCarDetails {
      get { return _playerCarDetails; }
      set { __isset.playerCarDetails = true; this._playerCarDetails = value; }
    }


    public Isset __isset;
    [Serializable]
    public struct Isset {
      public bool opponentGame;
      public bool token;
      public bool playerCarDetails;
    }

    public void Read (TProtocol iprot)
    {
      iprot.ReadStructBegin();
      while (true)
      {
        // The loop ends only on a Stop field, so a stream that never sends one leaves Read waiting
        // on, or failing at, the protocol.
        TField field = iprot.ReadFieldBegin();
        if (field.Type == TType.Stop) { 
          break;
        }
        switch (field.ID)
        {
          case 1:
            if (field.Type == TType.Struct) {
              // OpponentGame is filled by that type's own Read after the new instance has been
              // assigned and flagged.
              OpponentGame = new OpponentGame();
              OpponentGame.Read(iprot);
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 2:
            // Field 2 must arrive as String to be taken. A mismatch is skipped so the fields after
            // it can still be read.
            if (field.Type == TType.String) {
              Token = iprot.ReadString();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 3:
            if (field.Type == TType.Struct) {
              PlayerCarDetails = new CarDetails();
              PlayerCarDetails.Read(iprot);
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
      TStruct struc = new TStruct("RatingLadderState");
      oprot.WriteStructBegin(struc);
      TField field = new TField();
      if (OpponentGame != null && __isset.opponentGame) {
        field.Name = "opponentGame";
        field.Type = TType.Struct;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        OpponentGame.Write(oprot);
        oprot.WriteFieldEnd();
      }
      // Token is written only when it is flagged and non-null. An empty string is non-null, so it
      // is still sent.
      if (Token != null && __isset.token) {
        field.Name = "token";
        field.Type = TType.String;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        oprot.WriteString(Token);
        oprot.WriteFieldEnd();
      }
      if (PlayerCarDetails != null && __isset.playerCarDetails) {
        field.Name = "playerCarDetails";
        field.Type = TType.Struct;
        field.ID = 3;
        oprot.WriteFieldBegin(field);
        PlayerCarDetails.Write(oprot);
        oprot.WriteFieldEnd();
      }
      // The stop marker ends this struct. Without it, an enclosing reader would keep reading the
      // outer struct's remaining bytes as fields of this one.
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    public override bool Equals(object that) {
      var other = that as RatingLadderState;
      if (other == null) return false;
      if (ReferenceEquals(this, other)) return true;
      // Token is compared by string content through Object.Equals, and the two nested structs
      // through their own Equals.
      return ((__isset.opponentGame == other.__isset.opponentGame) && ((!__isset.opponentGame) || (System.Object.Equals(OpponentGame, other.OpponentGame))))
        && ((__isset.token == other.__isset.token) && ((!__isset.token) || (System.Object.Equals(Token, other.Token))))
        && ((__isset.playerCarDetails == other.__isset.playerCarDetails) && ((!__isset.playerCarDetails) || (System.Object.Equals(PlayerCarDetails, other.PlayerCarDetails))));
    }

    public override int GetHashCode() {
      int hashcode = 0;
      unchecked {
        // Only flagged fields add to the hash. Each earlier result is multiplied by 397 before the
        // next XOR, so swapping two field values usually changes the hash.
        hashcode = (hashcode * 397) ^ (!__isset.opponentGame ? 0 : OpponentGame.GetHashCode());
        hashcode = (hashcode * 397) ^ (!__isset.token ? 0 : Token.GetHashCode());
        hashcode = (hashcode * 397) ^ (!__isset.playerCarDetails ? 0 : PlayerCarDetails.GetHashCode());
      }
      return hashcode;
    }

    public override string ToString() {
      var __sb = new TStringBuilder("RatingLadderState(");
      bool __first = true;
      if (OpponentGame != null && __isset.opponentGame) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("OpponentGame: ");
        __sb.Append(OpponentGame== null ? "<null>" : OpponentGame.ToString());
      }
      // Token is appended as raw text without quotes, so a token that contains ", " reads like a
      // field separator.
      if (Token != null && __isset.token) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("Token: ");
        __sb.Append(Token);
      }
      if (PlayerCarDetails != null && __isset.playerCarDetails) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("PlayerCarDetails: ");
        __sb.Append(PlayerCarDetails== null ? "<null>" : PlayerCarDetails.ToString());
      }
      __sb.Append(")");
      return __sb.ToString();
    }

  }

}
