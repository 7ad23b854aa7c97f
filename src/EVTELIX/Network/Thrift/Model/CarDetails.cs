/*
 * Holds a car's mass, braking, engine, gearing, tyre and suspension values as a Thrift struct of
 * 38 optional fields, and moves them to and from any TProtocol. Each property setter stores its
 * value and raises the matching flag in __isset. Every other member reads those flags: Write emits
 * only flagged fields, Read flags whatever it decodes, and Equals, GetHashCode and ToString ignore
 * unflagged values. The gears, torque curve samples and wheels lists are nested, and their
 * TorqueCurveSample and Vector3Q elements handle themselves through their own Read and Write.
 * Sender and receiver must pair each field ID with the same wire type, or the value is skipped.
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
  public partial class CarDetails : TBase
  {
    /// <summary>
    /// Backing fields for the properties below. Assigning one directly bypasses the __isset flags,
    /// so Write, Equals, GetHashCode and ToString would treat the new value as absent.
    /// </summary>
    private int _mass;
    private int _massFrontPercent;
    /// <summary>
    /// Held as 16-bit and sent with the I16 wire type, as are CutRpm, MaxTorque, MaxTorqueRPM and
    /// RevLimiter. Values above 32767 cannot be stored.
    /// </summary>
    private short _brakesMaxTorque;
    private int _brakesFrontPercent;
    private short _cutRpm;
    private int _durability;
    private int _finalDrive;
    private int _gearShiftingDelay;
    /// <summary>
    /// An enum, carried on the wire as its underlying 32-bit integer.
    /// </summary>
    private GearType _gearType;
    /// <summary>
    /// Null until set or read. Read replaces it with a fresh list rather than appending to an
    /// existing one.
    /// </summary>
    private List<int> _gears;
    private int _grip;
    private int _length;
    private short _maxTorque;
    private short _maxTorqueRPM;
    private short _revLimiter;
    /// <summary>
    /// Its elements are TorqueCurveSample structs, which write and read their own fields when this
    /// struct does.
    /// </summary>
    private List<TorqueCurveSample> _torqueCurveSamples;
    /// <summary>
    /// Sent with the Bool wire type. False is still written whenever the flag is set, so an
    /// explicit false stays distinct from an absent value.
    /// </summary>
    private bool _turboCharged;
    private int _tyresFrontDiam;
    private int _tyresFrontProfile;
    private int _tyresFrontWidth;
    private int _tyresFrontType;
    private int _tyresFrontFrictionMultiplier;
    private int _tyresRearDiam;
    private int _tyresRearProfile;
    private int _tyresRearWidth;
    private int _tyresRearType;
    private int _tyresRearFrictionMultiplier;
    private int _frontLockAngle;
    private int _frontCamber;
    private int _rearCamber;
    private int _frontSpringLength;
    private int _frontStiffness;
    private int _rearSpringLength;
    private int _rearStiffness;
    private int _frontStabilizer;
    private int _rearStabilizer;
    /// <summary>
    /// Carried under field ID 28, even though Write emits it after ID 38. Its elements are Vector3Q
    /// structs.
    /// </summary>
    private List<Vector3Q> _wheels;
    private int _height;

    /// <summary>
    /// Leaves every flag false and every list null. Writing a fresh instance therefore produces
    /// only the struct header, the stop marker and the struct end.
    /// </summary>
    public CarDetails() {
    }

    /// <summary>
    /// Every setter raises its __isset flag before storing, even when the value equals the type
    /// default: setting Mass to 0 still makes Write emit field 1 with value 0. Getters return the
    /// stored value whether or not the flag is set.
    /// </summary>
    public int Mass {
      get { return _mass; }
      set { __isset.mass = true; this._mass = value; }
    }

    public int MassFrontPercent {
      get { return _massFrontPercent; }
      set { __isset.massFrontPercent = true; this._massFrontPercent = value; }
    }

    /// <summary>
    /// The type is short, so a caller holding an int must cast. Under the default unchecked
    /// context, a cast of 40000 wraps to -25536 instead of failing.
    /// </summary>
    public short BrakesMaxTorque {
      get { return _brakesMaxTorque; }
      set { __isset.brakesMaxTorque = true; this._brakesMaxTorque = value; }
    }

    public int BrakesFrontPercent {
      get { return _brakesFrontPercent; }
      set { __isset.brakesFrontPercent = true; this._brakesFrontPercent = value; }
    }

    public short CutRpm {
      get { return _cutRpm; }
      set { __isset.cutRpm = true; this._cutRpm = value; }
    }

    public int Durability {
      get { return _durability; }
      set { __isset.durability = true; this._durability = value; }
    }

    /// <summary>
    /// Like every int property here, it is sent as I32 with no range check when writing or reading.
    /// </summary>
    public int FinalDrive {
      get { return _finalDrive; }
      set { __isset.finalDrive = true; this._finalDrive = value; }
    }

    public int GearShiftingDelay {
      get { return _gearShiftingDelay; }
      set { __isset.gearShiftingDelay = true; this._gearShiftingDelay = value; }
    }

    /// <summary>
    /// The setter accepts any GearType value, including an integer cast to the enum that names no
    /// member.
    /// </summary>
    public GearType GearType {
      get { return _gearType; }
      set { __isset.gearType = true; this._gearType = value; }
    }

    /// <summary>
    /// Stores the caller's list reference. Later changes made through any other reference to that
    /// list show up in the next Write, Equals, GetHashCode or ToString. Assigning null still raises
    /// the flag, yet Write and ToString both skip a null list.
    /// </summary>
    public List<int> Gears {
      get { return _gears; }
      set { __isset.gears = true; this._gears = value; }
    }

    public int Grip {
      get { return _grip; }
      set { __isset.grip = true; this._grip = value; }
    }

    public int Length {
      get { return _length; }
      set { __isset.length = true; this._length = value; }
    }

    public short MaxTorque {
      get { return _maxTorque; }
      set { __isset.maxTorque = true; this._maxTorque = value; }
    }

    public short MaxTorqueRPM {
      get { return _maxTorqueRPM; }
      set { __isset.maxTorqueRPM = true; this._maxTorqueRPM = value; }
    }

    public short RevLimiter {
      get { return _revLimiter; }
      set { __isset.revLimiter = true; this._revLimiter = value; }
    }

    /// <summary>
    /// Stores the reference it is given, the same way Gears does.
    /// </summary>
    public List<TorqueCurveSample> TorqueCurveSamples {
      get { return _torqueCurveSamples; }
      set { __isset.torqueCurveSamples = true; this._torqueCurveSamples = value; }
    }

    /// <summary>
    /// Setting false still marks the field as present, and Write will send it.
    /// </summary>
    public bool TurboCharged {
      get { return _turboCharged; }
      set { __isset.turboCharged = true; this._turboCharged = value; }
    }

    public int TyresFrontDiam {
      get { return _tyresFrontDiam; }
      set { __isset.tyresFrontDiam = true; this._tyresFrontDiam = value; }
    }

    public int TyresFrontProfile {
      get { return _tyresFrontProfile; }
      set { __isset.tyresFrontProfile = true; this._tyresFrontProfile = value; }
    }

    public int TyresFrontWidth {
      get { return _tyresFrontWidth; }
      set { __isset.tyresFrontWidth = true; this._tyresFrontWidth = value; }
    }

    public int TyresFrontType {
      get { return _tyresFrontType; }
      set { __isset.tyresFrontType = true; this._tyresFrontType = value; }
    }

    public int TyresFrontFrictionMultiplier {
      get { return _tyresFrontFrictionMultiplier; }
      set { __isset.tyresFrontFrictionMultiplier = true; this._tyresFrontFrictionMultiplier = value; }
    }

    public int TyresRearDiam {
      get { return _tyresRearDiam; }
      set { __isset.tyresRearDiam = true; this._tyresRearDiam = value; }
    }

    public int TyresRearProfile {
      get { return _tyresRearProfile; }
      set { __isset.tyresRearProfile = true; this._tyresRearProfile = value; }
    }

    public int TyresRearWidth {
      get { return _tyresRearWidth; }
      set { __isset.tyresRearWidth = true; this._tyresRearWidth = value; }
    }

    public int TyresRearType {
      get { return _tyresRearType; }
      set { __isset.tyresRearType = true; this._tyresRearType = value; }
    }

    public int TyresRearFrictionMultiplier {
      get { return _tyresRearFrictionMultiplier; }
      set { __isset.tyresRearFrictionMultiplier = true; this._tyresRearFrictionMultiplier = value; }
    }

    /// <summary>
    /// Starts the group carried under IDs 30 to 38, numbered apart from the tyre fields at 18 to
    /// 27.
    /// </summary>
    public int FrontLockAngle {
      get { return _frontLockAngle; }
      set { __isset.frontLockAngle = true; this._frontLockAngle = value; }
    }

    public int FrontCamber {
      get { return _frontCamber; }
      set { __isset.frontCamber = true; this._frontCamber = value; }
    }

    public int RearCamber {
      get { return _rearCamber; }
      set { __isset.rearCamber = true; this._rearCamber = value; }
    }

    public int FrontSpringLength {
      get { return _frontSpringLength; }
      set { __isset.frontSpringLength = true; this._frontSpringLength = value; }
    }

    public int FrontStiffness {
      get { return _frontStiffness; }
      set { __isset.frontStiffness = true; this._frontStiffness = value; }
    }

    public int RearSpringLength {
      get { return _rearSpringLength; }
      set { __isset.rearSpringLength = true; this._rearSpringLength = value; }
    }

    public int RearStiffness {
      get { return _rearStiffness; }
      set { __isset.rearStiffness = true; this._rearStiffness = value; }
    }

    public int FrontStabilizer {
      get { return _frontStabilizer; }
      set { __isset.frontStabilizer = true; this._frontStabilizer = value; }
    }

    public int RearStabilizer {
      get { return _rearStabilizer; }
      set { __isset.rearStabilizer = true; this._rearStabilizer = value; }
    }

    /// <summary>
    /// Follows the same reference and null handling as Gears.
    /// </summary>
    public List<Vector3Q> Wheels {
      get { return _wheels; }
      set { __isset.wheels = true; this._wheels = value; }
    }

    /// <summary>
    /// Carried under ID 29, and written after Wheels.
    /// </summary>
    public int Height {
      get { return _height; }
      set { __isset.height = true; this._height = value; }
    }


    /// <summary>
    /// A public mutable struct field, so a caller can write obj.__isset.mass = false in place. That
    /// drops the field from Write, Equals, GetHashCode and ToString while its stored value stays
    /// untouched. Read and the setters only ever set flags to true.
    /// </summary>
    public Isset __isset;
    [Serializable]
    public struct Isset {
      public bool mass;
      public bool massFrontPercent;
      public bool brakesMaxTorque;
      public bool brakesFrontPercent;
      public bool cutRpm;
      public bool durability;
      public bool finalDrive;
      public bool gearShiftingDelay;
      public bool gearType;
      public bool gears;
      public bool grip;
      public bool length;
      public bool maxTorque;
      public bool maxTorqueRPM;
      public bool revLimiter;
      public bool torqueCurveSamples;
      public bool turboCharged;
      public bool tyresFrontDiam;
      public bool tyresFrontProfile;
      public bool tyresFrontWidth;
      public bool tyresFrontType;
      public bool tyresFrontFrictionMultiplier;
      public bool tyresRearDiam;
      public bool tyresRearProfile;
      public bool tyresRearWidth;
      public bool tyresRearType;
      public bool tyresRearFrictionMultiplier;
      public bool frontLockAngle;
      public bool frontCamber;
      public bool rearCamber;
      public bool frontSpringLength;
      public bool frontStiffness;
      public bool rearSpringLength;
      public bool rearStiffness;
      public bool frontStabilizer;
      public bool rearStabilizer;
      public bool wheels;
      public bool height;
    }

    /// <summary>
    /// Decodes one struct from iprot into this instance; iprot must be positioned at the start of a
    /// struct. Nothing is cleared first, so fields missing from the input keep their current values
    /// and flags. Reusing an instance for a second Read can therefore mix data from two messages.
    /// </summary>
    public void Read (TProtocol iprot)
    {
      // Consumes the struct header; any name it carries is not used.
      iprot.ReadStructBegin();
      // Keeps reading fields until the protocol reports the Stop marker, since no field count is
      // known in advance.
      while (true)
      {
        // Each field header carries an ID and a wire type, and dispatch below relies on both.
        TField field = iprot.ReadFieldBegin();
        // Stop ends the struct, and ReadFieldEnd is not called for it.
        if (field.Type == TType.Stop) { 
          break;
        }
        // Dispatch is by numeric ID, so neither the order of the cases nor the order of fields on
        // the wire matters. ID 28, which this class's own Write emits after 38, is still handled
        // correctly.
        switch (field.ID)
        {
          case 1:
            // A known ID arriving with an unexpected wire type is skipped rather than failing,
            // which leaves Mass and its flag unchanged. Every case below follows this pattern.
            if (field.Type == TType.I32) {
              // Assigning through the property raises __isset.mass. That is how a decoded field
              // becomes visible to Write, Equals and ToString.
              Mass = iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 2:
            if (field.Type == TType.I32) {
              MassFrontPercent = iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 3:
            // The sender must use I16 here. An I32 value under this ID is skipped, not narrowed.
            if (field.Type == TType.I16) {
              BrakesMaxTorque = iprot.ReadI16();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 4:
            if (field.Type == TType.I32) {
              BrakesFrontPercent = iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 5:
            if (field.Type == TType.I16) {
              CutRpm = iprot.ReadI16();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 6:
            if (field.Type == TType.I32) {
              Durability = iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 7:
            if (field.Type == TType.I32) {
              FinalDrive = iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 8:
            if (field.Type == TType.I32) {
              GearShiftingDelay = iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 9:
            if (field.Type == TType.I32) {
              // The cast does no validation: an unknown integer such as 99 is stored as GearType
              // 99.
              GearType = (GearType)iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 10:
            if (field.Type == TType.List) {
              // A new list is assigned before any element is read. Any previous Gears list is
              // dropped, and a zero-length wire list still yields an empty, non-null list with the
              // flag set.
              Gears = new List<int>();
              {
                // The list header gives the element type and count. The element type is not
                // checked, so every element is read as I32.
                TList _list1 = iprot.ReadListBegin();
                // Reads exactly Count elements; for a count of 3, the loop runs with _i2 equal to
                // 0, 1 and 2.
                for(int _i2 = 0; _i2 < _list1.Count; ++_i2)
                {
                  int _elem3 = iprot.ReadI32();
                  Gears.Add(_elem3);
                }
                // Pairs with ReadListBegin, so the protocol is positioned for ReadFieldEnd.
                iprot.ReadListEnd();
              }
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 11:
            if (field.Type == TType.I32) {
              Grip = iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 12:
            if (field.Type == TType.I32) {
              Length = iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 13:
            if (field.Type == TType.I16) {
              MaxTorque = iprot.ReadI16();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 14:
            if (field.Type == TType.I16) {
              MaxTorqueRPM = iprot.ReadI16();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 15:
            if (field.Type == TType.I16) {
              RevLimiter = iprot.ReadI16();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 16:
            if (field.Type == TType.List) {
              // Replaces any previous list, as Gears does.
              TorqueCurveSamples = new List<TorqueCurveSample>();
              {
                TList _list4 = iprot.ReadListBegin();
                for(int _i5 = 0; _i5 < _list4.Count; ++_i5)
                {
                  // Each element is a fresh TorqueCurveSample that decodes its own nested struct
                  // from the same stream. It consumes exactly its own fields and stop marker
                  // before the next element begins.
                  TorqueCurveSample _elem6 = new TorqueCurveSample();
                  _elem6.Read(iprot);
                  TorqueCurveSamples.Add(_elem6);
                }
                iprot.ReadListEnd();
              }
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 17:
            // Only the Bool wire type is accepted; an integer sent under ID 17 is skipped.
            if (field.Type == TType.Bool) {
              TurboCharged = iprot.ReadBool();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 18:
            // All tyre and suspension values from here on are read as I32.
            if (field.Type == TType.I32) {
              TyresFrontDiam = iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 19:
            if (field.Type == TType.I32) {
              TyresFrontProfile = iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 20:
            if (field.Type == TType.I32) {
              TyresFrontWidth = iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 21:
            if (field.Type == TType.I32) {
              TyresFrontType = iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 22:
            if (field.Type == TType.I32) {
              TyresFrontFrictionMultiplier = iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 23:
            if (field.Type == TType.I32) {
              TyresRearDiam = iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 24:
            if (field.Type == TType.I32) {
              TyresRearProfile = iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 25:
            if (field.Type == TType.I32) {
              TyresRearWidth = iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 26:
            if (field.Type == TType.I32) {
              TyresRearType = iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 27:
            if (field.Type == TType.I32) {
              TyresRearFrictionMultiplier = iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          // IDs 30 to 38 are listed before 28 and 29. A C# switch matches by value, so this order
          // has no effect.
          case 30:
            if (field.Type == TType.I32) {
              FrontLockAngle = iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 31:
            if (field.Type == TType.I32) {
              FrontCamber = iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 32:
            if (field.Type == TType.I32) {
              RearCamber = iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 33:
            if (field.Type == TType.I32) {
              FrontSpringLength = iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 34:
            if (field.Type == TType.I32) {
              FrontStiffness = iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 35:
            if (field.Type == TType.I32) {
              RearSpringLength = iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 36:
            if (field.Type == TType.I32) {
              RearStiffness = iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 37:
            if (field.Type == TType.I32) {
              FrontStabilizer = iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 38:
            if (field.Type == TType.I32) {
              RearStabilizer = iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          // Wheels uses ID 28 and Height uses ID 29, although both come last in the class.
          case 28:
            if (field.Type == TType.List) {
              Wheels = new List<Vector3Q>();
              {
                TList _list7 = iprot.ReadListBegin();
                for(int _i8 = 0; _i8 < _list7.Count; ++_i8)
                {
                  // Handles elements the same way as the torque samples, with each Vector3Q
                  // decoding itself.
                  Vector3Q _elem9 = new Vector3Q();
                  _elem9.Read(iprot);
                  Wheels.Add(_elem9);
                }
                iprot.ReadListEnd();
              }
            } else { 
              // A non-list value under ID 28 is skipped, and any existing Wheels list is kept.
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          case 29:
            if (field.Type == TType.I32) {
              Height = iprot.ReadI32();
            } else { 
              TProtocolUtil.Skip(iprot, field.Type);
            }
            break;
          // Any ID not listed above is skipped according to its wire type. Skip consumes the whole
          // value, nested structs and lists included, so the next ReadFieldBegin starts at a field
          // header.
          default: 
            TProtocolUtil.Skip(iprot, field.Type);
            break;
        }
        // Closes every non-stop field, whether it was read or skipped.
        iprot.ReadFieldEnd();
      }
      // Pairs with ReadStructBegin. A parent struct's Read relies on this to continue after this
      // nested struct.
      iprot.ReadStructEnd();
    }

    /// <summary>
    /// Encodes only flagged fields, in a fixed order: IDs 1 to 27, then 30 to 38, then 28 and 29. A
    /// reader that matches by ID, like Read above, accepts this order. Values are taken through the
    /// getters at the moment of writing.
    /// </summary>
    public void Write(TProtocol oprot) {
      TStruct struc = new TStruct("CarDetails");
      // Opens the struct. It must be closed by WriteFieldStop and then WriteStructEnd at the end
      // of this method.
      oprot.WriteStructBegin(struc);
      // One TField is reused for every field. Name, Type and ID are all overwritten before each
      // WriteFieldBegin, so no earlier field's header carries over.
      TField field = new TField();
      // An unflagged field is left out entirely rather than written as zero. A reader then keeps
      // whatever it already held for ID 1.
      if (__isset.mass) {
        field.Name = "mass";
        field.Type = TType.I32;
        field.ID = 1;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(Mass);
        oprot.WriteFieldEnd();
      }
      if (__isset.massFrontPercent) {
        field.Name = "massFrontPercent";
        field.Type = TType.I32;
        field.ID = 2;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(MassFrontPercent);
        oprot.WriteFieldEnd();
      }
      if (__isset.brakesMaxTorque) {
        field.Name = "brakesMaxTorque";
        // The declared wire type must match the write call below. I16 here pairs with WriteI16 and
        // with the I16 check in Read.
        field.Type = TType.I16;
        field.ID = 3;
        oprot.WriteFieldBegin(field);
        oprot.WriteI16(BrakesMaxTorque);
        oprot.WriteFieldEnd();
      }
      if (__isset.brakesFrontPercent) {
        field.Name = "brakesFrontPercent";
        field.Type = TType.I32;
        field.ID = 4;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(BrakesFrontPercent);
        oprot.WriteFieldEnd();
      }
      if (__isset.cutRpm) {
        field.Name = "cutRpm";
        field.Type = TType.I16;
        field.ID = 5;
        oprot.WriteFieldBegin(field);
        oprot.WriteI16(CutRpm);
        oprot.WriteFieldEnd();
      }
      if (__isset.durability) {
        field.Name = "durability";
        field.Type = TType.I32;
        field.ID = 6;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(Durability);
        oprot.WriteFieldEnd();
      }
      if (__isset.finalDrive) {
        field.Name = "finalDrive";
        field.Type = TType.I32;
        field.ID = 7;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(FinalDrive);
        oprot.WriteFieldEnd();
      }
      if (__isset.gearShiftingDelay) {
        field.Name = "gearShiftingDelay";
        field.Type = TType.I32;
        field.ID = 8;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(GearShiftingDelay);
        oprot.WriteFieldEnd();
      }
      if (__isset.gearType) {
        field.Name = "gearType";
        field.Type = TType.I32;
        field.ID = 9;
        oprot.WriteFieldBegin(field);
        // Written as its underlying integer, the counterpart of the cast in Read.
        oprot.WriteI32((int)GearType);
        oprot.WriteFieldEnd();
      }
      // Requires both the flag and a non-null list. A flagged null list is left out instead of
      // failing on Count.
      if (Gears != null && __isset.gears) {
        field.Name = "gears";
        field.Type = TType.List;
        field.ID = 10;
        oprot.WriteFieldBegin(field);
        {
          // The header records element type I32 and the list's count at this moment, and the loop
          // must write exactly that many elements.
          oprot.WriteListBegin(new TList(TType.I32, Gears.Count));
          foreach (int _iter10 in Gears)
          {
            oprot.WriteI32(_iter10);
          }
          oprot.WriteListEnd();
        }
        oprot.WriteFieldEnd();
      }
      if (__isset.grip) {
        field.Name = "grip";
        field.Type = TType.I32;
        field.ID = 11;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(Grip);
        oprot.WriteFieldEnd();
      }
      if (__isset.length) {
        field.Name = "length";
        field.Type = TType.I32;
        field.ID = 12;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(Length);
        oprot.WriteFieldEnd();
      }
      if (__isset.maxTorque) {
        field.Name = "maxTorque";
        field.Type = TType.I16;
        field.ID = 13;
        oprot.WriteFieldBegin(field);
        oprot.WriteI16(MaxTorque);
        oprot.WriteFieldEnd();
      }
      if (__isset.maxTorqueRPM) {
        field.Name = "maxTorqueRPM";
        field.Type = TType.I16;
        field.ID = 14;
        oprot.WriteFieldBegin(field);
        oprot.WriteI16(MaxTorqueRPM);
        oprot.WriteFieldEnd();
      }
      if (__isset.revLimiter) {
        field.Name = "revLimiter";
        field.Type = TType.I16;
        field.ID = 15;
        oprot.WriteFieldBegin(field);
        oprot.WriteI16(RevLimiter);
        oprot.WriteFieldEnd();
      }
      // Applies the same null guard as Gears.
      if (TorqueCurveSamples != null && __isset.torqueCurveSamples) {
        field.Name = "torqueCurveSamples";
        field.Type = TType.List;
        field.ID = 16;
        oprot.WriteFieldBegin(field);
        {
          // Elements are declared as Struct, and each writes its own fields and stop marker.
          oprot.WriteListBegin(new TList(TType.Struct, TorqueCurveSamples.Count));
          foreach (TorqueCurveSample _iter11 in TorqueCurveSamples)
          {
            _iter11.Write(oprot);
          }
          oprot.WriteListEnd();
        }
        oprot.WriteFieldEnd();
      }
      // A flagged false is still written, so the reader receives an explicit false.
      if (__isset.turboCharged) {
        field.Name = "turboCharged";
        field.Type = TType.Bool;
        field.ID = 17;
        oprot.WriteFieldBegin(field);
        oprot.WriteBool(TurboCharged);
        oprot.WriteFieldEnd();
      }
      if (__isset.tyresFrontDiam) {
        field.Name = "tyresFrontDiam";
        field.Type = TType.I32;
        field.ID = 18;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(TyresFrontDiam);
        oprot.WriteFieldEnd();
      }
      if (__isset.tyresFrontProfile) {
        field.Name = "tyresFrontProfile";
        field.Type = TType.I32;
        field.ID = 19;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(TyresFrontProfile);
        oprot.WriteFieldEnd();
      }
      if (__isset.tyresFrontWidth) {
        field.Name = "tyresFrontWidth";
        field.Type = TType.I32;
        field.ID = 20;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(TyresFrontWidth);
        oprot.WriteFieldEnd();
      }
      if (__isset.tyresFrontType) {
        field.Name = "tyresFrontType";
        field.Type = TType.I32;
        field.ID = 21;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(TyresFrontType);
        oprot.WriteFieldEnd();
      }
      if (__isset.tyresFrontFrictionMultiplier) {
        field.Name = "tyresFrontFrictionMultiplier";
        field.Type = TType.I32;
        field.ID = 22;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(TyresFrontFrictionMultiplier);
        oprot.WriteFieldEnd();
      }
      if (__isset.tyresRearDiam) {
        field.Name = "tyresRearDiam";
        field.Type = TType.I32;
        field.ID = 23;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(TyresRearDiam);
        oprot.WriteFieldEnd();
      }
      if (__isset.tyresRearProfile) {
        field.Name = "tyresRearProfile";
        field.Type = TType.I32;
        field.ID = 24;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(TyresRearProfile);
        oprot.WriteFieldEnd();
      }
      if (__isset.tyresRearWidth) {
        field.Name = "tyresRearWidth";
        field.Type = TType.I32;
        field.ID = 25;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(TyresRearWidth);
        oprot.WriteFieldEnd();
      }
      if (__isset.tyresRearType) {
        field.Name = "tyresRearType";
        field.Type = TType.I32;
        field.ID = 26;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(TyresRearType);
        oprot.WriteFieldEnd();
      }
      if (__isset.tyresRearFrictionMultiplier) {
        field.Name = "tyresRearFrictionMultiplier";
        field.Type = TType.I32;
        field.ID = 27;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(TyresRearFrictionMultiplier);
        oprot.WriteFieldEnd();
      }
      // IDs 28 and 29 are written at the end, so this block emits ID 30 directly after 27.
      if (__isset.frontLockAngle) {
        field.Name = "frontLockAngle";
        field.Type = TType.I32;
        field.ID = 30;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(FrontLockAngle);
        oprot.WriteFieldEnd();
      }
      if (__isset.frontCamber) {
        field.Name = "frontCamber";
        field.Type = TType.I32;
        field.ID = 31;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(FrontCamber);
        oprot.WriteFieldEnd();
      }
      if (__isset.rearCamber) {
        field.Name = "rearCamber";
        field.Type = TType.I32;
        field.ID = 32;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(RearCamber);
        oprot.WriteFieldEnd();
      }
      if (__isset.frontSpringLength) {
        field.Name = "frontSpringLength";
        field.Type = TType.I32;
        field.ID = 33;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(FrontSpringLength);
        oprot.WriteFieldEnd();
      }
      if (__isset.frontStiffness) {
        field.Name = "frontStiffness";
        field.Type = TType.I32;
        field.ID = 34;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(FrontStiffness);
        oprot.WriteFieldEnd();
      }
      if (__isset.rearSpringLength) {
        field.Name = "rearSpringLength";
        field.Type = TType.I32;
        field.ID = 35;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(RearSpringLength);
        oprot.WriteFieldEnd();
      }
      if (__isset.rearStiffness) {
        field.Name = "rearStiffness";
        field.Type = TType.I32;
        field.ID = 36;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(RearStiffness);
        oprot.WriteFieldEnd();
      }
      if (__isset.frontStabilizer) {
        field.Name = "frontStabilizer";
        field.Type = TType.I32;
        field.ID = 37;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(FrontStabilizer);
        oprot.WriteFieldEnd();
      }
      if (__isset.rearStabilizer) {
        field.Name = "rearStabilizer";
        field.Type = TType.I32;
        field.ID = 38;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(RearStabilizer);
        oprot.WriteFieldEnd();
      }
      // Field 28 follows field 38 here; a reader that matches by ID accepts this.
      if (Wheels != null && __isset.wheels) {
        field.Name = "wheels";
        field.Type = TType.List;
        field.ID = 28;
        oprot.WriteFieldBegin(field);
        {
          // Wheel entries are declared as Struct elements and each is written through
          // Vector3Q.Write.
          oprot.WriteListBegin(new TList(TType.Struct, Wheels.Count));
          foreach (Vector3Q _iter12 in Wheels)
          {
            _iter12.Write(oprot);
          }
          oprot.WriteListEnd();
        }
        oprot.WriteFieldEnd();
      }
      if (__isset.height) {
        field.Name = "height";
        field.Type = TType.I32;
        field.ID = 29;
        oprot.WriteFieldBegin(field);
        oprot.WriteI32(Height);
        oprot.WriteFieldEnd();
      }
      // The stop marker must come after the last field and before WriteStructEnd, because Read's
      // loop depends on it to end.
      oprot.WriteFieldStop();
      oprot.WriteStructEnd();
    }

    /// <summary>
    /// Two instances are equal when every field has the same flag on both sides and, where flagged,
    /// the same value. Unflagged values are ignored: with mass unflagged on both, stored masses of
    /// 5 and 0 do not matter. A field flagged on only one side makes them unequal even when the
    /// stored values match.
    /// </summary>
    public override bool Equals(object that) {
      // Anything that is not a CarDetails, including null, compares unequal.
      var other = that as CarDetails;
      if (other == null) return false;
      // The same-reference check returns early without walking all 38 fields.
      if (ReferenceEquals(this, other)) return true;
      // Scalar fields are compared with System.Object.Equals. The three lists are passed to
      // TCollections.Equals. Short-circuiting stops at the first field that differs.
      return ((__isset.mass == other.__isset.mass) && ((!__isset.mass) || (System.Object.Equals(Mass, other.Mass))))
        && ((__isset.massFrontPercent == other.__isset.massFrontPercent) && ((!__isset.massFrontPercent) || (System.Object.Equals(MassFrontPercent, other.MassFrontPercent))))
        && ((__isset.brakesMaxTorque == other.__isset.brakesMaxTorque) && ((!__isset.brakesMaxTorque) || (System.Object.Equals(BrakesMaxTorque, other.BrakesMaxTorque))))
        && ((__isset.brakesFrontPercent == other.__isset.brakesFrontPercent) && ((!__isset.brakesFrontPercent) || (System.Object.Equals(BrakesFrontPercent, other.BrakesFrontPercent))))
        && ((__isset.cutRpm == other.__isset.cutRpm) && ((!__isset.cutRpm) || (System.Object.Equals(CutRpm, other.CutRpm))))
        && ((__isset.durability == other.__isset.durability) && ((!__isset.durability) || (System.Object.Equals(Durability, other.Durability))))
        && ((__isset.finalDrive == other.__isset.finalDrive) && ((!__isset.finalDrive) || (System.Object.Equals(FinalDrive, other.FinalDrive))))
        && ((__isset.gearShiftingDelay == other.__isset.gearShiftingDelay) && ((!__isset.gearShiftingDelay) || (System.Object.Equals(GearShiftingDelay, other.GearShiftingDelay))))
        && ((__isset.gearType == other.__isset.gearType) && ((!__isset.gearType) || (System.Object.Equals(GearType, other.GearType))))
        && ((__isset.gears == other.__isset.gears) && ((!__isset.gears) || (TCollections.Equals(Gears, other.Gears))))
        && ((__isset.grip == other.__isset.grip) && ((!__isset.grip) || (System.Object.Equals(Grip, other.Grip))))
        && ((__isset.length == other.__isset.length) && ((!__isset.length) || (System.Object.Equals(Length, other.Length))))
        && ((__isset.maxTorque == other.__isset.maxTorque) && ((!__isset.maxTorque) || (System.Object.Equals(MaxTorque, other.MaxTorque))))
        && ((__isset.maxTorqueRPM == other.__isset.maxTorqueRPM) && ((!__isset.maxTorqueRPM) || (System.Object.Equals(MaxTorqueRPM, other.MaxTorqueRPM))))
        && ((__isset.revLimiter == other.__isset.revLimiter) && ((!__isset.revLimiter) || (System.Object.Equals(RevLimiter, other.RevLimiter))))
        && ((__isset.torqueCurveSamples == other.__isset.torqueCurveSamples) && ((!__isset.torqueCurveSamples) || (TCollections.Equals(TorqueCurveSamples, other.TorqueCurveSamples))))
        && ((__isset.turboCharged == other.__isset.turboCharged) && ((!__isset.turboCharged) || (System.Object.Equals(TurboCharged, other.TurboCharged))))
        && ((__isset.tyresFrontDiam == other.__isset.tyresFrontDiam) && ((!__isset.tyresFrontDiam) || (System.Object.Equals(TyresFrontDiam, other.TyresFrontDiam))))
        && ((__isset.tyresFrontProfile == other.__isset.tyresFrontProfile) && ((!__isset.tyresFrontProfile) || (System.Object.Equals(TyresFrontProfile, other.TyresFrontProfile))))
        && ((__isset.tyresFrontWidth == other.__isset.tyresFrontWidth) && ((!__isset.tyresFrontWidth) || (System.Object.Equals(TyresFrontWidth, other.TyresFrontWidth))))
        && ((__isset.tyresFrontType == other.__isset.tyresFrontType) && ((!__isset.tyresFrontType) || (System.Object.Equals(TyresFrontType, other.TyresFrontType))))
        && ((__isset.tyresFrontFrictionMultiplier == other.__isset.tyresFrontFrictionMultiplier) && ((!__isset.tyresFrontFrictionMultiplier) || (System.Object.Equals(TyresFrontFrictionMultiplier, other.TyresFrontFrictionMultiplier))))
        && ((__isset.tyresRearDiam == other.__isset.tyresRearDiam) && ((!__isset.tyresRearDiam) || (System.Object.Equals(TyresRearDiam, other.TyresRearDiam))))
        && ((__isset.tyresRearProfile == other.__isset.tyresRearProfile) && ((!__isset.tyresRearProfile) || (System.Object.Equals(TyresRearProfile, other.TyresRearProfile))))
        && ((__isset.tyresRearWidth == other.__isset.tyresRearWidth) && ((!__isset.tyresRearWidth) || (System.Object.Equals(TyresRearWidth, other.TyresRearWidth))))
        && ((__isset.tyresRearType == other.__isset.tyresRearType) && ((!__isset.tyresRearType) || (System.Object.Equals(TyresRearType, other.TyresRearType))))
        && ((__isset.tyresRearFrictionMultiplier == other.__isset.tyresRearFrictionMultiplier) && ((!__isset.tyresRearFrictionMultiplier) || (System.Object.Equals(TyresRearFrictionMultiplier, other.TyresRearFrictionMultiplier))))
        && ((__isset.frontLockAngle == other.__isset.frontLockAngle) && ((!__isset.frontLockAngle) || (System.Object.Equals(FrontLockAngle, other.FrontLockAngle))))
        && ((__isset.frontCamber == other.__isset.frontCamber) && ((!__isset.frontCamber) || (System.Object.Equals(FrontCamber, other.FrontCamber))))
        && ((__isset.rearCamber == other.__isset.rearCamber) && ((!__isset.rearCamber) || (System.Object.Equals(RearCamber, other.RearCamber))))
        && ((__isset.frontSpringLength == other.__isset.frontSpringLength) && ((!__isset.frontSpringLength) || (System.Object.Equals(FrontSpringLength, other.FrontSpringLength))))
        && ((__isset.frontStiffness == other.__isset.frontStiffness) && ((!__isset.frontStiffness) || (System.Object.Equals(FrontStiffness, other.FrontStiffness))))
        && ((__isset.rearSpringLength == other.__isset.rearSpringLength) && ((!__isset.rearSpringLength) || (System.Object.Equals(RearSpringLength, other.RearSpringLength))))
        && ((__isset.rearStiffness == other.__isset.rearStiffness) && ((!__isset.rearStiffness) || (System.Object.Equals(RearStiffness, other.RearStiffness))))
        && ((__isset.frontStabilizer == other.__isset.frontStabilizer) && ((!__isset.frontStabilizer) || (System.Object.Equals(FrontStabilizer, other.FrontStabilizer))))
        && ((__isset.rearStabilizer == other.__isset.rearStabilizer) && ((!__isset.rearStabilizer) || (System.Object.Equals(RearStabilizer, other.RearStabilizer))))
        && ((__isset.wheels == other.__isset.wheels) && ((!__isset.wheels) || (TCollections.Equals(Wheels, other.Wheels))))
        && ((__isset.height == other.__isset.height) && ((!__isset.height) || (System.Object.Equals(Height, other.Height))));
    }

    /// <summary>
    /// Folds the fields in declaration order with hash = hash * 397 XOR fieldHash, where each
    /// unflagged field contributes 0. This keeps it consistent with Equals, which ignores unflagged
    /// values. Inside unchecked, the multiplication wraps instead of throwing.
    /// </summary>
    public override int GetHashCode() {
      int hashcode = 0;
      unchecked {
        // Worked example: with only Height flagged, as 7, every step before the last yields 0 *
        // 397 ^ 0 = 0, and the last gives 0 * 397 ^ 7 = 7, since an int hashes to itself. A
        // flagged zero also contributes 0, so flagged-zero and unflagged hash alike, though Equals
        // tells them apart.
        hashcode = (hashcode * 397) ^ (!__isset.mass ? 0 : Mass.GetHashCode());
        hashcode = (hashcode * 397) ^ (!__isset.massFrontPercent ? 0 : MassFrontPercent.GetHashCode());
        hashcode = (hashcode * 397) ^ (!__isset.brakesMaxTorque ? 0 : BrakesMaxTorque.GetHashCode());
        hashcode = (hashcode * 397) ^ (!__isset.brakesFrontPercent ? 0 : BrakesFrontPercent.GetHashCode());
        hashcode = (hashcode * 397) ^ (!__isset.cutRpm ? 0 : CutRpm.GetHashCode());
        hashcode = (hashcode * 397) ^ (!__isset.durability ? 0 : Durability.GetHashCode());
        hashcode = (hashcode * 397) ^ (!__isset.finalDrive ? 0 : FinalDrive.GetHashCode());
        hashcode = (hashcode * 397) ^ (!__isset.gearShiftingDelay ? 0 : GearShiftingDelay.GetHashCode());
        hashcode = (hashcode * 397) ^ (!__isset.gearType ? 0 : GearType.GetHashCode());
        // Gears contributes through TCollections.GetHashCode rather than the list's own
        // GetHashCode.
        hashcode = (hashcode * 397) ^ (!__isset.gears ? 0 : TCollections.GetHashCode(Gears));
        hashcode = (hashcode * 397) ^ (!__isset.grip ? 0 : Grip.GetHashCode());
        hashcode = (hashcode * 397) ^ (!__isset.length ? 0 : Length.GetHashCode());
        hashcode = (hashcode * 397) ^ (!__isset.maxTorque ? 0 : MaxTorque.GetHashCode());
        hashcode = (hashcode * 397) ^ (!__isset.maxTorqueRPM ? 0 : MaxTorqueRPM.GetHashCode());
        hashcode = (hashcode * 397) ^ (!__isset.revLimiter ? 0 : RevLimiter.GetHashCode());
        hashcode = (hashcode * 397) ^ (!__isset.torqueCurveSamples ? 0 : TCollections.GetHashCode(TorqueCurveSamples));
        // A flagged false hashes as 0, the same as an unflagged field.
        hashcode = (hashcode * 397) ^ (!__isset.turboCharged ? 0 : TurboCharged.GetHashCode());
        hashcode = (hashcode * 397) ^ (!__isset.tyresFrontDiam ? 0 : TyresFrontDiam.GetHashCode());
        hashcode = (hashcode * 397) ^ (!__isset.tyresFrontProfile ? 0 : TyresFrontProfile.GetHashCode());
        hashcode = (hashcode * 397) ^ (!__isset.tyresFrontWidth ? 0 : TyresFrontWidth.GetHashCode());
        hashcode = (hashcode * 397) ^ (!__isset.tyresFrontType ? 0 : TyresFrontType.GetHashCode());
        hashcode = (hashcode * 397) ^ (!__isset.tyresFrontFrictionMultiplier ? 0 : TyresFrontFrictionMultiplier.GetHashCode());
        hashcode = (hashcode * 397) ^ (!__isset.tyresRearDiam ? 0 : TyresRearDiam.GetHashCode());
        hashcode = (hashcode * 397) ^ (!__isset.tyresRearProfile ? 0 : TyresRearProfile.GetHashCode());
        hashcode = (hashcode * 397) ^ (!__isset.tyresRearWidth ? 0 : TyresRearWidth.GetHashCode());
        hashcode = (hashcode * 397) ^ (!__isset.tyresRearType ? 0 : TyresRearType.GetHashCode());
        hashcode = (hashcode * 397) ^ (!__isset.tyresRearFrictionMultiplier ? 0 : TyresRearFrictionMultiplier.GetHashCode());
        hashcode = (hashcode * 397) ^ (!__isset.frontLockAngle ? 0 : FrontLockAngle.GetHashCode());
        hashcode = (hashcode * 397) ^ (!__isset.frontCamber ? 0 : FrontCamber.GetHashCode());
        hashcode = (hashcode * 397) ^ (!__isset.rearCamber ? 0 : RearCamber.GetHashCode());
        hashcode = (hashcode * 397) ^ (!__isset.frontSpringLength ? 0 : FrontSpringLength.GetHashCode());
        hashcode = (hashcode * 397) ^ (!__isset.frontStiffness ? 0 : FrontStiffness.GetHashCode());
        hashcode = (hashcode * 397) ^ (!__isset.rearSpringLength ? 0 : RearSpringLength.GetHashCode());
        hashcode = (hashcode * 397) ^ (!__isset.rearStiffness ? 0 : RearStiffness.GetHashCode());
        hashcode = (hashcode * 397) ^ (!__isset.frontStabilizer ? 0 : FrontStabilizer.GetHashCode());
        hashcode = (hashcode * 397) ^ (!__isset.rearStabilizer ? 0 : RearStabilizer.GetHashCode());
        hashcode = (hashcode * 397) ^ (!__isset.wheels ? 0 : TCollections.GetHashCode(Wheels));
        // The last field is XORed in without a further multiply, so its hash lands in the result
        // unshifted.
        hashcode = (hashcode * 397) ^ (!__isset.height ? 0 : Height.GetHashCode());
      }
      // Returned as is. Zero is a possible result, for example when no flag is set.
      return hashcode;
    }

    /// <summary>
    /// Lists only flagged fields, each labelled with its property name and separated by a comma and
    /// a space. With only Mass 1200 and Grip 80 flagged, the result is CarDetails(Mass: 1200, Grip:
    /// 80); with no flags set, it is CarDetails().
    /// </summary>
    public override string ToString() {
      var __sb = new TStringBuilder("CarDetails(");
      // Records whether a separator is needed. It turns false at the first field appended and
      // stays false.
      bool __first = true;
      if (__isset.mass) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("Mass: ");
        __sb.Append(Mass);
      }
      if (__isset.massFrontPercent) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("MassFrontPercent: ");
        __sb.Append(MassFrontPercent);
      }
      if (__isset.brakesMaxTorque) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("BrakesMaxTorque: ");
        __sb.Append(BrakesMaxTorque);
      }
      if (__isset.brakesFrontPercent) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("BrakesFrontPercent: ");
        __sb.Append(BrakesFrontPercent);
      }
      if (__isset.cutRpm) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("CutRpm: ");
        __sb.Append(CutRpm);
      }
      if (__isset.durability) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("Durability: ");
        __sb.Append(Durability);
      }
      if (__isset.finalDrive) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("FinalDrive: ");
        __sb.Append(FinalDrive);
      }
      if (__isset.gearShiftingDelay) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("GearShiftingDelay: ");
        __sb.Append(GearShiftingDelay);
      }
      if (__isset.gearType) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("GearType: ");
        __sb.Append(GearType);
      }
      // Requires a non-null list as well as the flag, the same as Write.
      if (Gears != null && __isset.gears) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("Gears: ");
        __sb.Append(Gears);
      }
      if (__isset.grip) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("Grip: ");
        __sb.Append(Grip);
      }
      if (__isset.length) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("Length: ");
        __sb.Append(Length);
      }
      if (__isset.maxTorque) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("MaxTorque: ");
        __sb.Append(MaxTorque);
      }
      if (__isset.maxTorqueRPM) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("MaxTorqueRPM: ");
        __sb.Append(MaxTorqueRPM);
      }
      if (__isset.revLimiter) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("RevLimiter: ");
        __sb.Append(RevLimiter);
      }
      // Applies the same null guard as Gears, so a flagged null list is not printed.
      if (TorqueCurveSamples != null && __isset.torqueCurveSamples) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("TorqueCurveSamples: ");
        __sb.Append(TorqueCurveSamples);
      }
      if (__isset.turboCharged) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("TurboCharged: ");
        __sb.Append(TurboCharged);
      }
      if (__isset.tyresFrontDiam) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("TyresFrontDiam: ");
        __sb.Append(TyresFrontDiam);
      }
      if (__isset.tyresFrontProfile) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("TyresFrontProfile: ");
        __sb.Append(TyresFrontProfile);
      }
      if (__isset.tyresFrontWidth) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("TyresFrontWidth: ");
        __sb.Append(TyresFrontWidth);
      }
      if (__isset.tyresFrontType) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("TyresFrontType: ");
        __sb.Append(TyresFrontType);
      }
      if (__isset.tyresFrontFrictionMultiplier) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("TyresFrontFrictionMultiplier: ");
        __sb.Append(TyresFrontFrictionMultiplier);
      }
      if (__isset.tyresRearDiam) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("TyresRearDiam: ");
        __sb.Append(TyresRearDiam);
      }
      if (__isset.tyresRearProfile) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("TyresRearProfile: ");
        __sb.Append(TyresRearProfile);
      }
      if (__isset.tyresRearWidth) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("TyresRearWidth: ");
        __sb.Append(TyresRearWidth);
      }
      if (__isset.tyresRearType) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("TyresRearType: ");
        __sb.Append(TyresRearType);
      }
      if (__isset.tyresRearFrictionMultiplier) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("TyresRearFrictionMultiplier: ");
        __sb.Append(TyresRearFrictionMultiplier);
      }
      if (__isset.frontLockAngle) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("FrontLockAngle: ");
        __sb.Append(FrontLockAngle);
      }
      if (__isset.frontCamber) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("FrontCamber: ");
        __sb.Append(FrontCamber);
      }
      if (__isset.rearCamber) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("RearCamber: ");
        __sb.Append(RearCamber);
      }
      if (__isset.frontSpringLength) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("FrontSpringLength: ");
        __sb.Append(FrontSpringLength);
      }
      if (__isset.frontStiffness) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("FrontStiffness: ");
        __sb.Append(FrontStiffness);
      }
      if (__isset.rearSpringLength) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("RearSpringLength: ");
        __sb.Append(RearSpringLength);
      }
      if (__isset.rearStiffness) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("RearStiffness: ");
        __sb.Append(RearStiffness);
      }
      if (__isset.frontStabilizer) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("FrontStabilizer: ");
        __sb.Append(FrontStabilizer);
      }
      if (__isset.rearStabilizer) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("RearStabilizer: ");
        __sb.Append(RearStabilizer);
      }
      if (Wheels != null && __isset.wheels) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("Wheels: ");
        __sb.Append(Wheels);
      }
      if (__isset.height) {
        if(!__first) { __sb.Append(", "); }
        __first = false;
        __sb.Append("Height: ");
        __sb.Append(Height);
      }
      // The closing parenthesis is appended even when no field was printed.
      __sb.Append(")");
      return __sb.ToString();
    }

  }

}
