using Thrift;
using System;
using Thrift.Collections;
using Thrift.Protocol;
using Thrift.Transport;


namespace EVTELIX.Network.Thrift.Model
{
#if !SILVERLIGHT && !NETFX_CORE
    [Serializable]
#endif
    public class PrizePrizeBox : TBase
    {
        private PrizeBoxType _type;
        private int _carId;

        public int amount = 1;

        public PrizeBoxType Type
        {
            get
            {
                return _type;
            }
            set
            {
                __isset.type = true;
                this._type = value;
            }
        }

        public int CarId
        {
            get
            {
                return _carId;
            }
            set
            {
                __isset.carId = true;
                this._carId = value;
            }
        }


        public Isset __isset;
#if !SILVERLIGHT && !NETFX_CORE
        [Serializable]
#endif
        public struct Isset
        {
            public bool type;
            public bool carId;
        }

        public void Read(TProtocol iprot)
        {
            TField field;
            iprot.ReadStructBegin();
            while (true)
            {
                field = iprot.ReadFieldBegin();
                if (field.Type == TType.Stop)
                {
                    break;
                }
                switch (field.ID)
                {
                    case 1:
                        if (field.Type == TType.I32)
                        {
                            Type = ((PrizeBoxType)iprot.ReadI32());
                        }
                        else
                        {
                            TProtocolUtil.Skip(iprot, field.Type);
                        }
                        break;
                    case 2:
                        if (field.Type == TType.I32)
                        {
                            CarId = iprot.ReadI32();
                        }
                        else
                        {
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

        public void Write(TProtocol oprot)
        {
            TStruct struc = new TStruct("PrizePrizeBox");
            oprot.WriteStructBegin(struc);
            TField field = new TField();
            if (__isset.type)
            {
                field.Name = "type";
                field.Type = TType.I32;
                field.ID = 1;
                oprot.WriteFieldBegin(field);
                oprot.WriteI32((int)Type);
                oprot.WriteFieldEnd();
            }
            if (__isset.carId)
            {
                field.Name = "carId";
                field.Type = TType.I32;
                field.ID = 2;
                oprot.WriteFieldBegin(field);
                oprot.WriteI32(CarId);
                oprot.WriteFieldEnd();
            }
            oprot.WriteFieldStop();
            oprot.WriteStructEnd();
        }

        public override bool Equals(object that)
        {
            var other = that as PrizePrizeBox;
            if (other == null) return false;
            if (ReferenceEquals(this, other)) return true;

            return ((__isset.type == other.__isset.type) && ((!__isset.type) || (System.Object.Equals(Type, other.Type))))
				&& ((__isset.carId == other.__isset.carId) && ((!__isset.carId) || (System.Object.Equals(CarId, other.CarId))));
        }

        public override int GetHashCode() {
            int hashcode = 0;
            unchecked {
                hashcode = (hashcode * 397) ^ (!__isset.type ? 0 : Type.GetHashCode());
                hashcode = (hashcode * 397) ^ (!__isset.carId ? 0 : CarId.GetHashCode());
            }
          return hashcode;
        }

        public override string ToString()
        {
            var __sb = new TStringBuilder("PrizePrizeBox(");
            bool __first = true;
            if (__isset.type)
            {
                if(!__first) { __sb.Append(", "); }
                __first = false;
                __sb.Append("Type: ");
                __sb.Append(Type);
            }
            if (__isset.carId)
            {
                if(!__first) { __sb.Append(", "); }
                __first = false;
                __sb.Append("CarId: ");
                __sb.Append(CarId);
            }
            __sb.Append(")");
            return __sb.ToString();
        }
    }
}
